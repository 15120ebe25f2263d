/*
 * Defines the three synchronization roles and a "SYNC" enum command that links each role to the
 * text token used for it.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw 
{
    public enum VsgArbWaveformSynchronize
    {
        Master,
        IntSlave,
        ExtSlave,
    }

    internal class VsgArbWaveformSynchronizeCommand : RemoteEnumParamCommand<VsgArbWaveformSynchronize>
    {
        internal VsgArbWaveformSynchronizeCommand(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "SYNC")
        {
            // Each call pairs one text token with one enum member, so every member of
            // VsgArbWaveformSynchronize has a token; a new member needs its own call.
            this.AddEnumMapping("MASTER", VsgArbWaveformSynchronize.Master);
            this.AddEnumMapping("INTSLAVE", VsgArbWaveformSynchronize.IntSlave);
            this.AddEnumMapping("EXTSLAVE", VsgArbWaveformSynchronize.ExtSlave);
        }
    }
}
