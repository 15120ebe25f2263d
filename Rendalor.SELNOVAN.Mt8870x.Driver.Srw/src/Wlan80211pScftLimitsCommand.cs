/*
 * Sends the 5, 10 and 20 MHz upper limits in one command by overriding how the command string is
 * built.
 */
using System;
using System.Globalization;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
  internal class Wlan80211pScftLimitsCommand : RemoteValueParamCommand<Wlan80211pScftLimits>
  {
    internal Wlan80211pScftLimitsCommand (IRemoteCommandBranch remoteCommandParentBranch) :
                                          base (remoteCommandParentBranch, "SCFT:LIM")
    {
      //NOOP
    }

    /// <summary>
    /// Only the first element is used, and an empty array throws; invariant culture keeps dot
    /// decimals, so limits -26, -28.5 and -30 give ":" + CommandName + " -26,-28.5,-30".
    /// </summary>
    protected override string CreateCommandString (params Wlan80211pScftLimits[] parameters)
    {
      return String.Format (CultureInfo.InvariantCulture, 
                            ":{0} {1},{2},{3}", 
                            CommandName,
                            parameters[0].UpperLimit5MHz,
                            parameters[0].UpperLimit10MHz,
                            parameters[0].UpperLimit20MHz);
    }
  }
}
