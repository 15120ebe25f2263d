namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :STAR command under the :BAND and :FULL calibration branches.
	/// </summary>
	internal class StartCommand : RemoteExecuteCommand
	{
		internal StartCommand( IRemoteCommandBranch remoteCommandParentBranch )
			: base( remoteCommandParentBranch, "STAR" )
		{
		}
	}
}
