using System;
using System.Windows;
using QuaneniaSoftware.Windows.Media;
using QuaneniaSoftware.Windows.Themes;
using Color = System.Windows.Media.Color;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Themes
{
	/// <summary>
	/// Defines an Royale (Normal Color) color dictionary.
	/// </summary>
	public sealed class RibbonRoyaleNormalColorDictionary : RibbonCommonDictionary
	{

		// Fields
		private static RibbonRoyaleNormalColorDictionary instance;

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonRoyaleNormalColorDictionary"/> class.
		/// </summary>
		public RibbonRoyaleNormalColorDictionary(): base()
		{
			// Setup the color tints
			var tintColor = UIColor.FromRgb(235, 233, 237);
			tintColor.HlsLightness *= 0.75f;

			// Create a tinted dictionary
			var resourceDictionary = new TintedResourceDictionary(this, tintColor.ToColor(), SystemThemeUntintedGroups);;

			// Merge the tinted dictionary
			MergedDictionaries.Clear();
			MergedDictionaries.Add(resourceDictionary);
		}

		public static RibbonRoyaleNormalColorDictionary Instance
		{
			get
			{
				if (instance == null)
					instance = new RibbonRoyaleNormalColorDictionary();
				return instance;
			}
		}

		/// <summary>
		/// Gets the URI for the location of this <see cref="ResourceDictionary"/> instance.
		/// </summary>
		public override Uri LocationUri
		{
			get
			{
				return ThemedResourceDictionary.GetLocationUri(System.Reflection.Assembly.GetExecutingAssembly(), "RoyaleNormalColor");
			}
		}

		/// <summary>
		/// Returns the theme name of this <see cref="ThemedResourceDictionary"/> instance.
		/// </summary>
		public override string Theme
		{
			get
			{
				return CommonThemeName.RoyaleNormalColor.ToString();
			}
		}

	}

}
