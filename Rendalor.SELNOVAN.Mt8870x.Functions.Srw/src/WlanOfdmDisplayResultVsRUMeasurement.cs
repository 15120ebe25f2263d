/*
 * Fetches the power, IQ-imbalance and EVM results per RU, plus one overall EVM result, for a
 * single capture segment, either as a summary or for one packet. Both readers issue the same four
 * queries in the same order, and the results are kept in fields excluded from serialization. Only
 * the final EvmResult assignment raises a change notification, so observers see all four values
 * already updated. The settings overrides defer to the base class and then clear EnabledChanged.
 */
using System;
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using System.Xml.Serialization;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class WlanOfdmDisplayResultVsRUMeasurement : SegmentMeasurement
    {
        /// <summary>
        /// Fetched results are runtime data: NonSerialized here and XmlIgnore on the properties
        /// keep them out of saved measurement state.
        /// </summary>
        [NonSerialized]
        private WlanOfdmPowerRUResult _powerRUResult;
        [NonSerialized]
        private WlanOfdmIqImbalanceRUResult _iqImbalanceRUResult;
        [NonSerialized]
        private WlanOfdmEvmRUResult _evmRUResult;
        [NonSerialized]
        private WlanOfdmEvmResult _evmResult;

        internal WlanOfdmDisplayResultVsRUMeasurement()
        { }

        internal WlanOfdmDisplayResultVsRUMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        { }

        [DoNotDisplay]
        [XmlIgnore]
        public WlanOfdmPowerRUResult PowerRUResult
        {
            get { return _powerRUResult; }
            private set { _powerRUResult = value; }
        }
        
        [XmlIgnore]
        [DoNotDisplay]
        public WlanOfdmIqImbalanceRUResult IqImbalanceRUResult
        {
            get { return _iqImbalanceRUResult; }
            private set { _iqImbalanceRUResult = value; }
        }
        
        [XmlIgnore]
        [DoNotDisplay]
        public WlanOfdmEvmRUResult EvmRUResult
        {
            get { return _evmRUResult; }
            private set { _evmRUResult = value; }
        }
        
        [XmlIgnore]
        [DoNotDisplay]
        public WlanOfdmEvmResult EvmResult
        {
            get { return _evmResult; }
            // Only this setter raises OnPropertyChanged, so EvmResult must stay the last
            // assignment in each reader.
            private set
            {
                _evmResult = value;
                OnPropertyChanged(() => EvmResult);
            }
        }
        
        public override void ReadSummaryResults()
        {
            int captureSeg = Segment.SegmentNumber;
            // The three RU queries take offset 0 and the overall EVM query takes 4; the packet
            // reader repeats these values so its results match the summary layout.
            int ruSpecOffset = 0;
            int grpSpecOffset = 4;

            PowerRUResult = Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.Ofdm.Power.PowerVsRUNumeric(captureSeg, ruSpecOffset);
            IqImbalanceRUResult = Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.Ofdm.Iqim.IqImalanceRUNumeric(captureSeg, ruSpecOffset);
            EvmRUResult = Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.Ofdm.Aevm.EvmVsRUNumeric(captureSeg, ruSpecOffset);
            EvmResult = Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.Ofdm.EvmNumeric(captureSeg, grpSpecOffset);
        }

        public override void ReadPacketResult(int packetIndex)
        {
            int captureSeg = Segment.SegmentNumber;
            int ruSpecOffset = 0;
            int grpSpecOffset = 4;

            // Same queries as the summary path, with packetIndex passed unchanged between the
            // segment and the offset.
            PowerRUResult = Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.Ofdm.Power.PowerVsRUNumeric(captureSeg, packetIndex, ruSpecOffset);
            IqImbalanceRUResult = Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.Ofdm.Iqim.IqImalanceRUNumeric(captureSeg, packetIndex, ruSpecOffset);
            EvmRUResult = Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.Ofdm.Aevm.EvmVsRUNumeric(captureSeg, packetIndex, ruSpecOffset);
            EvmResult = Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.Ofdm.EvmNumeric(captureSeg, packetIndex, grpSpecOffset);
        }

        public override void ReadSettings()
        {
            base.ReadSettings();
            // Cleared after the base call, so changes made while reading from the instrument are
            // not left marked as pending.
            EnabledChanged = false;
        }

        public override void ApplySettings(bool forceUpdate)
        {
            base.ApplySettings(forceUpdate);
            // Cleared after applying, so the applied state is not reported as changed again.
            EnabledChanged = false;
        }
    }
}
