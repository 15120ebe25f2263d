/*
 * Ties the "DRAT" remote command, which sets the 802.11p data rate, to the
 * Wlan80211pBandwidthDataRate enum. The constructor registers 24 token and enum pairs through
 * AddEnumMapping, eight for each of the 5, 10 and 20 MHz channel widths, so each rate is keyed by
 * its width as well as its speed.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    /// <summary>
    /// Remote command to set the 802.11p data rate.
    /// Command :
    /// "DRAT {5MHZ_1M5BPS | 5MHZ_2M25BPS | 5MHZ_3MBPS | 5MHZ_4M5BPS | 5MHZ_6MBPS | 5MHZ_9MBPS | 5MHZ_12MBPS | 5MHZ_13M5BPS | 
    ///      10MHZ_3MBPS | 10MHZ_4M5BPS | 10MHZ_6MBPS | 10MHZ_9MBPS | 10MHZ_12MBPS | 10MHZ_18MBPS | 10MHZ_24MBPS | 10MHZ_27MBPS | 
    ///      20MHZ_6MBPS | 20MHZ_9MBPS | 20MHZ_12MBPS | 20MHZ_18MBPS | 20MHZ_24MBPS | 20MHZ_36MBPS | 20MHZ_48MBPS | 20MHZ_54MBPS }"
    /// </summary>
    internal class Wlan80211pDataRateCommand : RemoteEnumParamCommand<Wlan80211pBandwidthDataRate>
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="Wlan80211pDataRateCommand" /> class.
        /// </summary>
        /// <param name="remoteCommandParentBranch">The parent remote command branch.</param>
        internal Wlan80211pDataRateCommand(IRemoteCommandBranch remoteCommandParentBranch)
            : base(remoteCommandParentBranch, "DRAT")
        {
            // Each token is the channel width, an underscore, then the rate with M in place of the
            // decimal point: "5MHZ_1M5BPS" pairs with FiveMHzOnePointFiveMbps (1.5 Mbps) and
            // "5MHZ_2M25BPS" with 2.25 Mbps. Tokens must stay exactly as written, matching the
            // DRAT argument list in the class comment.
            this.AddEnumMapping("5MHZ_1M5BPS", Wlan80211pBandwidthDataRate.FiveMHzOnePointFiveMbps);
            this.AddEnumMapping("5MHZ_2M25BPS", Wlan80211pBandwidthDataRate.FiveMHzTwoPointTwoFiveMbps);
            this.AddEnumMapping("5MHZ_3MBPS", Wlan80211pBandwidthDataRate.FiveMHzThreeMbps);
            this.AddEnumMapping("5MHZ_4M5BPS", Wlan80211pBandwidthDataRate.FiveMHzFourPointFiveMbps);
            this.AddEnumMapping("5MHZ_6MBPS", Wlan80211pBandwidthDataRate.FiveMHzSixMbps);
            this.AddEnumMapping("5MHZ_9MBPS", Wlan80211pBandwidthDataRate.FiveMHzNineMbps);
            this.AddEnumMapping("5MHZ_12MBPS", Wlan80211pBandwidthDataRate.FiveMHzTwelveMbps);
            this.AddEnumMapping("5MHZ_13M5BPS", Wlan80211pBandwidthDataRate.FiveMHzThirteenPointFiveMbps);
            // The 10 MHz rates are the 5 MHz rates doubled in the same order, running from 3 to 27
            // Mbps against 1.5 to 13.5 Mbps.
            this.AddEnumMapping("10MHZ_3MBPS", Wlan80211pBandwidthDataRate.TenMHzThreeMbps);
            this.AddEnumMapping("10MHZ_4M5BPS", Wlan80211pBandwidthDataRate.TenMHzFourPointFiveMbps);
            this.AddEnumMapping("10MHZ_6MBPS", Wlan80211pBandwidthDataRate.TenMHzSixMbps);
            this.AddEnumMapping("10MHZ_9MBPS", Wlan80211pBandwidthDataRate.TenMHzNineMbps);
            this.AddEnumMapping("10MHZ_12MBPS", Wlan80211pBandwidthDataRate.TenMHzTwelveMbps);
            this.AddEnumMapping("10MHZ_18MBPS", Wlan80211pBandwidthDataRate.TenMHzEighteenMbps);
            this.AddEnumMapping("10MHZ_24MBPS", Wlan80211pBandwidthDataRate.TenMHzTwentyFourMbps);
            this.AddEnumMapping("10MHZ_27MBPS", Wlan80211pBandwidthDataRate.TenMHzTwentySevenMbps);
            // The 20 MHz group doubles the 10 MHz rates again, from 6 to 54 Mbps. Adding a rate
            // means one new enum member and one new pair here, with a token that matches the DRAT
            // list in the class comment.
            this.AddEnumMapping("20MHZ_6MBPS", Wlan80211pBandwidthDataRate.TwentyMHzSixMbps);
            this.AddEnumMapping("20MHZ_9MBPS", Wlan80211pBandwidthDataRate.TwentyMHzNineMbps);
            this.AddEnumMapping("20MHZ_12MBPS", Wlan80211pBandwidthDataRate.TwentyMHzTwelveMbps);
            this.AddEnumMapping("20MHZ_18MBPS", Wlan80211pBandwidthDataRate.TwentyMHzEighteenMbps);
            this.AddEnumMapping("20MHZ_24MBPS", Wlan80211pBandwidthDataRate.TwentyMHzTwentyFourMbps);
            this.AddEnumMapping("20MHZ_36MBPS", Wlan80211pBandwidthDataRate.TwentyMHzThirtySixMbps);
            this.AddEnumMapping("20MHZ_48MBPS", Wlan80211pBandwidthDataRate.TwentyMHzFortyEightMbps);
            this.AddEnumMapping("20MHZ_54MBPS", Wlan80211pBandwidthDataRate.TwentyMHzFiftyFourMbps);
        }
    }
}
