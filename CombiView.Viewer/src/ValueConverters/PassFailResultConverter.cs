using System;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace Rendalor.SELNOVAN.CombiView.Viewer.ValueConverters
{
    /// <summary>
    /// Turns a limit check (bool?) into "Pass", "Fail" or "---" when there was no check; a TextBlock given as the
    /// parameter is coloured green or red to match.
    /// </summary>
    internal class PassFailResultConverter : IValueConverter
    {
        private static readonly Lazy<PassFailResultConverter> LazyConverter =
            new Lazy<PassFailResultConverter>(() => new PassFailResultConverter());

        private PassFailResultConverter()
        {
        }

        public static PassFailResultConverter Instance
        {
            get { return LazyConverter.Value; }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool? passed = value as bool?;
            if (passed == null)
            {
                return "---";
            }

            TextBlock label = parameter as TextBlock;
            if (label != null)
            {
                label.Foreground = passed.Value ? Brushes.Green : Brushes.Red;
            }

            return passed.Value ? "Pass" : "Fail";
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
