namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// An execute-only command that is always sent without waiting for *OPC?, such as an abort.
	/// </summary>
	public abstract class RemoteAsyncExecuteCommand : IRemoteExecuteCommand
	{
		public void Execute()
		{
			remoteCommandBranch.WriteAsync( string.Format( ":{0}", commandName ) );
		}

		protected RemoteAsyncExecuteCommand( IRemoteCommandBranch remoteCommandBranch, string commandName )
		{
			this.remoteCommandBranch = remoteCommandBranch;
			this.commandName = commandName;
		}

		private IRemoteCommandBranch remoteCommandBranch;
		private string commandName;
	}
}
