namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :VERS? query under the SYST root: the system software version.
	/// </summary>
	internal class VersionQueryCommand : RemoteQueryCommand<string>
	{
		internal VersionQueryCommand( IRemoteCommandBranch remoteCommandParentBranch )
			: base( remoteCommandParentBranch, "VERS" )
		{
		}
	}
}
