using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    /// <summary>
    /// Limits tree for the WLAN transmit power limits, with the 802.11p limits by bandwidth and power class.
    /// </summary>
    public class WlanTransmitPowerWithPowerClassLTVM : WlanSpectralProfileGraphicalLTVM
    {
        public WlanTransmitPowerWithPowerClassLTVM(ConfigLimitsAll limits)
            : base(limits)
        {
        }
    }
}
