using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :VAL? (legacy pairs) and :VAL:ALL? (single ports) queries of one path loss
	/// table entry under the CALC:EXTL:TABL root.
	/// </summary>
	internal class EntryQueryCommand : RemoteQueryCommand<PathLossTableEntry>
	{
		internal EntryQueryCommand( IRemoteCommandBranch remoteCommandParentBranch, string commandName )
			: base( remoteCommandParentBranch, commandName )
		{
		}
	}
}
