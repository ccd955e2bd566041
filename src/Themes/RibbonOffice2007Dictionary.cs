using System;
using QuaneniaSoftware.Windows.Themes;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Themes
{
	#region RibbonAssemblyThemedResourceDictionaryRegistrar

	/// <summary>
	/// Provides a registrar for <see cref="ThemedResourceDictionary"/> classes in the containing assembly.
	/// </summary>
	public class RibbonAssemblyThemedResourceDictionaryRegistrar : AssemblyThemedResourceDictionaryRegistrar
	{

		// Fields
		private static bool registered;

		/// <summary>
		/// Registers the <see cref="ThemedResourceDictionary"/> classes used in the assembly.
		/// </summary>
		public override void Register()
		{
			// Prevent double registration due to a badly registered assembly
			if (registered)
				return;
			registered = true;

			ThemeManager.Register(CommonThemeName.AeroNormalColor.ToString(), "AeroNormalColor", typeof(RibbonAeroNormalColorDictionary));
			ThemeManager.Register(CommonThemeName.Classic.ToString(), "Classic", typeof(RibbonClassicDictionary));
			ThemeManager.Register(CommonThemeName.HighContrast.ToString(), "HighContrast", typeof(RibbonHighContrastDictionary));
			ThemeManager.Register(CommonThemeName.LunaHomestead.ToString(), "LunaHomestead", typeof(RibbonLunaHomesteadDictionary));
			ThemeManager.Register(CommonThemeName.LunaMetallic.ToString(), "LunaMetallic", typeof(RibbonLunaMetallicDictionary));
			ThemeManager.Register(CommonThemeName.LunaNormalColor.ToString(), "LunaNormalColor", typeof(RibbonLunaNormalColorDictionary));
			ThemeManager.Register(CommonThemeName.Office2007Black.ToString(), "Office2007Black", typeof(RibbonOffice2007BlackDictionary));
			ThemeManager.Register(CommonThemeName.Office2007Blue.ToString(), "Office2007Blue", typeof(RibbonOffice2007BlueDictionary));
			ThemeManager.Register(CommonThemeName.Office2007Silver.ToString(), "Office2007Silver", typeof(RibbonOffice2007SilverDictionary));
			ThemeManager.Register(CommonThemeName.RoyaleNormalColor.ToString(), "RoyaleNormalColor", typeof(RibbonRoyaleNormalColorDictionary));
		}

	} //class RibbonAssemblyThemedResourceDictionaryRegistrar
	#endregion

	#region RibbonOffice2007BlackDictionary

	/// <summary>
	/// Defines an Office 2007 Black color dictionary.
	/// </summary>
	public sealed class RibbonOffice2007BlackDictionary : RibbonCommonDictionary
	{

		// Fields
		private static RibbonOffice2007BlackDictionary instance;

		/// <summary>
		/// Gets the shared instance of the <see cref="RibbonOffice2007BlackDictionary"/> class.
		/// </summary>
		/// <value>The shared instance of the <see cref="RibbonOffice2007BlackDictionary"/> class.</value>
		public static RibbonOffice2007BlackDictionary Instance
		{
			get
			{
				if (instance == null)
					instance = new RibbonOffice2007BlackDictionary();
				return instance;
			}
		}

		/// <summary>
		/// Gets the URI for the location of this <see cref="T:ResourceDictionary"/> instance.
		/// </summary>
		public override Uri LocationUri
		{
			get
			{
				return QuaneniaSoftware.Windows.Themes.ThemedResourceDictionary.GetLocationUri(System.Reflection.Assembly.GetExecutingAssembly(), "Office2007Black");
			}
		}

		/// <summary>
		/// Returns the theme name of this <see cref="T:ThemedResourceDictionary"/> instance.
		/// </summary>
		public override string Theme
		{
			get
			{
				return QuaneniaSoftware.Windows.Themes.CommonThemeName.Office2007Black.ToString();
			}
		}

	} //class RibbonOffice2007BlackDictionary
	#endregion

	#region RibbonOffice2007SilverDictionary

	/// <summary>
	/// Defines an Office 2007 Silver color dictionary.
	/// </summary>
	public sealed class RibbonOffice2007SilverDictionary : RibbonCommonDictionary
	{

		// Fields
		private static RibbonOffice2007SilverDictionary instance;

		/// <summary>
		/// Gets the shared instance of the <see cref="RibbonOffice2007SilverDictionary"/> class.
		/// </summary>
		/// <value>The shared instance of the <see cref="RibbonOffice2007SilverDictionary"/> class.</value>
		public static RibbonOffice2007SilverDictionary Instance
		{
			get
			{
				if (instance == null)
					instance = new RibbonOffice2007SilverDictionary();
				return instance;
			}
		}

		/// <summary>
		/// Gets the URI for the location of this <see cref="T:ResourceDictionary"/> instance.
		/// </summary>
		public override Uri LocationUri
		{
			get
			{
				return QuaneniaSoftware.Windows.Themes.ThemedResourceDictionary.GetLocationUri(System.Reflection.Assembly.GetExecutingAssembly(), "Office2007Silver");
			}
		}

		/// <summary>
		/// Returns the theme name of this <see cref="T:ThemedResourceDictionary"/> instance.
		/// </summary>
		public override string Theme
		{
			get
			{
				return QuaneniaSoftware.Windows.Themes.CommonThemeName.Office2007Silver.ToString();
			}
		}

	} //class RibbonOffice2007SilverDictionary
	#endregion

	#region RibbonOffice2007BlueDictionary

	/// <summary>
	/// Defines an Office 2007 Blue color dictionary.
	/// </summary>
	public sealed class RibbonOffice2007BlueDictionary : RibbonCommonDictionary
	{

		// Fields
		private static RibbonOffice2007BlueDictionary instance;

		/// <summary>
		/// Gets the shared instance of the <see cref="RibbonOffice2007BlueDictionary"/> class.
		/// </summary>
		/// <value>The shared instance of the <see cref="RibbonOffice2007BlueDictionary"/> class.</value>
		public static RibbonOffice2007BlueDictionary Instance
		{
			get
			{
				if (instance == null)
					instance = new RibbonOffice2007BlueDictionary();
				return instance;
			}
		}

		/// <summary>
		/// Gets the URI for the location of this <see cref="T:ResourceDictionary"/> instance.
		/// </summary>
		public override Uri LocationUri
		{
			get
			{
				return QuaneniaSoftware.Windows.Themes.ThemedResourceDictionary.GetLocationUri(System.Reflection.Assembly.GetExecutingAssembly(), "Office2007Blue");
			}
		}

		/// <summary>
		/// Returns the theme name of this <see cref="T:ThemedResourceDictionary"/> instance.
		/// </summary>
		public override string Theme
		{
			get
			{
				return QuaneniaSoftware.Windows.Themes.CommonThemeName.Office2007Blue.ToString();
			}
		}

	} //class RibbonOffice2007BlueDictionary
	#endregion

}
