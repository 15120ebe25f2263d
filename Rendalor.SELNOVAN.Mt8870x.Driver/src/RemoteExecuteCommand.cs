/*
 * Sends a parameterless command by writing ':' plus its name to the owning branch, which adds the
 * branch path; Execute goes through the parent's Write and ExecuteAsynch through WriteAsync.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	public abstract class RemoteExecuteCommand : IRemoteExecuteCommand
	{
		public void Execute()
		{
			remoteCommandBranch.Write( string.Format( ":{0}", commandName ) );
		}

		/// <summary>
		/// Execute command assynchronously
		/// </summary>
		public void ExecuteAsynch()
		{
			remoteCommandBranch.WriteAsync( string.Format( ":{0}", commandName ) );
		}

		protected RemoteExecuteCommand( IRemoteCommandBranch remoteCommandBranch, string commandName )
		{
			this.remoteCommandBranch = remoteCommandBranch;
			this.commandName = commandName;
		}

		private IRemoteCommandBranch remoteCommandBranch;
		private string commandName;
	}
}
