/*
 * Queries OFDM frequency error versus time under command FERR; an empty binary reply raises
 * NoResultsException naming this measurement.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class WlanOfdmFrequencyErrorVsTimeQuery : MeasurementResultQuery<WlanOfdmFrequencyErrorVsTimeResult>
    {
        internal WlanOfdmFrequencyErrorVsTimeQuery(IRemoteCommandBranch remoteParentBranch)
            : base(remoteParentBranch, "FERR", "OFDM Frequency Error v Time") 
        {}
    }
}
