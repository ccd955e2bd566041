using QuaneniaSoftware.Products;

namespace QuaneniaSoftware.Products.Ribbon {
	/// <summary>
	/// Represents information about the assembly for the WPF Ribbon Pro.
	/// </summary>
	public sealed class AssemblyInfo : QuaneniaSoftware.Products.AssemblyInfo {

		static AssemblyInfo instance;

		#region Constructors/Destructor

		/// <summary>
		/// Initializes a new instance of the <see cref="AssemblyInfo"/> class.
		/// </summary>
		AssemblyInfo() {}

		#endregion

		#region Instance

		/// <summary>
		/// Gets the one-and-only instance of the <see cref="AssemblyInfo"/> class.
		/// </summary>
		/// <value>The one-and-only instance of the <see cref="AssemblyInfo"/> class.</value>
		public static AssemblyInfo Instance {
			get {
				if (instance == null) instance = new AssemblyInfo();
				return instance;
			}
		}

		#endregion

		#region LicenseType
		 
		/// <summary>
		/// Gets the current <see cref="AssemblyLicenseType"/> of the assembly.
		/// </summary>
		/// <value>The current <see cref="AssemblyLicenseType"/> of the assembly.</value>
		public override AssemblyLicenseType LicenseType {
			get { return AssemblyLicenseType.Trial; }
		}

		#endregion

		#region Platform

		/// <summary>
		/// Gets the platform that the assembly targets.
		/// </summary>
		/// <value>The platform that the assembly targets.</value>
		public override AssemblyPlatform Platform {
			get { return AssemblyPlatform.Wpf30; }
		}

		#endregion

		#region ProductCode

		/// <summary>
		/// Gets the product code.
		/// </summary>
		/// <returns>The product code.</returns>
		public sealed override string ProductCode {
			get { return "XMV-RKU-L3B-OUN"; }
		}

		#endregion

		#region ProductId

		/// <summary>
		/// Gets the product id.
		/// </summary>
		/// <returns>The product id.</returns>
		public sealed override int ProductId {
			get { return 4; }
		}

		#endregion

	}
}
