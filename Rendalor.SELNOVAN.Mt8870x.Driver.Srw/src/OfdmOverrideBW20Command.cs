/*
 * Writes the 20 MHz OFDM auto-ID standard override as three standard codes, one for each frequency
 * range: below 1 GHz, 1 to 4 GHz inclusive, and above 4 GHz. The codes follow the command name,
 * separated by commas. Only the write string is overridden in this class.
 */
using System.Collections.Generic;
using System.Globalization;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class OfdmOverrideBW20Command : RemoteValueParamCommand<AutoIdOfdm20MHzStandardOverride>
    {
        /// <summary>
        /// Enum-to-device-code table that GetMappedStandard uses for all three frequency ranges.
        /// </summary>
        readonly Dictionary<WlanOfdmAutoId20MHzStandardOverride, string> standardMapping =
            new Dictionary<WlanOfdmAutoId20MHzStandardOverride, string>
            {
                {WlanOfdmAutoId20MHzStandardOverride.auto, "AUTO"},
                {WlanOfdmAutoId20MHzStandardOverride.wlan80211a, "WLA"},
                {WlanOfdmAutoId20MHzStandardOverride.wlan80211g, "WLG"},
                {WlanOfdmAutoId20MHzStandardOverride.wlan80211p, "WLP"}
            };

        internal OfdmOverrideBW20Command(IRemoteCommandBranch remoteCommandParentBranch) 
            : base(remoteCommandParentBranch, "OFDM:OVER:BW20")
        {
        }

        protected override string CreateCommandString(params AutoIdOfdm20MHzStandardOverride[] parameters)
        {
            // Only parameters[0] is read, so any extra values are ignored. For example, a, auto, g
            // for the three ranges gives ":" + CommandName + " WLA,AUTO,WLG".
            return string.Format(CultureInfo.InvariantCulture, ":{0} {1},{2},{3}",
                CommandName, GetMappedStandard(parameters[0].FrequencyLessThan1GHz), 
                GetMappedStandard(parameters[0].FrequencyBetween1GHzAnd4GHzInclusive),
                GetMappedStandard(parameters[0].FrequencyGreaterThan4GHz)
                );
        }

        /// <summary>
        /// Converts one standard into its device code through standardMapping.
        /// </summary>
        private string GetMappedStandard(WlanOfdmAutoId20MHzStandardOverride standard)
        {
            string mappedStandard = "AUTO";
            standardMapping.TryGetValue(standard, out mappedStandard);
            return mappedStandard;
        }
    }
}
