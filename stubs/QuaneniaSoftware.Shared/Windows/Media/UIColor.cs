// Stand-in for the type of the same name in the maker's shared library, which can't be had.

using System;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Media {
	/// <summary>
	/// Represents a colour in the HLS (hue, lightness, saturation) model, convertible to and from RGB.
	/// </summary>
	public struct UIColor {

		private byte alpha;

		/// <summary>
		/// Creates a <see cref="UIColor"/> from a <see cref="Color"/>.
		/// </summary>
		/// <param name="color">The colour.</param>
		/// <returns>The <see cref="UIColor"/>.</returns>
		public static UIColor FromColor(Color color) {
			double red = color.R / 255.0, green = color.G / 255.0, blue = color.B / 255.0;
			double max = Math.Max(red, Math.Max(green, blue));
			double min = Math.Min(red, Math.Min(green, blue));
			double delta = max - min;

			UIColor result = new UIColor();
			result.alpha = color.A;
			result.HlsLightness = (max + min) / 2;
			if (delta > 0) {
				result.HlsSaturation = (result.HlsLightness <= 0.5 ? delta / (max + min) : delta / (2 - max - min));
				double hue;
				if (max == red) hue = (green - blue) / delta + (green < blue ? 6 : 0);
				else if (max == green) hue = (blue - red) / delta + 2;
				else hue = (red - green) / delta + 4;
				result.HlsHue = hue * 60;
			}
			return result;
		}

		/// <summary>
		/// Creates an opaque <see cref="UIColor"/> from red, green and blue values.
		/// </summary>
		/// <param name="r">The red value.</param>
		/// <param name="g">The green value.</param>
		/// <param name="b">The blue value.</param>
		/// <returns>The <see cref="UIColor"/>.</returns>
		public static UIColor FromRgb(byte r, byte g, byte b) {
			return FromColor(Color.FromRgb(r, g, b));
		}

		/// <summary>
		/// Gets or sets the hue, in degrees from 0 to 360.
		/// </summary>
		/// <value>The hue, in degrees from 0 to 360.</value>
		public double HlsHue { get; set; }

		/// <summary>
		/// Gets or sets the lightness, from 0 (black) to 1 (white).
		/// </summary>
		/// <value>The lightness, from 0 (black) to 1 (white).</value>
		public double HlsLightness { get; set; }

		/// <summary>
		/// Gets or sets the saturation, from 0 (grey) to 1 (full colour).
		/// </summary>
		/// <value>The saturation, from 0 (grey) to 1 (full colour).</value>
		public double HlsSaturation { get; set; }

		/// <summary>
		/// Converts the colour to a <see cref="Color"/>.
		/// </summary>
		/// <returns>The <see cref="Color"/>.</returns>
		public Color ToColor() {
			double lightness = HlsLightness, saturation = HlsSaturation;
			if (saturation <= 0) return Color.FromArgb(alpha, ToByte(lightness), ToByte(lightness), ToByte(lightness));

			double q = (lightness < 0.5 ? lightness * (1 + saturation) : lightness + saturation - lightness * saturation);
			double p = 2 * lightness - q;
			return Color.FromArgb(alpha, ToByte(HueToValue(p, q, HlsHue + 120)), ToByte(HueToValue(p, q, HlsHue)), ToByte(HueToValue(p, q, HlsHue - 120)));
		}

		/// <summary>
		/// Gets the W3C perceived brightness of the colour, from 0 to 255: (R * 299 + G * 587 + B * 114) / 1000.
		/// </summary>
		/// <value>The W3C perceived brightness of the colour, from 0 to 255.</value>
		public double W3CBrightness {
			get {
				Color color = ToColor();
				return (color.R * 299 + color.G * 587 + color.B * 114) / 1000.0;
			}
		}

		/// <summary>
		/// Returns the value of one RGB component at a hue.
		/// </summary>
		/// <param name="p">The lowest component value.</param>
		/// <param name="q">The highest component value.</param>
		/// <param name="hue">The hue of the component, in degrees.</param>
		/// <returns>The component value, from 0 to 1.</returns>
		private static double HueToValue(double p, double q, double hue) {
			hue = ((hue % 360) + 360) % 360;
			if (hue < 60) return p + (q - p) * hue / 60;
			if (hue < 180) return q;
			if (hue < 240) return p + (q - p) * (240 - hue) / 60;
			return p;
		}

		/// <summary>
		/// Converts a component value from 0 to 1 to a byte.
		/// </summary>
		/// <param name="value">The component value.</param>
		/// <returns>The byte.</returns>
		private static byte ToByte(double value) {
			return (byte)Math.Round(Math.Max(0, Math.Min(1, value)) * 255);
		}

	}
}
