using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :ERR:ALL? query under the SYST root.
	/// </summary>
	internal class AllErrorsQueryCommand : RemoteQueryCommand<SystemErrorList>
	{
		internal AllErrorsQueryCommand( IRemoteCommandBranch remoteCommandParentBranch )
			: base( remoteCommandParentBranch, "ERR:ALL" )
		{
		}
	}
}
