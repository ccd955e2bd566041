using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using QuaneniaSoftware.Windows;
using QuaneniaSoftware.Windows.Media;
using QuaneniaSoftware.Products.Ribbon;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls
{
	/// <summary>
	/// Represents a color picker gallery with theme and standard colors, plus brightnesses.
	/// </summary>
	public class ColorPickerGallery : PopupGallery
	{
		/// <summary>
		/// Identifies the <see cref="LayoutBehaviorProperty"/> attached dependency property.
		/// </summary>
		/// <value>The identifier for the <see cref="LayoutBehaviorProperty"/> attached dependency property.</value>
		public static readonly DependencyProperty LayoutBehaviorProperty = DependencyProperty.RegisterAttached(
			"LayoutBehavior",
			typeof(ColorPickerGalleryItemLayoutBehavior),
			typeof(ColorPickerGallery),
			new FrameworkPropertyMetadata(ColorPickerGalleryItemLayoutBehavior.Default));

		private DeferrableObservableCollection<SolidColorBrush> _collection;

		/// <summary>
		/// Initializes static members of the <see cref="ColorPickerGallery"/> class.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", 
			Justification = "Explicit static constructor is required to register the PDP metadata.")]
		static ColorPickerGallery() {
			// Override certain dependency properties
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ColorPickerGallery), new FrameworkPropertyMetadata(typeof(ColorPickerGallery)));
			CategorizedItemsSourceProperty.OverrideMetadata(typeof(ColorPickerGallery), new FrameworkPropertyMetadata(null, new PropertyChangedCallback(OnCategorizedItemsSourceChanged)));
			InitialColumnCountProperty.OverrideMetadata(typeof(ColorPickerGallery), new FrameworkPropertyMetadata(10));
			VerticalScrollBarVisibilityProperty.OverrideMetadata(typeof(ColorPickerGallery), new FrameworkPropertyMetadata(ScrollBarVisibility.Hidden));
		}

		/// <summary>
		/// Occurs when the categorized items source collection changes.
		/// </summary>
		/// <param name="sender">The event source.</param>
		/// <param name="e">The event arguments.</param>
		private void OnCategorizedItemSourceCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
			this.PopulateCollection();
		}

		/// <summary>
		/// Occurs when the categorized items source property changes.
		/// </summary>
		/// <param name="d">A <see cref="System.Windows.DependencyObject"/> that was changed.</param>
		/// <param name="e">A <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> object that contains data relevant to the event.</param>
		private static void OnCategorizedItemsSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			ColorPickerGallery gallery = (ColorPickerGallery)d;
			INotifyCollectionChanged oldINC = e.OldValue as INotifyCollectionChanged;
			if (oldINC != null) oldINC.CollectionChanged -= new NotifyCollectionChangedEventHandler(gallery.OnCategorizedItemSourceCollectionChanged);
			INotifyCollectionChanged newINC = e.NewValue as INotifyCollectionChanged;
			if (newINC != null) newINC.CollectionChanged += new NotifyCollectionChangedEventHandler(gallery.OnCategorizedItemSourceCollectionChanged);
		}

		/// <summary>
		/// Populates the collection.
		/// </summary>
		private void PopulateCollection() {
			if (_collection == null) _collection = new DeferrableObservableCollection<SolidColorBrush>();
			else _collection.Clear();

			if (this.CategorizedItemsSource != null) {
				_collection.BeginUpdate();
				try {
					// Add the source brushes
					foreach (object item in this.CategorizedItemsSource) {
						SolidColorBrush brush = item as SolidColorBrush;
						if (brush != null)
							_collection.Add(brush);
					} // foreach (object item in this.CategorizedItemsSource)

					int shadeCount = 5;
					int[][] brightnesses = new int[][] {
						new int[] { -5, -15, -25, -35, -50 }, // White
						new int[] { 50, 35, 25, 15, 5 },      // Black
						new int[] { -10, -25, -50, -75, -90 },// Bright colors
						new int[] { 80, 60, 40, -25, -50 }    // Other colors
						};

					List<SolidColorBrush> shades = new List<SolidColorBrush>();
					for (int j = 0; j < shadeCount; j++) {
						foreach (SolidColorBrush brush in _collection) {
							if (GetLayoutBehavior(brush) == ColorPickerGalleryItemLayoutBehavior.Shaded) {
								UIColor uiColor = UIColor.FromColor(brush.Color);
								SolidColorBrush shade = new SolidColorBrush();
								PopupGallery.SetCategory(shade, PopupGallery.GetCategory(brush));
								if (j == 0) SetLayoutBehavior(shade, ColorPickerGalleryItemLayoutBehavior.GroupStart);
								else if (j == shadeCount - 1) SetLayoutBehavior(shade, ColorPickerGalleryItemLayoutBehavior.GroupEnd);
								else SetLayoutBehavior(shade, ColorPickerGalleryItemLayoutBehavior.GroupInner);

								string toolTip = ScreenTipService.GetScreenTipHeader(brush) as string;
								if (!string.IsNullOrEmpty(toolTip)) toolTip += "\n";

								int brightnessRow;
								if (brush.Color == Colors.White)
									brightnessRow = 0;
								else if (brush.Color == Colors.Black)
									brightnessRow = 1;
								else if (uiColor.W3CBrightness > 178)
									brightnessRow = 2;
								else
									brightnessRow = 3;

								double brightness = brightnesses[brightnessRow][j];
								if (brightness < 0) {
									uiColor.HlsLightness = uiColor.HlsLightness * (100 + brightness) / 100;
									toolTip = toolTip + SR.GetString(SRName.UIColorPickerGalleryItemShadeDarkerToolTip) + "\n" + Math.Abs(brightness) + "%";
								}
								else {
									uiColor.HlsLightness = uiColor.HlsLightness + (1 - uiColor.HlsLightness) * brightness / 100;
									toolTip = toolTip + SR.GetString(SRName.UIColorPickerGalleryItemShadeLighterToolTip) + "\n" + brightness + "%";
								} // if (brightness < 0)
								
								ScreenTipService.SetScreenTipHeader(shade, toolTip);
								shade.Color = uiColor.ToColor();
								shades.Add(shade);
							} // if (GetLayoutBehavior(brush) == ColorPickerGalleryItemLayoutBehavior.Shaded)
						} // foreach (SolidColorBrush brush in _collection)
					} // for (int j = 0; j < shadeCount; j++)

					foreach (SolidColorBrush shade in shades)
						_collection.Add(shade);
				} finally {
					_collection.EndUpdate();
				} // try
			} // if (this.CategorizedItemsSource != null)
		}

		/// <summary>
		/// Gets an array of the default theme colors.
		/// </summary>
		/// <value>The current setting is a 10 element array of colors.</value>
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public static System.Windows.Media.Color[] DefaultThemeColors {
			get {
				return new System.Windows.Media.Color[] {
					// Background1, Text1, Background2, Text2, Accent1, Accent2, Accent3, Accent4, Accent5, Accent6
					Color.FromRgb(255, 255, 255), Color.FromRgb(0, 0, 0),
					Color.FromRgb(238, 236, 225), Color.FromRgb(31, 73, 125), Color.FromRgb(79, 129, 189), Color.FromRgb(192, 80, 77), Color.FromRgb(155, 187, 89), Color.FromRgb(128, 100, 162), Color.FromRgb(75, 172, 198), Color.FromRgb(247, 150, 70)
				};
			}
		}

		/// <summary>
		/// When overridden in a derived class, returns the enumerable collection of items that will be categorized in the gallery.
		/// </summary>
		protected override IEnumerable GetCategorizedItemsSource() {
			this.PopulateCollection();
			return (this.CategorizedItemsSource != null ? _collection : null);
		}

		/// <summary>
		/// Gets the value of the <see cref="LayoutBehaviorProperty"/> attached dependency property.
		/// </summary>
		/// <param name="obj">The object to which the dependency property is attached.</param>
		/// <returns>The value of the dependency property.</returns>
		public static ColorPickerGalleryItemLayoutBehavior GetLayoutBehavior(DependencyObject obj) {
			if (obj == null) throw new ArgumentNullException("obj");
			return (ColorPickerGalleryItemLayoutBehavior)obj.GetValue(LayoutBehaviorProperty);
		}

		/// <summary>
		/// Sets the value of the <see cref="LayoutBehaviorProperty"/> attached dependency property.
		/// </summary>
		/// <param name="obj">The object to which the dependency property is attached.</param>
		/// <param name="value">The value of the dependency property.</param>
		public static void SetLayoutBehavior(DependencyObject obj, ColorPickerGalleryItemLayoutBehavior value) {
			if (obj == null) throw new ArgumentNullException("obj");
			obj.SetValue(LayoutBehaviorProperty, value);
		}

		/// <summary>
		/// Gets an array of the standard colors.
		/// </summary>
		/// <value>The current setting is a 10 element array of colors.</value>
		[SuppressMessage("Microsoft.Performance", "CA1819:PropertiesShouldNotReturnArrays")]
		public static System.Windows.Media.Color[] StandardColors {
			get {
				return new System.Windows.Media.Color[] {
					// Dark Red, Red, Orange, Yellow, Light Green, Green, Light Blue, Blue, Dark Blue, Purple
					Color.FromRgb(192, 0, 0), Color.FromRgb(255, 0, 0), Color.FromRgb(255, 192, 0), Color.FromRgb(255, 255, 0), Color.FromRgb(146, 208, 80), Color.FromRgb(0, 176, 80), Color.FromRgb(0, 176, 240), Color.FromRgb(0, 112, 192), Color.FromRgb(0, 32, 96), Color.FromRgb(112, 48, 160)
				};
			}
		}
	}
}
