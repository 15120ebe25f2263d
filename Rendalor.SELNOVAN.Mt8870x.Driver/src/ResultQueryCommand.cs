using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.Mt8870x.Driver
{
	/// <summary>
	/// Represents the :RES? query under the :BAND and :FULL calibration branches. The instrument
	/// answers with the number of the CalibrationResult.
	/// </summary>
	internal class ResultQueryCommand : RemoteValueParamCommand<CalibrationResult>
	{
		internal ResultQueryCommand( IRemoteCommandBranch remoteCommandParentBranch )
			: base( remoteCommandParentBranch, "RES" )
		{
		}
	}
}
