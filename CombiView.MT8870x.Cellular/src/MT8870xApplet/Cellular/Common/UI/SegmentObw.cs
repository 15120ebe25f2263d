/*
 * Keeps the occupied bandwidth ratio, as a percentage, in step with the instrument. The ratio is
 * fetched with the OBW_RATIO? query and sent back with the OBW_RATIO command. ApplySetting stores
 * the success of that write in a flag used by SetPropertyStateColor. InitPropertyState returns the
 * flag to true.
 */
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI
{
    public class SegmentObw : BaseSegment
    {
        #region proterty

        private double _OccupiedBandwidthRatio;


        [NumericEntryAttribute(1, 1)]
        [ReNaming(DisplayedText = "Occupied Bandwidth Ratio(%)")]
        public double OccupiedBandwidthRatio
        {
            get { return _OccupiedBandwidthRatio; }
            set
            {
                if (_OccupiedBandwidthRatio != value)
                {
                    _OccupiedBandwidthRatio = value;
                    OnPropertyChanged(() => this.OccupiedBandwidthRatio);
                }
            }

        }
        #endregion proterty

        #region propertyState
        /// <summary>
        /// True until a write fails. ApplySetting overwrites it with each write result, and
        /// InitPropertyState restores it.
        /// </summary>
        public bool OccupiedBandwidthRatioState = true;
        #endregion propertyState

        #region Constructor

        public SegmentObw() : base("OBW")
        {

        }
        #endregion Constructor

        /// <summary>
        /// Load
        /// </summary>
        public void LoadInstrumentInfo()
        {
            // The bool from GetSettingValue stays inside this method. When the query fails, the
            // displayed ratio simply stays as it was.
            GetSettingValue();
        }

        /// <summary>
        /// 装置情報を取得
        /// </summary>
        private bool GetSettingValue()
        {
            bool ret = true;
            string responseStr = "";

            //getting OCC bandwidth ratio
            ret = VisaMain.Query("OBW_RATIO?", out responseStr);
            // The ratio changes only when the query succeeds. The assignment goes through the
            // setter, so an unchanged value sends no notification.
            if(ret) {
                // double.Parse uses the invariant culture and throws on a reply it cannot parse.
                OccupiedBandwidthRatio = double.Parse(responseStr, System.Globalization.CultureInfo.InvariantCulture);
            }

            return ret;
        }


        /// <summary>
        ///  ApplySetting
        /// </summary>
        /// <returns></returns>
        public bool ApplySetting()
        {
            bool ret = true;

            //OCC bandwidth ratio
            ret = VisaMain.Write("OBW_RATIO " + OccupiedBandwidthRatio.ToString());
            // A failed write stores false here, which SetPropertyStateColor then shows for this
            // field.
            OccupiedBandwidthRatioState = ret;
            
            return ret;
        }

        /// <summary>
        ///  UI変更時のバー表示色を設定
        /// </summary>
        public override void SetPropertyStateColor()
        {
            // This segment has a single field, so only the ratio gets a color.
            SetPropertyStateColor(() => OccupiedBandwidthRatio, OccupiedBandwidthRatioState);
        }

        /// <summary>
        ///  UI変更時のバー表示色を設定に使うフラグを初期化
        /// </summary>
        public override void InitPropertyState()
        {
            // Undoes a false left by an earlier failed ApplySetting.
            OccupiedBandwidthRatioState = true;
        }
    }
}
