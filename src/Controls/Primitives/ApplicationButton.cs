namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Security.Permissions;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Interop;
    using System.Windows.Threading;
    using QuaneniaSoftware.Windows.Controls.Ribbon.UI;
    using QuaneniaSoftware.Windows.Media;
    using QuaneniaSoftware.Products.Ribbon;

	#region ApplicationButton

	/// <summary>
	/// Represents a button used to activate the application menu.
	/// </summary>
	public class ApplicationButton : PopupButton {
		// Private members
		private DateTime lastMouseDownTime = DateTime.MinValue;
		private Point lastMouseDownPoint;

		#region Static

		/// <summary>
		/// Initializes static members of the <see cref="ApplicationButton"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static ApplicationButton() {
            AutomationProperties.NameProperty.OverrideMetadata(typeof(ApplicationButton), new FrameworkPropertyMetadata(SR.GetString("RibbonApplicationButtonDefaultAutomationName")));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ApplicationButton), new FrameworkPropertyMetadata(typeof(ApplicationButton)));

            PopupControlService.PopupHasBorderProperty.OverrideMetadata(typeof(ApplicationButton), new FrameworkPropertyMetadata(false));
            CloneService.CanCloneToQuickAccessToolBarProperty.OverrideMetadata(typeof(ApplicationButton), new FrameworkPropertyMetadata(false));
            RibbonControlService.ContextProperty.OverrideMetadata(typeof(ApplicationButton), new FrameworkPropertyMetadata(ControlContext.ApplicationButton));

			EventManager.RegisterClassHandler(typeof(ApplicationButton), AccessKeyManager.AccessKeyPressedEvent, new AccessKeyPressedEventHandler(RibbonControlService.HandleAccessKeyPressed));
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ApplicationButton"/> class.
		/// </summary>
		public ApplicationButton() {
		}

		#endregion

		#region Event Handlers

		#region ProcessMouseDown

		/// <summary>
		/// Occurs when the left mouse button is pressed.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		/// <param name="raiseApplicationButtonClick">Whether the press is handled by the button instead of being passed to the base class.</param>
		internal void ProcessMouseDown(MouseButtonEventArgs e, bool raiseApplicationButtonClick) {
			// Determine if the mouse has moved since the last mouse down
			Rect areaBounds = new Rect(new Point(0, 0), RenderSize);
			Point lastPoint = this.lastMouseDownPoint;
			this.lastMouseDownPoint = e.GetPosition(this);

			if (e.Handled)
				return;

			// Check that the mouse down was in the main area
			if (!areaBounds.Contains(lastMouseDownPoint))
				return;

			if (!BrowserInteropHelper.IsBrowserHosted) {
				// Check double-click by time since the last press and distance from the last press
				DateTime now = DateTime.Now;
				TimeSpan elapsed = now.Subtract(lastMouseDownTime);
				bool isDoubleClick = (elapsed.TotalMilliseconds < 500);
				if ((isDoubleClick) && (!Ribbon.GetRectangleFromPoint(lastPoint).Contains(lastMouseDownPoint)))
					isDoubleClick = false;

				if (isDoubleClick) {
					// Close the window
					Ribbon ribbon = (Ribbon)VisualTreeHelperExtended.GetAncestor(this, typeof(Ribbon));
					if ((ribbon != null) && (!ribbon.RaiseApplicationButtonMouseDoubleClick())) {
						Window window = (Window)VisualTreeHelperExtended.GetAncestor(ribbon, typeof(Window));
						if (window != null) {
							window.Close();
							return;
						}
					}
					raiseApplicationButtonClick = true;
				}
			}

			if (raiseApplicationButtonClick) {
				e.Handled = true;
				IsPopupOpen = false;
			}
			else
				base.OnMouseLeftButtonDown(e);

			lastMouseDownTime = DateTime.Now;
		}
		
		#endregion

		#region OnAccessKey
		
		/// <summary>
		/// Provides class handling for when an access key that is meaningful for this element is invoked.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnAccessKey(AccessKeyEventArgs e) {
			base.OnAccessKey(e);

			if (!e.IsMultiple)
				// If pushed by keyboard with the alt key
				if ((Keyboard.Modifiers & ModifierKeys.Alt) == ModifierKeys.Alt) {

					// Dispatch for later to show the key tips
					Dispatcher.BeginInvoke(DispatcherPriority.Render, (DispatcherOperationCallback)delegate(object param) {
						Ribbon ribbon = (Ribbon)VisualTreeHelperExtended.GetAncestor(this, typeof(Ribbon));
						if (ribbon != null)
							KeyTipService.Current.ActivateKeyTipMode(ribbon, this);
						return null;
					}, true);

				}
		}
		
		#endregion

		#region OnMouseLeftButtonDown

		/// <summary>
		/// Occurs when the left mouse button is pressed.
		/// </summary>
		/// <param name="e">The event arguments.</param>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) => ProcessMouseDown(e, false);

		#endregion

		#region OnPopupOpened
		
		/// <summary>
		/// Occurs after the popup opens.
		/// </summary>
		protected override void OnPopupOpened() {
			base.OnPopupOpened();
			
			// Notify the application menu of a Ribbon
			Ribbon ribbon = (Ribbon)VisualTreeHelperExtended.GetAncestor(this, typeof(Ribbon));
			if ((ribbon != null) && (ribbon.ApplicationMenu != null))
				Dispatcher.BeginInvoke(DispatcherPriority.Send, (DispatcherOperationCallback)delegate(object param) {
					ribbon.ApplicationMenu.ProcessApplicationButton(this);
					return null;
				}, this);
		}
		
		#endregion

		#region OnRenderSizeChanged

		/// <summary>
		/// Handles a change to the rendered size of the element.
		/// </summary>
		/// <param name="sizeInfo">The size change information.</param>
		protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo) {
			base.OnRenderSizeChanged(sizeInfo);

			if (((IPopupAnchor)this).Popup != null)
				((IPopupAnchor)this).Popup.PlacementRectangle = new Rect(0, -4, this.ActualWidth + 8, Math.Max(0, this.ActualHeight - 14));
		}

		#endregion

		#endregion
	}

	#endregion
}
