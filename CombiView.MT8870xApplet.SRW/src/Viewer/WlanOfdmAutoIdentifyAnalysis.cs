/*
 * Builds the viewer analysis for a WLAN OFDM auto-identify segment. It first runs the segment's
 * HE_MUErrorCheck_And_Add step, then adds three measurement groups (output power, modulation
 * accuracy, frequency), each fed with measurements fetched from the segment by name. It also keeps
 * a WlanOfdmAutoIdOverrideSettingsGroup for the override dialog, and its properties expose the
 * segment's port, channel, capture and settings objects under displayed names. The override group
 * needs the viewer to show its dialog, so the class listens to its own PropertyChanged and copies
 * ParentViewer into the group whenever that property changes.
 */
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Class representing the wlan ofdm auto-identify analysis.
    /// </summary>
    [Mapping(typeof(WlanOfdmAutoIdentifySegment))]
    public class WlanOfdmAutoIdentifyAnalysis : BaseSegmentAnalysis
    {
        /// <summary>
        /// This is the same segment passed to the base constructor, kept with its concrete type so
        /// its options and named measurements can be reached.
        /// </summary>
        private WlanOfdmAutoIdentifySegment wlanOfdmAutoIdentifySegment;
        private WlanOfdmAutoIdOverrideSettingsGroup overrideSettingsGroup;
        private bool disposed;

        public WlanOfdmAutoIdentifyAnalysis(WlanOfdmAutoIdentifySegment wlanOfdmAutoIdentifySegment)
            : base("WLAN SISO Auto-ID OFDM", wlanOfdmAutoIdentifySegment)
        {
            this.wlanOfdmAutoIdentifySegment = wlanOfdmAutoIdentifySegment;

            // This is called before the groups below look up their measurements by name, so they
            // see the segment as this call leaves it.
            this.wlanOfdmAutoIdentifySegment.HE_MUErrorCheck_And_Add();

            overrideSettingsGroup = new WlanOfdmAutoIdOverrideSettingsGroup(this.wlanOfdmAutoIdentifySegment);         

            Add(new WlanOfdmAutoIdentifyOutputPowerMeasGroup(
                wlanOfdmAutoIdentifySegment.Measurement("WlanTransmitPowerMeasurement"),
                wlanOfdmAutoIdentifySegment.Measurement("WlanPowerProfileGraphicalMeasurement"),
                wlanOfdmAutoIdentifySegment.Measurement("WlanCcdfMeasurement"),
                this.wlanOfdmAutoIdentifySegment.Mt8870xOptions 
                ));

            // The arguments are positional: the sixth slot is passed empty, and the remaining
            // measurements follow in the order the group's constructor takes them.
            Add(new WlanOfdmModAccuracyMeasGroup(
                wlanOfdmAutoIdentifySegment.Measurement("WlanOfdmAutoIdEvmMeasurement"),
                wlanOfdmAutoIdentifySegment.Measurement("WlanOfdmAutoIdAdvancedEvmMeasurement"),
                wlanOfdmAutoIdentifySegment.Measurement("WlanOfdmEvmConstellationMeasurement"),
                wlanOfdmAutoIdentifySegment.Measurement("WlanOfdmFrequencyErrorVsTimeMeasurement"),
                wlanOfdmAutoIdentifySegment.Measurement("WlanOfdmPhaseErrorVsSymbolMeasurement"),
                null, // Need to set null value here.
                wlanOfdmAutoIdentifySegment.Measurement("WlanOfdmEvmVsRUMeasurement"),
                wlanOfdmAutoIdentifySegment.Measurement("WlanOfdmPowerVsRUMeasurement"),
                wlanOfdmAutoIdentifySegment.Measurement("WlanOfdmIqAmplitudeImbalanceVsRUMeasurement"),
                wlanOfdmAutoIdentifySegment.Measurement("WlanOfdmIqPhaseImbalanceVsRUMeasurement"),
                wlanOfdmAutoIdentifySegment.Measurement("WlanOfdmEvmVsRUVsSymbolMeasurement"),
                wlanOfdmAutoIdentifySegment.Measurement("WlanOfdmDisplayResultVsRUMeasurement"),
                wlanOfdmAutoIdentifySegment.Measurement("WlanOfdmIqConstellationVsRUMeasurement")
                ));

            Add(new WlanOfdmAutoIdentifyFrequencyMeasGroup(
                wlanOfdmAutoIdentifySegment.Measurement("WlanSpectrumNumericMeasurement"),
                wlanOfdmAutoIdentifySegment.Measurement("WlanSpectrumGraphicalMeasurement"),
                this.wlanOfdmAutoIdentifySegment.Mt8870xOptions
                ));

            // The subscription is made last, after the override group exists, so a ParentViewer
            // change can always be forwarded to it.
            PropertyChanged += PropertyChangedHandler;
        }

        [SpecificControl(ItemPartType.Entry, typeof(PortNumberEntryControl))]
        public TestPort PortNumber
        {
            get
            {
                return this.CaptureSegment.PortNumber;
            }
            // The setter writes straight through to the capture segment, then raises PortNumber so
            // bound views re-read the value.
            set
            {
                this.CaptureSegment.PortNumber = value;
                OnPropertyChanged("PortNumber");
            }
        }

        [ReNaming(DisplayedText = "Channel Info")]
        public ChannelOFDMSettings ChannelOFDMSettings_BorderLess_
        {
            get
            {
                return this.ChannelOFDMSettings;
            }
        }

        [ReNaming(DisplayedText = "Segment Info")]
        public CapturePacketSegmentSettings GeneralSettings_BorderLess_
        {
            get
            {
                return this.CapturePacketSegmentSettings;
            }
        }

        /// <summary>
        /// Gets the auto-id override settings sub-view model.
        /// </summary>
        public WlanOfdmAutoIdOverrideSettingsGroup OverrideSettingsGroup_BorderLess_
        {
            get
            {
                return overrideSettingsGroup;
            }
        }

        [ReNaming(DisplayedText = "Settings")]
        public WlanOfdmAutoIdentifySegment Settings_BorderLess_
        {
            get
            {
                return wlanOfdmAutoIdentifySegment;
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not the auto-id override
        /// settings sub-view model will be hidden.
        /// </summary>
        [DoNotDisplay]
        public bool OverrideSettingsViewModel_BorderLess__IsHidden_
        {
            // This mirrors the group's flag, which is fixed when the group is constructed, so the
            // value does not change over this analysis's lifetime.
            get
            {
                return overrideSettingsGroup.OverrideSettingsIsHidden;
            }
        }

        /// <summary>
        /// The disposed flag makes repeated calls do nothing, so the handler is removed and the
        /// base is disposed only once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                PropertyChanged -= PropertyChangedHandler;
                base.Dispose(disposing);
                disposed = true;
            }
        }

        /// <summary>
        /// Forwards this analysis's ParentViewer to the override group, which needs it in
        /// OverrideSettingsCommandExecute; every other property change is ignored.
        /// </summary>
        private void PropertyChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ParentViewer")
            {
                overrideSettingsGroup.ParentViewer = this.ParentViewer;
            }
        }
    }
}
