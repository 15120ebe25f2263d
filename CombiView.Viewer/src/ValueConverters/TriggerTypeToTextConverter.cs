/*
 * Turns a TriggerType into the label shown for it, and every label starts with "Trigger: ". Like
 * the icon converter, it exposes one lazily created shared instance and converts only from the
 * enum to text.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.Viewer.ValueConverters
{
    internal class TriggerTypeToTextConverter : IValueConverter
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "This is a singleton pattern and it is required")]
        public static TriggerTypeToTextConverter Instance
        {
            get { return LazyConverter.Value; }
        }

        private static readonly Lazy<TriggerTypeToTextConverter> LazyConverter =
            new Lazy<TriggerTypeToTextConverter>(() => new TriggerTypeToTextConverter());

        private TriggerTypeToTextConverter()
        {
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null)
            {
                var text = "Trigger: ";
                // None is labelled "Immediate", not "None". For example, FallingEdge gives
                // "Trigger: Falling edge". Enum values without a case throw instead of producing a
                // label.
                switch ((TriggerType)value)
                {
                    case TriggerType.None:
                        return text + "Immediate";
                    case TriggerType.Level:
                        return text + "Level";
                    case TriggerType.RisingEdge:
                        return text + "Rising edge";
                    case TriggerType.FallingEdge:
                        return text + "Falling edge";
                    default:
                        throw new ArgumentOutOfRangeException("value", ((TriggerType)value).ToString(), "Unsupported trigger type");
                }
            }

            // A null value throws ArgumentNullException instead of returning empty text.
            throw new ArgumentNullException("value", "The trigger type cannot be null.");
        }

        /// <summary>
        /// A two-way binding with this converter would throw here when it writes back, so bindings
        /// using it need to be one-way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
