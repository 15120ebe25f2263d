/*
 * Enum command for EXEC that translates between the instrument strings NORMAL and FORCED and the
 * matching VsgSequenceExecuteMode values.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class VsgSequenceExecuteCommand : RemoteEnumParamCommand<VsgSequenceExecuteMode>
    {
        internal VsgSequenceExecuteCommand(IRemoteCommandBranch remoteCommandBranchParent) :
            base(remoteCommandBranchParent, "EXEC")
        {
            this.AddEnumMapping("NORMAL", VsgSequenceExecuteMode.Normal);
            this.AddEnumMapping("FORCED", VsgSequenceExecuteMode.Forced);
        }
    }
}
