using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {

	/// <summary>
	/// Represents the panel that lays out the items of a <see cref="RibbonGallery"/> in the ribbon in rows of
	/// <see cref="RibbonGallery.ColumnCount"/> columns, and scrolls them a row at a time.
	/// </summary>
	public class RibbonGalleryPanel : Panel {

		private int columnCount;
		private int firstRowIndex;
		private Size itemSize;
		private int rowCount;
		private int visibleRowCount;

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonGalleryPanel"/> class.
		/// </summary>
		public RibbonGalleryPanel() {
			// The rows scrolled out of view are clipped
			this.ClipToBounds = true;
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets whether the items can be scrolled down a row.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if rows follow the last visible row; otherwise, <see langword="false"/>.
		/// </value>
		public bool CanScrollLineDown {
			get { return (this.firstRowIndex + this.visibleRowCount < this.rowCount); }
		}

		/// <summary>
		/// Gets whether the items can be scrolled up a row.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if rows precede the first visible row; otherwise, <see langword="false"/>.
		/// </value>
		public bool CanScrollLineUp {
			get { return (this.firstRowIndex > 0); }
		}

		/// <summary>
		/// Gets the number of columns the panel measured its width for.
		/// </summary>
		/// <value>The number of columns the panel measured its width for.</value>
		public int ColumnCount {
			get { return this.columnCount; }
		}

		/// <summary>
		/// Gets the <see cref="RibbonGallery"/> whose items the panel hosts.
		/// </summary>
		private RibbonGallery Gallery {
			get { return ItemsControl.GetItemsOwner(this) as RibbonGallery; }
		}

		#endregion

		#region Methods

		/// <summary>
		/// Positions the items in rows of <see cref="RibbonGallery.ColumnCount"/> columns, starting with the first visible row.
		/// </summary>
		/// <param name="finalSize">The final area within the parent that this element should use to arrange itself and its children.</param>
		/// <returns>The actual size used.</returns>
		protected override Size ArrangeOverride(Size finalSize) {
			bool couldScrollLineDown = this.CanScrollLineDown;
			bool couldScrollLineUp = this.CanScrollLineUp;

			UIElementCollection children = this.InternalChildren;
			int columns = Math.Max(1, this.GetColumnCount());
			this.rowCount = (children.Count + columns - 1) / columns;

			// As many rows as fit in the height are visible (a pixel of rounding tolerated), at least one
			if (this.itemSize.Height > 0) this.visibleRowCount = Math.Max(1, (int)((finalSize.Height + 1) / this.itemSize.Height));
			else this.visibleRowCount = this.rowCount;
			this.firstRowIndex = Math.Max(0, Math.Min(this.firstRowIndex, this.rowCount - this.visibleRowCount));

			for (int index = 0; index < children.Count; index++) {
				int row = (index / columns) - this.firstRowIndex;
				int column = index % columns;
				children[index].Arrange(new Rect(column * this.itemSize.Width, row * this.itemSize.Height, this.itemSize.Width, this.itemSize.Height));
			}

			// Let the row scroll commands update their state
			if ((couldScrollLineDown != this.CanScrollLineDown) || (couldScrollLineUp != this.CanScrollLineUp)) CommandManager.InvalidateRequerySuggested();

			return finalSize;
		}

		/// <summary>
		/// Returns the number of columns of the gallery, or of the items when the panel is not hosted by a <see cref="RibbonGallery"/>.
		/// </summary>
		/// <returns>The number of columns.</returns>
		private int GetColumnCount() {
			RibbonGallery gallery = this.Gallery;
			return (gallery != null ? gallery.ColumnCount : this.InternalChildren.Count);
		}

		/// <summary>
		/// Measures the items, each given the size of the largest, and the size of <see cref="ColumnCount"/> columns
		/// of as many rows as fit in the available height, at least one.
		/// </summary>
		/// <param name="availableSize">The available size that this element can give to child elements.</param>
		/// <returns>The size that this element determines it needs during layout.</returns>
		protected override Size MeasureOverride(Size availableSize) {
			UIElementCollection children = this.InternalChildren;
			Size size = new Size();
			foreach (UIElement child in children) {
				child.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
				size.Width = Math.Max(size.Width, child.DesiredSize.Width);
				size.Height = Math.Max(size.Height, child.DesiredSize.Height);
			}
			this.itemSize = size;

			RibbonGallery gallery = this.Gallery;
			if (gallery != null) gallery.ItemSize = size;

			this.columnCount = this.GetColumnCount();
			if (children.Count == 0) return new Size();

			int rows = (children.Count + Math.Max(1, this.columnCount) - 1) / Math.Max(1, this.columnCount);
			int fittingRows = 1;
			if ((!double.IsInfinity(availableSize.Height)) && (size.Height > 0)) fittingRows = Math.Max(1, (int)((availableSize.Height + 1) / size.Height));

			return new Size(size.Width * this.columnCount, size.Height * Math.Min(rows, fittingRows));
		}

		/// <summary>
		/// Scrolls the items down a row.
		/// </summary>
		internal void OnRowDownCommandExecuted() {
			if (!this.CanScrollLineDown) return;

			this.firstRowIndex++;
			this.InvalidateArrange();
		}

		/// <summary>
		/// Scrolls the items up a row.
		/// </summary>
		internal void OnRowUpCommandExecuted() {
			if (!this.CanScrollLineUp) return;

			this.firstRowIndex--;
			this.InvalidateArrange();
		}

		#endregion

	}
}
