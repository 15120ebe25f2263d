/*
 * Defines the "Power vs Freq(Graph)" segment, which has no settings of its own. Its state,
 * settings and instrument-load methods all have empty bodies, so calling them changes nothing.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NR
{
    /// <summary> ブロック(SegmentGraph)を表現するクラス </summary>
    public class SegmentGraphFreqDomain : BaseSegment
    {
        public SegmentGraphFreqDomain()
            : base("Power vs Freq(Graph)")
        {
        }

        public override void SetPropertyStateColor()
        {
        }

        public override void InitPropertyState()
        {
        }

        public void LoadSettings()
        {
        }

        public void LoadInstrumentInfo()
        {
        }
    }
}
