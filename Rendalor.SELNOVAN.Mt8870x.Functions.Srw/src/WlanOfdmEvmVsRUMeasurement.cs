using System;
using System.Linq;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.UI;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using System.Linq.Expressions;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// Fetches EVM per resource unit results for a segment, both summary and per packet; it has no
    /// instrument settings of its own to write.
    /// </summary>
    public class WlanOfdmEvmVsRUMeasurement : SegmentMeasurement
    {
        /// <summary>
        /// 802.11ax RU Summary Results are only available for the extension code of zero
        /// </summary>
        public const Int32 EvmVsRUExtensionCode = 0;

        /// <summary>
        /// Evm vs RU state name
        /// </summary>
        private const string EvmVsRUStateName = "EVM v RU";

        /// <summary>
        /// NonSerialized only affects field serialization. Both result fields are runtime fetch
        /// data.
        /// </summary>
        [NonSerialized]
        private WlanOfdmEvmRUResult evmVsRUWork;

        [NonSerialized]
        private WlanOfdmEvmRUResult evmVsRUResult;


        /// <summary>
        /// Constructor
        /// </summary>
        internal WlanOfdmEvmVsRUMeasurement()
        {
            ResetSettingsChangedFlags();
            SetDefaultValues();
            // Must come after SetDefaultValues and before any use of EvmVsRUEnabled, because that
            // property indexes MeasurementStates by this name.
            AddMeasurementStates();
        }


        /// <summary>
        /// Constructor
        /// </summary>
        internal WlanOfdmEvmVsRUMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            ResetSettingsChangedFlags();
            SetDefaultValues();
            AddMeasurementStates();
        }


        /// <summary>
        /// Gets or sets a value indicating if the EVM vs RU measurement is enabled.
        /// </summary>
        [DoNotDisplay]
        public Boolean EvmVsRUEnabled
        {
            get
            {
                // Indexing by name relies on AddMeasurementStates having run in the constructor.
                return MeasurementStates[EvmVsRUStateName];
            }

            set
            {
                MeasurementStates[EvmVsRUStateName] = value;
            }
        }


        [XmlIgnore]
        [DoNotDisplay]
        public WlanOfdmEvmRUResult EvmVsRUWork
        {
            get
            {
                return evmVsRUWork;
            }
            private set
            {
                evmVsRUWork = value;
            }
        }

        [DoNotDisplay]
        [XmlIgnore]
        public WlanOfdmEvmRUResult EvmVsRUResult
        {
            get
            {
                return evmVsRUResult;
            }
            private set
            {
                evmVsRUResult = value;
                // Raises a change notification so bound views refresh after each fetch; the Work
                // property raises none.
                OnPropertyChanged(() => this.EvmVsRUResult);
            }
        }


        public override void ReadSummaryResults()
        {
            Int32 segmentNumber = this.Segment.SegmentNumber;
            // Summary and packet fetches both use extension code 0, the only code that gives RU
            // summary results.
            Int32 extensionCode = WlanOfdmEvmVsRUMeasurement.EvmVsRUExtensionCode;
            this.EvmVsRUResult = Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.Ofdm.Aevm.EvmVsRUNumeric(segmentNumber, extensionCode);
        }


        public override void ReadPacketResult(int packetIndex)
        {
            Int32 segmentNumber = this.Segment.SegmentNumber;
            Int32 extensionCode = WlanOfdmEvmVsRUMeasurement.EvmVsRUExtensionCode;
            this.EvmVsRUResult = Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.Ofdm.Aevm.EvmVsRUNumeric(
                segmentNumber, packetIndex, extensionCode);
        }


        /// <summary>
        /// Read setting from the instrument and update the UI state.
        /// </summary>
        public override void ReadSettings()
        {
            // Copies the shared Enabled flag into the RU state before the base read, so a base
            // update to Enabled does not reach the state until the next call.
            EvmVsRUEnabled = Enabled;

            // allow derived classes to read their settings
            base.ReadSettings();

            // Cleared after the base read so that loading settings is not taken as a user change
            // to apply.
            EnabledChanged = false;

            ResetSettingsChangedFlags();
        }


        /// <summary>
        /// Apply the settings in the UI state to the instrument.
        /// </summary>
        /// <param name="forceUpdate"> Flag that indicates that write should be forced regardless if state has changed</param>
        public override void ApplySettings(bool forceUpdate)
        {
        }


        private void ResetSettingsChangedFlags()
        {
        }

        /// <summary>
        /// Set some defaults. This is needed in offline mode.
        /// </summary>
        private void SetDefaultValues()
        {

        }

        private void AddMeasurementStates()
        {
            MeasurementStates.Add(EvmVsRUStateName);
        }
    }
}
