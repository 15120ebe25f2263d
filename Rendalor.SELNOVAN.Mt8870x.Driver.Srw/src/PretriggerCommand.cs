namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// Provides command for "PTR"
    /// </summary>
    internal class PretriggerCommand : RemoteValueParamCommand<double>
    {
        /// <summary>
        /// Construct a new instance of the <see cref="PretriggerCommand"/> class.
        /// </summary>
        /// <param name="remoteCommanBranchParent">parent remote command, typically the 
        /// 'WRF' setup command</param>
        internal PretriggerCommand(IRemoteCommandBranch remoteCommanBranchParent) :
            base(remoteCommanBranchParent, "PTR")
        {
        }
    }
}
