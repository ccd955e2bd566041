using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
	/// <summary>
	/// Represents a tooltip that supports more advanced configurations than the standard WPF <see cref="ToolTip"/> class.
	/// </summary>
	public class ScreenTip : ToolTip {

		// Property keys
		private static readonly DependencyPropertyKey isDescriptionTextPropertyKey = DependencyProperty.RegisterReadOnly("IsDescriptionText", typeof(bool), typeof(ScreenTip), new FrameworkPropertyMetadata(false));
		private static readonly DependencyPropertyKey isFooterTextPropertyKey = DependencyProperty.RegisterReadOnly("IsFooterText", typeof(bool), typeof(ScreenTip), new FrameworkPropertyMetadata(false));
		private static readonly DependencyPropertyKey isHeaderTextPropertyKey = DependencyProperty.RegisterReadOnly("IsHeaderText", typeof(bool), typeof(ScreenTip), new FrameworkPropertyMetadata(false));
		
		// Property definitions
		/// <summary>Identifies the <see cref="Description"/> dependency property.</summary>
		public static readonly DependencyProperty DescriptionProperty = DependencyProperty.Register("Description", typeof(object), typeof(ScreenTip), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnIsDescriptionTextChanged), new CoerceValueCallback(OnCoerceDescription)));
		/// <summary>Identifies the <see cref="Footer"/> dependency property.</summary>
		public static readonly DependencyProperty FooterProperty = DependencyProperty.Register("Footer", typeof(object), typeof(ScreenTip), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnIsFooterTextChanged)));
		/// <summary>Identifies the <see cref="Header"/> dependency property.</summary>
		public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(object), typeof(ScreenTip), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnIsHeaderTextChanged)));
		/// <summary>Identifies the <see cref="HelpUri"/> dependency property.</summary>
		public static readonly DependencyProperty HelpUriProperty = DependencyProperty.Register("HelpUri", typeof(Uri), typeof(ScreenTip), new FrameworkPropertyMetadata(null));
		/// <summary>Identifies the <see cref="ImageSource"/> dependency property.</summary>
		public static readonly DependencyProperty ImageSourceProperty = DependencyProperty.Register("ImageSource", typeof(ImageSource), typeof(ScreenTip), new FrameworkPropertyMetadata(null));
		/// <summary>Identifies the <see cref="IsDescriptionText"/> dependency property.</summary>
		public static readonly DependencyProperty IsDescriptionTextProperty = isDescriptionTextPropertyKey.DependencyProperty;
		/// <summary>Identifies the <see cref="IsFooterText"/> dependency property.</summary>
		public static readonly DependencyProperty IsFooterTextProperty = isFooterTextPropertyKey.DependencyProperty;
		/// <summary>Identifies the <see cref="IsHeaderText"/> dependency property.</summary>
		public static readonly DependencyProperty IsHeaderTextProperty = isHeaderTextPropertyKey.DependencyProperty;
		/// <summary>Identifies the <see cref="KeyboardShortcut"/> dependency property.</summary>
		public static readonly DependencyProperty KeyboardShortcutProperty = DependencyProperty.Register("KeyboardShortcut", typeof(string), typeof(ScreenTip), new FrameworkPropertyMetadata(null));
		
		// Fields
		private WeakReference ownerElement;
		
		/// <summary>
		/// Initializes the <see cref="ScreenTip"/> class type.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static ScreenTip() {
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ScreenTip), new FrameworkPropertyMetadata(typeof(ScreenTip)));

			ScreenTipService.ScreenTipIsEnabledProperty.OverrideMetadata(typeof(ScreenTip), new FrameworkPropertyMetadata(false));
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="ScreenTip"/> class.
		/// </summary>
		public ScreenTip() {
			FontFamily = (Ribbon.SystemHasSegoeUIFont ? new FontFamily("Segoe UI") : SystemFonts.MenuFontFamily);
		}

		/// <summary>
		/// Called when the value of <see cref="Description"/> needs to be coerced.
		/// </summary>
		/// <param name="d">The affected <see cref="DependencyObject"/>.</param>
		/// <param name="baseValue">The base value.</param>
		/// <returns>
		/// The coerced value.
		/// </returns>
		private static object? OnCoerceDescription(DependencyObject d, object? baseValue) {
			// An empty string is treated as no value
			string? text = baseValue as string;
			if ((text != null) && (String.IsNullOrEmpty(text))) return null;
			return baseValue;
		}

		/// <summary>
		/// Called when the value of the <see cref="DescriptionProperty"/> changes.
		/// </summary>
		/// <param name="d">The affected <see cref="DependencyObject"/>.</param>
		/// <param name="e">A <see cref="DependencyPropertyChangedEventArgs"/> that contains the event data.</param>
		internal static void OnIsDescriptionTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			ScreenTip target = (ScreenTip)d;
			target.IsDescriptionText = e.NewValue is string;
		}

		/// <summary>
		/// Called when the value of the <see cref="FooterProperty"/> changes.
		/// </summary>
		/// <param name="d">The affected <see cref="DependencyObject"/>.</param>
		/// <param name="e">A <see cref="DependencyPropertyChangedEventArgs"/> that contains the event data.</param>
		internal static void OnIsFooterTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			ScreenTip target = (ScreenTip)d;
			target.IsFooterText = e.NewValue is string;
		}

		/// <summary>
		/// Called when the value of the <see cref="HeaderProperty"/> changes.
		/// </summary>
		/// <param name="d">The affected <see cref="DependencyObject"/>.</param>
		/// <param name="e">A <see cref="DependencyPropertyChangedEventArgs"/> that contains the event data.</param>
		internal static void OnIsHeaderTextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			ScreenTip target = (ScreenTip)d;
			target.IsHeaderText = e.NewValue is string;
		}

		/// <summary>
		/// Gets or sets the description content of the tooltip.
		/// </summary>
		public object? Description {
			get { return GetValue(DescriptionProperty); }
			set { SetValue(DescriptionProperty, value); }
		}

		/// <summary>
		/// Gets or sets the footer content of the tooltip.
		/// </summary>
		public object? Footer {
			get { return GetValue(FooterProperty); }
			set { SetValue(FooterProperty, value); }
		}

		/// <summary>
		/// Gets or sets the header of the tooltip.
		/// </summary>
		public object? Header {
			get { return GetValue(HeaderProperty); }
			set { SetValue(HeaderProperty, value); }
		}
		
		/// <summary>
		/// Gets or sets a URI to launch when the user clicks the help link below the footer region.
		/// </summary>
		/// <remarks>If this value is <see langword="null"/> then no help link will be shown below the footer region; Default is <see langword="null"/>.</remarks>
		public Uri? HelpUri {
			get { return (Uri)GetValue(HelpUriProperty); }
			set { SetValue(HelpUriProperty, value); }
		}

		/// <summary>
		/// Gets or sets the source of the image displayed to the left of the tooltip.
		/// </summary>
		public ImageSource ImageSource {
			get { return (ImageSource)GetValue(ImageSourceProperty); }
			set { SetValue(ImageSourceProperty, value); }
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="Description"/> value is a string.
		/// </summary>
		public bool IsDescriptionText {
			get { return (bool)GetValue(IsDescriptionTextProperty); }
			private set { SetValue(isDescriptionTextPropertyKey, value); }
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="Footer"/> value is a string.
		/// </summary>
		public bool IsFooterText {
			get { return (bool)GetValue(IsFooterTextProperty); }
			private set { SetValue(isFooterTextPropertyKey, value); }
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="Header"/> value is a string.
		/// </summary>
		public bool IsHeaderText {
			get { return (bool)GetValue(IsHeaderTextProperty); }
			private set { SetValue(isHeaderTextPropertyKey, value); }
		}
		
		/// <summary>
		/// Gets or sets a text value that displays the keyboard shortcut for the related element; Default is <c>null</c>.
		/// </summary>
		public string KeyboardShortcut {
			get { return (string)GetValue(KeyboardShortcutProperty); }
			set { SetValue(KeyboardShortcutProperty, value); }
		}

		/// <summary>
		/// Gets or sets the owning element that scopes this screen tip.
		/// </summary>
		/// <value>The <see cref="UIElement"/> that will display this screen tip.</value>
		public UIElement? OwnerElement {
			get {
				return ((this.ownerElement != null) && (this.ownerElement.IsAlive)) ? this.ownerElement.Target as UIElement : null;
			}
			set {
				this.ownerElement = new WeakReference(value);
			}
		}
	}
}
