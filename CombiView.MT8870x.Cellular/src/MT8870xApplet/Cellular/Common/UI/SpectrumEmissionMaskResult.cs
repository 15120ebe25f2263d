/*
 * Holds one spectrum emission mask reading (level, mask margin and frequency) for display in a
 * result table. Each value has a private setter that raises a change notification, so SetResults
 * and ResetAll are the only ways to change it from outside. Both methods write all three values,
 * using NaN for any value that is omitted or cleared. The constructor registers a number format
 * for each column, keyed by the same header constants that label the properties.
 */
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI
{
    public class SpectrumEmissionMaskResult : BaseMeasurementResult
    {
        private double _Level;
        private double _Margin;
        private double _Frequency;

        /// <summary>
        /// Any argument left out becomes NaN, so SetResults() with no arguments has the same effect
        /// as ResetAll. Frequency is written first, so its notification fires before the
        /// notifications for Level and Margin.
        /// </summary>
        public void SetResults(double level = double.NaN, double margin = double.NaN, double frequency = double.NaN)
        {
            this.Frequency = frequency;
            this.Level     = level;
            this.Margin    = margin;
        }

        public void ResetAll()
        {
            Frequency = double.NaN;
            Level     = double.NaN;
            Margin    = double.NaN;
        }

        public SpectrumEmissionMaskResult(string labelformat)
            : base(string.Format(labelformat))
        {
            // With F2, level and margin show two decimals, so -35.4567 is displayed as -35.46;
            // frequency uses F3 and shows three.
            ColumnFormats.Add(HeaderLeveldBm, "{0:F2}");
            ColumnFormats.Add(HeaderMargindB, "{0:F2}");
            ColumnFormats.Add(HeaderFrequencyHz, "{0:F3}");
        }

        //
        // Level
        //
        private const string HeaderLeveldBm = "Level [dBm]";

        [DisplayedMeasurementResultValue(HeaderLeveldBm)]
        public double Level
        {
            get { return _Level; }
            private set
            {
                _Level = value;
                // The property is passed to OnPropertyChanged as a lambda expression rather than
                // as a name string.
                OnPropertyChanged(() => Level);
            }
        }

        private const string HeaderMargindB = "Mask Margin [dB]";

        [DisplayedMeasurementResultValue(HeaderMargindB)]
        public double Margin
        {
            get { return _Margin; }
            private set
            {
                _Margin = value;
                OnPropertyChanged(() => Margin);
            }
        }

        private const string HeaderFrequencyHz = "Frequency [kHz]";
        [DisplayedMeasurementResultValue(HeaderFrequencyHz)]
        public double Frequency
        {
            get { return _Frequency; }
            private set
            {
                _Frequency = value;
                OnPropertyChanged(() => Frequency);
            }
        }
    }

}
