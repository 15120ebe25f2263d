/*
 * Turns a bound count into a Visibility: Visible above zero, Collapsed otherwise. Collapsed frees
 * the element's layout space. One shared, lazily created instance is reached through Instance, and
 * the converter works one way only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Rendalor.SELNOVAN.CombiView.Viewer.ValueConverters
{
    /// <summary>
    /// Shows an element while a count is above zero and collapses it otherwise.
    /// </summary>
    internal class VisibilityOnCountConverter : IValueConverter
    {
        /// <summary>
        /// Created on the first read of Instance; the private constructor rules out any other
        /// instance.
        /// </summary>
        private static readonly Lazy<VisibilityOnCountConverter> LazyConverter =
            new Lazy<VisibilityOnCountConverter>(() => new VisibilityOnCountConverter());

        private VisibilityOnCountConverter()
        {
        }

        public static VisibilityOnCountConverter Instance
        {
            get { return LazyConverter.Value; }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value converts to 0 and collapses, and so does a negative count. A string is
            // parsed with the binding's culture. A double is rounded to the nearest integer, with
            // halves going to the even one, so 0.4 and 0.5 collapse and 0.6 shows. A value that
            // cannot convert or does not fit an int throws.
            return System.Convert.ToInt32(value, culture) > 0 ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Visibility is never turned back into a count.
            throw new NotSupportedException();
        }
    }
}
