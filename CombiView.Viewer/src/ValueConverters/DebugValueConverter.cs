using System;
using System.Globalization;
using System.Windows.Data;

namespace Rendalor.SELNOVAN.CombiView.Viewer.ValueConverters
{
    /// <summary>
    /// Passes values through unchanged in both directions; it gives a place to watch a binding's traffic.
    /// </summary>
    internal class DebugValueConverter : IValueConverter
    {
        private static readonly Lazy<DebugValueConverter> LazyConverter =
            new Lazy<DebugValueConverter>(() => new DebugValueConverter());

        private DebugValueConverter()
        {
        }

        public static DebugValueConverter Instance
        {
            get { return LazyConverter.Value; }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
