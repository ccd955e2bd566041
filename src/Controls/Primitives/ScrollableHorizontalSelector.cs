/*
 * Provides a horizontal selector whose items are shifted by a ScrollOffset that stays at or below
 * zero. The ScrollBar page-left and page-right commands and ScrollToOffset first change
 * TargetScrollOffset, kept between 0 and minus the overflow (MinContentWidth minus ActualWidth). A
 * storyboard then animates ScrollOffset toward that target. UpdateCanScrollValues recomputes
 * CanScrollLeft and CanScrollRight from MinContentWidth, a presenter width and the target, and
 * pulls the target back when the content no longer fills the width.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Input;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives
{
	/// <summary>
	/// Represents a horizontal <see cref="Selector"/> with scrolling support.
	/// </summary>
	public class ScrollableHorizontalSelector : Selector
	{
		
		/// <summary>
		/// These are read-only keys, so the flags can be written only through this class's own
		/// setters.
		/// </summary>
		private static readonly DependencyPropertyKey CanScrollLeftPropertyKey = DependencyProperty.RegisterReadOnly("CanScrollLeft", typeof(bool), typeof(ScrollableHorizontalSelector), new FrameworkPropertyMetadata(false));
		private static readonly DependencyPropertyKey CanScrollRightPropertyKey = DependencyProperty.RegisterReadOnly("CanScrollRight", typeof(bool), typeof(ScrollableHorizontalSelector), new FrameworkPropertyMetadata(false));
		private static readonly DependencyPropertyKey IsMinContentWidthPropertyKey = DependencyProperty.RegisterReadOnly("IsMinContentWidth", typeof(bool), typeof(ScrollableHorizontalSelector), new FrameworkPropertyMetadata(false));

		/// <summary>Identifies the <see cref="CanScrollLeft"/> dependency property.</summary>
		public static readonly DependencyProperty CanScrollLeftProperty = CanScrollLeftPropertyKey.DependencyProperty;
		/// <summary>Identifies the <see cref="CanScrollRight"/> dependency property.</summary>
		public static readonly DependencyProperty CanScrollRightProperty = CanScrollRightPropertyKey.DependencyProperty;
		/// <summary>Identifies the <see cref="IsMinContentWidth"/> dependency property.</summary>
		public static readonly DependencyProperty IsMinContentWidthProperty = IsMinContentWidthPropertyKey.DependencyProperty;

		/// <summary>
		/// This is the width the items need, used as the scroll extent. It has no change callback,
		/// so changing it does not refresh the scroll flags until UpdateCanScrollValues is called.
		/// </summary>
		internal static readonly DependencyProperty MinContentWidthProperty = DependencyProperty.Register("MinContentWidth", typeof(double), typeof(ScrollableHorizontalSelector), new FrameworkPropertyMetadata(0.0));
		/// <summary>Identifies the <see cref="ScrollOffset"/> dependency property.</summary>
		public static readonly DependencyProperty ScrollOffsetProperty = DependencyProperty.Register("ScrollOffset", typeof(double), typeof(ScrollableHorizontalSelector), new FrameworkPropertyMetadata(0.0));
		/// <summary>
		/// Page steps add to this target rather than to the animated ScrollOffset, so quick
		/// repeated clicks add up even while an animation is still running.
		/// </summary>
		internal static readonly DependencyProperty TargetScrollOffsetProperty = DependencyProperty.Register("TargetScrollOffset", typeof(double), typeof(ScrollableHorizontalSelector), new FrameworkPropertyMetadata(0.0));
		
		/// <summary>
		/// Initializes the <see cref="ScrollableHorizontalSelector" /> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static ScrollableHorizontalSelector() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ScrollableHorizontalSelector), new FrameworkPropertyMetadata(typeof(ScrollableHorizontalSelector)));
			FocusableProperty.OverrideMetadata(typeof(ScrollableHorizontalSelector), new FrameworkPropertyMetadata(false));
			SnapsToDevicePixelsProperty.OverrideMetadata(typeof(ScrollableHorizontalSelector), new FrameworkPropertyMetadata(true));
			// The class-level bindings let a PageLeft or PageRight command routed to any instance
			// scroll that instance.
			CommandManager.RegisterClassCommandBinding(typeof(ScrollableHorizontalSelector), new CommandBinding(ScrollBar.PageLeftCommand, new ExecutedRoutedEventHandler(ScrollableHorizontalSelector.OnScrollLeftExecute)));
			CommandManager.RegisterClassCommandBinding(typeof(ScrollableHorizontalSelector), new CommandBinding(ScrollBar.PageRightCommand, new ExecutedRoutedEventHandler(ScrollableHorizontalSelector.OnScrollRightExecute)));
		}

		internal double MinContentWidth {
			get { return (double)GetValue(MinContentWidthProperty); }
			set { SetValue(MinContentWidthProperty, value); }
		}

		private static void OnScrollLeftExecute(object sender, RoutedEventArgs e) {
			ScrollableHorizontalSelector selector = (ScrollableHorizontalSelector)sender;
			// Marking the command handled stops it from routing further up the tree.
			e.Handled = true;
			selector.ScrollHorizontal(false);
		}

		private static void OnScrollRightExecute(object sender, RoutedEventArgs e) {
			ScrollableHorizontalSelector selector = (ScrollableHorizontalSelector)sender;
			e.Handled = true;
			selector.ScrollHorizontal(true);
		}

		private void ScrollHorizontal(bool scrollRight) {
			double oldOffset = TargetScrollOffset;

			// With ActualWidth 200, MinContentWidth 500 and target 0, a right step gives Max(-300,
			// -180) = -180, the next gives -300, and a left step then gives Min(0, -120) = -120.
			// Each step is the width less 20.
			if (!scrollRight)
				TargetScrollOffset = Math.Min(0, TargetScrollOffset + (ActualWidth - 20));
			else
				TargetScrollOffset = Math.Max(ActualWidth - MinContentWidth, TargetScrollOffset - (ActualWidth - 20));
			// When the target did not move, as at either end, no animation starts, but the flags
			// are still refreshed.
			if (TargetScrollOffset != oldOffset)
				AnimateToTargetScrollOffset(true);
			UpdateCanScrollValues(ActualWidth);
		}

		internal void ScrollToOffset(double offset) {
			double availableWidth = ActualWidth;
			// The offset is clamped into the range from minus the overflow to 0. With width 200
			// and content 500, -400 becomes -300 and 50 becomes 0. When the content fits, the
			// result is always 0.
			offset = Math.Min(0, Math.Max(-(MinContentWidth - availableWidth), offset));
			TargetScrollOffset = offset;
			// Passing false gives a zero-length animation, so the offset jumps without sliding.
			AnimateToTargetScrollOffset(false);
			UpdateCanScrollValues(ActualWidth);
		}

		private void AnimateToTargetScrollOffset(bool animate) {
			Storyboard sb = null;
			// If the offset already equals the target, no new storyboard is started.
			if (ScrollOffset != TargetScrollOffset) {
				sb = new Storyboard();
				
				// An animation given only a To value starts from the current animated value. Its
				// default HoldEnd fill keeps ScrollOffset at the target afterwards.
				DoubleAnimation daScrollOffset = new DoubleAnimation(TargetScrollOffset, animate ? TimeSpan.FromMilliseconds(150) : TimeSpan.Zero);
				Storyboard.SetTargetProperty(daScrollOffset, new PropertyPath(ScrollOffsetProperty));
				sb.Children.Add(daScrollOffset);
				
				sb.Begin(this);
			}
		}

		internal double TargetScrollOffset {
			get { return (double)GetValue(TargetScrollOffsetProperty); }
			set { SetValue(TargetScrollOffsetProperty, value); }
		}

		internal void UpdateCanScrollValues(double presenterWidth) {
			// Scrolling is possible only when the content is wider than the presenter, and left
			// only when the target is not 0.
			bool canScrollLeft = MinContentWidth > presenterWidth;
			bool canScrollRight = false;
			if (canScrollLeft) {
				canScrollLeft = (TargetScrollOffset != 0);
				// The right edge of the content lies past the presenter when width minus content
				// minus target is negative. For example, 200 - 500 - (-180) = -120, so it can
				// scroll right.
				canScrollRight = (presenterWidth - MinContentWidth - TargetScrollOffset < 0);
				double trailingSpace = presenterWidth - MinContentWidth - TargetScrollOffset;

				// A positive trailing space means empty room after the content, such as after the
				// presenter widens. With presenter 300, content 500 and target -250, the space is
				// 50 and the target becomes -200.
				if (trailingSpace > 0) {
					TargetScrollOffset = Math.Min(0, TargetScrollOffset + trailingSpace);
					AnimateToTargetScrollOffset(false);
				}
			} else if (TargetScrollOffset != 0) {
				// Reset the target scroll offset back to 0, if no longer scrolling
				TargetScrollOffset = 0;
				AnimateToTargetScrollOffset(false);
			}
			CanScrollLeft = canScrollLeft;
			CanScrollRight = canScrollRight;
		}

		/// <summary>Gets a value indicating whether the selector can be scrolled left.</summary>
		public bool CanScrollLeft {
			get { return (bool)GetValue(CanScrollLeftProperty); }
			private set { SetValue(CanScrollLeftPropertyKey, value); }
		}
		
		/// <summary>Gets a value indicating whether the selector can be scrolled right.</summary>
		public bool CanScrollRight {
			get { return (bool)GetValue(CanScrollRightProperty); }
			private set { SetValue(CanScrollRightPropertyKey, value); }
		}

		/// <summary>Gets a value indicating if the total width exceeds the actual width.</summary>
		public bool IsMinContentWidth {
			get { return (bool)GetValue(IsMinContentWidthProperty); }
			// The internal setter lets other code in the assembly report whether the total width
			// exceeds the actual width.
			internal set { SetValue(IsMinContentWidthPropertyKey, value); }
		}

		/// <summary>Gets the scroll offset.</summary>
		public double ScrollOffset {
			get { return (double)GetValue(ScrollOffsetProperty); }
			internal set { SetValue(ScrollOffsetProperty, value); }
		}

	}
}
