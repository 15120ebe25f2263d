namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :STAR command with its temperature change argument, under the :BAND
	/// calibration branch.
	/// </summary>
	internal class StartTemperatureCommand : RemoteValueParamCommand<double>
	{
		internal StartTemperatureCommand( IRemoteCommandBranch remoteCommandParentBranch )
			: base( remoteCommandParentBranch, "STAR" )
		{
		}
	}
}
