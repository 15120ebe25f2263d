using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
	/// <summary>
    /// Remote command for querying the segment auto identification information.
	/// Command: IDEN?
	/// </summary>
	internal class SegmentAutoIdInfoQuery : RemoteQueryCommand<AutoIdInformation>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SegmentAutoIdInfoQuery" /> class.
		/// </summary>
		/// <param name="remoteParentBranch">The remote command parent branch.</param>
        internal SegmentAutoIdInfoQuery(IRemoteCommandBranch remoteParentBranch)
			: base(remoteParentBranch, "IDEN")
		{
		}
	}		
}
