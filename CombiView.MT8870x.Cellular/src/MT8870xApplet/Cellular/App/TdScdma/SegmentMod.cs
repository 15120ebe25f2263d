/*
 * Builds the TD-SCDMA modulation analysis section with a graph type selector offering AVG and MAX,
 * and selects the first item, AVG, as the default.
 */
using System;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.TdScdma
{
    public class SegmentMod : BaseSegment
    {
        public SegmentMod()
            : base( "Modulation Analysis" )
        {
            GraphTypeSelector = Ar2ComboBox.Create( "Graph Type", new[] { "AVG", "MAX" }, null);
            ExSpecificAnalysisControl.SelectFirstItem(GraphTypeSelector);
        }
        
        public SpecificAnalysisControl GraphTypeSelector { get; set; }
    }
}
