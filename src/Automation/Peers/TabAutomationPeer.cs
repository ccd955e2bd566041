using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls;
using System.Windows.Automation.Peers;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Automation.Peers {
	/// <summary>
	/// Exposes <see cref="Tab"/> types to UI Automation.
	/// </summary>
	public class TabAutomationPeer : RibbonControlAutomationPeer {

		/// <summary>
		/// Initializes a new instance of the <see cref="TabAutomationPeer"/> class.
		/// </summary>
		/// <param name="owner">The <see cref="FrameworkElement"/> that is associated with this <see cref="Tab"/>.</param>
		public TabAutomationPeer(FrameworkElement owner)
			: base(owner, AutomationControlType.TabItem) {
		}

		/// <summary>
		/// Gets a list of child <see cref="AutomationPeer"/> objects.
		/// </summary>
		/// <returns>The list of child <see cref="AutomationPeer"/> objects.</returns>
		[SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
		protected override List<AutomationPeer> GetChildrenCore() {
			// If the tab has groups, add their peers
			List<AutomationPeer> result = base.GetChildrenCore();
			Tab owner = this.Owner as Tab;
			if ((owner != null) && (owner.Items.Count > 0)) {
				if (result == null) result = new List<AutomationPeer>();
				foreach(Group group in owner.Items) {
					AutomationPeer automationPeer = UIElementAutomationPeer.CreatePeerForElement(group);
					if (automationPeer != null) result.Add(automationPeer);
				}
				return result;
			}

			return result;
		}

	}

}
