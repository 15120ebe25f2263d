using Rendalor.SELNOVAN.Mt8870x.Driver;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// Provides access to the SRW remote command
    /// Used to switch between modes and the global configuration command group
    /// </summary>
    internal class SRWCommand : RemoteAsyncExecuteCommand
    {
        /// <summary>
        /// Creates an instance of the SRW remote command
        /// </summary>
        /// <param name="remoteCommandParentBranch">Parent branch used to formulate command string</param>
        internal SRWCommand(IRemoteCommandBranch remoteCommandParentBranch)
            : base(remoteCommandParentBranch, "SRW")
        {            
        }
    }
}
