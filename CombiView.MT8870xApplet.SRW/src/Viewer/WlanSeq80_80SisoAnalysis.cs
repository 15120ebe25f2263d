/*
 * Analysis view for sequential 80+80 SISO, mapped by the Mapping attribute to its segment type. It
 * passes a fixed display name to the base. Its only addition is a second property name that
 * returns the inherited Wlan80_80Settings unchanged.
 */
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using System.Windows.Controls;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    [Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils.Mapping(typeof(Mt8870x.Functions.Srw.WlanSeq80_80SisoSegment))]
    public class WlanSeq80_80SisoAnalysis : Wlan80_80SisoAnalysis
    {
        #region Constructor

        public WlanSeq80_80SisoAnalysis(Mt8870x.Functions.Srw.WlanSeq80_80SisoSegment wlanSeq80_80SisoSegment) :
            base("WLAN Seq 80+80 SISO", wlanSeq80_80SisoSegment)
        {
        }

        #endregion

        #region Overrides

        public Wlan80_80Settings Wlan80_80Settings_BorderLess_
        {
            get
            {
                return this.Wlan80_80Settings;
            }
        }

        #endregion
    }
}
