// Stand-in for the type of the same name in the maker's shared library, which can't be had.
// This licence token always refuses: IsValid and IsUnlicensedProduct are false. There is no key and no way around it.

using System;
using System.Globalization;
using System.Windows;

namespace QuaneniaSoftware.Products {
	/// <summary>
	/// Represents the licence of a product while a control of the product is in use. This stand-in always refuses.
	/// </summary>
	public class QuaneniaLicenseToken : IDisposable {

		private readonly AssemblyInfo assemblyInfo;

		/// <summary>
		/// Initializes a new instance of the <see cref="QuaneniaLicenseToken"/> class.
		/// </summary>
		/// <param name="assemblyInfo">The <see cref="AssemblyInfo"/> of the product.</param>
		public QuaneniaLicenseToken(AssemblyInfo assemblyInfo) {
			this.assemblyInfo = assemblyInfo;
		}

		/// <summary>
		/// Releases the token. This stand-in holds nothing to release.
		/// </summary>
		public void Dispose() {}

		/// <summary>
		/// Gets whether the product is one that needs no licence. Always <see langword="false"/>.
		/// </summary>
		/// <value>Always <see langword="false"/>.</value>
		public bool IsUnlicensedProduct {
			get { return false; }
		}

		/// <summary>
		/// Gets whether the licence is valid. Always <see langword="false"/>.
		/// </summary>
		/// <value>Always <see langword="false"/>.</value>
		public bool IsValid {
			get { return false; }
		}

		/// <summary>
		/// Shows the product's code and id in a message box.
		/// </summary>
		public void ShowAboutWindow() {
			MessageBox.Show(string.Format(CultureInfo.InvariantCulture, "Product code: {0}\nProduct id: {1}", assemblyInfo.ProductCode, assemblyInfo.ProductId), "About", MessageBoxButton.OK, MessageBoxImage.Information);
		}

	}
}
