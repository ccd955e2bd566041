using System.Windows;
using System.Windows.Automation.Peers;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Automation.Peers
{
	/// <summary>
	/// Provides <see cref="ItemAutomationPeer"/> implementations for when the owner's item source is a data source.
	/// </summary>
	public class RibbonItemAutomationPeer : ItemAutomationPeer
	{

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonItemAutomationPeer"/> class.
		/// </summary>
		/// <param name="item">The item that is associated with this <see cref="ItemAutomationPeer"/>.</param>
		/// <param name="itemsControlAutomationPeer">The parent <see cref="RibbonItemsControlAutomationPeer"/> that is associated with this <see cref="ItemAutomationPeer"/>.</param>
		public RibbonItemAutomationPeer(object item, RibbonItemsControlAutomationPeer itemsControlAutomationPeer)
			: base(item, itemsControlAutomationPeer)
		{
		}

		/// <summary>
		/// Gets the control type for the element that is associated with the UI Automation peer.
		/// </summary>
		/// <returns>The control type.</returns>
		protected override AutomationControlType GetAutomationControlTypeCore()
		{
			return AutomationControlType.Custom;
		}

		/// <summary>
		/// Gets the class name for this <see cref="RibbonItemAutomationPeer"/>.
		/// </summary>
		/// <returns>A string that contains the class name of the ribbon item.</returns>
		protected override string GetClassNameCore()
		{
			return "RibbonItem";
		}

		/// <summary>
		/// Returns the object that supports the specified control pattern of the element that is associated with this <see cref="RibbonItemAutomationPeer"/>.
		/// </summary>
		/// <param name="patternInterface">A value from the <see cref="PatternInterface"/> enumeration.</param>
		/// <returns>An object that supports the pattern interface indicated by the patternInterface parameter, if patternInterface is a supported value; otherwise null.</returns>
		public override object GetPattern(PatternInterface patternInterface)
		{
			return null;
		}

	} //class RibbonItemAutomationPeer

}
