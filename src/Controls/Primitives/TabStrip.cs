using QuaneniaSoftware.Windows.Controls.Ribbon.Automation.Peers;
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives {

	/// <summary>
	/// Represents a strip of ribbon tabs.
	/// </summary>
	public class TabStrip : ScrollableHorizontalSelector {

		#region ResizeDataIndexComparer Class
		/// <summary>
		/// Represents a comparer that orders by the original tab index.
		/// </summary>
		private class ResizeDataIndexComparer : IComparer {

			/// <summary>
			/// Compares two objects and returns a value indicating whether one is less than, equal to, or greater than the other.
			/// </summary>
			/// <param name="x">The first object to compare.</param>
			/// <param name="y">The second object to compare.</param>
			/// <returns>
			/// An integer value with the following meanings:
			/// Value Meaning -1 <c>x</c> is less than <c>y</c>.
			/// 0 <c>x</c> equals <c>y</c>. 1 <c>x</c> is greater than <c>y</c>.
			/// </returns>
			public int Compare(object x, object y) {
				return ((double[])x)[ResizeDataTabIndex].CompareTo(((double[])y)[ResizeDataTabIndex]);
			}

		}
		#endregion

		#region ResizeDataShrinkComparer Class
		/// <summary>
		/// Represents a comparer that orders by tab type, then by the min-padding width (descending).
		/// </summary>
		private class ResizeDataShrinkComparer : IComparer {

			/// <summary>
			/// Indicates whether contextual tabs are ordered before regular tabs.
			/// </summary>
			internal bool ContextualTabsFirst;

			/// <summary>
			/// Compares two objects and returns a value indicating whether one is less than, equal to, or greater than the other.
			/// </summary>
			/// <param name="x">The first object to compare.</param>
			/// <param name="y">The second object to compare.</param>
			/// <returns>
			/// An integer value with the following meanings:
			/// Value Meaning -1 <c>x</c> is less than <c>y</c>.
			/// 0 <c>x</c> equals <c>y</c>. 1 <c>x</c> is greater than <c>y</c>.
			/// </returns>
			public int Compare(object x, object y) {
				var xData = (double[])x;
				var yData = (double[])y;

				if (xData[ResizeDataIsContextualTab] != yData[ResizeDataIsContextualTab]) {
					if (xData[ResizeDataIsContextualTab] < yData[ResizeDataIsContextualTab]) {
						return (ContextualTabsFirst ? 1 : -1);
					}
					else {
						return (ContextualTabsFirst ? -1 : 1);
					}
				}

				return -1 * xData[ResizeDataMinPaddingWidth].CompareTo(yData[ResizeDataMinPaddingWidth]);
			}

		}
		#endregion

		#region Static Work Fields
		#region ComputeResize Work Fields
		/// <summary>Indicates zero-based indexes for inner arrays of the resize data array.</summary>
		private const int ResizeDataTabIndex = 0;

		/// <summary>Indicates zero-based indexes for inner arrays of the resize data array.</summary>
		private const int ResizeDataIsContextualTab = 1;

		/// <summary>Indicates zero-based indexes for inner arrays of the resize data array.</summary>
		private const int ResizeDataMaxWidth = 2;

		/// <summary>Indicates zero-based indexes for inner arrays of the resize data array.</summary>
		private const int ResizeDataSecondLevelWidth = 3;

		/// <summary>Indicates zero-based indexes for inner arrays of the resize data array.</summary>
		private const int ResizeDataMinPaddingWidth = 4;

		/// <summary>Indicates zero-based indexes for inner arrays of the resize data array.</summary>
		private const int ResizeDataMinWidth = 5;
		#endregion
		#endregion
		
		#region Static Constructor
		/// <summary>
		/// Called when the class is initialized.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static TabStrip() {
			// Register handling for automation
			AutomationProperties.NameProperty.OverrideMetadata(typeof(TabStrip), new FrameworkPropertyMetadata("Ribbon TabStrip"));
			EventManager.RegisterClassHandler(typeof(TabStrip), FrameworkElement.RequestBringIntoViewEvent, new RoutedEventHandler(OnRequestBringIntoViewEvent));
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Called when the framework element tries to bring other elements into view.
		/// </summary>
		/// <param name="sender">The object that sent the event.</param>
		/// <param name="e">A <see cref="RoutedEventArgs"/> that contains the event data.</param>
		private static void OnRequestBringIntoViewEvent(object sender, RoutedEventArgs e) {
			var tabStrip = (TabStrip)sender;
			var target = e.OriginalSource as Tab;
			if (target == null) {
				return;
			}

			if (!(tabStrip.ActualWidth > 0)) {
				return;
			}

			// Compute the target item's offset
			double offset = 0;
			foreach (Tab tab in tabStrip.Items) {
				if (tab == target) {
					break;
				}

				if (tab.Visibility == Visibility.Collapsed) {
					continue;
				}

				offset += tab.Width;
			}

			// Compute the current visible portion
			var firstPosition = Math.Abs(tabStrip.ScrollOffset);
			var lastPosition = Math.Abs(tabStrip.ScrollOffset) + tabStrip.ActualWidth;

			// Compute the target position
			var targetLastPosition = offset + target.Width;
			var targetOffset = tabStrip.TargetScrollOffset;

			// Bring into proper view
			if (firstPosition > offset) {
				targetOffset = -offset;
			}
			else if (lastPosition < targetLastPosition) {
				targetOffset = -(targetLastPosition - tabStrip.ActualWidth);
			}

			// If there was any change...
			if (tabStrip.TargetScrollOffset != targetOffset) {
				tabStrip.ScrollToOffset(targetOffset);
			}
		}
		#endregion 

		#region Overriden Methods
		/// <summary>
		/// Arranges the content of the element.
		/// </summary>
		/// <param name="arrangeBounds">The size that is given to child elements and that they should use to arrange themselves.</param>
		/// <returns>
		/// A collection of two <see cref="System.Windows.Size"/> values. The first <see cref="System.Windows.Size"/> represents the size that was used to arrange child content. The second <see cref="System.Windows.Size"/> represents the actual size that results from the arrange pass.
		/// </returns>
		protected override Size ArrangeOverride(Size arrangeBounds) {
			ComputeResize(arrangeBounds.Width);
			return base.ArrangeOverride(arrangeBounds);
		}

		/// <summary>
		/// Measures the size that this element wants to use if sufficient space is available.
		/// </summary>
		/// <param name="availableSize">The size available.</param>
		/// <returns>
		/// The size that this element desires.
		/// </returns>
		protected override Size MeasureOverride(Size availableSize) {
			ComputeResize(availableSize.Width);
			return base.MeasureOverride(availableSize);
		}

		/// <summary>
		/// Creates the <see cref="AutomationPeer"/> for this object.
		/// </summary>
		/// <returns>The automation peer.</returns>
		protected override AutomationPeer OnCreateAutomationPeer() {
			return new RibbonControlAutomationPeer(this, AutomationControlType.Tab);
		}

		/// <summary>
		/// Called when the value of the <see cref="P:System.Windows.Controls.ItemsControl.Items"/> property changes.
		/// </summary>
		/// <param name="e">A <see cref="T:System.Windows.Controls.ItemsControl.ItemsChanged"/> describing the reason for the <see cref="P:System.Windows.Controls.ItemsControl.Items"/> change, the previous value and the current value.</param>
		protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e) {
			base.OnItemsChanged(e);
			ComputeResize(ActualWidth);
		}

		/// <summary>
		/// Called when the render size changes.
		/// </summary>
		protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo) {
			base.OnRenderSizeChanged(sizeInfo);

			var ribbon = TemplatedParent as Ribbon;
			if (ribbon != null) {
				ribbon.UpdateTabsAndElementsSize(false);
			}
		}
		#endregion

		#region Private Methods
		/// <summary>
		/// Computes resize.
		/// </summary>
		/// <param name="availableSpace">The total amount of space available.</param>
		private void ComputeResize(double availableSpace) {
			/*
			   Steps, from the widest layout to the narrowest:
			     1. All tabs fit at their maximum width: widest label margin, no separators
			     2. All tabs fit at the second level: extra space is spread over the regular tabs
			     3. All tabs fit at the third level: extra space is spread over the contextual tabs
			     4. All tabs fit at their minimum width: the widest tabs are shrunk one step at a time,
			        regular tabs first, then contextual tabs
			     5. Otherwise all tabs get their minimum width
			 */
			int tabCount = Items.Count;

			// Create a 2D array to contain resize data (the last entry holds the sums)
			var resizeData = new double[tabCount + 1][];
			int firstContextualIndex = tabCount;
			resizeData[tabCount] = new double[7];
			resizeData[tabCount][ResizeDataTabIndex] = double.MaxValue;
			int i;

			for (i = 0; i < tabCount; i++) {
				var tabItem = (Tab)Items[i];
				tabItem.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
				tabItem.UpdateLayout();

				// Track the first contextual tab
				if (tabItem.IsContextualTab) {
					firstContextualIndex = Math.Min(firstContextualIndex, i);
				}

				// Create a subarray for tab size information
				double[] tabArray;
				resizeData[i] = tabArray = new double[7];
				tabArray[ResizeDataTabIndex] = i;
				tabArray[ResizeDataIsContextualTab] = tabItem.IsContextualTab ? 1 : 0;
				tabArray[ResizeDataMaxWidth] = tabItem.ResizeMaxWidth;
				tabArray[ResizeDataSecondLevelWidth] = tabItem.IsContextualTab ? tabItem.ResizeMaxWidth : tabItem.ResizeMaxWidthMinPadding;
				tabArray[ResizeDataMinPaddingWidth] = tabItem.ResizeMaxWidthMinPadding;
				tabArray[ResizeDataMinWidth] = tabItem.ResizeMinWidth;

				// Aggregate sums per width type
				resizeData[tabCount][ResizeDataMaxWidth] += resizeData[i][ResizeDataMaxWidth];
				resizeData[tabCount][ResizeDataSecondLevelWidth] += resizeData[i][ResizeDataSecondLevelWidth];
				resizeData[tabCount][ResizeDataMinPaddingWidth] += resizeData[i][ResizeDataMinPaddingWidth];
				resizeData[tabCount][ResizeDataMinWidth] += resizeData[i][ResizeDataMinWidth];
			}

			// Update minimum content width
			MinContentWidth = resizeData[tabCount][ResizeDataMinWidth];

			if (resizeData[tabCount][ResizeDataMaxWidth] <= availableSpace) {
				// All tabs fit at their widest size
				for (i = 0; i < tabCount; i++) {
					var tabItem = (Tab)Items[i];
					if (tabItem.LabelMargin != Tab.TabLabelPadding) {
						tabItem.LabelMargin = Tab.TabLabelPadding;
					}
					if (tabItem.SeparatorOpacity != 0) {
						tabItem.SeparatorOpacity = 0;
					}
					if (tabItem.Width != resizeData[i][ResizeDataMaxWidth]) {
						tabItem.Width = Math.Max(0, resizeData[i][ResizeDataMaxWidth]);
					}
				}
			}
			else if (resizeData[tabCount][ResizeDataSecondLevelWidth] <= availableSpace) {
				// Distribute the extra space among the regular tabs
				var extraWidth = (availableSpace - resizeData[tabCount][ResizeDataSecondLevelWidth]) / firstContextualIndex;
				for (i = 0; i < tabCount; i++) {
					var tabItem = (Tab)Items[i];
					if (i < firstContextualIndex) {
						if (tabItem.LabelMargin != Tab.TabMinimumLabelPadding + extraWidth / 2) {
							tabItem.LabelMargin = Tab.TabMinimumLabelPadding + extraWidth / 2;
						}
						if (tabItem.SeparatorOpacity != 1 - (tabItem.LabelMargin - Tab.TabMinimumLabelPadding) / 8) {
							tabItem.SeparatorOpacity = 1 - (tabItem.LabelMargin - Tab.TabMinimumLabelPadding) / 8;
						}
						if (tabItem.Width != resizeData[i][ResizeDataSecondLevelWidth] + extraWidth) {
							tabItem.Width = Math.Max(0, resizeData[i][ResizeDataSecondLevelWidth] + extraWidth);
						}
					}
					else {
						if (tabItem.LabelMargin != Tab.TabLabelPadding) {
							tabItem.LabelMargin = Tab.TabLabelPadding;
						}
						if (tabItem.SeparatorOpacity != 1 - (tabItem.LabelMargin - Tab.TabMinimumLabelPadding) / 8) {
							tabItem.SeparatorOpacity = 1 - (tabItem.LabelMargin - Tab.TabMinimumLabelPadding) / 8;
						}
						if (tabItem.Width != resizeData[i][ResizeDataMaxWidth]) {
							tabItem.Width = Math.Max(0, resizeData[i][ResizeDataMaxWidth]);
						}
					}
				}
			}
			else if ((resizeData[tabCount][ResizeDataMinPaddingWidth] <= availableSpace) && (tabCount - firstContextualIndex > 0)) {
				// Distribute the extra space among the contextual tabs
				var extraWidth = (availableSpace - resizeData[tabCount][ResizeDataMinPaddingWidth]) / (tabCount - firstContextualIndex);
				for (i = 0; i < tabCount; i++) {
					var tabItem = (Tab)Items[i];
					if (i < firstContextualIndex) {
						if (tabItem.LabelMargin != Tab.TabMinimumLabelPadding) {
							tabItem.LabelMargin = Tab.TabMinimumLabelPadding;
						}
						if (tabItem.SeparatorOpacity != 1 - (tabItem.LabelMargin - Tab.TabMinimumLabelPadding) / 8) {
							tabItem.SeparatorOpacity = 1 - (tabItem.LabelMargin - Tab.TabMinimumLabelPadding) / 8;
						}
						if (tabItem.Width != resizeData[i][ResizeDataMinPaddingWidth]) {
							tabItem.Width = Math.Max(0, resizeData[i][ResizeDataMinPaddingWidth]);
						}
					}
					else {
						if (tabItem.LabelMargin != Tab.TabMinimumLabelPadding + extraWidth / 2) {
							tabItem.LabelMargin = Tab.TabMinimumLabelPadding + extraWidth / 2;
						}
						if (tabItem.SeparatorOpacity != 1 - (tabItem.LabelMargin - Tab.TabMinimumLabelPadding) / 8) {
							tabItem.SeparatorOpacity = 1 - (tabItem.LabelMargin - Tab.TabMinimumLabelPadding) / 8;
						}
						if (tabItem.Width != resizeData[i][ResizeDataMinPaddingWidth] + extraWidth) {
							tabItem.Width = Math.Max(0, resizeData[i][ResizeDataMinPaddingWidth] + extraWidth);
						}
					}
				}
			}
			else if ((tabCount >= 2) && (resizeData[tabCount][ResizeDataMinWidth] <= availableSpace)) {
				// Shrink the widest tab, step by step, until all tabs fit
				var deltaSum = resizeData[tabCount][ResizeDataMinPaddingWidth] - availableSpace;
				var shrinkComparer = new ResizeDataShrinkComparer();
				while (deltaSum > 0) {
					Array.Sort(resizeData, shrinkComparer);

					// Once the widest regular tab is at its minimum, move on to the contextual tabs
					if ((resizeData[1][ResizeDataMinPaddingWidth] == resizeData[1][ResizeDataMinWidth]) && (!shrinkComparer.ContextualTabsFirst)) {
						shrinkComparer.ContextualTabsFirst = true;
						Array.Sort(resizeData, shrinkComparer);
					}

					var delta = resizeData[1][ResizeDataMinPaddingWidth] - resizeData[2][ResizeDataMinPaddingWidth];
					if (delta > 0) {
						delta = Math.Min(delta, deltaSum);
					}
					else {
						delta = 1;
					}

					resizeData[1][ResizeDataMinPaddingWidth] -= delta;
					deltaSum -= delta;
				}

				// Restore original index order
				Array.Sort(resizeData, new ResizeDataIndexComparer());
				for (i = 0; i < tabCount; i++) {
					var tabItem = (Tab)Items[i];
					if (tabItem.LabelMargin != Tab.TabMinimumLabelPadding) {
						tabItem.LabelMargin = Tab.TabMinimumLabelPadding;
					}
					if (tabItem.SeparatorOpacity != 1) {
						tabItem.SeparatorOpacity = 1;
					}
					if (tabItem.Width != resizeData[i][ResizeDataMinPaddingWidth]) {
						tabItem.Width = Math.Max(0, resizeData[i][ResizeDataMinPaddingWidth]);
					}
				}
			}
			else {
				// All tabs get their minimum width
				for (i = 0; i < tabCount; i++) {
					var tabItem = (Tab)Items[i];
					if (tabItem.LabelMargin != Tab.TabMinimumLabelPadding) {
						tabItem.LabelMargin = Tab.TabMinimumLabelPadding;
					}
					if (tabItem.SeparatorOpacity != 1) {
						tabItem.SeparatorOpacity = 1;
					}
					if (tabItem.Width != resizeData[i][ResizeDataMinWidth]) {
						tabItem.Width = Math.Max(0, resizeData[i][ResizeDataMinWidth]);
					}
				}
			}

			UpdateCanScrollValues(availableSpace);
			IsMinContentWidth = availableSpace <= MinContentWidth;
		}
		#endregion

	}

}
