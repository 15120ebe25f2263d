/*
 * One measurement-result row holding a spectrum emission mask level in dBm, a mask margin in dB
 * and a frequency in MHz. Each value is shown under its header with the registered format, and
 * each change raises a property-change notification. The values change only through SetResultsMHz
 * and ResetAll.
 */
using System.Linq.Expressions;

using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI
{
    public class SpectrumEmissionMaskMHzResult : BaseMeasurementResult
    {
        #region Private Members

        private const string HeaderLeveldBm = "Level [dBm]";
        private const string HeaderMargindB = "Mask Margin [dB]";
        private const string HeaderFrequencyHz = "Frequency [MHz]";

        double _Level;
        double _Margin;
        double _Frequency;
        #endregion

        /// <summary>
        /// Any argument left out becomes NaN, so a call that passes only level also clears margin
        /// and frequency.
        /// </summary>
        public void SetResultsMHz( double level = double.NaN, double margin = double.NaN, double frequency = double.NaN )
        {
            Frequency = frequency;
            Level = level;
            Margin = margin;
        }

        public void ResetAll( )
        {
            Frequency = double.NaN;
            Level = double.NaN;
            Margin = double.NaN;
        }
        #region Constructor

        /// <summary>
        /// string.Format with no arguments only turns doubled braces into single ones; a
        /// placeholder such as {0} in labelformat throws FormatException.
        /// </summary>
        public SpectrumEmissionMaskMHzResult(string labelformat)
            : base(string.Format(labelformat))
        {
            ColumnFormats.Add(HeaderLeveldBm, "{0:F2}");
            ColumnFormats.Add(HeaderMargindB, "{0:F2}");
            // Six decimals in MHz give a resolution of 1 Hz, as in 1950.123456, while level and
            // margin show two decimals.
            ColumnFormats.Add(HeaderFrequencyHz, "{0:F6}");
        }
        #endregion

        #region Public Properties

        [DisplayedMeasurementResultValue(HeaderLeveldBm)]
        public double Level
        {
            get { return _Level; }
            private set
            {
                _Level = value;
                OnPropertyChanged( ( ) => Level );
            }
        }

        [DisplayedMeasurementResultValue(HeaderMargindB)]
        public double Margin
        {
            get { return _Margin; }
            private set
            {
                _Margin = value;
                OnPropertyChanged( ( ) => Margin );
            }
        }

        [DisplayedMeasurementResultValue(HeaderFrequencyHz)]
        public double Frequency
        {
            get { return _Frequency; }
            private set
            {
                _Frequency = value;
                OnPropertyChanged( ( ) => Frequency );
            }
        }
        #endregion

    }
}
