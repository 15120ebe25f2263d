using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// True MIMO settings
    /// </summary>
    public class TrueMimoConfig : RemoteCommandBranch
    {
        private ExecuteCommand disconnectCommand;

        internal TrueMimoConfig(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "TMIM")
        {
            this.disconnectCommand = new ExecuteCommand(this, "DISC");
        }

        /// <summary>
        /// Ends the True MIMO connection between the primary and the secondary instrument.
        /// </summary>
        public void Disconnect()
        {
            this.disconnectCommand.Execute();
        }
    }
}
