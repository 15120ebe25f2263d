namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :ULIM upper limit value of the enclosing measurement branch.
	/// </summary>
	public class UpperLimitCommand : RemoteValueParamCommand<double>
	{
		public UpperLimitCommand( IRemoteCommandBranch remoteCommandBranchParent )
			: base( remoteCommandBranchParent, "ULIM" )
		{
		}
	}
}
