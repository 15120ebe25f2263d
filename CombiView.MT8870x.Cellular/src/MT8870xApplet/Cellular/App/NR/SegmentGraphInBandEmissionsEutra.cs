/*
 * Holds three graph-option selectors for the E-UTRA in-band emissions graph; the selectors are
 * assigned from outside. LoadInstrumentInfo resets them to fixed defaults rather than reading the
 * instrument. SetPropertyStateColor applies none of the state flags here.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NR
{
    public class SegmentGraphInBandEmissionsEutra : BaseSegment
    {
        public SegmentGraphInBandEmissionsEutra()
            : base("In-Band Emissions E-UTRA(Graph)")
        {
        }
        /// <summary>
        /// These are not created in the constructor, so they must be assigned before
        /// LoadInstrumentInfo runs.
        /// </summary>
        public SpecificAnalysisControl GraphType { get; set; }
        public SpecificAnalysisControl Scale { get; set; }
        public SpecificAnalysisControl Unit { get; set; }

        public bool GraphTypeState = true;
        public bool ScaleState = true;
        public bool UnitState = true;

        public override void SetPropertyStateColor()
        {
        }
        public override void InitPropertyState()
        {
            GraphTypeState = true;
            ScaleState = true;
            UnitState = true;
        }
        public void LoadInstrumentInfo()
        {
            // Defaults are the first graph type, a scale of "100" and the first unit.
            GraphType.SelectFirstItem();
            Scale.SelectItemByValue("100");
            Unit.SelectFirstItem();
        }
    }
}
