/*
 * Sends a lower and an upper frequency range limit together as one LIM setting.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
using System;
using System.Globalization;

using Rendalor.SELNOVAN.SRWireless.Common;

internal class BtFrequencyRangeLimitsCommand : RemoteValueParamCommand<BtFrequencyRangeLimits>
{
	internal BtFrequencyRangeLimitsCommand(IRemoteCommandBranch remoteCommandParentBranch)
	: base(remoteCommandParentBranch, "LIM") {}
	/// <summary>
	/// Only parameters[0] is read; lower 2400 and upper 2500 give ":LIM 2400,2500", formatted with
	/// invariant culture.
	/// </summary>
	protected override String CreateCommandString(params BtFrequencyRangeLimits[] parameters)
	{
		return String.Format(CultureInfo.InvariantCulture, ":{0} {1},{2}", base.CommandName, parameters[0].LowerLimit, parameters[0].UpperLimit);
	}
}
}
