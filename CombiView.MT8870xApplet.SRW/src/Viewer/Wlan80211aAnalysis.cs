/*
 * Presents an 802.11a capture segment in the viewer as a segment analysis. The constructor looks
 * up the segment's measurements by name and groups them into output power, OFDM modulation
 * accuracy and frequency measurement groups. The properties expose the test port, channel
 * settings, segment settings and the segment itself for display. The Mapping attribute names
 * Wlan80211aSegment as the segment type this view is associated with.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.Mt8870x.Functions;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    [Mapping(typeof(Rendalor.SELNOVAN.Mt8870x.Functions.Srw.Wlan80211aSegment))]
    public class Wlan80211aAnalysis : BaseSegmentAnalysis
    {
        private Rendalor.SELNOVAN.Mt8870x.Functions.Srw.Wlan80211aSegment wlan80211aSegment;

        [SpecificControl(ItemPartType.Entry, typeof(PortNumberEntryControl))]
        public Rendalor.SELNOVAN.Mt8870x.Driver.Types.TestPort PortNumber
        {
            // Port reads and writes pass straight through to the shared CaptureSegment, so the
            // view keeps no copy of its own.
            get { return CaptureSegment.PortNumber; }
            set 
            { 
                // The segment is written before the change notification is raised, so listeners
                // reacting to it read the new port.
                CaptureSegment.PortNumber = value;
                base.OnPropertyChanged("PortNumber");
            }
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Wlan80211aAnalysis"/> class.
        /// </summary>
        public Wlan80211aAnalysis(Wlan80211aSegment wlan80211aSegment)
            : base("WLAN SISO 802.11a", wlan80211aSegment)
        {
            this.wlan80211aSegment = wlan80211aSegment;
            // Each measurement is fetched by its string name. The two null arguments supply no
            // measurement for those positions of the output power group.
            this.Add(new WlanOutputPowerMeasGroup(wlan80211aSegment.Measurement("WlanTransmitPowerMeasurement"),
                                                     null,
                                                     null,
                                                     wlan80211aSegment.Measurement("WlanPowerProfileGraphicalMeasurement"),
                                                     wlan80211aSegment.Measurement("WlanCcdfMeasurement")));

            // The modulation accuracy group combines the 802.11a EVM and advanced EVM measurements
            // with the OFDM constellation, frequency error vs time and phase error vs symbol
            // measurements.
            this.Add(new WlanOfdmModAccuracyMeasGroup(wlan80211aSegment.Measurement("Wlan80211aEvmMeasurement"),
                                                      wlan80211aSegment.Measurement("Wlan80211aAdvancedEvmMeasurement"),
                                                      wlan80211aSegment.Measurement("WlanOfdmEvmConstellationMeasurement"), 
                                                      wlan80211aSegment.Measurement("WlanOfdmFrequencyErrorVsTimeMeasurement"),
                                                      wlan80211aSegment.Measurement("WlanOfdmPhaseErrorVsSymbolMeasurement")));

            // The frequency group receives the numeric and the graphical spectrum measurements of
            // the same segment.
            this.Add(new WlanFrequencyMeasGroup(wlan80211aSegment.Measurement("WlanSpectrumNumericMeasurement"), wlan80211aSegment.Measurement("WlanSpectrumGraphicalMeasurement")));
        }

        /// <summary>
        /// Channel Info
        /// </summary>
        [ReNaming(DisplayedText = "Channel Info")]
        public ChannelASettings ChannelASettings_BorderLess_
        {
            // Re-exposes the base class's channel settings under the display name "Channel Info".
            get { return this.ChannelASettings; }
        }

        /// <summary>
        /// Segment Info
        /// </summary>
        [ReNaming(DisplayedText = "Segment Info")]
        public CapturePacketSegmentSettings GeneralSettings_BorderLess_
        {
            get { return this.CapturePacketSegmentSettings; }
        }

        /// <summary>
        /// For table view purpose. Simply return the settings
        /// </summary>
        public Wlan80211aSegment Settings_BorderLess_
        {
            // Returns the segment object stored at construction, so edits made through the table
            // act on that same segment.
            get { return wlan80211aSegment; }
        }
    }
}
