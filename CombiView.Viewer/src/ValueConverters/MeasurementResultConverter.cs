/*
 * Formats a measurement result for display with a composite format string given as the binding
 * parameter. A null value shows the fixed placeholder. The converter is one-way, and one shared
 * instance is reached through Instance.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Rendalor.SELNOVAN.CombiView.Viewer.ValueConverters
{
    /// <summary>
    /// Formats a measurement result value with the composite format string given as the parameter (for example
    /// "{0:F3}"); a missing value reads "---".
    /// </summary>
    internal class MeasurementResultConverter : IValueConverter
    {
        /// <summary>
        /// Shown in place of a null result, so a missing value reads differently from zero.
        /// </summary>
        private const string NullResultValueString = "---";

        /// <summary>
        /// Lazy builds the single instance on the first read of Instance; the private constructor
        /// keeps it the only one.
        /// </summary>
        private static readonly Lazy<MeasurementResultConverter> LazyConverter =
            new Lazy<MeasurementResultConverter>(() => new MeasurementResultConverter());

        private MeasurementResultConverter()
        {
        }

        public static MeasurementResultConverter Instance
        {
            get { return LazyConverter.Value; }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return NullResultValueString;
            }

            // A parameter that is not a string falls back to "{0}", the value's own ToString. For
            // example, 1.23456 with "{0:F3}" gives "1.235" in an invariant culture and "1,235" in
            // a culture that uses a decimal comma.
            return string.Format(culture, (parameter as string) ?? "{0}", value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only: a binding that tries to write the text back gets an exception.
            throw new NotSupportedException();
        }
    }
}
