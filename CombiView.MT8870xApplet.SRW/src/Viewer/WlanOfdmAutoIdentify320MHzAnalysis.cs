/*
 * Builds the viewer-side analysis for a 320 MHz WLAN OFDM auto-identify segment. The constructor
 * keeps the segment, runs HE_MUErrorCheck_And_Add on it and creates an override settings group
 * bound to it. It then registers output-power, modulation-accuracy and frequency measurement
 * groups, each built from measurements looked up by name on the segment. Published properties
 * expose the segment, its channel and capture settings, and the override group. A PropertyChanged
 * subscription made in the constructor copies ParentViewer changes into the override group and is
 * removed in Dispose.
 */
using System.ComponentModel;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    [Mapping(typeof(WlanOfdmAutoIdentify320MHzSegment))]
    public class WlanOfdmAutoIdentify320MHzAnalysis : BaseSegmentAnalysis
    {
        // Common
        private WlanOfdmAutoIdentify320MHzSegment wlanOfdmAutoIdentify320MHzSegment = null;

        /// <summary>
        /// Created in the constructor from the same segment; its ParentViewer is kept in step by
        /// PropertyChangedHandler rather than set here.
        /// </summary>
        private WlanOfdmAutoId320MHzOverrideSettingsGroup override320MHzSettingsGroup;

        // DisposePattern
        private bool disposed = false;

        public WlanOfdmAutoIdentify320MHzAnalysis(WlanOfdmAutoIdentify320MHzSegment wlanOfdmAutoIdentify320MHzSegment)
            : base("WLAN SISO Auto-ID OFDM 320MHz", wlanOfdmAutoIdentify320MHzSegment)
        {
            this.wlanOfdmAutoIdentify320MHzSegment = wlanOfdmAutoIdentify320MHzSegment;
            // Runs on the segment before the override group and any measurement group is created
            // from it, so those objects see the segment as this call leaves it.
            this.wlanOfdmAutoIdentify320MHzSegment.HE_MUErrorCheck_And_Add();
            override320MHzSettingsGroup = new WlanOfdmAutoId320MHzOverrideSettingsGroup(this.wlanOfdmAutoIdentify320MHzSegment);

            // Groups are added in this order: output power, modulation accuracy, frequency.
            base.Add(new WlanOfdmAutoIdentifyOutputPowerMeasGroup(
                wlanOfdmAutoIdentify320MHzSegment.Measurement("WlanTransmitPowerMeasurement"),
                wlanOfdmAutoIdentify320MHzSegment.Measurement("WlanPowerProfileGraphicalMeasurement"),
                wlanOfdmAutoIdentify320MHzSegment.Measurement("WlanCcdfMeasurement"),
                this.wlanOfdmAutoIdentify320MHzSegment.Mt8870xOptions));

            base.Add(new WlanOfdmModAccuracyMeasGroup(
                wlanOfdmAutoIdentify320MHzSegment.Measurement("WlanOfdmAutoIdEvmMeasurement"),
                wlanOfdmAutoIdentify320MHzSegment.Measurement("WlanOfdmAutoIdAdvancedEvmMeasurement"),
                wlanOfdmAutoIdentify320MHzSegment.Measurement("WlanOfdmEvmConstellationMeasurement"),
                wlanOfdmAutoIdentify320MHzSegment.Measurement("WlanOfdmFrequencyErrorVsTimeMeasurement"),
                wlanOfdmAutoIdentify320MHzSegment.Measurement("WlanOfdmPhaseErrorVsSymbolMeasurement"),
                null,
                wlanOfdmAutoIdentify320MHzSegment.Measurement("WlanOfdmEvmVsRUMeasurement"),
                wlanOfdmAutoIdentify320MHzSegment.Measurement("WlanOfdmPowerVsRUMeasurement"),
                wlanOfdmAutoIdentify320MHzSegment.Measurement("WlanOfdmIqAmplitudeImbalanceVsRUMeasurement"),
                wlanOfdmAutoIdentify320MHzSegment.Measurement("WlanOfdmIqPhaseImbalanceVsRUMeasurement"),
                wlanOfdmAutoIdentify320MHzSegment.Measurement("WlanOfdmEvmVsRUVsSymbolMeasurement"),
                wlanOfdmAutoIdentify320MHzSegment.Measurement("WlanOfdmDisplayResultVsRUMeasurement"),
                wlanOfdmAutoIdentify320MHzSegment.Measurement("WlanOfdmIqConstellationVsRUMeasurement")));
            base.Add(new WlanOfdmAutoIdentifyFrequencyMeasGroup(
                wlanOfdmAutoIdentify320MHzSegment.Measurement("WlanSpectrumNumericMeasurement"),
                wlanOfdmAutoIdentify320MHzSegment.Measurement("WlanSpectrumGraphicalMeasurement"),
                this.wlanOfdmAutoIdentify320MHzSegment.Mt8870xOptions));
            // Subscribes to this object's own change notifications; Dispose removes the same
            // handler.
            PropertyChanged += new PropertyChangedEventHandler(PropertyChangedHandler);
        }

        #region Public Properties
        [SpecificControl(ItemPartType.Entry, typeof(PortNumberEntryControl))]
        public TestPort PortNumber
        {
            get { return CaptureSegment.PortNumber; }
            // The port lives on CaptureSegment, so reads and writes go straight through; the
            // change notification reaches PropertyChangedHandler but is ignored there.
            set { CaptureSegment.PortNumber = value; OnPropertyChanged("PortNumber"); }
        }
        #endregion //Public Properties


        #region Publishing Properties
        [ReNaming(DisplayedText = "Channel Info")]
        public ChannelOFDMSettings ChannelOFDMSettings_BorderLess_
        {
            get { return ChannelOFDMSettings; }
        }

        [ReNaming(DisplayedText = "Segment Info")]
        public CapturePacketSegmentSettings GeneralSettings_BorderLess_
        {
            get { return CapturePacketSegmentSettings; }
        }

        public WlanOfdmAutoId320MHzOverrideSettingsGroup OverrideSettingsGroup_BorderLess_
        {
            get { return override320MHzSettingsGroup; }
        }

        [DoNotDisplay]
        public bool OverrideSettingsViewModel_BorderLess__IsHidden_
        {
            // Read from the override group on every access, so it reflects that group's current
            // state rather than a cached value.
            get { return override320MHzSettingsGroup.OverrideSettingsIsHidden; }
        }

        public WlanOfdmAutoIdentify320MHzSegment Settings_BorderLess_
        {
            get { return wlanOfdmAutoIdentify320MHzSegment; }
        }
        #endregion //Publishing Properties

        protected override void Dispose(bool disposing)
        {
            // The flag makes a second Dispose call do nothing, so the handler is not removed twice
            // and base.Dispose runs once.
            if (!disposed)
            {
                // Removing a newly created delegate still works because delegates compare equal
                // when they have the same target and method.
                PropertyChanged -= new PropertyChangedEventHandler(PropertyChangedHandler);
                base.Dispose(disposing);
                disposed = true;
            }
        }

        private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // Only ParentViewer is forwarded; every other property name, including PortNumber, is
            // ignored here.
            if (e.PropertyName == "ParentViewer")
            {
                override320MHzSettingsGroup.ParentViewer = ParentViewer;
            }
        }
    }
}
