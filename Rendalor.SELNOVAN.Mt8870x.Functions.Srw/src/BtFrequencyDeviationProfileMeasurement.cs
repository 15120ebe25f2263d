using System;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// Enabled maps to the instrument's Bluetooth DeviationPerSymbol select setting; results are
    /// fetched for this segment's number.
    /// </summary>
    public class BtFrequencyDeviationProfileMeasurement : SegmentMeasurement
    {
        /// <summary>
        /// Not serialized, so after deserialization the result stays null until a read runs.
        /// </summary>
        [NonSerialized]
        private BtFrequencyDeviationProfileBinary btFrequencyDeviationProfile;

        #region "Constructors"

        /// <summary>
        /// Initializes a new instance of the <see cref="BtFrequencyDeviationProfileMeasurement"/> class.
        /// </summary>
        internal BtFrequencyDeviationProfileMeasurement()
            : base()
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BtFrequencyDeviationProfileMeasurement"/> class.
        /// </summary>
        /// <param name="mt8870xSrw">The Mt8870x driver object.</param>
        /// <param name="segment">The measurement capture Segment.</param>
        internal BtFrequencyDeviationProfileMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {

        }
        #endregion "Constructors"

        #region "Properties"

        [DoNotDisplay]
        [XmlIgnore]
        public BtFrequencyDeviationProfileBinary FrequencyDeviationProfileResult 
        {
            get
            {
                return btFrequencyDeviationProfile;
            }
            // Summary and packet reads share this property, so only the last result read is held,
            // and each read raises a change notification.
            private set
            {
                this.btFrequencyDeviationProfile = value;
                this.OnPropertyChanged(() => FrequencyDeviationProfileResult);
            }
        }
        #endregion "Properties"

        #region "Methods"
        /// <summary>
        /// Reads the summary results.
        /// </summary>
        public override void ReadSummaryResults()
        {
            int segmentNumber = this.Segment.SegmentNumber;

            this.FrequencyDeviationProfileResult = this.Mt8870xSrw.Fetch.SRWireless.Summary.Bt.FrequencyDeviationProfile(segmentNumber);
        }

        /// <summary>
        /// Reads the packet results.
        /// </summary>
        public override void ReadPacketResult(int packetIndex)
        {
            int segmentNumber = this.Segment.SegmentNumber;

            this.FrequencyDeviationProfileResult = this.Mt8870xSrw.Fetch.SRWireless.Packet.Bt.FrequencyDeviationProfile(segmentNumber, packetIndex);
        }

        /// <summary>
        /// Reads the settings.
        /// </summary>
        public override void ReadSettings()
        {
            // Read before base.ReadSettings, and EnabledChanged is cleared afterwards, so a value
            // just read from the instrument is not written back on the next apply.
            this.Enabled = this.Mt8870xSrw.Config.SRWireless.Select.Bt.DeviationPerSymbol;

            base.ReadSettings();
            
            this.EnabledChanged = false;
        }

        /// <summary>
        /// Applies the settings.
        /// </summary>
        /// <param name="forceUpdate">if set to <c>true</c> perform apply regardless of whether property has changed.</param>
        public override void ApplySettings(bool forceUpdate)
        {
            if (this.EnabledChanged || forceUpdate)
            {
                this.Mt8870xSrw.Config.SRWireless.Select.Bt.DeviationPerSymbol = this.Enabled;
            }

            base.ApplySettings(forceUpdate);

            // Cleared after base.ApplySettings so the next apply skips this setting unless it
            // changes or forceUpdate is set.
            this.EnabledChanged = false;
        }
        #endregion "Methods"
    }
}
