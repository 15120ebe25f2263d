/*
 * Holds one set of OBW results in MHz, the bandwidth plus its lower, upper and center frequencies,
 * for display and logging. Each value is exposed by a property tagged with a column header, and
 * the constructor registers a three-decimal format under the same header. Values change only
 * through SetResultsMHzV2X or ResetAll, and each assignment raises PropertyChanged.
 */
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI
{
    public class ObwResultMHzV2X : BaseMeasurementResult
    {

        /// <summary>
        /// Each header is used twice, as an attribute argument and as a ColumnFormats key, so both
        /// uses read from these constants and must stay identical.
        /// </summary>
        private const string HeaderObwHz = "OBW [MHz]";
        private const string HeaderLowerHz = "Lower [MHz]";
        private const string HeaderUpperHz = "Upper [MHz]";
        private const string HeaderCenterHz = "Center [MHz]";

        private double _Obw;
        private double _ObwLower;
        private double _ObwUpper;
        private double _ObwCenter;

        /// <summary>
        /// Omitted arguments become NaN. For example, SetResultsMHzV2X(20.0) sets Obw to 20 and
        /// clears the other three.
        /// </summary>
        public void SetResultsMHzV2X(double obw = double.NaN, double lower = double.NaN, double upper = double.NaN, double center = double.NaN)
        {
            Obw = obw;
            ObwLower = lower;
            ObwUpper = upper;
            ObwCenter = center;
        }

        /// <summary>
        /// Same effect as calling SetResultsMHzV2X with no arguments.
        /// </summary>
        public void ResetAll()
        {
            Obw = double.NaN;
            ObwLower = double.NaN;
            ObwUpper = double.NaN;
            ObwCenter = double.NaN;
        }

        /// <summary>
        ///  コンストラクタ
        /// </summary>
        /// <param name="labelformat">Label</param>
        public ObwResultMHzV2X(string labelformat) : base(string.Format(labelformat))
        {
            // The label went through string.Format with no arguments, so braces in it count as
            // format syntax: "{{" becomes "{" and "{0}" throws FormatException. F3 shows three
            // decimals, so 18.5 appears as 18.500.
            ColumnFormats.Add(HeaderObwHz, "{0:F3}");
            ColumnFormats.Add(HeaderLowerHz, "{0:F3}");
            ColumnFormats.Add(HeaderUpperHz, "{0:F3}");
            ColumnFormats.Add(HeaderCenterHz, "{0:F3}");
        }

        //attributeによってmeasロギングファイルに何を出力するかを指定

        /// <summary>
        /// OBW 
        /// </summary>
        [DisplayedMeasurementResultValue(HeaderObwHz)]
        public double Obw
        {
            get
            {
                return _Obw;
            }
            // Setters are private and notify on every assignment, even when the value is
            // unchanged.
            private set
            {
                _Obw = value;
                OnPropertyChanged(() => Obw);
            }
        }
    
        /// <summary>
        /// OBW lower
        /// </summary>
        [DisplayedMeasurementResultValue(HeaderLowerHz)]
        public double ObwLower
        {
            get
            {
                return _ObwLower;
            }
            private set
            {
                _ObwLower = value;
                OnPropertyChanged(() => ObwLower);
            }
        }

        /// <summary>
        /// OBW upper
        /// </summary>
        [DisplayedMeasurementResultValue(HeaderUpperHz)]
        public double ObwUpper
        {
            get
            {
                return _ObwUpper;
            }
            private set
            {
                _ObwUpper = value;
                OnPropertyChanged(() => ObwUpper);
            }
        }

        /// <summary>
        /// OBW center
        /// </summary>
        [DisplayedMeasurementResultValue(HeaderCenterHz)]
        public double ObwCenter
        {
            get
            {
                return _ObwCenter;
            }
            private set
            {
                _ObwCenter = value;
                OnPropertyChanged(() => ObwCenter);
            }
        }
    }
}
