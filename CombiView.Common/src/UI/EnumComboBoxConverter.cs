using System;
using System.Windows.Data;
using Rendalor.SELNOVAN.CombiView.Extensions;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;

namespace Rendalor.SELNOVAN.CombiView.UI
{
    /// <summary>
    /// Converter to take strongly typed Enums and convert to comboboxes for use in the
    /// property grid of the views
    /// </summary>
    public class EnumComboBoxConverter : IValueConverter
    {
        /// <summary>
        /// Private constructor for singleton initialization.
        /// </summary>
        private EnumComboBoxConverter()
        {
        }

        /// <summary>
        /// Gets the instance of this class.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", 
          Justification = "This is a singleton pattern and it is required")]
        public static EnumComboBoxConverter Instance 
        { 
            // Lazy gives thread-safe creation on first use, so every caller shares one instance.
            get { return LazyConverter.Value; } 
        }
        
        /// <summary>
        /// Converts the given enumeration value to a combobox to be used in the property grid.
        /// </summary>
        /// <param name="value">the enumeration value.</param>
        /// <param name="targetType">the target type.</param>
        /// <param name="parameter">the parameter object.</param>
        /// <param name="culture">the culture info.</param>
        /// <returns>the combobox output that's to be used for a UI elemant, e.g., for property grid.</returns>
        public object Convert(object value, Type targetType, object parameter, 
            System.Globalization.CultureInfo culture)
        {
            // The combo box comes in as the binding ConverterParameter; without one, s is null and
            // a non-null value throws.
            var s = parameter as IEnumComboBox;

            // if its a valid enum, then return the value as a string
            if (value != null)
                return s.GetDisplayedNameFromValue(value);

            return string.Empty;
        }

        /// <summary>
        /// Converts a combo box output back to its source value.
        /// </summary>
        /// <param name="value">the value to convert.</param>
        /// <param name="targetType">the target type.</param>
        /// <param name="parameter">the parameter object.</param>
        /// <param name="culture">the culture info.</param>
        /// <returns>the given enumeration based on the comboBx output.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, 
            System.Globalization.CultureInfo culture)
        {
            // Throws if value is null.
            var selectedValueString = value.ToString();

            // An enum target goes through the display-name lookup; any other target type gets
            // null.
            if (targetType.IsEnum)
            {
                var val = parameter as IEnumComboBox;
                // May return null when no display name matches, which the binding then passes on
                // as the value.
                var enumValue = val.GetEnumValueFromDisplayedName(selectedValueString);

                return enumValue;
            }
            else
                return null;
        }

        /// <summary>
        /// Lazy loaded converter.
        /// </summary>
        private static readonly Lazy<EnumComboBoxConverter> LazyConverter = new Lazy<EnumComboBoxConverter>(() => 
            new EnumComboBoxConverter());
    }
}
