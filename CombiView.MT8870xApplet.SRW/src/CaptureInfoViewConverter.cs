/*
 * Turns a display mode, a sample number and a sample time into one label: the sample number as
 * plain text, or the time with three decimals and an "ms" suffix.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    public class CaptureInfoViewConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // The binding must supply these three values in this order; each cast throws if its
            // value is missing or boxed as another type, for example an int where a double is
            // expected.
            var displayMode = (DisplayMode)values[0];
            var sampleNumber = (int)values[1];
            var sampleTime = (double)values[2];

            if (displayMode == DisplayMode.SampleNumber)
            {
                return sampleNumber.ToString();
            }
            else
            {
                // Any mode other than SampleNumber shows time, so 12.5 becomes "12.500 ms",
                // formatted with the current thread's culture.
                return string.Format("{0:F3} ms", sampleTime);
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // Conversion is one-way only.
            throw new NotSupportedException();
        }
    }
}
