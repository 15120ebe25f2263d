using System;
using System.Windows;
using System.Windows.Data;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.Viewer.ValueConverters
{
    /// <summary>
    /// A converter that returns <see cref="Visibility"/> based on the current 
    /// state of <see cref="NumericResultPartType"/> contents.
    /// </summary>
    internal class VisibilityOnNumericResultsPartConverter : IValueConverter
    {
        #region Private variable declarations & accessors
        /// <summary>
        /// Lazy creates the single instance on first access; its default mode makes that creation
        /// thread-safe.
        /// </summary>
        private static readonly Lazy<VisibilityOnNumericResultsPartConverter> LazyConverter = new Lazy<VisibilityOnNumericResultsPartConverter>(() => new VisibilityOnNumericResultsPartConverter());

        /// <summary>
        /// Gets the singleton instance of this class.
        /// </summary>
        /// <value>
        /// The instance of this class.
        /// </value>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "This is a singleton pattern and it is required")]
        public static VisibilityOnNumericResultsPartConverter Instance
        {
            get
            {
                return LazyConverter.Value;
            }
        }
        #endregion

        #region Virtual methods overridden

        /// <summary>
        /// Converts a value from  <see cref="NumericResultPartType"/> to <see cref="Visibility"/>.
        /// </summary>
        /// <param name="value">The value produced by the binding source and a bitwise combination of
        /// <see cref="NumericResultPartType"/> containing contents of the result panel.
        /// </param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use - This is the NumericResultPart in string 
        /// format which needs to be checked.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // The bound value must be a boxed NumericResultPartType; null or another type makes
            // this cast throw.
            NumericResultPartType valueParts = (NumericResultPartType)value;
            string parameterPart = (string)parameter;
            // The parameter must be a string naming an enum member; Enum.Parse is case-sensitive
            // here and throws on an unknown name. A comma-separated list of names parses to their
            // combined flags.
            NumericResultPartType currentPart = (NumericResultPartType)Enum.Parse(typeof(NumericResultPartType), parameterPart);
            // HasFlag is true only when every bit of currentPart is set in valueParts, so a
            // combined parameter shows the section only if all its parts are switched on. A part
            // whose value is zero always counts as present.
            if (valueParts.HasFlag(currentPart))
            {
                return Visibility.Visible;
            }
            // Collapsed rather than Hidden, so a switched-off section takes no layout space.
            return Visibility.Collapsed;
        }
        /// <summary>
        /// Converts a value from <see cref="Visibility"/> to <see cref="NumericResultPartType"/>
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <exception cref="System.NotImplementedException">Not implemented, since NOOP</exception>
        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Visibility maps one way only, so any two-way binding that writes back through this
            // converter throws.
            throw new NotImplementedException();
        }
        #endregion

        #region Constructors
        private VisibilityOnNumericResultsPartConverter()
        {
        }
        #endregion

    }
}
