/*
 * Builds the analysis view for a DSSS auto-identify capture segment. The constructor looks up the
 * segment's measurements by name and sorts them into three groups: output power, modulation
 * accuracy and frequency. Properties expose the test port, the channel and segment settings and
 * the segment itself to the UI, with attributes setting the display control or the displayed text.
 */
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    [Mapping(typeof(WlanDsssAutoIdentifySegment))]
    public class WlanDsssAutoIdentifyAnalysis : BaseSegmentAnalysis
    {
        #region Members

        /// <summary>
        /// The segment given to the constructor, returned as is by Settings_BorderLess_.
        /// </summary>
        private WlanDsssAutoIdentifySegment wlanDsssAutoIdentifySegment;

        #endregion
        /// <summary>
        /// Each Measurement call uses a string name, so these names must match the ones the segment
        /// knows.
        /// </summary>
        public WlanDsssAutoIdentifyAnalysis(
            WlanDsssAutoIdentifySegment wlanDsssAutoIdentifySegment)
            : base("WLAN SISO Auto-ID DSSS", wlanDsssAutoIdentifySegment)
        {
            this.wlanDsssAutoIdentifySegment = wlanDsssAutoIdentifySegment;

            // Configuration group items.
            Add(new WlanDsssOutputPowerMeasGroup(
                wlanDsssAutoIdentifySegment.Measurement("WlanTransmitPowerMeasurement"),
                wlanDsssAutoIdentifySegment.Measurement("WlanDsssPowerProfileNumericMeasurement"),
                wlanDsssAutoIdentifySegment.Measurement("WlanPowerProfileGraphicalMeasurement"),
                wlanDsssAutoIdentifySegment.Measurement("WlanCcdfMeasurement")));

            Add(new WlanDsssModAccuracyMeasGroup(
                wlanDsssAutoIdentifySegment.Measurement("WlanDsssEvmMeasurement"),
                wlanDsssAutoIdentifySegment.Measurement("WlanDsssEvmConstellationMeasurement")));

            Add(new WlanDsssFrequencyMeasGroup(
                wlanDsssAutoIdentifySegment.Measurement("WlanDsssSpectrumNumericMeasurement"),
                wlanDsssAutoIdentifySegment.Measurement("WlanSpectrumGraphicalMeasurement")));
        }

        #region Properties

        [SpecificControl(ItemPartType.Entry, typeof(PortNumberEntryControl))]
        public TestPort PortNumber
        {
            get
            {
                // Reads straight from the base CaptureSegment; no port value is kept in this
                // class.
                return CaptureSegment.PortNumber;
            }

            set
            {
                // Writes through to the segment first, then raises PropertyChanged so bound
                // controls read the new port back.
                CaptureSegment.PortNumber = value;
                OnPropertyChanged("PortNumber");
            }
        }

        
        /// <summary>
        /// Getter for renamed ChannelBSettings.
        /// </summary>
        [ReNaming(DisplayedText = "Channel Info")]
        public ChannelBSettings ChannelBSettings_BorderLess_
        {
            get
            {
                // Returns the base ChannelBSettings object unchanged; only the shown name differs.
                return this.ChannelBSettings;
            }
        }



        /// <summary>
        /// Getter for renamed GeneralSettings.
        /// </summary>
        [ReNaming(DisplayedText = "Segment Info")]
        public CapturePacketSegmentSettings GeneralSettings_BorderLess_
        {
            get
            {
                // Returns the base CapturePacketSegmentSettings object unchanged, shown as
                // "Segment Info".
                return this.CapturePacketSegmentSettings;
            }
        }

        /// <summary>
        /// Getter for renamed WlanDsssAutoIdentifySegment object.
        /// </summary>
        public WlanDsssAutoIdentifySegment Settings_BorderLess_
        {
            get
            {
                // Edits made through this object act on the segment the analysis was built from.
                return wlanDsssAutoIdentifySegment;
            }
        }

        #endregion

    }
}
