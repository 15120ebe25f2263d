namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :SETT command under the CALC:EXTL:TABL root: the number of the table in use.
	/// </summary>
	internal class SelectedTableCommand : RemoteValueParamCommand<int>
	{
		internal SelectedTableCommand( IRemoteCommandBranch remoteCommandParentBranch )
			: base( remoteCommandParentBranch, "SETT" )
		{
		}
	}
}
