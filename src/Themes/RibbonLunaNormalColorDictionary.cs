using System;
using System.Windows;
using QuaneniaSoftware.Windows.Media;
using QuaneniaSoftware.Windows.Themes;
using Color = System.Windows.Media.Color;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Themes
{
	/// <summary>
	/// Defines an Luna Normal Color color dictionary.
	/// </summary>
	public sealed class RibbonLunaNormalColorDictionary : RibbonCommonDictionary
	{

		// Fields
		private static RibbonLunaNormalColorDictionary instance;

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonLunaNormalColorDictionary"/> class.
		/// </summary>
		public RibbonLunaNormalColorDictionary(): base()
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

		public static RibbonLunaNormalColorDictionary Instance
		{
			get
			{
				if (instance == null)
					instance = new RibbonLunaNormalColorDictionary();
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
				return ThemedResourceDictionary.GetLocationUri(System.Reflection.Assembly.GetExecutingAssembly(), "LunaNormalColor");
			}
		}

		/// <summary>
		/// Returns the theme name of this <see cref="ThemedResourceDictionary"/> instance.
		/// </summary>
		public override string Theme
		{
			get
			{
				return CommonThemeName.LunaNormalColor.ToString();
			}
		}

	}

}
