/*
 * Sends the three carrier stability limits held in one value object as a single LIM setting.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
using System;
using System.Globalization;

using Rendalor.SELNOVAN.SRWireless.Common;

internal class BtCarrierStabilityLimitCommand : RemoteValueParamCommand<BtCarrierStabilityLimits>
{
	internal BtCarrierStabilityLimitCommand(IRemoteCommandBranch remoteCommandParentBranch)
	: base(remoteCommandParentBranch, "LIM") {}
	/// <summary>
	/// Only parameters[0] is read, and an empty array throws; with the name LIM and limits 25, 75
	/// and 10 the result is ":LIM 25,75,10", and invariant culture keeps a dot as the decimal
	/// separator.
	/// </summary>
	protected override String CreateCommandString(params BtCarrierStabilityLimits[] parameters)
	{
		return String.Format(CultureInfo.InvariantCulture, ":{0} {1},{2},{3}", base.CommandName, parameters[0].BlockFrequencyError, parameters[0].InitialFrequencyError, parameters[0].FrequencyError);
	}
}
}
