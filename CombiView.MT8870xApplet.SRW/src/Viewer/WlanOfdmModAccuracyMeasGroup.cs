/*
 * Groups one WLAN OFDM segment's modulation-accuracy views and their analysis settings into a
 * single test configuration titled "Frequency / Modulation Measurements". The constructor casts
 * each incoming ISegmentMeasurement to its concrete type and wraps every available one in a view
 * object added to the group. It gates the unused-tone and per-RU views on the value from
 * WlanSTATSRWVERS.OptionCheckTB_160MHz and on the segment's interfaces. It builds setting objects
 * from the base EVM measurement, and Param_Hidden_Switch then decides which of them are hidden.
 * While the group lives, Enabled changes on certain views are pushed back to the advanced
 * measurements, and Dispose detaches those handlers.
 */
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    internal class WlanOfdmModAccuracyMeasGroup : BaseTestConfiguration
    {
        #region Fields

        /// <summary>
        /// Concrete measurements taken from the constructor arguments with "as", so each one is
        /// null when its argument was null or of another type.
        /// </summary>
        private WlanOfdmEvmMeasurement evmMeasurement;
        private WlanOfdmCombinedEvmMeasurement evmCombinedMeasurement;
        private WlanOfdmAdvancedEvmMeasurement evmAdvancedMeasurement;
        private WlanOfdmAdvancedUnusedToneMeasurement unusedToneAdvancedMeasurement;
        private WlanEvmConstellationMeasurement evmConstellationMeasurement;
        /// <summary>
        /// The per-RU and error-versus-time/symbol measurements can be null; the views built from
        /// them are only created when they are non-null.
        /// </summary>
        private WlanOfdmFrequencyErrorVsTimeMeasurement frequencyErrorVsTimeMeasurement = null;
        private WlanOfdmPhaseErrorVsSymbolMeasurement phaseErrorVsSymbolMeasurement = null;
        private WlanOfdmEvmVsRUMeasurement wlanOfdmEvmVsRUMeasurement = null;
        private WlanOfdmPowerVsRUMeasurement wlanOfdmPowerVsRUMeasurement = null;
        private WlanOfdmIqAmplitudeImbalanceVsRUMeasurement wlanOfdmIqAmplitudeImbalanceVsRUMeasurement = null;
        private WlanOfdmIqPhaseImbalanceVsRUMeasurement wlanOfdmIqPhaseImbalanceVsRUMeasurement = null;
        private WlanOfdmEvmVsRUVsSymbolMeasurement wlanOfdmEvmVsRUVsSymbolMeasurement = null;
        private WlanOfdmDisplayResultVsRUMeasurement wlanOfdmDisplayResultVsRUMeasurement = null;
        private WlanOfdmIqConstellationVsRUMeasurement wlanOfdmIqConstellationVsRUMeasurement = null;

        /// <summary>
        /// View objects added to the group. evmMeas, the centre-frequency, symbol-clock,
        /// IQ-imbalance, spectral-flatness, EVM-vs-symbol and EVM-vs-subcarrier views are created
        /// on every construction. The rest are created only when their measurement exists and the
        /// option value passes its threshold, so code touching them must allow null.
        /// </summary>
        private WlanOfdmEvmMeas evmMeas;
        private WlanOfdmEvmUnusedToneErrorMeas unusedToneErrorMeas;
        private WlanOfdmEvmUnusedToneErrorProfileMeas unusedToneErrorProfileMeas;
        private WlanOfdmEvmCentreFrequencyLeakageMeas centreFrequencyLeakageMeas;
        private WlanOfdmEvmCentreFrequencyToleranceMeas centreFrequencyToleranceMeas;
        private WlanOfdmEvmSymbolClockFrequencyToleranceMeas symbolClockFrequencyToleranceMeas;
        private WlanOfdmIqImbalanceMeas iqImbalanceMeas;
        private WlanOfdmEvmCombinedMeas evmCombinedMeas;
        private WlanOfdmSpectralFlatnessMeas spectralFlatnessMeas;
        private WlanOfdmEvmVsSymbolMeas evmVsSymbolMeas;
        private WlanOfdmEvmVsSubcarrierMeas evmVsSubcarrierMeas;
        private WlanOfdmFrequencyErrorVsTimeMeas frequencyErrorVsTimeMeas = null;
        private WlanOfdmPhaseErrorVsSymbolMeas phaseErrorVsSymbolMeas = null;
        private WlanOfdmEvmVsRUMeas wlanOfdmEvmVsRUMeas = null;
        private WlanOfdmPowerVsRUMeas wlanOfdmPowerVsRUMeas = null;
        private WlanOfdmIqAmplitudeImbalanceVsRUMeas wlanOfdmIqAmplitudeImbalanceVsRUMeas = null;
        private WlanOfdmIqPhaseImbalanceVsRUMeas wlanOfdmIqPhaseImbalanceVsRUMeas = null;
        private WlanOfdmEvmVsRUVsSymbolMeas wlanOfdmEvmVsRUVsSymbolMeas = null;
        private WlanOfdmDisplayResultVsRUMeas wlanOfdmDisplayResultVsRUMeas = null;
        private WlanOfdmIqConstellationVsRUMeas wlanOfdmIqConstellationVsRUMeas = null;

        /// <summary>
        /// Settings exposed through the public properties below; every one of these is built from
        /// the base EVM measurement in the constructor.
        /// </summary>
        private WlanOfdmEvmAnalysisSettings analysisSettings;
        private WlanOfdmEvmClockErrorAnalysisSettings clockErrorAnalysisSettings;
        private WlanOfdmEvmChannelEstimationSettings channelEstimationSettings;
        private WlanOfdmEvmFrequencyCorrectionSettings frequencyCorrectionSettings;
        /// <summary>
        /// Set only through FrequencyCorrectionSettings_IsHidden_; nothing in this class assigns it
        /// otherwise, so it stays false until a caller changes it.
        /// </summary>
        private bool frequencyCorrectionSettingsIsHidden;
        private WlanOfdmEvmPilotTrackingSettings pilotTrackingSettings;
        private WlanOfdmEvmSymbolClockErrorCorrectionSettings symbolClockErrorCorrectionSettings;
        private WlanOfdmEvmTBEVMLimitMode tBEVMLimitMode;

        /// <summary>
        /// Stay null unless the matching per-RU measurement was supplied and the option value is at
        /// least 20070.
        /// </summary>
        private WlanOfdmIqConstellationVsRUSettings ruSettings;
        private WlanOfdmEvmVsSymbolVsRUSettings symbolSettings;

        /// <summary>
        /// Guards Dispose so the handlers are detached and the settings disposed at most once.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Visibility flags computed by Param_Hidden_Switch and read through the _IsHidden_
        /// properties.
        /// </summary>
        private bool TBEVMLimitModeIsHidden;
        private bool RUSettingsIsHidden;
        private bool SymbolSettingsIsHidden;

        #endregion

        /// <summary>
        /// Passes null as the sixth measurement, so no combined-EVM or unused-tone views are built;
        /// the chained constructor then also passes null for all seven per-RU measurements.
        /// </summary>
        public WlanOfdmModAccuracyMeasGroup(ISegmentMeasurement wlanOfdmEvmMeasurement, ISegmentMeasurement wlanOfdmEvmAdvancedMeasurement, ISegmentMeasurement evmConstellationMeasurement,
             ISegmentMeasurement wlanOfdmFrequencyErrorVsTimeMeasurement,
             ISegmentMeasurement wlanOfdmPhaseErrorVsSymbolMeasurement)
            : this(wlanOfdmEvmMeasurement, wlanOfdmEvmAdvancedMeasurement, evmConstellationMeasurement, wlanOfdmFrequencyErrorVsTimeMeasurement, wlanOfdmPhaseErrorVsSymbolMeasurement, (ISegmentMeasurement)null)
        {
        }

        /// <summary>
        /// The sixth argument is used either as a combined EVM measurement or as an advanced
        /// unused-tone measurement, depending on its runtime type; the seven per-RU arguments
        /// become null.
        /// </summary>
        public WlanOfdmModAccuracyMeasGroup(ISegmentMeasurement wlanOfdmEvmMeasurement,
                                            ISegmentMeasurement wlanOfdmEvmAdvancedMeasurement,
                                            ISegmentMeasurement evmConstellationMeasurement,
                                            ISegmentMeasurement wlanOfdmFrequencyErrorVsTimeMeasurement,
                                            ISegmentMeasurement wlanOfdmPhaseErrorVsSymbolMeasurement,
                                            ISegmentMeasurement wlanOfdmEvmCombinedMeasurement_OR_wlanOfdmAdvancedUnusedToneMeasurement)
            : this(wlanOfdmEvmMeasurement, wlanOfdmEvmAdvancedMeasurement, evmConstellationMeasurement, wlanOfdmFrequencyErrorVsTimeMeasurement, wlanOfdmPhaseErrorVsSymbolMeasurement, wlanOfdmEvmCombinedMeasurement_OR_wlanOfdmAdvancedUnusedToneMeasurement, (ISegmentMeasurement)null, (ISegmentMeasurement)null, (ISegmentMeasurement)null, (ISegmentMeasurement)null, (ISegmentMeasurement)null, (ISegmentMeasurement)null, (ISegmentMeasurement)null)
        {
        }

        /// <summary>
        /// The main constructor: cast the arguments, add views in a fixed sequence, build settings,
        /// then compute the hidden flags. The Add calls are the order in which views enter the
        /// group.
        /// </summary>
        public WlanOfdmModAccuracyMeasGroup(
            ISegmentMeasurement wlanOfdmEvmMeasurement,
            ISegmentMeasurement wlanOfdmEvmAdvancedMeasurement,
            ISegmentMeasurement evmConstellationMeasurement,
            ISegmentMeasurement wlanOfdmFrequencyErrorVsTimeMeasurement,
            ISegmentMeasurement wlanOfdmPhaseErrorVsSymbolMeasurement,
            ISegmentMeasurement wlanOfdmEvmCombinedMeasurement_OR_wlanOfdmAdvancedUnusedToneMeasurement,
            ISegmentMeasurement wlanOfdmEvmVsRUMeasurement,
            ISegmentMeasurement wlanOfdmPowerVsRUMeasurement,
            ISegmentMeasurement wlanOfdmIqAmplitudeImbalanceVsRUMeasurement,
            ISegmentMeasurement wlanOfdmIqPhaseImbalanceVsRUMeasurement,
            ISegmentMeasurement wlanOfdmEvmVsRUVsSymbolMeasurement,
            ISegmentMeasurement wlanOfdmDisplayResultVsRUMeasurement,
            ISegmentMeasurement wlanOfdmIqConstellationVsRUMeasurement
            )
            : base("Frequency / Modulation Measurements")
        {
            // The first argument must be a WlanOfdmEvmMeasurement, because evmMeasurement.Segment
            // is read below with no null check.
            evmMeasurement = wlanOfdmEvmMeasurement as WlanOfdmEvmMeasurement;
            // The same sixth argument is cast again later as
            // WlanOfdmAdvancedUnusedToneMeasurement; each cast yields null unless the object is of
            // that type.
            evmCombinedMeasurement = wlanOfdmEvmCombinedMeasurement_OR_wlanOfdmAdvancedUnusedToneMeasurement as WlanOfdmCombinedEvmMeasurement;
            evmAdvancedMeasurement = wlanOfdmEvmAdvancedMeasurement as WlanOfdmAdvancedEvmMeasurement;
            this.evmConstellationMeasurement = evmConstellationMeasurement as WlanEvmConstellationMeasurement;
            this.frequencyErrorVsTimeMeasurement = wlanOfdmFrequencyErrorVsTimeMeasurement as WlanOfdmFrequencyErrorVsTimeMeasurement;
            this.phaseErrorVsSymbolMeasurement = wlanOfdmPhaseErrorVsSymbolMeasurement as WlanOfdmPhaseErrorVsSymbolMeasurement;
            this.wlanOfdmEvmVsRUMeasurement = wlanOfdmEvmVsRUMeasurement as WlanOfdmEvmVsRUMeasurement;
            this.wlanOfdmPowerVsRUMeasurement = wlanOfdmPowerVsRUMeasurement as WlanOfdmPowerVsRUMeasurement;
            this.wlanOfdmIqAmplitudeImbalanceVsRUMeasurement = wlanOfdmIqAmplitudeImbalanceVsRUMeasurement as WlanOfdmIqAmplitudeImbalanceVsRUMeasurement;
            this.wlanOfdmIqPhaseImbalanceVsRUMeasurement = wlanOfdmIqPhaseImbalanceVsRUMeasurement as WlanOfdmIqPhaseImbalanceVsRUMeasurement;
            this.wlanOfdmEvmVsRUVsSymbolMeasurement = wlanOfdmEvmVsRUVsSymbolMeasurement as WlanOfdmEvmVsRUVsSymbolMeasurement;
            this.wlanOfdmDisplayResultVsRUMeasurement = wlanOfdmDisplayResultVsRUMeasurement as WlanOfdmDisplayResultVsRUMeasurement;
            this.wlanOfdmIqConstellationVsRUMeasurement = wlanOfdmIqConstellationVsRUMeasurement as WlanOfdmIqConstellationVsRUMeasurement;

            // The plain EVM view is always created and is the first one added.
            evmMeas = new WlanOfdmEvmMeas(evmMeasurement);
            Add(evmMeas);

            // f is the single gate for the optional views. Unused-tone views need f >= 20050,
            // while the per-RU and error-vs-time/symbol views need f >= 20070. For example, f =
            // 20060 adds the unused-tone views for an ax or be segment but none of the per-RU
            // views.
            int f = WlanSTATSRWVERS.OptionCheckTB_160MHz();

            // Both casts are made on the same segment; if it implements neither interface, no
            // unused-tone views are added at any f.
            var axSegment = evmMeasurement.Segment as IWlan80211axConfig;
            var beSegment = evmMeasurement.Segment as IWlan80211beConfig;
            if (f >= 20050)
            {
                if (axSegment != null)
                {
                    // The unused-tone pair is added only when the sixth argument is an advanced
                    // unused-tone measurement. The error view reads the base EVM measurement, and
                    // the profile view reads the advanced one.
                    unusedToneAdvancedMeasurement = wlanOfdmEvmCombinedMeasurement_OR_wlanOfdmAdvancedUnusedToneMeasurement as WlanOfdmAdvancedUnusedToneMeasurement;
                    if (unusedToneAdvancedMeasurement != null)
                    {
                        unusedToneErrorMeas = new WlanOfdmEvmUnusedToneErrorMeas(evmMeasurement);
                        Add(unusedToneErrorMeas);
                        unusedToneErrorProfileMeas = new WlanOfdmEvmUnusedToneErrorProfileMeas(unusedToneAdvancedMeasurement);
                        // Enabling or disabling the profile view updates the advanced
                        // unused-tone measurement.
                        unusedToneErrorProfileMeas.PropertyChanged += ViewerSegmentAdvancedUnusedToneMeasurementPropertyChanged;
                        Add(unusedToneErrorProfileMeas);
                    }
                }

                // Repeats the ax steps for segments implementing IWlan80211beConfig. This check is
                // independent of the ax check, not an else branch.
                if (beSegment != null)
                {
                    unusedToneAdvancedMeasurement = wlanOfdmEvmCombinedMeasurement_OR_wlanOfdmAdvancedUnusedToneMeasurement as WlanOfdmAdvancedUnusedToneMeasurement;
                    if (unusedToneAdvancedMeasurement != null)
                    {
                        unusedToneErrorMeas = new WlanOfdmEvmUnusedToneErrorMeas(evmMeasurement);
                        Add(unusedToneErrorMeas);
                        unusedToneErrorProfileMeas = new WlanOfdmEvmUnusedToneErrorProfileMeas(unusedToneAdvancedMeasurement);
                        unusedToneErrorProfileMeas.PropertyChanged += ViewerSegmentAdvancedUnusedToneMeasurementPropertyChanged;
                        Add(unusedToneErrorProfileMeas);
                    }
                }
            }

            // The combined view needs both the combined measurement and the base EVM measurement;
            // it is skipped when the sixth argument is not a combined EVM measurement.
            if (evmCombinedMeasurement != null)
            {
                evmCombinedMeas = new WlanOfdmEvmCombinedMeas(evmCombinedMeasurement, evmMeasurement);
                Add(evmCombinedMeas);
            }

            // The centre-frequency leakage, centre-frequency tolerance, symbol-clock tolerance and
            // IQ-imbalance views are always built from the base EVM measurement.
            centreFrequencyLeakageMeas = new WlanOfdmEvmCentreFrequencyLeakageMeas(evmMeasurement);
            Add(centreFrequencyLeakageMeas);

            centreFrequencyToleranceMeas = new WlanOfdmEvmCentreFrequencyToleranceMeas(evmMeasurement);
            Add(centreFrequencyToleranceMeas);

            symbolClockFrequencyToleranceMeas = new WlanOfdmEvmSymbolClockFrequencyToleranceMeas(evmMeasurement);
            Add(symbolClockFrequencyToleranceMeas);

            iqImbalanceMeas = new WlanOfdmIqImbalanceMeas(evmMeasurement);
            Add(iqImbalanceMeas);

            // This constellation view is not kept in a field, so nothing here refers to it after
            // Add; it receives evmConstellationMeasurement even when that cast gave null.
            Add(new WlanEvmConstellationMeas(this.evmConstellationMeasurement));

            // Each per-RU view follows the same rule: its measurement must be non-null and f must
            // be at least 20070.
            if (this.wlanOfdmIqConstellationVsRUMeasurement != null && f >= 20070)
            {
                wlanOfdmIqConstellationVsRUMeas = new WlanOfdmIqConstellationVsRUMeas(this.wlanOfdmIqConstellationVsRUMeasurement);
                Add(wlanOfdmIqConstellationVsRUMeas);
            }

            // The numeric spectral-flatness view reads the base EVM measurement, while the
            // graphical one below reads the advanced measurement.
            Add(new WlanOfdmSpectralFlatnessNumericMeas(evmMeasurement));

            // The spectral-flatness, EVM-vs-symbol and EVM-vs-subcarrier views subscribe to the
            // same handler. Toggling any one of them re-evaluates whether the advanced EVM
            // measurement must run. Dispose removes these three subscriptions.
            spectralFlatnessMeas = new WlanOfdmSpectralFlatnessMeas(evmAdvancedMeasurement);
            spectralFlatnessMeas.PropertyChanged += ViewerSegmentAdvancedEvmMeasurementPropertyChanged;
            Add(spectralFlatnessMeas);

            evmVsSymbolMeas = new WlanOfdmEvmVsSymbolMeas(evmAdvancedMeasurement);
            evmVsSymbolMeas.PropertyChanged += ViewerSegmentAdvancedEvmMeasurementPropertyChanged;
            Add(evmVsSymbolMeas);

            evmVsSubcarrierMeas = new WlanOfdmEvmVsSubcarrierMeas(evmAdvancedMeasurement);
            evmVsSubcarrierMeas.PropertyChanged += ViewerSegmentAdvancedEvmMeasurementPropertyChanged;
            Add(evmVsSubcarrierMeas);

            // EVM per RU, added only with its measurement present and f >= 20070.
            if (this.wlanOfdmEvmVsRUMeasurement != null && f >= 20070)
            {
                wlanOfdmEvmVsRUMeas = new WlanOfdmEvmVsRUMeas(this.wlanOfdmEvmVsRUMeasurement);
                Add(wlanOfdmEvmVsRUMeas);
            }

            // EVM per RU per symbol, same gate as the other per-RU views.
            if (this.wlanOfdmEvmVsRUVsSymbolMeasurement != null && f >= 20070)
            {
                wlanOfdmEvmVsRUVsSymbolMeas = new WlanOfdmEvmVsRUVsSymbolMeas(this.wlanOfdmEvmVsRUVsSymbolMeasurement);
                Add(wlanOfdmEvmVsRUVsSymbolMeas);
            }

            // The IQ amplitude and phase imbalance per-RU views are gated identically and
            // independently, so either can appear without the other.
            if (this.wlanOfdmIqAmplitudeImbalanceVsRUMeasurement != null && f >= 20070)
            {
                wlanOfdmIqAmplitudeImbalanceVsRUMeas = new WlanOfdmIqAmplitudeImbalanceVsRUMeas(this.wlanOfdmIqAmplitudeImbalanceVsRUMeasurement);
                Add(wlanOfdmIqAmplitudeImbalanceVsRUMeas);
            }

            if (this.wlanOfdmIqPhaseImbalanceVsRUMeasurement != null && f >= 20070)
            {
                wlanOfdmIqPhaseImbalanceVsRUMeas = new WlanOfdmIqPhaseImbalanceVsRUMeas(this.wlanOfdmIqPhaseImbalanceVsRUMeasurement);
                Add(wlanOfdmIqPhaseImbalanceVsRUMeas);
            }

            // Frequency error vs time and phase error vs symbol can come from the five-argument
            // constructor but still require f >= 20070.
            if (this.frequencyErrorVsTimeMeasurement != null && f >= 20070)
            {

                frequencyErrorVsTimeMeas = new WlanOfdmFrequencyErrorVsTimeMeas(this.frequencyErrorVsTimeMeasurement);
                Add(frequencyErrorVsTimeMeas);
            }

            if (this.phaseErrorVsSymbolMeasurement != null && f >= 20070)
            {
                phaseErrorVsSymbolMeas = new WlanOfdmPhaseErrorVsSymbolMeas(this.phaseErrorVsSymbolMeasurement);
                Add(phaseErrorVsSymbolMeas);
            }

            // The power per RU and display-result per RU views complete the per-RU set under the
            // same gate.
            if (this.wlanOfdmPowerVsRUMeasurement != null && f >= 20070)
            {
                wlanOfdmPowerVsRUMeas = new WlanOfdmPowerVsRUMeas(this.wlanOfdmPowerVsRUMeasurement);
                Add(wlanOfdmPowerVsRUMeas);
            }

            if (this.wlanOfdmDisplayResultVsRUMeasurement != null && f >= 20070)
            {
                wlanOfdmDisplayResultVsRUMeas = new WlanOfdmDisplayResultVsRUMeas(this.wlanOfdmDisplayResultVsRUMeasurement);
                Add(wlanOfdmDisplayResultVsRUMeas);
            }


            // Analysis and clock-error settings are the two that Dispose disposes explicitly.
            analysisSettings = new WlanOfdmEvmAnalysisSettings(evmMeasurement);
            clockErrorAnalysisSettings = new WlanOfdmEvmClockErrorAnalysisSettings(evmMeasurement);
            pilotTrackingSettings = new WlanOfdmEvmPilotTrackingSettings(evmMeasurement);
            symbolClockErrorCorrectionSettings = new WlanOfdmEvmSymbolClockErrorCorrectionSettings(evmMeasurement);
            tBEVMLimitMode = new WlanOfdmEvmTBEVMLimitMode(evmMeasurement);
            channelEstimationSettings = new WlanOfdmEvmChannelEstimationSettings(evmMeasurement);
            frequencyCorrectionSettings = new WlanOfdmEvmFrequencyCorrectionSettings(evmMeasurement);

            // ruSettings and symbolSettings are null unless their measurement exists and f >=
            // 20070. Their hidden flags are computed separately by Param_Hidden_Switch from the
            // segment name and f, not from whether these objects exist.
            if (this.wlanOfdmIqConstellationVsRUMeasurement != null && f >= 20070)
            {
                ruSettings = new WlanOfdmIqConstellationVsRUSettings(this.wlanOfdmIqConstellationVsRUMeasurement);
            }
            if (this.wlanOfdmEvmVsRUVsSymbolMeasurement != null && f >= 20070)
            {
                symbolSettings = new WlanOfdmEvmVsSymbolVsRUSettings(this.wlanOfdmEvmVsRUVsSymbolMeasurement);
            }

            // Sets the initial hidden flags. The flags start false and their setters raise a
            // change only when the value differs, so this first call notifies only for flags that
            // become true.
            Param_Hidden_Switch();

        }

        /// <summary>
        /// The ReNaming attribute supplies the label; the getter and setter only read and replace
        /// the stored object.
        /// </summary>
        [ReNaming(DisplayedText = "EVM Analysis Settings")]
        public WlanOfdmEvmAnalysisSettings AnalysisSettings
        {
            get { return analysisSettings; }
            set { analysisSettings = value; }
        }
        [ReNaming(DisplayedText = "Symbol Clock Analysis Settings")]
        public WlanOfdmEvmClockErrorAnalysisSettings ClockErrorAnalysisSettings
        {
            get { return clockErrorAnalysisSettings; }
            set { clockErrorAnalysisSettings = value; }
        }

        [ReNaming(DisplayedText = "Channel Estimation Settings")]
        public WlanOfdmEvmChannelEstimationSettings ChannelEstimationSettings
        {
            get { return channelEstimationSettings; }
            set { channelEstimationSettings = value; }
        }

        [ReNaming(DisplayedText = "Frequency Correction Settings")]
        public WlanOfdmEvmFrequencyCorrectionSettings FrequencyCorrectionSettings
        {
            get { return frequencyCorrectionSettings; }
            set { frequencyCorrectionSettings = value; }
        }

        /// <summary>
        /// Unlike the other hidden flags, this one has a public setter, raises a change on every
        /// assignment even when the value is unchanged, and is not marked XmlIgnore, so
        /// XmlSerializer includes it.
        /// </summary>
        [DoNotDisplay]
        public bool FrequencyCorrectionSettings_IsHidden_
        {
            get { return frequencyCorrectionSettingsIsHidden; }
            set
            {
                frequencyCorrectionSettingsIsHidden = value;
                OnPropertyChanged(() => FrequencyCorrectionSettings_IsHidden_);
            }
        }

        [ReNaming(DisplayedText = "Pilot Tracking Settings")]
        public WlanOfdmEvmPilotTrackingSettings PilotTrackingSettings
        {
            get { return pilotTrackingSettings; }
            set { pilotTrackingSettings = value; }
        }

        [ReNaming(DisplayedText = "Symbol Clock Error Correction Settings")]
        public WlanOfdmEvmSymbolClockErrorCorrectionSettings SymbolClockErrorCorrectionSettings
        {
            get { return symbolClockErrorCorrectionSettings; }
            set { symbolClockErrorCorrectionSettings = value; }
        }

        [ReNaming(DisplayedText = "TB EVM Limit Mode")]
        public WlanOfdmEvmTBEVMLimitMode TBEVMLimitMode
        {
            get { return tBEVMLimitMode; }
            set { tBEVMLimitMode = value; }
        }


        /// <summary>
        /// Private setter that notifies only on an actual change. XmlIgnore keeps the value out of
        /// XML, since Param_Hidden_Switch recomputes it from the segment.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public bool TBEVMLimitMode_IsHidden_
        {
            get { return TBEVMLimitModeIsHidden; }
            private set
            {
                if (value != TBEVMLimitModeIsHidden)
                {
                    TBEVMLimitModeIsHidden = value;
                    OnPropertyChanged(() => TBEVMLimitMode_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Null when the per-RU constellation measurement was not supplied or f was below 20070.
        /// </summary>
        [ReNaming(DisplayedText = "IQ Constellation v RU View ")]
        public WlanOfdmIqConstellationVsRUSettings RUSettings
        {
            get { return ruSettings; }
            set { ruSettings = value; }
        }

        /// <summary>
        /// Shown by Param_Hidden_Switch only for the four recognised segment kinds when f &gt;=
        /// 20070.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public bool RUSettings_IsHidden_
        {
            get { return RUSettingsIsHidden; }
            private set
            {
                if (value != RUSettingsIsHidden)
                {
                    RUSettingsIsHidden = value;
                    OnPropertyChanged(() => RUSettings_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Null under the same conditions as RUSettings, but for the EVM-vs-RU-vs-symbol
        /// measurement.
        /// </summary>
        [ReNaming(DisplayedText = "EVM v Symbol v RU View")]
        public WlanOfdmEvmVsSymbolVsRUSettings SymbolSettings
        {
            get { return symbolSettings; }
            set { symbolSettings = value; }
        }

        /// <summary>
        /// Always set to the same value as RUSettings_IsHidden_ by Param_Hidden_Switch.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public bool SymbolSettings_IsHidden_
        {
            get { return SymbolSettingsIsHidden; }
            private set
            {
                if (value != SymbolSettingsIsHidden)
                {
                    SymbolSettingsIsHidden = value;
                    OnPropertyChanged(() => SymbolSettings_IsHidden_);
                }
            }
        }

        #region Internal Method
        /// <summary>
        /// Recomputes the three hidden flags from the segment. A branch matches only when both the
        /// type check and the exact DisplayName match. For example, an IWlan80211axConfig segment
        /// with any other DisplayName falls to the final branch and hides all three settings. f is
        /// read fresh on each call.
        /// </summary>
        public void Param_Hidden_Switch()
        {
            var axSegment = evmMeasurement.Segment as IWlan80211axConfig;
            // The two auto-ID checks test concrete segment classes, while the ax and be checks
            // test interfaces.
            var OFDMautoAxSegment = evmMeasurement.Segment as WlanOfdmAutoIdentifySegment;
            var OFDMautoAxSegment320 = evmMeasurement.Segment as WlanOfdmAutoIdentify320MHzSegment;
            var BeSegment = evmMeasurement.Segment as IWlan80211beConfig;
            // 802.11axのパラメータ検索対応
            if (axSegment != null && evmMeasurement.Segment.DisplayName == "WLAN SISO 802.11ax")
            {
                // In each matched branch, TB EVM Limit Mode is shown and the two RU settings
                // follow f: f = 20070 shows them, f = 20069 hides them.
                TBEVMLimitMode_IsHidden_ = false;          // TB EVM Limit Mode
                int f = WlanSTATSRWVERS.OptionCheckTB_160MHz();
                if (f >= 20070)
                {
                    RUSettings_IsHidden_ = false;          // IQ Constellation v RU View
                    SymbolSettings_IsHidden_ = false;      // EVM v Symbol v RU View
                }
                else
                {
                    RUSettings_IsHidden_ = true;           // IQ Constellation v RU View
                    SymbolSettings_IsHidden_ = true;       // EVM v Symbol v RU View
                }
            }
            // 802.11beのパラメータ検索対応
            else if (BeSegment != null && evmMeasurement.Segment.DisplayName == "WLAN SISO 802.11be")
            {
                // The be branch sets the flags exactly as the ax branch does.
                TBEVMLimitMode_IsHidden_ = false;          // TB EVM Limit Mode
                int f = WlanSTATSRWVERS.OptionCheckTB_160MHz();
                if (f >= 20070)
                {
                    RUSettings_IsHidden_ = false;          // IQ Constellation v RU View
                    SymbolSettings_IsHidden_ = false;      // EVM v Symbol v RU View
                }
                else
                {
                    RUSettings_IsHidden_ = true;           // IQ Constellation v RU View
                    SymbolSettings_IsHidden_ = true;       // EVM v Symbol v RU View
                }
            }
            // 11axのAUTO-ID対応
            else if (OFDMautoAxSegment != null && evmMeasurement.Segment.DisplayName == "WLAN SISO Auto-ID OFDM")
            {
                // The auto-ID OFDM segment gets the same visibility as the ax and be segments.
                TBEVMLimitMode_IsHidden_ = false;          // TB EVM Limit Mode
                int f = WlanSTATSRWVERS.OptionCheckTB_160MHz();
                if (f >= 20070)
                {
                    RUSettings_IsHidden_ = false;          // IQ Constellation v RU View
                    SymbolSettings_IsHidden_ = false;      // EVM v Symbol v RU View
                }
                else
                {
                    RUSettings_IsHidden_ = true;           // IQ Constellation v RU View
                    SymbolSettings_IsHidden_ = true;       // EVM v Symbol v RU View
                }
            }
            // 320MHzのAUTO-ID対応
            else if (OFDMautoAxSegment320 != null && evmMeasurement.Segment.DisplayName == "WLAN SISO Auto-ID OFDM 320MHz")
            {
                // The 320 MHz auto-ID segment is matched on its own class and DisplayName.
                TBEVMLimitMode_IsHidden_ = false;          // TB EVM Limit Mode
                int f = WlanSTATSRWVERS.OptionCheckTB_160MHz();
                if (f >= 20070)
                {
                    RUSettings_IsHidden_ = false;          // IQ Constellation v RU View
                    SymbolSettings_IsHidden_ = false;      // EVM v Symbol v RU View
                }
                else
                {
                    RUSettings_IsHidden_ = true;           // IQ Constellation v RU View
                    SymbolSettings_IsHidden_ = true;       // EVM v Symbol v RU View
                }
            }
            else
            {
                // Any unmatched segment hides TB EVM Limit Mode and both RU settings regardless of
                // f.
                TBEVMLimitMode_IsHidden_ = true;          // TB EVM Limit Mode
                RUSettings_IsHidden_ = true;           // IQ Constellation v RU View
                SymbolSettings_IsHidden_ = true;       // EVM v Symbol v RU View
            }

        }

        #endregion

        /// <summary>
        /// Detaches the three advanced-EVM handlers unconditionally, since those views are always
        /// created, and the unused-tone handler only if that view exists. It then disposes the
        /// analysis and clock-error settings before the base class. The flag is set last, so
        /// repeated calls do nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                spectralFlatnessMeas.PropertyChanged -= ViewerSegmentAdvancedEvmMeasurementPropertyChanged;
                evmVsSymbolMeas.PropertyChanged -= ViewerSegmentAdvancedEvmMeasurementPropertyChanged;
                evmVsSubcarrierMeas.PropertyChanged -= ViewerSegmentAdvancedEvmMeasurementPropertyChanged;
                if (unusedToneErrorProfileMeas != null)
                {
                    unusedToneErrorProfileMeas.PropertyChanged -= ViewerSegmentAdvancedUnusedToneMeasurementPropertyChanged;
                }

                analysisSettings.Dispose();
                clockErrorAnalysisSettings.Dispose();

                base.Dispose(disposing);
                disposed = true;
            }
        }

        /// <summary>
        /// Only Enabled changes matter; any other property change on the three views is ignored.
        /// </summary>
        private void ViewerSegmentAdvancedEvmMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                UpdateSegmentAdvancedEvmMeasurementState();
            }
        }

        /// <summary>
        /// Fires only from the unused-tone profile view, which is subscribed only when its advanced
        /// measurement exists.
        /// </summary>
        private void ViewerSegmentAdvancedUnusedToneMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                UpdateSegmentAdvancedUnusedToneMeasurementState();
            }
        }

        /// <summary>
        /// The advanced EVM measurement is required whenever at least one of the three graphical
        /// views is enabled. For example, EVM vs symbol on with the others off gives true; turning
        /// it off again gives false, and both targets are switched off.
        /// </summary>
        private void UpdateSegmentAdvancedEvmMeasurementState()
        {
            bool isAdvancedRequired = evmVsSymbolMeas.Enabled || evmVsSubcarrierMeas.Enabled || spectralFlatnessMeas.Enabled;

            // Writes happen only on an actual change, keeping the base measurement's
            // AdvancedMeasurementEnabled and the advanced measurement's Enabled in step.
            if (evmMeasurement.AdvancedMeasurementEnabled != isAdvancedRequired)
            {
                evmMeasurement.AdvancedMeasurementEnabled = isAdvancedRequired;
            }

            if (evmAdvancedMeasurement.Enabled != isAdvancedRequired)
            {
                evmAdvancedMeasurement.Enabled = isAdvancedRequired;
            }
        }

        /// <summary>
        /// Mirrors the profile view's Enabled into the advanced unused-tone measurement; both
        /// objects are non-null here because the handler is attached only after both are created.
        /// </summary>
        private void UpdateSegmentAdvancedUnusedToneMeasurementState()
        {
            bool isAdvancedUnusedToneRequired = unusedToneErrorProfileMeas.Enabled;

            if (unusedToneAdvancedMeasurement.Enabled != isAdvancedUnusedToneRequired)
            {
                unusedToneAdvancedMeasurement.Enabled = isAdvancedUnusedToneRequired;
            }
        }
    }
}
