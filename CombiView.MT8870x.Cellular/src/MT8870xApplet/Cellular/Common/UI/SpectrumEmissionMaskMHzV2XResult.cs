/*
 * Result rows that a measurement table shows as columns, one column per property marked with
 * DisplayedMeasurementResultValue, laid out by the format that the constructor registers under the
 * same header text in ColumnFormats. The V2X row and the item row change only through their Set
 * and Reset methods, and each property change raises OnPropertyChanged so a bound view can
 * refresh. A NaN or null value marks an unset cell. The container passes a reset on to every row
 * it holds.
 */
using System.Collections.Generic;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI
{
    /// <summary>
    /// LTE-V2X result row of level, mask margin and frequency in MHz; NaN marks an unset value.
    /// </summary>
    public class SpectrumEmissionMaskMHzV2XResult : BaseMeasurementResult
    {
        /// <summary>
        /// Each header text is the key that the attribute and ColumnFormats share, so a renamed
        /// header must change in both places.
        /// </summary>
        private const string HeaderLeveldBm = "Level [dBm]";
        private const string HeaderMargindB = "Mask Margin [dB]";
        private const string HeaderFrequencyHz = "Frequency [MHz]";

        private double _Level;
        private double _Margin;
        private double _Frequency;

        /// <summary>
        /// Every argument left out becomes NaN, so a partial call also clears the others:
        /// SetResultsMHzV2X(-30.5) sets Level to -30.5 and Margin and Frequency to NaN.
        /// </summary>
        public void SetResultsMHzV2X(double level = double.NaN, double margin = double.NaN, double frequency = double.NaN)
        {
            Frequency = frequency;
            Level = level;
            Margin = margin;
        }

        /// <summary>
        /// Has the same effect as SetResultsMHzV2X() with no arguments, and raises one change
        /// notice per property.
        /// </summary>
        public void ResetAll()
        {
            Frequency = double.NaN;
            Level = double.NaN;
            Margin = double.NaN;
        }

        public SpectrumEmissionMaskMHzV2XResult(string labelformat) : base(string.Format(labelformat))
        {
            // Level and margin show two decimals and frequency shows three, so 2402.5 is shown as
            // "2402.500".
            ColumnFormats.Add(HeaderLeveldBm, "{0:F2}");
            ColumnFormats.Add(HeaderMargindB, "{0:F2}");
            ColumnFormats.Add(HeaderFrequencyHz, "{0:F3}");
        }

        [DisplayedMeasurementResultValue(HeaderLeveldBm)]
        public double Level
        {
            get { return _Level; }
            // The setter is private, so only SetResultsMHzV2X and ResetAll change the value, and
            // each change notifies.
            private set { _Level = value; OnPropertyChanged(() => Level); }
        }

        [DisplayedMeasurementResultValue(HeaderMargindB)]
        public double Margin
        {
            get { return _Margin; }
            private set { _Margin = value; OnPropertyChanged(() => Margin); }
        }

        [DisplayedMeasurementResultValue(HeaderFrequencyHz)]
        public double Frequency
        {
            get { return _Frequency; }
            private set { _Frequency = value; OnPropertyChanged(() => Frequency); }
        }
    }

    /// <summary>
    /// One text column naming which measurement item the instrument applied, e.g. "1: General".
    /// </summary>
    public class MeasurementItemResult : BaseMeasurementResult
    {
        private const string HeaderItem = "Item";

        private string _Item;

        [DisplayedMeasurementResultValue(HeaderItem)]
        public string Item
        {
            get { return _Item; }
            private set { _Item = value; OnPropertyChanged(() => Item); }
        }

        /// <summary>
        /// Leaving out the argument stores null, which is the same value that ResetAll writes.
        /// </summary>
        public void SetResults(string item = null)
        {
            Item = item;
        }

        public void ResetAll()
        {
            Item = null;
        }

        public MeasurementItemResult(string labelformat) : base(string.Format(labelformat))
        {
            ColumnFormats.Add(HeaderItem, "{0}");
        }
    }

    /// <summary>
    /// A container for the SpectrumEmissionMaskResults.
    /// </summary>
    class SpectrumEmissionMaskResultContainer : Measurement<SpectrumEmissionMaskResult>, IFundamentalContainer
    {
        public SpectrumEmissionMaskResultContainer(string name)
            : base(name)
        {
        }

        /// <summary>
        /// Adds the row through the base Measurement list, so Results includes it in later resets.
        /// </summary>
        public void Add(SpectrumEmissionMaskResult r)
        {
            base.Add(r);
        }

        public void ResetAll()
        {
            foreach (SpectrumEmissionMaskResult r in Results)
            {
                // Null entries in Results are skipped instead of being dereferenced.
                if (r != null)
                {
                    r.ResetAll();
                }
            }
        }
    }
}
