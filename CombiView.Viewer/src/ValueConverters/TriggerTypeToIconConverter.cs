/*
 * Maps a TriggerType value to the pack path of its icon image for one-way data binding. One shared
 * instance is created lazily on first access to Instance, and the private constructor keeps other
 * code from making more. Convert appends a per-trigger file name to the component's Images folder.
 * ConvertBack is unsupported.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.Viewer.ValueConverters
{
    internal class TriggerTypeToIconConverter : IValueConverter
    {
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1000:DoNotDeclareStaticMembersOnGenericTypes", Justification = "This is a singleton pattern and it is required")]
        public static TriggerTypeToIconConverter Instance
        {
            get { return LazyConverter.Value; }
        }

        /// <summary>
        /// Lazy with this constructor is thread-safe and creates the instance only once, even when
        /// it is first read from several threads.
        /// </summary>
        private static readonly Lazy<TriggerTypeToIconConverter> LazyConverter =
            new Lazy<TriggerTypeToIconConverter>(() => new TriggerTypeToIconConverter());

        private TriggerTypeToIconConverter()
        {
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // For example, RisingEdge yields
            // "/CombiView.Viewer;component/Images/TriggerRisingEdge.png".
            var iconPath = @"/CombiView.Viewer;component/Images/";
            if (value != null)
            {
                // value must be a boxed TriggerType. An enum value with no case, such as a cast
                // integer, throws instead of falling back to a default icon.
                switch ((TriggerType)value)
                {
                    case TriggerType.None:
                        iconPath += "TriggerFreeRun.png";
                        break;
                    case TriggerType.Level:
                        iconPath += "TriggerLevel.png";
                        break;
                    case TriggerType.RisingEdge:
                        iconPath += "TriggerRisingEdge.png";
                        break;
                    case TriggerType.FallingEdge:
                        iconPath += "TriggerFallingEdge.png";
                        break;
                    default:
                        throw new ArgumentOutOfRangeException("value", ((TriggerType)value).ToString(), "Unsupported trigger type");
                }
                return iconPath;
            }

            throw new ArgumentNullException("value", "The trigger type cannot be null.");
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
