namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :INF:SLOT? query under the SYST root: the mainframe slot of the module.
	/// </summary>
	internal class SlotQueryCommand : RemoteQueryCommand<int>
	{
		internal SlotQueryCommand( IRemoteCommandBranch remoteCommandParentBranch )
			: base( remoteCommandParentBranch, "INF:SLOT" )
		{
		}
	}
}
