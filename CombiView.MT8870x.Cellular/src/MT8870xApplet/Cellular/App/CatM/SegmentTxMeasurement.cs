/*
 * Holds the Cat-M Tx measurement settings for one panel segment: an RB search on/off selector and
 * two selection controls for cyclic shift and carrier leak frequency. LoadInstrumentInfo reads
 * each value from the instrument through VisaCatM and pushes it into the matching property or
 * control. Each field has a state flag that InitPropertyState resets to true and
 * SetPropertyStateColor passes to the base class.
 */
using System;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.CatM
{
    public class SegmentTxMeasurement : BaseSegment
    {
        private PanelCatM _P;

        public SegmentTxMeasurement(PanelCatM p)
            : base("Tx Measurement")
        {
            _P = p;
        }

        private OnOffSelector _RbSearch;
        [ReNaming(DisplayedText = "RB Search")]
        public OnOffSelector RbSearch
        {
            get { return _RbSearch; }
            set
            {
                if (_RbSearch != value)
                {
                    _RbSearch = value;
                    // Notification fires only when the selector actually changes, so reloading the
                    // same value stays silent.
                    OnPropertyChanged(() => RbSearch);
                }
            }
        }

        public SpecificAnalysisControl CyclicShift { get; set; }
        public SpecificAnalysisControl CarrierLeakFreq { get; set; }
        public Boolean RbSearchState = true;
        public Boolean CyclicShiftState = true;
        public Boolean CarrierLeakFreqState = true;

        public override void SetPropertyStateColor()
        {
            SetPropertyStateColor(() => RbSearch, RbSearchState);
            SetPropertyStateColor(() => CyclicShift, CyclicShiftState);
            SetPropertyStateColor(() => CarrierLeakFreq, CarrierLeakFreqState);
        }

        public override void InitPropertyState()
        {
            RbSearchState = true;
            CyclicShiftState = true;
            CarrierLeakFreqState = true;
        }

        public void LoadSettings()
        {            
        }

        public void LoadInstrumentInfo()
        {
            RbSearch = VisaCatM.GetRbSearch();
            // SelectItemByValue picks the control entry whose value matches the instrument's
            // reply.
            ExSpecificAnalysisControl.SelectItemByValue(CyclicShift, VisaCatM.GetCyclicShift());
            ExSpecificAnalysisControl.SelectItemByValue(CarrierLeakFreq, VisaCatM.GetCarrierLeakFreq());
        }
    }       // ClassEnd
}           // Namespace
