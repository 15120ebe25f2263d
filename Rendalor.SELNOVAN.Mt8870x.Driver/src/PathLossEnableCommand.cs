/*
 * Registers the three switch tokens against PathLossEnableMode values through AddEnumMapping,
 * once, when the command is built under its parent branch with "EXTL:TABL:SWIT".
 */
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :EXTL:TABL:SWIT command under the ROUT root.
	/// </summary>
	internal class PathLossEnableCommand : RemoteEnumParamCommand<PathLossEnableMode>
	{
		internal PathLossEnableCommand( IRemoteCommandBranch remoteCommandParentBranch )
			: base( remoteCommandParentBranch, "EXTL:TABL:SWIT" )
		{
			AddEnumMapping( "COMMON", PathLossEnableMode.Common );
			AddEnumMapping( "ON", PathLossEnableMode.On );
			AddEnumMapping( "OFF", PathLossEnableMode.Off );
		}
	}
}
