/*
 * Holds the 802.11n settings of a WLAN segment: guard interval, PPDU format, PPDU type and MCS
 * index. It builds on the shared 802.11x segment base and keeps these settings in step with the
 * driver's SRWireless configuration. Each setter marks its own changed flag and raises change
 * notification. ReadSettings copies the values in from the driver and clears the flags, and
 * ApplySettings writes back only flagged values, or all four when forced, then clears them. A
 * PropertyChanged subscription rederives the modulation scheme whenever the MCS index changes, and
 * Error and the indexer report two rules that link pairs of fields.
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
    /// Provides an implementation of a WLAN SISO 802.11n segment
    /// </summary>
    [SegmentTypeInfo("WLAN SISO 802.11n", standard: WirelessStandard.WLan_N)]
    public class Wlan80211nSegment : Wlan80211xSegment, IWlan80211nConfig
    {
        #region Constants

        /// <summary>
        /// Not read directly; SetDefaultValues copies it into the base class's DefaultFrequencyMHz.
        /// </summary>
        private const double Default80211nFrequencyMHz = 4920d;  // MHz
        private const Wlan80211nGuardInterval DefaultGuardInterval = Wlan80211nGuardInterval.Short;
        private const Wlan80211nPpduFormat DefaultPPDUFormat = Wlan80211nPpduFormat.HtMixed;
        private const Wlan80211nPpduType DefaultPPDUType = Wlan80211nPpduType.Ppdu20MHz;
        /// <summary>
        /// These defaults pass both validators: Mcs7 with Ppdu20MHz satisfies ValidateMcsIndex, and
        /// Short with HtMixed satisfies ValidateGuardInterval, so a new segment has no 802.11n
        /// errors.
        /// </summary>
        private const Wlan80211nMcsIndex DefaultMCSIndex = Wlan80211nMcsIndex.Mcs7;

        #endregion

        #region Fields

        private Wlan80211nGuardInterval guardInterval;
        private Wlan80211nPpduFormat ppduFormat;
        private Wlan80211nPpduType ppduType;
        private Wlan80211nMcsIndex mcsIndex;

        /// <summary>
        /// Set only when a setter actually changes a value; ApplySettings uses them to skip
        /// unchanged settings unless forceUpdate is true.
        /// </summary>
        private bool guardIntervalUpdated;
        private bool ppduFormatUpdated;
        private bool ppduTypeUpdated;
        private bool mcsIndexUpdated;

        /// <summary>
        /// Guards Dispose so the handler is detached and base disposal runs only once.
        /// </summary>
        private bool disposed;

        #endregion

        #region CreationDestruction

        /// <summary>
        /// Initializes a new instance of the Wlan80211nSegment class
        /// </summary>
        public Wlan80211nSegment()
        {
            PropertyChanged += PropertyChangedHandler;
            // SetDefaultValues writes the fields directly rather than through the setters, so the
            // defaults neither set the changed flags nor raise PropertyChanged, and the handler
            // does not run for them.
            ResetSettingsChangedFlags();
            SetDefaultValues();
        }

        /// <summary>
        /// Initializes a new instance of the Wlan80211nSegment class
        /// </summary>
        /// <param name="mt8870xSrw">A Mt8870xSrw object</param>
        /// <param name="mt8870xOptions">A Mt8870x options object</param>
        /// <param name="container">A Segment Container object</param>
        public Wlan80211nSegment(Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container)
            : base(mt8870xSrw, mt8870xOptions, container)
        {
            // Add measurements
            AddMeasurement(new WlanTransmitPowerMeasurement(mt8870xSrw, this));
            // Each measurement receives the same driver object and this segment, so it can read
            // the segment's current settings.
            AddMeasurement(new WlanPowerProfileGraphicalMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanCcdfMeasurement(mt8870xSrw, this));
            AddMeasurement(new Wlan80211nEvmMeasurement(mt8870xSrw, this));
            AddMeasurement(new Wlan80211nAdvancedEvmMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanSpectrumNumericMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanSpectrumGraphicalMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanOfdmEvmConstellationMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanOfdmFrequencyErrorVsTimeMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanOfdmPhaseErrorVsSymbolMeasurement(mt8870xSrw, this));

            // Same setup as the parameterless constructor, done after the measurements have been
            // added.
            PropertyChanged += PropertyChangedHandler;
            ResetSettingsChangedFlags();
            SetDefaultValues();
        }

        #endregion

        #region IWlan80211nConfig

        /// <summary>
        /// Gets and sets the Wlan80211nGuardInterval
        /// </summary>
        [ReNaming(DisplayedText = "Guard Interval")]
        public Wlan80211nGuardInterval GuardInterval
        {
            get
            {
                return guardInterval;
            }

            set
            {
                // Assigning the current value is a no-op, so it is neither flagged nor sent again
                // by a non-forced ApplySettings.
                if (guardInterval != value)
                {
                    guardInterval = value;
                    guardIntervalUpdated = true;
                    OnPropertyChanged(() => GuardInterval);
                }
            }
        }

        /// <summary>
        /// Gets and sets the Wlan80211nPpduFormat
        /// </summary>
        [ReNaming(DisplayedText = "PPDU Format")]
        public Wlan80211nPpduFormat PpduFormat
        {
            get
            {
                return ppduFormat;
            }

            set
            {
                if (ppduFormat != value)
                {
                    ppduFormat = value;
                    ppduFormatUpdated = true;
                    OnPropertyChanged(() => PpduFormat);
                }
            }
        }

        /// <summary>
        /// Gets and sets the Wlan80211nPpduType
        /// </summary>
        [ReNaming(DisplayedText = "PPDU Type")]
        public Wlan80211nPpduType PpduType
        {
            get
            {
                return ppduType;
            }

            set
            {
                if (ppduType != value)
                {
                    ppduType = value;
                    ppduTypeUpdated = true;
                    OnPropertyChanged(() => PpduType);
                    // ValidateMcsIndex depends on both PpduType and McsIndex, so both are notified
                    // and any bound error display re-queries the indexer for each of them.
                    OnPropertyChanged(() => McsIndex);
                }
            }
        }

        /// <summary>
        /// Gets and sets the Wlan80211nMcsIndex
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        public Wlan80211nMcsIndex McsIndex
        {
            get
            {
                return mcsIndex;
            }

            set
            {
                if (mcsIndex != value)
                {
                    mcsIndex = value;
                    mcsIndexUpdated = true;
                    OnPropertyChanged(() => McsIndex);
                    // Mirrors the PpduType setter, because changing the MCS index can make the
                    // PPDU type valid or invalid.
                    OnPropertyChanged(() => PpduType);
                }
            }
        }

        /// <summary>
        /// Gets the Wlan80211nMcsIndex
        /// </summary>
        [DoNotDisplay]
        public Wlan80211nMcsIndex nMcsIndex
        {
            // Read-only view of the same field as McsIndex, hidden from display; it has no side
            // effects.
            get
            {
                return mcsIndex;
            }
        }

        /// <summary>
        /// Gets the Wlan80211nGuardInterval
        /// </summary>
        [DoNotDisplay]
        public Wlan80211nGuardInterval nGuardInterval
        {
            get
            {
                return guardInterval;
            }
        }

        /// <summary>
        /// Gets the Wlan80211nPpduType
        /// </summary>
        [DoNotDisplay]
        public Wlan80211nPpduType nPpduType
        {
            get
            {
                return ppduType;
            }
        }

        /// <summary>
        /// Gets the Wlan80211nPpduFormat
        /// </summary>
        [DoNotDisplay]
        public Wlan80211nPpduFormat nPpduFormat
        {
            get
            {
                return ppduFormat;
            }
        }

        #endregion

        /// <summary>
        /// Gets a string representing any errors associated with this segment
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public override string Error
        {
            get
            {
                // Each non-empty message is followed by CRLF, and an empty string means no errors.
                // For example, HtGreenfield with Short and Ppdu20MHz with Mcs32 yields two lines
                // after any base error.
                var error = string.Empty;

                var baseError = base.Error;
                if (!string.IsNullOrEmpty(baseError))
                {
                    error += string.Format("{0}\r\n", baseError);
                }

                // The variable is reused for this class's own validator results.
                baseError = ValidateMcsIndex();
                if (!string.IsNullOrEmpty(baseError))
                {
                    error += string.Format("{0}\r\n", baseError);
                }

                baseError = ValidateGuardInterval();
                if (!string.IsNullOrEmpty(baseError))
                {
                    error += string.Format("{0}\r\n", baseError);
                }

                return error;
            }
        }

        /// <summary>
        /// Gets a string representing any error for a given named property
        /// </summary>
        /// <param name="propertyName">The name of the property to return the error of</param>
        [DoNotDisplay]
        [XmlIgnore]
        public override string this[string propertyName]
        {
            get
            {
                // The two linked properties share a validator, so each property in a pair reports
                // the same message.
                if (propertyName == "McsIndex")
                {
                    return ValidateMcsIndex();
                }

                if (propertyName == "PpduType")
                {
                    return ValidateMcsIndex();
                }

                if (propertyName == "GuardInterval")
                {
                    return ValidateGuardInterval();
                }

                if (propertyName == "PpduFormat")
                {
                    return ValidateGuardInterval();
                }

                return base[propertyName];
            }
        }

        #region Methods

        /// <summary>
        /// Read the current settings of the Segment
        /// </summary>
        public override void ReadSettings()
        {
            base.ReadSettings();
            var srwConfig = Mt8870xSrw.Config.SRWireless;
            // Values go through the setters, so any that differ raise PropertyChanged, and an MCS
            // change updates ModulationScheme. The flags set along the way are cleared at the end,
            // so values just read are not treated as pending.
            GuardInterval = srwConfig.Wlan80211n.GuardInterval;
            McsIndex = srwConfig.Wlan80211n.McsIndex;
            PpduFormat = srwConfig.Wlan80211n.PpduFormat;
            PpduType = srwConfig.Wlan80211n.PpduType;
            ResetSettingsChangedFlags();
        }

        /// <summary>
        /// Apply the settings held by the Segment
        /// </summary>
        /// <param name="forceUpdate">True if all settings are to be forced to their current values</param>
        public override void ApplySettings(bool forceUpdate)
        {
            // Base settings are written to the driver before the 802.11n ones.
            base.ApplySettings(forceUpdate);
            var srwConfig = Mt8870xSrw.Config.SRWireless;

            // With forceUpdate, all four values are written even if unchanged.
            if (guardIntervalUpdated || forceUpdate)
            {
                srwConfig.Wlan80211n.GuardInterval = GuardInterval;
            }

            if (mcsIndexUpdated || forceUpdate)
            {
                srwConfig.Wlan80211n.McsIndex = McsIndex;
            }

            if (ppduFormatUpdated || forceUpdate)
            {
                srwConfig.Wlan80211n.PpduFormat = PpduFormat;
            }

            if (ppduTypeUpdated || forceUpdate)
            {
                srwConfig.Wlan80211n.PpduType = PpduType;
            }

            // Clearing the flags here means a later non-forced apply sends nothing until a setter
            // changes a value.
            ResetSettingsChangedFlags();
        }

        internal override WlanModulationScheme GetModulationScheme()
        {
            // Reads the field, so it reflects the value already stored when the McsIndex
            // notification fires. Mcs32 maps to Bpsk like Mcs0, and any value not listed, such as
            // Mcs7, falls to SixtyFourQam.
            switch (mcsIndex) 
            {
                case Wlan80211nMcsIndex.Mcs0:
                case Wlan80211nMcsIndex.Mcs32:
                    return WlanModulationScheme.Bpsk;

                case Wlan80211nMcsIndex.Mcs1:
                case Wlan80211nMcsIndex.Mcs2:
                    return WlanModulationScheme.Qpsk;

                case Wlan80211nMcsIndex.Mcs3:
                case Wlan80211nMcsIndex.Mcs4:
                    return WlanModulationScheme.SixteenQam;

                default:
                    return WlanModulationScheme.SixtyFourQam;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Detaches the handler added in the constructors before base disposal.
                PropertyChanged -= PropertyChangedHandler;
                base.Dispose(disposing);
                disposed = true;
            }
        }

        #endregion

        #region Private Methods

        private void ResetSettingsChangedFlags()
        {
            // Clears only the 802.11n flags; the base class's own settings are not touched here.
            guardIntervalUpdated = false;
            ppduFormatUpdated = false;
            ppduTypeUpdated = false;
            mcsIndexUpdated = false;
        }

        private void SetDefaultValues()
        {
            guardInterval = DefaultGuardInterval;
            ppduFormat = DefaultPPDUFormat;
            ppduType = DefaultPPDUType;
            mcsIndex = DefaultMCSIndex;
            // DefaultFrequencyMHz is a base-class member; this gives 802.11n segments their own
            // default frequency.
            DefaultFrequencyMHz = Default80211nFrequencyMHz;
        }

        private string ValidateGuardInterval()
        {
            // Only the HT Greenfield format with the Short guard interval is rejected; every
            // other combination passes.
            if (ppduFormat == Wlan80211nPpduFormat.HtGreenfield && 
                guardInterval == Wlan80211nGuardInterval.Short)
            {
                return "Guard Interval must be set to Long for PPDU Format HT Greenfield";
            }

            return string.Empty;
        }

        private string ValidateMcsIndex()
        {
            // Two mirror rules: 40MHz duplicate requires Mcs32, and Mcs32 is allowed only with
            // 40MHz duplicate. Ppdu40MHzDuplex with Mcs7 gives the first message, and Ppdu20MHz
            // with Mcs32 gives the second.
            if (ppduType == Wlan80211nPpduType.Ppdu40MHzDuplex && 
                mcsIndex != Wlan80211nMcsIndex.Mcs32)
            {
                    return "MCS index must be set to 32 for PPDU Type 40MHz Duplicate";
            }

            if (ppduType != Wlan80211nPpduType.Ppdu40MHzDuplex && 
                mcsIndex == Wlan80211nMcsIndex.Mcs32)
            {
                    return "MCS index cannot be set to 32 for the selected PPDU Type";
            }

            return string.Empty;
        }

        private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // Only McsIndex changes trigger a recompute, because the modulation scheme depends on
            // the MCS index alone.
            if (e.PropertyName == "McsIndex")
            {
                ModulationScheme = GetModulationScheme();
            }
        }

        #endregion
    }
}
