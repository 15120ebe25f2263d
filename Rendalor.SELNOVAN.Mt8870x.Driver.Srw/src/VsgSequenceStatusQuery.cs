namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// Provides execution of the STAT? command to read the VSG sequence status.
    /// </summary>
    internal class VsgSequenceStatusQuery : RemoteQueryCommand<int>
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="VsgSequenceStatusQuery"/> class.
        /// </summary>
        /// <param name="remoteCommanBranchParent">parent remote command, typically a transmitter command.</param>
        internal VsgSequenceStatusQuery(IRemoteCommandBranch remoteCommanBranchParent) :
            base(remoteCommanBranchParent, "STAT")
        {
        }
    }
}
