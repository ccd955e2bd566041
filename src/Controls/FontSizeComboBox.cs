using System.Diagnostics.CodeAnalysis;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.Ribbon.Input;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {

	/// <summary>
	/// Represents a <see cref="ComboBox"/> control that displays a list of available font sizes.
	/// </summary>
	public class FontSizeComboBox : ComboBox {
		
		// Fields
		private object valueCommandParameter;

		/// <summary>
		/// Initializes static members of the <see cref="FontSizeComboBox"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static FontSizeComboBox() {
			System.Windows.Controls.ComboBox.IsEditableProperty.OverrideMetadata(typeof(FontSizeComboBox), new FrameworkPropertyMetadata(true));
			ComboBox.IsPreviewEnabledProperty.OverrideMetadata(typeof(FontSizeComboBox), new FrameworkPropertyMetadata(true));
			ComboBox.TextToValueConverterProperty.OverrideMetadata(typeof(FontSizeComboBox), new FrameworkPropertyMetadata(new DoubleConverter()));
			System.Windows.Controls.Primitives.Selector.SelectedValuePathProperty.OverrideMetadata(typeof(FontSizeComboBox), new FrameworkPropertyMetadata(PropertyNames.Source));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FontSizeComboBox"/> class.
		/// </summary>
		public FontSizeComboBox() {
		}

		/// <summary>
		/// Recreates the items collection of the combo box according to common font sizes.
		/// </summary>
		private void RefreshFontSizes() {

			// Calculate the common font sizes
			double[] commonFontSizes = new double[] { 8, 9, 10, 11, 12, 14, 16, 18, 20, 22, 24, 26, 28, 36, 48, 72 };

			// Reset the items list
			Items.Clear();

			foreach (double fontSize in commonFontSizes) {
				ComboBoxItem item = new ComboBoxItem();
				item.Content = fontSize;
				Items.Add(item);
			}
		}

		/// <summary>
		/// When implemented in a derived class, coerces the command parameter to the appropriate type expected by the command.
		/// </summary>
		/// <param name="obj">The <see cref="DependencyObject"/> on which this method is called.</param>
		/// <param name="value">The value to coerce.</param>
		/// <returns>
		/// The coerced value.
		/// </returns>
		protected override object CoerceCommandParameter(DependencyObject obj, object value) {
			if ((value != null) || (this.Command == null)) return value;
			if (this.valueCommandParameter == null) this.valueCommandParameter = new DoubleValueCommandParameter();
			return this.valueCommandParameter;
		}
		
		/// <summary>
		/// Determines the double value given the item in the <see cref="ItemContainerGenerator"/> corresponding to a data item.
		/// </summary>
		/// <param name="itemContainer">One of the items in the <see cref="ItemContainerGenerator"/>.</param>
		/// <returns>
		/// The data item that corresponds to the item container.
		/// </returns>
		protected override object ExtractDataItem(object itemContainer) {
			object result = base.ExtractDataItem(itemContainer);
			return (result == null ? Double.NaN : result);
		}

		/// <summary>
		/// Determines if the specified value should be processed as a null value.
		/// </summary>
		/// <param name="value">The value to test.</param>
		/// <returns>
		/// <see langword="true"/> if the specified value should be processed as a null value; otherwise, <see langword="false"/>.
		/// </returns>
		protected override bool IsNullValue(object value) {
			return (value is double ? Double.IsNaN((double)value) : false);
		}

		/// <summary>
		/// Enables initialization of a DependencyObject instance.
		/// </summary>
		/// <param name="e">The <see cref="EventArgs"/> for the event.</param>
		protected override void OnInitialized(EventArgs e) {
			base.OnInitialized(e);
			this.RefreshFontSizes();
		}

	}

}
