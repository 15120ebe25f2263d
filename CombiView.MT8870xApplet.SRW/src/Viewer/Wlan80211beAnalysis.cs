/*
 * Builds the analysis view for a WLAN 802.11be segment. The constructor first runs the segment's
 * two error-check-and-add steps, then fetches measurements from the segment by name. It wraps them
 * into an output power group, a modulation accuracy group, a frequency group and a header analysis
 * group. An RU/MCS settings group is created only when an option check returns at least 20070;
 * otherwise it stays null and a hidden flag is set. The segment, the capture settings and the
 * optional group are exposed as properties, and a PropertyChanged handler passes the viewer's
 * ParentViewer on to the optional group.
 */
using System.ComponentModel;
using System.Xml.Serialization;

using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// The Mapping attribute ties this analysis to the Wlan80211beSegment type.
    /// </summary>
    [Mapping(typeof(Wlan80211beSegment))]
    public class Wlan80211beAnalysis : BaseSegmentAnalysis
    {
        #region Fields
        private Wlan80211beSegment wlan80211beSegment;
        private WlanOfdmRUMCSSettingsBEGroup ruMcsSettingsGroup;
        /// <summary>
        /// Backing field for RUMCSSettingsGroup_BorderLess__IsHidden_; it starts as false.
        /// </summary>
        private bool RUMCSSettingsGroup_BorderLess_IsHidden;
        #endregion

        #region Constructors
        public Wlan80211beAnalysis(Wlan80211beSegment wlan80211beSegment)
            : base("WLAN SISO 802.11be", wlan80211beSegment)
        {
            this.wlan80211beSegment = wlan80211beSegment;
            
            // Both calls run on the segment before any measurement is looked up by name below.
            wlan80211beSegment.UnusedToneErrorCheck_And_Add();
            wlan80211beSegment.HE_MUErrorCheck_And_Add();

            WlanOutputPowerMeasGroup         WlanXmtRampMeasurement;
            WlanOfdmModAccuracyMeasGroup     WlanOfdmModAccuracyMeasurement;


            // The power group gets no stream or cross power measurement; only transmit power,
            // power profile and CCDF are passed.
            WlanXmtRampMeasurement = new WlanOutputPowerMeasGroup(wlanTransmitPowerMeasurement : wlan80211beSegment.Measurement("WlanTransmitPowerMeasurement"),
                wlanStreamPowerMeasurement: null,
                wlanCrossPowerMeasurement: null,
                wlanPowerProfileGraphicalMeasurement: wlan80211beSegment.Measurement("WlanPowerProfileGraphicalMeasurement"),
                wlanCcdfMeasurement: wlan80211beSegment.Measurement("WlanCcdfMeasurement"));
                Add(WlanXmtRampMeasurement);

                // Every measurement is fetched by its string key. The advanced unused tone
                // measurement fills the parameter that takes either a combined EVM or an advanced
                // unused tone measurement.
                WlanOfdmModAccuracyMeasurement = new WlanOfdmModAccuracyMeasGroup(wlanOfdmEvmMeasurement                : wlan80211beSegment.Measurement("Wlan80211beEvmMeasurement"),
                                                                                  wlanOfdmEvmAdvancedMeasurement       : wlan80211beSegment.Measurement("Wlan80211beAdvancedEvmMeasurement"),
                                                                                  evmConstellationMeasurement          : wlan80211beSegment.Measurement("WlanOfdmEvmConstellationMeasurement"),
                                                                                  wlanOfdmFrequencyErrorVsTimeMeasurement: wlan80211beSegment.Measurement("WlanOfdmFrequencyErrorVsTimeMeasurement"),
                                                                                  wlanOfdmPhaseErrorVsSymbolMeasurement: wlan80211beSegment.Measurement("WlanOfdmPhaseErrorVsSymbolMeasurement"),
                                                                                  wlanOfdmEvmCombinedMeasurement_OR_wlanOfdmAdvancedUnusedToneMeasurement: wlan80211beSegment.Measurement("Wlan80211beAdvancedUnusedToneMeasurement"),
                                                                                  wlanOfdmEvmVsRUMeasurement           : wlan80211beSegment.Measurement("WlanOfdmEvmVsRUMeasurement"),
                                                                                  wlanOfdmPowerVsRUMeasurement         : wlan80211beSegment.Measurement("WlanOfdmPowerVsRUMeasurement"),
                                                                                  wlanOfdmIqAmplitudeImbalanceVsRUMeasurement: wlan80211beSegment.Measurement("WlanOfdmIqAmplitudeImbalanceVsRUMeasurement"),
                                                                                  wlanOfdmIqPhaseImbalanceVsRUMeasurement: wlan80211beSegment.Measurement("WlanOfdmIqPhaseImbalanceVsRUMeasurement"),
                                                                                  wlanOfdmEvmVsRUVsSymbolMeasurement   : wlan80211beSegment.Measurement("WlanOfdmEvmVsRUVsSymbolMeasurement"),
                                                                                  wlanOfdmDisplayResultVsRUMeasurement : wlan80211beSegment.Measurement("WlanOfdmDisplayResultVsRUMeasurement"),
                                                                                  wlanOfdmIqConstellationVsRUMeasurement: wlan80211beSegment.Measurement("WlanOfdmIqConstellationVsRUMeasurement"));                                                                                
            
            Add(WlanOfdmModAccuracyMeasurement);
            Add(new Wlan80211beFrequencyMeasGroup(wlanSpectrumNumericMeasurement : wlan80211beSegment.Measurement("WlanSpectrumNumericMeasurement"),
                wlanSpectrumGraphicalMeasurement: wlan80211beSegment.Measurement("WlanSpectrumGraphicalMeasurement")));
            Add(new Wlan80211beHeaderAnalysis(headerAnalysisMeasurement: wlan80211beSegment.Measurement("WlanHeaderAnalysisMeasurement")));


            int ival = 0;

            // The returned value alone decides whether the RU/MCS settings group exists.
            ival = WlanSTATSRWVERS.OptionCheckTB_160MHz();

            // At 20070 or above, the group is built and the hidden flag is set to false. Below it,
            // the group stays null, so RUMCSSettingsGroup_BorderLess_ returns null, and the flag
            // becomes true. Since the field starts false, only the true case raises a change
            // notification.
            if (ival >= 20070)
            {
                RUMCSSettingsGroup_BorderLess__IsHidden_ = false;
                ruMcsSettingsGroup = new WlanOfdmRUMCSSettingsBEGroup(wlan80211beSegment);
            }
            else
            {
                RUMCSSettingsGroup_BorderLess__IsHidden_ = true;
            }



            // Subscribed after the optional group is created, so any later ParentViewer assignment
            // reaches it.
            this.PropertyChanged += new PropertyChangedEventHandler(PropertyChangedHandler);            
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Reads and writes the capture segment's port directly and raises its own change
        /// notification after every assignment, even when the value is unchanged. The attribute
        /// selects PortNumberEntryControl as the entry control.
        /// </summary>
        [SpecificControl(ItemPartType.Entry, typeof(PortNumberEntryControl))]
        public TestPort PortNumber
        {
            get { return CaptureSegment.PortNumber; }
            set {
                CaptureSegment.PortNumber = value;
                OnPropertyChanged("PortNumber");
            }
        }
        #endregion

        #region ReNaming
        /// <summary>
        /// Exposes the base CapturePacketSegmentSettings under the displayed label "Segment Info".
        /// </summary>
        [ReNaming(DisplayedText = "Segment Info")]
        public CapturePacketSegmentSettings GeneralSettings_BorderLess_
        {
            get { return this.CapturePacketSegmentSettings; }
        }
        #endregion

        #region private Methods
        /// <summary>
        /// Forwards ParentViewer to the RU/MCS settings group when it exists; nothing happens when
        /// the group was not created.
        /// </summary>
        private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ParentViewer")
            {
                if (this.ruMcsSettingsGroup != null)
                {
                    this.ruMcsSettingsGroup.ParentViewer = this.ParentViewer;
                }
            }

        }

        #endregion



        #region Public Properties for SELNOVAN UI

        /// <summary>
        /// Returns the segment passed to the constructor.
        /// </summary>
        public Wlan80211beSegment Settings_BorderLess_
        {
            get { return this.wlan80211beSegment; }
        }

        public WlanOfdmRUMCSSettingsBEGroup RUMCSSettingsGroup_BorderLess_
        {
            get { return this.ruMcsSettingsGroup; }
        }


        /// <summary>
        /// Neither serialized to XML nor displayed. The private setter raises PropertyChanged only
        /// when the value actually changes: true after false notifies, false after false does not.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public bool RUMCSSettingsGroup_BorderLess__IsHidden_
        {
            get
            {
                return RUMCSSettingsGroup_BorderLess_IsHidden;
            }
            private set
            {
                if (value != RUMCSSettingsGroup_BorderLess_IsHidden)
                {
                    RUMCSSettingsGroup_BorderLess_IsHidden = value;
                    this.OnPropertyChanged(() => RUMCSSettingsGroup_BorderLess__IsHidden_);
                }
            }
        }
        #endregion

    }
}
