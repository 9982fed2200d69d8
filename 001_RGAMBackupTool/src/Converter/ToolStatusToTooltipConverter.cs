namespace RGAMBackupTool.Converter
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using RGAMBackupTool.DataTypes;
    using Qiagen.ApplicationFramework.Internationalization;

    /// <summary>
    /// Concrete value converter which returns the text according to the given backup or restore status.
    /// </summary>
    [ValueConversion(typeof(StatusIcon), typeof(Uri))]
    public class ToolStatusToTooltipConverter : IValueConverter
    {
        #region IValueConverter Implementation

        /// <summary>
        /// Returns the text according to the given backup or restore status.
        /// </summary>
        /// <param name="value">The given backup or restore status.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The optional parameter to be used in the converter logic.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>A text according to the backup or restore result.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null status is passed through unchanged, so the tooltip stays empty.
            if (value != null)
            {
                // A new translator is made on every call, so the text follows the current UI
                // language each time the binding refreshes.
                EnumTranslator<StatusIcon> enumTranslator = new EnumTranslator<StatusIcon>();
                // A non-null value must be a boxed StatusIcon, otherwise the cast throws an
                // InvalidCastException.
                return enumTranslator.Translate((StatusIcon)value).Translation.ToStringUI();
            }

            return value;
        }

        /// <summary>
        /// Not supported since no two-way binding is used.
        /// </summary>
        /// <param name="value">No value to convert.</param>
        /// <param name="targetType">Target type for conversion.</param>
        /// <param name="parameter">Parameter which can be optionally used in the converter logic.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>No return value</returns>
        /// <exception cref="System.NotSupportedException">No Implementation provided since only one-way conversion is used.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Tooltips are bound one way only, so converting back is never needed.
            throw new NotSupportedException();
        }

        #endregion
    }
}
