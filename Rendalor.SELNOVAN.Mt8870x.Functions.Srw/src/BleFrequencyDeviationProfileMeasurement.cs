/*
 * Holds one capture segment's BLE frequency deviation profile result, fetched from the instrument,
 * and ties the segment's Enabled flag to the instrument's Bt DeviationPerSymbol selection.
 * ReadSummaryResults and ReadPacketResult each replace the stored result and raise a property
 * change. ReadSettings reads the flag before the base settings, then clears EnabledChanged;
 * ApplySettings writes the flag only when it changed or forceUpdate is set, then applies the base
 * settings and clears EnabledChanged.
 */
using System;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.CombiView.UI;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class BleFrequencyDeviationProfileMeasurement : SegmentMeasurement
    {
        #region Backing Fields

        /// <summary>
        /// Together with XmlIgnore on the property, this keeps the fetched binary result out of
        /// serialized state.
        /// </summary>
        [NonSerialized]
        private BleFrequencyDeviationProfileBinary bleFrequencyDeviationProfile;

        #endregion

        internal BleFrequencyDeviationProfileMeasurement()
        {

        }

        internal BleFrequencyDeviationProfileMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {

        }


        #region Public Properties

        [DoNotDisplay]
        [XmlIgnore]
        public BleFrequencyDeviationProfileBinary FrequencyDeviationProfileResult
        {
            get
            {
                return this.bleFrequencyDeviationProfile;
            }

            private set
            {
                this.bleFrequencyDeviationProfile = value;
                this.OnPropertyChanged(() => this.FrequencyDeviationProfileResult);
            }
        }

        #endregion


        public override void ReadSummaryResults()
        {
            int segmentNumber = this.Segment.SegmentNumber;
            this.FrequencyDeviationProfileResult = this.Mt8870xSrw.Fetch.SRWireless.Summary.Ble.FrequencyDeviationProfile(segmentNumber);
        }

        public override void ReadPacketResult(int packetIndex)
        {
            int segmentNumber = this.Segment.SegmentNumber;
            // The packetIndex selects one packet's profile within the segment, instead of the
            // summary over the segment.
            this.FrequencyDeviationProfileResult = this.Mt8870xSrw.Fetch.SRWireless.Packet.Ble.FrequencyDeviationProfile(segmentNumber, packetIndex);
        }

        
        /// <summary>
        /// Updates this instance to reflect the current settings of the instrument.
        /// </summary>
        public override void ReadSettings()
        {
            this.Enabled = this.Mt8870xSrw.Config.SRWireless.Select.Bt.DeviationPerSymbol;

            base.ReadSettings();

            // Clearing this after the read means a value just loaded from the instrument is not
            // written back by a later non-forced ApplySettings.
            this.EnabledChanged = false;
        }

        public override void ApplySettings(bool forceUpdate)
        {
            if (this.EnabledChanged || forceUpdate)
            {
                this.Mt8870xSrw.Config.SRWireless.Select.Bt.DeviationPerSymbol = this.Enabled;
            }

            base.ApplySettings(forceUpdate);

            // Once applied, later non-forced calls skip the write until Enabled changes again.
            this.EnabledChanged = false;
        }
    }
}
