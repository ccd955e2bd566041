/*
 * Lays out up to the first three children either side by side or in up to three stacked rows,
 * choosing between them from an item size derived from the panel's own size and a behavior
 * setting. A change to VariantSize or ItemVariantBehavior runs UpdateItemVariantSize, which sets
 * ItemVariantSize. The callback for that property pushes the new size to every child that
 * implements IVariantControl and triggers a new layout. MeasureOverride measures the children, and
 * then MeasureOverride, ArrangeOverride and OnRender each call CalculateItemSizes and apply
 * matching offset formulas. This lets OnRender draw each child's external content, through
 * RibbonControlService, beside or above where ArrangeOverride placed the child.
 * OnVisualChildrenChanged configures each added child and tracks its enabled state so that
 * external content is redrawn.
 */
namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
    using System;
    using System.Windows;
    using System.Windows.Automation.Peers;
    using System.Windows.Controls;
    using System.Windows.Media;
    using QuaneniaSoftware.Windows.Controls.Ribbon.Automation.Peers;
    using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;
    using QuaneniaSoftware.Windows.Controls.Ribbon.UI;

    /// <summary>Represents a ribbon stack panel control containing other UI elements.</summary>
    public class StackPanel : Panel, IVariantControl {
        /// <summary>
        /// Read-only key for ItemVariantSize, so only this class can change it through the private
        /// setter. The default is Large, which selects the horizontal layout. Measure and arrange
        /// are affected because the layout orientation depends on this value, and the callback
        /// pushes each new value to the children.
        /// </summary>
        private static readonly DependencyPropertyKey ItemVariantSizePropertyKey = DependencyProperty.RegisterReadOnly("\u18bd\u6b19\u74ef\u3970\u68d1\udfe5\u7698\udf4d\u57ae\ud973\ueb9f\u1c1e\u05fe", typeof(VariantSize), typeof(StackPanel), new FrameworkPropertyMetadata(VariantSize.Large, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange, new PropertyChangedCallback(OnItemVariantSizePropertyChanged)));

        /// <summary>Identifies the Context dependency property.</summary>
        public static readonly DependencyProperty ContextProperty = RibbonControlService.ContextProperty.AddOwner(typeof(StackPanel), new System.Windows.FrameworkPropertyMetadata(ControlContext.RibbonTabGroupItem));

        /// <summary>Identifies the ItemVariantBehavior dependency property.</summary>
        public static readonly DependencyProperty ItemVariantBehaviorProperty = DependencyProperty.Register("\u18bd\u6b19\u74ef\u3970\u68d1\udfe5\u7698\udf4d\u57ae\ud973\ueb9f\u1c1e\u05fe", typeof(StackPanelItemVariantBehavior), typeof(StackPanel), new FrameworkPropertyMetadata(StackPanelItemVariantBehavior.Default, new PropertyChangedCallback(OnItemVariantBehaviorPropertyChanged)));

        /// <summary>Identifies the ItemVariantSize dependency property.</summary>
        public static readonly DependencyProperty ItemVariantSizeProperty = ItemVariantSizePropertyKey.DependencyProperty;

        /// <summary>Identifies the RowAlignment dependency property.</summary>
        public static readonly DependencyProperty RowAlignmentProperty = DependencyProperty.Register("\u18bd\u6b19\u74ef\u3970\u68d1\udfe5\u7698\udf4d\u57ae\ud973\ueb9f\u1c1e\u05fe", typeof(StackPanelRowAlignment), typeof(StackPanel), new FrameworkPropertyMetadata(StackPanelRowAlignment.Top, FrameworkPropertyMetadataOptions.AffectsMeasure | FrameworkPropertyMetadataOptions.AffectsArrange | FrameworkPropertyMetadataOptions.AffectsRender));

        /// <summary>Identifies the VariantSize dependency property.</summary>
        public static readonly DependencyProperty VariantSizeProperty = RibbonControlService.VariantSizeProperty.AddOwner(typeof(StackPanel), new System.Windows.FrameworkPropertyMetadata(VariantSize.Large, new PropertyChangedCallback(OnVariantSizePropertyChanged)));
        
        /// <summary>
        /// Fills both arrays for at most the first three children. Each array has Math.Min(3,
        /// Children.Count) entries, so none is indexed past the children that exist. The method
        /// reads DesiredSize, so the children must already be measured, which is why
        /// MeasureOverride calls Measure before this method. Each variant size is the child's
        /// external content size from RibbonControlService.
        /// </summary>
        private void CalculateItemSizes(Boolean isVertical, out Size[] originalSizes, out System.Windows.Size[] variantSizes) {
            originalSizes = new Size[Math.Min(3, this.Children.Count)];
            variantSizes = new System.Windows.Size[Math.Min(3, this.Children.Count)];

            Double maxExternalContentWidth = 0;
            for (Int32 i = 0; i < Math.Min(3, this.Children.Count); i++) {
                // Get the original size and variant size of the element
                originalSizes[i] = this.Children[i].DesiredSize;
                variantSizes[i] = RibbonControlService.GetExternalContentSize(this.Children[i]);

                // Only positive widths count toward the maximum, so children with no external
                // content leave it unchanged. When there are no children, or none has content, the
                // maximum stays 0.
                if (variantSizes[i].Width > 0)
                    maxExternalContentWidth = Math.Max(maxExternalContentWidth, variantSizes[i].Width);
            }

            // Align the external content column when stacked in rows
            if (isVertical) {
                // In the row layout, every non-zero external width is widened to the largest, so
                // all children with content start at the same x. For example, widths 20, 0 and 35
                // become 35, 0 and 35, and the child with no content still starts at x = 0.
                for (Int32 i = 0; i < Math.Min(3, this.Children.Count); i++) {
                    if (variantSizes[i].Width > 0)
                        variantSizes[i] = new System.Windows.Size(maxExternalContentWidth, variantSizes[i].Height);
                }
            }
        }
        /// <summary>
        /// Subscribed to each child in OnVisualChildrenChanged. The panel redraws only when the
        /// child supports external content and has some, because that content is painted by this
        /// panel's OnRender and not by the child.
        /// </summary>
        private void HandleIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e) {
            UIElement element = (UIElement)sender;
            if (RibbonControlService.GetIsExternalContentSupported(element)) { 
                // Redraw the external content of the element
                if (RibbonControlService.HasExternalContent(element))
                    this.InvalidateVisual();
            }
        }

        /// <summary>
        /// A new behavior can change the thresholds in UpdateItemVariantSize, so the item size is
        /// worked out again.
        /// </summary>
        private static void OnItemVariantBehaviorPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            StackPanel target = (StackPanel)d;
            target.UpdateItemVariantSize();
        }
        private static void OnItemVariantSizePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            // Propagate changes to children supporting item variant size
            StackPanel target = (StackPanel)d;
            // Goes through every child, not only the first three that take part in layout.
            // UpdateLayout forces each updated child to re-lay out at once instead of waiting for
            // the next layout pass.
            foreach (UIElement childElement in target.Children) {
                if (childElement is IVariantControl) {
                    IVariantControl variantControl = (IVariantControl)childElement;
                    variantControl.VariantSize = target.ItemVariantSize;
                    childElement.UpdateLayout();
                }
            }
        }
        /// <summary>
        /// The panel's own size is the input to UpdateItemVariantSize, so each change re-derives
        /// the item size.
        /// </summary>
        private static void OnVariantSizePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            StackPanel target = (StackPanel)d;
            target.UpdateItemVariantSize();
        }

        private void UpdateItemVariantSize() {
            VariantSize mediumItemsUpTo;
            VariantSize smallItemsUpTo;

            // Each behavior gives two thresholds, the panel sizes up to which items become small
            // or medium. A panel size at or below smallItemsUpTo gives Small items, one at or
            // below mediumItemsUpTo gives Medium, and anything else gives Large. These comparisons
            // use the numeric order of the VariantSize members. For example, with the default
            // behavior and a panel size of Small, the first test passes and the items become
            // Small. Assigning ItemVariantSize runs its callback only when the value actually
            // changes.
            switch (this.ItemVariantBehavior) {
                case StackPanelItemVariantBehavior.LargeThenMediumWhenMedium:
                    mediumItemsUpTo = VariantSize.Medium;
                    smallItemsUpTo = VariantSize.Collapsed;
                    break;
                case StackPanelItemVariantBehavior.LargeThenMediumWhenSmall:
                    mediumItemsUpTo = VariantSize.Small;
                    smallItemsUpTo = VariantSize.Collapsed;
                    break;
                case StackPanelItemVariantBehavior.LargeThenSmallWhenMedium:
                    mediumItemsUpTo = VariantSize.Collapsed;
                    smallItemsUpTo = VariantSize.Medium;
                    break;
                case StackPanelItemVariantBehavior.LargeThenSmallWhenSmall:
                    mediumItemsUpTo = VariantSize.Collapsed;
                    smallItemsUpTo = VariantSize.Small;
                    break;
                case StackPanelItemVariantBehavior.MediumThenSmallWhenMedium:
                    mediumItemsUpTo = VariantSize.Large;
                    smallItemsUpTo = VariantSize.Medium;
                    break;
                case StackPanelItemVariantBehavior.MediumThenSmallWhenSmall:
                    mediumItemsUpTo = VariantSize.Large;
                    smallItemsUpTo = VariantSize.Small;
                    break;
                case StackPanelItemVariantBehavior.AlwaysLarge:
                    mediumItemsUpTo = VariantSize.Collapsed;
                    smallItemsUpTo = VariantSize.Collapsed;
                    break;
                case StackPanelItemVariantBehavior.AlwaysMedium:
                    mediumItemsUpTo = VariantSize.Large;
                    smallItemsUpTo = VariantSize.Collapsed;
                    break;
                case StackPanelItemVariantBehavior.AlwaysSmall:
                    mediumItemsUpTo = VariantSize.Collapsed;
                    smallItemsUpTo = VariantSize.Large;
                    break;
                default:
                    mediumItemsUpTo = VariantSize.Medium;
                    smallItemsUpTo = VariantSize.Small;
                    break;
            }

            // Determine the best size for children controls supporting item variant sizes
            if (this.VariantSize <= smallItemsUpTo)
                this.ItemVariantSize = VariantSize.Small;
            else if (this.VariantSize <= mediumItemsUpTo)
                this.ItemVariantSize = VariantSize.Medium;
            else
                this.ItemVariantSize = VariantSize.Large;
        }
        
        /// <summary>
        /// Large items are placed in a single horizontal line, and any other item size gives up to
        /// three rows. Only the first three children are arranged. The positions computed here must
        /// match the ones OnRender uses for external content, or the content will not line up with
        /// its child.
        /// </summary>
        protected override Size ArrangeOverride(Size finalSize) {
            Size resultSize = new System.Windows.Size();

            // Determine layout orientation
            Orientation layoutOrientation;
            System.Windows.Size[] originalSizes;
            System.Windows.Size[] variantSizes;
            if (this.ItemVariantSize == VariantSize.Large)
                layoutOrientation = Orientation.Horizontal;
            else
                layoutOrientation = Orientation.Vertical;
            this.CalculateItemSizes(layoutOrientation == Orientation.Vertical, out originalSizes, out variantSizes);

            // Process the horizontal layout
            if (layoutOrientation == Orientation.Horizontal) {
                // Arrange children
                double left = 0;
                // Each child is pushed down by the height of its external content plus a 1 pixel
                // gap, then centered in the height that remains. The x position advances by the
                // wider of the child and its content.
                for (int i = 0; i < Math.Min(3, Children.Count); i++) {
                    double itemTopOffset;
                    // For example, with a content height of 15, the offset is 16.
                    if (variantSizes[i].Height > 0) // From top offset is calculated
                        itemTopOffset = variantSizes[i].Height + 1;
                    else
                        itemTopOffset = 0;

                    // Calculate centered position
                    double centeredTop = finalSize.Height - (itemTopOffset + originalSizes[i].Height);
                    // For example, with a final height of 66, an offset of 16 and a child 22 tall:
                    // (66 − 38) / 2 = 14, plus 16 gives a child top of 30. Math.Ceiling below
                    // rounds to whole pixels.
                    centeredTop = centeredTop / 2;
                    centeredTop += itemTopOffset;

                    // Position including top and bottom variant offsets
                    this.Children[i].Arrange(new Rect(new System.Windows.Point(left, Math.Ceiling(centeredTop)), originalSizes[i]));

                    // Offset next item by mediumItemsUpTo width of item and variant
                    left += Math.Max(variantSizes[i].Width, originalSizes[i].Width);
                }

                // Return the size
                resultSize = new System.Windows.Size(left, finalSize.Height);
            }
            else {
                // Calculate 1/3rd remaining height
                Double remainingHeight = finalSize.Height / 3;

                // The height is split into three equal rows, and each child is centered in its own
                // row. For example, a height of 66 gives 22 per row, and a child 20 tall gets tops
                // of 1, 23 and 45. The x position is the child's aligned external content width,
                // so content sits to its left. The returned width is the widest content-plus-child
                // pair.
                if (this.Children.Count >= 3) {
                    // Position 1st item
                    this.Children[0].Arrange(new System.Windows.Rect(new System.Windows.Point(variantSizes[0].Width, Math.Ceiling((remainingHeight - originalSizes[0].Height) / 2)), originalSizes[0]));

                    // Position 2nd item
                    this.Children[1].Arrange(new System.Windows.Rect(new System.Windows.Point(variantSizes[1].Width, Math.Ceiling(remainingHeight + (remainingHeight - originalSizes[1].Height) / 2)), originalSizes[1]));

                    // Position 3rd item
                    this.Children[2].Arrange(new System.Windows.Rect(new System.Windows.Point(variantSizes[2].Width, Math.Ceiling((2 * remainingHeight) + (remainingHeight - originalSizes[2].Height) / 2)), originalSizes[2]));

                    // Return the size
                    resultSize = new System.Windows.Size(Math.Max(Math.Max(variantSizes[0].Width + originalSizes[0].Width, variantSizes[1].Width + originalSizes[1].Width), variantSizes[2].Width + originalSizes[2].Width), finalSize.Height);
                }
                else if (this.Children.Count == 2) {
                    // Spread the rows evenly unless aligned to the top
                    Double rowOffset;
                    // Unless RowAlignment is Top, a gap of a third of a row is added above the
                    // first row and again between the rows. For example, a height of 66 gives rows
                    // of 22 and a gap of about 7.33. A child 20 tall then gets tops of ceil(8.33)
                    // = 9 and ceil(37.67) = 38.
                    if (this.RowAlignment == StackPanelRowAlignment.Top)
                        rowOffset = 0;
                    else
                        rowOffset = Math.Max(0, remainingHeight / 3);

                    // Position 1st item
                    this.Children[0].Arrange(new System.Windows.Rect(new System.Windows.Point(variantSizes[0].Width, Math.Ceiling(rowOffset + (remainingHeight - originalSizes[0].Height) / 2)), originalSizes[0]));

                    // Position 2nd item
                    this.Children[1].Arrange(new System.Windows.Rect(new System.Windows.Point(variantSizes[1].Width, Math.Ceiling(rowOffset + remainingHeight + rowOffset + (remainingHeight - originalSizes[1].Height) / 2)), originalSizes[1]));

                    // Return the size
                    resultSize = new System.Windows.Size(Math.Max(variantSizes[0].Width + originalSizes[0].Width, variantSizes[1].Width + originalSizes[1].Width), finalSize.Height);
                }
                else if (this.Children.Count == 1) {
                    // Center in the top row or in the whole panel
                    Double itemTop;
                    // With Top alignment the single child is centered within the top third.
                    // Otherwise it is centered in the full height, so a child 20 tall in 66 gets a
                    // top of 23.
                    if (this.RowAlignment == StackPanelRowAlignment.Top)
                        itemTop = (remainingHeight - originalSizes[0].Height) / 2;
                    else
                        itemTop = (finalSize.Height - originalSizes[0].Height) / 2;

                    // Position 1st item
                    this.Children[0].Arrange(new System.Windows.Rect(new System.Windows.Point(variantSizes[0].Width, Math.Ceiling(itemTop)), originalSizes[0]));

                    // Return the size
                    resultSize = new System.Windows.Size(variantSizes[0].Width + originalSizes[0].Width, finalSize.Height);
                }
            }

            // Return result size
            return resultSize;
        }

        /// <summary>
        /// Reports the size needed by the first three children in the orientation chosen from
        /// ItemVariantSize. Children beyond the third are never measured.
        /// </summary>
        protected override Size MeasureOverride(Size availableSize) {
            Size resultSize = new Size(0, 0);
            Orientation layoutOrientation;
            Size[] originalSizes;
            Size[] variantSizes;

            // An infinite width is replaced by 10000 plus 1000 times the numeric value of
            // VariantSize, so children are always measured against a finite width. A width of 0 or
            // a finite value is passed through unchanged.
            if (Double.IsPositiveInfinity(availableSize.Width))
                availableSize.Width = 10000 + (int)this.VariantSize * 1000;

            // Measure each child
            for (Int32 i = 0; i < Math.Min(3, this.Children.Count); i++) {
                this.Children[i].Measure(availableSize);
            }

            // Get the original size and variant size of each element
            if (this.ItemVariantSize == VariantSize.Large)
                layoutOrientation = Orientation.Horizontal;
            else
                layoutOrientation = Orientation.Vertical;
            this.CalculateItemSizes(layoutOrientation == Orientation.Vertical, out originalSizes, out variantSizes);

            // Calculate size for up to 3 children
            if (layoutOrientation == Orientation.Horizontal) {
                // In the horizontal layout the widths add up, each being the wider of the child
                // and its external content. The height is the tallest child plus its content
                // offset.
                for (Int32 i = 0; i < Math.Min(3, this.Children.Count); i++) {
                    // Calculate size needed based on offsets
                    Double itemAddHeight;
                    if (variantSizes[i].Height > 0) // From top offset is calculated
                        itemAddHeight = variantSizes[i].Height + 1;
                    else
                        itemAddHeight = 0;
                    // For example, content 15 tall and a child 22 tall need 15 + 1 + 22 = 38.
                    resultSize.Height = Math.Max(resultSize.Height, itemAddHeight + originalSizes[i].Height);

                    // Add mediumItemsUpTo between variant and original children sizes
                    resultSize.Width += Math.Max(originalSizes[i].Width, variantSizes[i].Width);
                }
            }
            else {
                // Calculate 3 rows
                if (this.Children.Count >= 3) {
                    // Every row is given the tallest child's height, so three rows need three
                    // times that. The width is the widest content-plus-child pair, using the
                    // widths already aligned by CalculateItemSizes.
                    Double maxHeight = Math.Max(Math.Max(originalSizes[0].Height, originalSizes[1].Height), originalSizes[2].Height);
                    resultSize = new Size(Math.Max(Math.Max(originalSizes[0].Width + variantSizes[0].Width, originalSizes[1].Width + variantSizes[1].Width), originalSizes[2].Width + variantSizes[2].Width), maxHeight * 3);
                }
                // Calculate 2 rows
                else if (this.Children.Count >= 2) {
                    // Two rows need twice the taller child's height. ArrangeOverride still divides
                    // the final height into thirds.
                    Double maxHeight = Math.Max(originalSizes[0].Height, originalSizes[1].Height);
                    resultSize = new System.Windows.Size(Math.Max(originalSizes[0].Width + variantSizes[0].Width, originalSizes[1].Width + variantSizes[1].Width), maxHeight * 2);
                }
                // Calculate 1 row
                else if (Children.Count >= 1) {
                    // A single child needs only its own height, plus its content width beside it.
                    // With no children, the size stays 0 by 0.
                    resultSize = new Size(originalSizes[0].Width + variantSizes[0].Width, originalSizes[0].Height);
                }
            }

            // Return the result size
            return resultSize;
        }

        /// <summary>
        /// Exposes the panel to UI Automation as a pane through the ribbon's shared automation
        /// peer.
        /// </summary>
        protected override System.Windows.Automation.Peers.AutomationPeer OnCreateAutomationPeer() {
            return new RibbonControlAutomationPeer(this, AutomationControlType.Pane);
        }

        /// <summary>
        /// Paints the external content of the first three children, repeating the branch choice and
        /// offset formulas of ArrangeOverride but using RenderSize instead of the arranged final
        /// size. The children draw themselves, and this method draws only the content that
        /// RibbonControlService associates with them.
        /// </summary>
        protected override void OnRender(System.Windows.Media.DrawingContext drawingContext) {
            base.OnRender(drawingContext);

            // Specify layout vertical-ness
            Orientation layoutOrientation;
            Size[] originalSizes;
            Size[] variantSizes;
            if (this.ItemVariantSize == VariantSize.Large)
                layoutOrientation = Orientation.Horizontal;
            else
                layoutOrientation = Orientation.Vertical;
            // The sizes are computed again here, so they follow the children's current
            // DesiredSize.
            this.CalculateItemSizes(layoutOrientation == Orientation.Vertical, out originalSizes, out variantSizes);

            // Process the largest variant size
            if (layoutOrientation == Orientation.Horizontal) {
                // Draw external content above children
                double left = 0;
                // Each content rectangle is as tall as the content and spans the panel's full
                // render width from its left offset. The left offset advances exactly as in
                // ArrangeOverride.
                for (int i = 0; i < Math.Min(3, Children.Count); i++) {
                    double itemTopOffset;
                    if (variantSizes[i].Height > 0) // From top offset is calculated
                        itemTopOffset = variantSizes[i].Height + 1;
                    else
                        itemTopOffset = 0;

                    // Calculate centered position
                    double centeredTop = this.RenderSize.Height - (itemTopOffset + originalSizes[i].Height);
                    // The child's own offset is not added back here, so the content starts above
                    // the child. For example, with a height of 66, content 15 tall and a child 22
                    // tall, the content spans 14 to 29, and the child, arranged at 30, sits 1
                    // pixel below it.
                    centeredTop = centeredTop / 2;

                    // Position at the top of the centered item
                    RibbonControlService.DrawExternalContent(drawingContext, this.Children[i], new System.Windows.Rect(left, Math.Ceiling(centeredTop), this.RenderSize.Width, variantSizes[i].Height));

                    // Offset next item by mediumItemsUpTo width of item and variant
                    left += Math.Max(variantSizes[i].Width, originalSizes[i].Width);
                }
            }
            else {
                // Calculate 1/3rd remaining height
                Double remainingHeight = this.RenderSize.Height / 3;

                // Each rectangle starts at x = 0 across the full width and uses the child's row
                // top and height. The child itself starts at its content width, so the content
                // occupies the column to its left.
                if (this.Children.Count >= 3) {
                    // Position 1st item
                    RibbonControlService.DrawExternalContent(drawingContext, this.Children[0], new System.Windows.Rect(0, Math.Ceiling((remainingHeight - originalSizes[0].Height) / 2), this.RenderSize.Width, originalSizes[0].Height));

                    // Position 2nd item
                    RibbonControlService.DrawExternalContent(drawingContext, this.Children[1], new System.Windows.Rect(0, Math.Ceiling(remainingHeight + (remainingHeight - originalSizes[1].Height) / 2), this.RenderSize.Width, originalSizes[1].Height));

                    // Position 3rd item
                    RibbonControlService.DrawExternalContent(drawingContext, this.Children[2], new System.Windows.Rect(0, Math.Ceiling((2 * remainingHeight) + (remainingHeight - originalSizes[2].Height) / 2), this.RenderSize.Width, originalSizes[2].Height));
                }
                else if (this.Children.Count == 2) {
                    // Spread the rows evenly unless aligned to the top
                    Double rowOffset;
                    // The gap and the doubled offset for the second row repeat ArrangeOverride, so
                    // content stays level with the two children.
                    if (this.RowAlignment == StackPanelRowAlignment.Top)
                        rowOffset = 0;
                    else
                        rowOffset = Math.Max(0, remainingHeight / 3);

                    // Position 1st item
                    RibbonControlService.DrawExternalContent(drawingContext, this.Children[0], new System.Windows.Rect(0, Math.Ceiling(rowOffset + (remainingHeight - originalSizes[0].Height) / 2), this.RenderSize.Width, originalSizes[0].Height));

                    // Position 2nd item
                    RibbonControlService.DrawExternalContent(drawingContext, this.Children[1], new System.Windows.Rect(0, Math.Ceiling(rowOffset + remainingHeight + rowOffset + (remainingHeight - originalSizes[1].Height) / 2), this.RenderSize.Width, originalSizes[1].Height));
                }
                else if (this.Children.Count == 1) {
                    // Center in the top row or in the whole panel
                    Double itemTop;
                    // Uses the same Top-or-whole-height choice as ArrangeOverride for a single
                    // child.
                    if (this.RowAlignment == StackPanelRowAlignment.Top)
                        itemTop = (remainingHeight - originalSizes[0].Height) / 2;
                    else
                        itemTop = (this.RenderSize.Height - originalSizes[0].Height) / 2;

                    // Position 1st item
                    RibbonControlService.DrawExternalContent(drawingContext, this.Children[0], new System.Windows.Rect(0, Math.Ceiling(itemTop), this.RenderSize.Width, originalSizes[0].Height));
                }
            }
        }
        
        /// <summary>Called when the collection of visual children for the visual parent is modified.</summary>
        /// <param name="visualAdded">The child element that was added to the visual parent.</param>
        /// <param name="visualRemoved">The child element that was removed from the visual parent.</param>
        protected override void OnVisualChildrenChanged(DependencyObject visualAdded, DependencyObject visualRemoved) {
            // Handle visual removed
            if (visualRemoved != null) {
                // Detaches the enabled-state handler so a removed element no longer triggers
                // redraws of this panel.
                UIElement removedElement = visualRemoved as UIElement;
                if (removedElement != null)
                    removedElement.IsEnabledChanged -= new DependencyPropertyChangedEventHandler(this.HandleIsEnabledChanged);
            }

            // Handle visual added
            if (visualAdded != null) {
                // A newly added variant control is marked as a stack panel item and given the
                // current ItemVariantSize. The ItemVariantSize callback only runs on a change, so
                // without this step a new child would keep its old size.
                IVariantControl addedVariantControl = visualAdded as IVariantControl;
                if (addedVariantControl != null) {
                    addedVariantControl.Context = ControlContext.RibbonTabGroupStackPanelItem;
                    addedVariantControl.VariantSize = this.ItemVariantSize;
                }

                // Tracks the enabled state of each added element so HandleIsEnabledChanged can
                // repaint its external content.
                UIElement addedElement = visualAdded as UIElement;
                if (addedElement != null)
                    addedElement.IsEnabledChanged += new DependencyPropertyChangedEventHandler(this.HandleIsEnabledChanged);
            }

            // The base call runs after this class's own handling of the added and removed
            // children.
            base.OnVisualChildrenChanged(visualAdded, visualRemoved);

            // Refresh layout
            this.InvalidateMeasure();
            // A change in the number of children changes which row branch applies and what is
            // drawn, so measure, arrange and render are all invalidated.
            this.InvalidateArrange();
            this.InvalidateVisual();
        }

        /// <summary>
        /// Shares the ribbon service's context property. For this owner the default is
        /// RibbonTabGroupItem.
        /// </summary>
        public ControlContext Context {
            get { return (ControlContext)this.GetValue(StackPanel.ContextProperty); }
            set { this.SetValue(StackPanel.ContextProperty, value); }
        }

        /// <summary>
        /// Selects the thresholds that UpdateItemVariantSize uses to derive the item size from
        /// VariantSize.
        /// </summary>
        public StackPanelItemVariantBehavior ItemVariantBehavior {
            get { return (StackPanelItemVariantBehavior)this.GetValue(StackPanel.ItemVariantBehaviorProperty); }
            set { this.SetValue(StackPanel.ItemVariantBehaviorProperty, value); }
        }

        /// <summary>
        /// The size pushed to variant children. It is set only through the private setter, which
        /// UpdateItemVariantSize uses.
        /// </summary>
        public VariantSize ItemVariantSize {
            get { return (VariantSize)this.GetValue(StackPanel.ItemVariantSizeProperty); }
            private set { this.SetValue(ItemVariantSizePropertyKey, value); }
        }

        /// <summary>
        /// Affects only the one-child and two-child row layouts. Top packs the rows at the top, and
        /// any other value spaces them out or centers them.
        /// </summary>
        public StackPanelRowAlignment RowAlignment {
            get { return (StackPanelRowAlignment)this.GetValue(StackPanel.RowAlignmentProperty); }
            set { this.SetValue(StackPanel.RowAlignmentProperty, value); }
        }

        /// <summary>
        /// Setting this property runs UpdateItemVariantSize. The value also enlarges the finite
        /// width that MeasureOverride substitutes for an infinite width.
        /// </summary>
        public VariantSize VariantSize {
            get { return (VariantSize)this.GetValue(StackPanel.VariantSizeProperty); }
            set { this.SetValue(StackPanel.VariantSizeProperty, value); }
        }
    }
}
