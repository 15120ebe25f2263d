/*
 * Represents the PSCCH IQ constellation graph settings: a symbol position selector and its state
 * flag.
 */
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Ltev2x
{
    public class SegmentGraphIQConstellationPSCCH : BaseSegment
    {
        //UI Properties
        public SpecificAnalysisControl SymbolPos
        {
            get;
            set;
        }

        //UI Status Properties
        public bool SymbolPosState = true;

        //Script Properties

        //N-API Properties


        //Constructor and Destructor
        
        public SegmentGraphIQConstellationPSCCH()
            : base("IQ Constellation PSCCH(Graph)")
        {
        }

        public override void SetPropertyStateColor()
        {
        }

        public override void InitPropertyState()
        {
            SymbolPosState = true;
        }

        /// <summary>
        /// Selects the first symbol position rather than querying the instrument. SymbolPos is not
        /// created in this class and must be assigned before this runs.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            ExSpecificAnalysisControl.SelectFirstItem(SymbolPos);
        }
    }
}
