using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// Remote command for setting the CTE Length
    /// </summary>
    internal class BleCTELengthCommand : RemoteValueParamCommand<int>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BleCTELengthCommand" /> class.
        /// </summary>
        /// <param name="remoteCommandBranchParent">The remote command parent branch.</param>
        internal BleCTELengthCommand(IRemoteCommandBranch remoteCommandBranchParent)
            : base(remoteCommandBranchParent, "CTEL")
        {
        }
    }
}
