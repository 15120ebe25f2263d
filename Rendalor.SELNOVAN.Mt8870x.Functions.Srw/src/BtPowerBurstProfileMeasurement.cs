/*
 * Reads and writes the Bluetooth power burst profile measurement for one capture segment.
 * ReadSummaryResults and ReadPacketResult fetch the peak and average profile binaries from the
 * instrument into two properties, each of which raises a change notification. Enabled mirrors the
 * instrument's power profile select setting: ReadSettings loads it and ApplySettings writes it
 * back only when it changed or an update is forced.
 */
using System;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// Represents the Power Burst Profile Measurement.
    /// </summary>
    public class BtPowerBurstProfileMeasurement : SegmentMeasurement
    {
        #region Constructors

        internal BtPowerBurstProfileMeasurement() { }

        internal BtPowerBurstProfileMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
        }

        #endregion

        #region Data Objects

        /// <summary>
        /// Marked NonSerialized and XmlIgnore, so the profile data is not serialized and stays null
        /// after deserialization until a read fetches it again.
        /// </summary>
        [NonSerialized]
        private BtPowerBurstProfileBinary btPowerBurstAverageProfile;
        [XmlIgnore]
        [DoNotDisplay]
        public BtPowerBurstProfileBinary AverageGraphicalResult
        {
            get
            {
                return btPowerBurstAverageProfile;
            }
            // The setter is private, so only the read methods in this class replace the profile
            // and raise the notification.
            private set
            {
                btPowerBurstAverageProfile = value;
                OnPropertyChanged(() => AverageGraphicalResult);
            }
        }

        [NonSerialized]
        private BtPowerBurstProfileBinary btPowerBurstPeakProfile;
        [XmlIgnore]
        [DoNotDisplay]
        public BtPowerBurstProfileBinary PeakGraphicalResult
        {
            get
            {
                return btPowerBurstPeakProfile;
            }
            private set
            {
                btPowerBurstPeakProfile = value;
                OnPropertyChanged(() => PeakGraphicalResult);
            }
        }
        #endregion

        #region Functions

        /// <summary>
        /// Reads the summary results
        /// </summary>
        public override void ReadSummaryResults()
        {
            int segmentNumber = this.Segment.SegmentNumber;

            // Both fetches use the same segment number, peak first. If the peak fetch throws, the
            // average fetch never runs and AverageGraphicalResult keeps its earlier value.
            this.PeakGraphicalResult = Mt8870xSrw.Fetch.SRWireless.Summary.Bt.PeakPowerBurstProfile(segmentNumber);
            this.AverageGraphicalResult = Mt8870xSrw.Fetch.SRWireless.Summary.Bt.AveragePowerBurstProfile(segmentNumber);
        }

        /// <summary>
        /// Reads the results of a packet.
        /// </summary>
        /// <param name="packetIndex">The packet index.</param>
        /// <exception cref="Mt8870xException">cannot fetch results when measurement is not enabled <see cref="Enabled" />
        /// or when <paramref name="packetIndex"/> does not exist</exception>
        public override void ReadPacketResult(int packetIndex)
        {
            int segmentNumber = this.Segment.SegmentNumber;

            // The packet index selects one packet within the segment. The profiles are replaced
            // the same way as the summary results.
            this.PeakGraphicalResult = Mt8870xSrw.Fetch.SRWireless.Packet.Bt.PeakPowerBurstProfile(segmentNumber, packetIndex);
            this.AverageGraphicalResult = Mt8870xSrw.Fetch.SRWireless.Packet.Bt.AveragePowerBurstProfile(segmentNumber, packetIndex);
        }

        /// <summary>
        /// Read settings
        /// </summary>
        public override void ReadSettings()
        {
            this.Enabled = Mt8870xSrw.Config.SRWireless.Select.Bt.PowerProfile;
            base.ReadSettings();    //read 'Enabled' first
            // Clearing the flag after loading from the instrument means the next ApplySettings
            // writes only if Enabled is changed later or forceUpdate is true.
            EnabledChanged = false;
        }

        /// <summary>
        /// Apply settings
        /// </summary>
        /// <param name="forceUpdate">if set to <c>true</c> [force update].</param>
        public override void ApplySettings(bool forceUpdate)
        {
            // With forceUpdate false and Enabled unchanged, nothing is written to the instrument
            // here.
            if (this.EnabledChanged || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Select.Bt.PowerProfile = this.Enabled;
            }
            base.ApplySettings(forceUpdate);  //apply 'Enabled' first
            EnabledChanged = false;
        }

        #endregion
    }
}
