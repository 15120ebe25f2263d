namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :PORT? query under the SYST:COMM:NET branch: the socket port of the instrument.
	/// </summary>
	internal class PortSettingQueryCommand : RemoteQueryCommand<int>
	{
		internal PortSettingQueryCommand( IRemoteCommandBranch remoteCommandParentBranch )
			: base( remoteCommandParentBranch, "PORT" )
		{
		}
	}
}
