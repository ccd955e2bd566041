using System;
using System.Windows;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Customization {

	/// <summary>
	/// Represents a reference to a control that can be placed in the quick access toolbar.
	/// </summary>
	public class RibbonControlReference : IComparable<RibbonControlReference> {

		private UIElement control;

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonControlReference"/> class.
		/// </summary>
		/// <param name="control">The referenced control; the reference holds a clone of it, or of its source when it is a clone itself
		/// (a clone whose source is gone, and a quick access toolbar item that is no clone, are held as they are).</param>
		public RibbonControlReference(UIElement control) {
			DependencyObject source = CloneService.GetCloneSource(control) ?? control;
			bool isToolBarItem = (source == control) && ((ControlContext)control.GetValue(RibbonControlService.ContextProperty) == ControlContext.QuickAccessToolBarItem);
			this.control = ((!isToolBarItem) && CloneService.CanClone(source)) ? (UIElement)CloneService.CreateClone(source) : control;
		}

		/// <summary>
		/// Gets the clone of the referenced control, which the quick access toolbar can take.
		/// </summary>
		/// <value>The clone of the referenced control.</value>
		public UIElement Control {
			get { return this.control; }
		}

		/// <summary>
		/// Compares the labels of the referenced controls; a control without a label comes first.
		/// </summary>
		/// <param name="other">The <see cref="RibbonControlReference"/> to compare with.</param>
		/// <returns>A negative number, zero or a positive number if this instance comes before, with or after <paramref name="other"/>.</returns>
		public int CompareTo(RibbonControlReference other) {
			return string.Compare(RibbonControlService.GetLabel(this.control), RibbonControlService.GetLabel(other.control), StringComparison.CurrentCulture);
		}

	}
}
