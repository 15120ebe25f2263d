/*
 * Maps an error report level to a pack URI for a severity image in the viewer assembly's Images
 * folder, using one shared instance that bindings reach through the static Instance property.
 * Convert appends a file name to a fixed base path, and any level other than the four named ones
 * gets the all-clear image.
 */
namespace Rendalor.SELNOVAN.CombiView.Viewer.ErrorReporting
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Windows.Data;
    using Rendalor.SELNOVAN.CombiView.ErrorReporting;

    /// <summary>
    /// Converts a <see cref="ErrorReportLevel" /> into an <see cref="Uri" /> which can be used as the Source of an
    /// <see cref="Image" />.
    /// </summary>
    internal class ErrorLevelToImageUriConverter : IValueConverter
    {
        /// <summary>
        /// Created on the first read of Instance, and the true flag makes that creation
        /// thread-safe, so concurrent first reads still share one instance.
        /// </summary>
        private static readonly Lazy<ErrorLevelToImageUriConverter> LazyConverter = new Lazy<ErrorLevelToImageUriConverter>(
            () => new ErrorLevelToImageUriConverter(),
            true);

        // Prevent anyone but ourselves from creating instances
        private ErrorLevelToImageUriConverter()
        {
        }

        [SuppressMessage(
            "Microsoft.Design",
            "CA1000:DoNotDeclareStaticMembersOnGenericTypes",
            Justification = "This is a singleton pattern and it is required")]
        [SuppressMessage(
            "Microsoft.Performance",
            "CA1811:AvoidUncalledPrivateCode",
            Justification = "This is called via XAML")]
        public static ErrorLevelToImageUriConverter Instance
        {
            get
            {
                return LazyConverter.Value;
            }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // This is an unboxing cast, so a null or non-level value throws here instead of
            // reaching the default image.
            ErrorReportLevel level = (ErrorReportLevel)value;

            const string baseUri = "pack://application:,,,/CombiView.Viewer;component/Images/";

            string finalPath = baseUri;
            switch (level)
            {
                case ErrorReportLevel.CriticalError:
                    finalPath += "CriticalError.png";
                    break;
                case ErrorReportLevel.SeriousWarning:
                    finalPath += "SeriousWarning.png";
                    break;
                case ErrorReportLevel.Warning:
                    finalPath += "Warning.png";
                    break;
                case ErrorReportLevel.Information:
                    finalPath += "Information.png";
                    break;
                default:
                    finalPath += "CompleteOK.png";
                    break;
            }

            return new Uri(finalPath);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
