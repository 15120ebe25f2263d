using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.FmAudio.App.FmAudio
{
    /// <summary>
    /// Filter settings of one channel (high-pass, low-pass, de-emphasis and band-pass), used by the
    /// TX-FM and TX-Audio segments for their left and right channels.
    /// </summary>
    public class SegmentTxFilter : BaseSegment
    {
        public SpecificAnalysisControl HighPassFilter { get; set; }
        public SpecificAnalysisControl LowPassFilter { get; set; }
        public SpecificAnalysisControl DeEmphasisFilter { get; set; }
        public SpecificAnalysisControl BandPassFilter { get; set; }

        public SegmentTxFilter()
            : base("Filter")
        {
            this.HighPassFilter = UiUtil.CreateHighPassFilter();
            this.LowPassFilter = UiUtil.CreateLowPassFilter();
            this.DeEmphasisFilter = UiUtil.CreateDeEmphasisFilter();
            this.BandPassFilter = UiUtil.CreateBandPassFilter();
        }
    }
}
