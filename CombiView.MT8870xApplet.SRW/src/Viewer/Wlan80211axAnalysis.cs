/*
 * Builds the analysis view for an 802.11ax capture segment. The constructor first runs the
 * segment's two check-and-add calls. It then adds four groups: output power, modulation accuracy,
 * frequency, and header analysis. Each group receives segment measurements looked up by name. An
 * RU/MCS settings group is created only when an option check reaches a threshold, and a hidden
 * flag records whether it was created. The class listens to its own property changes to pass its
 * parent viewer on to that optional group.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Controls;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    [Mapping(typeof(Wlan80211axSegment))]
    public class Wlan80211axAnalysis : BaseSegmentAnalysis
    {
        private readonly Wlan80211axSegment wlan80211axSegment;
        private readonly WlanOfdmRUMCSSettingsGroup ruMcsSettingsGroup;

        public Wlan80211axAnalysis(Wlan80211axSegment wlan80211axSegment)
            : base("WLAN SISO 802.11ax", wlan80211axSegment)
        {
            this.wlan80211axSegment = wlan80211axSegment;

            // These two segment calls run before any measurement group is built in this
            // constructor.
            wlan80211axSegment.UnusedToneErrorCheck_And_Add();

            wlan80211axSegment.HE_MUErrorCheck_And_Add();

            // The second and third slots are passed null, so this power group gets no measurements
            // there.
            Add(new WlanOutputPowerMeasGroup(wlan80211axSegment.Measurement("WlanTransmitPowerMeasurement"),
                                             null,
                                             null,
                                             wlan80211axSegment.Measurement("WlanPowerProfileGraphicalMeasurement"),
                                             wlan80211axSegment.Measurement("WlanCcdfMeasurement")));

            Add(new WlanOfdmModAccuracyMeasGroup(wlan80211axSegment.Measurement("Wlan80211axEvmMeasurement"),
                                                 wlan80211axSegment.Measurement("Wlan80211axAdvancedEvmMeasurement"),
                                                 wlan80211axSegment.Measurement("WlanOfdmEvmConstellationMeasurement"),
                                                 wlan80211axSegment.Measurement("WlanOfdmFrequencyErrorVsTimeMeasurement"),
                                                 wlan80211axSegment.Measurement("WlanOfdmPhaseErrorVsSymbolMeasurement"),
                                                 wlan80211axSegment.Measurement("Wlan80211axAdvancedUnusedToneMeasurement"),
                                                 wlan80211axSegment.Measurement("WlanOfdmEvmVsRUMeasurement"),
                                                 wlan80211axSegment.Measurement("WlanOfdmPowerVsRUMeasurement"),
                                                 wlan80211axSegment.Measurement("WlanOfdmIqAmplitudeImbalanceVsRUMeasurement"),
                                                 wlan80211axSegment.Measurement("WlanOfdmIqPhaseImbalanceVsRUMeasurement"),
                                                 wlan80211axSegment.Measurement("WlanOfdmEvmVsRUVsSymbolMeasurement"),
                                                 wlan80211axSegment.Measurement("WlanOfdmDisplayResultVsRUMeasurement"),
                                                 wlan80211axSegment.Measurement("WlanOfdmIqConstellationVsRUMeasurement")));
            
            Add(new Wlan80211axFrequencyMeasGroup(wlan80211axSegment.Measurement("WlanSpectrumNumericMeasurement"),
                                                  wlan80211axSegment.Measurement("WlanSpectrumGraphicalMeasurement")));

            Add(new Wlan80211axHeaderAnalysis(wlan80211axSegment.Measurement("WlanHeaderAnalysisMeasurement")));

            // The value returned here is compared with a fixed threshold. For example, 20070
            // creates the group and clears the hidden flag, while 20069 sets the flag and leaves
            // the group field null.
            int RUMCSVal = Rendalor.SELNOVAN.SRWireless.Common.WlanSTATSRWVERS.OptionCheckTB_160MHz(); //  55455   RUMCS Option TB code 
            if (RUMCSVal >= 20070)
            {
                RUMCSSettingsGroup_BorderLess__IsHidden_ = false;
                ruMcsSettingsGroup = new WlanOfdmRUMCSSettingsGroup(wlan80211axSegment);
            }
            else
            {
                RUMCSSettingsGroup_BorderLess__IsHidden_ = true;
            }


            // The subscription is made after the optional group exists, so the handler can hand it
            // the parent viewer whenever that changes.
            PropertyChanged += PropertyChangedHandler;
        }


        /// <summary>
        /// The attribute pairs this property with PortNumberEntryControl, whose two-way binding
        /// writes the chosen port back through this setter.
        /// </summary>
        [SpecificControl(ItemPartType.Entry, typeof(PortNumberEntryControl))]
        public TestPort PortNumber
        {
            get { return CaptureSegment.PortNumber; }
            set
            {
                // The port is stored on the capture segment itself, and the change notification
                // lets bound views refresh.
                CaptureSegment.PortNumber = value;
                OnPropertyChanged("PortNumber");
            }
        }

        /// <summary>
        /// Exposes the base class's segment settings under the displayed label "Segment Info".
        /// </summary>
        [ReNaming(DisplayedText = "Segment Info")]
        public CapturePacketSegmentSettings GeneralSettings_BorderLess_
        {
            get { return CapturePacketSegmentSettings; }
        }


        /// <summary>
        /// Only ParentViewer changes are handled, and the null check skips forwarding when the
        /// RU/MCS group was never created.
        /// </summary>
        private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ParentViewer")
            {
                if (ruMcsSettingsGroup != null)
                {
                    ruMcsSettingsGroup.ParentViewer = ParentViewer;
                }
            }
        }

        public Wlan80211axSegment Settings_BorderLess_
        {
            get { return wlan80211axSegment; }
        }

        /// <summary>
        /// Returns null when the option check fell below the threshold; consumers should read the
        /// hidden flag together with this value.
        /// </summary>
        public WlanOfdmRUMCSSettingsGroup RUMCSSettingsGroup_BorderLess_
        {
            get { return ruMcsSettingsGroup; }
        }


        #region Visibility
        //取得条件ごとに以下を追加

        //  55453   802.11axのRUMCS単独オプション
        [XmlIgnore][DoNotDisplay]public bool RUMCSSettingsGroup_BorderLess__IsHidden_ { get; private set; }
        private bool RUMCSSettingsGroup_BorderLess_IsHidden;    //Last visibility status
        #endregion

    }
}
