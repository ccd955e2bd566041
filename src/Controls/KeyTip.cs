using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Ribbon.Themes;
using QuaneniaSoftware.Windows.Controls.Ribbon.UI;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
	
	/// <summary>
	/// Displays a visual key tip within an adorned control.
	/// </summary>
	public class KeyTip : Adorner {

		/// <summary>
		/// Identifies the <see cref="KeyTip.AccessText"/> dependency property. 
		/// </summary>
		public static readonly DependencyProperty AccessTextProperty = DependencyProperty.Register(PropertyNames.AccessText, typeof(string), typeof(KeyTip), new FrameworkPropertyMetadata(null));
		
		/// <summary>
		/// Identifies the <see cref="KeyTip.Location"/> dependency property. 
		/// </summary>
		public static readonly DependencyProperty LocationProperty = DependencyProperty.Register(PropertyNames.Location, typeof(Point), typeof(KeyTip), new FrameworkPropertyMetadata(default(Point)));
		
		/// <summary>
		/// Initializes a new instance of the <see cref="KeyTip"/> class.
		/// </summary>
		/// <param name="adornedElement">The <see cref="UIElement"/> being adorned.</param>
		public KeyTip(UIElement adornedElement) 
			: this(adornedElement, null) {
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="KeyTip"/> class.
		/// </summary>
		/// <param name="adornedElement">The <see cref="UIElement"/> being adorned.</param>
		/// <param name="accessText">The access text.</param>
		public KeyTip(UIElement adornedElement, string accessText)
			: base(adornedElement) {
			this.AccessText = accessText;

			// Set the font family
			TextElement.SetFontFamily(this, Ribbon.SystemHasSegoeUIFont ? new FontFamily("Segoe UI") : SystemFonts.MenuFontFamily);
		}
		
		/// <summary>
		/// Gets the access text.
		/// </summary>
		/// <value>The access text.</value>
		public string AccessText {
			get { return (string)this.GetValue(AccessTextProperty); }
			set { this.SetValue(AccessTextProperty, value); }
		}
		
		/// <summary>
		/// Gets the location of the actual KeyTip window.
		/// </summary>
		/// <value>The location of the actual KeyTip window.</value>
		public Point Location {
			get { return (Point)this.GetValue(LocationProperty); }
			set { this.SetValue(LocationProperty, value); }
		}

		/// <summary>
		/// When overridden in a derived class, measures the size required for its content.
		/// </summary>
		/// <param name="constraint">A <see cref="Size"/> object that represents the maximized size the element can obtain.</param>
		/// <returns>
		/// The required size of the element.
		/// </returns>
		protected override Size MeasureOverride(Size constraint) {
			Typeface typeface = new Typeface(TextElement.GetFontFamily(this), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);
			double fontSize = RibbonMeasurements.UIFontSize;
			FormattedText referenceText = FormattedTextHelper.Create(this, "WWWW", System.Globalization.CultureInfo.CurrentCulture, this.FlowDirection, typeface, fontSize, Brushes.Black);
			FormattedText accessText = FormattedTextHelper.Create(this, this.AccessText, System.Globalization.CultureInfo.CurrentCulture, this.FlowDirection, typeface, fontSize, Brushes.Black);
			
			return new Size(Math.Round(Math.Max(referenceText.Width, accessText.Width) + 6), Math.Round(accessText.Height));
		}

		/// <summary>
		/// When overridden in a derived class, participates in rendering operations that are directed by the layout system. The rendering instructions for this element are not used directly when this method is invoked, and are instead preserved for later asynchronous use by layout and drawing.
		/// </summary>
		/// <param name="drawingContext">The drawing instructions for a specific element. This context is provided to the layout system.</param>
		protected override void OnRender(DrawingContext drawingContext) {
			FrameworkElement element = this.AdornedElement as FrameworkElement;
			if (element == null) return;

			Rect location = new Rect(this.Location.X, this.Location.Y, this.ActualWidth, this.ActualHeight);
			bool isContentEnabled = element.IsEnabled;

			if (!isContentEnabled)
				drawingContext.PushOpacity(0.5);

			// Draw the border
			drawingContext.DrawRoundedRectangle(
				(Brush)this.FindResource(RibbonCommonDictionary.KeyTipBorderBrushKey),
				null,
				location,
				2,
				2
			);

			// Draw the background
			drawingContext.DrawRoundedRectangle(
				(Brush)this.FindResource(RibbonCommonDictionary.KeyTipBackgroundBrushKey),
				null,
				new Rect(location.Left + 1, location.Top + 1, location.Width - 2, location.Height - 2),
				1,
				1
			);

			Typeface typeface = new Typeface(TextElement.GetFontFamily(this), FontStyles.Normal, FontWeights.Normal, FontStretches.Normal);
			double fontSize = RibbonMeasurements.UIFontSize;
			
			// Draw the text
			FormattedText accessText = FormattedTextHelper.Create(this, this.AccessText, System.Globalization.CultureInfo.CurrentCulture, this.FlowDirection, typeface, fontSize, (Brush)this.FindResource(RibbonCommonDictionary.KeyTipForegroundBrushKey));
			RibbonControlService.DrawFormattedText(drawingContext, this.FlowDirection, accessText, new Point(location.Left + (location.Width - accessText.Width) / 2, location.Top + (location.Height - accessText.Height) / 2));

			if (!isContentEnabled)
				drawingContext.Pop();
		}

	}

}
