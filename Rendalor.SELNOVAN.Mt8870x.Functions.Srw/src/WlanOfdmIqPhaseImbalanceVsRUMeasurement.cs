/*
 * Measurement that exposes IQ phase imbalance versus RU for one segment. Both constructors
 * register a single measurement state, whose on/off value PhaseVsRUEnabled reads and writes, and
 * ReadSettings copies Enabled into that state before the base read. ReadSummaryResults and
 * ReadPacketResult fetch the result for the owning segment number with extension code 0, either
 * for the summary or for one packet index. They store it in PhaseVsRUResult, which raises a change
 * notification. ApplySettings writes nothing to the instrument.
 */
using System;
using System.Linq.Expressions;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class WlanOfdmIqPhaseImbalanceVsRUMeasurement : SegmentMeasurement
    {
        #region Constants
        /// <summary>
        /// Passed as the extension-code argument of both fetch calls.
        /// </summary>
        public const int PhaseVsRUExtensionCode = 0;
        #endregion

        #region Constant Strings
        private const string PhaseVsRUStateName = "IQ Phase Imbalance v RU";
        #endregion

        #region Results

        /// <summary>
        /// The field is marked NonSerialized and its property XmlIgnore, so the fetched result is
        /// excluded from serialization.
        /// </summary>
        [NonSerialized]
        private WlanOfdmIqImbalanceRUResult phaseVsRUResult;

        #endregion

        #region Constructors
        internal WlanOfdmIqPhaseImbalanceVsRUMeasurement()
        {
            ResetSettingsChangedFlags();
            SetDefaultValues();
            AddMeasurementStates();
        }
        internal WlanOfdmIqPhaseImbalanceVsRUMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            ResetSettingsChangedFlags();
            SetDefaultValues();
            AddMeasurementStates();
        }
        #endregion

        #region Properties

        [DoNotDisplay]
        public Boolean PhaseVsRUEnabled
        {
            get
            {
                // Indexes MeasurementStates by the name registered in AddMeasurementStates, so
                // that registration in the constructors must come before any get or set.
                return MeasurementStates[PhaseVsRUStateName];
            }
            set
            {
                MeasurementStates[PhaseVsRUStateName] = value;
            }
        }

        [DoNotDisplay, XmlIgnore]
        public WlanOfdmIqImbalanceRUResult PhaseVsRUResult
        {
            get { return phaseVsRUResult; }
            private set
            {
                phaseVsRUResult = value;
                OnPropertyChanged(() => PhaseVsRUResult);
            }
        }

        #endregion

        #region Methods
        public override void ReadSummaryResults()
        {
            // Each fetch replaces any earlier result and notifies listeners through the private
            // property setter.
            Int32 segmentstatus = Segment.SegmentNumber;
            Int32 extCode = PhaseVsRUExtensionCode;
            PhaseVsRUResult = Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.Ofdm.Iqim.IqImalanceRUNumeric(segmentstatus, extCode);
        }

        public override void ReadPacketResult(Int32 packetIndex)
        {
            Int32 segmentstatus = Segment.SegmentNumber;
            Int32 extCode = PhaseVsRUExtensionCode;
            PhaseVsRUResult = Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.Ofdm.Iqim.IqImalanceRUNumeric(segmentstatus, packetIndex, extCode);
        }

        /// <summary>
        /// Reads the Measurement status and limits. DOES NOT read the parent segment settings
        /// or the measurement results.
        /// </summary>
        public override void ReadSettings()
        {
            // Enabled is copied into the state before base.ReadSettings runs; afterwards
            // EnabledChanged and the flags are cleared, so the read itself does not count as a
            // change.
            this.PhaseVsRUEnabled = this.Enabled;

            base.ReadSettings();

            this.EnabledChanged = false;
            ResetSettingsChangedFlags();
        }

        /// <summary>
        /// Apply the settings in this CaptureMeasurement to the test equipment. DOES NOT 
        /// apply the settings in the parent segment.
        /// </summary>
        public override void ApplySettings(bool forceUpdate)
        {
        }

        private void ResetSettingsChangedFlags()
        {
        }

        private void SetDefaultValues()
        {
        }

        /// <summary>
        /// Registers the single state name; each constructor calls this once.
        /// </summary>
        private void AddMeasurementStates()
        {
            MeasurementStates.Add(PhaseVsRUStateName);
        }

        #endregion
    }
}
