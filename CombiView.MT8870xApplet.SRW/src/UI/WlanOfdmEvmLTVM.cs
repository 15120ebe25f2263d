using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    /// <summary>
    /// Limits tree for the OFDM EVM limits, grouped by wireless standard and bandwidth.
    /// </summary>
    public class WlanOfdmEvmLTVM : WlanOfdmSpectralFlatnessLTVM
    {
        public WlanOfdmEvmLTVM(ConfigLimitsAll limits)
            : base(limits)
        {
        }
    }
}
