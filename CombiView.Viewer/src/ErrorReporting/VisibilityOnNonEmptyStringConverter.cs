namespace Rendalor.SELNOVAN.CombiView.Viewer.ErrorReporting
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    /// <summary>
    /// Used to hide or show UI item that binds to an error code on whether or not it has an error code.
    /// </summary>
    internal class VisibilityOnNonEmptyStringConverter : IValueConverter
    {
        /// <summary>
        /// Lazy converter.
        /// </summary>
        private static readonly Lazy<VisibilityOnNonEmptyStringConverter> LazyConverter =
            new Lazy<VisibilityOnNonEmptyStringConverter>(() => { return new VisibilityOnNonEmptyStringConverter(); });

        /// <summary>
        /// Prevents a default instance of the <see cref="VisibilityOnNonEmptyStringConverter"/> class from being created.
        /// </summary>
        private VisibilityOnNonEmptyStringConverter()
        {
        }

        /// <summary>
        /// Get the one and only instance of the <see cref="VisibilityOnNonEmptyStringConverter"/> class.
        /// </summary>
        /// <returns>The one and only instance of the <see cref="VisibilityOnNonEmptyStringConverter"/> class.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "This is called via a XAML file.")]
        [SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "This is a singleton pattern and it is required")]
        public static VisibilityOnNonEmptyStringConverter Instance
        {
            // Lazy<T> creates the single instance on first access and is thread-safe by default,
            // so XAML and code share one converter.
            get { return LazyConverter.Value; }
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null values hide the element.
            if (value == null)
            {
                return Visibility.Collapsed;
            }

            // Values that are not strings become null through the as cast and are also hidden.
            string text = value as string;

            // Blank text, such as a code made only of spaces, is treated the same as a missing
            // code and collapses the element rather than leaving an empty gap.
            if (string.IsNullOrEmpty(text) || string.IsNullOrWhiteSpace(text))
            {
                return Visibility.Collapsed;
            }

            return Visibility.Visible;
        }

        /// <summary>
        /// Convert back.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>
        /// A converted value. If the method returns null, the valid null value is used.
        /// </returns>
        /// <exception cref="System.NotSupportedException">Not supported by the converter.</exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding is meant to run in one direction only, so a two-way binding that writes
            // back will throw here.
            throw new NotSupportedException();
        }
    }
}
