/*
 * Forms one level of the command path: each branch prefixes ':' and its own name to the fragment
 * it receives and hands the result to its parent, so a fragment climbs the chain until a root
 * sends it. For example ':LAST?' passed to the 'BAND' branch under the 'CALC:CAL' root reaches the
 * root as ':BAND:LAST?' and is sent as 'CALC:CAL:BAND:LAST?'.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// The interface members are implemented explicitly, so they are reachable only through an
	/// IRemoteCommandBranch reference, such as the one each child command holds.
	/// </summary>
	public abstract class RemoteCommandBranch : IRemoteCommandBranch
	{
		string IRemoteCommandBranch.Query( string commandPart )
		{
			return remoteCommandBranchParent.Query( ConstructCommand( commandPart ) );
		}

		string IRemoteCommandBranch.Query( string commandPart, int maxLength )
		{
			return remoteCommandBranchParent.Query( ConstructCommand( commandPart ), maxLength );
		}

		byte[] IRemoteCommandBranch.QueryBinary( string commandPart )
		{
			return remoteCommandBranchParent.QueryBinary( ConstructCommand( commandPart ) );
		}

		byte[] IRemoteCommandBranch.QueryBinary( string commandPart, int maxBytes )
		{
			return remoteCommandBranchParent.QueryBinary( ConstructCommand( commandPart ), maxBytes );
		}

		void IRemoteCommandBranch.Write( string commandPart )
		{
			remoteCommandBranchParent.Write( ConstructCommand( commandPart ) );
		}

		void IRemoteCommandBranch.WriteAsync( string commandPart )
		{
			remoteCommandBranchParent.WriteAsync( ConstructCommand( commandPart ) );
		}

		private string ConstructCommand( string commandPart )
		{
			return string.Format( ":{0}{1}", branchName, commandPart );
		}

		protected RemoteCommandBranch( IRemoteCommandBranch remoteCommandBranchParent, string branchName )
		{
			this.remoteCommandBranchParent = remoteCommandBranchParent;
			this.branchName = branchName;
		}

		private string branchName;
		private IRemoteCommandBranch remoteCommandBranchParent;
	}
}
