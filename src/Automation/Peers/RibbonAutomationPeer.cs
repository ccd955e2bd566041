using System.Windows.Automation.Peers;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Automation.Peers {
	/// <summary>
	/// Exposes <see cref="Ribbon"/> types to UI Automation.
	/// </summary>
	public class RibbonAutomationPeer : FrameworkElementAutomationPeer {

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonAutomationPeer"/> class.
		/// </summary>
		/// <param name="owner">The <see cref="Ribbon"/> that is associated with this <see cref="RibbonAutomationPeer"/>.</param>
		public RibbonAutomationPeer(Ribbon owner)
			: base(owner) {
		}

		/// <summary>
		/// Gets the control type for the element that is associated with the automation peer.
		/// </summary>
		/// <returns>The control type.</returns>
		protected override AutomationControlType GetAutomationControlTypeCore() {
			return AutomationControlType.ToolBar;
		}

		/// <summary>
		/// Gets the control's class name.
		/// </summary>
		/// <returns>The control's class name.</returns>
		protected override string GetClassNameCore() {
			return this.Owner.GetType().Name;
		}

	}

}
