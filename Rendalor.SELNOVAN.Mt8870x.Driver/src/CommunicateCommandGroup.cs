namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :COMM branch under the SYST root.
	/// </summary>
	public class CommunicateCommandGroup : RemoteCommandBranch
	{
		public NetCommandGroup Net
		{
			get { return netCommands; }
		}

		internal CommunicateCommandGroup( IRemoteCommandBranch remoteCommandBranchParent )
			: base( remoteCommandBranchParent, "COMM" )
		{
			netCommands = new NetCommandGroup( this );
		}

		private NetCommandGroup netCommands;
	}
}
