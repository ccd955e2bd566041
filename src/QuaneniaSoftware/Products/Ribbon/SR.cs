using QuaneniaSoftware.Windows.Controls.Ribbon;

namespace QuaneniaSoftware.Products.Ribbon {

	/// <summary>
	/// Provides access to the shared resource (SR) strings of the Ribbon product.
	/// </summary>
	internal static class SR {

		/// <summary>
		/// Gets the bullet character as a string.
		/// </summary>
		/// <value>The bullet character as a string.</value>
		internal static string BullCharString {
			get { return "\u2022"; }
		}

		/// <summary>
		/// Returns the resource string for the specified <see cref="SRName"/>.
		/// </summary>
		/// <param name="name">The name of the resource string.</param>
		/// <returns>The resource string for the current UI culture.</returns>
		internal static string GetString(SRName name) {
			return GetString(name.ToString());
		}

		/// <summary>
		/// Returns the resource string with the specified name.
		/// </summary>
		/// <param name="name">The name of the resource string.</param>
		/// <returns>The resource string for the current UI culture.</returns>
		internal static string GetString(string name) {
			return RibbonUtility.GetResourceManager().GetString(name);
		}

	}
}
