/*
 * Holds the peak and average power profile traces of one capture segment. The traces are fetched
 * through the instrument's SRWireless WLAN summary commands for the whole segment, or through the
 * packet commands for one packet index. Each trace setter raises a property change, so bound
 * displays redraw. ReadSettings and ApplySettings move the power profile select flag between the
 * instrument and Enabled, defer to the base, and then clear EnabledChanged, so a read never counts
 * as a pending change.
 */
using System;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// WLAN power profile traces: the average and peak power over the packet.
    /// </summary>
    public class WlanPowerProfileGraphicalMeasurement : SegmentMeasurement
    {
        #region Constructors

        public WlanPowerProfileGraphicalMeasurement() { }

        internal WlanPowerProfileGraphicalMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
        }

        #endregion

        #region Data Objects

        /// <summary>
        /// Both traces are kept out of binary and XML serialization, so a restored measurement has
        /// null traces until the next read.
        /// </summary>
        [NonSerialized]
        private WlanPowerProfileBinary averageProfile;
        [XmlIgnore]
        [DoNotDisplay]
        public WlanPowerProfileBinary AverageGraphicalResult
        {
            get
            {
                return averageProfile;
            }
            private set
            {
                averageProfile = value;
                OnPropertyChanged(() => AverageGraphicalResult);
            }
        }

        [NonSerialized]
        private WlanPowerProfileBinary peakProfile;
        [XmlIgnore]
        [DoNotDisplay]
        public WlanPowerProfileBinary PeakGraphicalResult
        {
            get
            {
                return peakProfile;
            }
            private set
            {
                peakProfile = value;
                OnPropertyChanged(() => PeakGraphicalResult);
            }
        }
        #endregion

        #region Functions

        /// <summary>
        /// The peak trace is read first, so it is in place when the average trace raises the change
        /// the display redraws on.
        /// </summary>
        public override void ReadSummaryResults()
        {
            int segmentNumber = this.Segment.SegmentNumber;

            this.PeakGraphicalResult = Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.PeakPowerProfile(segmentNumber);
            this.AverageGraphicalResult = Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.AveragePowerProfile(segmentNumber);
        }

        /// <summary>
        /// Uses the same fetch order as ReadSummaryResults, peak then average, and passes
        /// packetIndex straight to the per-packet commands.
        /// </summary>
        public override void ReadPacketResult(int packetIndex)
        {
            int segmentNumber = this.Segment.SegmentNumber;

            this.PeakGraphicalResult = Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.PeakPowerProfile(segmentNumber, packetIndex);
            this.AverageGraphicalResult = Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.AveragePowerProfile(segmentNumber, packetIndex);
        }

        public override void ReadSettings()
        {
            this.Enabled = Mt8870xSrw.Config.SRWireless.Select.Wlan.PowerProfile;
            base.ReadSettings();
            // Cleared after the base call so the value just read is not treated as a change, and
            // the next unforced apply writes nothing.
            EnabledChanged = false;
        }

        public override void ApplySettings(bool forceUpdate)
        {
            // With forceUpdate the flag is written even when Enabled has not changed since the
            // last read or apply.
            if (this.EnabledChanged || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Select.Wlan.PowerProfile = this.Enabled;
            }
            base.ApplySettings(forceUpdate);
            EnabledChanged = false;
        }

        #endregion
    }
}
