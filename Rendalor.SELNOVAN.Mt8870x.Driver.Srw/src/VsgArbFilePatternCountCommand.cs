/*
 * Declares a String-result query with header "PATT:COUN", the same header the waveform
 * pattern-count command uses, so the parent branch distinguishes them.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    using System;
    using Rendalor.SELNOVAN.Mt8870x.Driver;

    internal class VsgArbFilePatternCountCommand : RemoteQueryCommand < String>
    {
        internal VsgArbFilePatternCountCommand(IRemoteCommandBranch remoteCommanBranchParent)
            : base(remoteCommanBranchParent, "PATT:COUN")
        {

        }
    }


}
