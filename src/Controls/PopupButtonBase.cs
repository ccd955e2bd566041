using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls.Primitives;
using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;
using ButtonBase = QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives.ButtonBase;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
	/// <summary>
	/// Represents a base class for a ribbon button that opens its <see cref="PopupContent"/> in a popup.
	/// </summary>
	[TemplatePart(Name = PART_Popup, Type = typeof(Popup))]
	[TemplatePart(Name = PART_ResizeGrip, Type = typeof(Thumb))]
	public abstract class PopupButtonBase : ButtonBase, IPopupAnchor {

		private const string PART_Popup = "PART_Popup";
		private const string PART_ResizeGrip = "PART_ResizeGrip";

		/// <summary>
		/// The type name of the application menu items that are hosted in a popup.
		/// </summary>
		/// <remarks>The name is empty, so it matches no type.</remarks>
		internal const string ApplicationMenuItemTypeName = "";

		private bool ignoreNextLeftRelease;
		private bool ignoreNextRightRelease;
		private PopupCloseReason lastCloseReason;
		private bool popupOpenedWithMouse;

		/// <summary>Identifies the <see cref="PopupClosed"/> routed event.</summary>
		public static readonly RoutedEvent PopupClosedEvent = PopupControlService.PopupClosedEvent.AddOwner(typeof(PopupButtonBase));

		/// <summary>Identifies the <see cref="PopupOpened"/> routed event.</summary>
		public static readonly RoutedEvent PopupOpenedEvent = PopupControlService.PopupOpenedEvent.AddOwner(typeof(PopupButtonBase));

		/// <summary>Identifies the <see cref="PopupOpening"/> routed event.</summary>
		public static readonly RoutedEvent PopupOpeningEvent = PopupControlService.PopupOpeningEvent.AddOwner(typeof(PopupButtonBase));

		/// <summary>Identifies the <see cref="AutoDisableWhenPopupContentIsDisabled"/> dependency property.</summary>
		public static readonly DependencyProperty AutoDisableWhenPopupContentIsDisabledProperty = DependencyProperty.Register("AutoDisableWhenPopupContentIsDisabled", typeof(bool), typeof(PopupButtonBase), new FrameworkPropertyMetadata(false));

		/// <summary>Identifies the <see cref="IsPopupOpen"/> dependency property.</summary>
		public static readonly DependencyProperty IsPopupOpenProperty = PopupControlService.IsPopupOpenProperty.AddOwner(typeof(PopupButtonBase));

		/// <summary>Identifies the <see cref="PopupContent"/> dependency property.</summary>
		public static readonly DependencyProperty PopupContentProperty = PopupControlService.PopupContentProperty.AddOwner(typeof(PopupButtonBase));

		/// <summary>
		/// Occurs after the popup has closed.
		/// </summary>
		[Description("Occurs after the popup has closed.")]
		public event RoutedEventHandler PopupClosed {
			add { this.AddHandler(PopupClosedEvent, value); }
			remove { this.RemoveHandler(PopupClosedEvent, value); }
		}

		/// <summary>
		/// Occurs after the popup has opened.
		/// </summary>
		[Description("Occurs after the popup has opened.")]
		public event RoutedEventHandler PopupOpened {
			add { this.AddHandler(PopupOpenedEvent, value); }
			remove { this.RemoveHandler(PopupOpenedEvent, value); }
		}

		/// <summary>
		/// Occurs before the popup opens; the opening can be cancelled.
		/// </summary>
		[Description("Occurs before the popup opens; the opening can be cancelled.")]
		public event EventHandler<CancelRoutedEventArgs> PopupOpening {
			add { this.AddHandler(PopupOpeningEvent, value); }
			remove { this.RemoveHandler(PopupOpeningEvent, value); }
		}

		/// <summary>
		/// Initializes the <see cref="PopupButtonBase"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static PopupButtonBase() {
			// Key tips continue inside the open popup
			KeyTipService.IsKeyTipScopeProperty.OverrideMetadata(typeof(PopupButtonBase), new FrameworkPropertyMetadata(true));
		}

		bool IPopupAnchor.IgnoreNextLeftRelease { get { return this.ignoreNextLeftRelease; } set { this.ignoreNextLeftRelease = value; } }
		bool IPopupAnchor.IgnoreNextRightRelease { get { return this.ignoreNextRightRelease; } set { this.ignoreNextRightRelease = value; } }
		PopupCloseReason IPopupAnchor.LastCloseReason { get { return this.lastCloseReason; } set { this.lastCloseReason = value; } }
		void IPopupAnchor.OnPopupClosed() { this.OnPopupClosed(); }
		void IPopupAnchor.OnPopupOpened() { this.OnPopupOpened(); }
		bool IPopupAnchor.OnPopupOpening() { return this.OnPopupOpening(); }
		Popup IPopupAnchor.Popup { get { return this.GetTemplateChild(PART_Popup) as Popup; } }
		bool IPopupAnchor.PopupOpenedWithMouse { get { return this.popupOpenedWithMouse; } set { this.popupOpenedWithMouse = value; } }
		Thumb IPopupAnchor.ResizeGrip { get { return this.GetTemplateChild(PART_ResizeGrip) as Thumb; } }

		/// <summary>
		/// Gets or sets whether the popup part is disabled when no control in the <see cref="PopupContent"/> is enabled.
		/// </summary>
		public bool AutoDisableWhenPopupContentIsDisabled {
			get { return (bool)this.GetValue(AutoDisableWhenPopupContentIsDisabledProperty); }
			set { this.SetValue(AutoDisableWhenPopupContentIsDisabledProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether the popup is open.
		/// </summary>
		public bool IsPopupOpen {
			get { return (bool)this.GetValue(IsPopupOpenProperty); }
			set { this.SetValue(IsPopupOpenProperty, value); }
		}

		/// <summary>
		/// Gets or sets the content displayed in the popup.
		/// </summary>
		public object PopupContent {
			get { return this.GetValue(PopupContentProperty); }
			set { this.SetValue(PopupContentProperty, value); }
		}

		/// <summary>
		/// Raises the <see cref="PopupClosed"/> routed event.
		/// </summary>
		protected virtual void OnPopupClosed() {
			this.RaiseEvent(new RoutedEventArgs(PopupClosedEvent, this));
		}

		/// <summary>
		/// Raises the <see cref="PopupOpened"/> routed event.
		/// </summary>
		protected virtual void OnPopupOpened() {
			this.RaiseEvent(new RoutedEventArgs(PopupOpenedEvent, this));
		}

		/// <summary>
		/// Raises the <see cref="PopupOpening"/> routed event.
		/// </summary>
		/// <returns><c>true</c> if the popup may open; otherwise, <c>false</c>.</returns>
		protected virtual bool OnPopupOpening() {
			CancelRoutedEventArgs args = new CancelRoutedEventArgs(PopupOpeningEvent, this);
			this.RaiseEvent(args);
			return !args.Cancel;
		}
	}
}
