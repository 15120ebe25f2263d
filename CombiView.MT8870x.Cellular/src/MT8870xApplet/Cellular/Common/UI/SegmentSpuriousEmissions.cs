/*
 * Defines the spurious emission segment, which offers one RB choice with three bandwidth entries
 * and a selection made at construction.
 */
using System.Windows;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI
{
    public class SegmentSpuriousEmissions : BaseSegment
    {
        public SpecificAnalysisControl RB { get; set; }

        public SegmentSpuriousEmissions() : base("Spurious emission")
        {
            RB = Ar2ComboBox.Create("RB", null);
            ExSpecificAnalysisControl.AddItems(RB, "30kHz", "1MHz", "1.23MHz");
            // The selection is made only after the three items are added, so it applies to the
            // filled list.
            ExSpecificAnalysisControl.SelectFirstItem(RB);
        }
    }
}
