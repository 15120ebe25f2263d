/*
 * Holds the signal segment's settings, three choice controls and two plain values, with validity
 * flags that feed the base panel's error marking in the same way as the measurement segment.
 * LoadInstrumentInfo reads every setting from the instrument through VisaCatM; it selects the
 * matching item in each choice control and assigns the plain values through their notifying
 * setters.
 */
using System.Linq.Expressions;

using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.CatM
{
    public class SegmentSignal : BaseSegment
    {
        private PanelCatM _P;

        public SegmentSignal(PanelCatM p)
            : base("Signal")
        {
            this._P = p;
        }

        /// <summary>
        /// An auto-property with no change notification of its own; LoadInstrumentInfo changes its
        /// selection through ExSpecificAnalysisControl.SelectItemByValue instead of replacing the
        /// control.
        /// </summary>
        public SpecificAnalysisControl ChannelCoding { get; set; }

        [ReNaming(DisplayedText = "Group Hopping")]
        public OnOffSelector GroupHopping
        {
            get
            {
                return _GroupHopping;
            }
            set
            {
                // The equality check skips the notification when LoadInstrumentInfo reads back the
                // value already held.
                if (_GroupHopping != value)
                {
                    _GroupHopping = value;
                    this.OnPropertyChanged(() => GroupHopping);
                }
            }
        }
        private OnOffSelector _GroupHopping;         
        [ReNaming(DisplayedText = "nRB-CQI")]
        public int nRBCQI
        {
            get
            {
                return _nRBCQI;
            }
            set
            {
                if (_nRBCQI != value)
                {
                    _nRBCQI = value;
                    this.OnPropertyChanged(() => nRBCQI);
                }
            }
        }
        private int _nRBCQI;

        // For SetPropertyStateColor
        public bool ChannelCodingState = true;
        public bool RmcConfigState = true;
        public bool GroupHoppingState = true;
        public bool nRBCQIState = true;
        public bool UlAdditionalSpectrumEmissionState = true;

        /// <summary>
        /// Auto-properties such as ChannelCoding can be flagged as well, because only the member
        /// name is read from the lambda.
        /// </summary>
        public override void SetPropertyStateColor()
        {
            SetPropertyStateColor(() => ChannelCoding, ChannelCodingState);
            SetPropertyStateColor(() => RmcConfig, RmcConfigState);
            SetPropertyStateColor(() => GroupHopping, GroupHoppingState);
            SetPropertyStateColor(() => nRBCQI, nRBCQIState);
            SetPropertyStateColor(() => UlAdditionalSpectrumEmission, UlAdditionalSpectrumEmissionState);
        }

        public override void InitPropertyState()
        {
            ChannelCodingState = true;
            RmcConfigState = true;
            GroupHoppingState = true;
            nRBCQIState = true;
            UlAdditionalSpectrumEmissionState = true;
        }

        #region Load
        public void LoadSettings()
        {
        }

        public void LoadInstrumentInfo()
        {
            // Each choice control is set by matching the queried value against its items, not by
            // index.
            ExSpecificAnalysisControl.SelectItemByValue(ChannelCoding, VisaCatM.GetChannelCoding());
            ExSpecificAnalysisControl.SelectItemByValue(RmcConfig, VisaCatM.GetRmcConfig());
            GroupHopping = VisaCatM.GetGroupHopping();
            // The reply is text and is converted with ToInt, so the setter compares numbers and
            // notifies only when the number changes.
            nRBCQI = VisaCatM.GetnRBCQI().ToInt();
            ExSpecificAnalysisControl.SelectItemByValue(UlAdditionalSpectrumEmission, VisaCatM.GetadditionalSpectrumEmission());
        }
        #endregion

        public SpecificAnalysisControl RmcConfig { get; set; }

        public SpecificAnalysisControl UlAdditionalSpectrumEmission { get; set; }
    }
}
