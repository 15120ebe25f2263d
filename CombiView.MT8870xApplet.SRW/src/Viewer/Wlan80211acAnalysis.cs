/*
 * Presents a WLAN SISO 802.11ac capture segment as an analysis made of three measurement groups:
 * output power, OFDM modulation accuracy and frequency. Each group receives measurements looked up
 * by name on the segment. The Mapping attribute ties this view to the segment type. The port
 * number is passed through to the capture segment with a change notification, and the packet
 * segment settings and the segment itself are exposed for display.
 */
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    [Mapping(typeof(Wlan80211acSegment))]
    public class Wlan80211acAnalysis : BaseSegmentAnalysis
    {
        private Wlan80211acSegment wlan80211acSegment;

        public Wlan80211acAnalysis(Wlan80211acSegment wlan80211acSegment)
            : base("WLAN SISO 802.11ac", wlan80211acSegment)
        {
            this.wlan80211acSegment = wlan80211acSegment;

            // The two null arguments leave those measurement slots of the output power group
            // empty.
            this.Add(new WlanOutputPowerMeasGroup(wlan80211acSegment.Measurement("WlanTransmitPowerMeasurement"), null, null, wlan80211acSegment.Measurement("WlanPowerProfileGraphicalMeasurement"), wlan80211acSegment.Measurement("WlanCcdfMeasurement")));
            this.Add(new WlanOfdmModAccuracyMeasGroup(wlan80211acSegment.Measurement("Wlan80211acEvmMeasurement"), wlan80211acSegment.Measurement("Wlan80211acAdvancedEvmMeasurement"), wlan80211acSegment.Measurement("WlanOfdmEvmConstellationMeasurement"), wlan80211acSegment.Measurement("WlanOfdmFrequencyErrorVsTimeMeasurement"), wlan80211acSegment.Measurement("WlanOfdmPhaseErrorVsSymbolMeasurement")));
            this.Add(new Wlan80211acFrequencyMeasGroup(wlan80211acSegment.Measurement("WlanSpectrumNumericMeasurement"), wlan80211acSegment.Measurement("WlanSpectrumGraphicalMeasurement")));
        }

        [SpecificControl(ItemPartType.Entry, typeof(PortNumberEntryControl))]
        public TestPort PortNumber
        {
            get { return this.CaptureSegment.PortNumber; }
            // Writes to the capture segment first, then raises the notification so the bound port
            // entry control shows the new value.
            set
            {
                this.CaptureSegment.PortNumber = value;
                this.OnPropertyChanged("PortNumber");
            }
        }

        [ReNaming(DisplayedText = "Segment Info")]
        public CapturePacketSegmentSettings GeneralSettings_BorderLess_
        {
            get { return this.CapturePacketSegmentSettings; }
        }

        public Wlan80211acSegment Settings_BorderLess_
        {
            get { return this.wlan80211acSegment; }
        }
    }
}
