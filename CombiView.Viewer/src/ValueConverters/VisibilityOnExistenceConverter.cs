/*
 * Turns a bound value into a Visibility: Visible for any non-null value and Collapsed for null. An
 * empty string or a zero still counts as present. One lazily created instance is shared through
 * Instance, and conversion runs one way only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace Rendalor.SELNOVAN.CombiView.Viewer.ValueConverters
{
    /// <summary>
    /// Shows an element while the bound value exists (is not null) and collapses it otherwise.
    /// </summary>
    internal class VisibilityOnExistenceConverter : IValueConverter
    {
        /// <summary>
        /// Built on the first read of Instance; the private constructor keeps it the only one.
        /// </summary>
        private static readonly Lazy<VisibilityOnExistenceConverter> LazyConverter =
            new Lazy<VisibilityOnExistenceConverter>(() => new VisibilityOnExistenceConverter());

        private VisibilityOnExistenceConverter()
        {
        }

        public static VisibilityOnExistenceConverter Instance
        {
            get { return LazyConverter.Value; }
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only null collapses; the value's content is never looked at.
            return value != null ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Cannot be reversed, because a Visibility does not tell which value produced it.
            throw new NotSupportedException();
        }
    }
}
