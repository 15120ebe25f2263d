/*
 * Models a power-versus-time graph segment that holds two analysis controls and two flags;
 * InitPropertyState returns both flags to true, and LoadInstrumentInfo moves each control to its
 * first item.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NR
{
    public class SegmentGraphTimeDomain : BaseSegment
    {
        public bool TDFormatState = true;
        public bool TDFlameState = true;

        /// <summary>
        /// Only the title string goes to BaseSegment, and both flags already start true from their
        /// initializers.
        /// </summary>
        public SegmentGraphTimeDomain(): base("Power vs Time(Graph)")
        {
        }

        public SpecificAnalysisControl TDFormat
        {
            get;
            set;
        }

        public SpecificAnalysisControl TDFrame
        {
            get;
            set;
        }

        public override void SetPropertyStateColor()
        {

        }

        public override void InitPropertyState()
        {
            TDFormatState = true;
            TDFlameState = true;
        }

        public void LoadInstrumentInfo()
        {
            ExSpecificAnalysisControl.SelectFirstItem(TDFormat);
            ExSpecificAnalysisControl.SelectFirstItem(TDFrame);
        }
    }
}
