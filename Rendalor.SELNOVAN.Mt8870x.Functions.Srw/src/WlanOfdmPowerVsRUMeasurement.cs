/*
 * Segment measurement that exposes the OFDM power-versus-RU result for its capture segment. Its
 * enabled state is kept in the base class's MeasurementStates under a single named entry, which
 * both constructors register. ReadSettings copies Enabled into that entry. Results come from the
 * driver either as a summary or for one packet, always with PowerVsRUExtensionCode, and are
 * published through a notifying property. ApplySettings sends nothing to the instrument.
 */
using System;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// Measurement for WLAN OFDM Power Vs RU.
    /// </summary>
    public class WlanOfdmPowerVsRUMeasurement : SegmentMeasurement
    {
        #region constants

        /// <summary>
        /// The extension code used to identify the PowerVsRU constant.
        /// </summary>
        public const int PowerVsRUExtensionCode = 0;

        /// <summary>
        /// Key of the only MeasurementStates entry this class adds; PowerVsRUEnabled reads and
        /// writes through it.
        /// </summary>
        private const string PowerVsRUStateName = "Power v RU";

        #endregion constants

        #region attributes

        /// <summary>
        /// Fetched data is not serialized; it is refilled by ReadSummaryResults or
        /// ReadPacketResult.
        /// </summary>
        [NonSerialized]
        private WlanOfdmPowerRUResult powerVsRUResult;

        #endregion attributes

        #region constructors

        /// <summary>
        /// Both constructors run the same three setup steps in the same order, so the state entry
        /// exists whichever one is used.
        /// </summary>
        internal WlanOfdmPowerVsRUMeasurement()
        {
            ResetSettingsChangedFlags();
            SetDefaultValues();
            AddMeasurementStates();
        }

        internal WlanOfdmPowerVsRUMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            ResetSettingsChangedFlags();
            SetDefaultValues();
            AddMeasurementStates();
        }

        #endregion constructors

        #region parameters

        /// <summary>
        /// Gets or sets PowerVsRU measurement enabled state.
        /// </summary>
        [DoNotDisplay]
        public bool PowerVsRUEnabled
        {
            get
            {
                // Indexes the base MeasurementStates by the constant name registered in
                // AddMeasurementStates.
                return MeasurementStates[PowerVsRUStateName];
            }

            set
            {
                MeasurementStates[PowerVsRUStateName] = value;
            }
        }

        #endregion parameters

        #region results

        /// <summary>
        /// Gets PowerVsRU result
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public WlanOfdmPowerRUResult PowerVsRUResult
        {
            get
            {
                return powerVsRUResult;
            }

            private set
            {
                powerVsRUResult = value;
                // Raises PropertyChanged on every assignment, even an identical or null result, so
                // views refresh after each fetch.
                OnPropertyChanged(() => PowerVsRUResult);
            }
        }

        /// <inheritdoc/>
        public override void ReadSummaryResults()
        {
            int segmentNumber = Segment.SegmentNumber;
            int extensionCode = PowerVsRUExtensionCode;

            // The summary fetch takes the segment number and extension code; the packet variant
            // adds packetIndex between them.
            PowerVsRUResult = Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.Ofdm.Power.PowerVsRUNumeric(segmentNumber, extensionCode);
        }

        /// <inheritdoc/>
        public override void ReadPacketResult(int packetIndex)
        {
            int segmentNumber = Segment.SegmentNumber;
            int extensionCode = PowerVsRUExtensionCode;

            PowerVsRUResult = Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.Ofdm.Power.PowerVsRUNumeric(segmentNumber, packetIndex, extensionCode);
        }

        #endregion results

        #region overrides

        /// <inheritdoc/>
        public override void ReadSettings()
        {
            // Enabled is copied into the state entry before the base reads settings.
            // EnabledChanged and the local flags are then cleared, so a plain read is not left
            // marked as a pending change.
            PowerVsRUEnabled = Enabled;

            base.ReadSettings();

            EnabledChanged = false;
            ResetSettingsChangedFlags();
        }

        /// <inheritdoc/>
        public override void ApplySettings(bool forceUpdate)
        {
            // ApplySettings not needed in this class
        }

        #endregion overrides

        /// <summary>
        /// Empty, because this measurement has no settings of its own with change flags.
        /// </summary>
        private void ResetSettingsChangedFlags()
        {
            // no setting to be changed
        }

        private void SetDefaultValues()
        {
        }

        private void AddMeasurementStates()
        {
            // Adds the entry once per instance; both constructors call this.
            MeasurementStates.Add(PowerVsRUStateName);
        }
    }
}
