/*
 * Reads frequency deviation profile results for one capture segment from the instrument driver and
 * keeps an enable flag in step with a driver select setting. The segment's current standard picks
 * either the BLE or the classic Bluetooth fetch path, for the summary or for a single packet. Each
 * result lands in its own property, which raises a change notification and is left out of XML and
 * binary serialization.
 */
#define VirtualSignalStudio

using System;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class BtAutoIdFrequencyDeviationProfileMeasurement : SegmentMeasurement
    {
        internal BtAutoIdFrequencyDeviationProfileMeasurement() { }

        internal BtAutoIdFrequencyDeviationProfileMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
        }

        /// <summary>
        /// Gets or sets the BT Frequency Deviation Profile.
        /// </summary>
        [DoNotDisplay]
        [System.Xml.Serialization.XmlIgnore]
        public BtFrequencyDeviationProfileBinary BtFrequencyDeviationProfileResult
        {
            get { return btFrequencyDeviationProfile; }
            // Setting the value raises OnPropertyChanged, so listeners see each new fetch.
            private set { btFrequencyDeviationProfile = value; OnPropertyChanged(() => BtFrequencyDeviationProfileResult); }
        }
        /// <summary>
        /// The field is marked NonSerialized and its property is XmlIgnore, so fetched data is
        /// never saved with the settings.
        /// </summary>
        [NonSerializedAttribute] BtFrequencyDeviationProfileBinary btFrequencyDeviationProfile;

        /// <summary>
        /// Gets or sets the BLE Frequency Deviation Profile.
        /// </summary>
        [DoNotDisplay]
        [System.Xml.Serialization.XmlIgnore]
        public BleFrequencyDeviationProfileBinary BleFrequencyDeviationProfileResult
        {
            get { return bleFrequencyDeviationProfile; }
            private set { bleFrequencyDeviationProfile = value; OnPropertyChanged(() => BleFrequencyDeviationProfileResult); }
        }
        [NonSerializedAttribute] BleFrequencyDeviationProfileBinary bleFrequencyDeviationProfile;

        public override void ReadSummaryResults()
        {
            int seg = Segment.SegmentNumber;

            // Only one result property is updated per call, and the other keeps whatever value it
            // last held.
            if (Segment.CurrentStandard == WirelessStandard.BluetoothLowEnergy)
                BleFrequencyDeviationProfileResult = Mt8870xSrw.Fetch.SRWireless.Summary.Ble.FrequencyDeviationProfile(seg);
            else
                BtFrequencyDeviationProfileResult = Mt8870xSrw.Fetch.SRWireless.Summary.Bt.FrequencyDeviationProfile(seg);
            
        }

        public override void ReadPacketResult(int packetIndex)
        {
            int seg = Segment.SegmentNumber;

            // The packet index is passed through unchecked, together with the segment number.
            if (Segment.CurrentStandard == WirelessStandard.BluetoothLowEnergy)
                BleFrequencyDeviationProfileResult = Mt8870xSrw.Fetch.SRWireless.Packet.Ble.FrequencyDeviationProfile(seg, packetIndex);
            else
                BtFrequencyDeviationProfileResult = Mt8870xSrw.Fetch.SRWireless.Packet.Bt.FrequencyDeviationProfile(seg, packetIndex);
            
        }

        public override void ReadSettings()
        {
            // The same Bt select setting decides enablement for both standards.
            Enabled = Mt8870xSrw.Config.SRWireless.Select.Bt.DeviationPerSymbol;
            base.ReadSettings();
            // Clearing the flag after the read means the next ApplySettings writes nothing back
            // unless forced or Enabled changes again.
            EnabledChanged = false;
        }

        public override void ApplySettings(bool forceUpdate)
        {
            if (EnabledChanged || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Select.Bt.DeviationPerSymbol = Enabled;
            }

            base.ApplySettings(forceUpdate);

            // The flag is reset after applying, so a later non-forced apply skips the driver
            // write.
            EnabledChanged = false;
        }

    }
}
