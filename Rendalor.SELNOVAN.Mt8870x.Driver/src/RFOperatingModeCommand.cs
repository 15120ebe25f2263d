using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :MODE command under the SYST:RF branch.
	/// </summary>
	internal class RFOperatingModeCommand : RemoteEnumParamCommand<RFMode>
	{
		internal RFOperatingModeCommand( IRemoteCommandBranch remoteCommandParentBranch )
			: base( remoteCommandParentBranch, "MODE" )
		{
			AddEnumMapping( "NORMAL", RFMode.Normal );
			AddEnumMapping( "SEMAPHORE", RFMode.RFSemaphore );
		}
	}
}
