using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Controls;
using System.Windows.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.Ribbon.Automation.Peers;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives {
	/// <summary>
	/// Represents an items presenter that can be focused and moves keyboard focus between its items with the arrow keys.
	/// </summary>
	public class ScrollViewerItemsPresenter : ItemsPresenter {

		/// <summary>
		/// Initializes class-level information for the <see cref="ScrollViewerItemsPresenter"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static ScrollViewerItemsPresenter() {
			// The presenter can receive focus but is left out of the Tab order, so arrow keys
			// rather than Tab move focus among its items.
			Control.IsTabStopProperty.OverrideMetadata(typeof(ScrollViewerItemsPresenter), new FrameworkPropertyMetadata(false));
			FocusableProperty.OverrideMetadata(typeof(ScrollViewerItemsPresenter), new FrameworkPropertyMetadata(true));
		}

		/// <summary>
		/// Maps the arrow keys to focus movement; any other key returns without handling. e.Handled
		/// is set only when a target element exists, so unhandled arrow keys still bubble up.
		/// </summary>
		internal static void ProcessKeyDown(FrameworkElement control, KeyEventArgs e) {
			if (e.Handled) return;

			FocusNavigationDirection moveFocusDirection = FocusNavigationDirection.Next;
			switch (e.Key) {

				// Left
				case Key.Left:
					moveFocusDirection = FocusNavigationDirection.Left;
					break;

				// Right
				case Key.Right:
					moveFocusDirection = FocusNavigationDirection.Right;
					break;

				// Down
				case Key.Down:
					moveFocusDirection = FocusNavigationDirection.Down;
					break;

				// Up
				case Key.Up:
					moveFocusDirection = FocusNavigationDirection.Up;
					break;

				default:
					return;
			}

			// Adjust direction for RTL
			if (control.FlowDirection == FlowDirection.RightToLeft) {
				// In right-to-left layout, Left and Right are swapped so that the arrow keys
				// follow the visual direction; Up and Down are left unchanged.
				if (moveFocusDirection == FocusNavigationDirection.Right) moveFocusDirection = FocusNavigationDirection.Left;
				else if (moveFocusDirection == FocusNavigationDirection.Left) moveFocusDirection = FocusNavigationDirection.Right;
			}

			// Move focus to the element in the requested direction
			UIElement originalFocusedElement = Keyboard.FocusedElement as UIElement;
			if (originalFocusedElement != null) {
				// PredictFocus starts from the element that currently has keyboard focus, not from
				// this control; if nothing is focused, nothing happens.
				IInputElement newFocusedElement = originalFocusedElement.PredictFocus(moveFocusDirection) as IInputElement;
				if (newFocusedElement != null) {
					e.Handled = true;
					newFocusedElement.Focus();
				}
			}
		}

		/// <summary>
		/// Called before the <see cref="UIElement.KeyDown"/> event occurs.
		/// </summary>
		/// <param name="e">The data for the event.</param>
		protected override void OnKeyDown(KeyEventArgs e) {
			// Arrow handling runs before the base handler, so an arrow key that moves focus is
			// already marked handled when the base class sees it.
			ProcessKeyDown(this, e);
			base.OnKeyDown(e);
		}

	}
}
