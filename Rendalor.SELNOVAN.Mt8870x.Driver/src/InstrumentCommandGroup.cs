using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the INST root of the remote command tree: the application that runs on the
	/// module. Binary data blocks are also written through this root.
	/// </summary>
	public class InstrumentCommandGroup : RemoteCommandRoot
	{
		public ApplicationType Application
		{
			get { return applicationCommand.GetValue(); }
			set { applicationCommand.SetValue( value ); }
		}

		internal InstrumentCommandGroup( visa32cs.visa32 session )
			: base( session, "INST" )
		{
			applicationCommand = new ApplicationCommand( this );
		}

		private ApplicationCommand applicationCommand;
	}
}
