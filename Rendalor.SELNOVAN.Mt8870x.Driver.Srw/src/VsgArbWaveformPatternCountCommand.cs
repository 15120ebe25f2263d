/*
 * Declares a String-result query with header "PATT:COUN", identical to the file pattern-count
 * command, so only its parent branch makes it distinct.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    using System;
    using Rendalor.SELNOVAN.Mt8870x.Driver;

    internal class VsgArbWaveformPatternCountCommand : RemoteQueryCommand<String>
    {
        internal VsgArbWaveformPatternCountCommand(IRemoteCommandBranch remoteCommanBranchParent)
            : base(remoteCommanBranchParent, "PATT:COUN")
        {

        }
    }
}
