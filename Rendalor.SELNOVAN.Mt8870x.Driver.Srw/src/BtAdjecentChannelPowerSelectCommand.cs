/*
 * Defines the "ACP" command as a RemoteBoolParamCommand, attached under whichever parent branch
 * the caller passes in.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    using Rendalor.SELNOVAN.Mt8870x.Driver;

    internal class BtAdjecentChannelPowerSelectCommand : RemoteBoolParamCommand
    {
        internal BtAdjecentChannelPowerSelectCommand(IRemoteCommandBranch remoteCommanBranchParent)
            : base(remoteCommanBranchParent, "ACP")
        {

        }
    }
}
