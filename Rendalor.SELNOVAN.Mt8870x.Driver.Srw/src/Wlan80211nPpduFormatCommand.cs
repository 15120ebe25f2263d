using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// Partial implementation of proxy for PPDU Format of a signal.
    /// </summary>
    internal class Wlan80211nPpduFormatCommand : RemoteEnumParamCommand<Wlan80211nPpduFormat>
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="remoteCommandParentBranch"></param>
        internal Wlan80211nPpduFormatCommand(IRemoteCommandBranch remoteCommandParentBranch) 
            : base(remoteCommandParentBranch, "PFOR")
        {
            // Maps the instrument tokens to enum values so responses and settings can be converted
            // in both directions.
            this.AddEnumMapping("GREENFIELD", Wlan80211nPpduFormat.HtGreenfield);
            this.AddEnumMapping("MIXED", Wlan80211nPpduFormat.HtMixed);
        }
    }
}
