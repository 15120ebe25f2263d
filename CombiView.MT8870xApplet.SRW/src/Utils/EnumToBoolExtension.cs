/*
 * Converter that binds a bool to one value of an enum, with that enum value passed as the
 * converter parameter. ProvideValue returns the instance itself, so XAML can use it inline as a
 * markup extension.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils
{
    /// <summary>
    /// Converts between an Enum and a bool.  A parameter indicates which Enum value
    /// the bool represents.
    /// </summary>
    [ValueConversion(typeof(bool), typeof(Enum))]
    public class EnumToBoolExtension : MarkupExtension, IValueConverter
    {
        #region [Constructors]

        public EnumToBoolExtension()
        {
        }

        #endregion // Constructors

        #region [Methods]

        #region [IValueConverter implementation]

        public object Convert(object value, Type targetType, object parameter,
                               CultureInfo culture)
        {
            // Returns true only when the bound value equals the parameter; a null parameter throws
            // NullReferenceException.
            return parameter.Equals(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter,
                                  CultureInfo culture)
        {
            // False returns UnsetValue so nothing is written back; true writes the parameter back
            // to the source.
            if (!(bool)value)
            {
                return DependencyProperty.UnsetValue;
            }

            return parameter;
        }

        #endregion // IValueConverter implementation

        #region [MarkupExtension implementation]

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        #endregion // MarkupExtension implementation

        #endregion // Methods
    }
}
