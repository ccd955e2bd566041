using QuaneniaSoftware.Windows.Controls.Ribbon.Controls.Primitives;
using QuaneniaSoftware.Windows.Controls.Ribbon.Input;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {

	/// <summary>
	/// Represents a text box for a <see cref="RibbonCommand"/>.
	/// </summary>
	/// <remarks>
	/// This control is designed to work with a <see cref="RibbonCommand"/> instance that provides a <see cref="IValueCommandParameter"/>.
	/// The control should probably not be placed outside of a ribbon or menu.
	/// </remarks>
	public class TextBox : TextBoxBase {

		private object valueCommandParameterInstance = null;
		private string lastText = null;

		// ##################################################
		//
		// Static members
		//
		// ##################################################

		/// <summary>
		/// Initializes the <see cref="TextBox"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static TextBox() {
			// Override the default style key
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TextBox), new FrameworkPropertyMetadata(typeof(TextBox)));

			// Override metadata
			CloneService.CanCloneToQuickAccessToolBarProperty.OverrideMetadata(typeof(TextBox), new FrameworkPropertyMetadata(true));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="TextBox"/> class.
		/// </summary>
		public TextBox() : base() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="TextBox"/> class.
		/// </summary>
		/// <param name="command">The command whose execution is associated with the text box.</param>
		public TextBox(ICommand command) : this() {
			this.Command = command;
		}

		/// <summary>
		/// Coerces the command parameter value to appropriate default.
		/// </summary>
		protected override object CoerceCommandParameter(DependencyObject obj, object value) {
			// A null parameter with a command set is replaced by one StringValueCommandParameter,
			// made on first use and reused afterwards, so OnClick always has a value holder to
			// write into.
			if ((value == null) && (Command != null)) {
				if (valueCommandParameterInstance == null)
					valueCommandParameterInstance = new StringValueCommandParameter();
				return valueCommandParameterInstance;
			}

			return value;
		}

		/// <summary>
		/// Called when the control has been clicked.
		/// </summary>
		/// <param name="e">A <see cref="ExecuteRoutedEventArgs"/> that contains the event data.</param>
		protected override void OnClick(ExecuteRoutedEventArgs e) {
			IValueCommandParameter commandParameter = CommandParameter as IValueCommandParameter;
			if (commandParameter != null) {
				// The typed text goes into Value before base.OnClick runs the command;
				// UpdatedValue starts equal to it, so the box keeps this text unless the command
				// changes UpdatedValue.
				commandParameter.Value = this.Text;
				commandParameter.UpdatedValue = commandParameter.Value;
			}
			base.OnClick(e);
			// Menus are closed only when focus is still inside this box, so a click raised from
			// elsewhere leaves them open.
			if (this.IsKeyboardFocusWithin)
				Ribbon.ClearKeyboardFocus(this, false);
		}

		/// <summary>
		/// Called before the <see cref="UIElement.GotKeyboardFocus"/> event occurs.
		/// </summary>
		/// <param name="e">A <see cref="KeyboardFocusChangedEventArgs"/> that contains the event data.</param>
		protected override void OnGotKeyboardFocus(KeyboardFocusChangedEventArgs e) {
			base.OnGotKeyboardFocus(e);
			// The text at focus time is the baseline that Escape restores and that a focus loss
			// compares against.
			this.lastText = this.Text;
		}

		/// <summary>
		/// Called before the <see cref="UIElement.KeyDown"/> event occurs.
		/// </summary>
		/// <param name="e">A <see cref="KeyEventArgs"/> that contains the event data.</param>
		protected override void OnKeyDown(KeyEventArgs e) {
			base.OnKeyDown(e);
			if (!e.Handled) {
				Key key = e.Key;
				if (key == Key.Return) {
					// The baseline is updated before the click is raised, so a later focus loss
					// with the same text does not execute the command a second time.
					this.lastText = this.Text;
					RaiseClickEvent(new ExecuteRoutedEventArgs(ExecuteReason.Keyboard));
				}
				else if (key == Key.Escape) {
					// Escape is handled only when the text was changed; otherwise it passes on, so
					// an unchanged box can still let Escape close a menu.
					if (this.lastText != this.Text) {
						this.Text = this.lastText;
						this.SelectAll();
						e.Handled = true;
					}
				}
			}
		}

		/// <summary>
		/// Called before the <see cref="UIElement.LostKeyboardFocus"/> event occurs.
		/// </summary>
		/// <param name="e">A <see cref="KeyboardFocusChangedEventArgs"/> that contains the event data.</param>
		protected override void OnLostKeyboardFocus(KeyboardFocusChangedEventArgs e) {
			base.OnLostKeyboardFocus(e);
			// Leaving the box runs the command only for changed text; for example, "10" typed over
			// "10" raises nothing.
			if (this.lastText != this.Text) {
				this.lastText = this.Text;
				RaiseClickEvent(new ExecuteRoutedEventArgs(ExecuteReason.LostKeyboardFocus));
			}
		}

		/// <summary>
		/// Sets the text of the text box.
		/// </summary>
		/// <param name="text">The text to set.</param>
		/// <remarks>If the specified <paramref name="text"/> is different from the current text, this method will cause a click event to occur with the <see cref="ExecuteReason.Keyboard"/> reason.</remarks>
		protected internal override void SetText(string text) {
			base.SetText(text);
			// Setting the same text again raises no click, because lastText already matches.
			if (this.lastText != this.Text) {
				this.lastText = this.Text;
				RaiseClickEvent(new ExecuteRoutedEventArgs(ExecuteReason.Keyboard));
			}
		}

		/// <summary>
		/// Updates the can execute property.
		/// </summary>
		protected override void UpdateCanExecute() {
			if (Command != null)
				IsEnabled = RibbonCommand.CanExecuteCommandSource(this);

			IValueCommandParameter commandParameter = CommandParameter as IValueCommandParameter;
			if ((commandParameter != null) && (commandParameter.Handled)) {
				// Push the value the command settled on back into the box, then clear Handled so
				// the same result is not applied again on the next can-execute update.
				this.Text = Convert.ToString(commandParameter.UpdatedValue, CultureInfo.CurrentCulture);
				this.lastText = this.Text;
				commandParameter.Handled = false;
			}
		}
	}

}
