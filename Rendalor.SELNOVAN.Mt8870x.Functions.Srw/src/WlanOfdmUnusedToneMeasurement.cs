/*
 * Fetches OFDM EVM numeric results for one capture segment and keeps two on/off states,
 * unused-tone error and its profile, in MeasurementStates. Both constructors register those two
 * states, so the properties that index MeasurementStates by name can be used right after
 * construction. ReadSummaryResults and ReadPacketResult each replace EvmResult, and every
 * replacement raises a property-change notification. ReadSettings ties both states to the overall
 * Enabled flag before the base read, then clears the changed markers.
 */
using System;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class WlanOfdmUnusedToneMeasurement : SegmentMeasurement
    {
        public const int ImbalanceExtensionCode = 1;
        /// <summary>
        /// These strings are the keys into MeasurementStates; AddMeasurementStates and both state
        /// properties must use the same names or the lookups will not match.
        /// </summary>
        private const string UnusedToneErrorStateName = "UnusedToneError";
        private const string UnusedToneErrorProfileStateName = "UnusedToneErrorProfile";

        // Limits only settings

        [field: NonSerialized]
        protected ConfigLimitsStd evmLimitsConfigStd;

        [field: NonSerialized]
        protected ConfigLimitsStd evmLimitsLessConfigStd;

        [field: NonSerialized]
        protected ConfigLimitsStd evmLimitsLargerConfigStd;

        [field: NonSerialized]
        protected ConfigLimitsStd tcftLimitsConfigStd;

        [field: NonSerialized]
        protected ConfigLimitsStd tcftLimitsLessConfigStd;

        [field: NonSerialized]
        protected ConfigLimitsStd tcftLimitsLargerConfigStd;

        [field: NonSerialized]
        protected ConfigLimitsStd scftLimitsConfigStd;

        [field: NonSerialized]
        protected ConfigLimitsStd scftLimitsLessConfigStd;

        [field: NonSerialized]
        protected ConfigLimitsStd scftLimitsLargerConfigStd;

        [field: NonSerialized]
        protected ConfigLimitsStd tcflLimitsConfigStd;

        [field: NonSerialized]
        protected ConfigLimitsStd tcflLimitsLessConfigStd;

        [field: NonSerialized]
        protected ConfigLimitsStd tcflLimitsLargerConfigStd;

        /// <summary>
        /// Not serialized and hidden from XML, so a saved measurement holds no result until one of
        /// the Read methods fetches it again.
        /// </summary>
        [field: NonSerialized]
        private WlanOfdmEvmResult evmResult;

        internal WlanOfdmUnusedToneMeasurement()
        {
            ResetSettingsChangedFlags();
            SetDefaultValues();
            // Must run before either state property is read or set, because both properties look
            // their state up by name.
            AddMeasurementStates();
        }

        /// <summary>
        /// WlanOfdmUnusedToneMeasurement 
        /// Create with Mt8870xSrw and Segment
        /// </summary>
        /// <param name="mt8870xSrw"></param>
        /// <param name="segment"></param>
        internal WlanOfdmUnusedToneMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            ResetSettingsChangedFlags();
            SetDefaultValues();
            AddMeasurementStates();
        }

        #region Properties

        [DoNotDisplay]
        public bool UnusedToneErrorEnabled
        {
            get { return MeasurementStates[UnusedToneErrorStateName]; }
            set { MeasurementStates[UnusedToneErrorStateName] = value; }
        }

        [DoNotDisplay]
        public bool UnusedToneErrorProfileEnabled
        {
            get { return MeasurementStates[UnusedToneErrorProfileStateName]; }
            set { MeasurementStates[UnusedToneErrorProfileStateName] = value; }
        }

        [DoNotDisplay]
        [XmlIgnore]
        public WlanOfdmEvmResult EvmResult
        {
            get { return evmResult; }
            private set
            {
                evmResult = value;
                // Each fetch assigns through this setter, so listeners hear about every new
                // result, even one equal to the last.
                OnPropertyChanged(() => EvmResult);
            }
        }

        [DoNotDisplay]
        public virtual MeasurementLimit UnusedToneErrorLimit
        {
            // The base returns null for both limits; derived classes can override to supply one.
            get { return null; }
        }

        [DoNotDisplay]
        public virtual MeasurementLimit UnusedToneErrorProfileLimit
        {
            get { return null; }
        }

        #endregion

        public override void ReadSummaryResults()
        {
            int segmentNumber = Segment.SegmentNumber;
            // Summary and per-packet reads pass the same statistics mode, so both kinds of result
            // come from matching fetch settings.
            int statisticsMode = 1;
            EvmResult = Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.Ofdm.EvmNumeric(segmentNumber, statisticsMode);
        }

        public override void ReadPacketResult(int packetIndex)
        {
            int segmentNumber = Segment.SegmentNumber;
            int statisticsMode = 1;
            // The result for this single packet overwrites whatever summary result EvmResult held
            // before.
            EvmResult = Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.Ofdm.EvmNumeric(segmentNumber, packetIndex, statisticsMode);
        }

        public override void ReadSettings()
        {
            var settings = Mt8870xSrw.Config.SRWireless.WlanOfdmEvm;
            // Both states simply mirror Enabled, so a settings read turns them on or off together
            // and never separately.
            UnusedToneErrorEnabled = Enabled;
            UnusedToneErrorProfileEnabled = Enabled;

            base.ReadSettings();
            // Cleared after the base read so that a settings read leaves the measurement marked as
            // unchanged.
            EnabledChanged = false;
            ResetSettingsChangedFlags();
        }

        public override void ApplySettings(bool forceUpdate)
        {
        }

        private void ResetSettingsChangedFlags()
        {
            // Flags are not currently used.
        }

        private void SetDefaultValues()
        {

        }

        private void AddMeasurementStates()
        {
            // Add takes only the name; the state properties depend on these two entries existing.
            MeasurementStates.Add(UnusedToneErrorStateName);
            MeasurementStates.Add(UnusedToneErrorProfileStateName);
        }
    }
}
