// Stand-in for the type of the same name in the maker's shared library, which can't be had.

namespace QuaneniaSoftware.Windows.Themes {
	/// <summary>
	/// Provides a base for the classes that register the <see cref="ThemedResourceDictionary"/> types of an assembly with the <see cref="ThemeManager"/>.
	/// </summary>
	public abstract class AssemblyThemedResourceDictionaryRegistrar {

		/// <summary>
		/// Registers the <see cref="ThemedResourceDictionary"/> types of the assembly, through <see cref="ThemeManager.Register"/>.
		/// </summary>
		public abstract void Register();

	}
}
