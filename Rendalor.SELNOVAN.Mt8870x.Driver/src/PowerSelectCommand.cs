namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Selects the :POW measurement of the enclosing select branch on or off.
	/// </summary>
	public class PowerSelectCommand : RemoteBoolParamCommand
	{
		public PowerSelectCommand( IRemoteCommandBranch remoteCommandBranchParent )
			: base( remoteCommandBranchParent, "POW" )
		{
		}
	}
}
