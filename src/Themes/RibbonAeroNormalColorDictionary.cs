using System;
using System.Windows;
using QuaneniaSoftware.Windows.Media;
using QuaneniaSoftware.Windows.Themes;
using Color = System.Windows.Media.Color;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Themes
{
	/// <summary>
	/// Defines an Aero Blue (Normal Color) color dictionary.
	/// </summary>
	public sealed class RibbonAeroNormalColorDictionary : RibbonCommonDictionary
	{

		// Fields
		private static RibbonAeroNormalColorDictionary instance;

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonAeroNormalColorDictionary"/> class.
		/// </summary>
		public RibbonAeroNormalColorDictionary(): base()
		{
			// Setup the color tints
			var tintColor = UIColor.FromRgb(239, 242, 247);
			tintColor.HlsLightness *= 0.75f;

			// Create a tinted dictionary
			var resourceDictionary = new TintedResourceDictionary(this, tintColor.ToColor(), SystemThemeUntintedGroups);

			// Add application button state tint group
			resourceDictionary.TintGroups.Add(new TintGroup(RibbonTintGroupName.ApplicationButtonState.ToString(), Color.FromRgb(94, 194, 246)));

			// Add application menu footer button tint group
			resourceDictionary.TintGroups.Add(new TintGroup(RibbonTintGroupName.ApplicationMenuFooterButtonState.ToString(), Color.FromRgb(94, 194, 246)));

			// Add ribbon control tint group
			resourceDictionary.TintGroups.Add(new TintGroup(RibbonTintGroupName.RibbonControlState.ToString(), Color.FromRgb(94, 194, 246)));

			// Merge the tinted dictionary
			MergedDictionaries.Clear();
			MergedDictionaries.Add(resourceDictionary);
		}

		public static RibbonAeroNormalColorDictionary Instance
		{
			get
			{
				if (instance == null)
					instance = new RibbonAeroNormalColorDictionary();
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
				return ThemedResourceDictionary.GetLocationUri(System.Reflection.Assembly.GetExecutingAssembly(), "AeroNormalColor");
			}
		}

		/// <summary>
		/// Returns the theme name of this <see cref="ThemedResourceDictionary"/> instance.
		/// </summary>
		public override string Theme
		{
			get
			{
				return CommonThemeName.AeroNormalColor.ToString();
			}
		}

	}

}
