/*
 * Base for EVM segments: the constructor passes the name to BaseSegment and creates two combo
 * boxes. It fills only the graph-type box, with AVG, MIN and MAX, and preselects AVG; the Y-range
 * box starts empty.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Gsm
{
    public class BaseSegmentEvm : BaseSegment
    {
        public SpecificAnalysisControl GraphYRange { get; set; }
        public SpecificAnalysisControl GraphType { get; set; }
        
        public BaseSegmentEvm(string name) : base(name)
        {
            GraphYRange = Ar2ComboBox.Create("Graph Y Range");
            GraphType   = Ar2ComboBox.Create("Graph Type");

            GraphType.AddItems("AVG", "MIN", "MAX");
            GraphType.SelectFirstItem();
        }
    }
}
