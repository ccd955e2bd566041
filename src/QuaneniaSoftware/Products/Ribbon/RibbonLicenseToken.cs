using System.Windows;

namespace QuaneniaSoftware.Products.Ribbon {
	/// <summary>
	/// Represents the license token of the Ribbon product.
	/// </summary>
	internal sealed class RibbonLicenseToken : QuaneniaLicenseToken {

		/// <summary>
		/// Initializes a new instance of the <see cref="RibbonLicenseToken"/> class.
		/// </summary>
		/// <param name="owner">The <see cref="FrameworkElement"/> that uses the product.</param>
		internal RibbonLicenseToken(FrameworkElement owner) : base(AssemblyInfo.Instance) {}

	}
}
