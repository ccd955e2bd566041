// Stand-in for the type of the same name in the maker's shared library, which can't be had.

namespace QuaneniaSoftware.Products {
	/// <summary>
	/// Specifies the platform that an assembly targets.
	/// </summary>
	public enum AssemblyPlatform {

		/// <summary>
		/// WPF, from .NET Framework 3.0 on.
		/// </summary>
		Wpf30,

	}
}
