namespace RGAMBackupTool.Converter
{
    using System;
    using System.Globalization;
    using System.Windows.Data;

    /// <summary>
    /// This is a converter that is used to invert the value of a BooleanCheckBox.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(bool))]
    public class InvertBooleanConverter : IValueConverter
    {
        #region Implementation of IValueConverter

        /// <summary>
        /// Invert the incoming boolean value. 
        /// </summary>
        /// <param name="value">The incoming value.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>The inverted <paramref name="value"/>.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value counts as false, so Convert returns true for null. Any other non-bool
            // value throws an InvalidCastException.
            bool incommingValue = value != null && (bool)value;

            return !incommingValue;
        }

        /// <summary>
        /// Invert back the given value.
        /// </summary>
        /// <param name="value">The incoming value.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>The inverted <paramref name="value"/>.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back applies the same negation, so a two-way binding round-trips: true
            // becomes false and back to true. Null comes back as true.
            bool incommingValue = value != null && (bool)value;

            return !incommingValue;
        }
        #endregion
    }
}
