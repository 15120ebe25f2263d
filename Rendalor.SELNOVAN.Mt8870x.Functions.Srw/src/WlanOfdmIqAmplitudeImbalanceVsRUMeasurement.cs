using System;
using System.Linq.Expressions;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary> Holds and controls all IQ amplitude imbalance vs RU data and settings
    /// Represents the Settings UI card. 
    /// </summary>
    public class WlanOfdmIqAmplitudeImbalanceVsRUMeasurement : SegmentMeasurement
    {

        #region Constants & Private Members

        public const int AmplitudeVsRUExtensionCode = 0;

        /// <summary>
        /// This string is the key into MeasurementStates; the indexer and AddMeasurementStates must
        /// use the same text.
        /// </summary>
        private const string AmplitudeVsRUStateName = "IQ Amplitude Imalance v RU";

        // The device data members
        [NonSerialized] private WlanOfdmIqImbalanceRUResult amplitudeVsRUResult = null;

        #endregion Constants & Private Members

        #region Form segment-specific instantiation
        // Default constructor, required for serialization
        internal WlanOfdmIqAmplitudeImbalanceVsRUMeasurement() 
        {
            // The serialization constructor still registers the measurement state, so
            // AmplitudeVsRUEnabled can be read before any device is attached.
            ResetSettingsChangedFlags();
            SetDefaultValues();
            AddMeasurementStates();
        }

        // Preferred constructor
        internal WlanOfdmIqAmplitudeImbalanceVsRUMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            // Default settings for this segment only, no device communication
            ResetSettingsChangedFlags();
            SetDefaultValues();
            AddMeasurementStates();
        }

        #endregion Form segment-specific instantiation

        #region Device Data Members

        #region Settings

        [DoNotDisplay]
        public bool AmplitudeVsRUEnabled 
        { 
            // Indexing by name depends on AddMeasurementStates having added this state first,
            // which both constructors do.
            get { return MeasurementStates[AmplitudeVsRUStateName]; }
            set { MeasurementStates[AmplitudeVsRUStateName] = value; }
        }

        #endregion Settings

        #region Results
        [XmlIgnore]
        [DoNotDisplay]
        public WlanOfdmIqImbalanceRUResult AmplitudeVsRUResult
        {
            get { return amplitudeVsRUResult; }
            private set
            {
                amplitudeVsRUResult = value;
                OnPropertyChanged(() => AmplitudeVsRUResult);
            }
        }

        #endregion Results
        #endregion Device Data Members

        #region SegmentMeasurement Overrides

        /// <summary>
        /// Read this card's results from the device
        /// </summary>
        public override void ReadSummaryResults()
        {
            int segmentIndex = Segment.SegmentNumber;   // Fetch.Summary paramaters must be 1-based
            // Extension code 0 is passed to both the summary and per-packet fetch.
            int extensionCode = AmplitudeVsRUExtensionCode; // No muli-instrument use for this card.

            AmplitudeVsRUResult = Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.Ofdm.Iqim.IqImalanceRUNumeric(segmentIndex, extensionCode);
        }

        /// <summary>
        /// Read this card's results from the device
        /// </summary>
        public override void ReadPacketResult(int packetIndex)
        {
            int segmentIndex = Segment.SegmentNumber;   // Fetch.PacketResults paramaters must be 1-based
            int extensionCode = AmplitudeVsRUExtensionCode; // No muli-instrument use for this card.

            AmplitudeVsRUResult = Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.Ofdm.Iqim.IqImalanceRUNumeric(segmentIndex, packetIndex, extensionCode);
        }

        /// <summary>
        /// Read and store this card's Settings from the device
        /// </summary>
        public override void ReadSettings()
        {
            // Read Segment on/off status 
            AmplitudeVsRUEnabled = Enabled;

            base.ReadSettings();

            // Clear the EnabledChanged flag set in the Read base method
            EnabledChanged = false;

            // This card does not have limits.

            // Clear all the other changed flags that were set in the base method
            ResetSettingsChangedFlags();
        }

        /// <summary>
        /// Apply this card's Settings to the device
        /// </summary>
        /// <param name="forceUpdate">true to apply all settings</param>
        public override void ApplySettings(bool forceUpdate)
        {
            // Most of the settings are pushed out when the measurement is started.
            // The remainder are accessible via the Segment Editor.
        }


        #endregion SegmentMeasurement Overrides

        #region Private Methods

        private void ResetSettingsChangedFlags()
        {
            // This card does not have any individual settings changed flags.
            // Instead it relies on the EnabledChanged flag set in the base class.
         }

        private void SetDefaultValues()
        {
        }

        private void AddMeasurementStates()
        {
            // There is only one measurement state: IQ Amplitude 
            MeasurementStates.Add(AmplitudeVsRUStateName);
        }

        #endregion Private Methods
    }
}
