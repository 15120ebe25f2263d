using System;
using System.Linq;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.UI;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using System.Linq.Expressions;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// Reads per-stream power results; Enabled controls a single instrument selection that both the
    /// power and crest factor states follow.
    /// </summary>
    public class WlanStreamPowerMeasurement : SegmentMeasurement
    {
        /// <summary>
        /// The extension code of zero is used for 11a OFDM stream signal summary and
        /// packet results.
        /// </summary>
        private const Int32 ExtensionCode = 0;

        /// <summary>
        /// These names are keys into MeasurementStates and must match what AddMeasurementStates
        /// registers.
        /// </summary>
        private const string StreamPowerStateName = "StreamPower";
        private const string StreamCrestFactorStateName = "StreamCrestFactor";



        /// <summary>
        /// The maximum number of streams to which signal results can be applied.
        /// Increase this value when analyzing signals with a greater number of streams.
        /// </summary>
        public const int MaximumNumberOfStreams = 4;

        /// <summary>
        /// Constructor
        /// </summary>
        internal WlanStreamPowerMeasurement()
        {
            AddMeasurementStates();
        }


        /// <summary>
        /// Constructor
        /// </summary>
        internal WlanStreamPowerMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            AddMeasurementStates();
        }





        /// <summary>
        /// saves the stream power buffer
        /// </summary>
        private Rendalor.SELNOVAN.SRWireless.Common.WlanStreamPowerResult wlanStreamPowerResult;

        /// <summary>
        /// Gets the stream power result.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public Rendalor.SELNOVAN.SRWireless.Common.WlanStreamPowerResult WlanStreamPowerResult
        {
            get
            {
                return wlanStreamPowerResult;
            }
            private set
            {
                wlanStreamPowerResult = value;
                OnPropertyChanged(() => this.WlanStreamPowerResult);
            }
        }


        /// <summary>
        /// Gets or sets a value indicating if the stream power measurement is enabled.
        /// </summary>
        [DoNotDisplay]
        public Boolean StreamPowerEnabled
        {
            get
            {
                return MeasurementStates[StreamPowerStateName];
            }

            set
            {
                MeasurementStates[StreamPowerStateName] = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating if the stream crest factor measurement is enabled.
        /// </summary>
        [DoNotDisplay]
        public Boolean StreamCrestFactorEnabled
        {
            get
            {
                return MeasurementStates[StreamCrestFactorStateName];
            }

            set
            {
                MeasurementStates[StreamCrestFactorStateName] = value;
            }
        }


        public override void ReadSummaryResults()
        {
            Int32 segmentNumber = this.Segment.SegmentNumber;
            // Extension code 0 is used for both summary and packet fetches; the setter raises the
            // property change notification.
            WlanStreamPowerResult = Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.StreamPower(segmentNumber, ExtensionCode);
        }

        public override void ReadPacketResult(int packetIndex)
        {
            Int32 segmentNumber = this.Segment.SegmentNumber;
            WlanStreamPowerResult = Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.StreamPower(segmentNumber, packetIndex, ExtensionCode);
        }



        /// <summary>
        /// Read setting from the instrument and update the UI state.
        /// </summary>
        public override void ReadSettings()
        {
            // One instrument selection enables both stream power and crest factor, so both states
            // are always set to the same value.
            Enabled = Mt8870xSrw.Config.SRWireless.Select.Wlan.StreamPower;
            this.StreamPowerEnabled = Enabled;
            this.StreamCrestFactorEnabled = Enabled;

            // allow derived classes to read their settings
            base.ReadSettings();
            // Cleared so that the value just read is not written back by the next ApplySettings.
            EnabledChanged = false;
        }


        /// <summary>
        /// Apply the settings in the UI state to the instrument.
        /// </summary>
        /// <param name="forceUpdate"> Flag that indicates that write should be forced regardless if state has changed</param>
        public override void ApplySettings(bool forceUpdate)
        {
            // Writes the selection only when Enabled changed or a forced write is requested, so
            // repeated applies avoid redundant instrument writes.
            if (EnabledChanged || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Select.Wlan.StreamPower = this.Enabled;
            }
            base.ApplySettings(forceUpdate);

            // Reset after the base apply so that a later apply without force skips the write.
            EnabledChanged = false;
        }


        /// <summary>
        /// Initialize the class with an MT8870x SRW driver and a segment.
        /// </summary>
        /// <param name="mt8870xSrw"> The MT8870x SRW driver that will be associated with this measurement</param>
        /// <param name="segment"> The capture segment to associate with this measurement</param>
        internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            base.Initialize(mt8870xSrw, segment);
        }

        private void AddMeasurementStates()
        {
            MeasurementStates.Add(StreamPowerStateName);
            MeasurementStates.Add(StreamCrestFactorStateName);
        }
    }
}
