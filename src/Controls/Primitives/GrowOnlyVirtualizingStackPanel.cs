using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives {
	
	/// <summary>
	/// Represents a virtualizing panel that arranges content in a line that grows but never shrinks the width requested by its children.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Virtualizing")]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class GrowOnlyVirtualizingStackPanel : VirtualizingStackPanel {

		/// <summary>
		/// Largest width measured so far; it is never reset, so this panel keeps the widest width
		/// any earlier measure pass produced.
		/// </summary>
		private double width = 0;
		
		/// <summary>
		/// When implemented in a derived class, measures the size in layout required for child elements and determines a size for the <see cref="FrameworkElement"/>-derived class.
		/// </summary>
		/// <param name="constraint">An upper limit <see cref="Size"/> that should not be exceeded.</param>
		/// <returns>
		/// The <see cref="Size"/> that represents the desired size of the element.
		/// </returns>
		protected override Size MeasureOverride(Size constraint) {
			// The height always follows the current measure, but the width cannot drop: after
			// measures of 120 and then 80, the panel still asks for 120.
			Size size = base.MeasureOverride(constraint);
			width = Math.Max(width, size.Width);
			return new Size(this.width, size.Height);
		}
	}
}
