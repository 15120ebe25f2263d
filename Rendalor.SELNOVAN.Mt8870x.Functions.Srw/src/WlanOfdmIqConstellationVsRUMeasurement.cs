namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    using System;
    using System.Xml.Serialization;
    using Rendalor.SELNOVAN.CombiView;
    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.Mt8870x.Driver;
    using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;

    /// <summary>
    /// Fetches the IQ constellation of one resource unit, picked by RUIndex, for a WLAN OFDM
    /// packet.
    /// </summary>
    public class WlanOfdmIqConstellationVsRUMeasurement : SegmentMeasurement
    {
        /// <summary>
        /// RU indexes here are 1-based; RUIndex starts at this value.
        /// </summary>
        private const int RUIndexLowerLimit = 1;

        [NonSerialized]
        private WlanOfdmIqConstellationRUResult constellation;

        // The RU Index selected by the user for the constellation test result.
        private int ruIndex = RUIndexLowerLimit;

        /// <summary>
        /// This constructor is required for re-creation of object through XML serialization.
        /// </summary>
        internal WlanOfdmIqConstellationVsRUMeasurement() { }

        internal WlanOfdmIqConstellationVsRUMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
        }

        /// <summary>
        /// IQ point constellation measurement results.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public WlanOfdmIqConstellationRUResult ConstellationResult
        {
            get
            {
                return this.constellation;
            }

            protected set
            {
                this.constellation = value;
                this.OnPropertyChanged<WlanOfdmIqConstellationRUResult>(() => this.ConstellationResult);
            }
        }

        /// <summary>
        /// Gets and sets the RU Index to get the constellation measurement for.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public int RUIndex
        {
            get
            {
                return this.ruIndex;
            }

            set
            {
                this.ruIndex = value;
                this.OnPropertyChanged<int>(() => this.RUIndex);
            }
        }

        /// <summary>
        /// Reads the summary results.
        /// </summary>
        public override void ReadSummaryResults()
        {
            int currentSegment = this.Segment.SegmentNumber;
            // The summary read has no packet number of its own, so it uses packet 1, reusing the
            // RU lower limit value.
            int packetIndex = RUIndexLowerLimit;
            this.ConstellationResult = Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.Ofdm.Const.IqConstellationRUNumeric(
                                            currentSegment, packetIndex, this.ruIndex);
        }

        /// <summary>
        /// Reads the packet level results.
        /// </summary>
        /// <param name="packetIndex">Packet number</param>
        public override void ReadPacketResult(int packetIndex)
        {
            // packetIndex is passed through unchanged; RUIndex is never range-checked here.
            int currentSegment = this.Segment.SegmentNumber;
            this.ConstellationResult = Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.Ofdm.Const.IqConstellationRUNumeric(
                                            currentSegment, packetIndex, this.ruIndex);
        }
    }
}
