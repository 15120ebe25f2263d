using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :PORT:CONN:DIR command under the ROUT root: the input port, then the output
	/// port or ports.
	/// </summary>
	internal class PortConfigurationCommand : RemoteValueParamCommand<PortConfiguration>
	{
		internal PortConfigurationCommand( IRemoteCommandBranch remoteCommandParentBranch )
			: base( remoteCommandParentBranch, "PORT:CONN:DIR" )
		{
		}
	}
}
