namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :COUN query commands under the :ERR branch of the command tree.
	/// </summary>
	internal class CountQueryCommand : RemoteQueryCommand<int>
	{
		/// <summary>
		/// Uses the default int converter, so the reply must be a plain integer.
		/// </summary>
		internal CountQueryCommand( IRemoteCommandBranch remoteCommandBranchParent )
			: base( remoteCommandBranchParent, "COUN" )
		{
		}
	}
}
