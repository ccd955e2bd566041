/*
 * Shows a MiniToolBar in a Popup, either above a point on an element or lifted out of an open
 * ContextMenu, and fades or hides it as the pointer moves away. A single shared instance holds the
 * open Popup through a weak reference, along with two values that set the fade thresholds. Static
 * entry points and the internal input handlers all go through that instance: a mouse down, key
 * press or wheel can hide the toolbar, and mouse moves feed ProcessMove, which sets opacity from
 * the pointer's distance to the toolbar bounds.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls;
using ContextMenu = QuaneniaSoftware.Windows.Controls.Ribbon.Controls.ContextMenu;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.UI {

	/// <summary>Provides a service for working with the <see cref="MiniToolBar"/>.</summary>
	public class MiniToolBarService {

		#region Constants

		/// <summary>
		/// Distances in device-independent units. When the toolbar is shown by Show, it fades fully
		/// within adjacentDistance (11) of its bounds and hides beyond
		/// initialDistanceToMaxTransparency (44).
		/// </summary>
		private const double adjacentDistance = 11d;
		private const double nonAdjacentStartDistance = 176d;
		private const double nonAdjacentEndDistance = 44d;

		#endregion
		#region Private Members

		/// <summary>
		/// When hideOnMouseMove is set, this is the fade range, and nonAdjacentStartDistance (176)
		/// is the hide distance.
		/// </summary>
		private const double initialDistanceToMaxTransparency = 44d;
		/// <summary>
		/// Holds the open Popup weakly. If the Popup has been collected, every member treats it as
		/// if no toolbar were shown.
		/// </summary>
		private WeakReference weakPopup;
		/// <summary>
		/// Selects the wider thresholds in ProcessMove. It is set when the toolbar comes from a
		/// context menu or once the pointer enters the toolbar bounds.
		/// </summary>
		private bool hideOnMouseMove;
		/// <summary>
		/// Subtracted from each measured distance, so that fading starts from the position recorded
		/// by InnerIncreaseOpacity.
		/// </summary>
		private double startDistanceOffset;

		#endregion
		#region Static READ-ONLY Properties

		/// <summary>Gets the currently active <see cref="MiniToolBar"/>.</summary>
		/// <value>The currently active <see cref="MiniToolBar"/>.</value>
		/// <remarks>Use this property to determine if the <see cref="MiniToolBar"/> is currently visible.</remarks>
		public static MiniToolBar ActiveMiniToolBar {
			get {
				// Returns null when nothing is shown, the Popup was collected, or its child is not
				// a ContentControl.
				if (Current.weakPopup == null) return null;
				if (Current.weakPopup.IsAlive) {
					Popup popup = (Popup)Current.weakPopup.Target;
					ContentControl contentControl = popup.Child as ContentControl;
					return (contentControl != null) ? contentControl.Content as MiniToolBar : null;
				}
				return null;
			}
		}

		/// <summary>
		/// Created on first access and shared by all static members.
		/// </summary>
		internal static MiniToolBarService Current {
			get {
				if (current == null) current = new MiniToolBarService();
				return current;
			}
		}
		private static MiniToolBarService current = null;

		#endregion
		#region Static Methods

		/// <summary>Hides a visible <see cref="MiniToolBar"/> if one exists.</summary>
		/// <remarks>This method does nothing if no <see cref="MiniToolBar"/> is visible.</remarks>
		public static void Hide() {
			Current.InnerHide();
		}

		/// <summary>
		/// Returns true when the element, or a visual ancestor, is a MiniToolBar. With
		/// checkIsMiniToolBar set, it then steps from the element's visual root to the Popup that
		/// hosts it and checks again. It stops when the root's type name does not match the given
		/// string.
		/// </summary>
		internal static bool IsChildOfActivePopup(DependencyObject element, bool checkIsMiniToolBar) {
			while (element != null) {
				if (VisualTreeHelperExtended.GetCurrentOrAncestor(element, typeof(MiniToolBar)) != null) return true;
				if (!checkIsMiniToolBar) return false;

				DependencyObject rootVisual = VisualTreeHelperExtended.GetRoot(element);
				if (rootVisual == null) return false;
				if (rootVisual.GetType().Name != "QuaneniaSoftware.Windows.Controls.Ribbon.Controls.MiniToolBar-External") return false;

				// Continue with the popup that hosts the root visual
				element = ((FrameworkElement)rootVisual).Parent as Popup;
			}
			return false;
		}

		/// <summary>Notifies the <see cref="MiniToolBarService"/> that the mouse has moved.</summary>
		/// <param name="point">The mouse position.</param>
		public static void NotifyMouseMove(Point point) {
			// The point must be in the toolbar's own coordinates, because CalculateDistance
			// measures against a rectangle at (0,0).
			if (Current.weakPopup == null) return;
			if (Current.weakPopup.IsAlive) {
				Popup popup = (Popup)Current.weakPopup.Target;
				MiniToolBar toolBar = (MiniToolBar)((ContentControl)popup.Child).Content;
				Current.ProcessMove(toolBar, point);
			}
		}

		/// <summary>Shows a <see cref="MiniToolBar"/> for the specified placement target at the specified client location relative to the placement target.</summary>
		/// <param name="toolBar">A <see cref="MiniToolBar"/> instance.</param>
		/// <param name="placementTarget">The element the <see cref="MiniToolBar"/> is related to.</param>
		/// <param name="clientLocation">The location (relative to <paramref name="placementTarget"/> client coordinates) where the pop-up element is positioned.</param>
		/// <remarks>Any <see cref="MiniToolBar"/> that is already visible is hidden first.</remarks>
		public static void Show(MiniToolBar toolBar, UIElement placementTarget, Point clientLocation) {
			Current.InnerShow(toolBar, placementTarget, clientLocation);
		}

		#endregion
		#region ContextMenu Static Methods

		internal static void AddMiniToolBarToContextMenu(ContextMenu contextMenu) {
			// Any standalone toolbar is hidden first, so the same toolbar instance can be placed
			// in the menu.
			Hide();
			MiniToolBar toolBar = contextMenu.MiniToolBar;
			if (toolBar == null) return;
			if (BrowserInteropHelper.IsBrowserHosted) return;

			// A menu opened with Shift+F10, or whose latest input came from the keyboard, gets no
			// toolbar. Its offset is reset and any toolbar left in AdditionalContent is removed.
			bool isKeyboardInvoked = ((Keyboard.Modifiers == ModifierKeys.Shift) && (Keyboard.IsKeyDown(Key.F10))) || (InputManager.Current.MostRecentInputDevice is KeyboardDevice);
			if (isKeyboardInvoked) {
				contextMenu.VerticalOffset = 0;
				if (contextMenu.AdditionalContent is MiniToolBar) contextMenu.AdditionalContent = null;
				return;
			}

			// Reserve the size of the tool bar
			Border viewableArea = new Border();
			viewableArea.Background = Brushes.Transparent;
			viewableArea.Width = toolBar.RenderSize.Width;
			viewableArea.Height = toolBar.RenderSize.Height;
			contextMenu.AdditionalContent = viewableArea;

			Point pointerPosition = Mouse.PrimaryDevice.GetPosition(contextMenu);
			// The pointer counts as in the upper half when its Y plus the current offset is less
			// than half the menu's ActualHeight.
			bool isPointerInUpperHalf = pointerPosition.Y + contextMenu.VerticalOffset < (contextMenu.ActualHeight / 2);

			// NaN restores automatic sizing, so the toolbar measures to its content inside the
			// menu.
			toolBar.Width = double.NaN;
			toolBar.Height = double.NaN;
			toolBar.Opacity = 1;
			contextMenu.AdditionalContent = toolBar;
			contextMenu.IsAdditionalContentBelow = !isPointerInUpperHalf;
			// Forces a layout pass, so RenderSize.Height is current for the offset below.
			toolBar.UpdateLayout();

			// Example: a toolbar 30 high with the pointer in the upper half gives an offset of
			// -40; in the lower half it gives +40.
			contextMenu.VerticalOffset = ((isPointerInUpperHalf) ? -1 : 1) * (toolBar.RenderSize.Height + 10);
		}

		internal void ProcessContextMenuOpen(ContextMenu contextMenu) {
			MiniToolBar toolBar = contextMenu.MiniToolBar;
			if (toolBar == null) return;

			// Position and size are read while the toolbar is still inside the menu, before it is
			// moved into the Popup.
			Point screenLocation = toolBar.PointToScreen(new Point(0, 0));
			Size toolBarSize = toolBar.RenderSize;

			// Leave an image of the tool bar in the context menu
			Border viewableArea = new Border();
			// The placeholder paints the toolbar through a VisualBrush, but it does not take
			// clicks.
			viewableArea.IsHitTestVisible = false;
			viewableArea.Width = toolBarSize.Width;
			viewableArea.Height = toolBarSize.Height;
			viewableArea.Background = new VisualBrush(toolBar);
			contextMenu.AdditionalContent = viewableArea;

			Popup popup = new Popup();
			popup.AllowsTransparency = true;
			// AbsolutePoint at the recorded screen location keeps the toolbar where it appeared in
			// the menu.
			popup.Placement = PlacementMode.AbsolutePoint;
			popup.PlacementTarget = contextMenu.PlacementTarget;
			popup.PlacementRectangle = new Rect(screenLocation, new Size(0, 0));
			ContentControl contentControl = new ContentControl();
			contentControl.Content = toolBar;
			popup.Child = contentControl;

			weakPopup = new WeakReference(popup);
			// Starts with the wider thresholds (44 fade, 176 hide), because the pointer begins
			// near the menu.
			hideOnMouseMove = true;
			startDistanceOffset = 0d;
			popup.IsOpen = true;

			// The Popup is opened before the menu closes, so the toolbar stays on screen.
			contextMenu.IsOpen = false;
			contextMenu.IsHitTestVisible = true;
		}
		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="MiniToolBarService"/> class.
		/// </summary>
		public MiniToolBarService() {
		}

		#endregion

		#region Instance Members
		/// <summary>
		/// Returns the larger of the horizontal and vertical gaps between the pointer and the
		/// toolbar bounds, or 0 inside them. For a 200x30 toolbar, the point (210,-5) gives gaps of
		/// 10 and 5, so the result is 10. A point inside also switches to the wider thresholds and
		/// clears the offset, which ProcessMove and InnerIncreaseOpacity both pick up.
		/// </summary>
		private double CalculateDistance(MiniToolBar toolBar, Point mousePosition) {
			// Get the bounds
			double horizontal = 0;
			double vertical = 0;
			Rect toolBarRect = new Rect(new Point(0, 0), toolBar.RenderSize);

			// Check to see if contained
			if (!toolBarRect.Contains(mousePosition)) {
				if (mousePosition.X < toolBarRect.Left)
					horizontal = toolBarRect.Left - mousePosition.X;
				else if (mousePosition.X >= toolBarRect.Right)
					horizontal = mousePosition.X - toolBarRect.Right;

				if (mousePosition.Y < toolBarRect.Top)
					vertical = toolBarRect.Top - mousePosition.Y;
				else if (mousePosition.Y >= toolBarRect.Bottom)
					vertical = mousePosition.Y - toolBarRect.Bottom;
			} else {
				hideOnMouseMove = true;
				startDistanceOffset = 0d;
			}

			// Use the larger of the two distances
			return Math.Max(horizontal, vertical);
		}

		private void InnerHide() {

			// Clear popup
			if (weakPopup == null) return;
			if (weakPopup.IsAlive) {
				Popup popup = (Popup)weakPopup.Target;
				// The toolbar is cleared from the ContentControl so that it has no parent and can
				// be hosted again, by a menu or by a later Show.
				popup.IsOpen = false;
				((ContentControl)popup.Child).Content = null;
				weakPopup = null;
				hideOnMouseMove = false;
				startDistanceOffset = 0d;
			} else weakPopup = null;
		}

		internal void InnerIncreaseOpacity() {
			if (weakPopup == null) return;
			if (weakPopup.IsAlive) {
				Popup popup = (Popup)weakPopup.Target;
				MiniToolBar toolBar = (MiniToolBar)((ContentControl)popup.Child).Content;
				// Records the current distance as the new zero point. At 20 units away, a later
				// move to 25 counts as 5.
				startDistanceOffset = CalculateDistance(toolBar, Mouse.GetPosition(toolBar));

				// Increase opacity
				toolBar.Opacity = 1;
			}
		}

		internal void InnerKeyPress(KeyEventArgs e) {
			if (e.Handled) return;
			if (weakPopup == null) return;
			if (weakPopup.IsAlive) {
				Popup popup = (Popup)weakPopup.Target;
				MiniToolBar toolBar = (MiniToolBar)((ContentControl)popup.Child).Content;

				// Hide toolbar
				if ((e.Key == Key.Escape) && (PopupControlService.Current.TopmostPopupAnchor == null)) {
					InnerHide();
					e.Handled = true;
					return;
				}
				// Any key pressed while keyboard focus is outside the toolbar hides it.
				if (!toolBar.IsKeyboardFocusWithin) InnerHide();
			}
		}

		internal void InnerMouseDown(MouseButtonEventArgs e) {
			// If we're over any active MiniToolBar or click was handled, just return
			if (IsChildOfActivePopup(Mouse.DirectlyOver as DependencyObject, true)) return;
			if (e.Handled) return;

			// Hide toolbar if not clicking on it
			if (weakPopup != null) {
				if (weakPopup.IsAlive) InnerHide();
			}
		}

		internal void InnerMouseMove(MouseEventArgs e) {
			if (e.Handled) return;
			if (weakPopup == null) return;
			if (weakPopup.IsAlive) {
				Popup popup = (Popup)weakPopup.Target;
				MiniToolBar toolBar = (MiniToolBar)((ContentControl)popup.Child).Content;
				ProcessMove(toolBar, e.GetPosition(toolBar));
			}
		}

		internal void ProcessMove(MiniToolBar toolBar, Point mousePosition) {
			// Calculate
			double distance = Math.Max(0d, CalculateDistance(toolBar, mousePosition) - startDistanceOffset);
			double opacityRange = (hideOnMouseMove ? initialDistanceToMaxTransparency : adjacentDistance);
			double hideDistance = (hideOnMouseMove ? nonAdjacentStartDistance : initialDistanceToMaxTransparency);

			// Check ranges
			if ((distance <= 0) || (toolBar.IsKeyboardFocusWithin)) {
				// Keyboard focus inside the toolbar keeps it fully opaque at any distance.
				if (toolBar.Opacity != 1) toolBar.Opacity = 1;
			}
			else if (distance > hideDistance) InnerHide();
			else if (distance > opacityRange) toolBar.Opacity = 0;
			else toolBar.Opacity = toolBar.InitialOpacity + ((opacityRange - distance) / opacityRange) * (1d - toolBar.InitialOpacity);
		}

		internal void InnerMouseWheel(MouseWheelEventArgs e) {
			if (e.Handled) return;
			if (weakPopup == null) return;
			if (weakPopup.IsAlive) {
				// Any wheel input hides the toolbar and marks the event handled.
				InnerHide();
				e.Handled = true;
			}
		}

		private void InnerShow(MiniToolBar toolBar, UIElement placementTarget, Point clientLocation) {
			// Hides any shown toolbar before the new Popup replaces the weak reference.
			Hide();
			if (BrowserInteropHelper.IsBrowserHosted)
				throw new NotSupportedException("The MiniToolBar cannot be shown in a browser-hosted application.");

			Popup popup = new Popup();
			popup.AllowsTransparency = true;
			// The rectangle starts 11 above the point and is 22 high. Top placement puts the
			// toolbar's bottom edge 11 above clientLocation.
			popup.Placement = PlacementMode.Top;
			popup.PlacementTarget = placementTarget;
			popup.PlacementRectangle = new Rect(clientLocation.X, clientLocation.Y - MiniToolBarService.adjacentDistance, 0, 2 * MiniToolBarService.adjacentDistance);
			ContentControl contentControl = new ContentControl();
			contentControl.Content = toolBar;
			popup.Child = contentControl;

			weakPopup = new WeakReference(popup);
			// Starts with the narrow thresholds (11 fade, 44 hide) until the pointer first enters
			// the toolbar.
			hideOnMouseMove = false;
			startDistanceOffset = 0d;

			// Show the mini-toolbar itself
			if (!BrowserInteropHelper.IsBrowserHosted) toolBar.Opacity = toolBar.InitialOpacity;
			popup.IsOpen = true;
		}
		#endregion
	}
}
