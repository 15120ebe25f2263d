/*
 * AWGN segment that holds a C/N ratio in dB and an on/off output setting, raising property-change
 * notifications only when a value actually changes. LoadInstrumentInfo reads both values from the
 * instrument, and the public state flags decide how SetPropertyStateColor marks each property.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.App.Vsg
{
    public class SegmentAwgn : BaseSegment
    {
        private int _CNRatio;

        [ReNaming(DisplayedText = "C/N Ratio (dB)")]
        public int CNRatio
        {
            get
            {
                return _CNRatio;
            }
            set
            {
                if (_CNRatio != value)
                {
                    _CNRatio = value;
                    // Raised only when the value actually changes, so setting it to its current
                    // value sends no notification.
                    OnPropertyChanged(() => CNRatio);
                }
            }
        }

        private OnOffSelector _Output;
        public OnOffSelector Output
        {
            get
            {
                return _Output;
            }
            set
            {
                if (_Output != value)
                {
                    _Output = value;
                    OnPropertyChanged(() => Output);
                }
            }
        }

        public bool CNRatioState = true;
        public bool OutputState = true;

        public SegmentAwgn()
            : base("AWGN")
        {
            CNRatio = 0;
            Output = OnOffSelector.Off;
        }

        public void LoadInstrumentInfo()
        {
            // The instrument reply replaces the default C/N ratio of 0 set by the constructor.
            CNRatio = VisaVsg.GetAWGNCNRatio();

            // Only the reply "1" maps to On; any other reply, including an empty one, maps to Off.
            Output = VisaVsg.GetAWGNOutput() == "1" ? OnOffSelector.On : OnOffSelector.Off;
        }

        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => CNRatio, CNRatioState);
            this.SetPropertyStateColor(() => Output, OutputState);
        }

        public override void InitPropertyState()
        {
            // Both flags go back to true, the value they start with.
            this.CNRatioState = true;
            this.OutputState = true;
        }
    }
}
