/*
 * This measurement switches the WLAN OFDM frequency-error-versus-time result on or off in the
 * instrument's SRWireless selection and fetches that result for its segment. ApplySettings pushes
 * Enabled to the configuration, and ReadSettings reads it back; both clear EnabledChanged after
 * the base call. ReadSummaryResults and ReadPacketResult each fetch the current result by the
 * segment's number. They store it through FrequencyErrorVsTimeResult, which raises a property
 * change on every assignment.
 */
using System;

using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class WlanOfdmFrequencyErrorVsTimeMeasurement : SegmentMeasurement
    {
        [NonSerialized]
        private WlanOfdmFrequencyErrorVsTimeResult frequencyErrorVsTimeResult;
        [NonSerialized]
        private Guid frequencyErrorVsTimeUniqueIdentity;

        /// <summary>
        /// No identity is generated here, unlike the constructor below.
        /// </summary>
        internal WlanOfdmFrequencyErrorVsTimeMeasurement() { }
        internal WlanOfdmFrequencyErrorVsTimeMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment) : base(mt8870xSrw, segment) 
        {
            // Each instance built with a driver gets its own fresh Guid.
            frequencyErrorVsTimeUniqueIdentity = Guid.NewGuid();
        }

        [DoNotDisplay]
        public Guid FrequencyErrorVsTimeUniqueIdentity
        {
            get { return frequencyErrorVsTimeUniqueIdentity; }
            set { frequencyErrorVsTimeUniqueIdentity = value; }
        }

        [XmlIgnore]
        [DoNotDisplay]
        public WlanOfdmFrequencyErrorVsTimeResult FrequencyErrorVsTimeResult
        {
            get { return this.frequencyErrorVsTimeResult; }
            // Only the fetch methods below set this, and each set raises the change even when the
            // value is the same.
            private set
            {
                frequencyErrorVsTimeResult = value;
                OnPropertyChanged(() => FrequencyErrorVsTimeResult);
            }
        }
        
        public override void ApplySettings(bool forceUpdate)
        {
            // The configuration is written before the base call, and EnabledChanged is cleared
            // only after it.
            if (EnabledChanged || forceUpdate) { Mt8870xSrw.Config.SRWireless.Select.Wlan.FrequencyErrorVsTime = Enabled; }

            base.ApplySettings(forceUpdate);
            EnabledChanged = false;
        }

        public override void ReadSettings()
        {
            // Setting Enabled may mark it changed, so the flag is cleared once the base has read
            // its settings.
            Enabled = Mt8870xSrw.Config.SRWireless.Select.Wlan.FrequencyErrorVsTime;

            base.ReadSettings();
            EnabledChanged = false;
        }

        public override void ReadSummaryResults()
        {
            Int32 segmentNumber = this.Segment.SegmentNumber;
            // This fetches the Current result type of the summary for this segment.
            this.FrequencyErrorVsTimeResult = this.Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.Ofdm.FrequencyErrorVsTime(segmentNumber, ResultType.Current);
        }

        public override void ReadPacketResult(Int32 packetIndex)
        {
            Int32 segmentNumber = this.Segment.SegmentNumber;
            // The packet index picks one packet's result within the segment.
            this.FrequencyErrorVsTimeResult = this.Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.Ofdm.FrequencyErrorVsTime(segmentNumber, packetIndex, ResultType.Current);
        }
    }
}
