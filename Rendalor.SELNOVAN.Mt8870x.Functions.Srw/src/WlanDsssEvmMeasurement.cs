/*
 * Models one capture segment's 802.11b DSSS EVM measurement. It keeps the analysis, filter and
 * equalizer settings, copies them from and to the instrument's SRWireless configuration, fetches
 * EVM results and exposes the pass/fail limits. Each user-settable property sets a changed flag
 * when its value differs. ApplySettings writes only flagged fields unless forced, and both
 * ReadSettings and ApplySettings clear the flags when done. Limits are created in a fixed order,
 * looked up by Ix80211bLimits index, bound to getter/setter delegates and grouped into four limit
 * sets. Equalizer settings are read and written only when the reported version reaches
 * EqualizerVersion.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// Built either with the instrument and segment, which creates and binds the limits at once, or
    /// empty and completed later through Initialize. The seven measurement states all take one
    /// shared enable value in ReadSettings.
    /// </summary>
    public class WlanDsssEvmMeasurement : SegmentMeasurement
    {
        #region Public consts moved from WlanMeasurement.cs

        public const int ExtensionCode0 = 1;

        #endregion

        #region Public consts moved from Mt8870xSrwWlan.cs

        public const string LimitsTabName = "802.11b";

        public const int CarrierFrequencyExtensionCode = 1;
        public const int ImbalanceExtensionCode = 2;
        public const int EvmPeakExtensionCode = 4;

        /// <summary>
        /// Positions in MeasurementLimits. Each value must equal the order in which CreateLimits
        /// adds the matching limit, because every limit accessor indexes by casting these values.
        /// </summary>
        private enum Ix80211bLimits
        {
            ixCenterFrequencyToleranceLimit = 0,
            ixChipClockFrequencyToleranceLimit = 1,
            ixCarrierSuppressionfromIQOffsetLimit = 2,
            ixEvmUpperLimit1Mbps = 3,
            ixEvmUpperLimit2Mbps = 4,
            ixEvmUpperLimit5pt5Mbps = 5,
            ixEvmUpperLimit11Mbps = 6,
        }
        #endregion

        /// <summary>
        /// Bounds handed to ValidateAnalysisLength; the default of 1000 chips lies between them.
        /// </summary>
        private const double AnalysisLengthLowerLimit = 1;
        private const double AnalysisLengthUpperLimit = 11000;
        private const int DefaultAnalysisLength = 1000;

        /// <summary>
        /// Bounds for ValidateChipClockAnalysisLength. The upper bound is wider here than for the
        /// EVM analysis length (30250 against 11000 chips).
        /// </summary>
        private const double ChipClockAnalysisLengthLowerLimit = 1;
        private const double ChipClockAnalysisLengthUpperLimit = 30250;
        private const int DefaultChipClockAnalysisLength = 1000;

        /// <summary>
        /// The Gaussian BT and RRC alpha share the same 0.3 to 1.0 range, and each default (0.5 and
        /// 0.35) lies inside it.
        /// </summary>
        private const double GaussianFilterBtUpperLimit = 1.0;
        private const double GaussianFilterBtLowerLimit = 0.3;
        private const double DefaultGaussianFilterBt = 0.5;

        private const double RrcFilterAlphaUpperLimit = 1.0;
        private const double RrcFilterAlphaLowerLimit = 0.3;
        private const double DefaultRRCFilterAlpha = 0.35;

        private const WlanDsssEvmCalculationMethod DefaultCalculationMethod = WlanDsssEvmCalculationMethod.PreambleHeader;
        private const WlanEvmAnalysisLengthMode DefaultAnalysisLengthMode = WlanEvmAnalysisLengthMode.FullPacket;
        private const WlanDsssEvmFilterType DefaultFilteringType = WlanDsssEvmFilterType.Gaussian;

        private const WlanDsssEqualizerAdptive DefaultEqualizerAdptive = WlanDsssEqualizerAdptive.Off;
        private const WlanDsssEqualizerFilterTap DefaultEqualizerFilter = WlanDsssEqualizerFilterTap.FT7;
        private const double DefaultEqualizerConvergence = 0.0001;

        /// <summary>
        /// Bounds for ValidateConvergence; the default of 0.0001 falls between 1e-10 and 1.0.
        /// </summary>
        private const double EqualizerConvergenceUpperLimit = 1.0;
        private const double EqualizerConvergenceLowerLimit = 1e-10;

        /// <summary>
        /// Keys into MeasurementStates. AddMeasurementStates registers each one, and the matching
        /// *Enabled property reads and writes by the same key, so a changed key must change in both
        /// places.
        /// </summary>
        private const string EvmStateName = "EVM";
        private const string CenterFrequencyToleranceStateName = "CenterFrequencyTolerance";
        private const string IqOffsetStateName = "IqOffset";
        private const string PhaseAndMagnitudeErrorStateName = "PhaseAndMagnitudeError";
        private const string IqImbalanceStateName = "IqImbalance";
        private const string ChipClockFrequencyToleranceStateName = "ChipClockFrequencyTolerance";
        private const string CarrierSuppressionFromIqOffsetStateName = "CarrierSuppressionFromIqOffset";
        /// <summary>
        /// Minimum value from WlanSTATSRWVERS.VersionCheck at which ReadSettings and ApplySettings
        /// touch the equalizer configuration.
        /// </summary>
        private const long EqualizerVersion = 20060200000;

        /// <summary>
        /// Backing fields for the user settings. The constructors fill them directly through
        /// SetDefaultValues, bypassing the setters.
        /// </summary>
        private WlanDsssEvmCalculationMethod calculationMethod;
        private WlanEvmAnalysisLengthMode analysisLengthMode;
        private int analysisLength;
        private int chipClockAnalysisLength;
        private WlanDsssEvmFilterType filteringType;
        private double rrcFilterAlpha;
        private double gaussianFilterBt;
        private WlanDsssEqualizerAdptive adaptive;
        private WlanDsssEqualizerFilterTap filterTap;
        private double convergence;

        /// <summary>
        /// One flag per setting. Its property setter raises it only on an actual change, and
        /// ApplySettings consumes it.
        /// </summary>
        private bool calculationMethodChanged;
        private bool analysisLengthModeChanged;
        private bool analysisLengthChanged;
        private bool chipClockAnalysisLengthChanged;
        private bool filteringTypeChanged;
        private bool rrcFilterAlphaChanged;
        private bool gaussianFilterBtChanged;
        private bool adaptiveChanged;
        private bool filterTapChanged;
        private bool convergenceChanged;

        [NonSerialized]
        private WlanDsssEvmResult evmResult;
        [NonSerialized]
        private Wlan80211bEvmLimits mt8870xSrwEvmLimits;

        /// <summary>
        /// Limit groups built in InitializeLimits and handed out by the *LimitsConfig properties.
        /// </summary>
        [NonSerialized]
        private ConfigLimitsStd evmLimitsConfigStd;
        [NonSerialized]
        private ConfigLimitsStd tcftLimitsConfigStd;
        [NonSerialized]
        private ConfigLimitsStd ccftLimitsConfigStd;
        [NonSerialized]
        private ConfigLimitsStd csiqoLimitsConfigStd;
        /// <summary>
        /// Guards Dispose so the event is removed and base disposal runs once.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Sets up only settings, flags and measurement states. Limit binding and the segment
        /// subscription are left to Initialize.
        /// </summary>
        internal WlanDsssEvmMeasurement()
        {
            ResetSettingsChangedFlags();
            // Writes go straight to the fields, so no changed flag is raised and no
            // PropertyChanged fires; the flags stay false after the reset above.
            SetDefaultValues();
            AddMeasurementStates();
        }

        internal WlanDsssEvmMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            // CreateLimits must run before InitializeLimits, which indexes the limits it adds.
            CreateLimits();
            InitializeLimits();
            Segment.PropertyChanged += SegmentPropertyChanged;
            ResetSettingsChangedFlags();
            SetDefaultValues();
            AddMeasurementStates();
        }

        [DoNotDisplay, XmlIgnore]
        public WlanDsssEvmResult EvmResult
        {
            // Replaced only by ReadSummaryResults and ReadPacketResult, through the private setter
            // that notifies listeners.
            get { return evmResult; }
            private set
            {
                evmResult = value;
                OnPropertyChanged(() => EvmResult);
            }
        }

        #region User settings

        public WlanDsssEvmCalculationMethod CalculationMethod
        {
            get { return calculationMethod; }
            set
            {
                // Exact comparison: assigning the value already held leaves the flag clear, so
                // that assignment causes no write in ApplySettings.
                if (calculationMethod != value)
                {
                    calculationMethod = value;
                    calculationMethodChanged = true;
                    OnPropertyChanged(() => CalculationMethod);
                }
            }
        }

        public WlanEvmAnalysisLengthMode AnalysisLengthMode
        {
            get { return analysisLengthMode; }
            set
            {
                if (analysisLengthMode != value)
                {
                    analysisLengthMode = value;
                    analysisLengthModeChanged = true;
                    OnPropertyChanged(() => AnalysisLengthMode);
                }
            }
        }

        [ReNaming(DisplayedText = "Analysis Length (Chips)"), 
        NumericEntry(0, 1, true)]
        public int AnalysisLength
        {
            get { return analysisLength; }
            set
            {
                if (analysisLength != value)
                {
                    analysisLength = value;
                    analysisLengthChanged = true;
                    OnPropertyChanged(() => AnalysisLength);
                }
            }
        }

        [ReNaming(DisplayedText = "Chip Clock Analysis Length (Chips)"), 
        NumericEntry(0, 1, true)]
        public int ChipClockAnalysisLength
        {
            get { return chipClockAnalysisLength; }
            set
            {
                if (chipClockAnalysisLength != value)
                {
                    chipClockAnalysisLength = value;
                    chipClockAnalysisLengthChanged = true;
                    OnPropertyChanged(() => ChipClockAnalysisLength);
                }
            }
        }

        [ReNaming(DisplayedText = "Filtering Type")]
        public WlanDsssEvmFilterType FilterType
        {
            get { return filteringType; }
            set
            {
                if (filteringType != value)
                {
                    filteringType = value;
                    filteringTypeChanged = true;
                    OnPropertyChanged(() => FilterType);
                }
            }
        }

        [ReNaming(DisplayedText = "RRC Filter Alpha Value"),
        NumericEntry(2, 0.1, true)]
        public double RrcFilterAlpha
        {
            get { return rrcFilterAlpha; }
            set
            {
                // Doubles are compared exactly, so any bitwise-different value, however close,
                // counts as a change and is written on the next apply.
                if (rrcFilterAlpha != value)
                {
                    rrcFilterAlpha = value;
                    rrcFilterAlphaChanged = true;
                    OnPropertyChanged(() => RrcFilterAlpha);
                }
            }
        }

        [ReNaming(DisplayedText = "Gaussian Filter BT Value"),
        NumericEntry(1, 0.1, true)]
        public double GaussianFilterBt
        {
            get { return gaussianFilterBt; }
            set
            {
                if (gaussianFilterBt != value)
                {
                    gaussianFilterBt = value;
                    gaussianFilterBtChanged = true;
                    OnPropertyChanged(() => GaussianFilterBt);
                }
            }
        }

        [ReNaming(DisplayedText = "Adaptive")]
        public WlanDsssEqualizerAdptive Adaptive
        {
            get { return adaptive; }
            set
            {
                if (adaptive != value)
                {
                    adaptive = value;
                    adaptiveChanged = true;
                    OnPropertyChanged(() => Adaptive);
                }
            }
        }

        [ReNaming(DisplayedText = "Filter Length")]
        public WlanDsssEqualizerFilterTap FilterTap
        {
            get { return filterTap; }
            set
            {
                if (filterTap != value)
                {
                    filterTap = value;
                    filterTapChanged = true;
                    OnPropertyChanged(() => FilterTap);
                }
            }
        }

        [ReNaming(DisplayedText = "Convergence"),
        NumericEntry(9, 0.000000001, false)]
        public double Convergence
        {
            get { return convergence; }
            set
            {
                if (convergence != value)
                {
                    convergence = value;
                    convergenceChanged = true;
                    OnPropertyChanged(() => Convergence);
                }
            }
        }
        #endregion

        #region Limits
        [DoNotDisplay, XmlIgnore]
        public ConfigLimitsAll EvmLimitsConfig
        {
            get
            {
                // Each get wraps the same shared ConfigLimitsStd in a new ConfigLimitsAll, so
                // changes made through any returned instance act on this measurement's limits.
                return new ConfigLimitsAll { evmLimitsConfigStd };
            }
        }

        [DoNotDisplay, XmlIgnore]
        /// ConfigLimitsAll object for configuring the TCFT limit
        public ConfigLimitsAll TcftLimitsConfig
        {
            get
            {
                return new ConfigLimitsAll { tcftLimitsConfigStd };
            }
        }

        [DoNotDisplay, XmlIgnore]
        /// ConfigLimitsAll object for configuring the CCFT limit
        public ConfigLimitsAll CcftLimitsConfig
        {
            get
            {
                return new ConfigLimitsAll { ccftLimitsConfigStd };
            }
        }

        [DoNotDisplay, XmlIgnore]
        /// ConfigLimitsAll object for configuring the CSIQO limit
        public ConfigLimitsAll CsiqoLimitsConfig
        {
            get
            {
                return new ConfigLimitsAll { csiqoLimitsConfigStd };
            }
        }

        [XmlIgnore, DoNotDisplay]
        /// Measurement Limit object for EVM by segment value
        public MeasurementLimit EvmUpperLimit
        {
            get
            {
                // Starts from the 11 Mbps limit, which is also returned when the segment is not an
                // IWlanDsssConfig or its rate matches none of the cases. For example, a TwoMbps
                // segment selects index 4, the 2 Mbps limit.
                MeasurementLimit istdlimit = MeasurementLimits[(int)Ix80211bLimits.ixEvmUpperLimit11Mbps];
                IWlanDsssConfig segment = Segment as IWlanDsssConfig;
                if (segment != null)
                {
                    switch (segment.dsssDataRate)
                    {
                        case WlanDsssDataRate.OneMbps:
                            istdlimit = MeasurementLimits[(int)Ix80211bLimits.ixEvmUpperLimit1Mbps];
                            break;
                        case WlanDsssDataRate.TwoMbps:
                            istdlimit = MeasurementLimits[(int)Ix80211bLimits.ixEvmUpperLimit2Mbps];
                            break;
                        case WlanDsssDataRate.FivePointFiveMbps:
                            istdlimit = MeasurementLimits[(int)Ix80211bLimits.ixEvmUpperLimit5pt5Mbps];
                            break;
                        case WlanDsssDataRate.ElevenMbps:
                            istdlimit = MeasurementLimits[(int)Ix80211bLimits.ixEvmUpperLimit11Mbps];
                            break;
                    }
                }
                return istdlimit;
            }
        }

        [XmlIgnore, DoNotDisplay]
        /// Measurement Limit object for the CenterFrequency Tolerance Limit
        public MeasurementLimit CenterFrequencyToleranceLimit
        {
            get
            {
                return MeasurementLimits[(int)Ix80211bLimits.ixCenterFrequencyToleranceLimit];
            }
        }

        [XmlIgnore, DoNotDisplay]
        /// Measurement Limit object for the Chip Clock Frequency Limit
        public MeasurementLimit ChipClockFrequencyToleranceLimit
        {
            get
            {
                return MeasurementLimits[(int)Ix80211bLimits.ixChipClockFrequencyToleranceLimit];
            }
        }

        [XmlIgnore, DoNotDisplay]
        /// Measurement Limit object for the Carrier Suppression From IQ Offset Limit
        public MeasurementLimit CarrierSuppressionfromIQOffsetLimit
        {
            get
            {
                return MeasurementLimits[(int)Ix80211bLimits.ixCarrierSuppressionfromIQOffsetLimit];
            }
        }

        #endregion

        #region Measurement States

        [DoNotDisplay]
        public override string Error
        {
            get
            {
                // Joins the five validator messages in fixed order, each followed by CRLF, then
                // trims the trailing CRLF. Two failures give "A", CRLF, "B", and no failures give
                // an empty string.
                string returnString = string.Empty;
                string errString = ValidateAnalysisLength();
                if (!string.IsNullOrEmpty(errString))
                {
                    returnString += string.Format("{0}\r\n", errString);
                }

                errString = ValidateChipClockAnalysisLength();
                if (!string.IsNullOrEmpty(errString))
                {
                    returnString += string.Format("{0}\r\n", errString);
                }

                errString = ValidateGaussianFilterBt();
                if (!string.IsNullOrEmpty(errString))
                {
                    returnString += string.Format("{0}\r\n", errString);
                }

                errString = ValidateRrcFilterAlpha();
                if (!string.IsNullOrEmpty(errString))
                {
                    returnString += string.Format("{0}\r\n", errString);
                }

                errString = ValidateConvergence();
                if (!string.IsNullOrEmpty(errString))
                {
                    returnString += string.Format("{0}\r\n", errString);
                }

                return returnString.TrimEnd(new char[] { '\r', '\n' });
            }
        }

        [DoNotDisplay]
        public bool EvmEnabled
        {
            // Indexing relies on AddMeasurementStates having registered the key, which both
            // constructors do.
            get { return MeasurementStates[EvmStateName]; }
            set { MeasurementStates[EvmStateName] = value; }
        }

        [DoNotDisplay]
        public bool CenterFrequencyToleranceEnabled
        {
            get { return MeasurementStates[CenterFrequencyToleranceStateName]; }
            set { MeasurementStates[CenterFrequencyToleranceStateName] = value; }
        }

        [DoNotDisplay]
        public bool IqOffsetEnabled
        {
            get { return MeasurementStates[IqOffsetStateName]; }
            set { MeasurementStates[IqOffsetStateName] = value; }
        }

        [DoNotDisplay]
        public bool PhaseAndMagnitudeErrorEnabled
        {
            get { return MeasurementStates[PhaseAndMagnitudeErrorStateName]; }
            set { MeasurementStates[PhaseAndMagnitudeErrorStateName] = value; }
        }

        [DoNotDisplay]
        public bool IqImbalanceEnabled
        {
            get { return MeasurementStates[IqImbalanceStateName]; }
            set { MeasurementStates[IqImbalanceStateName] = value; }
        }

        [DoNotDisplay]
        public bool ChipClockFrequencyToleranceEnabled
        {
            get { return MeasurementStates[ChipClockFrequencyToleranceStateName]; }
            set { MeasurementStates[ChipClockFrequencyToleranceStateName] = value; }
        }

        [DoNotDisplay]
        public bool CarrierSuppressionFromIqOffsetEnabled
        {
            get { return MeasurementStates[CarrierSuppressionFromIqOffsetStateName]; }
            set { MeasurementStates[CarrierSuppressionFromIqOffsetStateName] = value; }
        }

        #endregion

        #region SegmentMeasurement overrides

        [DoNotDisplay]
        public override string this[string propertyName]
        {
            get
            {
                // Names must match the property names exactly. Any other name, including the
                // enum-valued and equalizer selector properties, reports no error.
                if (propertyName == "AnalysisLength")
                {
                    return ValidateAnalysisLength();
                }
                if (propertyName == "ChipClockAnalysisLength")
                {
                    return ValidateChipClockAnalysisLength();
                }
                if (propertyName == "GaussianFilterBt")
                {
                    return ValidateGaussianFilterBt();
                }
                if (propertyName == "RrcFilterAlpha")
                {
                    return ValidateRrcFilterAlpha();
                }
                if (propertyName == "Convergence")
                {
                    return ValidateConvergence();
                }
                return string.Empty;
            }
        }

        public override void ReadSummaryResults()
        {
            // The fetched result replaces EvmResult whole; the statistic count is passed to the
            // summary fetch unchanged.
            int segmentNumber = Segment.SegmentNumber;
            int statisticCount = 7;
            EvmResult = Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.Dsss.EvmNumeric(segmentNumber,
                statisticCount);
        }

        public override void ReadPacketResult(int packetIndex)
        {
            // The segment number and packetIndex are forwarded to the per-packet fetch without
            // range checks here.
            int segmentNumber = Segment.SegmentNumber;
            int statisticsCount = 3;
            EvmResult = Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.Dsss.EvmNumeric(segmentNumber,
                packetIndex, statisticsCount);
        }

        public override void ReadSettings()
        {
            WlanDsssEvmConfig dsssEvmConfig = Mt8870xSrw.Config.SRWireless.WlanDsssEvm;
            // Values go through the public setters, which raise PropertyChanged and set changed
            // flags. The flags are cleared at the end, so values just read are not written back as
            // edits.
            CalculationMethod = dsssEvmConfig.CalculationMethod;
            AnalysisLengthMode = dsssEvmConfig.AnalysisLengthMode;
            AnalysisLength = dsssEvmConfig.EvmAnalysisLength;
            ChipClockAnalysisLength = dsssEvmConfig.ChipClockAnalysisLength;

            Wlan80211bConfig wlan80211BConfig = Mt8870xSrw.Config.SRWireless.Wlan80211b;
            FilterType = wlan80211BConfig.FilterType;
            GaussianFilterBt = wlan80211BConfig.GaussianFilterBt;
            RrcFilterAlpha = wlan80211BConfig.RrcFilterAlpha;

            // Equalizer settings are read only when the reported version is at least
            // EqualizerVersion. Below that, the equalizer settings keep their current values.
            long vers = WlanSTATSRWVERS.VersionCheck();
            if (vers >= EqualizerVersion)
            {
                WlanEqualizerConfig dsssEqualizerConfig =
                    Mt8870xSrw.Config.SRWireless.Dsss.Equalizer;
                Adaptive = dsssEqualizerConfig.Adptive;
                FilterTap = dsssEqualizerConfig.FilterTap;
                Convergence = dsssEqualizerConfig.Convergence;
            }

            // A single instrument switch drives Enabled and all seven measurement states alike, so
            // states set one by one are overwritten on each read.
            Enabled = Mt8870xSrw.Config.SRWireless.Select.Wlan.Evm;
            EvmEnabled = Enabled;
            CenterFrequencyToleranceEnabled = Enabled;
            ChipClockFrequencyToleranceEnabled = Enabled;
            IqOffsetEnabled = Enabled;
            PhaseAndMagnitudeErrorEnabled = Enabled;
            IqImbalanceEnabled = Enabled;
            CarrierSuppressionFromIqOffsetEnabled = Enabled;

            // Stored before base.ReadSettings, so the EVM limit delegates see the instrument's
            // current object from that call onward.
            mt8870xSrwEvmLimits = Mt8870xSrw.Config.SRWireless.Wlan80211b.EvmLimitsPercent;

            base.ReadSettings();
            // Clearing EnabledChanged and the setting flags marks the measurement as matching the
            // instrument.
            EnabledChanged = false;
            ResetSettingsChangedFlags();
        }

        public override void ApplySettings(bool forceUpdate)
        {
            WlanDsssEvmConfig dsssEvmConfig = Mt8870xSrw.Config.SRWireless.WlanDsssEvm;

            // Each setting is written only if its flag is set or forceUpdate is true; forceUpdate
            // pushes every value regardless.
            if (calculationMethodChanged || forceUpdate)
            {
                dsssEvmConfig.CalculationMethod = CalculationMethod;
            }

            if (analysisLengthModeChanged || forceUpdate)
            {
                dsssEvmConfig.AnalysisLengthMode = AnalysisLengthMode;
            }

            if (analysisLengthChanged || forceUpdate)
            {
                dsssEvmConfig.EvmAnalysisLength = AnalysisLength;
            }

            if (chipClockAnalysisLengthChanged || forceUpdate)
            {
                dsssEvmConfig.ChipClockAnalysisLength = ChipClockAnalysisLength;
            }

            Wlan80211bConfig wlan80211BConfig = Mt8870xSrw.Config.SRWireless.Wlan80211b;

            // Filter settings live in the shared Wlan80211b configuration, not in the WlanDsssEvm
            // block used above.
            if (filteringTypeChanged || forceUpdate)
            {
                wlan80211BConfig.FilterType = FilterType;
            }

            if (gaussianFilterBtChanged || forceUpdate)
            {
                wlan80211BConfig.GaussianFilterBt = GaussianFilterBt;
            }

            if (rrcFilterAlphaChanged || forceUpdate)
            {
                wlan80211BConfig.RrcFilterAlpha = RrcFilterAlpha;
            }

            // Below EqualizerVersion the equalizer values are not written, yet their flags are
            // still cleared at the end, so those edits are not kept pending for a later call.
            long vers = WlanSTATSRWVERS.VersionCheck();
            if (vers >= EqualizerVersion)
            {
                WlanEqualizerConfig dsssEqualizerConfig = 
                    Mt8870xSrw.Config.SRWireless.Dsss.Equalizer;

                if (adaptiveChanged || forceUpdate)
                {
                    dsssEqualizerConfig.Adptive = Adaptive;
                }

                if (filterTapChanged || forceUpdate)
                {
                    dsssEqualizerConfig.FilterTap = FilterTap;
                }

                if (convergenceChanged || forceUpdate)
                {
                    dsssEqualizerConfig.Convergence = Convergence;
                }
            }

            // Only the top-level Enabled is sent; the seven per-state values are not written by
            // this method.
            if (EnabledChanged || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Select.Wlan.Evm = Enabled;
            }

            // Covers the case where ReadSettings has not run, so the object assigned back below
            // comes from the instrument rather than being null.
            if (mt8870xSrwEvmLimits == null)
            {
                mt8870xSrwEvmLimits = Mt8870xSrw.Config.SRWireless.Wlan80211b.EvmLimitsPercent;
            }
            // Read before base.ApplySettings, so the decision below uses the Changed state as it
            // stood before that call.
            bool evmLimitsChanged = evmLimitsConfigStd.Changed;

            base.ApplySettings(forceUpdate);

            if (evmLimitsChanged || forceUpdate)
            {
                // The EVM limit delegates edit only the cached object; assigning it back is what
                // sends those edits to the instrument.
                Mt8870xSrw.Config.SRWireless.Wlan80211b.EvmLimitsPercent = mt8870xSrwEvmLimits;
            }

            EnabledChanged = false;
            ResetSettingsChangedFlags();
        }

        /// <summary>
        /// Completion path for the parameterless constructor. InitializeLimits indexes
        /// MeasurementLimits, so the seven limits must already be present in Ix80211bLimits order
        /// when this runs.
        /// </summary>
        internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            base.Initialize(mt8870xSrw, segment);
            InitializeLimits();
            Segment.PropertyChanged += SegmentPropertyChanged;
        }

        /// <summary>
        /// Segment is dereferenced without a check, so it must be set; later calls do nothing once
        /// disposed is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                Segment.PropertyChanged -= SegmentPropertyChanged;
                base.Dispose(disposing);
                this.disposed = true;
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Called after construction, ReadSettings and ApplySettings, so a raised flag means an
        /// edit since the last sync with the instrument.
        /// </summary>
        private void ResetSettingsChangedFlags()
        {
            calculationMethodChanged = false;
            analysisLengthModeChanged = false;
            analysisLengthChanged = false;
            chipClockAnalysisLengthChanged = false;
            filteringTypeChanged = false;
            rrcFilterAlphaChanged = false;
            gaussianFilterBtChanged = false;
            adaptiveChanged = false;
            filterTapChanged = false;
            convergenceChanged = false;
        }

        private void SetDefaultValues()
        {
            calculationMethod = DefaultCalculationMethod;
            analysisLengthMode = DefaultAnalysisLengthMode;
            analysisLength = DefaultAnalysisLength;
            chipClockAnalysisLength = DefaultChipClockAnalysisLength;
            filteringType = DefaultFilteringType;
            rrcFilterAlpha = DefaultRRCFilterAlpha;
            gaussianFilterBt = DefaultGaussianFilterBt;
            adaptive = DefaultEqualizerAdptive;
            filterTap = DefaultEqualizerFilter;
            convergence = DefaultEqualizerConvergence;
        }

        /// <summary>
        /// ValidateSetting takes the upper bound before the lower one. Error and the indexer treat
        /// a null or empty result as valid. For example, 12000 chips lies above the 11000 bound
        /// passed here.
        /// </summary>
        private string ValidateAnalysisLength()
        {
            return CaptureSegment.ValidateSetting(AnalysisLength, AnalysisLengthUpperLimit,
                AnalysisLengthLowerLimit, "EVM Analysis Length", "chips");
        }

        private string ValidateChipClockAnalysisLength()
        {
            return CaptureSegment.ValidateSetting(ChipClockAnalysisLength, ChipClockAnalysisLengthUpperLimit,
                ChipClockAnalysisLengthLowerLimit, "Chip Clock Analysis Length", "chips");
        }

        private string ValidateGaussianFilterBt()
        {
            // No unit label is passed for the dimensionless filter and convergence values, unlike
            // the chip-based lengths.
            return CaptureSegment.ValidateSetting(GaussianFilterBt, GaussianFilterBtUpperLimit,
                GaussianFilterBtLowerLimit, "Gaussian Filter BT Value", string.Empty);
        }

        private string ValidateRrcFilterAlpha()
        {
            return CaptureSegment.ValidateSetting(RrcFilterAlpha, RrcFilterAlphaUpperLimit,
                RrcFilterAlphaLowerLimit, "RRC Filter Alpha Value", string.Empty);
        }

        private string ValidateConvergence()
        {
            return CaptureSegment.ValidateSetting(Convergence, EqualizerConvergenceUpperLimit,
                EqualizerConvergenceLowerLimit, "Convergence Value", string.Empty);
        }

        /// <summary>
        /// Seven limits in total. Only the four EVM ones depend on the segment's data rate, through
        /// EvmUpperLimit.
        /// </summary>
        private void CreateLimits()
        {
            AddLimit(new MeasurementLimit("Center Frequency Tolerance", "+/-ppm"));
            AddLimit(new MeasurementLimit("Chip Clock Frequency Tolerance", "+/-ppm"));
            AddLimit(new MeasurementLimit("Carrier suppression from IQ offset ", "dB"));
            AddLimit(new MeasurementLimit("EVM Upper Limit (1Mbps)", "%"));
            AddLimit(new MeasurementLimit("EVM Upper Limit (2Mbps)", "%"));
            AddLimit(new MeasurementLimit("EVM Upper Limit (5.5Mbps)", "%"));
            AddLimit(new MeasurementLimit("EVM Upper Limit (11Mbps)", "%"));
        }

        private void InitializeLimits()
        {
            // The three tolerance limits bind straight to Wlan80211b configuration properties, so
            // each get or set goes through the instrument configuration at that moment.
            MeasurementLimits[(int)Ix80211bLimits.ixCenterFrequencyToleranceLimit].Initialize(1, 
                () => { return Mt8870xSrw.Config.SRWireless.Wlan80211b.CenterFrequencyTolerance.Limit; }, 
                (x) => { return Mt8870xSrw.Config.SRWireless.Wlan80211b.CenterFrequencyTolerance.Limit
                    = x; }, 1, 200, 0, 25);
            MeasurementLimits[(int)Ix80211bLimits.ixChipClockFrequencyToleranceLimit].Initialize(1,
                () => { return Mt8870xSrw.Config.SRWireless.Wlan80211b.ChipClockFrequencyTolerance.UpperLimit; }, 
                (x) => { return Mt8870xSrw.Config.SRWireless.Wlan80211b.ChipClockFrequencyTolerance.UpperLimit 
                    = x; }, 1, 200, 0, 25);
            MeasurementLimits[(int)Ix80211bLimits.ixCarrierSuppressionfromIQOffsetLimit].Initialize(1, 
                () => { return Mt8870xSrw.Config.SRWireless.Wlan80211b.CarrierSuppressionfromIQOffset.LowerLimit; }, 
                (x) => { return Mt8870xSrw.Config.SRWireless.Wlan80211b.CarrierSuppressionfromIQOffset.LowerLimit = x; }, 1, 
                100, 0, 15);

            // The EVM limits bind to the mt8870xSrwEvmLimits field. The lambdas read the field at
            // call time, so they follow whichever object was last stored, and dereference it
            // without a null check.
            MeasurementLimits[(int)Ix80211bLimits.ixEvmUpperLimit1Mbps].Initialize(1, () => { return 
                mt8870xSrwEvmLimits.UpperLimit1Mbps; }, (x) => { return mt8870xSrwEvmLimits.UpperLimit1Mbps = x; }, 
                1, 100, 0, 35);
            MeasurementLimits[(int)Ix80211bLimits.ixEvmUpperLimit2Mbps].Initialize(1, () => { return 
                mt8870xSrwEvmLimits.UpperLimit2Mbps; }, (x) => { return mt8870xSrwEvmLimits.UpperLimit2Mbps = x; }, 
                1, 100, 0, 35);
            MeasurementLimits[(int)Ix80211bLimits.ixEvmUpperLimit5pt5Mbps].Initialize(1, () => { return 
                mt8870xSrwEvmLimits.UpperLimit5pt5Mbps; }, (x) => { return mt8870xSrwEvmLimits.UpperLimit5pt5Mbps 
                = x; }, 1, 100, 0, 35);
            MeasurementLimits[(int)Ix80211bLimits.ixEvmUpperLimit11Mbps].Initialize(1, () => { return 
                mt8870xSrwEvmLimits.UpperLimit11Mbps; }, (x) => { return mt8870xSrwEvmLimits.UpperLimit11Mbps 
                = x; }, 1, 100, 0, 35);

            // Add measurement limits to config limit sets
            evmLimitsConfigStd = new ConfigLimitsStd(LimitsTabName,
                WirelessStandard.WLan_B, LimitBandwidth.None);
            // The four EVM limits share one set, one entry per data rate.
            evmLimitsConfigStd.Add(MeasurementLimits[(int)Ix80211bLimits.ixEvmUpperLimit1Mbps]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int)Ix80211bLimits.ixEvmUpperLimit2Mbps]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int)Ix80211bLimits.ixEvmUpperLimit5pt5Mbps]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int)Ix80211bLimits.ixEvmUpperLimit11Mbps]);

            // The other three limits each get a set of their own with the same tab, standard and
            // bandwidth, matching the separate Tcft, Ccft and Csiqo properties.
            tcftLimitsConfigStd = new ConfigLimitsStd(LimitsTabName,
                WirelessStandard.WLan_B, LimitBandwidth.None);
            tcftLimitsConfigStd.Add(MeasurementLimits[(int)Ix80211bLimits.ixCenterFrequencyToleranceLimit]);

            ccftLimitsConfigStd = new ConfigLimitsStd(LimitsTabName,
                WirelessStandard.WLan_B, LimitBandwidth.None);
            ccftLimitsConfigStd.Add(MeasurementLimits[(int)Ix80211bLimits.ixChipClockFrequencyToleranceLimit]);

            csiqoLimitsConfigStd = new ConfigLimitsStd(LimitsTabName,
                WirelessStandard.WLan_B, LimitBandwidth.None);
            csiqoLimitsConfigStd.Add(
                MeasurementLimits[(int)Ix80211bLimits.ixCarrierSuppressionfromIQOffsetLimit]);
        }

        private void SegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Registers every state key before any *Enabled property is used. The order here is the
        /// order states are added to the collection.
        /// </summary>
        private void AddMeasurementStates()
        {
            MeasurementStates.Add(EvmStateName);
            MeasurementStates.Add(CenterFrequencyToleranceStateName);
            MeasurementStates.Add(IqOffsetStateName);
            MeasurementStates.Add(PhaseAndMagnitudeErrorStateName);
            MeasurementStates.Add(IqImbalanceStateName);
            MeasurementStates.Add(ChipClockFrequencyToleranceStateName);
            MeasurementStates.Add(CarrierSuppressionFromIqOffsetStateName);
        }

        #endregion
    }
}
