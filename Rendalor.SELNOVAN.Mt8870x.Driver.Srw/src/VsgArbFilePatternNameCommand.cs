/*
 * Declares a String-result query with header "PATT:NAME", shared with the waveform pattern-name
 * command, so the parent branch passed in distinguishes them.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    using System;
    using Rendalor.SELNOVAN.Mt8870x.Driver;

    internal class VsgArbFilePatternNameCommand : RemoteQueryCommand < String>
    {
        internal VsgArbFilePatternNameCommand(IRemoteCommandBranch remoteCommanBranchParent)
            : base(remoteCommanBranchParent, "PATT:NAME")
        {

        }
    }
}
