namespace RGAMBackupTool.Converter
{
    using System;
    using System.Globalization;
    using System.Windows.Data;
    using RGAMBackupTool.DataTypes;

    /// <summary>
    /// Concrete value converter which returns the URI of the image according to the given backup or restore status.
    /// </summary>
    [ValueConversion(typeof(StatusIcon), typeof(Uri))]
    public class ToolStatusToIconConverter : IValueConverter
    {
        #region IValueConverter Implementation

        /// <summary>
        /// Returns the URI of the image according to the given backup or restore status.
        /// </summary>
        /// <param name="value">The given backup or restore status.</param>
        /// <param name="targetType">The target type.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="culture">The culture.</param>
        /// <returns>
        /// The URI of the image according to the given backup or restore status.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The direct cast makes a null value throw here. This converter, unlike the tooltip
            // converter, has no null pass-through.
            StatusIcon status = (StatusIcon)value;
            Uri imageUri;
            switch (status)
            {
                // A backup succeeded and its file is present, so it shows the shared success
                // image.
                case DataTypes.StatusIcon.BackupJobSuccessFileExist:
                    imageUri = new Uri("/Qiagen.ApplicationFramework.Presentation;component/Themes/Shared/Images/Status/Success.png", UriKind.Relative);
                    break;

                // A backup succeeded but its file is missing, so it shows a warning image, not
                // success.
                case DataTypes.StatusIcon.BackupJobSuccessFileNotExist:
                    imageUri = new Uri("/Qiagen.ApplicationFramework.Presentation;component/Themes/Shared/Images/Status/Warning.png", UriKind.Relative);
                    break;
                    
                case DataTypes.StatusIcon.BackupJobFailed:
                    imageUri = new Uri("/Qiagen.ApplicationFramework.Presentation;component/Themes/Shared/Images/Status/Error.png", UriKind.Relative);
                    break;
                    
                // Backup and restore results use the same shared success and error images, so only
                // the tooltip tells them apart.
                case DataTypes.StatusIcon.RestoreJobSuccess:
                    imageUri = new Uri("/Qiagen.ApplicationFramework.Presentation;component/Themes/Shared/Images/Status/Success.png", UriKind.Relative);
                    break;

                case DataTypes.StatusIcon.RestoreJobFailed:
                    imageUri = new Uri("/Qiagen.ApplicationFramework.Presentation;component/Themes/Shared/Images/Status/Error.png", UriKind.Relative);
                    break;

                // While the file check is still running, an ellipsis image from this application's
                // own assembly is shown, not a framework image.
                case DataTypes.StatusIcon.CheckingIfFileExist:
                    imageUri = new Uri("/RGAMBackupTool;component/Themes/Shared/Images/EllipsisStatus.png", UriKind.Relative);
                    break;

                // Any status not listed above throws an exception. A new StatusIcon value
                // therefore needs its own case here.
                default:
                    throw new InvalidOperationException();
            }

            return imageUri;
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
            // Icons are bound one way only, so converting back is never needed.
            throw new NotSupportedException();
        }

        #endregion
    }
}
