/*
 * Holds the NR modulation analysis graph options (graph type, symbol position and scale
 * selectors), with one state flag each.
 */
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NR
{
    public class SegmentGraphModulationAnalysis : BaseSegment
    {
        //UI Properties
        public SpecificAnalysisControl GraphType
        {
            get;
            set;
        }
        public SpecificAnalysisControl SymbolPos
        {
            get;
            set;
        }
        public SpecificAnalysisControl Scale
        {
            get;
            set;
        }
        //UI Status Properties
        public bool GraphTypeState = true;
        public bool SymbolPosState = true;
        public bool ScaleState = true;

        //Script Properties

        //N-API Properties

        //Constructor and Destructor
        public SegmentGraphModulationAnalysis()
            : base("Modulation Analysis(Graph)")
        {
        }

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
        /// Sets fixed defaults rather than querying the instrument: the first graph type, the first
        /// symbol position and scale "50". The selectors are assigned outside this class and must
        /// exist before this runs.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            ExSpecificAnalysisControl.SelectFirstItem(GraphType);
            ExSpecificAnalysisControl.SelectFirstItem(SymbolPos);
            ExSpecificAnalysisControl.SelectItemByValue(Scale, "50");
        }
    }
}
