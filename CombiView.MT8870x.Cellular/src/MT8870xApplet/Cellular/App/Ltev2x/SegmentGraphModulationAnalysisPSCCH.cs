/*
 * Holds three selection controls for the PSCCH modulation analysis graph: graph type, symbol
 * position and scale. Each control has a state flag, and InitPropertyState sets all three back to
 * true. LoadInstrumentInfo sets default selections on whatever controls are assigned to these
 * properties when it is called.
 */
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Controls;

using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Ltev2x
{
    public partial class SegmentGraphModulationAnalysisPSCCH : BaseSegment
    {
        public SpecificAnalysisControl GraphType { get; set; }

        public SpecificAnalysisControl SymbolPos { get; set; }

        public SpecificAnalysisControl Scale { get; set; }
    }// public partial class SegmentGraphModulationAnalysisPSCCH : BaseSegment

    public partial class SegmentGraphModulationAnalysisPSCCH : BaseSegment
    {
        /// <summary>
        /// The flags start at true, the same value InitPropertyState restores.
        /// </summary>
        public bool GraphTypeState = true;
        public bool SymbolPosState = true;
        public bool ScaleState = true;

        public SegmentGraphModulationAnalysisPSCCH()
            : base("Modulation Analysis PSCCH(Graph)")
        {
    
        }

        public override void SetPropertyStateColor()
        {
     
        }

        public override void InitPropertyState()
        {
            this.GraphTypeState = true;
            this.SymbolPosState = true;
            this.ScaleState = true;
        }

        public void LoadInstrumentInfo()
        {
            ExSpecificAnalysisControl.SelectFirstItem(GraphType);
            ExSpecificAnalysisControl.SelectFirstItem(SymbolPos);
            // Scale is chosen by its value "50" rather than by position, unlike the other two
            // controls.
            ExSpecificAnalysisControl.SelectItemByValue(Scale, "50");
        }
    }
}
