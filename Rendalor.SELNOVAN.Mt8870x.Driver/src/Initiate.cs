namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the INIT root of the remote command tree, starting a measurement. The driver of each application
	/// derives from it to add that application's commands.
	/// </summary>
	public class Initiate : RemoteCommandRoot
	{
		protected internal Initiate( visa32cs.visa32 session )
			: base( session, "INIT" )
		{
		}
	}
}
