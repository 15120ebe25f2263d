namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    using System;
    using Rendalor.SELNOVAN.CombiView.UI;
    using System.Linq.Expressions;
    using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;

    /// <summary>
    /// Class for Bluetooth EDR Constellation Measurement.
    /// </summary>
    public class BtEdrConstellationMeasurement : SegmentMeasurement
    {
        /// <summary>Constellation Result backing field.</summary>
        [NonSerialized]
        private BtEdrConstellationBinary constellation;

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the BtEdrConstellationMeasurement class.
        /// </summary>
        internal BtEdrConstellationMeasurement()
            : base()
        {
            // ctor
        }

        /// <summary>
        /// Initializes a new instance of the BtEdrConstellationMeasurement class.
        /// </summary>
        /// <param name="mt8870xSrw">The instance of the MT8870X interface.</param>
        /// <param name="segment">The capture segment.</param>
        internal BtEdrConstellationMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            // ctor
        }
        #endregion
        #region Public Properties
        /// <summary>
        /// Gets the Constellation Error Parameter result.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [DoNotDisplay]
        public BtEdrConstellationBinary ConstellationResult
        {
            get
            {
                return this.constellation;
            }

            protected set
            {
                this.constellation = value;
                // Raised on every set, even when the same result is fetched again, so the UI
                // refreshes after each read.
                this.OnPropertyChanged<BtEdrConstellationBinary>(() => this.ConstellationResult);
            }
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Reads measurement results for the measurement summary.
        /// </summary>
        public override void ReadSummaryResults()
        {
            int segNum = this.Segment.SegmentNumber;
            // Summary reads always fetch with index 1. Packet reads pass their own index through
            // the same call.
            int index = 1;
            this.ConstellationResult = this.Mt8870xSrw.Fetch.SRWireless.Packet.Bt.EdrConstellation(segNum, index);
        }

        /// <summary>
        /// Reads measurement results for a single packet.
        /// </summary>
        /// <param name="packetIndex">The index of the packet to be read.</param>
        public override void ReadPacketResult(int packetIndex)
        {
            int segNum = this.Segment.SegmentNumber;
            // packetIndex is passed to the instrument unchecked.
            this.ConstellationResult = this.Mt8870xSrw.Fetch.SRWireless.Packet.Bt.EdrConstellation(segNum, packetIndex);
        }

        /// <summary>
        /// Read the settings of the measurement from the instrument.
        /// </summary>
        public override void ReadSettings()
        {
            this.Enabled = this.Mt8870xSrw.Config.SRWireless.Select.Bt.EdrConstellation;
            // Cleared after the assignment, so the value just read counts as matching the
            // instrument and an unforced ApplySettings does not write it back.
            this.EnabledChanged = false;
        }

        /// <summary>
        /// Reads the settings and updates the instrument.
        /// </summary>
        /// <param name="forceUpdate">if set to <c>true</c> forces the updates to all settings.</param>
        public override void ApplySettings(bool forceUpdate)
        {
            // With forceUpdate the state is written even when unchanged, bringing the instrument
            // in line with Enabled.
            if (this.EnabledChanged || forceUpdate)
            {
                this.Mt8870xSrw.Config.SRWireless.Select.Bt.EdrConstellation = this.Enabled;
            }

            // The flag is cleared whether or not anything was written, so the next unforced
            // ApplySettings writes only changes made after this call.
            this.EnabledChanged = false;
        }
        #endregion
    }
}
