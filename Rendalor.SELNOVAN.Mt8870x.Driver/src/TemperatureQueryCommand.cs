namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :TEMP? query under the :CALC:CAL branch of the command tree.
	/// </summary>
	internal class TemperatureQueryCommand : RemoteQueryCommand<double>
	{
		internal TemperatureQueryCommand( IRemoteCommandBranch remoteCommandParentBranch )
			: base( remoteCommandParentBranch, "TEMP" )
		{
		}
	}
}
