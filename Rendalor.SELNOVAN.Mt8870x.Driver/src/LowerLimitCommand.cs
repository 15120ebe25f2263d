namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :LLIM lower limit value of the enclosing measurement branch.
	/// </summary>
	public class LowerLimitCommand : RemoteValueParamCommand<double>
	{
		public LowerLimitCommand( IRemoteCommandBranch remoteCommandBranchParent )
			: base( remoteCommandBranchParent, "LLIM" )
		{
		}
	}
}
