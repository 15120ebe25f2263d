/*
 * Keeps one capture segment's WLAN EVM constellation result and syncs whether that measurement is
 * enabled with the instrument's WLAN select configuration. ReadSettings copies the configured flag
 * into Enabled, and ApplySettings writes it back only when it has changed or an update is forced.
 * Derived classes fetch the result and store it through the protected setter.
 */
using System;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.Mt8870x.Functions;
using System.Xml.Serialization;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// The WLAN EVM measurement class.
    /// </summary>
    public class WlanEvmConstellationMeasurement : SegmentMeasurement
    {
        /// <summary>
        /// Kept out of serialization, and the property is XmlIgnore, so a saved measurement carries
        /// no constellation data.
        /// </summary>
        [NonSerialized]
        private WlanEvmConstellationBinary constellation;

        internal WlanEvmConstellationMeasurement()
        {
        }

        internal WlanEvmConstellationMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
        }

        /// <summary>
        /// Gets or sets the measurement result.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public WlanEvmConstellationBinary ConstellationResult
        {
            get
            {
                return constellation;
            }

            protected set
            {
                constellation = value;
                // Each assignment raises a change notification so anything bound to the result can
                // refresh.
                OnPropertyChanged(() => ConstellationResult);
            }
        }

        public override void ReadSettings()
        {
            Enabled = Mt8870xSrw.Config.SRWireless.Select.Wlan.EvmConstellation;
            // Cleared so a value just read from the configuration is not treated as a change and
            // written back by the next ApplySettings.
            EnabledChanged = false;
        }

        public override void ApplySettings(bool forceUpdate)
        {
            if (EnabledChanged || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Select.Wlan.EvmConstellation = Enabled;
            }
            // Cleared in both branches, so a later call writes only after Enabled changes again or
            // forceUpdate is true.
            EnabledChanged = false;
        }
    }
}
