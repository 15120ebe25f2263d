using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :INF? query under the SYST root: the information of the module.
	/// </summary>
	internal class SystemInfoQueryCommand : RemoteQueryCommand<SystemInfo>
	{
		internal SystemInfoQueryCommand( IRemoteCommandBranch remoteCommandParentBranch )
			: base( remoteCommandParentBranch, "INF" )
		{
		}
	}
}
