/*
 * Queries the CW power result under command POW; an empty binary reply raises NoResultsException
 * naming CW Power.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class CwPowerResultQuery : MeasurementResultQuery<CWPowerResult>
    {
        internal CwPowerResultQuery(IRemoteCommandBranch remoteParentBranch)
            : base(remoteParentBranch, "POW", "CW Power") 
        {}
    }
}
