namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// Represents an instance of the LEV SRW command.
    /// </summary>
    internal class VsgLevelCommand : RemoteValueParamCommand<double>
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="VsgLevelCommand"/> class, 
        /// given a remote command branch <paramref name="remoteCommanBranchParent"/> parent.
        /// </summary>
        internal VsgLevelCommand(IRemoteCommandBranch remoteCommanBranchParent) :
            base(remoteCommanBranchParent, "LEV")
        {
        }
    }
}
