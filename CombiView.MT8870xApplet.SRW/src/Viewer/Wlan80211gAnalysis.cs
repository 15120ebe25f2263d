/*
 * Builds the viewer model for an 802.11g capture segment. It passes the segment to the base
 * analysis and adds three measurement groups: output power, OFDM modulation accuracy and
 * frequency. Each group gets the segment measurements it looks up by name. It also exposes the
 * segment's port, channel settings, packet settings and the raw segment as properties for the
 * settings panels. The "_BorderLess_" suffix and the ReNaming attributes shape how those
 * properties are shown.
 */
using System.Windows.Controls;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// The Mapping attribute ties this analysis to Wlan80211gSegment.
    /// </summary>
    [Mapping(typeof(Wlan80211gSegment))]
    public class Wlan80211gAnalysis : BaseSegmentAnalysis
    {
        private Wlan80211gSegment wlan80211gSegment;

        public Wlan80211gAnalysis(Wlan80211gSegment wlan80211gSegment)
            : base("WLAN SISO 802.11g", wlan80211gSegment)
        {
            this.wlan80211gSegment = wlan80211gSegment;
            // The two nulls fill measurement slots this group accepts but 802.11g does not supply
            // here. The measurement name strings must match those registered on the segment.
            Add(new WlanOutputPowerMeasGroup(wlan80211gSegment.Measurement("WlanTransmitPowerMeasurement"),
                                             null, null,
                                             wlan80211gSegment.Measurement("WlanPowerProfileGraphicalMeasurement"),
                                             wlan80211gSegment.Measurement("WlanCcdfMeasurement")
                          ));
            // The five measurements cover numeric EVM, advanced EVM, constellation, frequency
            // error versus time and phase error versus symbol.
            Add(new WlanOfdmModAccuracyMeasGroup(wlan80211gSegment.Measurement("Wlan80211gEvmMeasurement"),
                                                 wlan80211gSegment.Measurement("Wlan80211gAdvancedEvmMeasurement"),
                                                 wlan80211gSegment.Measurement("WlanOfdmEvmConstellationMeasurement"),
                                                 wlan80211gSegment.Measurement("WlanOfdmFrequencyErrorVsTimeMeasurement"),
                                                 wlan80211gSegment.Measurement("WlanOfdmPhaseErrorVsSymbolMeasurement")
             ));
            // Spectrum results come in a numeric form and a graphical form.
            Add(new WlanFrequencyMeasGroup(wlan80211gSegment.Measurement("WlanSpectrumNumericMeasurement"),
                                           wlan80211gSegment.Measurement("WlanSpectrumGraphicalMeasurement")
             ));          
        }

        /// <summary>
        /// Shown with PortNumberEntryControl as its entry editor.
        /// </summary>
        [SpecificControl(ItemPartType.Entry, typeof(PortNumberEntryControl))]
        public TestPort PortNumber
        {
            get { return CaptureSegment.PortNumber; }
            // The port is stored on the segment itself. Raising PortNumber afterwards lets bound
            // views refresh.
            set { CaptureSegment.PortNumber = value; OnPropertyChanged("PortNumber"); }
        }

        /// <summary>
        /// Despite the "B" in its name, this returns the 802.11g channel settings, shown as
        /// "Channel Info".
        /// </summary>
        [ReNaming(DisplayedText = "Channel Info")]
        public ChannelGSettings ChannelBSettings_BorderLess_
        {
            get { return ChannelGSettings; }
        }

        [ReNaming(DisplayedText = "Segment Info")]
        public CapturePacketSegmentSettings GeneralSettings_BorderLess_
        {
            get { return CapturePacketSegmentSettings; }
        }

        /// <summary>
        /// This exposes the segment object itself so its own settings can be edited.
        /// </summary>
        public Wlan80211gSegment Settings_BorderLess_
        {
            get { return wlan80211gSegment; }
        }

    }
}
