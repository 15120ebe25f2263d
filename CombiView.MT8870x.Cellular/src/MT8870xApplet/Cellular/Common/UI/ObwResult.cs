/*
 * Holds one row of occupied bandwidth results: the bandwidth, its lower and upper edges and the
 * center, each exposed as a property tagged with a column header and raising a change notification
 * when set. The constructor registers a number format for each header. SetResults sets all four
 * values at once, turning omitted ones into NaN, and ResetAll sets all four to NaN. The setters
 * are private, so these two methods are the only way to change the values.
 */
using Rendalor.SELNOVAN.CombiView.Data;
using System;
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI
{
    public class ObwResult : BaseMeasurementResult
    {
        #region Column Headers

        /// <summary>
        /// Each header is both an attribute argument below and a key in ColumnFormats, so a
        /// header's text and its format entry must stay identical.
        /// </summary>
        private const string HeaderObwHz = "OBW [kHz]";
        private const string HeaderLowerHz = "Lower [kHz]";
        private const string HeaderUpperHz = "Upper [kHz]";
        private const string HeaderCenterHz = "Center [MHz]";

        #endregion

        #region Private

        private double _Obw;
        private double _ObwLower;
        private double _ObwUpper;
        private double _ObwCenter;

        #endregion

        #region Methods

        /// <summary>
        /// Arguments left out become NaN; for example SetResults(12.5) sets Obw to 12.5 and clears
        /// the other three.
        /// </summary>
        public void SetResults(double obw = double.NaN, double lower = double.NaN, double upper = double.NaN, double center = double.NaN)
        {
            Obw = obw;
            ObwLower = lower;
            ObwUpper = upper;
            ObwCenter = center;
        }

        public void ResetAll()
        {
            Obw = double.NaN;
            ObwLower = double.NaN;
            ObwUpper = double.NaN;
            ObwCenter = double.NaN;
        }

        #endregion

        /// <summary>
        /// The label goes through String.Format with no arguments, so a literal brace must be
        /// written doubled, as "{{" or "}}".
        /// </summary>
        public ObwResult(string labelformat)
            : base(String.Format(labelformat))
        {
            // F3 shows 12.5 as 12.500; the edges use four decimals and the center seven, as in
            // 1950.0000000.
            this.ColumnFormats.Add(HeaderObwHz, "{0:F3}");
            this.ColumnFormats.Add(HeaderLowerHz, "{0:F4}");
            this.ColumnFormats.Add(HeaderUpperHz, "{0:F4}");
            this.ColumnFormats.Add(HeaderCenterHz, "{0:F7}");
        }

        [DisplayedMeasurementResultValue(HeaderObwHz)]
        public double Obw
        {
            get { return _Obw; }
            // Every set raises OnPropertyChanged, even when the new value equals the old one.
            private set { _Obw = value; OnPropertyChanged(() => Obw); }
        }

        [DisplayedMeasurementResultValue(HeaderLowerHz)]
        public double ObwLower
        {
            get { return _ObwLower; }
            private set { _ObwLower = value; OnPropertyChanged(() => ObwLower); }
        }

        [DisplayedMeasurementResultValue(HeaderUpperHz)]
        public double ObwUpper
        {
            get { return _ObwUpper; }
            private set { _ObwUpper = value; OnPropertyChanged(() => ObwUpper); }
        }

        [DisplayedMeasurementResultValue(HeaderCenterHz)]
        public double ObwCenter
        {
            get { return _ObwCenter; }
            private set { _ObwCenter = value; OnPropertyChanged(() => ObwCenter); }
        }

    }
}
