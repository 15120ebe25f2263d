namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// An on/off parameter command: written as ON or OFF, read back as 1/0 or ON/OFF.
	/// </summary>
	public abstract class RemoteBoolParamCommand : RemoteEnumParamCommand<bool>
	{
		protected RemoteBoolParamCommand( IRemoteCommandBranch remoteCommandBranch, string commandName )
			: base( remoteCommandBranch, commandName )
		{
			AddEnumMapping( "ON", true );
			AddEnumMapping( "OFF", false );
			AddEnumMapping( "1", true );
			AddEnumMapping( "0", false );
		}
	}
}
