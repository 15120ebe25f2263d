namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the ABOR root of the remote command tree, aborting a measurement. The driver of each application
	/// derives from it to add that application's commands.
	/// </summary>
	public class Abort : RemoteCommandRoot
	{
		protected internal Abort( visa32cs.visa32 session )
			: base( session, "ABOR" )
		{
		}
	}
}
