using System;
using System.Windows.Data;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;

namespace Rendalor.SELNOVAN.CombiView.Viewer.ValueConverters
{
    /// <summary>
    /// A converter that takes in a value and returns a string representation
    /// of that value. This implementation returns string representation based
    /// on the <see cref="ITextFormatable"/> interface.
    /// </summary>
    /// <seealso cref="System.Windows.Data.IValueConverter" />
    internal class TextFormatableValueConverter : IValueConverter
    {
        #region Private variable declarations
        /// <summary>
        /// Lazy defers creating the single instance until Instance is first read, and its default
        /// thread-safe mode ensures every caller gets the same object.
        /// </summary>
        private static readonly Lazy<TextFormatableValueConverter> LazyConverter = new Lazy<TextFormatableValueConverter>(() => new TextFormatableValueConverter());
        #endregion
        #region Private variable declarations & accessors
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "This is a singleton pattern and it is required")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811", Justification = "Not used yet")]
        public static TextFormatableValueConverter Instance
        {
            get
            {
                return LazyConverter.Value;
            }
        }
        #endregion
        #region Virtual methods overridden
        /// <summary>
        /// Converts a value to its string representation using the text format
        /// of the <see cref="ITextFormatable"/> converter parameter.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is
        /// used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            var obj = parameter as ITextFormatable;
            // The parameter must implement ITextFormatable; any other parameter or a null one
            // leaves obj null and this line throws. TextFormat is spliced in as a composite format
            // specifier, so "F2" with 3.14159 yields "3.14". The current culture is used, not the
            // culture argument.
            return string.Format("{0:" + obj.TextFormat + "}", value);
        }

        /// <summary>
        /// Converts a value from <see cref="string"/> to <see cref="double"/>
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            double result;
            // Parsing uses the current culture, not the culture argument. Non-string input, null,
            // empty text or text that does not parse all fall through to null.
            if (double.TryParse(value as string, out result))
            {
                return result;
            }
            // Returning null hands the binding a null value rather than the previous number.
            return null;
        }
        #endregion
        #region Constructors
        /// <summary>
        /// Private so that the static Instance is the only way to obtain a converter.
        /// </summary>
        private TextFormatableValueConverter()
        {
        }
        #endregion
    }
}
