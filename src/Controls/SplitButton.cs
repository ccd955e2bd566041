namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Security.Permissions;
	using System.Windows;
	using System.Windows.Automation.Peers;
	using System.Windows.Controls;
	using System.Windows.Data;
	using System.Windows.Input;
	using System.Windows.Media;
	using QuaneniaSoftware.Products.Ribbon;
	using QuaneniaSoftware.Windows.Controls.Ribbon.Automation.Peers;
	using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;
	using QuaneniaSoftware.Windows.Controls.Ribbon.Input;
	using QuaneniaSoftware.Windows.Controls.Ribbon.UI;

	/// <summary>
    /// Represents a button consisting of a primary button and a popup button.
    /// </summary>
    [TemplatePart(Name = "PART_Button", Type = typeof(System.Windows.UIElement))]
    public class SplitButton : PopupButtonBase {
		
		// Internal Fields
		private const string PART_Button = "PART_Button";
		private object checkableCommandParameter;
		private FlagManager flagManager = new FlagManager();

		// Dependency Property Keys
		private static readonly DependencyPropertyKey IsButtonHighlightedPropertyKey = DependencyProperty.RegisterReadOnly("IsButtonHighlighted", typeof(bool), typeof(SplitButton), new FrameworkPropertyMetadata(false));
		private static readonly DependencyPropertyKey IsPopupButtonEnabledPropertyKey = DependencyProperty.RegisterReadOnly("IsPopupButtonEnabled", typeof(bool), typeof(SplitButton), new FrameworkPropertyMetadata(true, OnIsPopupButtonEnabledPropertyChanged));

		// Dependency Properties
		/// <summary>
		/// Identifies the <see cref="IsButtonHighlighted"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsButtonHighlightedProperty = IsButtonHighlightedPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the <see cref="IsPopupButtonEnabled"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty IsPopupButtonEnabledProperty = IsPopupButtonEnabledPropertyKey.DependencyProperty;

		/// <summary>
		/// Identifies the <see cref="PopupCommand"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty PopupCommandProperty =
			DependencyProperty.Register("PopupCommand", typeof(ICommand), typeof(SplitButton), new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Initializes static members of the <see cref="SplitButton"/> class.
		/// </summary>
		[
			SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "Complicated dependency property registrations.")]
		static SplitButton() {
			// Override metadata
			StaysOpenOnClickProperty.OverrideMetadata(typeof(SplitButton), new FrameworkPropertyMetadata(false, null, new CoerceValueCallback(CoerceStaysOpenOnClick)));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SplitButton), new FrameworkPropertyMetadata(typeof(SplitButton)));
			CloneService.CanCloneToQuickAccessToolBarProperty.OverrideMetadata(typeof(SplitButton), new FrameworkPropertyMetadata(true));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SplitButton"/> class.
		/// </summary>
		public SplitButton() {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SplitButton"/> class.
		/// </summary>
		/// <param name="command">An <see cref="ICommand"/> that specifies the command.</param>
		public SplitButton(ICommand command)
			: this() {
			this.Command = command;
		}

		private UIElement Button {
			get {
				return this.GetTemplateChild(PART_Button) as UIElement;
			}
		}

		private Rect ButtonBounds {
			get {
				UIElement button = this.Button;
				if (button != null) {
					Rect bounds = new Rect(new Point(0, 0), button.RenderSize);
					return button.TransformToAncestor(this).TransformBounds(bounds);
				}

				return Rect.Empty;
			}
		}

		/// <summary>
		/// Coerces the StaysOpenOnClick property value.
		/// </summary>
		/// <param name="d">The <see cref="DependencyObject"/> instance.</param>
		/// <param name="value">The value to coerce.</param>
		/// <returns>
		/// The coerced value if one was returned.
		/// </returns>
		private static object CoerceStaysOpenOnClick(DependencyObject d, object value) {
			SplitButton splitButton = (SplitButton)d;
			return splitButton.flagManager[Flags.ValueChanging] ? true : value;
		}

		/// <summary>
		/// Called when the value of the <see cref="IsPopupButtonEnabledProperty"/> property has changed.
		/// </summary>
		/// <param name="d">The <see cref="DependencyObject"/> instance.</param>
		/// <param name="e">The event data.</param>
		private static void OnIsPopupButtonEnabledPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			SplitButton splitButton = (SplitButton)d;
			splitButton.CoerceValue(IsEnabledProperty);
		}

		/// <summary>
		/// Executes the popup command and opens the popup.
		/// </summary>
		/// <param name="openedWithMouse"><see langword="true"/> if the popup is opened with the mouse.</param>
		private void ShowPopup(bool openedWithMouse) {
			RibbonCommand.ExecuteCommand(this, this.PopupCommand);
			((IPopupAnchor)this).PopupOpenedWithMouse = openedWithMouse;
			this.IsPopupOpen = true;
		}

		/// <summary>
		/// Applies the design-time style that matches the current context and variant size.
		/// </summary>
		private void UpdateContextStyle() {
			const string Key = "SplitButton";

			if (!DesignerProperties.GetIsInDesignMode(this))
				return;

			switch (this.Context) {
				case ControlContext.MenuItem:
					if (this.VariantSize == Controls.VariantSize.Large)
						Ribbon.BindToAncestorUIElement(this, StyleProperty, (Style)this.FindResource(new ComponentResourceKey(typeof(Ribbon), Key + "ContextMenuLarge")));
					else
						Ribbon.BindToAncestorUIElement(this, StyleProperty, (Style)this.FindResource(new ComponentResourceKey(typeof(Ribbon), Key + "Default")));
					return;

				case ControlContext.StatusBarItem:
					Ribbon.BindToAncestorUIElement(this, StyleProperty, (Style)this.FindResource(new ComponentResourceKey(typeof(Ribbon), Key + "ContextStatusBarLarge")));
					return;
			}

			if (this.VariantSize == Controls.VariantSize.Large)
				Ribbon.BindToAncestorUIElement(this, StyleProperty, (Style)this.FindResource(new ComponentResourceKey(typeof(Ribbon), Key + "Large")));
			else if (this.VariantSize == Controls.VariantSize.Collapsed)
				Ribbon.BindToAncestorUIElement(this, StyleProperty, (Style)this.FindResource(new ComponentResourceKey(typeof(Ribbon), Key + "Default")));
			else
				BindingOperations.ClearBinding(this, FrameworkElement.StyleProperty);
		}

		#region Command

		/// <summary>
		/// Coerces the command parameter value.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> instance.</param>
		/// <param name="value">The value to coerce.</param>
		/// <returns>
		/// The coerced value.
		/// </returns>
		protected override object CoerceCommandParameter(DependencyObject obj, object value) {
			if ((value == null) && (this.Command != null)) {
				if (this.checkableCommandParameter == null)
					this.checkableCommandParameter = new CheckableCommandParameter();

				return this.checkableCommandParameter;
			}

			return value;
		}
		#endregion Command

		#region IsButtonHighlighted

		/// <summary>
		/// Gets a value indicating whether the primary button is highlighted.
		/// </summary>
		public bool IsButtonHighlighted {
			get { return (Boolean)this.GetValue(IsButtonHighlightedProperty); }
			private set { this.SetValue(IsButtonHighlightedPropertyKey, value); }
		}

		#endregion IsButtonHighlighted

		#region IsEnabled

		/// <summary>
		/// Gets a value indicating whether the element is enabled in the user interface (UI).
		/// </summary>
		/// <value>
		/// <c>true</c> if the element is enabled; otherwise, <c>false</c>.
		/// </value>
		protected override bool IsEnabledCore {
			get {
				return (base.IsEnabledCore && this.IsPopupButtonEnabled);
			}
		}

		#endregion IsEnabled

		#region OnContextChanged

		/// <summary>
		/// Called when the value of the <see cref="PopupButtonBase.Context"/> property has changed.
		/// </summary>
		/// <param name="oldContext">The old value of the property.</param>
		/// <param name="newContext">The new value of the property.</param>
		protected override void OnContextChanged(ControlContext oldContext, ControlContext newContext) {
			base.OnContextChanged(oldContext, newContext);
			this.UpdateContextStyle();
		}
		#endregion OnContextChanged

		#region OnIsKeyboardFocusWithinChanged

		/// <summary>
		/// Is called when <see cref="UIElement.IsKeyboardFocusWithinProperty"/> is changed on this element.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e) {
			base.OnIsKeyboardFocusWithinChanged(e);

			// IsKeyboardFocusWithin no longer true
			if (e.NewValue.Equals(false))
				this.flagManager[Flags.UseValueFromMouseLeftButtonDownEventArgs] = false;
		}
		#endregion OnIsKeyboardFocusWithinChanged

		#region IsPopupButtonEnabled

		/// <summary>
		/// Gets a value indicating whether the popup button is currently enabled.
		/// </summary>
		public bool IsPopupButtonEnabled {
			get { return (Boolean)this.GetValue(IsPopupButtonEnabledProperty); }
			private set { this.SetValue(IsPopupButtonEnabledPropertyKey, value); }
		}

		#endregion IsPopupButtonEnabled

		#region OnCreateAutomationPeer

		/// <summary>
		/// Returns class-specific <see cref="T:System.Windows.Automation.Peers.AutomationPeer"/> subclass to represent the <see cref="T:System.Windows.Controls.Button"/>.
		/// </summary>
		/// <returns>
		/// The class-specific subclass of <see cref="T:System.Windows.Automation.Peers.AutomationPeer"/>.
		/// </returns>
		protected override AutomationPeer OnCreateAutomationPeer() {
			return new RibbonControlAutomationPeer(this, AutomationControlType.SplitButton);
		}
		#endregion OnCreateAutomationPeer

		#region OnKeyDown

		/// <summary>
		/// Is called before the <see cref="E:System.Windows.UIElement.KeyDown"/> event occurs.
		/// </summary>
		/// <param name="e">Information about the event.</param>
		protected override void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);
			if (e.Handled)
				return;

			// System key with down arrow
			if ((e.Key == Key.System) && (e.SystemKey == Key.Down)) {
				this.ShowPopup(false);
				e.Handled = true;
			}
		}

		#endregion OnKeyDown

		#region OnKeyTipAccessed

		/// <summary>
		/// Called when a keytip of the associated control is activated.
		/// </summary>
		/// <param name="keyTipAccessText">The key tip text that was used to access the control.</param>
		/// <remarks>
		/// The return value should be set to <see langword="true"/> if the control needs to keep the associated <see cref="T:System.Windows.Window"/> focused after the
		/// key tip access mode terminates.
		/// </remarks>
		protected override bool OnKeyTipAccessed(string keyTipAccessText) {
			this.Focus();
			this.ShowPopup(false);
			return false;
		}

		#endregion OnKeyTipAccessed

		#region OnMouseLeave

		/// <summary>
		/// Is called when the <see cref="PopupButtonBase.MouseLeave"/> event occurs.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnMouseLeave(MouseEventArgs e) {
			this.IsButtonHighlighted = false;
			base.OnMouseLeave(e);
		}
		#endregion OnMouseLeave

		#region OnMouseLeftButtonDown

		/// <summary>
		/// Is called when the <see cref="PopupButtonBase.MouseLeftButtonDown"/> event occurs.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
			bool useValueFromMouseLeftButtonDownEventArgs = this.flagManager[Flags.UseValueFromMouseLeftButtonDownEventArgs];
			this.flagManager[Flags.UseValueFromMouseLeftButtonDownEventArgs] = false;

			Point position = e.GetPosition(this);
			Rect bounds = new Rect(new Point(0, 0), this.RenderSize);

			// Check if too early
			if ((!e.Handled) && (this.IsMouseOver)) {
				// Check for disabled content clicked through from the open popup menu
				if ((!useValueFromMouseLeftButtonDownEventArgs) && (this.IsPopupOpen) && (!this.IsMouseDirectlyOver) && (e.Source is Menu)) {
					ContentPresenter presenter = e.OriginalSource as ContentPresenter;
					if ((presenter != null) && (VisualTreeHelper.GetChildrenCount(presenter) > 0)) {
						UIElement childElement = VisualTreeHelper.GetChild(presenter, 0) as UIElement;
						if ((childElement != null) && (!childElement.IsEnabled))
							useValueFromMouseLeftButtonDownEventArgs = true;
					}
				}

				// Context control was clicked through
				if (useValueFromMouseLeftButtonDownEventArgs) {
					e.Handled = true;
					this.flagManager[Flags.UseValueFromMouseLeftButtonDownEventArgs] = false;
					return;
				}

				// Check if clicked on the popup part of the control
				if ((bounds.Contains(position)) && (!this.ButtonBounds.Contains(position))) {
					// Handled
					e.Handled = true;

					// Set focus
					this.Focus();

					if (!this.IsPopupOpen)
						this.ShowPopup(true);
					else if (this.Context != ControlContext.MenuItem)
						this.IsPopupOpen = false;

					return;
				}
			}

			base.OnMouseLeftButtonDown(e);
		}
		#endregion OnMouseLeftButtonDown

		#region OnMouseLeftButtonUp

		/// <summary>
		/// Is called when the <see cref="PopupButtonBase.MouseLeftButtonUp"/> event occurs.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e) {
			this.flagManager[Flags.ValueChanging] = !this.IsButtonHighlighted;
			try {
				this.CoerceValue(StaysOpenOnClickProperty);
				base.OnMouseLeftButtonUp(e);
			}
			finally {
				this.flagManager[Flags.ValueChanging] = false;
				this.CoerceValue(StaysOpenOnClickProperty);
			}
		}
		#endregion OnMouseLeftButtonUp

		#region OnMouseMove

		/// <summary>
		/// Is called when the element raises the <see cref="PopupButtonBase.MouseMove"/> event.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnMouseMove(MouseEventArgs e) {
			bool newValue = this.ButtonBounds.Contains(e.GetPosition(this));

			if (this.IsButtonHighlighted != newValue)
				this.IsButtonHighlighted = newValue;

			base.OnMouseMove(e);
		}
		#endregion OnMouseMove

		#region OnPopupClosed

		/// <summary>
		/// Is called when the popup has closed.
		/// </summary>
		protected override void OnPopupClosed() {
			// Remember that the popup was closed by a click-through
			if (((IPopupAnchor)this).LastCloseReason == PopupCloseReason.ClickThrough)
				this.flagManager[Flags.UseValueFromMouseLeftButtonDownEventArgs] = true;

			base.OnPopupClosed();
		}
		#endregion OnPopupClosed

		#region OnPropertyChanged

		/// <summary>
		/// Handles when a dependency property value changes.
		/// </summary>
		/// <param name="e">The event data.</param>
		protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e) {
			base.OnPropertyChanged(e);

			// Check for IsPopupOpen property changed
			if (IsPopupOpenProperty == e.Property) {
				RibbonControlAutomationPeer peer = UIElementAutomationPeer.FromElement(this) as RibbonControlAutomationPeer;
				if (peer != null)
					peer.RaiseExpandCollapseChange((bool)e.OldValue, (bool)e.NewValue);
			}
		}

		#endregion OnPropertyChanged

		#region OnVariantSizeChanged

		/// <summary>
		/// Called when the value of the variant size property has changed.
		/// </summary>
		/// <param name="oldVariantSize">The old value of the property.</param>
		/// <param name="newVariantSize">The new value of the property.</param>
		protected override void OnVariantSizeChanged(VariantSize oldVariantSize, VariantSize newVariantSize) {
			base.OnVariantSizeChanged(oldVariantSize, newVariantSize);
			this.UpdateContextStyle();
		}
		#endregion OnVariantSizeChanged

		#region PopupCommand

		/// <summary>
		/// Gets or sets the command fired by the popup.
		/// </summary>
		/// <value>An <see cref="ICommand"/> instance.</value>
		public ICommand PopupCommand {
			get { return (ICommand)this.GetValue(PopupCommandProperty); }
			set { this.SetValue(PopupCommandProperty, value); }
		}
		#endregion PopupCommand

		#region UpdateCanExecute

		/// <summary>
		/// Updates the command execution status.
		/// </summary>
		protected override void UpdateCanExecute() {
			bool canExecute = ((this.PopupCommand != null) && (this.PopupCommand != ApplicationCommands.NotACommand)) ? RibbonCommand.CanExecuteCommand(this, this.PopupCommand) : true;
			this.IsPopupButtonEnabled = ((canExecute) && ((!this.AutoDisableWhenPopupContentIsDisabled) || (PopupControlService.IsPopupContentEnabled(this))));
			base.UpdateCanExecute();
		}

		#endregion UpdateCanExecute

		/// <summary>
		/// Represents special flags used by <see cref="SplitButton"/>.
		/// </summary>
		[Flags]
		private enum Flags {
			ValueChanging = 0x2,
			UseValueFromMouseLeftButtonDownEventArgs = 0x1,
		}

		/// <summary>
		/// Provides a <see cref="Flags"/> manager.
		/// </summary>
		private class FlagManager {
			private Flags flags;
			internal bool this[Flags flag] {
				get { return ((this.flags & flag) == flag); }
				set {
					if (value)
						this.flags |= flag;
					else
						this.flags &= ~flag;
				}
			}
		}
	}
}
