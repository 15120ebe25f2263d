using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :INF:MAIN? query under the SYST root.
	/// </summary>
	internal class MainframeInfoQueryCommand : RemoteQueryCommand<MainframeInfo>
	{
		internal MainframeInfoQueryCommand( IRemoteCommandBranch remoteCommandParentBranch )
			: base( remoteCommandParentBranch, "INF:MAIN" )
		{
		}
	}
}
