/*
 * Declares a String-result query with header "NAME", placed under the parent branch given to its
 * constructor, which sets its context.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    using System;
    using Rendalor.SELNOVAN.Mt8870x.Driver;

    internal class VsgArbWaveformNameCommand : RemoteQueryCommand < String>
    {
        internal VsgArbWaveformNameCommand(IRemoteCommandBranch remoteCommanBranchParent)
            : base(remoteCommanBranchParent, "NAME")
        {

        }
    }
}
