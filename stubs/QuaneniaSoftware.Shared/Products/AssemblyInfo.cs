// Stand-in for the type of the same name in the maker's shared library, which can't be had.

namespace QuaneniaSoftware.Products {
	/// <summary>
	/// Represents information about a product assembly; each product assembly derives its own from it.
	/// </summary>
	public abstract class AssemblyInfo {

		/// <summary>
		/// Gets the current <see cref="AssemblyLicenseType"/> of the assembly.
		/// </summary>
		/// <value>The current <see cref="AssemblyLicenseType"/> of the assembly.</value>
		public abstract AssemblyLicenseType LicenseType { get; }

		/// <summary>
		/// Gets the platform that the assembly targets.
		/// </summary>
		/// <value>The platform that the assembly targets.</value>
		public abstract AssemblyPlatform Platform { get; }

		/// <summary>
		/// Gets the product code.
		/// </summary>
		/// <value>The product code.</value>
		public abstract string ProductCode { get; }

		/// <summary>
		/// Gets the product id.
		/// </summary>
		/// <value>The product id.</value>
		public abstract int ProductId { get; }

	}
}
