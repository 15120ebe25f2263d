using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;

namespace Rendalor.SELNOVAN.CombiView.Viewer.PathLoss
{
    /// <summary>
    /// Converts an integer into a string for valid use with the string.Format() function.
    /// </summary>
    internal class ValueFormatStringConverter : IValueConverter
    {
        private static readonly Lazy<ValueFormatStringConverter> LazyConverter = new Lazy<ValueFormatStringConverter>(() => { return new ValueFormatStringConverter(); });

        /// <summary>
        /// Prevents a default instance of the <see cref="ValueFormatStringConverter"/> class from being created.
        /// </summary>
        private ValueFormatStringConverter()
        {
        }

        /// <summary>
        /// Gets the instance of the converter.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "This is a singleton pattern and it is required")]
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This is called via XAML")]
        public static ValueFormatStringConverter Instance
        {
            get { return LazyConverter.Value; }
        }

        /// <summary>
        /// Converts a value to a valid 'F' specifier format string. 
        /// </summary>
        /// <param name="value">The item to convert to its string representation.</param>
        /// <param name="targetType">The target of the operation.</param>
        /// <param name="parameter">The parameter to the conversion operation.</param>
        /// <param name="culture">Culture information about the language and regional settings associated with the conversion operation.</param>
        /// <returns>
        /// The converter result.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // always ends up as positive integer, so there shouldn't be an exception
            int precision = System.Convert.ToInt32(value);
            // A negative precision would give a string such as "F-1", which is not a valid numeric
            // format specifier.
            return string.Format("F{0}", precision);
        }

        /// <summary>
        /// Converts a value for binding from target to source.
        /// </summary>
        /// <param name="value">The value produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <exception cref="NotImplementedException">Raised because the method should never be called.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
