/*
 * Mirrors the instrument's Bluetooth EDR vector-diagram selection for one capture segment and
 * fetches its binary result. ReadSettings and ApplySettings move the enabled flag between the
 * instrument config and this object. The two read methods store the fetched diagram in
 * VectorDiagramResult, which raises a change notification.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using System;
using System.Xml.Serialization;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class BtEdrVectorDiagramMeasurement : SegmentMeasurement
    {
        /// <summary>
        /// Holds the latest fetched diagram, and the attributes keep it out of serialized settings.
        /// </summary>
        [NonSerialized]
        private BtEdrVectorDiagramBinary vectorDiagram;

        internal BtEdrVectorDiagramMeasurement()
        {
        }

        internal BtEdrVectorDiagramMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
        }

        [DoNotDisplay]
        [XmlIgnore]
        public BtEdrVectorDiagramBinary VectorDiagramResult
        {
            get { return this.vectorDiagram; }
            protected set
            {
                this.vectorDiagram = value;
                OnPropertyChanged(() => this.VectorDiagramResult);
            }
        }

        public override void ReadSummaryResults()
        {
            int segment = this.Segment.SegmentNumber;
            // Summary reads always fetch packet 1 of the segment.
            const int PacketIndex = 1;
            this.VectorDiagramResult = this.Mt8870xSrw.Fetch.SRWireless.Packet.Bt.EdrVectorDiagram(segment, PacketIndex);
        }

        public override void ReadPacketResult(int packetIndex)
        {
            int segment = this.Segment.SegmentNumber;
            this.VectorDiagramResult = this.Mt8870xSrw.Fetch.SRWireless.Packet.Bt.EdrVectorDiagram(segment, packetIndex);
        }

        public override void ReadSettings()
        {
            this.Enabled = this.Mt8870xSrw.Config.SRWireless.Select.Bt.EdrVectorDiagram;
            // Clearing the flag after loading stops a later unforced ApplySettings from writing
            // the same value back.
            this.EnabledChanged = false;
        }

        public override void ApplySettings(bool forceUpdate)
        {
            // Writes only on a pending change or when forced, and the flag is cleared either way.
            if (this.EnabledChanged || forceUpdate)
            {
                this.Mt8870xSrw.Config.SRWireless.Select.Bt.EdrVectorDiagram = this.Enabled;
            }

            this.EnabledChanged = false;
        }
    }
}
