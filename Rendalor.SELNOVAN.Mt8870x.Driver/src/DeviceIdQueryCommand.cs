namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :INF:DEV:ID? query under the SYST root.
	/// </summary>
	internal class DeviceIdQueryCommand : RemoteQueryCommand<string>
	{
		internal DeviceIdQueryCommand( IRemoteCommandBranch remoteCommandParentBranch )
			: base( remoteCommandParentBranch, "INF:DEV:ID" )
		{
		}
	}
}
