// Stand-in for the type of the same name in the maker's shared library, which can't be had.

namespace QuaneniaSoftware.Products {
	/// <summary>
	/// Specifies the kind of licence an assembly is built for.
	/// </summary>
	public enum AssemblyLicenseType {

		/// <summary>
		/// A trial build.
		/// </summary>
		Trial,

	}
}
