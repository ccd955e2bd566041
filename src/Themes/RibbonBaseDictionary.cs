using QuaneniaSoftware.Windows.Themes;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Themes
{
	/// <summary>
	/// Represents the base of the ribbon's themed resource dictionaries.
	/// </summary>
	public abstract class RibbonBaseDictionary : ThemedResourceDictionary
	{
	}
}
