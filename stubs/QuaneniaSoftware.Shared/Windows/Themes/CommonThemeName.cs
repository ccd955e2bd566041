// Stand-in for the type of the same name in the maker's shared library, which can't be had.

namespace QuaneniaSoftware.Windows.Themes {
	/// <summary>
	/// Specifies the names of the common themes; a value's name, as a string, is the theme name.
	/// </summary>
	public enum CommonThemeName {

		/// <summary>
		/// The Aero (Normal Color) system theme.
		/// </summary>
		AeroNormalColor,

		/// <summary>
		/// The Classic system theme.
		/// </summary>
		Classic,

		/// <summary>
		/// The High Contrast system theme.
		/// </summary>
		HighContrast,

		/// <summary>
		/// The Luna (Homestead) system theme.
		/// </summary>
		LunaHomestead,

		/// <summary>
		/// The Luna (Metallic) system theme.
		/// </summary>
		LunaMetallic,

		/// <summary>
		/// The Luna (Normal Color) system theme.
		/// </summary>
		LunaNormalColor,

		/// <summary>
		/// The Office 2007 Black theme.
		/// </summary>
		Office2007Black,

		/// <summary>
		/// The Office 2007 Blue theme.
		/// </summary>
		Office2007Blue,

		/// <summary>
		/// The Office 2007 Silver theme.
		/// </summary>
		Office2007Silver,

		/// <summary>
		/// The Royale (Normal Color) system theme.
		/// </summary>
		RoyaleNormalColor,

	}
}
