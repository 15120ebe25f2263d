namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    using System;
    using System.Xml.Serialization;
    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;

    /// <summary>
    /// Contains results and measurement procedure for power burst profile 
    /// results in the BLE measurement.
    /// </summary>
    public class BlePowerBurstProfileMeasurement : SegmentMeasurement
    {
        /// <summary>
        /// The Binary result Packed Average Profile data
        /// </summary>
        [field: NonSerialized]
        private Rendalor.SELNOVAN.SRWireless.Common.BlePowerBurstProfileBinary blePowerBurstAverageProfile;
        /// <summary>
        /// The Binary result Packed Peak Profile data
        /// </summary>
        [field: NonSerialized]
        private Rendalor.SELNOVAN.SRWireless.Common.BlePowerBurstProfileBinary blePowerBurstPeakProfile;
         
        /// <summary>
        /// Initializes a new instance of the BlePowerBurstProfileMeasurement class.
        /// </summary>
        internal BlePowerBurstProfileMeasurement()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the BlePowerBurstProfileMeasurement class.
        /// </summary>
        /// <param name="mt8870xSrw">The Rendalor.SELNOVAN.Mt8870x.Driver.Srw.Mt8870xSrw instrument object.</param>
        /// <param name="segment">The segment object parent.</param>
        internal BlePowerBurstProfileMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
        }

        /// <summary>
        /// Gets or sets average powerburst profile
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay()]
        public Rendalor.SELNOVAN.SRWireless.Common.BlePowerBurstProfileBinary AverageGraphicalResult
        {
            get
            {
                return this.blePowerBurstAverageProfile;
            }

            private set
            {
                this.blePowerBurstAverageProfile = value;
                // Notify bound views that the profile changed. Only the result reads can replace
                // it, through the private setter.
                this.OnPropertyChanged(() => this.AverageGraphicalResult);
            }
        }

        /// <summary>
        /// Gets or sets peak powerburst profile
        /// </summary>
        [DoNotDisplay()]
        [XmlIgnore]
        public Rendalor.SELNOVAN.SRWireless.Common.BlePowerBurstProfileBinary PeakGraphicalResult
        {
            get
            {
                return this.blePowerBurstPeakProfile;
            }

            private set
            {
                this.blePowerBurstPeakProfile = value;
                this.OnPropertyChanged(() => this.PeakGraphicalResult);
            }
        }

        /// <summary>
        /// Reads the measurement results from the instrument.
        /// </summary>
        public override void ReadSummaryResults()
        {
            int segmentNumber = this.Segment.SegmentNumber;

                // Peak is replaced before average. If the average fetch throws, Peak holds the new
                // profile while Average keeps the previous one.
                this.PeakGraphicalResult = this.Mt8870xSrw.Fetch.SRWireless.Summary.Ble.PeakPowerBurstProfile(segmentNumber);
                this.AverageGraphicalResult = this.Mt8870xSrw.Fetch.SRWireless.Summary.Ble.AveragePowerBurstProfile(segmentNumber);
        }

        /// <summary>
        /// Reads the profiles of one packet in the current segment. packetIndex goes to the
        /// instrument unchecked.
        /// </summary>
        public override void ReadPacketResult(int packetIndex)
        {
            int segmentNumber = this.Segment.SegmentNumber;

                // Same order as the summary read, so the same partial update applies if the second
                // fetch fails.
                this.PeakGraphicalResult = this.Mt8870xSrw.Fetch.SRWireless.Packet.Ble.PeakPowerBurstProfile(segmentNumber,packetIndex);
                this.AverageGraphicalResult = this.Mt8870xSrw.Fetch.SRWireless.Packet.Ble.AveragePowerBurstProfile(segmentNumber,packetIndex);
        }

        /// <summary>
        /// Reads the settings from the instrument.
        /// </summary>
        public override void ReadSettings()
        {
            this.Enabled = Mt8870xSrw.Config.SRWireless.Select.Bt.PowerProfile;
            base.ReadSettings();
            // Clear the flag after reading, so the state just read counts as matching the
            // instrument and a later ApplySettings writes it only when Enabled changes or
            // forceUpdate is set.
            this.EnabledChanged = false;
        }

        /// <summary>
        /// Applies the settings to the instrument.
        /// </summary>
        /// <param name="forceUpdate">Whether to force the Mt8870x to update these settings.</param>
        public override void ApplySettings(bool forceUpdate)
        {
            // Skip the instrument write when nothing changed, unless the caller forces a full
            // update.
            if (this.EnabledChanged || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Select.Bt.PowerProfile = this.Enabled;
            }

            base.ApplySettings(forceUpdate);
            // The instrument now holds Enabled, so no change is pending.
            this.EnabledChanged = false;
        }
    }
}
