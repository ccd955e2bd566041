using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;
using System;
using System.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.Ribbon.Input;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {

	/// <summary>
	/// Represents a <see cref="ComboBox"/> control that displays a list of available font families.
	/// </summary>
	public class FontFamilyComboBox : ComboBox {
		
		// Fields
		private object valueCommandParameter;

		/// <summary>
		/// Identifies the <see cref="FontFamilyComboBox.UsePreviewInItemRendering"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty UsePreviewInItemRenderingProperty = DependencyProperty.Register(PropertyNames.UsePreviewInItemRendering, typeof(bool), typeof(FontFamilyComboBox), new FrameworkPropertyMetadata(true));

		/// <summary>
		/// Initializes static members of the <see cref="FontFamilyComboBox"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static FontFamilyComboBox() {
			System.Windows.Controls.ComboBox.IsEditableProperty.OverrideMetadata(typeof(FontFamilyComboBox), new FrameworkPropertyMetadata(true));
			ComboBox.IsPreviewEnabledProperty.OverrideMetadata(typeof(FontFamilyComboBox), new FrameworkPropertyMetadata(true));
			ComboBox.TextToValueConverterProperty.OverrideMetadata(typeof(FontFamilyComboBox), new FrameworkPropertyMetadata(new FontFamilyConverter()));

			ItemsPanelTemplate itemsPanelTemplate = new ItemsPanelTemplate(new FrameworkElementFactory(typeof(Primitives.GrowOnlyVirtualizingStackPanel)));
			ItemsControl.ItemsPanelProperty.OverrideMetadata(typeof(FontFamilyComboBox), new FrameworkPropertyMetadata(itemsPanelTemplate));
			
			System.Windows.Controls.Primitives.Selector.SelectedValuePathProperty.OverrideMetadata(typeof(FontFamilyComboBox), new FrameworkPropertyMetadata(PropertyNames.Source));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FontFamilyComboBox"/> class.
		/// </summary>
		public FontFamilyComboBox() {
		}

		/// <summary>
		/// Determines whether the specified <see cref="FontFamily"/> has available fonts.
		/// </summary>
		/// <param name="fontFamily">The <see cref="FontFamily"/> to evaluate.</param>
		/// <returns>
		/// <see langword="true"/> if the specified <see cref="FontFamily"/> has available fonts; otherwise, <see langword="false"/>.
		/// </returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
		private static bool HasAvailableFonts(FontFamily fontFamily) {
			try {

				// Get a valid font
				foreach (Typeface typeface in fontFamily.GetTypefaces()) {
					GlyphTypeface glyphTypeface;
					if (typeface.TryGetGlyphTypeface(out glyphTypeface)) return true;
				}

			}
			catch {
				return false;
			}
			return false;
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
			if (this.valueCommandParameter == null) this.valueCommandParameter = new FontFamilyValueCommandParameter();
			return this.valueCommandParameter;
		}

		/// <summary>
		/// Searches among the specified <see cref="System.Windows.Media.FontFamily"/> objects for a given font family name.
		/// </summary>
		/// <param name="fontFamilyName">The name of the font family to find.</param>
		/// <returns>The specified font family name or <see langword="null"/> if the font family was not found.</returns>
		public static FontFamily GetFontFamily(string fontFamilyName) {
			if (fontFamilyName == null) return null;
			fontFamilyName = fontFamilyName.ToLower(System.Globalization.CultureInfo.CurrentCulture);

			foreach (FontFamily fontFamily in Fonts.SystemFontFamilies) {
				if (fontFamily.Source.ToLower(System.Globalization.CultureInfo.CurrentCulture) == fontFamilyName) {
					return fontFamily;
				}
			}

			return null;
		}

		/// <summary>
		/// Determines if the specified font family name is valid.
		/// </summary>
		/// <param name="fontFamilyName">The font family name to evaluate.</param>
		/// <returns>
		/// <see langword="true"/> if the specified font family name is valid; otherwise <see langword="false"/>.
		/// </returns>
		public static bool IsValidFontFamilyName(string fontFamilyName) {
			return (GetFontFamily(fontFamilyName) != null);
		}

		/// <summary>
		/// Enables initialization of a DependencyObject instance.
		/// </summary>
		/// <param name="e">The <see cref="EventArgs"/> for the event.</param>
		protected override void OnInitialized(EventArgs e) {
			base.OnInitialized(e);
			this.RefreshFontFamilies();
		}

		/// <summary>
		/// Recreates the items collection of the combo box according to the available system font families.
		/// </summary>
		public virtual void RefreshFontFamilies() {

			// Reset the list
			this.Items.Clear();

			foreach (FontFamily fontFamily in Fonts.SystemFontFamilies) {
				if (HasAvailableFonts(fontFamily)) {
					ComboBoxItem item = new ComboBoxItem();
					item.Content = fontFamily;
					if (this.UsePreviewInItemRendering) {
						item.FontFamily = fontFamily;
						item.FontSize = this.FontSize + 3;
					}

					// Set the tooltip
					item.ToolTip = fontFamily.ToString();
					this.Items.Add(item);
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the font families in the dropdown list themselves use the font family to which they refer.
		/// </summary>
		public bool UsePreviewInItemRendering {
			get { return (bool)this.GetValue(UsePreviewInItemRenderingProperty); }
			set { this.SetValue(UsePreviewInItemRenderingProperty, value); }
		}
	}
}
