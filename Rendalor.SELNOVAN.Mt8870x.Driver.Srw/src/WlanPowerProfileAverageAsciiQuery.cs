/*
 * Queries the average power profile in ASCII under command PPR:AVER:ASC; an empty binary reply
 * raises NoResultsException naming it.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class WlanPowerProfileAverageAsciiQuery : MeasurementResultQuery<WlanPowerProfileAscii>
    {
        internal WlanPowerProfileAverageAsciiQuery(IRemoteCommandBranch remoteParentBranch)
            : base(remoteParentBranch, "PPR:AVER:ASC", "Average Power Profile") 
        {}
    }
}
