using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    /// <summary>
    /// Limits tree for the OFDM centre frequency tolerance limits, grouped by wireless standard and bandwidth.
    /// </summary>
    public class WlanOfdmEvmCentreFrequencyToleranceLTVM : WlanOfdmSpectralFlatnessLTVM
    {
        public WlanOfdmEvmCentreFrequencyToleranceLTVM(ConfigLimitsAll limits)
            : base(limits)
        {
        }
    }
}
