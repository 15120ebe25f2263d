namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :LIM limit value of the enclosing measurement branch.
	/// </summary>
	public class LimitCommand : RemoteValueParamCommand<double>
	{
		public LimitCommand( IRemoteCommandBranch remoteCommandBranchParent )
			: base( remoteCommandBranchParent, "LIM" )
		{
		}
	}
}
