using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.Ribbon.UI
{
    /// <summary>
    /// Modifies a <see cref="System.Windows.Media.Color"/> value.
    /// </summary>
    [ValueConversion(typeof(Color), typeof(Color))]
    public class ModifyColorConverter : IValueConverter
    {
        #region Methods

        #region Convert

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.  If the method returns null, the valid null value is used.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            byte alpha = 0;
            
            Color color = (Color)value;
            
            if (
                (parameter != null) &&
                (byte.TryParse(parameter.ToString(), out alpha))
            )
                // Adjust the color
                color = Color.FromArgb(alpha, color.R, color.G, color.B);

            return color;
        }
        
        #endregion

        #region ConvertBack

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.  If the method returns null, the valid null value is used.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return System.Windows.DependencyProperty.UnsetValue;
        }

        #endregion

        #endregion

    }
}
