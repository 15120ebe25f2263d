/*
 * Declares a String-result query with header "PATT:NAME", matching the file pattern-name command,
 * so only the parent branch passed in sets it apart.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    using System;
    using Rendalor.SELNOVAN.Mt8870x.Driver;

    internal class VsgArbWaveformPatternNameCommand : RemoteQueryCommand<String>
    {
        internal VsgArbWaveformPatternNameCommand(IRemoteCommandBranch remoteCommanBranchParent)
            : base(remoteCommanBranchParent, "PATT:NAME")
        {

        }
    }
}
