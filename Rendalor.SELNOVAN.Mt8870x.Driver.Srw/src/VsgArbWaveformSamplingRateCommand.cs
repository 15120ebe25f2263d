/*
 * Declares a String-result query with header "SCL:RATE"; the value comes back as text, not a
 * number.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    using System;
    using Rendalor.SELNOVAN.Mt8870x.Driver;

    internal class VsgArbWaveformSamplingRateCommand : RemoteQueryCommand < String>
    {
        internal VsgArbWaveformSamplingRateCommand(IRemoteCommandBranch remoteCommanBranchParent)
            : base(remoteCommanBranchParent, "SCL:RATE")
        {

        }
    }
}
