/*
 * Configures and reads OFDM EVM results for one WLAN capture segment on an Mt8870xSrw instrument.
 * Settings are mirrored in local fields, and each setter records a changed flag. ApplySettings
 * writes only the flagged values (or all of them with forceUpdate) to the instrument's WlanOfdmEvm
 * config, and ReadSettings pulls them back and clears the flags. Several settings and the fetched
 * result length depend on the option version returned by WlanSTATSRWVERS.OptionCheckTB_160MHz.
 * Per-item enable states live in the inherited MeasurementStates collection under names registered
 * at construction. The limit-config getters pick which stored ConfigLimitsStd sets to expose from
 * the segment's standard and PPDU format.
 */
using System;
using System.Linq.Expressions;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// Segment, Mt8870xSrw, Enabled, EnabledChanged and MeasurementStates are not declared here and
    /// come from the base hierarchy; the overrides below call the base ReadSettings and
    /// ApplySettings after their own work.
    /// </summary>
    public class WlanOfdmEvmMeasurement : SegmentMeasurement
    {
        #region Constants

        public const Int32 ImbalanceExtensionCode = 3;
        /// <summary>
        /// These bounds are passed to CaptureSegment.ValidateSetting for both the EVM and the clock
        /// error analysis lengths, in symbols; the default of 40 lies inside them.
        /// </summary>
        private const Double AnalysisLengthLowerLimit = 16;
        private const Double AnalysisLengthUpperLimit = 2000;

        /// <summary>
        /// SetDefaultValues uses this one default for both the EVM and the clock error analysis
        /// length.
        /// </summary>
        private const Int32 DefaultAnalysisLength = 40;
        private const WlanEvmAnalysisLengthMode DefaultAnalysisLengthMode = WlanEvmAnalysisLengthMode.FullPacket;
        private const WlanOfdmEvmChannelEstimationMode DefaultChannelEstimationMode =
            WlanOfdmEvmChannelEstimationMode.LtSequence;
        private const WlanOfdmEvmPilotTrackingMode DefaultPilotTrackingMode = WlanOfdmEvmPilotTrackingMode.PhaseAmplitude;
        private const Boolean DefaultSymbolClockErrorCorrectionEnable = false;
        private const Wlan80211axEvmLimitsMode DefaultTBEVMLimitMode = Wlan80211axEvmLimitsMode.Mode_Less;
        private const WlanOfdmEvmFreqCorrectionMode DefaultFrequencyCorrectionMode =
            WlanOfdmEvmFreqCorrectionMode.Stf;
        private const Boolean DefaultMimoEvmCorrection = true;

        /// <summary>
        /// These are keys into MeasurementStates. Each is registered by AddMeasurementStates and
        /// read or written by the matching ...Enabled property, so changing a constant changes the
        /// key in both places at once.
        /// </summary>
        private const String EvmStateName = "EVM";
        private const String CenterFrequecyLeakageStateName = "CenterFrequecyLeakage";
        private const String CentFreqLeakDCPwrStateName = "CentFreqLeakDCPwr";
        private const String CenterFrequecyToleranceStateName = "CenterFrequecyTolerance";
        private const String SymbolClockFrequencyToleranceStateName = "SymbolClockFrequencyTolerance";
        private const String IqImbalanceStateName = "IqImbalance";
        private const String SpectralFlatnessStateName = "SpectralFlatness";
        private const String UnusedToneErrorStateName = "UnusedToneError";
        private const String UnusedToneErrorProfileStateName = "UnusedToneErrorProfile";
        private const String AdvancedMeasurementsStateName = "AdvancedMeasurements";

        #endregion

        #region Fields

        /// <summary>
        /// These limit sets are read by the ConfigLimitsAll getters. They start null here and are
        /// protected, so derived types can assign them. Of the Less/Larger variants, only the EVM
        /// pair is read in this class.
        /// </summary>
        [NonSerialized]
        protected ConfigLimitsStd evmLimitsConfigStd = null;
        [NonSerialized]
        protected ConfigLimitsStd evmLimitsLessConfigStd = null;
        [NonSerialized]
        protected ConfigLimitsStd evmLimitsLargerConfigStd = null;
        [NonSerialized]
        protected ConfigLimitsStd tcftLimitsConfigStd = null;
        [NonSerialized]
        protected ConfigLimitsStd tcftLimitsLessConfigStd = null;
        [NonSerialized]
        protected ConfigLimitsStd tcftLimitsLargerConfigStd = null;
        [NonSerialized]
        protected ConfigLimitsStd scftLimitsConfigStd = null;
        [NonSerialized]
        protected ConfigLimitsStd scftLimitsLessConfigStd = null;
        [NonSerialized]
        protected ConfigLimitsStd scftLimitsLargerConfigStd = null;
        [NonSerialized]
        protected ConfigLimitsStd tcflLimitsConfigStd = null;
        [NonSerialized]
        protected ConfigLimitsStd tcflLimitsLessConfigStd = null;
        [NonSerialized]
        protected ConfigLimitsStd tcflLimitsLargerConfigStd = null;

        /// <summary>
        /// Results are not persisted: this field is NonSerialized and the public EvmResult is
        /// XmlIgnore.
        /// </summary>
        [NonSerialized]
        private WlanOfdmEvmResult evmResult = null;
        /// <summary>
        /// These are local copies of instrument settings and differ from the instrument until
        /// ApplySettings writes the flagged ones.
        /// </summary>
        private WlanEvmAnalysisLengthMode analysisLengthMode;
        private Int32 analysisLength;
        private WlanEvmAnalysisLengthMode clockErrorAnalysisLengthMode;
        private Int32 clockErrorAnalysisLength;
        private WlanOfdmEvmChannelEstimationMode channelEstimationMode;
        private WlanOfdmEvmPilotTrackingMode pilotTrackingMode;
        private Boolean symbolClockErrorCorrectionEnable;
        private Wlan80211axEvmLimitsMode tBEVMLimitMode;
        private Boolean mimoEvmCorrection;
        private WlanOfdmEvmFreqCorrectionMode frequencyCorrectionMode;

        // Flags to indicate whether setting has been changed
        private Boolean analysisLengthModeChanged;
        private Boolean analysisLengthChanged;
        private Boolean clockErrorAnalysisLengthModeChanged;
        private Boolean clockErrorAnalysisLengthChanged;
        private Boolean channelEstimationModeChanged;
        private Boolean pilotTrackingModeChanged;
        private Boolean symbolClockErrorCorrectionEnableChanged;
        private Boolean tBEVMLimitModeChanged;
        private Boolean mimoEvmCorrectionChanged;
        private Boolean frequencyCorrectionModeChanged;

        #endregion

        #region Constructors

        // Only used by the serializer
        internal WlanOfdmEvmMeasurement()
        {
            // The order is: clear the flags, take the defaults, then register the state names so
            // the Enabled properties can look them up.
            this.ResetSettingsChangedFlags();
            this.SetDefaultValues();
            this.AddMeasurementStates();
        }

        /// <summary>
        /// Uses the same initialization order as the serializer constructor, after passing the
        /// instrument and segment to the base constructor.
        /// </summary>
        internal WlanOfdmEvmMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            this.ResetSettingsChangedFlags();
            this.SetDefaultValues();
            this.AddMeasurementStates();
        }

        #endregion

        #region Measurement State Properties

        /// <summary>
        /// Each ...Enabled property is a view over one MeasurementStates entry and holds no field
        /// of its own.
        /// </summary>
        [DoNotDisplay]
        public Boolean EvmEnabled
        {
            get { return this.MeasurementStates[EvmStateName]; }
            set { this.MeasurementStates[EvmStateName] = value; }
        }

        [DoNotDisplay]
        public Boolean CenterFrequecyLeakageEnabled
        {
            get { return this.MeasurementStates[CenterFrequecyLeakageStateName]; }
            set { this.MeasurementStates[CenterFrequecyLeakageStateName] = value; }
        }

        [DoNotDisplay]
        public Boolean CentFreqLeakDCPwrEnabled
        {
            get { return this.MeasurementStates[CentFreqLeakDCPwrStateName]; }
            set { this.MeasurementStates[CentFreqLeakDCPwrStateName] = value; }
        }

        [DoNotDisplay]
        public Boolean CenterFrequecyToleranceEnabled
        {
            get { return this.MeasurementStates[CenterFrequecyToleranceStateName]; }
            set { this.MeasurementStates[CenterFrequecyToleranceStateName] = value; }
        }

        [DoNotDisplay]
        public Boolean SymbolClockFrequencyToleranceEnabled
        {
            get { return this.MeasurementStates[SymbolClockFrequencyToleranceStateName]; }
            set { this.MeasurementStates[SymbolClockFrequencyToleranceStateName] = value; }
        }

        [DoNotDisplay]
        public Boolean IqImbalanceEnabled
        {
            get { return this.MeasurementStates[IqImbalanceStateName]; }
            set { this.MeasurementStates[IqImbalanceStateName] = value; }
        }

        [DoNotDisplay]
        public Boolean SpectralFlatnessEnabled
        {
            get { return this.MeasurementStates[SpectralFlatnessStateName]; }
            set { this.MeasurementStates[SpectralFlatnessStateName] = value; }
        }

        [DoNotDisplay]
        public Boolean UnusedToneErrorEnabled
        {
            get { return this.MeasurementStates[UnusedToneErrorStateName]; }
            set { this.MeasurementStates[UnusedToneErrorStateName] = value; }
        }

        [DoNotDisplay]
        public Boolean UnusedToneErrorProfileEnabled
        {
            get { return this.MeasurementStates[UnusedToneErrorProfileStateName]; }
            set { this.MeasurementStates[UnusedToneErrorProfileStateName] = value; }
        }

        /// <summary>
        /// ReadSettings does not set this state, unlike the other nine, so it keeps whatever value
        /// it had.
        /// </summary>
        [DoNotDisplay]
        public Boolean AdvancedMeasurementEnabled
        {
            get { return this.MeasurementStates[AdvancedMeasurementsStateName]; }
            set { this.MeasurementStates[AdvancedMeasurementsStateName] = value; }
        }
        #endregion

        #region Measurement Result Properties

        /// <summary>
        /// Only ReadSummaryResults and ReadPacketResult assign this. The setter has no equality
        /// check, so every assignment raises a change notification.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public WlanOfdmEvmResult EvmResult
        {
            get { return this.evmResult; }
            private set
            {
                this.evmResult = value;
                this.OnPropertyChanged(() => this.EvmResult);
            }
        }

        #endregion

        #region Measurement Config Properties

        /// <summary>
        /// Setters in this region share one pattern. A different value updates the field, marks its
        /// changed flag and raises a notification. Assigning the current value does nothing, so
        /// ApplySettings will not resend it.
        /// </summary>
        public WlanEvmAnalysisLengthMode AnalysisLengthMode
        {
            get { return this.analysisLengthMode; }
            set
            {
                if (this.analysisLengthMode != value)
                {
                    this.analysisLengthMode = value;
                    this.analysisLengthModeChanged = true;
                    this.OnPropertyChanged(() => this.AnalysisLengthMode);
                }
            }
        }

        /// <summary>
        /// The setter does no range check. Out-of-range lengths are reported through Error and the
        /// indexer by ValidateAnalysisLength, which uses 16 to 2000 symbols.
        /// </summary>
        [NumericEntry(0, 1, true)]
        [ReNaming(DisplayedText = "Analysis Length (Symbols)")]
        public Int32 AnalysisLength
        {
            get { return this.analysisLength; }
            set
            {
                if (this.analysisLength != value)
                {
                    this.analysisLength = value;
                    this.analysisLengthChanged = true;
                    this.OnPropertyChanged(() => this.AnalysisLength);
                }
            }
        }

        public WlanEvmAnalysisLengthMode ClockErrorAnalysisLengthMode
        {
            get { return this.clockErrorAnalysisLengthMode; }
            set
            {
                if (this.clockErrorAnalysisLengthMode != value)
                {
                    this.clockErrorAnalysisLengthMode = value;
                    this.clockErrorAnalysisLengthModeChanged = true;
                    this.OnPropertyChanged(() => this.ClockErrorAnalysisLengthMode);
                }
            }
        }

        /// <summary>
        /// This length is checked against the same 16 to 2000 symbol bounds as AnalysisLength.
        /// </summary>
        [ReNaming(DisplayedText = "Clock Error Analysis Length (Symbols)")]
        [NumericEntry(0, 1, true)]
        public Int32 ClockErrorAnalysisLength
        {
            get { return this.clockErrorAnalysisLength; }
            set
            {
                if (this.clockErrorAnalysisLength != value)
                {
                    this.clockErrorAnalysisLength = value;
                    this.clockErrorAnalysisLengthChanged = true;
                    this.OnPropertyChanged(() => this.ClockErrorAnalysisLength);
                }
            }
        }

        public WlanOfdmEvmChannelEstimationMode ChannelEstimationMode
        {
            get { return this.channelEstimationMode; }
            set
            {
                if (this.channelEstimationMode != value)
                {
                    this.channelEstimationMode = value;
                    this.channelEstimationModeChanged = true;
                    this.OnPropertyChanged(() => this.ChannelEstimationMode);
                }
            }
        }

        public WlanOfdmEvmFreqCorrectionMode FrequencyCorrectionMode
        {
            get { return this.frequencyCorrectionMode; }
            set
            {
                if (this.frequencyCorrectionMode != value)
                {
                    this.frequencyCorrectionMode = value;
                    this.frequencyCorrectionModeChanged = true;
                    this.OnPropertyChanged(() => this.FrequencyCorrectionMode);
                }
            }
        }

        public WlanOfdmEvmPilotTrackingMode PilotTrackingMode
        {
            get { return this.pilotTrackingMode; }
            set
            {
                if (this.pilotTrackingMode != value)
                {
                    this.pilotTrackingMode = value;
                    this.pilotTrackingModeChanged = true;
                    this.OnPropertyChanged(() => this.PilotTrackingMode);
                }
            }
        }

        /// <summary>
        /// ReadSettings and ApplySettings exchange this with the instrument only when the option
        /// version is 20115 or higher.
        /// </summary>
        public Boolean SymbolClockErrorCorrectionEnable
        {
            get { return this.symbolClockErrorCorrectionEnable; }
            set
            {
                if (this.symbolClockErrorCorrectionEnable != value)
                {
                    this.symbolClockErrorCorrectionEnable = value;
                    this.symbolClockErrorCorrectionEnableChanged = true;
                    this.OnPropertyChanged(() => this.SymbolClockErrorCorrectionEnable);
                }
            }
        }

        /// <summary>
        /// This is exchanged with the instrument only for option version 20050 or higher.
        /// EvmLimitsConfig picks its initial tab from the segment's own limits mode, not from this
        /// value.
        /// </summary>
        public Wlan80211axEvmLimitsMode TBEVMLimitMode
        {
            get
            {
                return this.tBEVMLimitMode;
            }
            set
            {
                if (this.tBEVMLimitMode != value)
                {
                    this.tBEVMLimitMode = value;
                    this.tBEVMLimitModeChanged = true;
                    this.OnPropertyChanged(() => this.TBEVMLimitMode);
                }
            }
        }

        public Boolean MimoEvmCorrection
        {
            get 
            {
                // Returns the stored value only for the five MIMO segment types listed; any other
                // segment, or a null Segment, reads false. For example, with the field true on a
                // non-MIMO segment, the getter returns false while ApplySettings still writes
                // true.
                return this.Segment is WlanSequentialMimoSegment ||
                    this.Segment is WlanTrueMimoSlaveSegment ||
                    this.Segment is WlanTrueMimoMasterSegment ||
                    this.Segment is Wlan80_80TMimoMasterSegment ||
                    this.Segment is Wlan80_80TMimoSlaveSegment ? 
                    this.mimoEvmCorrection : false;
            }
            // The setter compares against the raw field, not the getter. So setting false on a
            // non-MIMO segment whose field is true still counts as a change.
            set
            {
                if (this.mimoEvmCorrection != value)
                {
                    this.mimoEvmCorrection = value;
                    this.mimoEvmCorrectionChanged = true;
                    this.OnPropertyChanged(() => this.MimoEvmCorrection);
                }
            }
        }

        #endregion

        #region Configuration Limit

        /// <summary>
        /// Builds a new collection on every read, choosing the limit sets from the segment's
        /// interface type and its current standard.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public virtual ConfigLimitsAll EvmLimitsConfig
        {
            get
            {
                ConfigLimitsAll configLimits = new ConfigLimitsAll();
                CaptureSegment cSegment = this.Segment;
                IWlan80211axConfig wlan80211ax = cSegment as IWlan80211axConfig;
                IWlan80211beConfig wlan80211be = cSegment as IWlan80211beConfig;
                // Both the cast and the standard must match. A segment that implements
                // IWlan80211axConfig but is set to another standard falls through to the final
                // else branch.
                if (wlan80211ax != null && cSegment.CurrentStandard == WirelessStandard.WLan_AX)
                {
                    // Only the trigger-based branch below reads this version.
                    Int32 optVer = WlanSTATSRWVERS.OptionCheckTB_160MHz();
                    if (wlan80211ax.axPpduFormat == Wlan80211axPpduFormat.PpduTypeSU ||
                        wlan80211ax.axPpduFormat == Wlan80211axPpduFormat.PpduTypeMU)
                    {
                        // SU and MU PPDUs use the single standard EVM set whatever the option
                        // version.
                        configLimits.Add(this.evmLimitsConfigStd);
                    }
                    else if (wlan80211ax.axPpduFormat == Wlan80211axPpduFormat.PpduTypeTB)
                    {
                        // Up to version 20040, a TB PPDU gets the single standard set; above it,
                        // both Less and Larger sets are offered. For example, version 20050 with
                        // the segment in Mode_Larger yields two sets with InitialTabName set to
                        // "Larger".
                        if (optVer <= 20040)
                        {
                            configLimits.Add(this.evmLimitsConfigStd);
                        }
                        else
                        {
                            configLimits.Add(this.evmLimitsLessConfigStd);
                            configLimits.Add(this.evmLimitsLargerConfigStd);
                            // If the mode is neither value, InitialTabName is not assigned here.
                            if (wlan80211ax.axEvmLimitsMode == Wlan80211axEvmLimitsMode.Mode_Less)
                            {
                                configLimits.InitialTabName = "Less";
                            }
                            if (wlan80211ax.axEvmLimitsMode == Wlan80211axEvmLimitsMode.Mode_Larger)
                            {
                                configLimits.InitialTabName = "Larger";
                            }
                        }
                    }
                    else
                    {
                        // Any other 802.11ax PPDU format also gets the single standard set.
                        configLimits.Add(this.evmLimitsConfigStd);
                    }
                }
                else if (wlan80211be != null && cSegment.CurrentStandard == WirelessStandard.WLan_BE)
                {
                    Int32 optVer = WlanSTATSRWVERS.OptionCheckTB_160MHz();
                    // For 802.11be, TB gets both sets without the version check used for 802.11ax,
                    // and MU non-OFDMA and all other formats get the single set.
                    if (wlan80211be.bePpduFormat == Wlan80211bePpduFormat.PpduTypeMUNONOFDMA)
                    {
                        configLimits.Add(this.evmLimitsConfigStd);
                    }
                    else if (wlan80211be.bePpduFormat == Wlan80211bePpduFormat.PpduTypeTB)
                    {
                        configLimits.Add(this.evmLimitsLessConfigStd);
                        configLimits.Add(this.evmLimitsLargerConfigStd);
                        if (wlan80211be.beEvmLimitsMode == Wlan80211beEvmLimitsMode.Mode_Less)
                        {
                            configLimits.InitialTabName = "Less";
                        }
                        if (wlan80211be.beEvmLimitsMode == Wlan80211beEvmLimitsMode.Mode_Larger)
                        {
                            configLimits.InitialTabName = "Larger";
                        }
                    }
                    else
                    {
                        configLimits.Add(this.evmLimitsConfigStd);
                    }
                }
                else
                {
                    // Segments that are not in the 802.11ax or 802.11be standard with the matching
                    // interface get only the standard set.
                    configLimits.Add(this.evmLimitsConfigStd);
                }
                return configLimits;
            }
        }


        /// <summary>
        /// These three getters hold exactly one set each, whatever the segment type.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public virtual ConfigLimitsAll TcftLimitsConfig
        {
            get
            {
                ConfigLimitsAll configLimits = new ConfigLimitsAll();
                configLimits.Add(this.tcftLimitsConfigStd);
                return configLimits;
            }
        }

        [DoNotDisplay]
        [XmlIgnore]
        public virtual ConfigLimitsAll ScftLimitsConfig
        {
            get
            {
                ConfigLimitsAll configLimits = new ConfigLimitsAll();
                configLimits.Add(this.scftLimitsConfigStd);
                return configLimits;
            }
        }

        [DoNotDisplay]
        [XmlIgnore]
        public virtual ConfigLimitsAll TcflLimitsConfig
        {
            get
            {
                ConfigLimitsAll configLimits = new ConfigLimitsAll();
                configLimits.Add(this.tcflLimitsConfigStd);
                return configLimits;
            }
        }

        #endregion

        #region Measurement Limits

        /// <summary>
        /// Each limit returns null here; derived types may override it to supply one.
        /// </summary>
        [DoNotDisplay]
        public virtual MeasurementLimit EvmUpperLimit
        {
            get { return null; }
        }

        [DoNotDisplay]
        public virtual MeasurementLimit UnusedToneErrorLimit
        {
            get { return null; }
        }

        [DoNotDisplay]
        public virtual MeasurementLimit UnusedToneErrorProfileLimit
        {
            get { return null; }
        }

        [DoNotDisplay]
        public virtual MeasurementLimit CentreFrequencyToleranceLimit
        {
            get { return null; }
        }

        [DoNotDisplay]
        public virtual MeasurementLimit SymbolClockFrequencyToleranceLimit
        {
            get { return null; }
        }

        [DoNotDisplay]
        public virtual MeasurementLimit CentreFrequencyLeakageLimit
        {
            get { return null; }
        }

        #endregion

        #region Read and Apply Settings

        /// <summary>
        /// Joins the messages from both length validators, one per line, and trims the trailing
        /// line break. If both report messages A and B, the result is A, a CR-LF, then B; if
        /// neither reports anything, the result is empty.
        /// </summary>
        [DoNotDisplay] 
        public override String Error
        {
            get
            {
                String error = String.Empty;

                String err = this.ValidateAnalysisLength();
                if (!String.IsNullOrEmpty(err))
                {
                    error = error + String.Format("{0}\r\n", err);
                }

                err = this.ValidateClockErrorAnalysisLength();
                if (!String.IsNullOrEmpty(err))
                {
                    error = error + String.Format("{0}\r\n", err);
                }

                return error.TrimEnd(new Char[] { '\r', '\n' });
            }
        }

        /// <summary>
        /// Per-property validation lookup. Only the two length properties are checked; any other
        /// name returns an empty string, which Error also treats as no message.
        /// </summary>
        [DoNotDisplay] 
        public override String this[String propertyName]
        {
            get
            {
                if (propertyName == "AnalysisLength")
                {
                    return this.ValidateAnalysisLength();
                }
                else if (propertyName == "ClockErrorAnalysisLength")
                {
                    return this.ValidateClockErrorAnalysisLength();
                }
                else
                {
                    return String.Empty;
                }
            }
        }

        /// <summary>
        /// The result length grows with the option version: at least 20080 gives 15, at least 20070
        /// gives 7, at least 20050 gives 3, otherwise 1. For example, version 20075 fails the first
        /// test, passes the second and fetches 7.
        /// </summary>
        public override void ReadSummaryResults()
        {
            Int32 segmentNumber = this.Segment.SegmentNumber;
            // Every branch below overwrites this initial value.
            Int32 resultLength = 3; // = K16
            Int32 optVer = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            if (optVer >= 20080)
            {
                resultLength = 15; // = K57
            }
            else if (optVer >= 20070)
            {
                resultLength = 7; // = K31
            }
            else if (optVer >= 20050)
            {
                resultLength = 3; // = K16
            }
            else
            {
                resultLength = 1; // = K9
            }
            // Fetches summary values for the whole segment by its SegmentNumber and replaces
            // EvmResult.
            this.EvmResult =
                this.Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.Ofdm.EvmNumeric(
                    segmentNumber,
                    resultLength);
        }

        /// <summary>
        /// Uses the same version ladder as ReadSummaryResults but fetches one packet's values. Keep
        /// the two ladders identical if either changes.
        /// </summary>
        public override void ReadPacketResult(int packetIndex)
        {
            Int32 segmentNumber = this.Segment.SegmentNumber;
            Int32 resultLength = 3; // = K16
            Int32 optVer = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            if (optVer >= 20080)
            {
                resultLength = 15; // = K57
            }
            else if (optVer >= 20070)
            {
                resultLength = 7; // = K31
            }
            else if (optVer >= 20050)
            {
                resultLength = 3; // = K16
            }
            else
            {
                resultLength = 1; // = K9
            }
            this.EvmResult =
                this.Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.Ofdm.EvmNumeric(
                    segmentNumber, 
                    packetIndex, 
                    resultLength);
        }

        /// <summary>
        /// Pulls the instrument configuration in through the public setters, which mark changed
        /// flags. The flags and EnabledChanged are cleared at the end, so freshly read values do
        /// not count as pending edits.
        /// </summary>
        public override void ReadSettings()
        {
            WlanOfdmEvmConfig config = this.Mt8870xSrw.Config.SRWireless.WlanOfdmEvm;
            this.AnalysisLengthMode = config.AnalysisLengthMode;
            this.AnalysisLength = config.EvmAnalysisLength;
            this.ClockErrorAnalysisLengthMode = config.ClockErrorAnalysisLengthMode;
            this.ClockErrorAnalysisLength = config.ClockErrorAnalysisLength;
            this.ChannelEstimationMode = config.ChannelEstimationMode;
            this.PilotTrackingMode = config.PilotTrackingMode;
            // Settings newer than the instrument's option keep their local values: below 20115 the
            // symbol clock correction is left as it is, and below 20050 the TB EVM limit mode is
            // too.
            Int32 optVer = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            if (optVer >= 20115)
            {
                this.SymbolClockErrorCorrectionEnable = config.SymbolClockErrorCorrectionEnable;
            }
            if (optVer >= 20050)
            {
                this.TBEVMLimitMode = config.TBEVMLimitMode;
            }
            // The setter stores the instrument value in the field even on non-MIMO segments, where
            // the getter still reports false.
            this.MimoEvmCorrection = config.MimoEvmCorrection;
            this.FrequencyCorrectionMode = config.FrequencyCorrectionMode;
            // One instrument selection switch drives every per-item state except
            // AdvancedMeasurements. CentFreqLeakDCPwr is forced off below option version 20080
            // even when EVM is selected.
            this.Enabled = this.Mt8870xSrw.Config.SRWireless.Select.Wlan.Evm;
            this.EvmEnabled = this.Enabled;
            this.CenterFrequecyLeakageEnabled = this.Enabled;
            if (optVer >= 20080)
            {
                this.CentFreqLeakDCPwrEnabled = this.Enabled;
            }
            else
            {
                this.CentFreqLeakDCPwrEnabled = false;
            }
            this.CenterFrequecyToleranceEnabled = this.Enabled;
            this.SymbolClockFrequencyToleranceEnabled = this.Enabled;
            this.IqImbalanceEnabled = this.Enabled;
            this.SpectralFlatnessEnabled = this.Enabled;
            this.UnusedToneErrorEnabled = this.Enabled;
            this.UnusedToneErrorProfileEnabled = this.Enabled;
            // The base read runs before EnabledChanged and the local flags are cleared, so any
            // change recorded during it does not remain pending.
            base.ReadSettings();
            this.EnabledChanged = false;
            this.ResetSettingsChangedFlags();
        }

        /// <summary>
        /// Writes each local setting to the instrument configuration only if its flag is set or
        /// forceUpdate is true, then the EVM selection, then the base settings, and finally clears
        /// all flags. With forceUpdate false and nothing edited, only the base call can send
        /// anything.
        /// </summary>
        public override void ApplySettings(Boolean forceUpdate)
        {
            WlanOfdmEvmConfig config = this.Mt8870xSrw.Config.SRWireless.WlanOfdmEvm;

            if (this.analysisLengthModeChanged || forceUpdate)
            {
                config.AnalysisLengthMode = this.AnalysisLengthMode;
            }

            if (this.analysisLengthChanged || forceUpdate)
            {
                config.EvmAnalysisLength = this.AnalysisLength;
            }

            if (this.clockErrorAnalysisLengthModeChanged || forceUpdate)
            {
                config.ClockErrorAnalysisLengthMode = this.ClockErrorAnalysisLengthMode;
            }

            if (this.clockErrorAnalysisLengthChanged || forceUpdate)
            {
                config.ClockErrorAnalysisLength = this.ClockErrorAnalysisLength;
            }

            if (this.channelEstimationModeChanged || forceUpdate)
            {
                config.ChannelEstimationMode = this.ChannelEstimationMode;
            }

            if (this.pilotTrackingModeChanged || forceUpdate)
            {
                config.PilotTrackingMode = this.PilotTrackingMode;
            }

            // For the version-gated settings, a flagged change below the required option version
            // is not written, yet its flag is still cleared at the end.
            Int32 optVer = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            if (this.symbolClockErrorCorrectionEnableChanged || forceUpdate)
            {
                if (optVer >= 20115)
                {
                    config.SymbolClockErrorCorrectionEnable = this.SymbolClockErrorCorrectionEnable;
                }
            }

            if (this.tBEVMLimitModeChanged || forceUpdate)
            {
                if (optVer >= 20050)
                {
                    config.TBEVMLimitMode = this.TBEVMLimitMode;
                }
            }

            if (this.mimoEvmCorrectionChanged || forceUpdate)
            {
                // Writes the raw field rather than the MimoEvmCorrection getter, so the stored
                // choice reaches the instrument even when the segment is not a MIMO type.
                config.MimoEvmCorrection = this.mimoEvmCorrection;
            }

            if (this.frequencyCorrectionModeChanged || forceUpdate)
            {
                config.FrequencyCorrectionMode = this.FrequencyCorrectionMode;
            }

            if (this.EnabledChanged || forceUpdate)
            {
                // Enabled maps to the single WLAN EVM selection switch, the reverse of the read in
                // ReadSettings.
                this.Mt8870xSrw.Config.SRWireless.Select.Wlan.Evm = this.Enabled;
            }

            base.ApplySettings(forceUpdate);
            this.EnabledChanged = false;
            this.ResetSettingsChangedFlags();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Called by both constructors and at the end of ReadSettings and ApplySettings.
        /// EnabledChanged is inherited state, so those two methods clear it separately.
        /// </summary>
        private void ResetSettingsChangedFlags()
        {
            this.analysisLengthModeChanged = false;
            this.analysisLengthChanged = false;
            this.clockErrorAnalysisLengthModeChanged = false;
            this.clockErrorAnalysisLengthChanged = false;
            this.channelEstimationModeChanged = false;
            this.pilotTrackingModeChanged = false;
            this.symbolClockErrorCorrectionEnableChanged = false;
            this.tBEVMLimitModeChanged = false;
            this.mimoEvmCorrectionChanged = false;
            this.frequencyCorrectionModeChanged = false;
        }

        /// <summary>
        /// Both analysis lengths and both length modes share the same defaults: 40 symbols and the
        /// full-packet mode.
        /// </summary>
        private void SetDefaultValues()
        {
            this.analysisLength = DefaultAnalysisLength;
            this.clockErrorAnalysisLength = DefaultAnalysisLength;
            this.analysisLengthMode = DefaultAnalysisLengthMode;
            this.clockErrorAnalysisLengthMode = DefaultAnalysisLengthMode;
            this.channelEstimationMode = DefaultChannelEstimationMode;
            this.pilotTrackingMode = DefaultPilotTrackingMode;
            this.symbolClockErrorCorrectionEnable = DefaultSymbolClockErrorCorrectionEnable;
            this.TBEVMLimitMode = DefaultTBEVMLimitMode;
            this.mimoEvmCorrection = DefaultMimoEvmCorrection;
            this.frequencyCorrectionMode = DefaultFrequencyCorrectionMode;
        }

        /// <summary>
        /// Checks AnalysisLength against 16 to 2000 symbols; the label and unit are passed along
        /// for the message. The argument order puts the upper limit before the lower.
        /// </summary>
        private String ValidateAnalysisLength()
        {
            return CaptureSegment.ValidateSetting(
                this.AnalysisLength,
                AnalysisLengthUpperLimit,
                AnalysisLengthLowerLimit,
                "EVM Analysis Length",
                "symbols");
        }

        /// <summary>
        /// Uses the same bounds and argument order as ValidateAnalysisLength, labelled for the
        /// clock error length.
        /// </summary>
        private String ValidateClockErrorAnalysisLength()
        {
            return CaptureSegment.ValidateSetting(
                this.ClockErrorAnalysisLength,
                AnalysisLengthUpperLimit,
                AnalysisLengthLowerLimit,
                "Clock Error Analysis Length",
                "symbols");
        }

        // STATE: Add Measurement State
        /// <summary>
        /// This method adds the names of the available measurement states stored in the 
        /// MeasurementStates dictionary.  For more information about this, see the
        /// <see cref="Measurement.MeasurementStates"/> dictionary.
        /// </summary>
        /// <remarks>
        /// When adding new names, make sure they are defined as constants (like the other
        /// ones) instead of just hard coding in the string.  This ensures safety on refactoring.
        /// </remarks>
        private void AddMeasurementStates()
        {
            // Ten names are registered, one for each ...Enabled property.
            this.MeasurementStates.Add(EvmStateName);
            this.MeasurementStates.Add(CenterFrequecyLeakageStateName);
            this.MeasurementStates.Add(CentFreqLeakDCPwrStateName);
            this.MeasurementStates.Add(CenterFrequecyToleranceStateName);
            this.MeasurementStates.Add(SymbolClockFrequencyToleranceStateName);
            this.MeasurementStates.Add(IqImbalanceStateName);
            this.MeasurementStates.Add(SpectralFlatnessStateName);
            this.MeasurementStates.Add(UnusedToneErrorStateName);
            this.MeasurementStates.Add(UnusedToneErrorProfileStateName);
            this.MeasurementStates.Add(AdvancedMeasurementsStateName);        
        }

        #endregion
    }
}
