/*
 * Defines the CAT-M "Modulation Analysis(Graph)" segment: three selector properties and one state
 * flag for each. The selectors are not created here, so they must be assigned before
 * LoadInstrumentInfo runs. LoadInstrumentInfo picks the first graph type and the first symbol
 * position, and selects the Scale entry whose value is "50". InitPropertyState sets all three
 * flags back to true. SetPropertyStateColor does nothing, so the flags never affect coloring in
 * this class.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.CatM
{
    public class SegmentGraphModulationAnalysis : BaseSegment
    {
        public bool GraphTypeState = true;
        public bool SymbolPosState = true;
        public bool ScaleState = true;

        public SegmentGraphModulationAnalysis()
            : base("Modulation Analysis(Graph)")
        {
        }

        public SpecificAnalysisControl GraphType { get; set; }
        public SpecificAnalysisControl SymbolPos { get; set; }
        public SpecificAnalysisControl Scale { get; set; }

        public override void SetPropertyStateColor()
        {
        }

        public override void InitPropertyState()
        {
            GraphTypeState = true;
            SymbolPosState = true;
            ScaleState = true;
        }

        /// <summary>
        /// Uses fixed defaults and does not read the instrument. The Scale control needs an entry
        /// whose value is "50" for that selection to land.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            ExSpecificAnalysisControl.SelectFirstItem( GraphType );
            ExSpecificAnalysisControl.SelectFirstItem( SymbolPos );
            ExSpecificAnalysisControl.SelectItemByValue( Scale, "50" );
        }
    }
}
