/*
 * Holds the RMC configuration selector for the NR signal section. The selector is assigned from
 * outside, and its state flag drives the property color. LoadInstrumentInfo selects whichever item
 * matches the value read through VisaNR.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NR
{
    public class SegmentSignal : BaseSegment
    {
        private PanelNR _P;

        public SegmentSignal(PanelNR p)
            : base("Signal")
        {
            _P = p;
        }

        public SpecificAnalysisControl RmcConfig { get; set; }

        public bool RmcConfigState = true;

        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => RmcConfig, RmcConfigState);
        }
        public override void InitPropertyState()
        {
            RmcConfigState = true;
        }
        public void LoadSettings()
        {
        }
        public void LoadInstrumentInfo()
        {
            // The instrument's reply is matched against the item values, not the displayed names.
            RmcConfig.SelectItemByValue(VisaNR.GetRmcConfig());
        }
    }
}
