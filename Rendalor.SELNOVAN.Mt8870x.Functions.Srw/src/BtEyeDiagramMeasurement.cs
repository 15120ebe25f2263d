using System;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.UI;
using System.Xml.Serialization;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// Represents the Eye Diagram Measurement.
    /// </summary>
    public class BtEyeDiagramMeasurement : SegmentMeasurement
    {
        #region Constructors

        internal BtEyeDiagramMeasurement() { }

        internal BtEyeDiagramMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
        }

        #endregion

        #region Data Objects
        /// <summary>
        /// The eye diagram is kept out of binary and XML serialization, like the power profiles.
        /// </summary>
        [NonSerialized]
        private BtEyeDiagramBinary eyeDiagram;

        [XmlIgnore]
        [DoNotDisplayAttribute]
        public BtEyeDiagramBinary EyeDiagramResult
        {
            get
            {
                return eyeDiagram;
            }
            protected set
            {
                eyeDiagram = value;
                OnPropertyChanged(() => EyeDiagramResult);
            }
        }
        #endregion

        #region Functions


        /// <summary>
        /// Reads the summary results
        /// </summary>
        public override void ReadSummaryResults()
        {
            int segmentNumber = Segment.SegmentNumber;
            // If the fetch throws, EyeDiagramResult keeps its previous value and no change is
            // raised.
            EyeDiagramResult = Mt8870xSrw.Fetch.SRWireless.Summary.Bt.EyeDiagram(segmentNumber);
        }

        /// <summary>
        /// Reads the results of a packet.
        /// </summary>
        /// <param name="packetIndex">The packet index.</param>
        /// <exception cref="Mt8870xException">cannot fetch results when measurement is not enabled <see cref="Enabled" />
        /// or when <paramref name="packetIndex"/> does not exist</exception>
        public override void ReadPacketResult(int packetIndex)
        {
            int segmentNumber = Segment.SegmentNumber;
            EyeDiagramResult = Mt8870xSrw.Fetch.SRWireless.Packet.Bt.EyeDiagram(segmentNumber, packetIndex);
        }

        /// <summary>
        /// Read settings
        /// </summary>
        public override void ReadSettings()
        {
            // The flag is cleared after reading, so the value read from the instrument is not
            // written back by ApplySettings(false).
            Enabled = Mt8870xSrw.Config.SRWireless.Select.Bt.EyeDiagram;
            EnabledChanged = false;
        }

        /// <summary>
        /// Apply settings
        /// </summary>
        /// <param name="forceUpdate">if set to <c>true</c> [force update].</param>
        public override void ApplySettings(bool forceUpdate)
        {
            // Without forceUpdate, the setting is written only after Enabled has changed.
            if (EnabledChanged || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Select.Bt.EyeDiagram = Enabled;
            }
            // After this, a repeated ApplySettings(false) does nothing until Enabled changes.
            EnabledChanged = false;
        }

        #endregion
    }
}
