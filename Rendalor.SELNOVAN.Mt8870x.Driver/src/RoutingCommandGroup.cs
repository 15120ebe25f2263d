using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the ROUT root of the remote command tree: test ports and path loss switching.
	/// </summary>
	public class RoutingCommandGroup : RemoteCommandRoot
	{
		public PathLossEnableMode PathLossEnable
		{
			get { return pathLossEnableCommand.GetValue(); }
			set { pathLossEnableCommand.SetValue( value ); }
		}

		public PortConfiguration PortConfiguration
		{
			get { return portConfigurationCommand.GetValue(); }
			set { portConfigurationCommand.SetValue( value ); }
		}

		internal RoutingCommandGroup( visa32cs.visa32 session )
			: base( session, "ROUT" )
		{
			pathLossEnableCommand = new PathLossEnableCommand( this );
			portConfigurationCommand = new PortConfigurationCommand( this );
		}

		private PathLossEnableCommand pathLossEnableCommand;
		private PortConfigurationCommand portConfigurationCommand;
	}
}
