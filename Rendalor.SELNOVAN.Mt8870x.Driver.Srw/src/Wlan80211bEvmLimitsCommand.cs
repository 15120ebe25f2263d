using System;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class Wlan80211bEvmLimitsCommand
        : RemoteValueParamCommand<Wlan80211bEvmLimits>
    {
        internal Wlan80211bEvmLimitsCommand(IRemoteCommandBranch remoteCommandParentBranch)
            : base(remoteCommandParentBranch, "EVM:ULIM")
        {}

        protected override string CreateCommandString(params Wlan80211bEvmLimits[] parameters)
        {
            // Only the first element is used; an empty array throws IndexOutOfRangeException.
            // Values go in order 1, 2, 5.5, 11 Mbps, formatted with the invariant culture, e.g.
            // ":EVM:ULIM 30,30,25,20".
            return String.Format(System.Globalization.CultureInfo.InvariantCulture, ":{0} {1},{2},{3},{4}", CommandName,
                parameters[0].UpperLimit1Mbps,
                parameters[0].UpperLimit2Mbps,
                parameters[0].UpperLimit5pt5Mbps,
                parameters[0].UpperLimit11Mbps);
        }
    }
}
