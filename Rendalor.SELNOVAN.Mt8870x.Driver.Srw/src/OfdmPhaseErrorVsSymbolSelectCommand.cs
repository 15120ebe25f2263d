/*
 * Declares the OFDM:PERR command, a boolean parameter whose mnemonic already spans two levels.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class OfdmPhaseErrorVsSymbolSelectCommand : RemoteBoolParamCommand
    {
        internal OfdmPhaseErrorVsSymbolSelectCommand(IRemoteCommandBranch remoteCommanBranchParent) :
            base(remoteCommanBranchParent, "OFDM:PERR")
        {
        }
    }
}
