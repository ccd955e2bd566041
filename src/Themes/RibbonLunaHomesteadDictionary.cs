using System;
using System.Windows;
using QuaneniaSoftware.Windows.Media;
using QuaneniaSoftware.Windows.Themes;
using Color = System.Windows.Media.Color;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Themes
{
	/// <summary>
	/// Defines an Luna Homestead color dictionary.
	/// </summary>
	public sealed class RibbonLunaHomesteadDictionary : RibbonCommonDictionary
	{

		// Fields
		private static RibbonLunaHomesteadDictionary instance;

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonLunaHomesteadDictionary"/> class.
		/// </summary>
		public RibbonLunaHomesteadDictionary(): base()
		{
			// Setup the color tints
			var tintColor = UIColor.FromRgb(236, 233, 216);
			tintColor.HlsLightness *= 0.75f;

			// Create a tinted dictionary
			var resourceDictionary = new TintedResourceDictionary(this, tintColor.ToColor(), SystemThemeUntintedGroups);

			// Merge the tinted dictionary
			MergedDictionaries.Clear();
			MergedDictionaries.Add(resourceDictionary);
		}

		public static RibbonLunaHomesteadDictionary Instance
		{
			get
			{
				if (instance == null)
					instance = new RibbonLunaHomesteadDictionary();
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
				return ThemedResourceDictionary.GetLocationUri(System.Reflection.Assembly.GetExecutingAssembly(), "LunaHomestead");
			}
		}

		/// <summary>
		/// Returns the theme name of this <see cref="ThemedResourceDictionary"/> instance.
		/// </summary>
		public override string Theme
		{
			get
			{
				return CommonThemeName.LunaHomestead.ToString();
			}
		}

	}

}
