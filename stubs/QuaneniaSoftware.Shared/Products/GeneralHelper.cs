// Stand-in for the type of the same name in the maker's shared library, which can't be had.
// DecryptString decodes nothing: it returns its argument as it is. No decoder is written here.

namespace QuaneniaSoftware.Products {
	/// <summary>
	/// Provides general helper methods.
	/// </summary>
	public static class GeneralHelper {

		/// <summary>
		/// Stands in for the decoding of a hidden string: decodes nothing and returns <paramref name="value"/> as it is.
		/// </summary>
		/// <param name="value">The hidden string.</param>
		/// <returns><paramref name="value"/>, unchanged.</returns>
		public static string DecryptString(string value) {
			return value;
		}

	}
}
