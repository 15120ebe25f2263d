using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    /// <summary>
    /// Limits tree for the OFDM unused tone error limits, grouped by wireless standard and bandwidth.
    /// </summary>
    public class WlanOfdmEvmUnusedToneErrorLTVM : WlanOfdmSpectralFlatnessLTVM
    {
        public WlanOfdmEvmUnusedToneErrorLTVM(ConfigLimitsAll limits)
            : base(limits)
        {
        }
    }
}
