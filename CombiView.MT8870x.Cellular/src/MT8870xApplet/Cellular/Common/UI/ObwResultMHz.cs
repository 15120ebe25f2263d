/*
 * Holds one OBW result row in MHz: the bandwidth, its lower and upper edges, and its centre. Each
 * value is shown under its own header with a fixed number of decimals, and NaN marks a value that
 * has not been measured.
 */
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.UI;
using System.Linq.Expressions;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI
{
    public class ObwResultMHz : BaseMeasurementResult
    {
        private const string HeaderObwHz = "OBW [MHz]";
        private const string HeaderLowerHz = "Lower [MHz]";
        private const string HeaderUpperHz = "Upper [MHz]";
        private const string HeaderCenterHz = "Center [MHz]";

        private double _Obw;
        private double _ObwLower;
        private double _ObwUpper;
        private double _ObwCenter;

        /// <summary>
        /// Any argument the caller leaves out becomes NaN. For example, SetResultsMHz(4.5) fills
        /// only OBW and clears the other three.
        /// </summary>
        public void SetResultsMHz(double obw = double.NaN, double lower = double.NaN, double upper = double.NaN, double center = double.NaN)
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

        /// <summary>
        /// With no arguments, string.Format still turns doubled braces in the label into single
        /// ones.
        /// </summary>
        public ObwResultMHz(string labelformat) : base(string.Format(labelformat))
        {
            // The OBW column shows six decimals and the other columns seven, so 4.5 appears as
            // 4.500000 and 4.5000000.
            ColumnFormats.Add(HeaderObwHz, "{0:F6}");
            ColumnFormats.Add(HeaderLowerHz, "{0:F7}");
            ColumnFormats.Add(HeaderUpperHz, "{0:F7}");
            ColumnFormats.Add(HeaderCenterHz, "{0:F7}");
        }

        [DisplayedMeasurementResultValue(HeaderObwHz)]
        public double Obw
        {
            get { return _Obw; }
            // The setters raise OnPropertyChanged on every assignment, with no equality check, so
            // writing NaN again still notifies.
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
