/*
 * Defines the spurious emission segment, whose only setting is a resolution bandwidth combo box
 * offering 30kHz, 1MHz and 1.23MHz with the first entry preselected.
 */
using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Evdo
{
    public class SegmentSem : BaseSegment
    {

        #region " Property "

        #region "Resolution Bandwidth(RB)"
        public SpecificAnalysisControl RB { get; set; }
        #endregion

        #endregion

        #region " Interface "

        public SegmentSem() : base("Spurious emission")
        {
            RB = Ar2ComboBox.Create("RB", null);
            ExSpecificAnalysisControl.AddItems(RB, "30kHz","1MHz", "1.23MHz");
            ExSpecificAnalysisControl.SelectFirstItem(RB);
        }
        #endregion

    }

}
