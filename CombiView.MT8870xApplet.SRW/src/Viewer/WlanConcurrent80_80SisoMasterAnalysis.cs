/*
 * Analysis view for the primary segment of a concurrent 80+80 SISO WLAN capture, reusing the 80+80
 * SISO analysis under its own title.
 */
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.Mt8870x.Discovery;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Links this analysis to segments of type WlanConcurrent80_80SisoMasterSegment.
    /// </summary>
    [Mapping(typeof(WlanConcurrent80_80SisoMasterSegment))]
    public class WlanConcurrent80_80SisoMasterAnalysis : Wlan80_80SisoAnalysis
    {
        public WlanConcurrent80_80SisoMasterAnalysis(WlanConcurrent80_80SisoMasterSegment wlanConcurrent80_80SisoMasterSegment)
            : base("WLAN Con 80+80 SISO (P)", wlanConcurrent80_80SisoMasterSegment)
        {
        }

        public Wlan80_80Settings Wlan80_80Settings_BorderLess_
        {
            get { return Wlan80_80Settings; }
        }

        internal int MainframeSlotNumber
        {
            // The casts throw if the segment is not a CaptureSegment or its identity is not an
            // MU887000xIdentity.
            get { return ((MU887000xIdentity)((CaptureSegment)Segment).Mt8870xSrw.Identity).MainframeSlotNumber; }
        }
    }
}
