/*
 * Queries the peak power profile in ASCII under command PPR:PEAK:ASC; an empty binary reply raises
 * NoResultsException naming it.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class WlanPowerProfilePeakAsciiQuery : MeasurementResultQuery<WlanPowerProfileAscii>
    {
        internal WlanPowerProfilePeakAsciiQuery(IRemoteCommandBranch remoteParentBranch)
            : base(remoteParentBranch, "PPR:PEAK:ASC", "Peak Power Profile")
        { }
    }
}
