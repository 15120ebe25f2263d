/*
 * Reuses the OFDM advanced EVM result type for 802.11g and changes only which spectral flatness
 * limits apply. Both constructors pass their arguments straight to the base type.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.Mt8870x.Functions;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// Results for WLAN 802.11g EVM and spectral flatness
    /// </summary>
    public class Wlan80211gAdvancedEvmMeasurement : WlanOfdmAdvancedEvmMeasurement
    {
        #region Constructors
        internal Wlan80211gAdvancedEvmMeasurement()
            : base()
        {
        }

        /// <summary>
        /// Hands the instrument driver and capture segment to the base unchanged; this type keeps
        /// no state of its own.
        /// </summary>
        internal Wlan80211gAdvancedEvmMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
        }
        #endregion

        /// <summary>
        /// Spectral flatness limits for this measurement
        /// </summary>
        [DoNotDisplay]
        public override WlanOfdmEvmSpectralFlatnessLimits SpectralFlatnessLimits
        {
            // Builds no limit object here; each read returns whatever
            // Wlan80211gSpectralFlatnessLimits currently holds.
            get { return Wlan80211gSpectralFlatnessLimits; }
        }
    }
}
