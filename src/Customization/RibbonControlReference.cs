using System;
using System.Windows;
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
		/// <param name="control">The referenced control.</param>
		public RibbonControlReference(UIElement control) {
			this.control = control;
		}

		/// <summary>
		/// Gets the referenced control.
		/// </summary>
		/// <value>The referenced control.</value>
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
