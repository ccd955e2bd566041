using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Controls;
using QuaneniaSoftware.Windows.Media;
using System.Windows.Interop;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;
using QuaneniaSoftware.Windows.Controls.Ribbon.Input;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.UI {
	/// <summary>
	/// Manages various UI services related to controls that have popup windows.
	/// </summary>
	public class PopupControlService {

		// CodeAnalysis: These members are defined in static initializers
		public static readonly System.Windows.RoutedEvent PopupClosedEvent;
		public static readonly System.Windows.RoutedEvent PopupOpenedEvent;
		public static readonly System.Windows.RoutedEvent PopupOpeningEvent;
		public static readonly System.Windows.DependencyProperty CustomPopupPlacementCallbackProperty;
		public static readonly System.Windows.DependencyProperty HasPopupProperty;
		private static readonly System.Windows.DependencyProperty PopupGalleryProperty;
		public static readonly System.Windows.DependencyProperty IsPopupOpenProperty;
		public static readonly System.Windows.DependencyProperty PopupContentProperty;
		public static readonly System.Windows.DependencyProperty PopupContentTemplateProperty;
		public static readonly System.Windows.DependencyProperty PopupContentTemplateSelectorProperty;
		public static readonly System.Windows.DependencyProperty PopupHasBorderProperty;
		public static readonly System.Windows.DependencyProperty PopupHorizontalOffsetProperty;
		public static readonly System.Windows.DependencyProperty PopupPlacementProperty;
		public static readonly System.Windows.DependencyProperty PopupPlacementRectangleProperty;
		public static readonly System.Windows.DependencyProperty PopupPlacementTargetProperty;
		public static readonly System.Windows.DependencyProperty PopupResizeModeProperty;
		public static readonly System.Windows.DependencyProperty PopupVerticalOffsetProperty;
		public static readonly System.Windows.DependencyProperty StaysOpenOnClickProperty;

		private WeakReference ignoreNextMouseDownOver;
		private List<IPopupAnchor> openPopupList = new List<IPopupAnchor>();
		private static PopupControlService instance;

		// Static constructor
		static PopupControlService() {
			PopupClosedEvent = EventManager.RegisterRoutedEvent("PopupClosed", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PopupControlService));
			PopupOpenedEvent = EventManager.RegisterRoutedEvent("PopupOpened", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(PopupControlService));
			PopupOpeningEvent = EventManager.RegisterRoutedEvent("PopupOpening", RoutingStrategy.Bubble, typeof(EventHandler<CancelRoutedEventArgs>), typeof(PopupControlService));
			CustomPopupPlacementCallbackProperty = System.Windows.DependencyProperty.RegisterAttached("CustomPopupPlacementCallback", typeof(CustomPopupPlacementCallback), typeof(PopupControlService), new FrameworkPropertyMetadata(null));
			HasPopupProperty = System.Windows.DependencyProperty.RegisterAttached("HasPopup", typeof(bool), typeof(PopupControlService), new FrameworkPropertyMetadata(false));
			PopupGalleryProperty = System.Windows.DependencyProperty.RegisterAttached("PopupGallery", typeof(PopupGallery), typeof(PopupControlService), new FrameworkPropertyMetadata(null));
			IsPopupOpenProperty = System.Windows.DependencyProperty.RegisterAttached("IsPopupOpen", typeof(bool), typeof(PopupControlService), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender, new PropertyChangedCallback(OnIsPopupOpenChanged)));
			PopupContentProperty = System.Windows.DependencyProperty.RegisterAttached("PopupContent", typeof(object), typeof(PopupControlService), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnPopupContentChanged)));
			PopupContentTemplateProperty = System.Windows.DependencyProperty.RegisterAttached("PopupContentTemplate", typeof(DataTemplate), typeof(PopupControlService), new FrameworkPropertyMetadata(null));
			PopupContentTemplateSelectorProperty = System.Windows.DependencyProperty.RegisterAttached("PopupContentTemplateSelector", typeof(DataTemplateSelector), typeof(PopupControlService), new FrameworkPropertyMetadata(null));
			PopupHasBorderProperty = System.Windows.DependencyProperty.RegisterAttached("PopupHasBorder", typeof(bool), typeof(PopupControlService), new FrameworkPropertyMetadata(true));
			PopupHorizontalOffsetProperty = System.Windows.DependencyProperty.RegisterAttached("PopupHorizontalOffset", typeof(double), typeof(PopupControlService), new FrameworkPropertyMetadata(0d));
			PopupPlacementProperty = System.Windows.DependencyProperty.RegisterAttached("PopupPlacement", typeof(PlacementMode), typeof(PopupControlService), new FrameworkPropertyMetadata(PlacementMode.Bottom));
			PopupPlacementRectangleProperty = System.Windows.DependencyProperty.RegisterAttached("PopupPlacementRectangle", typeof(Rect), typeof(PopupControlService), new FrameworkPropertyMetadata(Rect.Empty));
			PopupPlacementTargetProperty = System.Windows.DependencyProperty.RegisterAttached("PopupPlacementTarget", typeof(UIElement), typeof(PopupControlService), new FrameworkPropertyMetadata(null));
			PopupResizeModeProperty = System.Windows.DependencyProperty.RegisterAttached("PopupResizeMode", typeof(ControlResizeMode), typeof(PopupControlService), new FrameworkPropertyMetadata(ControlResizeMode.None));
			PopupVerticalOffsetProperty = System.Windows.DependencyProperty.RegisterAttached("PopupVerticalOffset", typeof(double), typeof(PopupControlService), new FrameworkPropertyMetadata(0d));
			StaysOpenOnClickProperty = System.Windows.DependencyProperty.RegisterAttached("StaysOpenOnClick", typeof(bool), typeof(PopupControlService), new FrameworkPropertyMetadata(false));
		}

		/// <summary>
		/// Creates a new instance of the <see cref="PopupControlService"/> class.
		/// </summary>
		internal PopupControlService() : base() {
			if ((DesignerProperties.GetIsInDesignMode(new System.Windows.DependencyObject())) || (BrowserInteropHelper.IsBrowserHosted)) return;

			this.HookInputManager();
		}

		[SuppressMessage("Microsoft.Security", "CA2122:DoNotIndirectlyExposeMethodsWithLinkDemands")]
		private void HookInputManager() {
			InputManager.Current.PostProcessInput += new ProcessInputEventHandler(this.OnInputManagerPostProcessInput);
		}

		/// <summary>
		/// Gets the <see cref="PopupControlService"/> singleton instance used by the application.
		/// </summary>
		/// <value>A <see cref="PopupControlService"/> that indicates the singleton instance used by the application.</value>
		internal static PopupControlService Current {
			get {
				Initialize();
				return PopupControlService.instance;
			}
		}

		/// <summary>
		/// Initializes the singleton instance used by the application.
		/// </summary>
		internal static void Initialize() {
			if (PopupControlService.instance == null)
				PopupControlService.instance = new PopupControlService();
		}

		internal System.WeakReference IgnoreNextMouseDownOver {
			get { return this.ignoreNextMouseDownOver; }
			set { this.ignoreNextMouseDownOver = value; }
		}

		private void OnInputManagerPostProcessInput(object sender, ProcessInputEventArgs e) {
			if (e.StagingItem.Input.RoutedEvent == Mouse.PreviewMouseDownEvent) {
				MiniToolBarService.Current.InnerMouseDown((MouseButtonEventArgs)e.StagingItem.Input);
				ScreenTipService.Current.OnPreviewMouseDown();
			}

			else if (e.StagingItem.Input.RoutedEvent == Mouse.PreviewMouseMoveEvent) {
				MiniToolBarService.Current.InnerMouseMove((MouseEventArgs)e.StagingItem.Input);
				ScreenTipService.Current.OnMouseMove((MouseEventArgs)e.StagingItem.Input);
			}

			else if (e.StagingItem.Input.RoutedEvent == Mouse.PreviewMouseUpEvent) {
				ScreenTipService.Current.OnPreviewMouseUp();
			}

			else if (e.StagingItem.Input.RoutedEvent == Mouse.MouseWheelEvent) {
				MiniToolBarService.Current.InnerMouseWheel((MouseWheelEventArgs)e.StagingItem.Input);
			}

			else if (e.StagingItem.Input.RoutedEvent == Keyboard.PreviewKeyDownEvent) {
				MiniToolBarService.Current.InnerKeyPress((KeyEventArgs)e.StagingItem.Input);
				ScreenTipService.Current.OnKeyDown((KeyEventArgs)e.StagingItem.Input);
			}
		}

		internal static void ProcessKeyDown(KeyEventArgs input) {
			KeyTipService.Current.ProcessKeyDown(input);
			if (BrowserInteropHelper.IsBrowserHosted)
				ScreenTipService.Current.OnKeyDown(input);
		}

		internal static void ProcessKeyUp(Ribbon ribbon, KeyEventArgs input) {
			KeyTipService.Current.ToggleKeyTipMode(ribbon, input);
		}

		internal static void ProcessMouseDown(MouseButtonEventArgs e) {
			KeyTipService.Current.DeactivateKeyTipModeAndClearFocus();
			if (BrowserInteropHelper.IsBrowserHosted)
				ScreenTipService.Current.OnPreviewMouseDown();

			// We're going to ignore the first press over a ribbon if we didn't already have keyboard focus
			PopupControlService instance = PopupControlService.Current;
			if (instance.ignoreNextMouseDownOver == null)
				return;

			if ((instance.ignoreNextMouseDownOver.IsAlive) && (((System.Windows.UIElement)instance.ignoreNextMouseDownOver.Target).IsMouseOver)) {
				e.Handled = true;
				Mouse.DirectlyOver.Focus();
			}
			instance.ignoreNextMouseDownOver = null;
		}

		internal static void ProcessMouseMove(System.Windows.Input.MouseEventArgs input) {
			if (BrowserInteropHelper.IsBrowserHosted)
				ScreenTipService.Current.OnMouseMove(input);
		}
		internal static void ProcessMouseUp() {
			if (BrowserInteropHelper.IsBrowserHosted)
				ScreenTipService.Current.OnPreviewMouseUp();
		}

		internal static void ProcessMouseWheel() {
			KeyTipService.Current.DeactivateKeyTipMode();
		}

		/// <summary>
		/// Closes all open popups.
		/// </summary>
		private void CloseOpenPopups(PopupCloseReason closeReason) {
			while (this.openPopupList.Count > 0) {
				if (this.CloseTopmostPopup(closeReason) == true)
					continue;
				else
					break;
			}
		}

		/// <summary>
		/// Closes the open popups above the specified anchor and the popup of the anchor itself.
		/// </summary>
		internal bool ClosePopup(IPopupAnchor anchor, PopupCloseReason closeReason) {
			if (!this.openPopupList.Contains(anchor))
				return false;

			while (this.openPopupList.Count > 0) {
				bool isRoot = (this.RootPopupAnchor == anchor);
				bool isTopmost = (TopmostPopupAnchor == anchor);

				if (!this.CloseTopmostPopup(closeReason))
					return false;

				if (isTopmost) {
					if ((closeReason == PopupCloseReason.EscapeKeyPressed) && ((!isRoot) || (!anchor.PopupOpenedWithMouse)) && (anchor.Focusable))
						anchor.Focus();
					return true;
				}
			}

			return false;
		}

		private bool ClosePopupAnchor(IPopupAnchor targetPopupAnchor, PopupCloseReason closeReason) {
			if (targetPopupAnchor.LastCloseReason == PopupCloseReason.Unknown)
				targetPopupAnchor.LastCloseReason = closeReason;

			FrameworkElement uiElement = GetUIElement(targetPopupAnchor);

			// Release mouse capture
			if ((uiElement != null) && (Mouse.Captured == uiElement)) {
				if (this.openPopupList.Count > 0)
					Mouse.Capture(GetUIElement(this.openPopupList[this.openPopupList.Count - 1]), CaptureMode.SubTree);
				else
					Mouse.Capture(null);
			}

			if (targetPopupAnchor.IsPopupOpen)
				targetPopupAnchor.IsPopupOpen = false;

			if (uiElement != null) {
				uiElement.KeyDown -= new KeyEventHandler(this.OnUIElementKeyDown);
				uiElement.LostMouseCapture -= new MouseEventHandler(this.OnUIElementLostMouseCapture);
				uiElement.PreviewKeyDown -= new KeyEventHandler(this.OnUIElementPreviewKeyDown);
				uiElement.RemoveHandler(Mouse.PreviewMouseDownOutsideCapturedElementEvent, new MouseButtonEventHandler(this.OnUIElementPreviewMouseUpDownOutsideCapturedElement));
				uiElement.RemoveHandler(Mouse.PreviewMouseUpOutsideCapturedElementEvent, new MouseButtonEventHandler(this.OnUIElementPreviewMouseUpDownOutsideCapturedElement));
			}

			// Unhook events
			UIElement element = targetPopupAnchor as UIElement;
			if (element != null)
				element.RemoveHandler(RibbonControlService.PreviewClickEvent, new RoutedEventHandler(this.OnUIElementPreviewClick));
			if ((element != null) && (this.openPopupList.Count == 0))
				element.IsKeyboardFocusWithinChanged -= new DependencyPropertyChangedEventHandler(this.OnIsKeyboardFocusWithinChanged);

			return true;
		}

		internal bool CloseTopmostPopup(PopupCloseReason closeReason) {
			if (this.openPopupList.Count == 0)
				return false;
			IPopupAnchor topmostAnchor = this.openPopupList[0];
			this.openPopupList.RemoveAt(0);
			ClosePopupAnchor(topmostAnchor, closeReason);
			return true;
		}

		private static DependencyObject GetLogicalOrVisualParent(DependencyObject obj) {
			// Application menu items are hosted in a popup
			if (obj.GetType().Name == PopupButtonBase.ApplicationMenuItemTypeName) {
				System.Windows.Controls.Primitives.Popup popup = ((FrameworkElement)obj).Parent as System.Windows.Controls.Primitives.Popup;
				if (popup != null) {
					if (popup.Parent != null)
						return popup.Parent;
					DependencyObject templatedParent = popup.TemplatedParent;
					if (templatedParent != null)
						return templatedParent;
					return popup.PlacementTarget;
				}
			}

			// Visual
			if (VisualTreeHelperExtended.IsVisual(obj)) {
				DependencyObject parent = VisualTreeHelper.GetParent(obj);
				if (parent != null)
					return parent;
			}

			// Otherwise
			return System.Windows.LogicalTreeHelper.GetParent(obj);
		}

		internal static IPopupAnchor GetRibbonPopupAnchor(DependencyObject obj) {
			while (obj != null) {
				// Convert logical structure to visual for other controls
				obj = GetLogicalOrVisualParent(obj);

				IPopupAnchor popupAnchor = obj as IPopupAnchor;
				if (popupAnchor == null)
					continue;

				// Group Handling
				Group group = obj as Group;
				if ((group != null) && (group.VariantSize != VariantSize.Collapsed))
					continue;

				// Ribbon Handling
				Ribbon ribbon = obj as Ribbon;
				if ((ribbon != null) && (!ribbon.IsMinimized))
					continue;

				return popupAnchor;
			}

			return null;
		}

		internal static bool IsRootPopupAnchor(IPopupAnchor popupAnchor) {
			return (GetRibbonPopupAnchor(popupAnchor as DependencyObject) == null);
		}

		private static FrameworkElement GetUIElement(IPopupAnchor popupAnchor) {
			if ((popupAnchor != null) && (popupAnchor.Popup != null))
				return VisualTreeHelperExtended.GetAncestor(popupAnchor.Popup, typeof(FrameworkElement)) as FrameworkElement;
			return null;
		}

		private static bool HasMouseCapture(IPopupAnchor popupAnchor) {
			FrameworkElement uiElement = GetUIElement(popupAnchor);
			if (uiElement != null)
				return Mouse.Captured == uiElement;
			return false;
		}

		private static bool IsAncestor(DependencyObject ancestor, DependencyObject descendant) {
			while (descendant != null) {
				descendant = GetLogicalOrVisualParent(descendant);
				if (ancestor == descendant)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Returns whether the popup content of the specified anchor contains an enabled control.
		/// </summary>
		internal static bool IsPopupContentEnabled(IPopupAnchor popupAnchor) {
			DependencyObject obj = popupAnchor as DependencyObject;
			if (obj == null)
				return true;

			UIElement popupContent = GetPopupContent(obj) as UIElement;
			if (popupContent == null)
				return true;

			bool isEnabled = false;
			if (!FindEnabledState(popupContent, ref isEnabled))
				isEnabled = true;
			return isEnabled;
		}

		private static bool FindEnabledState(UIElement element, ref bool isEnabled) {
			bool hasControl = false;

			PopupGallery popupGallery = element as PopupGallery;
			if (popupGallery != null) {
				if (popupGallery.Command != null)
					isEnabled = RibbonCommand.CanExecuteCommandSource(popupGallery);
				else
					isEnabled = popupGallery.IsEnabled;
				hasControl = true;
				if (isEnabled)
					return true;
			}
			else {
				System.Windows.Controls.ItemsControl itemsControl = element as System.Windows.Controls.ItemsControl;
				if (itemsControl != null) {
					for (int index = 0; index < itemsControl.Items.Count; index++) {
						UIElement item = itemsControl.Items[index] as UIElement;
						if (item == null)
							item = itemsControl.ItemContainerGenerator.ContainerFromIndex(index) as UIElement;

						IRibbonControl ribbonControl = item as IRibbonControl;
						if ((ribbonControl == null) || (ribbonControl is QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Separator))
							continue;

						if (ribbonControl.Command == null)
							isEnabled = item.IsEnabled;
						else if (VisualTreeHelper.GetParent(item) != null)
							isEnabled = RibbonCommand.CanExecuteCommandSource(ribbonControl);
						else
							isEnabled = RibbonCommand.CanExecuteCommandSource(ribbonControl, element);
						hasControl = true;
						if (isEnabled)
							return true;
					}
				}
			}

			foreach (object child in System.Windows.LogicalTreeHelper.GetChildren(element)) {
				UIElement childElement = child as UIElement;
				if (childElement == null)
					continue;

				IRibbonControl ribbonControl = childElement as IRibbonControl;
				if ((ribbonControl != null) && (!(ribbonControl is QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Separator))) {
					if (ribbonControl.Command != null)
						isEnabled = RibbonCommand.CanExecuteCommandSource(ribbonControl);
					else
						isEnabled = childElement.IsEnabled;
					hasControl = true;
					if (isEnabled)
						return true;
				}

				if (!(childElement is IPopupAnchor)) {
					hasControl |= FindEnabledState(childElement, ref isEnabled);
					if (isEnabled)
						return hasControl;
				}
			}

			return hasControl;
		}

		private static PopupGallery GetPopupGallery(DependencyObject obj) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			return (PopupGallery)obj.GetValue(PopupGalleryProperty);
		}
		private static void SetPopupGallery(DependencyObject obj, PopupGallery value) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			obj.SetValue(PopupGalleryProperty, value);
		}

		/// <summary>
		/// Closes all open popups.
		/// </summary>
		/// <param name="closeReason">A <see cref="PopupCloseReason"/> that indicates why the popups are closed.</param>
		public static void CloseAllPopups(PopupCloseReason closeReason) {
			PopupControlService.Current.CloseOpenPopups(closeReason);
		}

		/// <summary>
		/// Gets the value of the <see cref="N:CustomPopupPlacementCallback"/> attached dependency property for a specific dependency object.
		/// </summary>
		/// <returns>The value of the <see cref="N:CustomPopupPlacementCallback"/> attached dependency property for a specific dependency object.</returns>
		/// <param name="obj">A <see cref="P:System.Windows.DependencyObject"/>.</param>
		/// <exception cref="P:System.ArgumentNullException">The specified dependency object is null.</exception>
		public static CustomPopupPlacementCallback GetCustomPopupPlacementCallback(System.Windows.DependencyObject obj) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			return (CustomPopupPlacementCallback)obj.GetValue(CustomPopupPlacementCallbackProperty);
		}

		/// <summary>
		/// Sets the value of the <see cref="N:CustomPopupPlacementCallback"/> attached dependency property for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="P:System.Windows.DependencyObject"/>.</param>
		/// <param name="value">A <see cref="P:System.Object"/></param>
		/// <exception cref="P:System.ArgumentNullException">The specified dependency object is null.</exception>
		public static void SetCustomPopupPlacementCallback(System.Windows.DependencyObject obj, CustomPopupPlacementCallback value) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			obj.SetValue(CustomPopupPlacementCallbackProperty, value);
		}

		/// <summary>
		/// Gets the value of the HasPopup attached dependency property for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="System.Windows.DependencyObject"/>.</param>
		/// <returns>Gets the value of the <see cref="N:HasPopup"/> attached dependency property for a specific dependency object.</returns>
		/// <exception cref="ArgumentNullException">The specified dependency object is null.</exception>
		public static bool GetHasPopup(System.Windows.DependencyObject obj) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			return (bool)obj.GetValue(HasPopupProperty);
		}

		/// <summary>
		/// Sets the value of the HasPopup attached dependency property for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="System.Windows.DependencyObject"/>.</param>
		/// <param name="value">A <see cref="System.Object"/>.</param>
		/// <exception cref="ArgumentNullException">The specified dependency object is null.</exception>
		public static void SetHasPopup(System.Windows.DependencyObject obj, bool value) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			obj.SetValue(PopupControlService.HasPopupProperty, value);
		}

		/// <summary>
		/// Gets the value of the IsPopupOpen attached dependency property for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="System.Windows.DependencyObject"/>.</param>
		/// <returns>Gets the value of the <see cref="N:IsPopupOpen"/> attached dependency property for a specific dependency object.</returns>
		/// <exception cref="ArgumentNullException">The specified dependency object is null.</exception>
		public static bool GetIsPopupOpen(System.Windows.DependencyObject obj) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			return (bool)obj.GetValue(IsPopupOpenProperty);
		}

		/// <summary>
		/// Sets the value of the IsPopupOpen attached dependency property for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="System.Windows.DependencyObject"/>.</param>
		/// <param name="value">A <see cref="System.Object"/>.</param>
		/// <exception cref="ArgumentNullException">The specified dependency object is null.</exception>
		public static void SetIsPopupOpen(System.Windows.DependencyObject obj, bool value) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			obj.SetValue(PopupControlService.IsPopupOpenProperty, value);
		}

		/// <summary>
		/// Gets the value of the <see cref="PopupContentProperty"/> for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="System.Windows.DependencyObject"/>.</param>
		/// <returns>Gets the value of the <see cref="PopupContentProperty"/> attached dependency property for a specific dependency object.</returns>
		/// <exception cref="ArgumentNullException">The specified dependency object is null.</exception>
		public static object GetPopupContent(System.Windows.DependencyObject obj) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			return obj.GetValue(PopupContentProperty);
		}

		/// <summary>
		/// Sets the value of the <see cref="PopupContentProperty"/> for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="System.Windows.DependencyObject"/>.</param>
		/// <param name="value">A <see cref="object"/>.</param>
		/// <exception cref="ArgumentNullException">The specified dependency object is null.</exception>
		public static void SetPopupContent(System.Windows.DependencyObject obj, object value) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			obj.SetValue(PopupControlService.PopupContentProperty, value);
		}

		/// <summary>
		/// Gets the value of the <see cref="PopupContentTemplateProperty"/> for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="System.Windows.DependencyObject"/>.</param>
		/// <returns>Gets the value of the <see cref="PopupContentTemplateProperty"/> attached dependency property for a specific dependency object.</returns>
		/// <exception cref="ArgumentNullException">The specified dependency object is null.</exception>
		public static DataTemplate GetPopupContentTemplate(System.Windows.DependencyObject obj) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			return (DataTemplate)obj.GetValue(PopupContentTemplateProperty);
		}

		/// <summary>
		/// Sets the value of the <see cref="PopupContentTemplateProperty"/> for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="System.Windows.DependencyObject"/>.</param>
		/// <param name="value">A <see cref="DataTemplate">DataTemplate</see>.</param>
		/// <exception cref="ArgumentNullException">The specified dependency object is null.</exception>
		public static void SetPopupContentTemplate(System.Windows.DependencyObject obj, DataTemplate value) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			obj.SetValue(PopupControlService.PopupContentTemplateProperty, value);
		}

		/// <summary>
		/// Gets the value of the <see cref="PopupContentTemplateSelectorProperty"/> for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="System.Windows.DependencyObject"/>.</param>
		/// <returns>Gets the value of the <see cref="PopupContentTemplateSelectorProperty"/> attached dependency property for a specific dependency object.</returns>
		/// <exception cref="ArgumentNullException">The specified dependency object is null.</exception>
		public static DataTemplateSelector GetPopupContentTemplateSelector(System.Windows.DependencyObject obj) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			return (DataTemplateSelector)obj.GetValue(PopupContentTemplateSelectorProperty);
		}

		/// <summary>
		/// Sets the value of the <see cref="PopupContentTemplateSelectorProperty"/> for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="System.Windows.DependencyObject"/>.</param>
		/// <param name="value">A <see cref="DataTemplateSelector">DataTemplateSelector</see>.</param>
		/// <exception cref="ArgumentNullException">The specified dependency object is null.</exception>
		public static void SetPopupContentTemplateSelector(System.Windows.DependencyObject obj, DataTemplateSelector value) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			obj.SetValue(PopupContentTemplateSelectorProperty, value);
		}

		/// <summary>
		/// Gets the value of the PopupHorizontalOffset attached dependency property for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="System.Windows.DependencyObject"/>.</param>
		/// <returns>Gets the value of the <see cref="N:PopupHorizontalOffset"/> attached dependency property for a specific dependency object.</returns>
		/// <exception cref="ArgumentNullException">The specified dependency object is null.</exception>
		public static double GetPopupHorizontalOffset(System.Windows.DependencyObject obj) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			return (double)obj.GetValue(PopupHorizontalOffsetProperty);
		}

		/// <summary>
		/// Sets the value of the PopupHorizontalOffset attached dependency property for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="System.Windows.DependencyObject"/>.</param>
		/// <param name="value">A <see cref="System.Object"/>.</param>
		/// <exception cref="ArgumentNullException">The specified dependency object is null.</exception>
		public static void SetPopupHorizontalOffset(System.Windows.DependencyObject obj, double value) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			obj.SetValue(PopupHorizontalOffsetProperty, value);
		}

		/// <summary>
		/// Gets the value of the PopupPlacement attached dependency property for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="System.Windows.DependencyObject"/>.</param>
		/// <returns>Gets the value of the <see cref="N:PopupPlacement"/> attached dependency property for a specific dependency object.</returns>
		/// <exception cref="ArgumentNullException">The specified dependency object is null.</exception>
		public static PlacementMode GetPopupPlacement(System.Windows.DependencyObject obj) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			return (PlacementMode)obj.GetValue(PopupPlacementProperty);
		}

		/// <summary>
		/// Sets the value of the PopupPlacement attached dependency property for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="System.Windows.DependencyObject"/>.</param>
		/// <param name="value">A <see cref="System.Windows.Controls.Primitives.PlacementMode"/>.</param>
		/// <exception cref="ArgumentNullException">The specified dependency object is null.</exception>
		public static void SetPopupPlacement(System.Windows.DependencyObject obj, PlacementMode value) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			obj.SetValue(PopupPlacementProperty, value);
		}

		/// <summary>
		/// Gets the value of the PopupPlacementRectangle attached dependency property for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="System.Windows.DependencyObject"/>.</param>
		/// <returns>Gets the value of the <see cref="N:PopupPlacementRectangle"/> attached dependency property for a specific dependency object.</returns>
		/// <exception cref="ArgumentNullException">The specified dependency object is null.</exception>
		public static Rect GetPopupPlacementRectangle(System.Windows.DependencyObject obj) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			return (Rect)obj.GetValue(PopupPlacementRectangleProperty);
		}

		/// <summary>
		/// Sets the value of the PopupPlacementRectangle attached dependency property for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="System.Windows.DependencyObject"/>.</param>
		/// <param name="value">A <see cref="System.Object"/>.</param>
		/// <exception cref="ArgumentNullException">The specified dependency object is null.</exception>
		public static void SetPopupPlacementRectangle(System.Windows.DependencyObject obj, Rect value) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			obj.SetValue(PopupPlacementRectangleProperty, value);
		}

		/// <summary>
		/// Gets the value of the PopupPlacementTarget attached dependency property for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="System.Windows.DependencyObject"/>.</param>
		/// <returns>Gets the value of the <see cref="N:PopupPlacementTarget"/> attached dependency property for a specific dependency object.</returns>
		/// <exception cref="ArgumentNullException">The specified dependency object is null.</exception>
		public static UIElement GetPopupPlacementTarget(System.Windows.DependencyObject obj) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			return (UIElement)obj.GetValue(PopupPlacementTargetProperty);
		}

		/// <summary>
		/// Sets the value of the PopupPlacementTarget attached dependency property for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="System.Windows.DependencyObject"/>.</param>
		/// <param name="value">A <see cref="UIElement">UIElement</see>.</param>
		/// <exception cref="ArgumentNullException">The specified dependency object is null.</exception>
		public static void SetPopupPlacementTarget(System.Windows.DependencyObject obj, UIElement value) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			obj.SetValue(PopupPlacementTargetProperty, value);
		}

		/// <summary>
		/// Gets the value of the PopupResizeMode attached dependency property for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="System.Windows.DependencyObject"/>.</param>
		/// <returns>Gets the value of the <see cref="N:PopupResizeMode"/> attached dependency property for a specific dependency object.</returns>
		/// <exception cref="ArgumentNullException">The specified dependency object is null.</exception>
		public static ControlResizeMode GetPopupResizeMode(System.Windows.DependencyObject obj) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			return (ControlResizeMode)obj.GetValue(PopupResizeModeProperty);
		}

		/// <summary>
		/// Sets the value of the PopupResizeMode attached dependency property for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="System.Windows.DependencyObject"/>.</param>
		/// <param name="value">A <see cref="System.Object"/>.</param>
		/// <exception cref="ArgumentNullException">The specified dependency object is null.</exception>
		public static void SetPopupResizeMode(System.Windows.DependencyObject obj, ControlResizeMode value) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			obj.SetValue(PopupResizeModeProperty, value);
		}

		/// <summary>
		/// Gets the value of the PopupVerticalOffset attached dependency property for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="System.Windows.DependencyObject"/>.</param>
		/// <returns>Gets the value of the <see cref="N:PopupVerticalOffset"/> attached dependency property for a specific dependency object.</returns>
		/// <exception cref="ArgumentNullException">The specified dependency object is null.</exception>
		public static double GetPopupVerticalOffset(System.Windows.DependencyObject obj) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			return (double)obj.GetValue(PopupVerticalOffsetProperty);
		}
		/// <summary>
		/// Sets the value of the PopupVerticalOffset attached dependency property for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="System.Windows.DependencyObject"/>.</param>
		/// <param name="value">A <see cref="System.Object"/>.</param>
		/// <exception cref="ArgumentNullException">The specified dependency object is null.</exception>
		public static void SetPopupVerticalOffset(System.Windows.DependencyObject obj, double value) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			obj.SetValue(PopupVerticalOffsetProperty, value);
		}

		/// <summary>
		/// Gets the value of the StaysOpenOnClick attached dependency property for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="System.Windows.DependencyObject"/>.</param>
		/// <returns>Gets the value of the <see cref="N:StaysOpenOnClick"/> attached dependency property for a specific dependency object.</returns>
		/// <exception cref="ArgumentNullException">The specified dependency object is null.</exception>
		public static bool GetStaysOpenOnClick(System.Windows.DependencyObject obj) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			return (bool)obj.GetValue(StaysOpenOnClickProperty);
		}

		/// <summary>
		/// Sets the value of the StaysOpenOnClick attached dependency property for a specific dependency object.
		/// </summary>
		/// <param name="obj">A <see cref="System.Windows.DependencyObject"/>.</param>
		/// <param name="value">A <see cref="System.Object"/>.</param>
		/// <exception cref="ArgumentNullException">The specified dependency object is null.</exception>
		public static void SetStaysOpenOnClick(System.Windows.DependencyObject obj, bool value) {
			if (obj == null)
				throw new System.ArgumentNullException("obj");
			obj.SetValue(StaysOpenOnClickProperty, value);
		}

		/// <summary>
		/// Gets the root <see cref="IPopupAnchor"/>.
		/// </summary>
		/// <returns>A <see cref="IPopupAnchor"/>.</returns>
		private IPopupAnchor RootPopupAnchor {
			get { return ((this.openPopupList.Count > 0) ? this.openPopupList[this.openPopupList.Count - 1] : null); }
		}

		/// <summary>
		/// Gets the topmost <see cref="IPopupAnchor"/>.
		/// </summary>
		/// <returns>A <see cref="IPopupAnchor"/>.</returns>
		internal IPopupAnchor TopmostPopupAnchor {
			get { return ((this.openPopupList.Count > 0) ? this.openPopupList[0] : null); }
		}

		#region Event Handlers

		private void OnContextMenu_PreviewClick(object sender, System.Windows.RoutedEventArgs e) {
			this.CloseOpenPopups(PopupCloseReason.IsPopupOpenChanged);
		}

		private void OnContextMenu_Closed(object sender, System.Windows.RoutedEventArgs e) {
			System.Windows.Controls.ContextMenu contextMenu = (System.Windows.Controls.ContextMenu)sender;
			contextMenu.RemoveHandler(RibbonControlService.PreviewClickEvent, new RoutedEventHandler(this.OnContextMenu_PreviewClick));
			contextMenu.Closed -= new RoutedEventHandler(this.OnContextMenu_Closed);
		}

		private void OnIsKeyboardFocusWithinChanged(object sender, DependencyPropertyChangedEventArgs e) {
			if ((bool)e.NewValue)
				return;

			// Keep the popups open while a context menu is displayed
			System.Windows.Controls.ContextMenu contextMenu = System.Windows.Input.Keyboard.FocusedElement as System.Windows.Controls.ContextMenu;
			if ((contextMenu != null) && (contextMenu.IsOpen)) {
				contextMenu.AddHandler(RibbonControlService.PreviewClickEvent, new RoutedEventHandler(this.OnContextMenu_PreviewClick));
				contextMenu.Closed += new RoutedEventHandler(this.OnContextMenu_Closed);
				return;
			}

			this.CloseOpenPopups(PopupCloseReason.LostKeyboardFocusWithin);
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		internal static void OnIsPopupOpenChanged(System.Windows.DependencyObject sender, DependencyPropertyChangedEventArgs e) {
			IPopupAnchor popupAnchor = sender as IPopupAnchor;
			if (popupAnchor == null)
				return;

			// Determine whether to close the popup
			if ((bool)e.NewValue == false) {
				sender.ClearValue(PopupGalleryProperty);
				if (popupAnchor.ResizeGrip != null)
					popupAnchor.ResizeGrip.DragDelta -= new DragDeltaEventHandler(OnRibbonGalleryPopup_ResizeGripDragDelta);
				PopupControlService.Current.ClosePopup(popupAnchor, PopupCloseReason.IsPopupOpenChanged);
				popupAnchor.OnPopupClosed();
				return;
			}

			if (!popupAnchor.OnPopupOpening()) {
				SetIsPopupOpen(sender, false);
				return;
			}

			PopupButtonBase popupButton = popupAnchor as PopupButtonBase;
			RibbonGallery ribbonGallery = (popupButton != null) ? (popupButton.TemplatedParent as RibbonGallery) : null;
			ApplicationMenu popupButtonApplicationMenu = (popupButton != null) ? (popupButton.Parent as ApplicationMenu) : null;
			double popupMinWidth = 0;

			if ((popupButton != null) && (popupButtonApplicationMenu != null) && (popupButtonApplicationMenu.Items.Contains(popupButton))) {
				System.Windows.Rect contentBounds = popupButtonApplicationMenu.GetAdditionalContentBounds(popupButton);
				if (popupAnchor.Popup != null) {
					popupAnchor.Popup.Width = contentBounds.Width;
					popupAnchor.Popup.Height = contentBounds.Height;
				}
			}
			else if (ribbonGallery != null) {
				if (ribbonGallery.IsCollapsed) {
					SetPopupPlacement(sender, PlacementMode.Bottom);
					SetPopupPlacementRectangle(sender, Rect.Empty);
					SetPopupVerticalOffset(sender, 0);
				}
				else {
					SetPopupPlacement(sender, PlacementMode.Relative);
					SetPopupPlacementRectangle(sender, ribbonGallery.TransformToDescendant(popupButton).TransformBounds(new Rect(new Point(0, 0), ribbonGallery.RenderSize)));
					SetPopupVerticalOffset(sender, 2);
					popupMinWidth = ribbonGallery.ActualWidth;
				}
			}

			// Locate the gallery within the popup content
			double popupMaxHeightOffset = 0;
			PopupGallery popupGallery = null;
			UIElement popupContent = (popupAnchor.Popup != null) ? popupAnchor.Popup.Child : null;
			if (popupContent != null) {
				if (popupContent.DesiredSize.Width == 0) {
					popupContent = new System.Windows.Controls.ContentPresenter() { Content = GetPopupContent(sender), ContentTemplate = GetPopupContentTemplate(sender), ContentTemplateSelector = GetPopupContentTemplateSelector(sender) };
					popupContent.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
				}

				UIElement galleryElement = VisualTreeHelperExtended.GetFirstDescendant(popupContent, typeof(PopupGallery)) as UIElement;
				if (galleryElement != null)
					popupContent = galleryElement;
			}

			if ((popupContent != null) && (popupContent.Visibility != Visibility.Collapsed)) {
				popupGallery = popupContent as PopupGallery;
				if (popupGallery == null) {
					popupContent.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
					popupMinWidth = Math.Max(popupMinWidth, popupContent.DesiredSize.Width);
					popupMaxHeightOffset += popupContent.DesiredSize.Height;
				}
			}

			if (popupGallery != null) {
				if (GetPopupResizeMode(sender) != ControlResizeMode.None)
					popupMaxHeightOffset += RibbonMeasurements.PopupGalleryResizeGripHeight;

				if (popupGallery.Items.Count > 0) {
					popupGallery.UpdateLayout();
					GalleryItem firstItem = (popupGallery.Items[0] as GalleryItem) ?? (popupGallery.ItemContainerGenerator.ContainerFromIndex(0) as GalleryItem);
					if (firstItem != null) {
						if (!firstItem.IsMeasureValid)
							firstItem.Measure(new System.Windows.Size(double.PositiveInfinity, double.PositiveInfinity));
						popupGallery.ItemSize = firstItem.DesiredSize;
					}
				}

				popupGallery.MinViewportSize = new System.Windows.Size(Math.Max(30, Math.Max(popupGallery.ItemSize.Width, popupMinWidth - System.Windows.SystemParameters.VerticalScrollBarWidth + 2)), Math.Max(30, popupGallery.ItemSize.Height));
				popupGallery.MaxViewportSize = new System.Windows.Size(System.Windows.SystemParameters.PrimaryScreenWidth - System.Windows.SystemParameters.VerticalScrollBarWidth - 10, Math.Max(50, (System.Windows.SystemParameters.PrimaryScreenHeight * 2 / 3.0) - popupMaxHeightOffset));

				// Show the initial amount of columns
				int initialColumnCount = (popupGallery.UseSingleColumn ? 1 : popupGallery.InitialColumnCount);
				popupGallery.ViewportSize = new System.Windows.Size(Math.Max(popupGallery.MinViewportSize.Width, initialColumnCount * popupGallery.ItemSize.Width), double.NaN);

				if (popupGallery.ScrollViewer != null) {
					popupGallery.ScrollViewer.InvalidateMeasure();
					popupGallery.ScrollViewer.InvalidateArrange();
					popupGallery.ScrollViewer.UpdateLayout();
				}
				popupGallery.MinViewportSize = new System.Windows.Size(popupGallery.ViewportSize.Width, popupGallery.MinViewportSize.Height);
			}

			// Store the gallery so it can be resized later
			SetPopupGallery(sender, popupGallery);
			if (popupAnchor.ResizeGrip != null)
				popupAnchor.ResizeGrip.DragDelta += new DragDeltaEventHandler(OnRibbonGalleryPopup_ResizeGripDragDelta);

			PopupControlService.Current.OpenPopup(popupAnchor);
			popupAnchor.OnPopupOpened();
		}

		private static void OnPopupContentChanged(System.Windows.DependencyObject sender, DependencyPropertyChangedEventArgs e) {
			ILogicalParent logicalParent = sender as ILogicalParent;
			if (logicalParent == null)
				return;

			DependencyObject oldContent = e.OldValue as DependencyObject;
			DependencyObject newContent = e.NewValue as DependencyObject;

			if ((oldContent != null) && (System.Windows.LogicalTreeHelper.GetParent(oldContent) == logicalParent))
				logicalParent.RemoveLogicalChild(oldContent);

			if ((newContent != null) && (System.Windows.LogicalTreeHelper.GetParent(newContent) == null))
				logicalParent.AddLogicalChild(newContent);
		}

		private static void OnRibbonGalleryPopup_ResizeGripDragDelta(object sender, DragDeltaEventArgs e) {
			FrameworkElement uiElement = sender as FrameworkElement;
			if (uiElement == null)
				return;
			System.Windows.DependencyObject parent = uiElement.TemplatedParent;
			if (parent == null)
				return;
			PopupGallery popupGallery = GetPopupGallery(parent);
			if (popupGallery == null)
				return;
			ControlResizeMode popupResizeMode = GetPopupResizeMode(parent);
			bool canSizeHorizontally = ((popupResizeMode == ControlResizeMode.Horizontal) || (popupResizeMode == ControlResizeMode.Both));
			bool canSizeVertically = ((popupResizeMode == ControlResizeMode.Vertical) || (popupResizeMode == ControlResizeMode.Both));
			System.Windows.Size viewportSize = popupGallery.ViewportSize;
			if (double.IsNaN(viewportSize.Height))
				popupGallery.ViewportSize = new System.Windows.Size(viewportSize.Width, popupGallery.ViewportActualHeight);
			popupGallery.ViewportSize = new System.Windows.Size(Math.Max(popupGallery.MinViewportSize.Width, Math.Min(popupGallery.MaxViewportSize.Width, popupGallery.ViewportSize.Width + (canSizeHorizontally ? e.HorizontalChange : 0))),
				Math.Max(popupGallery.MinViewportSize.Height, Math.Min(popupGallery.MaxViewportSize.Height, popupGallery.ViewportSize.Height + (canSizeVertically ? e.VerticalChange : 0))));
		}

		/// <summary>
		/// Closes all popups when a control in an open popup, or the popup anchor itself, is clicked, unless the control stays open on click
		/// or the click is a commit because the keyboard focus left the control.
		/// </summary>
		/// <param name="sender">The popup anchor.</param>
		/// <param name="e">A <see cref="RoutedEventArgs"/> that contains the event data.</param>
		private void OnUIElementPreviewClick(object sender, RoutedEventArgs e) {
			Popup popup = ((IPopupAnchor)sender).Popup;
			Visual source = e.OriginalSource as Visual;
			if ((source != null) && ((source == sender) || ((popup != null) && (popup.Child != null) && (popup.Child.IsAncestorOf(source)))) && (!GetStaysOpenOnClick(source))
				&& (((ExecuteRoutedEventArgs)e).Reason != ExecuteReason.LostKeyboardFocus))
				CloseAllPopups(PopupCloseReason.ControlClick);
		}

		/// <summary>
		/// Occurs when a key is pressed within a popup.
		/// </summary>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="e">A <see cref="System.Windows.Input.KeyEventArgs"/> that contains the event data.</param>
		private void OnUIElementKeyDown(object sender, KeyEventArgs e) {
			if (e.Handled)
				return;
			if (e.Key != Key.Escape)
				return;

			FrameworkElement uiElement = sender as FrameworkElement;
			if (uiElement == null)
				return;
			IPopupAnchor popupAnchor = uiElement.TemplatedParent as IPopupAnchor;
			if (popupAnchor == null)
				return;

			e.Handled = true;
			this.ClosePopup(popupAnchor, PopupCloseReason.EscapeKeyPressed);
		}

		/// <summary>
		/// Occurs when the mouse is captured by an element and a mouse button is pressed or released outside that element.
		/// </summary>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="e">A <see cref="System.Windows.Input.MouseButtonEventArgs"/> that contains the event data.</param>
		private void OnUIElementPreviewMouseUpDownOutsideCapturedElement(object sender, MouseButtonEventArgs e) {
			IPopupAnchor rootPopupAnchor = this.RootPopupAnchor;
			this.IgnoreNextMouseDownOver = null;
			Ribbon rootRibbon = rootPopupAnchor as Ribbon;
			if (rootRibbon == null) {
				Group group = rootPopupAnchor as Group;
				if (group != null)
					rootRibbon = Ribbon.GetAncestorRibbon(group);
			}
			if (rootRibbon != null)
				this.IgnoreNextMouseDownOver = new WeakReference(rootRibbon.TargetContentContainer);

			FrameworkElement uiElement = sender as FrameworkElement;
			if (uiElement == null) return;

			IPopupAnchor popupAnchor = uiElement.TemplatedParent as IPopupAnchor;
			if (popupAnchor == null) return;

			if ((e.ChangedButton != MouseButton.Left) && (e.ChangedButton != MouseButton.Right)) return;
			if (!HasMouseCapture(popupAnchor)) return;

			bool closeAllPopups = true;
			if (e.ButtonState == MouseButtonState.Released) {
				if ((e.ChangedButton == MouseButton.Left) && (popupAnchor.IgnoreNextLeftRelease)) {
					popupAnchor.IgnoreNextLeftRelease = false;
					closeAllPopups = false;
				}
				else if ((e.ChangedButton == MouseButton.Right) && (popupAnchor.IgnoreNextRightRelease)) {
					popupAnchor.IgnoreNextRightRelease = false;
					closeAllPopups = false;
				}
			}

			if (closeAllPopups)
				this.ClosePopup(popupAnchor, PopupCloseReason.ClickThrough);
		}

		/// <summary>
		/// Occurs when a key is about to be pressed within a popup.
		/// </summary>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="e">A <see cref="System.Windows.Input.KeyEventArgs"/> that contains the event data.</param>
		private void OnUIElementPreviewKeyDown(object sender, System.Windows.Input.KeyEventArgs e) {
			if (e.Key != Key.System)
				return;

			if ((e.SystemKey == Key.LeftAlt) || (e.SystemKey == Key.RightAlt) || (e.SystemKey == Key.F10))
				this.CloseOpenPopups(PopupCloseReason.SystemMenuKeyPressed);
		}

		/// <summary>
		/// Occurs when a popup element loses mouse capture.
		/// </summary>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="e">A <see cref="System.Windows.Input.MouseEventArgs"/> that contains the event data.</param>
		private void OnUIElementLostMouseCapture(object sender, MouseEventArgs e) {
			IPopupAnchor anchor = sender as IPopupAnchor;
			if (anchor == null)
				anchor = GetRibbonPopupAnchor(sender as DependencyObject);
			if (anchor == null) return;

			FrameworkElement uiElement = GetUIElement(anchor);
			if (uiElement == null) return;
			if (Mouse.Captured == uiElement) return;

			if (e.OriginalSource == uiElement) {
				// Mouse releases capture
				if ((Mouse.Captured == null) || ((Mouse.Captured != anchor) && (!IsAncestor(uiElement, Mouse.Captured as DependencyObject))))
					this.ClosePopup(anchor, PopupCloseReason.LostMouseCapture);
			}
			else if (IsAncestor(uiElement, e.OriginalSource as DependencyObject)) {
				// Capture was lost to a descendant, so take it back once it is released
				if ((anchor.IsPopupOpen) && (Mouse.Captured == null)) {
					Mouse.Capture(uiElement, CaptureMode.SubTree);
					e.Handled = true;
				}
			}
			else
				this.ClosePopup(anchor, PopupCloseReason.LostMouseCapture);
		}

		#endregion

		internal bool OpenPopup(IPopupAnchor popupAnchor) {
			if (popupAnchor == null)
				return false;

			// Close any popups that are not ancestors of the popup being opened
			IPopupAnchor parentPopupAnchor = GetRibbonPopupAnchor(popupAnchor as DependencyObject);
			while ((parentPopupAnchor != null) && (!parentPopupAnchor.IsPopupOpen))
				parentPopupAnchor = GetRibbonPopupAnchor(parentPopupAnchor as DependencyObject);

			if (parentPopupAnchor == null)
				this.CloseOpenPopups(PopupCloseReason.OtherPopupOpened);
			else {
				while ((this.openPopupList.Count > 0) && (this.TopmostPopupAnchor != parentPopupAnchor))
					this.CloseTopmostPopup(PopupCloseReason.OtherPopupOpened);
			}

			FrameworkElement uiElement = GetUIElement(popupAnchor);
			if (uiElement == null) return false;

			// Set mouse capture on the root popup
			if ((this.openPopupList.Count == 0) && (!(Mouse.Captured is System.Windows.Controls.ContextMenu)) && (!Mouse.Capture(uiElement, CaptureMode.SubTree)))
				return false;

			popupAnchor.IgnoreNextLeftRelease = (Mouse.LeftButton == MouseButtonState.Pressed);
			popupAnchor.IgnoreNextRightRelease = (Mouse.RightButton == MouseButtonState.Pressed);
			popupAnchor.LastCloseReason = PopupCloseReason.Unknown;
			this.openPopupList.Insert(0, popupAnchor);
			if (!popupAnchor.IsPopupOpen)
				popupAnchor.IsPopupOpen = true;

			uiElement.KeyDown += new System.Windows.Input.KeyEventHandler(this.OnUIElementKeyDown);
			uiElement.LostMouseCapture += new MouseEventHandler(this.OnUIElementLostMouseCapture);
			uiElement.PreviewKeyDown += new System.Windows.Input.KeyEventHandler(this.OnUIElementPreviewKeyDown);
			uiElement.AddHandler(Mouse.PreviewMouseDownOutsideCapturedElementEvent, new MouseButtonEventHandler(this.OnUIElementPreviewMouseUpDownOutsideCapturedElement));
			uiElement.AddHandler(Mouse.PreviewMouseUpOutsideCapturedElementEvent, new MouseButtonEventHandler(this.OnUIElementPreviewMouseUpDownOutsideCapturedElement));

			// Cache the UI element
			System.Windows.UIElement element = popupAnchor as System.Windows.UIElement;
			if (element == null)
				return true;

			// Hook up events; the anchor sees the clicks in its popup and its own
			element.AddHandler(RibbonControlService.PreviewClickEvent, new RoutedEventHandler(this.OnUIElementPreviewClick));
			if (this.openPopupList.Count == 1)
				element.IsKeyboardFocusWithinChanged += new DependencyPropertyChangedEventHandler(this.OnIsKeyboardFocusWithinChanged);

			// Focus the first focusable element in the popup
			element.Dispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(delegate(object arg) {
				element.UpdateLayout();
				if (popupAnchor.Popup == null)
					return null;

				UIElement focusElement = VisualTreeHelperExtended.GetFirstFocusableDescendant(popupAnchor.Popup.Child);
				if (focusElement is PopupContentPresenter) {
					UIElement descendant = VisualTreeHelperExtended.GetFirstFocusableDescendant(focusElement);
					if (descendant != null)
						focusElement = descendant;
				}
				if (focusElement != null)
					focusElement.Focus();
				return null;
			}), this);

			return true;
		}
	}
}
