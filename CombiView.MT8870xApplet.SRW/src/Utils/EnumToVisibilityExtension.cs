/*
 * Shows or collapses a WPF element depending on whether a bound enum value matches an enum named
 * by the converter parameter. The parameter is either one enum value or an array of enum values.
 * Matching compares the enum names as strings. The class is also a markup extension, so XAML can
 * create it inline. The same namespace also declares an attribute that records a mapped type and
 * may appear more than once on a class.
 */
using System;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils
{
    [SuppressMessage("ReSharper", "AssignNullToNotNullAttribute")]
    [ValueConversion(typeof(Visibility), typeof(Enum))]
    public class EnumToVisibilityCollapsedExtension : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value, a null parameter or a value that is not an enum always collapses the
            // element, so the binding never throws on those inputs.
            if (value == null || parameter == null || !value.GetType().IsEnum)
            {
                return Visibility.Collapsed;
            }

            Type parameterType = parameter.GetType();
            bool isSingle = true;

            // For an array parameter, the element type replaces the parameter type here, so the
            // enum check below tests the array's items rather than the array itself.
            if (parameterType.IsArray)
            {
                isSingle = false;
                parameterType = parameterType.GetElementType();
            }

            if (!parameterType.IsEnum)
            {
                return Visibility.Collapsed;
            }

            // The comparison uses names, not underlying values, and is case-sensitive. For
            // example, value Red with parameter Red gives "Red" == "Red", so the element is
            // Visible.
            string s = value.ToString();
            string p;

            if (isSingle)
            {
                p = parameter.ToString();
                return s == p ? Visibility.Visible : Visibility.Collapsed;
            }
            else
            {
                bool exists = false;
                IEnumerable temp = parameter as IEnumerable;

                foreach (object v in temp)
                {
                    // Each array item is trimmed before the compare, and the loop stops at the
                    // first match. With items {Green, Red} and value Red, it stops on the second
                    // item.
                    exists = s == v.ToString().Trim();
                    if (exists)
                    {
                        break;
                    }
                }

                return exists ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returning itself lets the markup extension instance serve directly as the converter.
            return this;
        }
    }
}

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    sealed class MappingAttribute : Attribute
    {
        public Type MappedType { get; private set; }

        public MappingAttribute(Type mappedType)
        {
            MappedType = mappedType;
        }
    }
}
