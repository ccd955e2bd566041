using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Ribbon.Automation.Peers;
using QuaneniaSoftware.Windows.Controls.Ribbon.Input;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives {
	/// <summary>
	/// Represents a base class for a ribbon button, which raises the <see cref="ControlBase.Click"/> event and executes its command when clicked.
	/// </summary>
	public abstract class ButtonBase : ControlBase {

		/// <summary>Identifies the <see cref="ClickMode"/> dependency property.</summary>
		public static readonly DependencyProperty ClickModeProperty = DependencyProperty.Register("ClickMode", typeof(ClickMode), typeof(ButtonBase), new FrameworkPropertyMetadata(ClickMode.Release));

		/// <summary>Identifies the <see cref="IsChecked"/> dependency property.</summary>
		public static readonly DependencyProperty IsCheckedProperty = DependencyProperty.Register("IsChecked", typeof(bool?), typeof(ButtonBase), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnIsCheckedChanged));

		/// <summary>Identifies the <see cref="StaysOpenOnClick"/> dependency property.</summary>
		public static readonly DependencyProperty StaysOpenOnClickProperty = PopupControlService.StaysOpenOnClickProperty.AddOwner(typeof(ButtonBase));

		private bool isPressed;

		/// <summary>
		/// Initializes the <see cref="ButtonBase"/> class.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static ButtonBase() {
			// Enter clicks a button unless a subclass turns it off
			KeyboardNavigation.AcceptsReturnProperty.OverrideMetadata(typeof(ButtonBase), new FrameworkPropertyMetadata(true));
		}

		/// <summary>
		/// Gets or sets when the <see cref="ControlBase.Click"/> event occurs for a mouse press.
		/// </summary>
		/// <value>A <see cref="System.Windows.Controls.ClickMode"/>; the default is <see cref="System.Windows.Controls.ClickMode.Release"/>.</value>
		public ClickMode ClickMode {
			get { return (ClickMode)this.GetValue(ClickModeProperty); }
			set { this.SetValue(ClickModeProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether the button is checked.
		/// </summary>
		/// <value><c>true</c> if checked, <c>false</c> if unchecked, or <see langword="null"/> if indeterminate.</value>
		public bool? IsChecked {
			get { return (bool?)this.GetValue(IsCheckedProperty); }
			set { this.SetValue(IsCheckedProperty, value); }
		}

		/// <summary>
		/// Gets or sets whether the menus and popups containing the button stay open when it is clicked.
		/// </summary>
		public bool StaysOpenOnClick {
			get { return (bool)this.GetValue(StaysOpenOnClickProperty); }
			set { this.SetValue(StaysOpenOnClickProperty, value); }
		}

		/// <summary>
		/// Raises the toggle state change on the automation peer when the <see cref="IsChecked"/> value changes.
		/// </summary>
		/// <param name="d">The <see cref="ButtonBase"/> whose value changed.</param>
		/// <param name="e">A <see cref="DependencyPropertyChangedEventArgs"/> that contains the event data.</param>
		private static void OnIsCheckedChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			RibbonControlAutomationPeer peer = UIElementAutomationPeer.FromElement((UIElement)d) as RibbonControlAutomationPeer;
			if (peer != null)
				peer.RaiseToggleChange((bool?)e.OldValue, (bool?)e.NewValue);
		}

		/// <summary>
		/// Returns whether a mouse event occurred over the button itself, and not over its popup content.
		/// </summary>
		/// <param name="e">A <see cref="MouseEventArgs"/> that contains the event data.</param>
		private bool IsMouseEventOverButton(MouseEventArgs e) {
			Visual source = e.OriginalSource as Visual;
			return (((source == null) || (this.IsAncestorOf(source))) && (new Rect(new Point(), this.RenderSize).Contains(e.GetPosition(this))));
		}

		/// <summary>
		/// Raises the <see cref="ControlBase.Click"/> event when the space bar, or the Enter key if <see cref="KeyboardNavigation.AcceptsReturnProperty"/> is set, is pressed.
		/// </summary>
		/// <param name="e">A <see cref="KeyEventArgs"/> that contains the event data.</param>
		protected override void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);
			if (e.Handled)
				return;

			if ((e.Key == Key.Space) || ((e.Key == Key.Enter) && (KeyboardNavigation.GetAcceptsReturn(this)))) {
				e.Handled = true;
				if (!e.IsRepeat)
					this.RaiseClickEvent(new ExecuteRoutedEventArgs(ExecuteReason.Keyboard));
			}
		}

		/// <summary>
		/// Raises the <see cref="ControlBase.Click"/> event if the <see cref="ClickMode"/> is <see cref="System.Windows.Controls.ClickMode.Press"/>; otherwise captures the mouse until it is released.
		/// </summary>
		/// <param name="e">A <see cref="MouseButtonEventArgs"/> that contains the event data.</param>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
			base.OnMouseLeftButtonDown(e);
			if ((e.Handled) || (!this.IsMouseEventOverButton(e)))
				return;

			e.Handled = true;
			if (this.ClickMode == ClickMode.Press)
				this.RaiseClickEvent(new ExecuteRoutedEventArgs(ExecuteReason.Mouse));
			else
				this.isPressed = this.CaptureMouse();
		}

		/// <summary>
		/// Raises the <see cref="ControlBase.Click"/> event if the button was pressed and the mouse is released over it.
		/// </summary>
		/// <param name="e">A <see cref="MouseButtonEventArgs"/> that contains the event data.</param>
		protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e) {
			base.OnMouseLeftButtonUp(e);
			if (!this.isPressed)
				return;

			this.isPressed = false;
			if (!this.IsMouseCaptured)
				return;

			e.Handled = true;
			this.ReleaseMouseCapture();
			if (new Rect(new Point(), this.RenderSize).Contains(e.GetPosition(this)))
				this.RaiseClickEvent(new ExecuteRoutedEventArgs(ExecuteReason.Mouse));
		}

		/// <summary>
		/// Enables the button from the state of its command, and takes the checked state that the command has set on an <see cref="ICheckableCommandParameter"/>.
		/// </summary>
		protected override void UpdateCanExecute() {
			if (this.Command != null)
				this.IsEnabled = RibbonCommand.CanExecuteCommandSource(this);

			ICheckableCommandParameter checkableCommandParameter = this.CommandParameter as ICheckableCommandParameter;
			if ((checkableCommandParameter != null) && (checkableCommandParameter.Handled))
				this.IsChecked = checkableCommandParameter.IsChecked;
		}
	}
}
