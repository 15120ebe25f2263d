using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    /// <summary>
    /// Limits tree for the Bluetooth auto-ID AoD transmit power stability limits, one node per standard.
    /// </summary>
    public class BluetoothAutoIdLTVM : WlanOfdmEvmCentreFrequencyLeakageLTVM
    {
        public BluetoothAutoIdLTVM(ConfigLimitsAll limits)
            : base(limits)
        {
        }
    }
}
