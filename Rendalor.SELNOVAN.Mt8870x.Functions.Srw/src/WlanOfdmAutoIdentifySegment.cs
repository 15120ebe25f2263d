/*
 * Turns the instrument's OFDM WLAN auto-identify result into display properties and typed settings
 * for the attached measurements. ReadAutoIdentifySettings fetches segment-level or per-packet
 * information and stores the detected standard first. It then passes the raw strings through
 * ChangeInvalidnan into string properties whose setters also switch matching hidden flags, and
 * last updates the information and field-group objects and the modulation scheme. The enum getters
 * for 802.11n, ac, ax and be translate those strings on each read and throw
 * InvalidOperationException unless the stored standard matches, while the 802.11a/g and 802.11p
 * getters fall back to a default. A 20 MHz standard override object is read in ReadSettings,
 * watched through a PropertyChanged handler and a changed flag, and written back by ApplySettings
 * only when changed or forced.
 */
using System;
using System.Globalization;
using System.Linq;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    using System;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Serialization;

    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.Mt8870x.Driver;
    using Rendalor.SELNOVAN.SRWireless.Common;

    [SegmentTypeInfo(
        "WLAN SISO Auto-ID OFDM",
        WirelessStandard.WLan_Ofdm_Auto)]
    public class WlanOfdmAutoIdentifySegment : Wlan80211xSegment,
        IWlanOfdmConfig,
        IWlan80211nConfig,
        IWlan80211acConfig,
        IWlan80211axConfig,
        IWlan80211beConfig,
        IWlan80211pConfig
    {
        /// <summary>
        /// Raw data rate text after ChangeInvalidnan, such as "6.0" or "---". The DataRate getter
        /// appends the unit on every read, while ofdmDataRate switches on this raw form. The two
        /// consumers therefore see different strings for the same stored value, and PDataRate,
        /// which goes through the property, must match the text with its unit.
        /// </summary>
        private string dataRate = string.Empty;
        /// <summary>
        /// Raw MCS index text as reported. nMcsIndex reads it through the McsIndex property, while
        /// the ac, ax and be getters read this field directly; both give the same string. Every one
        /// of them compares exact decimal text with no trimming or numeric parsing.
        /// </summary>
        private string mcsIndex = string.Empty;
        /// <summary>
        /// Raw PPDU type text. One field serves every standard: the n, ac, ax and be getters each
        /// accept a different family of names from it (M.., VHT.., HE.., EHT..). A value is
        /// therefore only meaningful together with the stored standard, and the same text can be
        /// valid for one getter and throw in another.
        /// </summary>
        private string ppduType = string.Empty;
        /// <summary>
        /// RU allocation texts per bandwidth. Each one is read by one ax getter and one be getter,
        /// which upper-case it and match "RU" followed by a number. Each of those getters accepts
        /// its own set of numbers, so the same text can pass in one and throw in another.
        /// </summary>
        private string RUAllocation20 = string.Empty;
        private string RUAllocation40 = string.Empty;
        private string RUAllocation80 = string.Empty;
        private string RUAllocation160 = string.Empty;
        /// <summary>
        /// Side text for the RU allocation. The ax and be side getters accept only LOWER or UPPER
        /// after upper-casing.
        /// </summary>
        private string RUAllocationSide = string.Empty;
        /// <summary>
        /// Raw PPDU format text. The MU decisions in ReadAutoIdentifySettings test the fetched
        /// result's own PpduFormat, not this field. Changing this field alone therefore does not
        /// change which field groups are shown or whether a second fetch happens.
        /// </summary>
        private string ppduFormat = string.Empty;
        /// <summary>
        /// Both counts are stored exactly as given to their public setters. Title-casing happens
        /// only in the getters, so the field and the property can differ for mixed-case text, and
        /// the change check in the setter compares the raw form.
        /// </summary>
        private string numberOfCommonFields = string.Empty;
        private string numberOfUserFields = string.Empty;
        /// <summary>
        /// LTF size text. The ax and be LTF getters accept only the single digits "1", "2" and "4"
        /// and throw for anything else, including empty text.
        /// </summary>
        private string ltfSize = string.Empty;
        /// <summary>
        /// EVM limits mode text, matched as LESS or LARGER by the ax and be getters. It has no
        /// property of its own, so only code inside this class can change it.
        /// </summary>
        private string evmLimitsMode = string.Empty;
        /// <summary>
        /// Guard interval text. Two formats share this field: n and ac expect LONG or SHORT, while
        /// ax and be expect microsecond strings such as "0.8". For 802.11a, g and p the Auto-ID
        /// read stores it empty and hands the reported value to the information block instead.
        /// </summary>
        private string guardInterval = string.Empty;
        /// <summary>
        /// Bandwidth number without its unit. PBandwidth reads it only through the formatted
        /// Bandwidth text, so the stored text must be exactly "5" or "10" to select the narrow
        /// bandwidths.
        /// </summary>
        private string bandwidth = string.Empty;

        #region Private Hide Property Fields and Calulation Fields
        /// <summary>
        /// Every hidden flag starts true, so before the first Auto-ID read all detail fields and
        /// field groups are hidden. The string setters flip the detail flags from the emptiness of
        /// the value. Within this class, only ReadAutoIdentifySettings sets the three field-group
        /// flags.
        /// </summary>
        private bool dataRateIsHidden = true;
        private bool mcsIndexIsHidden = true;
        private bool ppduTypeIsHidden = true;
        private bool numberOfCommonFieldsIsHidden = true;
        private bool numberOfUserFieldsIsHidden = true;
        private bool ppduTypeNormalIsHidden = true;
        private bool ppduFormatIsHidden = true;
        private bool ltfSizeIsHidden = true;
        private bool guardIntervalIsHidden = true;
        private bool bandwidthIsHidden = true;
        private bool autoIdInformationUserFieldsIsHidden = true;
        private bool autoIdStandardCommonFieldsIsHidden = true;
        private bool autoIdStandardUserFieldsIsHidden = true;
        /// <summary>
        /// Detected standard. It holds the enum's default value until the first Auto-ID read or
        /// SetDefaultSettings runs. The typed getters test this field rather than the property;
        /// both give the same value, because the property getter returns the field unchanged.
        /// </summary>
        private WirelessStandard autoIdWirelessStandard;
        /// <summary>
        /// Culture text rules captured at construction. They are used for title-casing
        /// GuardInterval and the two field counts, and both constructors assign them.
        /// </summary>
        private TextInfo textInfo;
        /// <summary>
        /// The four field-group objects are created once with the segment and are not reassigned
        /// anywhere in this class. The Auto-ID read and SetDefaultSettings call Update or Clear on
        /// them, so references handed out by the UI getters stay valid and show the latest
        /// contents.
        /// </summary>
        private WlanOfdmAutoIdStandardCommonFields wlanOfdmAutoIdStandardCommonFields = new WlanOfdmAutoIdStandardCommonFields();
        private WlanOfdmAutoIdStandardUserFields wlanOfdmAutoIdStandardUserFields = new WlanOfdmAutoIdStandardUserFields();
        private WlanOfdmAutoIdInfo wlanOfdmAutoIdInfo = new WlanOfdmAutoIdInfo();
        private WlanOfdmAutoIdInfoUserFields wlanOfdmAutoIdInfoUserFields = new WlanOfdmAutoIdInfoUserFields();
        /// <summary>
        /// Set once Dispose has run its body, so a second call skips both the handler removal and
        /// the base dispose.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Override object last taken from the instrument or created by a forced apply. Only the
        /// instance stored by ReadOfdm20MHzStandardOverrideSettings gets this segment's change
        /// handler attached; an instance assigned any other way is not watched for member edits.
        /// </summary>
        private AutoIdOfdm20MHzStandardOverride wlanOfdm20MHzStandardOverride;
        /// <summary>
        /// True when the override must be written on the next ApplySettings. It is set by the
        /// property setter and by the child change handler, and cleared after a read and at the end
        /// of every ApplySettings, whether or not anything was written.
        /// </summary>
        private bool wlanOfdm20MHzStandardOverrideChanged;
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="WlanOfdmAutoIdentifySegment"/> class
        /// </summary>
        public WlanOfdmAutoIdentifySegment()
        {
            // The culture is taken from the creating thread. The title-casing getters then follow
            // that culture, not the one in use when they are read.
            CultureInfo cultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;

            // Only the TextInfo is kept from the culture object. It supplies ToTitleCase for
            // GuardInterval, NumberOfCommonFields and NumberOfUserFields; the other display
            // getters do not depend on culture.
            textInfo = cultureInfo.TextInfo;
        }

        /// <summary>
        /// Initializes a new instance of the WlanOfdmAutoIdentifySegment class.
        /// </summary>
        /// <param name="mt8870xSrw">The mt8870x SRW instance object.</param>
        /// <param name="container">The container.</param>
        public WlanOfdmAutoIdentifySegment(Driver.Srw.Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container)
            : base(mt8870xSrw, mt8870xOptions, container)
        {
            // Add Measurements used in Auto-ID tests here.

            AddMeasurement(new WlanTransmitPowerMeasurement(mt8870xSrw, this));

            // The order of the AddMeasurement calls is kept as the measurement list order.
            AddMeasurement(new WlanPowerProfileGraphicalMeasurement(mt8870xSrw, this)); // Power Profile_Graphical

            // Each measurement receives the same driver instance and this segment as its owner.
            // The list built here is fixed for the life of the segment; nothing in this class adds
            // or removes measurements after construction.
            AddMeasurement(new WlanCcdfMeasurement(mt8870xSrw, this));
            
            // Both EVM entries are Auto-ID specific measurement types. They are added right after
            // CCDF and before the spectrum pair, and that position sets their place in the
            // measurement list.
            AddMeasurement(new WlanOfdmAutoIdEvmMeasurement(mt8870xSrw, this));

            AddMeasurement(new WlanOfdmAutoIdAdvancedEvmMeasurement(mt8870xSrw, this));

            // Numeric and graphical spectrum are added as a consecutive pair, numeric first.
            AddMeasurement(new WlanSpectrumNumericMeasurement(mt8870xSrw, this));
            
            AddMeasurement(new WlanSpectrumGraphicalMeasurement(mt8870xSrw, this));
            
            // The next three entries are OFDM constellation, frequency error over time and phase
            // error over symbols. They come before the RU-based group in the list.
            AddMeasurement(new WlanOfdmEvmConstellationMeasurement(mt8870xSrw, this));

            AddMeasurement(new WlanOfdmFrequencyErrorVsTimeMeasurement(mt8870xSrw, this));

            AddMeasurement(new WlanOfdmPhaseErrorVsSymbolMeasurement(mt8870xSrw, this));

            // The last seven entries are the RU-based types: EVM, power, IQ amplitude and phase
            // imbalance, EVM over symbols, display result and IQ constellation. They are added as
            // one block at the end of the list.
            AddMeasurement(new WlanOfdmEvmVsRUMeasurement(mt8870xSrw, this));
            
            AddMeasurement(new WlanOfdmPowerVsRUMeasurement(mt8870xSrw, this));
            
            AddMeasurement(new WlanOfdmIqAmplitudeImbalanceVsRUMeasurement(mt8870xSrw, this));
            
            AddMeasurement(new WlanOfdmIqPhaseImbalanceVsRUMeasurement(mt8870xSrw, this));

            AddMeasurement(new WlanOfdmEvmVsRUVsSymbolMeasurement(mt8870xSrw, this));
            
            AddMeasurement(new WlanOfdmDisplayResultVsRUMeasurement(mt8870xSrw, this));
            
            AddMeasurement(new WlanOfdmIqConstellationVsRUMeasurement(mt8870xSrw, this));


            // Same culture capture as the parameterless constructor; the measurements above do not
            // use textInfo.
            CultureInfo cultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
            
            textInfo = cultureInfo.TextInfo;
        }

        /// <summary>
        /// Gets the current wireless standard of the segment.
        /// </summary>
        [DoNotDisplay]
        public override WirelessStandard CurrentStandard
        {
            // The segment always reports the detected standard. It therefore changes after every
            // ReadAutoIdentifySettings, not through user input.
            get { return this.AutoIdWirelessStandard; }
        }

        /// <summary>
        /// Gets or sets the wireless standard.
        /// </summary>
        /// <value>The wireless standard.</value>
        [XmlIgnore]
        [ReNaming(DisplayedText="Auto-ID Standard")]
        public WirelessStandard AutoIdWirelessStandard
        {
            // The property is XmlIgnore, so the detected standard is not saved with the segment.
            // It comes back only from a new Auto-ID read or from SetDefaultSettings.
            get
            {
                return this.autoIdWirelessStandard;
            }

            // The setter is private; only the Auto-ID read and the default reset change the
            // standard.
            private set
            {
                // The comparison keeps repeated reads of the same standard quiet. For example, two
                // packets in a row detected as WLan_AX raise PropertyChanged only for the first.
                if (this.autoIdWirelessStandard != value)
                {
                    this.autoIdWirelessStandard = value;
                    // Only AutoIdWirelessStandard is named in the notice. CurrentStandard returns
                    // the same value but gets no notice of its own here, so listeners bound to
                    // CurrentStandard are not told by this setter.
                    OnPropertyChanged(() => AutoIdWirelessStandard);
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the bandwidth text.
        /// </summary>
        /// <value>The bandwidth text.</value>
        [XmlIgnore]
        [ReNaming(DisplayedText = "Bandwidth")]
        public string Bandwidth
        {
            get
            {
                // The unit is appended on every read, so an empty value reads as " MHz".
                // PBandwidth compares against this formatted text, not the raw value.
                return string.Format("{0} MHz", this.bandwidth);
            }

            private set
            {
                // An empty value hides the field. Any other value, including "---", shows it.
                if (value == string.Empty)
                {
                    // The hidden flag is updated before the value itself. A listener reacting to
                    // Bandwidth_IsHidden_ therefore still sees the previous Bandwidth text at that
                    // moment.
                    this.Bandwidth_IsHidden_ = true;
                }
                else
                {
                    this.Bandwidth_IsHidden_ = false;
                }

                // PropertyChanged is raised only on a real change, but the hidden flag above is
                // updated every time.
                if (this.bandwidth != value)
                {
                    // Example: setting "20" after an empty value clears the hidden flag, stores
                    // "20" and notifies, and the getter then returns "20 MHz". Setting "20" again
                    // changes nothing and raises nothing.
                    this.bandwidth = value;
                    OnPropertyChanged(() => this.Bandwidth);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether Bandwidth is hidden.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public bool Bandwidth_IsHidden_
        {
            // Both this flag and the bandwidth text are XmlIgnore, so a saved segment restores
            // neither. A new Auto-ID read rebuilds them.
            get
            {
                return this.bandwidthIsHidden;
            }

            private set
            {
                // The change check matters because the Bandwidth setter writes this flag on every
                // call. Repeated non-empty values leave it false and raise no notice.
                if (value != this.bandwidthIsHidden)
                {
                    this.bandwidthIsHidden = value;
                    OnPropertyChanged(() => this.Bandwidth_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets or sets the data rate text.
        /// </summary>
        /// <value>The data rate text.</value>
        [XmlIgnore]
        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate
        {
            get
            {
                // Formatted with " Mbps". PDataRate matches on this formatted text, while
                // ofdmDataRate matches on the raw value; for example a raw "6.0" reads as "6.0
                // Mbps".
                return string.Format("{0} Mbps", this.dataRate);
            }

            private set
            {
                // Same rule as Bandwidth: only an empty string hides the field.
                if(value == string.Empty)
                {
                    // Example: "---" keeps the field visible and the getter shows "--- Mbps". An
                    // empty value hides the field, and the getter would then return " Mbps" with
                    // nothing before the unit.
                    this.DataRate_IsHidden_ = true;
                }
                else
                {
                    this.DataRate_IsHidden_ = false;
                }

                if (this.dataRate != value)
                {
                    // Neither ofdmDataRate nor PDataRate caches a result, so both see the new text
                    // on their next read without any extra notification.
                    this.dataRate = value;
                    OnPropertyChanged(() => this.DataRate);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether Data Rate is hidden.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public bool DataRate_IsHidden_
        {
            get
            {
                return this.dataRateIsHidden;
            }

            private set
            {
                // Example: going from "6.0" to "9.0" leaves the flag false and raises nothing.
                // Only changes between empty and non-empty values notify here.
                if (value != this.dataRateIsHidden)
                {
                    this.dataRateIsHidden = value;
                    OnPropertyChanged(() => this.DataRate_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Guard Interval.
        /// </summary>
        /// <value>The Guard Interval ID.</value>
        [XmlIgnore]
        [ReNaming(DisplayedText = "Guard Interval")]
        public string GuardInterval
        {
            get
            {
                // Lower-casing first makes the title case uniform. For example "SHORT" displays as
                // "Short", and numeric values such as "0.8" are unchanged.
                return textInfo.ToTitleCase(guardInterval.ToLower());
            }

            private set
            {
                // For 802.11a, g and p, ReadAutoIdentifySettings passes an empty string here, so
                // this field is hidden for those standards. It is visible for n, ac, ax and be
                // whenever the reported text is not empty.
                if (value == string.Empty)
                {
                    this.GuardInterval_IsHidden_ = true;
                }
                else
                {
                    this.GuardInterval_IsHidden_ = false;
                }

                if (this.guardInterval != value)
                {
                    // The raw casing is stored. The n and ac getters upper-case it for matching,
                    // the ax and be getters compare digit strings, and only the display getter
                    // rewrites it.
                    this.guardInterval = value;
                    OnPropertyChanged(() => this.GuardInterval);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether Guard Interval is hidden.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public bool GuardInterval_IsHidden_
        {
            get
            {
                return this.guardIntervalIsHidden;
            }

            private set
            {
                if (value != this.guardIntervalIsHidden)
                {
                    this.guardIntervalIsHidden = value;
                    OnPropertyChanged(() => this.GuardInterval_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Ppdu Format.
        /// </summary>
        [XmlIgnore]
        [ReNaming(DisplayedText = "PPDU Format")]
        public string PpduFormat
        {
            get
            {
                // Returned unchanged, unlike PpduType and GuardInterval, which both reformat their
                // text for display. Callers that need the raw format can read it here directly.
                return this.ppduFormat;
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.PpduFormat_IsHidden_ = true;
                }
                else
                {
                    this.PpduFormat_IsHidden_ = false;
                }

                if (this.ppduFormat != value)
                {
                    // This assignment does not feed the MU decisions in ReadAutoIdentifySettings;
                    // those test the fetched result's own PpduFormat. The typed n, ax and be
                    // format getters, however, switch on the value stored here.
                    this.ppduFormat = value;
                    OnPropertyChanged(() => PpduFormat);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the Ppdu Format is hidden.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public bool PpduFormat_IsHidden_
        {
            get
            {
                return this.ppduFormatIsHidden;
            }

            private set
            {
                if (value != this.ppduFormatIsHidden)
                {
                    this.ppduFormatIsHidden = value;
                    OnPropertyChanged(() => PpduFormat_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets or sets the Ppdu Type.
        /// </summary>
        [XmlIgnore]
        [ReNaming(DisplayedText = "PPDU Type")]
        public string PpduType
        {
            get
            {
                // The raw "VHT80_80" is shown as "VHT80+80". acPpduType reads the raw field, so it
                // still sees "VHT80_80".
                if (ppduType == "VHT80_80")
                {
                    return "VHT80+80";
                }
                else
                {
                    return ppduType;
                }
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.PpduType_IsHidden_ = true;
                }
                else
                {
                    this.PpduType_IsHidden_ = false;
                }

                if (this.ppduType != value)
                {
                    // The raw text is compared and stored, so a repeated "VHT80_80" raises no
                    // notice even though the displayed form differs from it. acPpduType reads this
                    // stored raw value.
                    ppduType = value;
                    OnPropertyChanged(() => PpduType);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the Ppdu Type is hidden.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public bool PpduType_IsHidden_
        {
            get
            {
                return this.ppduTypeIsHidden;
            }

            private set
            {
                if (value != this.ppduTypeIsHidden)
                {
                    this.ppduTypeIsHidden = value;
                    OnPropertyChanged(() => PpduType_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets or sets the NumberOfCommonFields.
        /// </summary>
        [ReNaming(DisplayedText = "# Common fields")]
        public string NumberOfCommonFields
        {
            get
            {
                // Shown in title case using the culture captured at construction. Unlike most
                // fields this setter is public and the property is not marked XmlIgnore.
                return textInfo.ToTitleCase(this.numberOfCommonFields.ToLower());
            }

            set
            {
                // An empty value also comes from the non-MU branch of ReadAutoIdentifySettings,
                // which is how this count is hidden for other formats.
                if (value == string.Empty)
                {
                    this.NumberOfCommonFields_IsHidden_ = true;
                }
                else
                {
                    this.NumberOfCommonFields_IsHidden_ = false;
                }

                if (this.numberOfCommonFields != value)
                {
                    // Stored raw. Digits pass through the title-casing getter unchanged, so "2" is
                    // shown as "2".
                    this.numberOfCommonFields = value;
                    OnPropertyChanged(() => NumberOfCommonFields);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the NumberOfCommonFields is hidden.
        /// </summary>
        [DoNotDisplay]
        public bool NumberOfCommonFields_IsHidden_
        {
            // This flag has no XmlIgnore, unlike most hidden flags here. If the segment is written
            // with XmlSerializer, the flag and the count are included along with the other
            // serialisable members.
            get
            {
                return this.numberOfCommonFieldsIsHidden;
            }

            set
            {
                // This setter is public, so visibility can be set from outside independently of
                // the count value. The next string assignment through NumberOfCommonFields sets it
                // again from the emptiness of that value.
                if (value != this.numberOfCommonFieldsIsHidden)
                {
                    this.numberOfCommonFieldsIsHidden = value;
                    OnPropertyChanged(() => NumberOfCommonFields_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets or sets the NumberOfUserFields.
        /// </summary>
        [ReNaming(DisplayedText = "# User fields")]
        public string NumberOfUserFields
        {
            get
            {
                // Same title-case display rule as NumberOfCommonFields.
                return textInfo.ToTitleCase(this.numberOfUserFields.ToLower());
            }

            set
            {
                // Same empty-hides rule as the common count. ReadAutoIdentifySettings assigns both
                // counts in the same step, each with its own empty check.
                if (value == string.Empty)
                {
                    this.NumberOfUserFields_IsHidden_ = true;
                }
                else
                {
                    this.NumberOfUserFields_IsHidden_ = false;
                }

                if (this.numberOfUserFields != value)
                {
                    this.numberOfUserFields = value;
                    OnPropertyChanged(() => NumberOfUserFields);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the NumberOfUserFields is hidden.
        /// </summary>
        [DoNotDisplay]
        public bool NumberOfUserFields_IsHidden_
        {
            get
            {
                return this.numberOfUserFieldsIsHidden;
            }

            set
            {
                // Public like its sibling, so an outside caller may show this count even while its
                // value is empty. The next Auto-ID read in either branch sets it again.
                if (value != this.numberOfUserFieldsIsHidden)
                {
                    this.numberOfUserFieldsIsHidden = value;
                    OnPropertyChanged(() => NumberOfUserFields_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets or sets the LtfSize.
        /// </summary>
        [XmlIgnore]
        [ReNaming(DisplayedText = "LTF Size")]
        public string LtfSize
        {
            get
            {
                // Returned as stored. The ax and be LTF getters read through this property, so a
                // display transform added here would also change what they match.
                return this.ltfSize;
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.LtfSize_IsHidden_ = true;
                }
                else
                {
                    this.LtfSize_IsHidden_ = false;
                }

                if (this.ltfSize != value)
                {
                    this.ltfSize = value;
                    OnPropertyChanged(() => LtfSize);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the LtfSize is hidden.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public bool LtfSize_IsHidden_
        {
            get
            {
                return this.ltfSizeIsHidden;
            }

            private set
            {
                if (value != this.ltfSizeIsHidden)
                {
                    this.ltfSizeIsHidden = value;
                    OnPropertyChanged(() => LtfSize_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets or sets the MCS Index.
        /// </summary>
        /// <value>The MCS Index.</value>
        [XmlIgnore]
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex
        {
            get
            {
                // Returned unchanged. nMcsIndex reads it through this property, while the other
                // MCS getters read the field; both paths see the same text.
                return this.mcsIndex;
            }

            private set
            {
                if (value == string.Empty)
                {
                    this.McsIndex_IsHidden_ = true;
                }
                else
                {
                    this.McsIndex_IsHidden_ = false;
                }

                // Stored as given. For example "07" would be kept and would match no case in any
                // MCS getter, since those compare "7" exactly.
                if (this.mcsIndex != value)
                {
                    this.mcsIndex = value;
                    OnPropertyChanged(() => McsIndex);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether the MCS Index is hidden.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public bool McsIndex_IsHidden_
        {
            get
            {
                return this.mcsIndexIsHidden;
            }

            private set
            {
                if (value != this.mcsIndexIsHidden)
                {
                    this.mcsIndexIsHidden = value;
                    OnPropertyChanged(() => McsIndex_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets the ofdm data rate enum.
        /// </summary>
        /// <value>The ofdm data rate enum.</value>
        [DoNotDisplay]
        public WlanOfdmDataRate ofdmDataRate
        {
            get
            {
                // 54 Mbps is the result for every other standard and for any unmatched rate
                // string, including "---".
                WlanOfdmDataRate ofdmDataRate = WlanOfdmDataRate.FiftyFourMbps;

                // Rates are only parsed for 802.11a/g and the 802.11p OFDM fallback. The match
                // needs the instrument's one-decimal form, for example "6.0", not "6".
                if (AutoIdWirelessStandard == WirelessStandard.WLan_G || AutoIdWirelessStandard == WirelessStandard.WLan_A)
                {
                    // Reads the raw field rather than the DataRate property, so no " Mbps" suffix
                    // takes part in the match.
                    switch (dataRate)
                    {
                        case "6.0":
                            // Example: with WLan_A stored and dataRate "6.0" this returns SixMbps.
                            // The same text with WLan_N stored skips this switch and returns
                            // FiftyFourMbps.
                            ofdmDataRate = WlanOfdmDataRate.SixMbps;
                            break;
                        case "9.0":
                            ofdmDataRate = WlanOfdmDataRate.NineMbps;
                            break;
                        case "12.0":
                            ofdmDataRate = WlanOfdmDataRate.TwelveMbps;
                            break;
                        case "18.0":
                            ofdmDataRate = WlanOfdmDataRate.EighteenMbps;
                            break;
                        case "24.0":
                            ofdmDataRate = WlanOfdmDataRate.TwentyFourMbps;
                            break;
                        case "36.0":
                            ofdmDataRate = WlanOfdmDataRate.ThirtySixMbps;
                            break;
                        case "48.0":
                            ofdmDataRate = WlanOfdmDataRate.FortyEightMbps;
                            break;
                        case "54.0":
                            // The explicit 54.0 case gives the same result that the default branch
                            // would, since the variable already starts at FiftyFourMbps.
                            ofdmDataRate = WlanOfdmDataRate.FiftyFourMbps;
                            break;
                        default:
                            break;
                    }
                }

                // With WLan_P stored, which happens only when the 802.11p option is on, the switch
                // above is skipped. The getter then returns FiftyFourMbps whatever the rate text.
                return ofdmDataRate;
            }
        }

        #region Wlan80211nSiso Interface

        /// <summary>
        /// Gets the MCS Index.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211nMcsIndex nMcsIndex
        {
            get
            {
                // Declared without a value: every switch branch either assigns it or throws, and
                // the compiler checks this before the return.
                Wlan80211nMcsIndex selected;

                // Each getter in the 802.11n region throws InvalidOperationException unless the
                // detected standard is 802.11n. Callers should read them only for that standard.
                if (autoIdWirelessStandard == WirelessStandard.WLan_N)
                {

                    // 802.11n indices 0 to 31 fold onto their single-stream equivalent, index
                    // modulo 8. For example 19 gives Mcs3 and 31 gives Mcs7. Index 32 keeps its
                    // own value, and anything else throws.
                    switch (this.McsIndex)
                    {
                        // Example: "16" gives Mcs0, as 16 modulo 8 is 0, and "25" gives Mcs1, as
                        // 25 modulo 8 is 1.
                        case "0":
                        case "8":
                        case "16":
                        case "24":
                            selected = Wlan80211nMcsIndex.Mcs0;
                            break;
                        case "1":
                        case "9":
                        case "17":
                        case "25":
                            selected = Wlan80211nMcsIndex.Mcs1;
                            break;
                        case "2":
                        case "10":
                        case "18":
                        case "26":
                            selected = Wlan80211nMcsIndex.Mcs2;
                            break;
                        case "3":
                        case "11":
                        case "19":
                        case "27":
                            selected = Wlan80211nMcsIndex.Mcs3;
                            break;
                        case "4":
                        case "12":
                        case "20":
                        case "28":
                            selected = Wlan80211nMcsIndex.Mcs4;
                            break;
                        case "5":
                        case "13":
                        case "21":
                        case "29":
                            selected = Wlan80211nMcsIndex.Mcs5;
                            break;
                        case "6":
                        case "14":
                        case "22":
                        case "30":
                            selected = Wlan80211nMcsIndex.Mcs6;
                            break;
                        case "7":
                        case "15":
                        case "23":
                        case "31":
                            selected = Wlan80211nMcsIndex.Mcs7;
                            break;
                        // "32" is the only value above 31 that is accepted, and it keeps its own
                        // enum member.
                        case "32":
                            selected = Wlan80211nMcsIndex.Mcs32;
                            break;
                        default:
                            // Empty text, "---", "33" and any text with spaces all end here.
                            throw new InvalidOperationException(string.Format("Invalid MCS index for 80211n: {0}.", ppduFormat));
                    }
                }
                else
                {
                    // Reached for every stored standard other than WLan_N. That includes WLan_A
                    // stored in place of 802.11p when that option is off.
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211n function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }

        /// <summary>
        /// Gets the GI.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211nGuardInterval nGuardInterval
        {
            get
            {
                Wlan80211nGuardInterval selected;

                if (autoIdWirelessStandard == WirelessStandard.WLan_N)
                {

                    // Matching ignores case because the text is upper-cased; "---" or empty
                    // throws.
                    switch (guardInterval.ToUpper())
                    {
                        // Example: a stored "Long" upper-cases to LONG and returns Long; "short"
                        // returns Short.
                        case "LONG":
                            selected = Wlan80211nGuardInterval.Long;
                            break;
                        case "SHORT":
                            selected = Wlan80211nGuardInterval.Short;
                            break;
                        default:
                            // Microsecond strings such as "0.8" from an ax or be read do not apply
                            // here and throw.
                            throw new InvalidOperationException(string.Format("Invalid guard interval for 80211n: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211n function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }

        /// <summary>
        /// Gets the PPDU Type.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211nPpduType nPpduType
        {
            get
            {
                Wlan80211nPpduType selected;

                if (autoIdWirelessStandard == WirelessStandard.WLan_N)
                {

                    // Only the M20 and M40 family names are accepted. For example "m40upper" gives
                    // M40Upper.
                    switch (ppduType.ToUpper())
                    {
                        // Only the bare M20 name is accepted for 20 MHz. The 40 MHz family has
                        // four accepted names: M40, M40UPPER, M40LOWER and M40DUP.
                        case "M20":
                            selected = Wlan80211nPpduType.Ppdu20MHz;
                            break;
                        case "M40":
                            selected = Wlan80211nPpduType.Ppdu40MHz;
                            break;
                        case "M40UPPER":
                            selected = Wlan80211nPpduType.Ppdu40MHzUpper;
                            break;
                        case "M40LOWER":
                            selected = Wlan80211nPpduType.Ppdu40MHzLower;
                            break;
                        case "M40DUP":
                            selected = Wlan80211nPpduType.Ppdu40MHzDuplex;
                            break;
                        default:
                            // Names from the other families, such as "VHT20" or "HE20", throw
                            // here.
                            throw new InvalidOperationException(string.Format("Invalid PPDU type for 80211n: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211n function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }

        /// <summary>
        /// Gets the PPDU Format.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211nPpduFormat nPpduFormat
        {
            get
            {
                Wlan80211nPpduFormat selected;

                if (autoIdWirelessStandard == WirelessStandard.WLan_N)
                {

                    // Mixed or Greenfield; any other text, including "---", throws.
                    switch (ppduFormat.ToUpper())
                    {
                        // Example: "mixed" in any casing returns HtMixed, and "greenfield" returns
                        // HtGreenfield.
                        case "MIXED":
                            selected = Wlan80211nPpduFormat.HtMixed;
                            break;
                        case "GREENFIELD":
                            selected = Wlan80211nPpduFormat.HtGreenfield;
                            break;
                        default:
                            // Text with surrounding spaces, such as " Mixed", is not trimmed and
                            // falls through to this throw.
                            throw new InvalidOperationException(string.Format("Invalid PPDU Format for 80211n: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211n function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }
        #endregion

        #region Wlan80211ac Interface
        /// <summary>
        /// Gets the MCS Index.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211acMcsIndex acMcsIndex
        {
            get
            {
                Wlan80211acMcsIndex selected;

                // The 802.11ac getters throw for any other standard.
                if (autoIdWirelessStandard == WirelessStandard.WLan_AC)
                {

                    // Indices 10 and 11 have no value of their own here and map to Mcs9. For
                    // example "11" gives Mcs9.
                    switch (this.mcsIndex)
                    {
                        // Digits need no case folding, so the MCS switches use the raw text
                        // without ToUpper.
                        case "0":
                            selected = Wlan80211acMcsIndex.Mcs0;
                            break;
                        case "1":
                            selected = Wlan80211acMcsIndex.Mcs1;
                            break;
                        case "2":
                            selected = Wlan80211acMcsIndex.Mcs2;
                            break;
                        case "3":
                            selected = Wlan80211acMcsIndex.Mcs3;
                            break;
                        case "4":
                            selected = Wlan80211acMcsIndex.Mcs4;
                            break;
                        case "5":
                            selected = Wlan80211acMcsIndex.Mcs5;
                            break;
                        case "6":
                            selected = Wlan80211acMcsIndex.Mcs6;
                            break;
                        case "7":
                            selected = Wlan80211acMcsIndex.Mcs7;
                            break;
                        case "8":
                            selected = Wlan80211acMcsIndex.Mcs8;
                            break;
                        case "9":
                            selected = Wlan80211acMcsIndex.Mcs9;
                            break;
                        case "10":
                            selected = Wlan80211acMcsIndex.Mcs9;
                            break;
                        case "11":
                            selected = Wlan80211acMcsIndex.Mcs9;
                            break;
                        default:
                            // Values of "12" or higher, empty text and "---" all end here.
                            throw new InvalidOperationException(string.Format("Invalid MCS index for 80211ac: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ac function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }

        /// <summary>
        /// Gets the GI.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211acGuardInterval acGuardInterval
        {
            get
            {
                Wlan80211acGuardInterval selected;

                if (autoIdWirelessStandard == WirelessStandard.WLan_AC)
                {

                    // Same LONG/SHORT rule as 802.11n.
                    switch (guardInterval.ToUpper())
                    {
                        // Same strings as the 802.11n getter, mapped onto the ac enum; for example
                        // "short" gives Short.
                        case "LONG":
                            selected = Wlan80211acGuardInterval.Long;
                            break;
                        case "SHORT":
                            selected = Wlan80211acGuardInterval.Short;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid guard interval for 80211ac: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ac function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }

        /// <summary>
        /// Gets the PPDU Type.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211acPpduType acPpduType
        {
            get
            {
                Wlan80211acPpduType selected;

                if (autoIdWirelessStandard == WirelessStandard.WLan_AC)
                {

                    // The raw field is upper-cased, not the display form, so "vht80_80" and
                    // "VHT80_80" both match. The display value "VHT80+80" never reaches this
                    // switch.
                    switch (ppduType.ToUpper())
                    {
                        case "VHT20":
                            selected = Wlan80211acPpduType.Ppdu20MHz;
                            break;
                        case "VHT40":
                            selected = Wlan80211acPpduType.Ppdu40MHz;
                            break;
                        case "VHT80":
                            selected = Wlan80211acPpduType.Ppdu80MHz;
                            break;
                        // The 80+80 case maps to VHT80, so the measurements treat it like a single
                        // 80 MHz PPDU.
                        case "VHT80_80":
                            selected = Wlan80211acPpduType.Ppdu80MHz;
                            break;
                        // VHT160 is the widest accepted type; anything else ends in the throw
                        // below.
                        case "VHT160":
                            selected = Wlan80211acPpduType.Ppdu160MHz;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU type for 80211ac: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ac function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }
        #endregion

        #region Wlan80211ax Interface

        /// <summary>
        /// Gets the axGuardInterval.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axGuardInterval axGuardInterval
        {
            get
            {
                Wlan80211axGuardInterval selected;

                // The 802.11ax getters throw unless the detected standard is 802.11ax.
                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {

                    // The guard interval is matched as a microsecond value string. Both 0.8 and
                    // 1.6 map to OneByEightPointEight; only 3.2 maps to ThreePointTwo.
                    switch (guardInterval.ToUpper())
                    {
                        // Example: "0.8" and "1.6" both return Gi08us. Upper-casing has no effect
                        // on these digit strings.
                        case "0.8":
                            selected = Wlan80211axGuardInterval.Gi08us;
                            break;
                        case "1.6":
                            selected = Wlan80211axGuardInterval.Gi08us;
                            break;
                        case "3.2":
                            // "3.2" is the only text that returns Gi32us.
                            selected = Wlan80211axGuardInterval.Gi32us;
                            break;
                        default:
                            // LONG or SHORT from an n or ac read, and text with a unit such as
                            // "3.2us", throw here.
                            throw new InvalidOperationException(string.Format("Invalid guard interval for 80211ax: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }

        /// <summary>
        /// Gets the axMcsIndex.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axMcsIndex axMcsIndex
        {
            get
            {
                Wlan80211axMcsIndex selected;

                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {

                    // Indices 0 to 13 map one to one; anything else throws.
                    switch (this.mcsIndex)
                    {
                        // Same 0 to 13 scheme as beMcsIndex, matched on the raw field.
                        case "0":
                            selected = Wlan80211axMcsIndex.Mcs0;
                            break;
                        case "1":
                            selected = Wlan80211axMcsIndex.Mcs1;
                            break;
                        case "2":
                            selected = Wlan80211axMcsIndex.Mcs2;
                            break;
                        case "3":
                            selected = Wlan80211axMcsIndex.Mcs3;
                            break;
                        case "4":
                            selected = Wlan80211axMcsIndex.Mcs4;
                            break;
                        case "5":
                            selected = Wlan80211axMcsIndex.Mcs5;
                            break;
                        case "6":
                            selected = Wlan80211axMcsIndex.Mcs6;
                            break;
                        case "7":
                            selected = Wlan80211axMcsIndex.Mcs7;
                            break;
                        case "8":
                            selected = Wlan80211axMcsIndex.Mcs8;
                            break;
                        case "9":
                            selected = Wlan80211axMcsIndex.Mcs9;
                            break;
                        case "10":
                            selected = Wlan80211axMcsIndex.Mcs10;
                            break;
                        case "11":
                            selected = Wlan80211axMcsIndex.Mcs11;
                            break;
                        case "12":
                            selected = Wlan80211axMcsIndex.Mcs12;
                            break;
                        // "13" is the highest accepted index; "14" throws.
                        case "13":
                            selected = Wlan80211axMcsIndex.Mcs13;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid MCS index for 80211ax: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }

        /// <summary>
        /// Gets the axPpduType.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axPpduType axPpduType
        {
            get
            {
                Wlan80211axPpduType selected;

                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {

                    // HE20 to HE160 only.
                    switch (this.ppduType.ToUpper())
                    {
                        // Example: "he80" upper-cases to HE80 and returns Ppdu80MHz. "EHT80"
                        // throws because it belongs to the be family.
                        case "HE20":
                            selected = Wlan80211axPpduType.Ppdu20MHz;
                            break;
                        case "HE40":
                            selected = Wlan80211axPpduType.Ppdu40MHz;
                            break;
                        case "HE80":
                            selected = Wlan80211axPpduType.Ppdu80MHz;
                            break;
                        case "HE160":
                            selected = Wlan80211axPpduType.Ppdu160MHz;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU Type for 80211ax: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }

        /// <summary>
        /// Gets the axPpduTypeNormalIsHidden.
        /// </summary>
        [DoNotDisplay]
        public bool axPpduTypeNormalIsHidden
        {
            get
            {
                // Hidden unless the standard is 802.11ax and the flag is cleared. The flag starts
                // true and is never changed here, so this returns true in every path shown.
                if (autoIdWirelessStandard != WirelessStandard.WLan_AX || this.ppduTypeNormalIsHidden == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        
        /// <summary>
        /// Gets the axRUAllocation20.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axRUAllocation20 axRUAllocation20
        {
            get
            {
                Wlan80211axRUAllocation20 selected;

                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {

                    // The accepted RU numbers are sparse; for example RU9 is rejected at 20 MHz.
                    // The backing string starts empty and is not assigned here, so an empty value
                    // throws.
                    switch (this.RUAllocation20.ToUpper())
                    {
                        // Accepted at 20 MHz: RU0 to RU8, RU37 to RU40, RU53, RU54 and RU61. Any
                        // other number throws.
                        case "RU0":
                            selected = Wlan80211axRUAllocation20.RUAllocation0;
                            break;
                        case "RU1":
                            selected = Wlan80211axRUAllocation20.RUAllocation1;
                            break;
                        case "RU2":
                            selected = Wlan80211axRUAllocation20.RUAllocation2;
                            break;
                        case "RU3":
                            selected = Wlan80211axRUAllocation20.RUAllocation3;
                            break;
                        case "RU4":
                            selected = Wlan80211axRUAllocation20.RUAllocation4;
                            break;
                        case "RU5":
                            selected = Wlan80211axRUAllocation20.RUAllocation5;
                            break;
                        case "RU6":
                            selected = Wlan80211axRUAllocation20.RUAllocation6;
                            break;
                        case "RU7":
                            selected = Wlan80211axRUAllocation20.RUAllocation7;
                            break;
                        case "RU8":
                            selected = Wlan80211axRUAllocation20.RUAllocation8;
                            break;
                        case "RU37":
                            selected = Wlan80211axRUAllocation20.RUAllocation37;
                            break;
                        case "RU38":
                            selected = Wlan80211axRUAllocation20.RUAllocation38;
                            break;
                        case "RU39":
                            selected = Wlan80211axRUAllocation20.RUAllocation39;
                            break;
                        case "RU40":
                            selected = Wlan80211axRUAllocation20.RUAllocation40;
                            break;
                        case "RU53":
                            selected = Wlan80211axRUAllocation20.RUAllocation53;
                            break;
                        case "RU54":
                            selected = Wlan80211axRUAllocation20.RUAllocation54;
                            break;
                        case "RU61":
                            selected = Wlan80211axRUAllocation20.RUAllocation61;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211ax: {0}.", RUAllocation20));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }

        /// <summary>
        /// Gets the axRUAllocation40.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axRUAllocation40 axRUAllocation40
        {
            get
            {
                Wlan80211axRUAllocation40 selected;

                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {

                    // Accepted set for 40 MHz; numbers outside it throw.
                    switch (this.RUAllocation40.ToUpper())
                    {
                        // Accepted at 40 MHz: RU0 to RU17, RU37 to RU44, RU53 to RU56, RU61, RU62
                        // and RU65. Any other number throws.
                        case "RU0":
                            selected = Wlan80211axRUAllocation40.RUAllocation0;
                            break;
                        case "RU1":
                            selected = Wlan80211axRUAllocation40.RUAllocation1;
                            break;
                        case "RU2":
                            selected = Wlan80211axRUAllocation40.RUAllocation2;
                            break;
                        case "RU3":
                            selected = Wlan80211axRUAllocation40.RUAllocation3;
                            break;
                        case "RU4":
                            selected = Wlan80211axRUAllocation40.RUAllocation4;
                            break;
                        case "RU5":
                            selected = Wlan80211axRUAllocation40.RUAllocation5;
                            break;
                        case "RU6":
                            selected = Wlan80211axRUAllocation40.RUAllocation6;
                            break;
                        case "RU7":
                            selected = Wlan80211axRUAllocation40.RUAllocation7;
                            break;
                        case "RU8":
                            selected = Wlan80211axRUAllocation40.RUAllocation8;
                            break;
                        case "RU9":
                            selected = Wlan80211axRUAllocation40.RUAllocation9;
                            break;
                        case "RU10":
                            selected = Wlan80211axRUAllocation40.RUAllocation10;
                            break;
                        case "RU11":
                            selected = Wlan80211axRUAllocation40.RUAllocation11;
                            break;
                        case "RU12":
                            selected = Wlan80211axRUAllocation40.RUAllocation12;
                            break;
                        case "RU13":
                            selected = Wlan80211axRUAllocation40.RUAllocation13;
                            break;
                        case "RU14":
                            selected = Wlan80211axRUAllocation40.RUAllocation14;
                            break;
                        case "RU15":
                            selected = Wlan80211axRUAllocation40.RUAllocation15;
                            break;
                        case "RU16":
                            selected = Wlan80211axRUAllocation40.RUAllocation16;
                            break;
                        case "RU17":
                            selected = Wlan80211axRUAllocation40.RUAllocation17;
                            break;
                        case "RU37":
                            selected = Wlan80211axRUAllocation40.RUAllocation37;
                            break;
                        case "RU38":
                            selected = Wlan80211axRUAllocation40.RUAllocation38;
                            break;
                        case "RU39":
                            selected = Wlan80211axRUAllocation40.RUAllocation39;
                            break;
                        case "RU40":
                            selected = Wlan80211axRUAllocation40.RUAllocation40;
                            break;
                        case "RU41":
                            selected = Wlan80211axRUAllocation40.RUAllocation41;
                            break;
                        case "RU42":
                            selected = Wlan80211axRUAllocation40.RUAllocation42;
                            break;
                        case "RU43":
                            selected = Wlan80211axRUAllocation40.RUAllocation43;
                            break;
                        case "RU44":
                            selected = Wlan80211axRUAllocation40.RUAllocation44;
                            break;
                        case "RU53":
                            selected = Wlan80211axRUAllocation40.RUAllocation53;
                            break;
                        case "RU54":
                            selected = Wlan80211axRUAllocation40.RUAllocation54;
                            break;
                        case "RU55":
                            selected = Wlan80211axRUAllocation40.RUAllocation55;
                            break;
                        case "RU56":
                            selected = Wlan80211axRUAllocation40.RUAllocation56;
                            break;
                        case "RU61":
                            selected = Wlan80211axRUAllocation40.RUAllocation61;
                            break;
                        case "RU62":
                            selected = Wlan80211axRUAllocation40.RUAllocation62;
                            break;
                        case "RU65":
                            selected = Wlan80211axRUAllocation40.RUAllocation65;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211ax: {0}.", RUAllocation40));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }

        /// <summary>
        /// Gets the axRUAllocation80.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axRUAllocation80 axRUAllocation80
        {
            get
            {
                Wlan80211axRUAllocation80 selected;

                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {

                    // Accepts RU0 to RU67 continuously.
                    switch (this.RUAllocation80.ToUpper())
                    {
                        // Example: "ru12" upper-cases to RU12 and returns RUAllocation12; "RU68"
                        // throws here.
                        case "RU0":
                            selected = Wlan80211axRUAllocation80.RUAllocation0;
                            break;
                        case "RU1":
                            selected = Wlan80211axRUAllocation80.RUAllocation1;
                            break;
                        case "RU2":
                            selected = Wlan80211axRUAllocation80.RUAllocation2;
                            break;
                        case "RU3":
                            selected = Wlan80211axRUAllocation80.RUAllocation3;
                            break;
                        case "RU4":
                            selected = Wlan80211axRUAllocation80.RUAllocation4;
                            break;
                        case "RU5":
                            selected = Wlan80211axRUAllocation80.RUAllocation5;
                            break;
                        case "RU6":
                            selected = Wlan80211axRUAllocation80.RUAllocation6;
                            break;
                        case "RU7":
                            selected = Wlan80211axRUAllocation80.RUAllocation7;
                            break;
                        case "RU8":
                            selected = Wlan80211axRUAllocation80.RUAllocation8;
                            break;
                        case "RU9":
                            selected = Wlan80211axRUAllocation80.RUAllocation9;
                            break;
                        case "RU10":
                            selected = Wlan80211axRUAllocation80.RUAllocation10;
                            break;
                        case "RU11":
                            selected = Wlan80211axRUAllocation80.RUAllocation11;
                            break;
                        case "RU12":
                            selected = Wlan80211axRUAllocation80.RUAllocation12;
                            break;
                        case "RU13":
                            selected = Wlan80211axRUAllocation80.RUAllocation13;
                            break;
                        case "RU14":
                            selected = Wlan80211axRUAllocation80.RUAllocation14;
                            break;
                        case "RU15":
                            selected = Wlan80211axRUAllocation80.RUAllocation15;
                            break;
                        case "RU16":
                            selected = Wlan80211axRUAllocation80.RUAllocation16;
                            break;
                        case "RU17":
                            selected = Wlan80211axRUAllocation80.RUAllocation17;
                            break;
                        case "RU18":
                            selected = Wlan80211axRUAllocation80.RUAllocation18;
                            break;
                        case "RU19":
                            selected = Wlan80211axRUAllocation80.RUAllocation19;
                            break;
                        case "RU20":
                            selected = Wlan80211axRUAllocation80.RUAllocation20;
                            break;
                        case "RU21":
                            selected = Wlan80211axRUAllocation80.RUAllocation21;
                            break;
                        case "RU22":
                            selected = Wlan80211axRUAllocation80.RUAllocation22;
                            break;
                        case "RU23":
                            selected = Wlan80211axRUAllocation80.RUAllocation23;
                            break;
                        case "RU24":
                            selected = Wlan80211axRUAllocation80.RUAllocation24;
                            break;
                        case "RU25":
                            selected = Wlan80211axRUAllocation80.RUAllocation25;
                            break;
                        case "RU26":
                            selected = Wlan80211axRUAllocation80.RUAllocation26;
                            break;
                        case "RU27":
                            selected = Wlan80211axRUAllocation80.RUAllocation27;
                            break;
                        case "RU28":
                            selected = Wlan80211axRUAllocation80.RUAllocation28;
                            break;
                        case "RU29":
                            selected = Wlan80211axRUAllocation80.RUAllocation29;
                            break;
                        case "RU30":
                            selected = Wlan80211axRUAllocation80.RUAllocation30;
                            break;
                        case "RU31":
                            selected = Wlan80211axRUAllocation80.RUAllocation31;
                            break;
                        case "RU32":
                            selected = Wlan80211axRUAllocation80.RUAllocation32;
                            break;
                        case "RU33":
                            selected = Wlan80211axRUAllocation80.RUAllocation33;
                            break;
                        case "RU34":
                            selected = Wlan80211axRUAllocation80.RUAllocation34;
                            break;
                        case "RU35":
                            selected = Wlan80211axRUAllocation80.RUAllocation35;
                            break;
                        case "RU36":
                            selected = Wlan80211axRUAllocation80.RUAllocation36;
                            break;
                        case "RU37":
                            selected = Wlan80211axRUAllocation80.RUAllocation37;
                            break;
                        case "RU38":
                            selected = Wlan80211axRUAllocation80.RUAllocation38;
                            break;
                        case "RU39":
                            selected = Wlan80211axRUAllocation80.RUAllocation39;
                            break;
                        case "RU40":
                            selected = Wlan80211axRUAllocation80.RUAllocation40;
                            break;
                        case "RU41":
                            selected = Wlan80211axRUAllocation80.RUAllocation41;
                            break;
                        case "RU42":
                            selected = Wlan80211axRUAllocation80.RUAllocation42;
                            break;
                        case "RU43":
                            selected = Wlan80211axRUAllocation80.RUAllocation43;
                            break;
                        case "RU44":
                            selected = Wlan80211axRUAllocation80.RUAllocation44;
                            break;
                        case "RU45":
                            selected = Wlan80211axRUAllocation80.RUAllocation45;
                            break;
                        case "RU46":
                            selected = Wlan80211axRUAllocation80.RUAllocation46;
                            break;
                        case "RU47":
                            selected = Wlan80211axRUAllocation80.RUAllocation47;
                            break;
                        case "RU48":
                            selected = Wlan80211axRUAllocation80.RUAllocation48;
                            break;
                        case "RU49":
                            selected = Wlan80211axRUAllocation80.RUAllocation49;
                            break;
                        case "RU50":
                            selected = Wlan80211axRUAllocation80.RUAllocation50;
                            break;
                        case "RU51":
                            selected = Wlan80211axRUAllocation80.RUAllocation51;
                            break;
                        case "RU52":
                            selected = Wlan80211axRUAllocation80.RUAllocation52;
                            break;
                        case "RU53":
                            selected = Wlan80211axRUAllocation80.RUAllocation53;
                            break;
                        case "RU54":
                            selected = Wlan80211axRUAllocation80.RUAllocation54;
                            break;
                        case "RU55":
                            selected = Wlan80211axRUAllocation80.RUAllocation55;
                            break;
                        case "RU56":
                            selected = Wlan80211axRUAllocation80.RUAllocation56;
                            break;
                        case "RU57":
                            selected = Wlan80211axRUAllocation80.RUAllocation57;
                            break;
                        case "RU58":
                            selected = Wlan80211axRUAllocation80.RUAllocation58;
                            break;
                        case "RU59":
                            selected = Wlan80211axRUAllocation80.RUAllocation59;
                            break;
                        case "RU60":
                            selected = Wlan80211axRUAllocation80.RUAllocation60;
                            break;
                        case "RU61":
                            selected = Wlan80211axRUAllocation80.RUAllocation61;
                            break;
                        case "RU62":
                            selected = Wlan80211axRUAllocation80.RUAllocation62;
                            break;
                        case "RU63":
                            selected = Wlan80211axRUAllocation80.RUAllocation63;
                            break;
                        case "RU64":
                            selected = Wlan80211axRUAllocation80.RUAllocation64;
                            break;
                        case "RU65":
                            selected = Wlan80211axRUAllocation80.RUAllocation65;
                            break;
                        case "RU66":
                            selected = Wlan80211axRUAllocation80.RUAllocation66;
                            break;
                        case "RU67":
                            selected = Wlan80211axRUAllocation80.RUAllocation67;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211ax: {0}.", RUAllocation80));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }

        /// <summary>
        /// Gets the axRUAllocation160.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axRUAllocation160 axRUAllocation160
        {
            get
            {
                Wlan80211axRUAllocation160 selected;

                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {

                    // Accepts RU0 to RU68 continuously.
                    switch (this.RUAllocation160.ToUpper())
                    {
                        // Covers one more value than the 80 MHz getter: "RU68" is accepted here
                        // but throws in axRUAllocation80.
                        case "RU0":
                            selected = Wlan80211axRUAllocation160.RUAllocation0;
                            break;
                        case "RU1":
                            selected = Wlan80211axRUAllocation160.RUAllocation1;
                            break;
                        case "RU2":
                            selected = Wlan80211axRUAllocation160.RUAllocation2;
                            break;
                        case "RU3":
                            selected = Wlan80211axRUAllocation160.RUAllocation3;
                            break;
                        case "RU4":
                            selected = Wlan80211axRUAllocation160.RUAllocation4;
                            break;
                        case "RU5":
                            selected = Wlan80211axRUAllocation160.RUAllocation5;
                            break;
                        case "RU6":
                            selected = Wlan80211axRUAllocation160.RUAllocation6;
                            break;
                        case "RU7":
                            selected = Wlan80211axRUAllocation160.RUAllocation7;
                            break;
                        case "RU8":
                            selected = Wlan80211axRUAllocation160.RUAllocation8;
                            break;
                        case "RU9":
                            selected = Wlan80211axRUAllocation160.RUAllocation9;
                            break;
                        case "RU10":
                            selected = Wlan80211axRUAllocation160.RUAllocation10;
                            break;
                        case "RU11":
                            selected = Wlan80211axRUAllocation160.RUAllocation11;
                            break;
                        case "RU12":
                            selected = Wlan80211axRUAllocation160.RUAllocation12;
                            break;
                        case "RU13":
                            selected = Wlan80211axRUAllocation160.RUAllocation13;
                            break;
                        case "RU14":
                            selected = Wlan80211axRUAllocation160.RUAllocation14;
                            break;
                        case "RU15":
                            selected = Wlan80211axRUAllocation160.RUAllocation15;
                            break;
                        case "RU16":
                            selected = Wlan80211axRUAllocation160.RUAllocation16;
                            break;
                        case "RU17":
                            selected = Wlan80211axRUAllocation160.RUAllocation17;
                            break;
                        case "RU18":
                            selected = Wlan80211axRUAllocation160.RUAllocation18;
                            break;
                        case "RU19":
                            selected = Wlan80211axRUAllocation160.RUAllocation19;
                            break;
                        case "RU20":
                            selected = Wlan80211axRUAllocation160.RUAllocation20;
                            break;
                        case "RU21":
                            selected = Wlan80211axRUAllocation160.RUAllocation21;
                            break;
                        case "RU22":
                            selected = Wlan80211axRUAllocation160.RUAllocation22;
                            break;
                        case "RU23":
                            selected = Wlan80211axRUAllocation160.RUAllocation23;
                            break;
                        case "RU24":
                            selected = Wlan80211axRUAllocation160.RUAllocation24;
                            break;
                        case "RU25":
                            selected = Wlan80211axRUAllocation160.RUAllocation25;
                            break;
                        case "RU26":
                            selected = Wlan80211axRUAllocation160.RUAllocation26;
                            break;
                        case "RU27":
                            selected = Wlan80211axRUAllocation160.RUAllocation27;
                            break;
                        case "RU28":
                            selected = Wlan80211axRUAllocation160.RUAllocation28;
                            break;
                        case "RU29":
                            selected = Wlan80211axRUAllocation160.RUAllocation29;
                            break;
                        case "RU30":
                            selected = Wlan80211axRUAllocation160.RUAllocation30;
                            break;
                        case "RU31":
                            selected = Wlan80211axRUAllocation160.RUAllocation31;
                            break;
                        case "RU32":
                            selected = Wlan80211axRUAllocation160.RUAllocation32;
                            break;
                        case "RU33":
                            selected = Wlan80211axRUAllocation160.RUAllocation33;
                            break;
                        case "RU34":
                            selected = Wlan80211axRUAllocation160.RUAllocation34;
                            break;
                        case "RU35":
                            selected = Wlan80211axRUAllocation160.RUAllocation35;
                            break;
                        case "RU36":
                            selected = Wlan80211axRUAllocation160.RUAllocation36;
                            break;
                        case "RU37":
                            selected = Wlan80211axRUAllocation160.RUAllocation37;
                            break;
                        case "RU38":
                            selected = Wlan80211axRUAllocation160.RUAllocation38;
                            break;
                        case "RU39":
                            selected = Wlan80211axRUAllocation160.RUAllocation39;
                            break;
                        case "RU40":
                            selected = Wlan80211axRUAllocation160.RUAllocation40;
                            break;
                        case "RU41":
                            selected = Wlan80211axRUAllocation160.RUAllocation41;
                            break;
                        case "RU42":
                            selected = Wlan80211axRUAllocation160.RUAllocation42;
                            break;
                        case "RU43":
                            selected = Wlan80211axRUAllocation160.RUAllocation43;
                            break;
                        case "RU44":
                            selected = Wlan80211axRUAllocation160.RUAllocation44;
                            break;
                        case "RU45":
                            selected = Wlan80211axRUAllocation160.RUAllocation45;
                            break;
                        case "RU46":
                            selected = Wlan80211axRUAllocation160.RUAllocation46;
                            break;
                        case "RU47":
                            selected = Wlan80211axRUAllocation160.RUAllocation47;
                            break;
                        case "RU48":
                            selected = Wlan80211axRUAllocation160.RUAllocation48;
                            break;
                        case "RU49":
                            selected = Wlan80211axRUAllocation160.RUAllocation49;
                            break;
                        case "RU50":
                            selected = Wlan80211axRUAllocation160.RUAllocation50;
                            break;
                        case "RU51":
                            selected = Wlan80211axRUAllocation160.RUAllocation51;
                            break;
                        case "RU52":
                            selected = Wlan80211axRUAllocation160.RUAllocation52;
                            break;
                        case "RU53":
                            selected = Wlan80211axRUAllocation160.RUAllocation53;
                            break;
                        case "RU54":
                            selected = Wlan80211axRUAllocation160.RUAllocation54;
                            break;
                        case "RU55":
                            selected = Wlan80211axRUAllocation160.RUAllocation55;
                            break;
                        case "RU56":
                            selected = Wlan80211axRUAllocation160.RUAllocation56;
                            break;
                        case "RU57":
                            selected = Wlan80211axRUAllocation160.RUAllocation57;
                            break;
                        case "RU58":
                            selected = Wlan80211axRUAllocation160.RUAllocation58;
                            break;
                        case "RU59":
                            selected = Wlan80211axRUAllocation160.RUAllocation59;
                            break;
                        case "RU60":
                            selected = Wlan80211axRUAllocation160.RUAllocation60;
                            break;
                        case "RU61":
                            selected = Wlan80211axRUAllocation160.RUAllocation61;
                            break;
                        case "RU62":
                            selected = Wlan80211axRUAllocation160.RUAllocation62;
                            break;
                        case "RU63":
                            selected = Wlan80211axRUAllocation160.RUAllocation63;
                            break;
                        case "RU64":
                            selected = Wlan80211axRUAllocation160.RUAllocation64;
                            break;
                        case "RU65":
                            selected = Wlan80211axRUAllocation160.RUAllocation65;
                            break;
                        case "RU66":
                            selected = Wlan80211axRUAllocation160.RUAllocation66;
                            break;
                        case "RU67":
                            selected = Wlan80211axRUAllocation160.RUAllocation67;
                            break;
                        case "RU68":
                            selected = Wlan80211axRUAllocation160.RUAllocation68;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211ax: {0}.", RUAllocation160));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }

        /// <summary>
        /// Gets the axRUAllocationSide.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axRUAllocationSide axRUAllocationSide
        {
            get
            {
                Wlan80211axRUAllocationSide selected;

                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {

                    switch (this.RUAllocationSide.ToUpper())
                    {
                        // Only the words LOWER and UPPER are accepted, giving RUAllocationSide0
                        // and RUAllocationSide1. Text with spaces or digits throws.
                        case "LOWER":
                            selected = Wlan80211axRUAllocationSide.RUAllocationSide0;
                            break;
                        case "UPPER":
                            selected = Wlan80211axRUAllocationSide.RUAllocationSide1;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU type for 80211ax: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }

        /// <summary>
        /// Gets the axEvmLimitsMode.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axEvmLimitsMode axEvmLimitsMode
        {
            get
            {
                Wlan80211axEvmLimitsMode selected;

                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {

                    switch (this.evmLimitsMode.ToUpper())
                    {
                        // Example: "less" and "Less" both return Mode_Less, and "LARGER" returns
                        // Mode_Larger.
                        case "LESS":
                            selected = Wlan80211axEvmLimitsMode.Mode_Less;
                            break;
                        case "LARGER":
                            selected = Wlan80211axEvmLimitsMode.Mode_Larger;
                            break;
                        default:
                            // Unlike most throws in this class, the message includes the mode text
                            // itself.
                            throw new InvalidOperationException(string.Format("Invalid PPDU type for 80211ax: {0}.", evmLimitsMode));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }

        /// <summary>
        /// Gets the axPpduFormat.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axPpduFormat axPpduFormat
        {
            get
            {
                Wlan80211axPpduFormat selected;

                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {

                    // SU, MU or TB; matching ignores case.
                    switch (this.ppduFormat.ToUpper())
                    {
                        // Example: "su" returns PpduTypeSU. The be strings such as "MU(OFDMA)"
                        // throw here.
                        case "SU":
                            selected = Wlan80211axPpduFormat.PpduTypeSU;
                            break;
                        case "MU":
                            selected = Wlan80211axPpduFormat.PpduTypeMU;
                            break;
                        case "TB":
                            selected = Wlan80211axPpduFormat.PpduTypeTB;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU Format for 80211ax: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }

        /// <summary>
        /// Gets the axLtfSize.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axLtfSize axLtfSize
        {
            get
            {
                Wlan80211axLtfSize selected;

                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {

                    // The LTF size is read through the public property and accepts "1", "2" or
                    // "4". For example "2" gives TwoByHePlusLTF.
                    switch (LtfSize.ToUpper())
                    {
                        // Upper-casing leaves the digits as they are; values such as "3" or "8"
                        // throw.
                        case "1":
                            selected = Wlan80211axLtfSize.LtfSizeX1;
                            break;
                        case "2":
                            selected = Wlan80211axLtfSize.LtfSizeX2;
                            break;
                        case "4":
                            selected = Wlan80211axLtfSize.LtfSizeX4;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid LTF Size for 80211ax: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }
        #endregion

        #region Wlan80211be Interface
        /// <summary>
        /// Gets the beGuardInterval.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beGuardInterval beGuardInterval
        {
            get
            {
                Wlan80211beGuardInterval selected;

                // The 802.11be getters throw unless the detected standard is 802.11be.
                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {

                    // Same guard interval folding as 802.11ax: both 0.8 and 1.6 give
                    // OneByEightPointEight.
                    switch (guardInterval.ToUpper())
                    {
                        case "0.8":
                            // Example: "1.6" returns Gi08us and "3.2" returns Gi32us, as in the ax
                            // getter.
                            selected = Wlan80211beGuardInterval.Gi08us;
                            break;
                        case "1.6":
                            selected = Wlan80211beGuardInterval.Gi08us;
                            break;
                        case "3.2":
                            selected = Wlan80211beGuardInterval.Gi32us;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid guard interval for 80211be: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }

        /// <summary>
        /// Gets the beMcsIndex.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beMcsIndex beMcsIndex
        {
            get
            {
                Wlan80211beMcsIndex selected;

                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {

                    // Indices 0 to 13; anything else throws.
                    switch (this.mcsIndex)
                    {
                        case "0":
                            selected = Wlan80211beMcsIndex.Mcs0;
                            break;
                        case "1":
                            selected = Wlan80211beMcsIndex.Mcs1;
                            break;
                        case "2":
                            selected = Wlan80211beMcsIndex.Mcs2;
                            break;
                        case "3":
                            selected = Wlan80211beMcsIndex.Mcs3;
                            break;
                        case "4":
                            selected = Wlan80211beMcsIndex.Mcs4;
                            break;
                        case "5":
                            selected = Wlan80211beMcsIndex.Mcs5;
                            break;
                        case "6":
                            selected = Wlan80211beMcsIndex.Mcs6;
                            break;
                        case "7":
                            selected = Wlan80211beMcsIndex.Mcs7;
                            break;
                        case "8":
                            selected = Wlan80211beMcsIndex.Mcs8;
                            break;
                        case "9":
                            selected = Wlan80211beMcsIndex.Mcs9;
                            break;
                        case "10":
                            selected = Wlan80211beMcsIndex.Mcs10;
                            break;
                        case "11":
                            selected = Wlan80211beMcsIndex.Mcs11;
                            break;
                        case "12":
                            selected = Wlan80211beMcsIndex.Mcs12;
                            break;
                        // "13" is the highest accepted index, the same limit as axMcsIndex.
                        case "13":
                            selected = Wlan80211beMcsIndex.Mcs13;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid MCS index for 80211be: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }

        /// <summary>
        /// Gets the bePpduType.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211bePpduType bePpduType
        {
            get
            {
                Wlan80211bePpduType selected;

                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {

                    // EHT20 to EHT320.
                    switch (this.ppduType.ToUpper())
                    {
                        case "EHT20":
                            selected = Wlan80211bePpduType.Ppdu20MHz;
                            break;
                        case "EHT40":
                            selected = Wlan80211bePpduType.Ppdu40MHz;
                            break;
                        case "EHT80":
                            selected = Wlan80211bePpduType.Ppdu80MHz;
                            break;
                        case "EHT160":
                            selected = Wlan80211bePpduType.Ppdu160MHz;
                            break;
                        // EHT320 has no counterpart in axPpduType, so a 320 MHz value is accepted
                        // only with WLan_BE stored.
                        case "EHT320":
                            selected = Wlan80211bePpduType.Ppdu320MHz;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU Type for 80211be: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }

        /// <summary>
        /// Gets the bePpduTypeNormalIsHidden.
        /// </summary>
        [DoNotDisplay]
        public bool bePpduTypeNormalIsHidden
        {
            get
            {
                // Same rule as axPpduTypeNormalIsHidden, but for 802.11be.
                if (autoIdWirelessStandard != WirelessStandard.WLan_BE || this.ppduTypeNormalIsHidden == true)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        
        /// <summary>
        /// Gets the beRUAllocation20.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beRUAllocation20 beRUAllocation20
        {
            get
            {
                Wlan80211beRUAllocation20 selected;

                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {

                    // The 802.11be RU numbering starts at RU1, unlike 802.11ax, which starts at
                    // RU0.
                    switch (this.RUAllocation20.ToUpper())
                    {
                        case "RU1":
                            selected = Wlan80211beRUAllocation20.RUAllocation1;
                            break;
                        case "RU2":
                            selected = Wlan80211beRUAllocation20.RUAllocation2;
                            break;
                        case "RU3":
                            selected = Wlan80211beRUAllocation20.RUAllocation3;
                            break;
                        case "RU4":
                            selected = Wlan80211beRUAllocation20.RUAllocation4;
                            break;
                        case "RU5":
                            selected = Wlan80211beRUAllocation20.RUAllocation5;
                            break;
                        case "RU6":
                            selected = Wlan80211beRUAllocation20.RUAllocation6;
                            break;
                        case "RU7":
                            selected = Wlan80211beRUAllocation20.RUAllocation7;
                            break;
                        case "RU8":
                            selected = Wlan80211beRUAllocation20.RUAllocation8;
                            break;
                        // RU9 is the highest accepted value. "RU0" throws here, although
                        // axRUAllocation20 accepts it.
                        case "RU9":
                            selected = Wlan80211beRUAllocation20.RUAllocation9;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211be: {0}.", RUAllocation20));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }

        /// <summary>
        /// Gets the beRUAllocation40.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beRUAllocation40 beRUAllocation40
        {
            get
            {
                Wlan80211beRUAllocation40 selected;

                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {

                    switch (this.RUAllocation40.ToUpper())
                    {
                        // Accepts RU1 to RU18 continuously; "RU19" and "RU0" throw.
                        case "RU1":
                            selected = Wlan80211beRUAllocation40.RUAllocation1;
                            break;
                        case "RU2":
                            selected = Wlan80211beRUAllocation40.RUAllocation2;
                            break;
                        case "RU3":
                            selected = Wlan80211beRUAllocation40.RUAllocation3;
                            break;
                        case "RU4":
                            selected = Wlan80211beRUAllocation40.RUAllocation4;
                            break;
                        case "RU5":
                            selected = Wlan80211beRUAllocation40.RUAllocation5;
                            break;
                        case "RU6":
                            selected = Wlan80211beRUAllocation40.RUAllocation6;
                            break;
                        case "RU7":
                            selected = Wlan80211beRUAllocation40.RUAllocation7;
                            break;
                        case "RU8":
                            selected = Wlan80211beRUAllocation40.RUAllocation8;
                            break;
                        case "RU9":
                            selected = Wlan80211beRUAllocation40.RUAllocation9;
                            break;
                        case "RU10":
                            selected = Wlan80211beRUAllocation40.RUAllocation10;
                            break;
                        case "RU11":
                            selected = Wlan80211beRUAllocation40.RUAllocation11;
                            break;
                        case "RU12":
                            selected = Wlan80211beRUAllocation40.RUAllocation12;
                            break;
                        case "RU13":
                            selected = Wlan80211beRUAllocation40.RUAllocation13;
                            break;
                        case "RU14":
                            selected = Wlan80211beRUAllocation40.RUAllocation14;
                            break;
                        case "RU15":
                            selected = Wlan80211beRUAllocation40.RUAllocation15;
                            break;
                        case "RU16":
                            selected = Wlan80211beRUAllocation40.RUAllocation16;
                            break;
                        case "RU17":
                            selected = Wlan80211beRUAllocation40.RUAllocation17;
                            break;
                        case "RU18":
                            selected = Wlan80211beRUAllocation40.RUAllocation18;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211be: {0}.", RUAllocation40));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }

        /// <summary>
        /// Gets the beRUAllocation80.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beRUAllocation80 beRUAllocation80
        {
            get
            {
                Wlan80211beRUAllocation80 selected;

                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {

                    switch (this.RUAllocation80.ToUpper())
                    {
                        // Accepts RU1 to RU37 continuously; "RU38" throws.
                        case "RU1":
                            selected = Wlan80211beRUAllocation80.RUAllocation1;
                            break;
                        case "RU2":
                            selected = Wlan80211beRUAllocation80.RUAllocation2;
                            break;
                        case "RU3":
                            selected = Wlan80211beRUAllocation80.RUAllocation3;
                            break;
                        case "RU4":
                            selected = Wlan80211beRUAllocation80.RUAllocation4;
                            break;
                        case "RU5":
                            selected = Wlan80211beRUAllocation80.RUAllocation5;
                            break;
                        case "RU6":
                            selected = Wlan80211beRUAllocation80.RUAllocation6;
                            break;
                        case "RU7":
                            selected = Wlan80211beRUAllocation80.RUAllocation7;
                            break;
                        case "RU8":
                            selected = Wlan80211beRUAllocation80.RUAllocation8;
                            break;
                        case "RU9":
                            selected = Wlan80211beRUAllocation80.RUAllocation9;
                            break;
                        case "RU10":
                            selected = Wlan80211beRUAllocation80.RUAllocation10;
                            break;
                        case "RU11":
                            selected = Wlan80211beRUAllocation80.RUAllocation11;
                            break;
                        case "RU12":
                            selected = Wlan80211beRUAllocation80.RUAllocation12;
                            break;
                        case "RU13":
                            selected = Wlan80211beRUAllocation80.RUAllocation13;
                            break;
                        case "RU14":
                            selected = Wlan80211beRUAllocation80.RUAllocation14;
                            break;
                        case "RU15":
                            selected = Wlan80211beRUAllocation80.RUAllocation15;
                            break;
                        case "RU16":
                            selected = Wlan80211beRUAllocation80.RUAllocation16;
                            break;
                        case "RU17":
                            selected = Wlan80211beRUAllocation80.RUAllocation17;
                            break;
                        case "RU18":
                            selected = Wlan80211beRUAllocation80.RUAllocation18;
                            break;
                        case "RU19":
                            selected = Wlan80211beRUAllocation80.RUAllocation19;
                            break;
                        case "RU20":
                            selected = Wlan80211beRUAllocation80.RUAllocation20;
                            break;
                        case "RU21":
                            selected = Wlan80211beRUAllocation80.RUAllocation21;
                            break;
                        case "RU22":
                            selected = Wlan80211beRUAllocation80.RUAllocation22;
                            break;
                        case "RU23":
                            selected = Wlan80211beRUAllocation80.RUAllocation23;
                            break;
                        case "RU24":
                            selected = Wlan80211beRUAllocation80.RUAllocation24;
                            break;
                        case "RU25":
                            selected = Wlan80211beRUAllocation80.RUAllocation25;
                            break;
                        case "RU26":
                            selected = Wlan80211beRUAllocation80.RUAllocation26;
                            break;
                        case "RU27":
                            selected = Wlan80211beRUAllocation80.RUAllocation27;
                            break;
                        case "RU28":
                            selected = Wlan80211beRUAllocation80.RUAllocation28;
                            break;
                        case "RU29":
                            selected = Wlan80211beRUAllocation80.RUAllocation29;
                            break;
                        case "RU30":
                            selected = Wlan80211beRUAllocation80.RUAllocation30;
                            break;
                        case "RU31":
                            selected = Wlan80211beRUAllocation80.RUAllocation31;
                            break;
                        case "RU32":
                            selected = Wlan80211beRUAllocation80.RUAllocation32;
                            break;
                        case "RU33":
                            selected = Wlan80211beRUAllocation80.RUAllocation33;
                            break;
                        case "RU34":
                            selected = Wlan80211beRUAllocation80.RUAllocation34;
                            break;
                        case "RU35":
                            selected = Wlan80211beRUAllocation80.RUAllocation35;
                            break;
                        case "RU36":
                            selected = Wlan80211beRUAllocation80.RUAllocation36;
                            break;
                        case "RU37":
                            selected = Wlan80211beRUAllocation80.RUAllocation37;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211be: {0}.", RUAllocation80));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }

        /// <summary>
        /// Gets the beRUAllocation160.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beRUAllocation160 beRUAllocation160
        {
            get
            {
                Wlan80211beRUAllocation160 selected;

                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {

                    // RU19 and RU56 are not in the accepted set and throw.
                    switch (this.RUAllocation160.ToUpper())
                    {
                        case "RU1":
                            selected = Wlan80211beRUAllocation160.RUAllocation1;
                            break;
                        case "RU2":
                            selected = Wlan80211beRUAllocation160.RUAllocation2;
                            break;
                        case "RU3":
                            selected = Wlan80211beRUAllocation160.RUAllocation3;
                            break;
                        case "RU4":
                            selected = Wlan80211beRUAllocation160.RUAllocation4;
                            break;
                        case "RU5":
                            selected = Wlan80211beRUAllocation160.RUAllocation5;
                            break;
                        case "RU6":
                            selected = Wlan80211beRUAllocation160.RUAllocation6;
                            break;
                        case "RU7":
                            selected = Wlan80211beRUAllocation160.RUAllocation7;
                            break;
                        case "RU8":
                            selected = Wlan80211beRUAllocation160.RUAllocation8;
                            break;
                        case "RU9":
                            selected = Wlan80211beRUAllocation160.RUAllocation9;
                            break;
                        case "RU10":
                            selected = Wlan80211beRUAllocation160.RUAllocation10;
                            break;
                        case "RU11":
                            selected = Wlan80211beRUAllocation160.RUAllocation11;
                            break;
                        case "RU12":
                            selected = Wlan80211beRUAllocation160.RUAllocation12;
                            break;
                        case "RU13":
                            selected = Wlan80211beRUAllocation160.RUAllocation13;
                            break;
                        case "RU14":
                            selected = Wlan80211beRUAllocation160.RUAllocation14;
                            break;
                        case "RU15":
                            selected = Wlan80211beRUAllocation160.RUAllocation15;
                            break;
                        case "RU16":
                            selected = Wlan80211beRUAllocation160.RUAllocation16;
                            break;
                        case "RU17":
                            selected = Wlan80211beRUAllocation160.RUAllocation17;
                            break;
                        case "RU18":
                            selected = Wlan80211beRUAllocation160.RUAllocation18;
                            break;
                        case "RU20":
                            selected = Wlan80211beRUAllocation160.RUAllocation20;
                            break;
                        case "RU21":
                            selected = Wlan80211beRUAllocation160.RUAllocation21;
                            break;
                        case "RU22":
                            selected = Wlan80211beRUAllocation160.RUAllocation22;
                            break;
                        case "RU23":
                            selected = Wlan80211beRUAllocation160.RUAllocation23;
                            break;
                        case "RU24":
                            selected = Wlan80211beRUAllocation160.RUAllocation24;
                            break;
                        case "RU25":
                            selected = Wlan80211beRUAllocation160.RUAllocation25;
                            break;
                        case "RU26":
                            selected = Wlan80211beRUAllocation160.RUAllocation26;
                            break;
                        case "RU27":
                            selected = Wlan80211beRUAllocation160.RUAllocation27;
                            break;
                        case "RU28":
                            selected = Wlan80211beRUAllocation160.RUAllocation28;
                            break;
                        case "RU29":
                            selected = Wlan80211beRUAllocation160.RUAllocation29;
                            break;
                        case "RU30":
                            selected = Wlan80211beRUAllocation160.RUAllocation30;
                            break;
                        case "RU31":
                            selected = Wlan80211beRUAllocation160.RUAllocation31;
                            break;
                        case "RU32":
                            selected = Wlan80211beRUAllocation160.RUAllocation32;
                            break;
                        case "RU33":
                            selected = Wlan80211beRUAllocation160.RUAllocation33;
                            break;
                        case "RU34":
                            selected = Wlan80211beRUAllocation160.RUAllocation34;
                            break;
                        case "RU35":
                            selected = Wlan80211beRUAllocation160.RUAllocation35;
                            break;
                        case "RU36":
                            selected = Wlan80211beRUAllocation160.RUAllocation36;
                            break;
                        case "RU37":
                            selected = Wlan80211beRUAllocation160.RUAllocation37;
                            break;
                        case "RU38":
                            selected = Wlan80211beRUAllocation160.RUAllocation38;
                            break;
                        case "RU39":
                            selected = Wlan80211beRUAllocation160.RUAllocation39;
                            break;
                        case "RU40":
                            selected = Wlan80211beRUAllocation160.RUAllocation40;
                            break;
                        case "RU41":
                            selected = Wlan80211beRUAllocation160.RUAllocation41;
                            break;
                        case "RU42":
                            selected = Wlan80211beRUAllocation160.RUAllocation42;
                            break;
                        case "RU43":
                            selected = Wlan80211beRUAllocation160.RUAllocation43;
                            break;
                        case "RU44":
                            selected = Wlan80211beRUAllocation160.RUAllocation44;
                            break;
                        case "RU45":
                            selected = Wlan80211beRUAllocation160.RUAllocation45;
                            break;
                        case "RU46":
                            selected = Wlan80211beRUAllocation160.RUAllocation46;
                            break;
                        case "RU47":
                            selected = Wlan80211beRUAllocation160.RUAllocation47;
                            break;
                        case "RU48":
                            selected = Wlan80211beRUAllocation160.RUAllocation48;
                            break;
                        case "RU49":
                            selected = Wlan80211beRUAllocation160.RUAllocation49;
                            break;
                        case "RU50":
                            selected = Wlan80211beRUAllocation160.RUAllocation50;
                            break;
                        case "RU51":
                            selected = Wlan80211beRUAllocation160.RUAllocation51;
                            break;
                        case "RU52":
                            selected = Wlan80211beRUAllocation160.RUAllocation52;
                            break;
                        case "RU53":
                            selected = Wlan80211beRUAllocation160.RUAllocation53;
                            break;
                        case "RU54":
                            selected = Wlan80211beRUAllocation160.RUAllocation54;
                            break;
                        case "RU55":
                            selected = Wlan80211beRUAllocation160.RUAllocation55;
                            break;
                        case "RU57":
                            selected = Wlan80211beRUAllocation160.RUAllocation57;
                            break;
                        case "RU58":
                            selected = Wlan80211beRUAllocation160.RUAllocation58;
                            break;
                        case "RU59":
                            selected = Wlan80211beRUAllocation160.RUAllocation59;
                            break;
                        case "RU60":
                            selected = Wlan80211beRUAllocation160.RUAllocation60;
                            break;
                        case "RU61":
                            selected = Wlan80211beRUAllocation160.RUAllocation61;
                            break;
                        case "RU62":
                            selected = Wlan80211beRUAllocation160.RUAllocation62;
                            break;
                        case "RU63":
                            selected = Wlan80211beRUAllocation160.RUAllocation63;
                            break;
                        case "RU64":
                            selected = Wlan80211beRUAllocation160.RUAllocation64;
                            break;
                        case "RU65":
                            selected = Wlan80211beRUAllocation160.RUAllocation65;
                            break;
                        case "RU66":
                            selected = Wlan80211beRUAllocation160.RUAllocation66;
                            break;
                        case "RU67":
                            selected = Wlan80211beRUAllocation160.RUAllocation67;
                            break;
                        case "RU68":
                            selected = Wlan80211beRUAllocation160.RUAllocation68;
                            break;
                        // After RU68 the accepted list continues up to RU74, the highest value of
                        // any RU getter in this class.
                        case "RU69":
                            selected = Wlan80211beRUAllocation160.RUAllocation69;
                            break;
                        case "RU70":
                            selected = Wlan80211beRUAllocation160.RUAllocation70;
                            break;
                        case "RU71":
                            selected = Wlan80211beRUAllocation160.RUAllocation71;
                            break;
                        case "RU72":
                            selected = Wlan80211beRUAllocation160.RUAllocation72;
                            break;
                        case "RU73":
                            selected = Wlan80211beRUAllocation160.RUAllocation73;
                            break;
                        case "RU74":
                            selected = Wlan80211beRUAllocation160.RUAllocation74;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211be: {0}.", RUAllocation160));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }

        /// <summary>
        /// Gets the beRUAllocationSide.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beRUAllocationSide beRUAllocationSide
        {
            get
            {
                Wlan80211beRUAllocationSide selected;

                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {

                    switch (this.RUAllocationSide.ToUpper())
                    {
                        // Same LOWER and UPPER words as axRUAllocationSide, mapped onto the be
                        // enum.
                        case "LOWER":
                            selected = Wlan80211beRUAllocationSide.RUAllocationSide0;
                            break;
                        case "UPPER":
                            selected = Wlan80211beRUAllocationSide.RUAllocationSide1;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU type for 80211be: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }

        /// <summary>
        /// Gets the beEvmLimitsMode.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beEvmLimitsMode beEvmLimitsMode
        {
            get
            {
                Wlan80211beEvmLimitsMode selected;

                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {

                    switch (this.evmLimitsMode.ToUpper())
                    {
                        // Same LESS and LARGER words as the ax getter, mapped onto the be enum.
                        case "LESS":
                            selected = Wlan80211beEvmLimitsMode.Mode_Less;
                            break;
                        case "LARGER":
                            selected = Wlan80211beEvmLimitsMode.Mode_Larger;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU type for 80211be: {0}.", evmLimitsMode));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }

        /// <summary>
        /// Gets the bePpduFormat.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211bePpduFormat bePpduFormat
        {
            get
            {
                Wlan80211bePpduFormat selected;

                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {

                    // Both MU variants map to the same MU value; the OFDMA and non-OFDMA
                    // distinction is dropped. The match runs on upper-cased text, so
                    // "MU(non-OFDMA)" is accepted.
                    switch (this.ppduFormat.ToUpper())
                    {
                        case "MU(OFDMA)":
                            selected = Wlan80211bePpduFormat.PpduTypeMUNONOFDMA;
                            break;
                        // Only MU(OFDMA), TB and MU(NON-OFDMA) pass. The ax words "MU" and "SU"
                        // throw for be.
                        case "TB":
                            selected = Wlan80211bePpduFormat.PpduTypeTB;
                            break;
                        case "MU(NON-OFDMA)":
                            selected = Wlan80211bePpduFormat.PpduTypeMUNONOFDMA;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU Format for 80211be: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }

        /// <summary>
        /// Gets the beLtfSize.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beLtfSize beLtfSize
        {
            get
            {
                Wlan80211beLtfSize selected;

                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {

                    // Same "1", "2", "4" mapping as 802.11ax.
                    switch (LtfSize.ToUpper())
                    {
                        // Same digit strings as axLtfSize, mapped onto the be enum; for example
                        // "2" returns LtfSizeX2.
                        case "1":
                            selected = Wlan80211beLtfSize.LtfSizeX1;
                            break;
                        case "2":
                            selected = Wlan80211beLtfSize.LtfSizeX2;
                            break;
                        case "4":
                            selected = Wlan80211beLtfSize.LtfSizeX4;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid LTF Size for 80211be: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", autoIdWirelessStandard));
                }

                return selected;
            }
        }


 #endregion

        #region Wlan80211p Interface

        /// <summary>
        /// Gets the 80211p bandwidth.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211pBandwidth PBandwidth
        {
            get
            {
                // Compares the formatted text, so "5 MHz" and "10 MHz" match. Every other value,
                // including an empty bandwidth that reads as " MHz", gives 20 MHz.
                if (Bandwidth == "5 MHz")
                {
                    // Example: bandwidth "5" formats as "5 MHz" and returns FiveMHz, while "5.0"
                    // formats as "5.0 MHz" and returns TwentyMHz.
                    return Wlan80211pBandwidth.FiveMHz;
                }
                else if (Bandwidth == "10 MHz")
                {
                    return Wlan80211pBandwidth.TenMHz;
                }
                else   
                {
                    // This branch also covers "20 MHz" itself and "--- MHz".
                    return Wlan80211pBandwidth.TwentyMHz;
                }
            }
        }

        /// <summary>
        /// Gets the 80211p data rate.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211pDataRate PDataRate
        {
            get
            {
                // Matches the formatted rate including the unit, and always returns a value.
                // Unknown text such as "--- Mbps" falls back to 1.5 Mbps; the 802.11p interface
                // never throws.
                switch (DataRate)
                {
                    // Example: raw "13.5" reads as "13.5 Mbps" and returns ThirteenPointFiveMbps,
                    // while raw "13.50" would fall to the default.
                    case "1.5 Mbps":
                        return Wlan80211pDataRate.OnePointFiveMbps;

                    // 2.25 is the only rate written with two decimals; every other case uses one.
                    case "2.25 Mbps":
                        return Wlan80211pDataRate.TwoPointTwoFiveMbps;

                    // Whole rates need the ".0" form: raw "3" becomes "3 Mbps" and falls to the
                    // default.
                    case "3.0 Mbps":
                        return Wlan80211pDataRate.ThreeMbps;

                    case "4.5 Mbps":
                        return Wlan80211pDataRate.FourPointFiveMbps;

                    case "6.0 Mbps":
                        return Wlan80211pDataRate.SixMbps;

                    case "9.0 Mbps":
                        return Wlan80211pDataRate.NineMbps;

                    case "12.0 Mbps":
                        return Wlan80211pDataRate.TwelveMbps;

                    case "13.5 Mbps":
                        return Wlan80211pDataRate.ThirteenPointFiveMbps;

                    case "18.0 Mbps":
                        return Wlan80211pDataRate.EighteenMbps;

                    case "24.0 Mbps":
                        return Wlan80211pDataRate.TwentyFourMbps;

                    case "27.0 Mbps":
                        return Wlan80211pDataRate.TwentySevenMbps;

                    case "36.0 Mbps":
                        return Wlan80211pDataRate.ThirtySixMbps;

                    case "48.0 Mbps":
                        return Wlan80211pDataRate.FortyEightMbps;

                    case "54.0 Mbps":
                        return Wlan80211pDataRate.FiftyFourMbps;

                    default:
                        return Wlan80211pDataRate.OnePointFiveMbps;
                }
            }
        }
        #endregion

        #region 20MHzCommonStandard settings

        /// <summary>
        /// Gets or sets value indicating whether the 20MHz OFDM standard should be
        /// overridden by the user.
        /// </summary>
        [DoNotDisplay]
        public AutoIdOfdm20MHzStandardOverride WlanOfdm20MHzStandardOverride
        {
            get
            {
                return this.wlanOfdm20MHzStandardOverride;
            }

            set
            {
                // The comparison is by reference, so a different instance with equal contents
                // still counts as a change and is written on the next apply.
                if (this.wlanOfdm20MHzStandardOverride != value)
                {
                    // Assigning null over an existing object also counts as a change, so a later
                    // non-forced ApplySettings writes null. The change handler is not moved to the
                    // new object here; only ReadOfdm20MHzStandardOverrideSettings attaches it.
                    this.wlanOfdm20MHzStandardOverride = value;
                    this.wlanOfdm20MHzStandardOverrideChanged = true;

                    // Notify the system UI
                    this.OnPropertyChanged(() => this.WlanOfdm20MHzStandardOverride);
                }
            }
        }
        #endregion

        #region Auto ID UI Fields

        /// <summary>
        /// Gets the Common Fields
        /// </summary>
        [ReNaming(DisplayedText = "Common fields")]
        public WlanOfdmAutoIdStandardCommonFields AutoIdStandardCommonFields
        {
            get
            {
                // Returns the same instance for the segment's whole life; its contents change only
                // through Update and Clear.
                return this.wlanOfdmAutoIdStandardCommonFields;
            }
        }

        /// <summary>
        /// Gets or sets the whether the Common fields is hidden.
        /// </summary>
        [DoNotDisplay]
        public bool AutoIdStandardCommonFields_IsHidden_
        {
            get
            {
                return this.autoIdStandardCommonFieldsIsHidden;
            }

            set
            {
                // Public setter: outside code may toggle the group. An Auto-ID read with option
                // version 20070 or higher, however, sets it again.
                if (value != this.autoIdStandardCommonFieldsIsHidden)
                {
                    this.autoIdStandardCommonFieldsIsHidden = value;
                    OnPropertyChanged(() => AutoIdStandardCommonFields_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets the User Fields
        /// </summary>
        [ReNaming(DisplayedText = "User fields")]
        public WlanOfdmAutoIdStandardUserFields AutoIdStandardUserFields
        {
            // Returned by reference. The UI and this class share the same object, so Update and
            // Clear show through it at once.
            get
            {
                return this.wlanOfdmAutoIdStandardUserFields;
            }
        }

        /// <summary>
        /// Gets or sets the whether the User fields is hidden.
        /// </summary>
        [DoNotDisplay]
        public bool AutoIdStandardUserFields_IsHidden_
        {
            get
            {
                return this.autoIdStandardUserFieldsIsHidden;
            }

            set
            {
                if (value != this.autoIdStandardUserFieldsIsHidden)
                {
                    this.autoIdStandardUserFieldsIsHidden = value;
                    OnPropertyChanged(() => AutoIdStandardUserFields_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets the Auto-ID Summary fields.
        /// </summary>
        [ReNaming(DisplayedText = "Auto-ID Information")]
        public WlanOfdmAutoIdInfo autoIdInformation
        {
            get
            {
                // This block holds the guard interval for 802.11a, g and p and the ModulationType
                // that GetModulationScheme reads.
                return this.wlanOfdmAutoIdInfo;
            }
        }

        /// <summary>
        /// Gets the Auto-ID User Fields
        /// </summary>
        [ReNaming(DisplayedText = "User fields")]
        public WlanOfdmAutoIdInfoUserFields AutoIdInformationUserFields
        {
            get
            {
                // Per-user summary block. It is updated only in the MU branch of
                // ReadAutoIdentifySettings and cleared otherwise.
                return this.wlanOfdmAutoIdInfoUserFields;
            }
        }

        /// <summary>
        /// Gets or sets the whether the User fields is hidden.
        /// </summary>
        [DoNotDisplay]
        public bool AutoIdInformationUserFields_IsHidden_
        {
            get
            {
                return this.autoIdInformationUserFieldsIsHidden;
            }

            set
            {
                if (value != this.autoIdInformationUserFieldsIsHidden)
                {
                    this.autoIdInformationUserFieldsIsHidden = value;
                    OnPropertyChanged(() => AutoIdInformationUserFields_IsHidden_);
                }
            }
        }
        #endregion

        /// <summary>
        /// Gets a human readable representation of the validation errors.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public override string Error
        {
            get
            {
                // Starts empty, so the result is never null: with no base error the property
                // returns an empty string.
                string error = string.Empty;

                // Only base validation errors are reported; this segment adds none of its own. A
                // non-empty base error gets a trailing CR LF.
                string baseError = base.Error;

                // Check if there were any errors with the base elements
                if (!string.IsNullOrEmpty(baseError))
                {
                    error += string.Format("{0}\r\n", baseError);
                }

                return error;
            }
        }

        /// <summary>
        /// Read settings from the phone and populate the properties in the segment
        /// and all applicable objects.
        /// </summary>
        public override void ReadSettings()
        {
            // The base settings are read first, then the override. Reading the override resets its
            // changed flag.
            base.ReadSettings();
            // Re-reading replaces the stored override with the instrument's current object and
            // moves the handler to it. Unsaved edits to the previous object are then no longer
            // flagged for writing.
            this.ReadOfdm20MHzStandardOverrideSettings();
        }

        /// <summary>
        /// Read the auto-id settings for the tx tests
        /// </summary>
        /// <param name="segmentIndex">
        /// The index of the current segment
        /// </param>
        /// <param name="packetIndex">
        /// The index of the current packet; 0 for "segment level"; >0 for
        /// individual packet
        /// </param>
        public override void ReadAutoIdentifySettings(int segmentIndex, int packetIndex)
        {
            // Resource index passed to every information fetch below; the MU branch sets it again
            // before fetching a second time.
            int dataPacketIdentityResource = 1;

            // Both branches below assign it. The switch later reads AutoIdStandard from it without
            // a null test.
            AutoIdInformation autoIdInfo = null;

            // Read once, before any fetch; it decides further down whether the MU common and user
            // field groups are refreshed at all.
            int tbOptionVersion = WlanSTATSRWVERS.OptionCheckTB_160MHz();

            // A packet index of 0 asks for the segment-level result; any positive index asks for
            // that single packet.
            if (packetIndex == 0)
            {
                // The segment-level fetch takes only the segment index and the resource index; the
                // packet fetch below also takes the packet index.
                autoIdInfo = this.Mt8870xSrw.Fetch.SRWireless.Segment.Information(segmentIndex, dataPacketIdentityResource);
            }
            else
            {
                // Packet-level fetch: the packet index selects one packet inside the segment.
                autoIdInfo = this.Mt8870xSrw.Fetch.SRWireless.Packet.Information(segmentIndex, packetIndex, dataPacketIdentityResource);
            }

            // The 'is' test comes first, so the cast only runs on an OFDM result. Only the exact
            // string "MU" matches; "MU(OFDMA)" does not.
            if (autoIdInfo is AutoIdInformationOfdm && ((AutoIdInformationOfdm)autoIdInfo).PpduFormat == "MU")
            {
                dataPacketIdentityResource = 1;

                // The second fetch repeats the segment or packet choice of the first, so the level
                // of detail stays the same.
                if (packetIndex == 0)
                {
                    // This second result replaces the first entirely; everything below reads only
                    // autoIdInfo as fetched here.
                    autoIdInfo = this.Mt8870xSrw.Fetch.SRWireless.Segment.Information(segmentIndex, dataPacketIdentityResource);
                }
                else
                {
                    autoIdInfo = this.Mt8870xSrw.Fetch.SRWireless.Packet.Information(segmentIndex, packetIndex, dataPacketIdentityResource);
                }
            }
            
            // Only the OFDM standards listed here fill the detail properties. Any other detected
            // standard falls through to SetDefaultSettings, which clears the displayed fields.
            switch (autoIdInfo.AutoIdStandard)
            {
                // 802.11p is listed with the OFDM standards, so it reaches the detail mapping
                // whether or not the 802.11p option is on; only the stored standard differs.
                case WirelessStandard.WLan_G:
                case WirelessStandard.WLan_A:
                case WirelessStandard.WLan_N:
                case WirelessStandard.WLan_AC:
                case WirelessStandard.WLan_AX:
                case WirelessStandard.WLan_BE:
                case WirelessStandard.WLan_P:

                    // Each standard listed above is expected to come back as
                    // AutoIdInformationOfdm. If it does not, autoInfo is null and the first member
                    // access below throws NullReferenceException.
                    AutoIdInformationOfdm autoInfo = autoIdInfo as AutoIdInformationOfdm;

                    // Without the 802.11p option the packet is handled as plain 802.11p OFDM
                    if(autoIdInfo.AutoIdStandard == WirelessStandard.WLan_P && this.Mt8870xOptions.Wlan80211pTxMeasurementsOptionOn == false)
                    {
                        // Without the 802.11p measurement option, an 802.11p packet is treated as
                        // plain 802.11p OFDM. The typed getters below then take the same path as
                        // for 802.11a/g.
                        this.AutoIdWirelessStandard = WirelessStandard.WLan_A;
                    }
                    else
                    {
                        // The standard is stored before the field values. The typed getters and
                        // GetModulationScheme all branch on it.
                        this.AutoIdWirelessStandard = autoInfo.AutoIdStandard;
                    }

                    // Each raw instrument string passes through ChangeInvalidnan, so "Invalid" and
                    // "nan" appear as "---". Because "---" is not empty, the field stays visible.
                    this.DataRate = ChangeInvalidnan(autoInfo.DataRate);
                    // The MCS text is stored as given after the Invalid/nan substitution. The
                    // typed getters parse it later, on demand, and throw for "---".
                    this.McsIndex = ChangeInvalidnan(autoInfo.McsIndex);
                    this.PpduType = ChangeInvalidnan(autoInfo.PpduType);
                    // Stored after the same substitution. The n, ax and be format getters switch
                    // on this stored value.
                    this.PpduFormat = ChangeInvalidnan(autoInfo.PpduFormat);
                    // Example: a reported bandwidth of "nan" is stored as "---", reads as "---
                    // MHz" and makes PBandwidth return TwentyMHz.
                    this.Bandwidth = ChangeInvalidnan(autoInfo.Bandwidth);

                    // For these legacy standards the main Guard Interval field is blanked, which
                    // hides it. The raw value goes into the information block instead, and for the
                    // other standards that block's copy is cleared. Only one of the two places
                    // ever shows the guard interval.
                    if (AutoIdWirelessStandard == WirelessStandard.WLan_A || AutoIdWirelessStandard == WirelessStandard.WLan_G || AutoIdWirelessStandard == WirelessStandard.WLan_P)
                    {
                        // Example: with WLan_A stored, including 802.11p stored as WLan_A,
                        // GuardInterval becomes empty and hidden while the information block
                        // receives the reported value.
                        this.GuardInterval = string.Empty;
                        wlanOfdmAutoIdInfo.UpdateGuardInterval(autoInfo.GuardInterval);
                    }
                    else
                    {
                        this.GuardInterval = ChangeInvalidnan(autoInfo.GuardInterval);
                        wlanOfdmAutoIdInfo.UpdateGuardInterval(string.Empty);
                    }

                    // The standard is passed on before Update so the information block can decide
                    // which of its fields apply.
                    wlanOfdmAutoIdInfo.AutoIdWirelessStandard(this.AutoIdWirelessStandard);
                    wlanOfdmAutoIdInfo.Update(autoInfo);

                    // This must run after wlanOfdmAutoIdInfo.Update, because GetModulationScheme
                    // reads the ModulationType that Update has just filled in.
                    this.ModulationScheme = this.GetModulationScheme();

                    // Below the option version threshold this whole block is skipped. The common
                    // and user field groups then keep whatever visibility and contents they had
                    // from earlier reads.
                    if (tbOptionVersion >= 20070)
                    {
                        // 802.11ax reports its multi-user format as "MU", while 802.11be reports
                        // it as "MU(OFDMA)". Only these two cases show the per-user and common
                        // field groups.
                        if ((AutoIdWirelessStandard == WirelessStandard.WLan_AX && autoInfo.PpduFormat == "MU") || (AutoIdWirelessStandard == WirelessStandard.WLan_BE && autoInfo.PpduFormat == "MU(OFDMA)"))
                        {
                            // Example: WLan_AX with format "MU" shows all three groups, while
                            // WLan_AX with "SU" or WLan_BE with "TB" takes the else branch.
                            this.AutoIdInformationUserFields_IsHidden_ = false;
                            this.AutoIdStandardCommonFields_IsHidden_ = false;
                            this.AutoIdStandardUserFields_IsHidden_ = false;

                            // The three groups are shown and refreshed together, so they always
                            // describe the same packet.
                            this.wlanOfdmAutoIdInfoUserFields.Update(autoInfo);
                            this.wlanOfdmAutoIdStandardCommonFields.Update(autoInfo);
                            this.wlanOfdmAutoIdStandardUserFields.Update(autoInfo);

                            // These setters also switch the count fields' visibility, because an
                            // empty value hides the field.
                            this.NumberOfCommonFields = autoInfo.NumberOfCommonFields;
                            // Both counts are assigned after the groups are updated, so a listener
                            // to a count sees the groups already refreshed.
                            this.NumberOfUserFields = autoInfo.NumberOfUserFields;
                        }
                        else
                        {
                            // Any other format hides and clears all three groups. Stale MU data
                            // from an earlier packet therefore never stays on screen.
                            this.AutoIdInformationUserFields_IsHidden_ = true;
                            this.AutoIdStandardCommonFields_IsHidden_ = true;
                            this.AutoIdStandardUserFields_IsHidden_ = true;

                            this.wlanOfdmAutoIdInfoUserFields.Clear();
                            this.wlanOfdmAutoIdStandardCommonFields.Clear();
                            this.wlanOfdmAutoIdStandardUserFields.Clear();

                            // Empty strings also set the count fields' hidden flags to true.
                            this.NumberOfCommonFields = string.Empty;
                            this.NumberOfUserFields = string.Empty;
                        }
                    }

                    break;

                default:
                    // The unrecognised standard is still stored, so CurrentStandard reports it.
                    this.SetDefaultSettings(autoIdInfo.AutoIdStandard);
                    // Example: a non-OFDM standard is stored, the detail strings are blanked and
                    // all four groups are cleared. ModulationScheme keeps its previous value,
                    // because this path does not set it.
                    break;
            }
        }

        /// <summary>
        /// Apply the segment settings and write them to the phone.  Override
        /// this to add segment specific logic
        /// </summary>
        /// <param name="forceUpdate">
        /// Set to true to force an update to the phone even if the settings haven't changed
        /// since the last update to the phone.
        /// </param>
        public override void ApplySettings(bool forceUpdate)
        {
            // The base settings are written first; the 20 MHz override write follows.
            base.ApplySettings(forceUpdate);

            // The override is written only when it changed since the last read or apply, or when a
            // full write is forced.
            if (this.wlanOfdm20MHzStandardOverrideChanged || forceUpdate)
            {
                // On a forced write with no override object yet, a fresh default instance is
                // created. The instrument then always receives a non-null value. Setting it
                // through the property also raises PropertyChanged.
                if (forceUpdate && this.WlanOfdm20MHzStandardOverride == null)
                {
                    // No change handler is attached to this new instance, so later edits to its
                    // members do not mark it as changed.
                    this.WlanOfdm20MHzStandardOverride = new AutoIdOfdm20MHzStandardOverride();
                }

                // The segment's own reference is handed to the driver configuration. When the flag
                // is set without force, it may be null if null was assigned through the property.
                this.Mt8870xSrw.Config.SRWireless.Segment.AutoId.Ofdm20MHzBWOverride = this.WlanOfdm20MHzStandardOverride;
            }

            // The flag is cleared even when nothing was written, so a later apply without force
            // skips the write until another change happens.
            this.wlanOfdm20MHzStandardOverrideChanged = false;
        }

        /// <summary>
        /// Maps the modulation name from the Auto-ID information to the measurement enum. The match
        /// ignores case because the text is upper-cased first. Any unknown or empty name gives
        /// BPSK; for example "8PSK" returns BPSK.
        /// </summary>
        internal override WlanModulationScheme GetModulationScheme()
        {
            // Bpsk is both the BPSK result and the fallback, so the caller cannot tell a real BPSK
            // packet from an unrecognised name.
            WlanModulationScheme modulationScheme = WlanModulationScheme.Bpsk;
           
            // Assumes ModulationType is non-null; ToUpper on null would throw.
            switch (this.wlanOfdmAutoIdInfo.ModulationType.ToUpper())
            {
                case "BPSK":
                    modulationScheme = WlanModulationScheme.Bpsk;
                    break;
                case "QPSK":
                    modulationScheme = WlanModulationScheme.Qpsk;
                    break;
                // Names must include the hyphen: "16QAM" falls back to Bpsk.
                case "16-QAM":
                    modulationScheme = WlanModulationScheme.SixteenQam;
                    break;
                case "64-QAM":
                    modulationScheme = WlanModulationScheme.SixtyFourQam;
                    break;
                // 256-QAM is the largest order mapped; any other order, such as "1024-QAM", falls
                // back to Bpsk.
                case "256-QAM":
                    modulationScheme = WlanModulationScheme.TwoFiftySixQam;
                    break;
                default:
                    break;
            }

            return modulationScheme;
        }
        
        /// <summary>
        /// The handler is detached before the base dispose, so the override object no longer calls
        /// back into a disposed segment. The disposed flag makes repeat calls do nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // The override is null until ReadSettings or a forced ApplySettings has run, so
                // the check is needed.
                if (this.WlanOfdm20MHzStandardOverride != null)
                {
                    // A new delegate over the same method is removed. Delegate removal matches by
                    // target and method, so this detaches the handler added earlier, and it does
                    // nothing when no handler was attached.
                    this.WlanOfdm20MHzStandardOverride.PropertyChanged -= new PropertyChangedEventHandler(this.WlanOfdm20MHzStandardOverridePropertyChangedHandler);
                }

                base.Dispose(disposing);
                // Set after base.Dispose, so if the base call throws, a later call runs the whole
                // body again.
                this.disposed = true;
            }
        }

        #region Private Methods

        /// <summary>
        /// Default settings in the phone
        /// </summary>
        /// <param name="wirelessStandard">Wireless standard of the default settings.</param>
        private void SetDefaultSettings(WirelessStandard wirelessStandard)
        {
            // Clears every detail string to empty, which also hides each of those fields through
            // its setter. Bandwidth, the LTF size and the field counts are left as they were.
            AutoIdWirelessStandard = wirelessStandard;
            // Example: after a non-OFDM result, DataRate is hidden and its getter would return "
            // Mbps".
            this.DataRate = string.Empty;
            this.McsIndex = string.Empty;
            this.PpduType = string.Empty;
            this.PpduFormat = string.Empty;
            this.GuardInterval = string.Empty;
            // The guard interval copy is cleared before Clear is called on the information block.
            wlanOfdmAutoIdInfo.UpdateGuardInterval(string.Empty);
            // All four groups are cleared, but their hidden flags are left as the last OFDM read
            // set them.
            wlanOfdmAutoIdInfo.Clear();
            wlanOfdmAutoIdInfoUserFields.Clear();
            wlanOfdmAutoIdStandardCommonFields.Clear();
            wlanOfdmAutoIdStandardUserFields.Clear();
        }

        /// <summary>
        /// Read the 20MHz OFDM standard settings from the phone,
        /// and populate the 20MHz OFDM Common Standard in the segment
        /// </summary>
        private void ReadOfdm20MHzStandardOverrideSettings()
        {
            // Remove old handlers to the ofdm20MHzCommonStandardOverride
            if (this.WlanOfdm20MHzStandardOverride != null)
            {
                // The old handler is removed first. Without this, replacing the object would leave
                // the previous instance still raising change notices into this segment.
                this.WlanOfdm20MHzStandardOverride.PropertyChanged -= new PropertyChangedEventHandler(this.WlanOfdm20MHzStandardOverridePropertyChangedHandler);
            }

            // Assigning through the property sets the changed flag and raises PropertyChanged
            // whenever the new object differs from the old one.
            this.WlanOfdm20MHzStandardOverride = this.Mt8870xSrw.Config.SRWireless.Segment.AutoId.Ofdm20MHzBWOverride;

            // Setup handlers to track child property changes for this object
            this.WlanOfdm20MHzStandardOverride.PropertyChanged += new PropertyChangedEventHandler(this.WlanOfdm20MHzStandardOverridePropertyChangedHandler);
            // Reset after the read, because the value now matches the instrument. Without this,
            // the next ApplySettings would write it straight back.
            this.wlanOfdm20MHzStandardOverrideChanged = false;
        }

        /// <summary>
        /// Changed event handler for the 20MHz OFDM standard override. Marks the override as changed
        /// and notifies the UI.
        /// </summary>
        /// <param name="sender"> sender object, in this case is the this.WlanOfdm20MHzStandardOverride.</param>
        /// <param name="e">Properychanged on overrride object.</param>
        private void WlanOfdm20MHzStandardOverridePropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // Any edit to a member of the override marks it for writing on the next ApplySettings.
            // It also re-raises the change under the segment's own property name so bound views
            // refresh.
            this.wlanOfdm20MHzStandardOverrideChanged = true;
            // The handler only sets the flag, so several edits in a row still lead to a single
            // write on the next ApplySettings.
            this.OnPropertyChanged(() => this.WlanOfdm20MHzStandardOverride);
        }

        /// <summary>
        /// Replaces the "Invalid" and "nan" values with "---".
        /// </summary>
        /// <param name="val">The value read from the instrument.</param>
        private string ChangeInvalidnan(string val)
        {
            // Only the exact, case-sensitive strings "Invalid" and "nan" are replaced; everything
            // else, including null, passes through unchanged. For example "nan" becomes "---",
            // while "NaN" stays "NaN".
            string ret = val;
            // Example: "Invalid" becomes "---", while "invalid" and " nan" pass through unchanged.
            if (val == "Invalid" || val == "nan")
            {
                ret = "---";
            }

            return ret;
        }

        #endregion Private Methods
    }
}
