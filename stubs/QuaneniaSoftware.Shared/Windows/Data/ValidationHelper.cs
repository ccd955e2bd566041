// Stand-in for the type of the same name in the maker's shared library, which can't be had.

using System;
using System.Globalization;

namespace QuaneniaSoftware.Windows.Data {
	/// <summary>
	/// Provides methods that validate dependency property values.
	/// </summary>
	public static class ValidationHelper {

		/// <summary>
		/// Validates that a numeric value is greater than or equal to a minimum.
		/// </summary>
		/// <param name="value">The value to validate: a <see cref="double"/> or another boxed number.</param>
		/// <param name="minimum">The minimum.</param>
		/// <returns><see langword="true"/> if the value is greater than or equal to <paramref name="minimum"/>; otherwise, <see langword="false"/>.</returns>
		public static bool ValidateDoubleIsGreaterThanOrEqual(object value, double minimum) {
			return Convert.ToDouble(value, CultureInfo.InvariantCulture) >= minimum;
		}

		/// <summary>
		/// Validates that a <see cref="double"/> value is a percentage, from 0 to 1.
		/// </summary>
		/// <param name="value">The value to validate.</param>
		/// <returns><see langword="true"/> if the value lies from 0 to 1; otherwise, <see langword="false"/>.</returns>
		public static bool ValidateDoubleIsPercentage(object value) {
			double number = (double)value;
			return (number >= 0) && (number <= 1);
		}

	}
}
