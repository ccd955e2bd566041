namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
	using System;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Globalization;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using Input;
	using Primitives;
	using UI;

	/// <summary>
	/// Represents a combo box ribbon control.
	/// </summary>
	public class ComboBox : ComboBoxBase {

		public static readonly RoutedEvent ActiveItemChangedEvent = RibbonControlService.ActiveItemChangedEvent.AddOwner(typeof(ComboBox));

		private static readonly DependencyPropertyKey ActiveItemPropertyKey = DependencyProperty.RegisterReadOnly("ActiveItem", typeof(object), typeof(ComboBox), new FrameworkPropertyMetadata(null, ActiveItemProperty_Changed));

		public static readonly DependencyProperty ActiveItemProperty = ActiveItemPropertyKey.DependencyProperty;

		public static readonly DependencyProperty IsPreviewEnabledProperty = DependencyProperty.Register("IsPreviewEnabled", typeof(bool), typeof(ComboBox), new FrameworkPropertyMetadata(false));

		public static readonly DependencyProperty TextToValueConverterProperty = DependencyProperty.Register("TextToValueConverter", typeof(TypeConverter), typeof(ComboBox), new FrameworkPropertyMetadata(null));

		private object valueCommandParameter = null;
		private string editingText;
		private string editingTextHistory;


		/// <summary>
		/// Occurs when the <see cref="ActiveItem"/> property is changed.
		/// </summary>
		[Description("Occurs when the ActiveItem property is changed.")]
		public event EventHandler<ObjectPropertyChangedRoutedEventArgs> ActiveItemChanged { add { AddHandler(ActiveItemChangedEvent, value); } remove { RemoveHandler(ActiveItemChangedEvent, value); } }

		/// <summary>
		/// Static constructor.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static ComboBox() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ComboBox), new FrameworkPropertyMetadata(typeof(ComboBox)));
			CloneService.CanCloneToQuickAccessToolBarProperty.OverrideMetadata(typeof(ComboBox), new FrameworkPropertyMetadata(true));
			EventManager.RegisterClassHandler(typeof(ComboBoxItem), System.Windows.Input.Mouse.MouseMoveEvent, new MouseEventHandler(ComboBox.OnItemMouseMove));
			EventManager.RegisterClassHandler(typeof(ComboBoxItem), System.Windows.Input.Keyboard.KeyUpEvent, new System.Windows.Input.KeyEventHandler(ComboBox.OnItemKeyUp));
		}

		/// <summary>
		/// Initializes a new instance of the ComboBox class.
		/// </summary>
		public ComboBox() {
		}

		/// <summary>
		/// Initializes a new instance of the ComboBox class.
		/// </summary>
		/// <param name="command">The command to execute.</param>
		public ComboBox(ICommand command) : this() {
			Command = command;
		}

		/// <summary>
		/// Extracts a text value parameter.
		/// </summary>
		/// <param name="fromText">Whether the value should be taken from the editing text.</param>
		/// <returns>The text value parameter.</returns>
		private object ExtractValueParameter(bool fromText) {
			if ((!fromText) || (!IsEditable)) return SelectedItem;

			if (TextToValueConverter == null) return Text;

			// Convert from the text to the item if possible; a failed conversion throws to the caller
			if (TextToValueConverter.CanConvertFrom(typeof(string)))
				return TextToValueConverter.ConvertFrom(Text);

			return Text;
		}

		/// <summary>
		/// Called when the ActiveItem property is changed.
		/// </summary>
		private static void ActiveItemProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			((ComboBox)d).OnActiveItemChanged(e.OldValue, e.NewValue);
		}

		/// <summary>
		/// Called when an item receives key press.
		/// </summary>
		private static void OnItemKeyUp(object sender, KeyEventArgs e) {
			ComboBoxItem item = e.Source as ComboBoxItem;
			if (item == null) return;
			ComboBox combo = ItemsControl.ItemsControlFromItemContainer(item) as ComboBox;
			if (combo != null) {
				if (combo.ActiveItem == item) return;
				combo.ActiveItem = item;
				combo.OnCommandParameterChanged(ValueCommandParameterAction.Preview, ExecuteReason.Keyboard);
			}
		}

		/// <summary>
		/// Called when an item receives the mouse.
		/// </summary>
		private static void OnItemMouseMove(object sender, MouseEventArgs e) {
			ComboBoxItem item = e.Source as ComboBoxItem;
			if (item == null) return;
			ComboBox combo = ItemsControl.ItemsControlFromItemContainer(item) as ComboBox;
			if (combo != null) {
				if (combo.ActiveItem == item) return;
				combo.ActiveItem = item;
				combo.OnCommandParameterChanged(ValueCommandParameterAction.Preview, ExecuteReason.Mouse);
			}
		}

		/// <summary>
		/// Called when the command parameter changes.
		/// </summary>
		/// <param name="action">The <see cref="ValueCommandParameterAction"/> the change was caused by.</param>
		/// <param name="reason">The <see cref="ExecuteReason"/> the change was caused by.</param>
		private void OnCommandParameterChanged(ValueCommandParameterAction action, ExecuteReason reason) {
			if (action != ValueCommandParameterAction.Preview) ActiveItem = null;

			// Update the command parameter
			UpdateCommandParameter(action);

			if (action == ValueCommandParameterAction.Commit) {
				editingText = Text;
				editingTextHistory = Text;
				this.RaiseClickEvent(new ExecuteRoutedEventArgs(reason));
			}
			else if (IsPreviewEnabled) {
				RibbonCommand.ExecuteCommandSource(this);
			}
		}

		/// <summary>
		/// Updates the value command parameter for the specified action.
		/// </summary>
		/// <param name="action">The <see cref="ValueCommandParameterAction"/> to apply.</param>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		private void UpdateCommandParameter(ValueCommandParameterAction action) {
			IValueCommandParameter valueParameter = CommandParameter as IValueCommandParameter;
			if (valueParameter == null) return;

			valueParameter.Action = action;
			valueParameter.PreviewValue = ExtractDataItem(ActiveItem);
			try {
				valueParameter.ConversionException = null;
				valueParameter.Value = ExtractDataItem(ExtractValueParameter(true));
			}
			catch (Exception ex) {
				valueParameter.ConversionException = ex;
				valueParameter.Value = ExtractDataItem(ExtractValueParameter(false));
			}
			valueParameter.UpdatedValue = valueParameter.Value;
		}

		/// <summary>
		/// Gets or sets the item that should be rendered in an active state.
		/// </summary>
		public object ActiveItem {
			get { return GetValue(ActiveItemProperty); }
			private set { SetValue(ActiveItemPropertyKey, value); }
		}

		/// <summary>
		/// Coerces the value of the <see cref="CommandParameter"/> property.
		/// </summary>
		/// <param name="obj">The object with the property.</param>
		/// <param name="value">The value to coerce.</param>
		/// <returns>The coerced value.</returns>
		protected override object CoerceCommandParameter(DependencyObject obj, object value) {
			if (value == null) {
				if (Command == null) return value;

				if (valueCommandParameter == null) valueCommandParameter = new ObjectValueCommandParameter();
				value = valueCommandParameter;
			}
			return value;
		}

		/// <summary>
		/// Extracts the actual data item from an item container.
		/// </summary>
		/// <param name="itemContainer">The item or item container object to extract from.</param>
		/// <returns>The data item.</returns>
		protected virtual object ExtractDataItem(object itemContainer) {
			ComboBoxItem item = itemContainer as ComboBoxItem;
			if (item != null) {
				if (item.Content != null) return item.Content;
			}
			return itemContainer;
		}

		/// <summary>
		/// Returns a value indicating whether a specific object is considered to be null.
		/// </summary>
		/// <param name="value">The object to evaluate.</param>
		/// <returns><c>true</c> if the object is considered to be null; otherwise, <c>false</c>.</returns>
		protected virtual bool IsNullValue(object value) {
			return false;
		}

		/// <summary>
		/// Gets or sets whether previews of the active item are executed through the command.
		/// </summary>
		public bool IsPreviewEnabled {
			get { return (bool)GetValue(IsPreviewEnabledProperty); }
			set { SetValue(IsPreviewEnabledProperty, value); }
		}

		/// <summary>
		/// Called when the <see cref="ActiveItem"/> property is changed.
		/// </summary>
		/// <param name="oldActiveItem">The old active item.</param>
		/// <param name="newActiveItem">The new active item.</param>
		protected virtual void OnActiveItemChanged(object oldActiveItem, object newActiveItem) {
			ObjectPropertyChangedRoutedEventArgs eventArgs = new ObjectPropertyChangedRoutedEventArgs(ActiveItemChangedEvent, oldActiveItem, newActiveItem);
			eventArgs.Source = this;
			RaiseEvent(eventArgs);
		}

		/// <summary>
		/// Called when the button part is clicked.
		/// </summary>
		protected override void OnClick(ExecuteRoutedEventArgs e) {
			UpdateCommandParameter(ValueCommandParameterAction.Commit);
			base.OnClick(e);

			if (IsKeyboardFocusWithin) Ribbon.ClearKeyboardFocus(this, false);
		}

		/// <summary>
		/// Called when the dropdown portion is closed.
		/// </summary>
		protected override void OnDropDownClosed(EventArgs e) {
			base.OnDropDownClosed(e);

			if (ActiveItem != null) {
				// Restore the state to the originally highlighted item
				OnCommandParameterChanged(ValueCommandParameterAction.CancelPreview, ExecuteReason.Unknown);
			}

			if ((IsEditable) && (editingTextHistory != Text)) {
				// Commit appropriate changes to combo box editable text
				OnCommandParameterChanged(ValueCommandParameterAction.Commit, ExecuteReason.Unknown);
			}
		}

		/// <summary>
		/// Called when the dropdown portion is opened.
		/// </summary>
		protected override void OnDropDownOpened(EventArgs e) {
			base.OnDropDownOpened(e);

			editingTextHistory = Text;
		}

		/// <summary>
		/// Called when the control receives keyboard focus.
		/// </summary>
		protected override void OnGotKeyboardFocus(System.Windows.Input.KeyboardFocusChangedEventArgs e) {
			base.OnGotKeyboardFocus(e);

			editingText = Text;
		}

		/// <summary>
		/// Called when a key is pressed down.
		/// </summary>
		protected override void OnKeyDown(System.Windows.Input.KeyEventArgs e) {
			base.OnKeyDown(e);

			if (!e.Handled) {
				System.Windows.Input.Key key = e.Key;
				if (key == System.Windows.Input.Key.Return) {
					OnCommandParameterChanged(ValueCommandParameterAction.Commit, ExecuteReason.Keyboard);
				}
				else if (key == System.Windows.Input.Key.Escape) {
					if ((IsEditable) && (editingText != Text)) {
						Text = editingText;
						e.Handled = true;
					}
				}
			}
		}

		/// <summary>
		/// Called when the control loses keyboard focus.
		/// </summary>
		protected override void OnLostKeyboardFocus(System.Windows.Input.KeyboardFocusChangedEventArgs e) {
			base.OnLostKeyboardFocus(e);

			if ((IsEditable) && (!IsKeyboardFocusWithin)) {
				if ((editingText != null) && (editingText != Text)) {
					OnCommandParameterChanged(ValueCommandParameterAction.Commit, ExecuteReason.LostKeyboardFocus);
				}
			}
		}

		/// <summary>
		/// Called when the selection changes.
		/// </summary>
		protected override void OnSelectionChanged(System.Windows.Controls.SelectionChangedEventArgs e) {
			base.OnSelectionChanged(e);

			if (IsKeyboardFocusWithin) {
				// Clear the active item so a preview is not executed on unintentional changes to the selection
				if (ActiveItem != null) ActiveItem = null;
			}

			if ((!IsEditable) && (this.IsLoaded)) OnCommandParameterChanged(ValueCommandParameterAction.Commit, ExecuteReason.Unknown);
		}

		/// <summary>
		/// Sets the current editing text.
		/// </summary>
		/// <param name="text">The new text.</param>
		protected internal override void SetText(string text) {
			base.SetText(text);

			if (IsEditable) {
				if ((editingText != null) && (editingText != Text)) {
					OnCommandParameterChanged(ValueCommandParameterAction.Commit, ExecuteReason.Keyboard);
				}
			}
		}

		/// <summary>
		/// Gets or sets the optional value converter that is used to convert text to the type of item in the
		/// dropdown portion.
		/// </summary>
		public TypeConverter TextToValueConverter {
			get { return (TypeConverter)GetValue(TextToValueConverterProperty); }
			set { SetValue(TextToValueConverterProperty, value); }
		}

		/// <summary>
		/// Updates the <see cref="IsEnabled"/> property based on the command bound to the button.
		/// </summary>
		protected override void UpdateCanExecute() {
			if (Command != null) IsEnabled = RibbonCommand.CanExecuteCommandSource(this);

			if (IsKeyboardFocusWithin) return;

			IValueCommandParameter valueParameter = CommandParameter as IValueCommandParameter;
			if ((valueParameter == null) || (!valueParameter.Handled)) return;

			if (valueParameter.UpdatedValue != null) {
				foreach (object item in this.Items) {
					if (valueParameter.UpdatedValue.Equals(ExtractDataItem(item))) {
						SelectedItem = item;
						break;
					}
				}

				if (IsEditable) {
					if (IsNullValue(valueParameter.UpdatedValue)) {
						Text = string.Empty;
					}
					else {
						Text = Convert.ToString(valueParameter.UpdatedValue, CultureInfo.CurrentCulture);
					}
				}
			}
			else {
				SelectedItem = null;
				if (IsEditable) Text = null;
			}

			editingText = Text;
			valueParameter.Handled = false;
		}
	}
}
