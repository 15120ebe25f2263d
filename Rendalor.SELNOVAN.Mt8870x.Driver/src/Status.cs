namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the STAT root of the remote command tree, the status registers. The driver of each application
	/// derives from it to add that application's commands.
	/// </summary>
	public class Status : RemoteCommandRoot
	{
		protected internal Status( visa32cs.visa32 session )
			: base( session, "STAT" )
		{
		}
	}
}
