/*
 * Builds the viewer for a SISO 802.11b segment. The constructor looks up the segment's
 * measurements by name and arranges them into output power, modulation accuracy and frequency
 * groups, shown under the title passed to the base class. The properties below expose the port
 * number, the channel and segment settings, and the segment itself for editing.
 */
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// The attribute pairs this viewer with the Wlan80211bSegment type that its constructor takes.
    /// </summary>
    [Mapping(typeof(Wlan80211bSegment))]
    public class Wlan80211bAnalysis : BaseSegmentAnalysis
    {
        private Wlan80211bSegment wlan80211bSegment;

        public Wlan80211bAnalysis(Wlan80211bSegment wlan80211bSegment)
            : base("WLAN SISO 802.11b", wlan80211bSegment)
		{
            this.wlan80211bSegment = wlan80211bSegment;
			// Each lookup uses a string key and an as cast, so a measurement missing under that
			// key, or of another type, reaches its group as null instead of throwing here.
			Add(new WlanDsssOutputPowerMeasGroup(wlan80211bSegment.Measurement("WlanTransmitPowerMeasurement") as WlanTransmitPowerMeasurement,
												 wlan80211bSegment.Measurement("WlanDsssPowerProfileNumericMeasurement") as WlanDsssPowerProfileNumericMeasurement,
												 wlan80211bSegment.Measurement("WlanPowerProfileGraphicalMeasurement") as WlanPowerProfileGraphicalMeasurement,
                                                 wlan80211bSegment.Measurement("WlanCcdfMeasurement") as WlanCcdfMeasurement));
            Add(new WlanDsssModAccuracyMeasGroup(wlan80211bSegment.Measurement("WlanDsssEvmMeasurement") as WlanDsssEvmMeasurement,
											     wlan80211bSegment.Measurement("WlanDsssEvmConstellationMeasurement") as WlanDsssEvmConstellationMeasurement));
			Add(new WlanDsssFrequencyMeasGroup(wlan80211bSegment.Measurement("WlanDsssSpectrumNumericMeasurement") as WlanDsssSpectrumNumericMeasurement,
										 	   wlan80211bSegment.Measurement("WlanSpectrumGraphicalMeasurement") as WlanSpectrumGraphicalMeasurement));
		}
		
        [SpecificControl(ItemPartType.Entry, typeof(PortNumberEntryControl))]
        public TestPort PortNumber
        {
            get
            {
                return CaptureSegment.PortNumber;
            }
            set
            {
                // Writes through to the capture segment and then raises PropertyChanged with the
                // property name so bound controls reread it. The getter keeps no copy, so it
                // returns the segment's current port.
                CaptureSegment.PortNumber = value;
                OnPropertyChanged("PortNumber");
            }
        }
        #region BorderLess
        [ReNaming(DisplayedText = "Channel Info")]
        public ChannelBSettings ChannelBSettings_BorderLess_
        {
            get { return ChannelBSettings; }
        }
        
        [ReNaming(DisplayedText = "Segment Info")]
        public CapturePacketSegmentSettings GeneralSettings_BorderLess_
        {
            get { return CapturePacketSegmentSettings; }
        }
        #endregion
        #region Settings for MeasurementCollectionConfigure Editor
        public Wlan80211bSegment Settings_BorderLess_
        {
            get { return wlan80211bSegment; }
        }
        #endregion
	}
}
