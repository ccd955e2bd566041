using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.Controls {
	/// <summary>
	/// Converts the <see cref="VariantSize"/> of a <see cref="Group"/> to the <see cref="VariantSize"/> of its galleries and panels.
	/// </summary>
	[ValueConversion(typeof(VariantSize), typeof(VariantSize))]
	public class GroupItemVariantSizeConverter : IValueConverter {

		/// <summary>
		/// Converts the variant size of a group to that of its items: a collapsed group shows its items in a popup at the
		/// <see cref="VariantSize.Large"/> size, any other size is passed on.
		/// </summary>
		/// <param name="value">The variant size of the group.</param>
		/// <param name="targetType">The type of the binding target property.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>The variant size of the item.</returns>
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			if ((VariantSize)value == VariantSize.Collapsed) return VariantSize.Large;
			return value;
		}

		/// <summary>
		/// Converts a value.
		/// </summary>
		/// <param name="value">The value that is produced by the binding target.</param>
		/// <param name="targetType">The type to convert to.</param>
		/// <param name="parameter">The converter parameter to use.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns><see cref="DependencyProperty.UnsetValue"/>: the item's size is not passed back to the group.</returns>
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
			return DependencyProperty.UnsetValue;
		}

	}
}
