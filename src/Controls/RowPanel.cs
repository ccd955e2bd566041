using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Media;
using System.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.Ribbon.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
	/// <summary>Represents a panel that dynamically arranges items in 3 or 2 lanes depending on its variant size.</summary>
	public class RowPanel : Panel, IVariantControl {

		private static readonly DependencyPropertyKey RowCountPropertyKey = DependencyProperty.RegisterReadOnly(
			"RowCount",
			typeof(RowPanelRowCount),
			typeof(RowPanel),
			new FrameworkPropertyMetadata(
				RowPanelRowCount.Two,
				FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange
			)
		);

		/// <summary>Identifies the <see cref="ContextProperty"/> dependency property.</summary>
		public static readonly DependencyProperty ContextProperty = RibbonControlService.ContextProperty.AddOwner(
			typeof(RowPanel),
			new FrameworkPropertyMetadata(
				ControlContext.RibbonTabGroupItem
			)
		);

		/// <summary>Identifies the <see cref="ItemSpacingProperty"/> dependency property.</summary>
		public static readonly DependencyProperty ItemSpacingProperty = DependencyProperty.Register(
			"ItemSpacing",
			typeof(double),
			typeof(RowPanel),
			new FrameworkPropertyMetadata(
				3.0,
				FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange
			),
			new ValidateValueCallback((o) => ((double)o >= 0))
		);
		
		/// <summary>Identifies the <see cref="RowCountProperty"/> dependency property.</summary>
		public static readonly DependencyProperty RowCountProperty = RowCountPropertyKey.DependencyProperty;
		
		internal static readonly DependencyProperty RowIndexProperty = DependencyProperty.RegisterAttached(
			"RowIndex",
			typeof(int),
			typeof(RowPanel),
			new FrameworkPropertyMetadata(
				0
			)
		);
		
		/// <summary>Identifies the <see cref="ThreeRowItemSortOrderProperty"/> dependency property.</summary>
		public static readonly DependencyProperty ThreeRowItemSortOrderProperty = DependencyProperty.Register(
			"ThreeRowItemSortOrder",
			typeof(Int32Collection),
			typeof(RowPanel),
			new FrameworkPropertyMetadata(
				null,
				FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange
			)
		);
		
		/// <summary>Identifies the <see cref="ThreeRowVariantSizeProperty"/> dependency property.</summary>
		public static readonly DependencyProperty ThreeRowVariantSizeProperty = DependencyProperty.Register(
			"ThreeRowVariantSize",
			typeof(VariantSize),
			typeof(RowPanel),
			new FrameworkPropertyMetadata(
				VariantSize.Medium,
				new PropertyChangedCallback(OnThreeRowVariantSizeChanged)
			)
		);
		
		/// <summary>Identifies the <see cref="VariantSizeProperty"/> dependency property.</summary>
		public static readonly DependencyProperty VariantSizeProperty = RibbonControlService.VariantSizeProperty.AddOwner(
			typeof(RowPanel),
			new FrameworkPropertyMetadata(
				VariantSize.Large,
				new PropertyChangedCallback(OnVariantSizeChanged)
			)
		);

		// Non-public procedures
		#region GetOrderedChildren

		/// <summary>Returns the child elements in the order in which they are laid out.</summary>
		/// <returns>The ordered child elements.</returns>
		private UIElement[] GetOrderedChildren() {
			UIElement[] orderedChildren = new UIElement[this.Children.Count];
			Int32Collection order = new Int32Collection();

			if (this.ThreeRowItemSortOrder != null) {
				foreach (int index in this.ThreeRowItemSortOrder) {
					if ((index >= 0) && (index < orderedChildren.Length) && (!order.Contains(index)))
						order.Add(index);
				}
			}

			Int32Collection remaining = new Int32Collection();
			for (int i = 0; i < orderedChildren.Length; i++) {
				if (!order.Contains(i))
					remaining.Add(i);
			}
			foreach (int index in remaining)
				order.Add(index);

			for (int i = 0; i < orderedChildren.Length; i++)
				orderedChildren[i] = this.Children[this.RowCount == RowPanelRowCount.Three ? order[i] : i];

			return orderedChildren;
		}

		#endregion // GetOrderedChildren

		#region GetRowIndex / SetRowIndex

		/// <summary>Gets the row index assigned to the specified element.</summary>
		/// <param name="element">The element.</param>
		/// <returns>The row index.</returns>
		internal static int GetRowIndex(UIElement element) {
			if (element == null)
				throw new ArgumentNullException(nameof(element));
			return (int)element.GetValue(RowIndexProperty);
		}

		/// <summary>Sets the row index assigned to the specified element.</summary>
		/// <param name="element">The element.</param>
		/// <param name="value">The row index.</param>
		internal static void SetRowIndex(UIElement element, int value) {
			if (element == null)
				throw new ArgumentNullException(nameof(element));
			element.SetValue(RowIndexProperty, value);
		}

		#endregion // GetRowIndex / SetRowIndex

		#region OnThreeRowVariantSizeChanged / OnVariantSizeChanged

		private static void OnThreeRowVariantSizeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
			RowPanel panel = (RowPanel)obj;
			panel.UpdateRowCount();
		}

		private static void OnVariantSizeChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e) {
			RowPanel panel = (RowPanel)obj;
			panel.UpdateRowCount();
		}

		#endregion // OnThreeRowVariantSizeChanged / OnVariantSizeChanged

		#region UpdateRowCount

		/// <summary>Updates the <see cref="RowCount"/> based on the current variant sizes.</summary>
		private void UpdateRowCount() {
			if (this.VariantSize <= this.ThreeRowVariantSize)
				this.RowCount = RowPanelRowCount.Three;
			else
				this.RowCount = RowPanelRowCount.Two;
		}

		#endregion // UpdateRowCount

		// Overrides
		#region ArrangeOverride

		/// <summary>
		/// Arranges child elements and determines a size for a <see cref="T:System.Windows.Controls.Panel" />
		/// derived class.
		/// </summary>
		/// <param name="finalSize">The final area within the parent that this object should use to arrange itself and its children.</param>
		/// <returns>
		/// The actual size that is used after the element is arranged in layout.
		/// </returns>
		protected override Size ArrangeOverride(Size finalSize) {
			Size result = new Size(0,0);
			double[] rowHeights = new double[] { 0, 0, 0 };
			for (int i = 0; i < this.Children.Count; i++) {
				int rowIndex = RowPanel.GetRowIndex(this.Children[i]);
				rowHeights[rowIndex] = Math.Max(
					rowHeights[rowIndex],
					this.Children[i].DesiredSize.Height
				);
			}
			double rowItemHeight = (Math.Max(0, finalSize.Height - (rowHeights[0] + rowHeights[1] + rowHeights[2])) / (this.RowCount == RowPanelRowCount.Two ? 3 : 4));

			UIElement[] orderedChildren = this.GetOrderedChildren();
			Point[] rowPositions = new Point[] {
				new Point(0, rowItemHeight),
				new Point(0, rowItemHeight + rowHeights[0] + rowItemHeight),
				new Point(0, rowItemHeight + rowHeights[0] + rowItemHeight + (this.RowCount == RowPanelRowCount.Three ? rowHeights[1] + rowItemHeight : 0))
			};
			foreach (UIElement child in orderedChildren) {
				int rowIndex = RowPanel.GetRowIndex(child);
				child.Arrange(
					new Rect(
						new Point(
							rowPositions[rowIndex].X,
							Math.Ceiling(rowPositions[rowIndex].Y) + ((int)((rowHeights[rowIndex] - child.DesiredSize.Height) / 2))
						),
						child.DesiredSize
					)
				);
				rowPositions[rowIndex].X += child.DesiredSize.Width + this.ItemSpacing;
			}
			result.Width = Math.Max(
				0,
				Math.Max(
					Math.Max(
						rowPositions[0].X,
						rowPositions[1].X
					),
					rowPositions[2].X
				) - this.ItemSpacing // Note that for last item space is added to rowPosition so this is needed
			);
			result.Height = finalSize.Height;
			return result;
		}

		#endregion // ArrangeOverride

		#region Context

		/// <summary>Gets or sets the context of this control.</summary>
		/// <value>A <see cref="ControlContext"/> value indicating the context of this control.</value>
		public ControlContext Context {
			get { return (ControlContext)this.GetValue(ContextProperty); }
			set { this.SetValue(ContextProperty, value); }
		}

		#endregion // Context

		#region ItemSpacing

		/// <summary>Gets or sets the horizontal spacing between items in a row.</summary>
		/// <value>The horizontal spacing between items in a row.</value>
		public double ItemSpacing {
			get { return (double)this.GetValue(ItemSpacingProperty); }
			set { this.SetValue(ItemSpacingProperty, value); }
		}

		#endregion // ItemSpacing

		#region ItemVariantSize

		/// <summary>Gets the <see cref="VariantSize"/> to apply to the items within this panel.</summary>
		/// <value>The <see cref="VariantSize"/> to apply to the items within this panel.</value>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
		public VariantSize ItemVariantSize {
			get { return VariantSize.Small; }
		}

		#endregion

		#region MeasureOverride

		/// <summary>
		/// Determines the size of the <see cref="T:QuaneniaSoftware.Windows.Controls.Ribbon.Controls.RowPanel" />.
		/// </summary>
		/// <param name="availableSize">The available <see cref="T:System.Windows.Size" /> that the parent can give to the child.  You can specify infinity as a value to indicate that the control will size to whatever content is available.</param>
		/// <returns>
		/// The <see cref="T:System.Windows.Size" /> that represents the desired size of the element.
		/// </returns>
		protected override Size MeasureOverride(Size availableSize) {
			Size result = new Size();

			for (int i = 0; i < this.Children.Count; ++i) {
				this.Children[i].Measure(availableSize);
			}

			UIElement[] orderedChildren = this.GetOrderedChildren();
			int currentIndexLeft = -1;
			int currentIndexRight = orderedChildren.Length;
			Size[] rowWidths = new Size[] { new Size(), new Size(), new Size() };
			bool toLeft = true;

			// Distribute items between the first and last rows
			for (int i = 0; i < orderedChildren.Length; i++) {
				UIElement child = orderedChildren[toLeft ? ++currentIndexLeft : --currentIndexRight];
				RowPanel.SetRowIndex(child, toLeft ? 0 : 2);
				rowWidths[RowPanel.GetRowIndex(child) == 0 ? 0 : 2].Width += child.DesiredSize.Width + this.ItemSpacing;
				toLeft = (rowWidths[0].Width <= rowWidths[2].Width);
			}

			if (this.RowCount == RowPanelRowCount.Three) {
				while ((currentIndexLeft >= 0) && (orderedChildren.Length > currentIndexRight)) {
					UIElement child;
					if (rowWidths[0].Width > rowWidths[2].Width)
						child = orderedChildren[currentIndexLeft--];
					else if (rowWidths[2].Width > rowWidths[1].Width)
						child = orderedChildren[currentIndexRight++];
					else
						break;

					if ((RowPanel.GetRowIndex(child) == 0) && ((rowWidths[0].Width - rowWidths[1].Width) > child.DesiredSize.Width)) {
						RowPanel.SetRowIndex(child, 1);
						rowWidths[0].Width -= child.DesiredSize.Width + this.ItemSpacing;
						rowWidths[1].Width += child.DesiredSize.Width + this.ItemSpacing;
					}
					else if ((RowPanel.GetRowIndex(child) == 2) && ((rowWidths[2].Width - rowWidths[1].Width) > child.DesiredSize.Width)) {
						RowPanel.SetRowIndex(child, 1);
						rowWidths[2].Width -= child.DesiredSize.Width + this.ItemSpacing;
						rowWidths[1].Width += child.DesiredSize.Width + this.ItemSpacing;
					}
					else
						break;
				}
			}
			for (int i = 0; i < this.Children.Count; i++) {
				int rowIndex = RowPanel.GetRowIndex(this.Children[i]);
				rowWidths[rowIndex].Height = Math.Max(
					rowWidths[rowIndex].Height,
					this.Children[i].DesiredSize.Height
				);
			}
			result.Width = Math.Max(
				0,
				Math.Max(
					Math.Max(
						rowWidths[0].Width,
						rowWidths[1].Width
					),
					rowWidths[2].Width
				) - this.ItemSpacing
			);
			result.Height = rowWidths[0].Height + rowWidths[1].Height + rowWidths[2].Height;
			return result;
		}

		#endregion // MeasureOverride

		#region OnCreateAutomationPeer

		/// <summary>
		/// Returns class-specific <see cref="T:System.Windows.Automation.Peers.AutomationPeer" /> subclass to be used by the WPF
		/// automation infrastructure.
		/// </summary>
		/// <returns>
		/// The class-specific subclass of <see cref="T:System.Windows.Automation.Peers.AutomationPeer" />.
		/// </returns>
		protected override AutomationPeer OnCreateAutomationPeer() {
			return new RibbonControlAutomationPeer(this, System.Windows.Automation.Peers.AutomationControlType.Pane);
		}

		#endregion // OnCreateAutomationPeer

		#region OnVisualChildrenChanged

		/// <summary>
		/// Called when the <see cref="T:System.Windows.Media.VisualCollection" /> of the visual object is
		/// modified.
		/// </summary>
		/// <param name="visualAdded">The <see cref="T:System.Windows.Media.Visual" /> that was added to the collection.</param>
		/// <param name="visualRemoved">The <see cref="T:System.Windows.Media.Visual" /> that was removed from the collection.</param>
		protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved) {
			IVariantControl itemVariantControlAdded = visualAdded as IVariantControl;
			if (itemVariantControlAdded != null) {
				itemVariantControlAdded.Context = ControlContext.RibbonTabGroupRowPanelItem;
				itemVariantControlAdded.VariantSize = this.ItemVariantSize;
			}
			base.OnVisualChildrenChanged(visualAdded, visualRemoved);
		}

		#endregion // OnVisualChildrenChanged

		#region RowCount

		/// <summary>Gets the number of rows the RowPanel is currently measuring for.</summary>
		/// <value>One of the <see cref="RowPanelRowCount"/> enumeration values indicating the number of rows the RowPanel is currently measuring for.</value>
		public RowPanelRowCount RowCount {
			get { return (RowPanelRowCount)this.GetValue(RowCountProperty); }
			private set { this.SetValue(RowCountPropertyKey, value); }
		}

		#endregion // RowCount

		#region ThreeRowItemSortOrder

		/// <summary>Gets or sets a collection in which the indexes represent sort order, and values are indexes to corresponding child UIElements. Out-of-range values are handled gracefully.</summary>
		/// <value>A collection in which the indexes represent sort order, and values are indexes to corresponding child UIElements.</value>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
		public Int32Collection ThreeRowItemSortOrder {
			get { return this.GetValue(ThreeRowItemSortOrderProperty) as Int32Collection; }
			set { this.SetValue(ThreeRowItemSortOrderProperty, value); }
		}

		#endregion // ThreeRowItemSortOrder

		#region ThreeRowVariantSize

		/// <summary>Gets or sets the <see cref="VariantSize"/> that, compared with the panel's own <see cref="VariantSize"/>, determines whether the panel uses three rows.</summary>
		/// <value>A <see cref="VariantSize"/> value up to which the panel arranges its items in three rows.</value>
		public VariantSize ThreeRowVariantSize {
			get { return (VariantSize)this.GetValue(ThreeRowVariantSizeProperty); }
			set { this.SetValue(ThreeRowVariantSizeProperty, value); }
		}

		#endregion // ThreeRowVariantSize

		#region VariantSize

		/// <summary>Gets or sets the size variant of this control. The default value is <see cref="VariantSize.Large"/>.</summary>
		/// <value>A <see cref="VariantSize"/> object indicating the size variant of this control.</value>
		/// <remarks>This is a dependency property for internal use only.</remarks>
		public VariantSize VariantSize {
			get { return (VariantSize)this.GetValue(VariantSizeProperty); }
			set { this.SetValue(VariantSizeProperty, value); }
		}

		#endregion
	}
}
