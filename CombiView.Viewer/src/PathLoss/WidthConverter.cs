using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Data;

namespace Rendalor.SELNOVAN.CombiView.Viewer.PathLoss
{
    /// <summary>
    /// Converts a width into the given percentage of that width.
    /// </summary>
    internal class WidthConverter : IValueConverter
    {
        private static readonly Lazy<WidthConverter> LazyConverter = new Lazy<WidthConverter>(() => { return new WidthConverter(); });

        /// <summary>
        /// Prevents a default instance of the <see cref="WidthConverter"/> class from being created.
        /// </summary>
        private WidthConverter()
        {
        }

        /// <summary>
        /// Gets the instance of the converter.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This is called via XAML")]
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "This is a singleton pattern and it is required")]
        public static WidthConverter Instance
        {
            get { return LazyConverter.Value; }
        }

        /// <summary>
        /// Converts a width to the percentage of it given by the parameter, rounded down.
        /// </summary>
        /// <param name="value">The width to convert.</param>
        /// <param name="targetType">The target of the operation.</param>
        /// <param name="parameter">The percentage of the width to return.</param>
        /// <param name="culture">Culture information about the language and regional settings associated with the conversion operation.</param>
        /// <returns>
        /// The converter result.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            double percent = System.Convert.ToDouble(parameter) / 100.0;
            // The width is rounded to an integer before scaling. For example, a width of 333.4 at
            // 50 percent becomes 333 × 0.5 = 166.5, and after rounding down 166.
            int width = System.Convert.ToInt32(value);
            // A double is returned, which a width property can use directly without any further
            // conversion.
            return Math.Floor(width * percent);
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
