/*
 * Boolean SPEC command. The second constructor appends a sub-level, so a subCommand of X yields
 * SPEC:X instead of plain SPEC.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class SpectrumSelectCommand : RemoteBoolParamCommand
    {
        internal SpectrumSelectCommand(IRemoteCommandBranch remoteCommanBranchParent) :
            base(remoteCommanBranchParent, "SPEC")
        {
        }

        internal SpectrumSelectCommand(IRemoteCommandBranch remoteCommanBranchParent, string subCommand) :
            base(remoteCommanBranchParent, string.Format("SPEC:{0}", subCommand))
        { }
    }
}
