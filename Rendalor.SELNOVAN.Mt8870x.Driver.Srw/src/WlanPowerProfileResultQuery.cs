/*
 * Measurement query for the PRAM mnemonic that returns WlanPowerProfileResult; Power Ramp is the
 * descriptive name passed to the base.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// Provides access to the Power Ramp Measurement.
    /// </summary>
    internal class WlanPowerProfileResultQuery : MeasurementResultQuery<WlanPowerProfileResult>
    {
        internal WlanPowerProfileResultQuery(IRemoteCommandBranch remoteParentBranch) :
            base(remoteParentBranch, "PRAM", "Power Ramp")
        {
        }
    }
}
