/*
 * Gives 802.11ax its own unused-tone measurement type by subclassing the OFDM one without adding
 * members.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
 {
    /* 802.11ax variant of the existing WlanOFDM unused tone measurement.
    */
    public class Wlan80211axAdvancedUnusedToneMeasurement : WlanOfdmAdvancedUnusedToneMeasurement
    {
        internal Wlan80211axAdvancedUnusedToneMeasurement() : base( )
        {
        }

        /// <summary>
        /// Passes the instrument and capture segment straight to the base constructor, which does
        /// all the setup.
        /// </summary>
        internal Wlan80211axAdvancedUnusedToneMeasurement( Mt8870xSrw mt8870xSrw, CaptureSegment segment )  : base( mt8870xSrw, segment )
        {
        }
    }
}
