/*
 * Defines the TX-Audio segment settings: input range, sampling rate, storage mode and count, audio
 * modulation, and separate left and right channel filter groups. Selector controls come from
 * UiUtil or are filled inline with pairs of display text and value. Typed properties read the
 * selected values back out of those controls.
 */
using System;
using System.Linq.Expressions;


using System.Windows;
using System.Windows.Controls;

using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio
{
    class SegmentTxAudio
        : BaseSegment
    {
        public SpecificAnalysisControl InputRange { get; set; }
        public SpecificAnalysisControl SamplingRateSelector { get; set; }
        [DoNotDisplay]
        public double SamplingRate 
        {
            get 
            {
                // The selector stores double values such as 44.1, so the parse recovers the number
                // from the value's string form rather than from the display text.
                Object val = ExSpecificAnalysisControl.SelectedValue(SamplingRateSelector);
                return Double.Parse(val.ToString());
            }
            // This selects the entry whose stored value matches. Valid values are the ones UiUtil
            // adds: 16, 32, 44.1 and 48.
            set { ExSpecificAnalysisControl.SelectItemByValue(SamplingRateSelector, value); }
        }

        public SpecificAnalysisControl StorageMode { get; set; }
        [DoNotDisplay]
        public bool StorageModeIsAverage
        { 
            get 
            { 
                // The comparison is case-insensitive against the stored value, not the display
                // text. With "Average" selected, the value "AVERAGE" gives true, and "OFF" gives
                // false.
                return ExSpecificAnalysisControl.SelectedValue(StorageMode).ToString().ToUpper().Equals("AVERAGE"); 
            } 
        }
        private double _StorageCount;
        [NumericEntry(0)]
        public double StorageCount 
        { 
            get{ return _StorageCount; } 
            set 
            { 
                _StorageCount = value;
                // Raises a change notification so bound views refresh after the count is set in
                // code.
                OnPropertyChanged(() => StorageCount);
            } 
        }

        public SpecificAnalysisControl AudioModulation { get; set; }

        [ReNaming(DisplayedText = "Left-Channel")]
        public SegmentTxFilter LeftFilter { get; set; }
        [ReNaming(DisplayedText = "Right-Channel")]
        public SegmentTxFilter RightFilter { get; set; }

        public SegmentTxAudio()
            :base("TX-Audio")
        {
            this.InputRange = Ar2ComboBox.Create("Input Range", null);
            // Each row is a display text followed by the value it stands for. For example, "500mV
            // peak" maps to "500MV".
            ExSpecificAnalysisControl.Fill(this.InputRange, new Object[,]
            {
                {"5V peak",     "5000MV"},
                {"500mV peak",  "500MV"},
                {"50mV peak",   "50MV"}
            });
            // Starts on the first row, "5V peak".
            ExSpecificAnalysisControl.SelectFirstItem(this.InputRange);

            this.SamplingRateSelector = UiUtil.CreateSamplingRateSelector(48);
            this.StorageMode = UiUtil.CreateStorageMode();
            this.AudioModulation = UiUtil.CreateAudioModulation();
            LeftFilter = new SegmentTxFilter();
            // The two channels get separate filter instances, so left and right filter settings
            // change independently.
            RightFilter = new SegmentTxFilter();
        }
    }
}
