namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :INIT command under the :CALC branch of the command tree.
	/// </summary>
	internal class InitializeCommand : RemoteExecuteCommand
	{
		/// <summary>
		/// Placed under the CALC:CAL root, so the final command is "CALC:CAL:INIT".
		/// </summary>
		internal InitializeCommand( IRemoteCommandBranch remoteCommandParentBranch )
			: base( remoteCommandParentBranch, "INIT" )
		{
		}
	}
}
