/*
 * Turns the WLAN OFDM auto-identify result fetched from the instrument into two things: display
 * strings and typed settings for the per-standard configuration interfaces the segment implements.
 * ReadAutoIdentifySettings fetches segment or packet information and resolves the standard. It
 * writes each detected string through a setter that also updates a matching _IsHidden_ flag and
 * raises a change notification, then updates the shared info objects and the modulation scheme.
 * Most typed getters translate the stored raw strings into enums and throw when the resolved
 * standard is not theirs. Separately, ReadSettings loads the 20 MHz standard override object, and
 * a handler plus a changed flag track edits to it. ApplySettings writes it back only when it
 * changed or an update is forced.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using RendalorSRW = Rendalor.SELNOVAN.SRWireless.Common;
using System.Threading;
using System.Globalization;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// Function/Segment definition that handles remote control the Rendalor SRWireless instrument.
    /// </summary>
    [SegmentTypeInfo("WLAN SISO Auto-ID OFDM 320MHz", WirelessStandard.WLan_Ofdm_Auto_320MHz)]
    public class WlanOfdmAutoIdentify320MHzSegment : Wlan80211xSegment, IWlanOfdmConfig, IWlan80211nConfig, IWlan80211acConfig, IWlan80211axConfig,IWlan80211beConfig,IWlan80211pConfig
    {
        /// <summary>
        /// Detected standard after any 11p-to-11a substitution. Every 11n, 11ac, 11ax and 11be
        /// typed getter compares against this field, so it decides which of those getters return a
        /// value and which throw.
        /// </summary>
        private RendalorSRW.WirelessStandard autoIdWirelessStandard;
        /// <summary>
        /// Rate text as received after ChangeInvalidnan, without a unit. ofdmDataRate switches on
        /// this raw text, while DataRate, and therefore PDataRate, see it with " Mbps" appended.
        /// That is why the two switches use differently formatted case labels, for example "6.0" in
        /// one and "6.0 Mbps" in the other.
        /// </summary>
        private string dataRate = string.Empty;
        /// <summary>
        /// MCS text as received. The MCS getters match it exactly, with no case folding or
        /// trimming, so "07" or " 7" would match none of their cases and throw.
        /// </summary>
        private string mcsIndex = string.Empty;
        /// <summary>
        /// PPDU type text as received. The typed PPDU-type getters upper-case it before matching,
        /// while the PpduType display getter compares it case-sensitively, so the two can treat the
        /// same text differently.
        /// </summary>
        private string ppduType = string.Empty;
        /// <summary>
        /// RU allocation labels for the 20, 40, 80 and 160 MHz widths, read by both the 11ax and
        /// the 11be RU getters. The 11ax lists start at RU0 and the 11be lists at RU1, so the same
        /// label can succeed for one standard and throw for the other.
        /// </summary>
        private string RUAllocation20 = string.Empty;
        private string RUAllocation40 = string.Empty;
        private string RUAllocation80 = string.Empty;
        private string RUAllocation160 = string.Empty;
        /// <summary>
        /// Lower or upper side label shared by axRUAllocationSide and beRUAllocationSide, matched
        /// upper-cased by both.
        /// </summary>
        private string RUAllocationSide = string.Empty;
        /// <summary>
        /// PPDU format text as received. Besides feeding the three format getters, this value is
        /// what most typed getters insert into the message of the exception thrown from their
        /// default case.
        /// </summary>
        private string ppduFormat = string.Empty;
        /// <summary>
        /// Field counts are copied straight from the instrument in ReadAutoIdentifySettings without
        /// the "Invalid"/"nan" substitution, or emptied when no MU user fields apply.
        /// </summary>
        private string numberOfCommonFields = string.Empty;
        private string numberOfUserFields = string.Empty;
        /// <summary>
        /// LTF size multiplier text. axLtfSize and beLtfSize read it through the LtfSize property,
        /// which returns it unchanged.
        /// </summary>
        private string ltfSize = string.Empty;
        /// <summary>
        /// EVM limits mode text, matched upper-cased as LESS or LARGER by axEvmLimitsMode and
        /// beEvmLimitsMode and quoted unchanged in their exception messages.
        /// </summary>
        private string evmLimitsMode = string.Empty;
        /// <summary>
        /// Guard interval text as received. It is title-cased for display but upper-cased for the
        /// typed getters, and it is emptied for 11a, 11g and 11p results, where the info object
        /// carries the value instead.
        /// </summary>
        private string guardInterval = string.Empty;
        /// <summary>
        /// Bandwidth number without a unit. Both Bandwidth and PBandwidth see it with " MHz"
        /// appended.
        /// </summary>
        private string bandwidth = string.Empty;

        /// <summary>
        /// Override object for the 20 MHz auto-ID standard. It stays null until ReadSettings loads
        /// it from the instrument configuration or a forced ApplySettings creates a default one.
        /// </summary>
        private RendalorSRW.AutoIdOfdm20MHzStandardOverride wlanOfdm20MHzStandardOverride;
        /// <summary>
        /// True when the override must be written back on the next ApplySettings. The property
        /// setter and the change handler set it. ReadOfdm20MHzStandardOverrideSettings and
        /// ApplySettings clear it.
        /// </summary>
        private bool wlanOfdm20MHzStandardOverrideChanged;

        /// <summary>
        /// Every _IsHidden_ backing flag starts true, so before the first auto-identify read all
        /// detected values are hidden. Their getters already return text at that point, such as "
        /// MHz" or " Mbps".
        /// </summary>
        private bool dataRateIsHidden = true;
        private bool mcsIndexIsHidden = true;
        private bool ppduTypeIsHidden = true;
        private bool numberOfCommonFieldsIsHidden = true;
        private bool numberOfUserFieldsIsHidden = true;
        /// <summary>
        /// Read only by axPpduTypeNormalIsHidden and bePpduTypeNormalIsHidden, which combine it
        /// with the detected standard.
        /// </summary>
        private bool ppduTypeNormalIsHidden = true;
        private bool ppduFormatIsHidden = true;
        private bool ltfSizeIsHidden = true;
        private bool guardIntervalIsHidden = true;
        private bool bandwidthIsHidden = true;
        /// <summary>
        /// Visibility of the three MU panels. ReadAutoIdentifySettings sets all three together, and
        /// only when the device version check passes. SetDefaultSettings clears the panels'
        /// contents but leaves these flags as they were.
        /// </summary>
        private bool autoIdInformationUserFieldsIsHidden = true;
        private bool autoIdStandardCommonFieldsIsHidden = true;
        private bool autoIdStandardUserFieldsIsHidden = true;

        /// <summary>
        /// The four info objects are created once per segment and never replaced. The public
        /// getters hand out these same instances, and the read paths only call methods on them, so
        /// any holder of a reference sees later results.
        /// </summary>
        private WlanOfdmAutoIdStandardCommonFields wlanOfdmAutoIdStandardCommonFields = new WlanOfdmAutoIdStandardCommonFields();
        private WlanOfdmAutoIdStandardUserFields wlanOfdmAutoIdStandardUserFields = new WlanOfdmAutoIdStandardUserFields();
        private WlanOfdmAutoIdInfo wlanOfdmAutoIdInfo = new WlanOfdmAutoIdInfo();
        private WlanOfdmAutoIdInfoUserFields wlanOfdmAutoIdInfoUserFields = new WlanOfdmAutoIdInfoUserFields();
        /// <summary>
        /// This captures the culture of the thread that builds the segment. Later title-casing uses
        /// that culture even if the current culture changes afterwards.
        /// </summary>
        private CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;
        /// <summary>
        /// Taken from cultureInfo in each constructor body, after the field initializers have run.
        /// GuardInterval and the two field-count getters use it for title-casing.
        /// </summary>
        private TextInfo textInfo;
        /// <summary>
        /// Set at the end of the first Dispose call so that later calls skip the cleanup.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="WlanOfdmAutoIdentify320MHzSegment"/> class.
        /// </summary>
        public WlanOfdmAutoIdentify320MHzSegment()
        {
            // XmlSerializer needs a parameterless constructor. This one registers no measurements
            // and only prepares the text casing.
            this.textInfo = this.cultureInfo.TextInfo;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WlanOfdmAutoIdentify320MHzSegment"/> class.
        /// </summary>        
        /// <param name="mt8870xSrw">The pointer to the Mt8870x Srw object.</param>
        /// <param name="mt8870xOptions">The Mt8870x options.</param>
        /// <param name="container">The parent container.</param>
        public WlanOfdmAutoIdentify320MHzSegment(Mt8870xSrw mt8870xSrw,
                                        Mt8870xOptions mt8870xOptions,
                                        ISegmentContainer container) : base(mt8870xSrw, mt8870xOptions, container)
        {
            // Every transmit measurement the segment can offer is registered here, each bound to
            // the same instrument object and to this segment.
            this.AddMeasurement(new WlanTransmitPowerMeasurement(mt8870xSrw, this));
            // Each call creates a new measurement object bound to this segment. None of them is
            // shared with another segment.
            this.AddMeasurement(new WlanPowerProfileGraphicalMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanCcdfMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanOfdmAutoIdEvmMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanOfdmAutoIdAdvancedEvmMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanSpectrumNumericMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanSpectrumGraphicalMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanOfdmEvmConstellationMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanOfdmFrequencyErrorVsTimeMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanOfdmPhaseErrorVsSymbolMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanOfdmEvmVsRUMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanOfdmPowerVsRUMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanOfdmIqAmplitudeImbalanceVsRUMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanOfdmIqPhaseImbalanceVsRUMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanOfdmEvmVsRUVsSymbolMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanOfdmDisplayResultVsRUMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanOfdmIqConstellationVsRUMeasurement(mt8870xSrw, this));
            // Set after the measurements are registered, as in the parameterless constructor.
            // Until this line runs, the title-case getters have no TextInfo to use.
            this.textInfo = this.cultureInfo.TextInfo;
        }

        /// <summary>
        /// This reports the detected standard, so it stays at the enum default until the first
        /// auto-identify read has run.
        /// </summary>
        [DoNotDisplay]
        public override WirelessStandard CurrentStandard
        {
            // Before any read this is the enum's default value. After a non-OFDM detection it
            // holds that standard, set by SetDefaultSettings. After an 11p detection with the 11p
            // option off, it reports WLan_A.
            get
            {
                // The per-standard interfaces this class implements depend on this value. Each
                // standard-specific getter throws when it does not match.
                return this.AutoIdWirelessStandard;
            }
        }

        /// <summary>
        /// XmlIgnore keeps the detected standard out of the saved segment. It is rebuilt from the
        /// instrument on each auto-identify read.
        /// </summary>
        [ReNaming(DisplayedText = "Auto-ID Standard")]
        [XmlIgnore]
        public RendalorSRW.WirelessStandard AutoIdWirelessStandard
        {
            get
            {
                return this.autoIdWirelessStandard;
            }

            // The setter is private, so the standard changes only through ReadAutoIdentifySettings
            // and SetDefaultSettings. A change notification is raised only when the value actually
            // differs.
            private set
            {
                if (this.autoIdWirelessStandard != value)
                {
                    this.autoIdWirelessStandard = value;
                    this.OnPropertyChanged(() => this.AutoIdWirelessStandard);
                }
            }
        }

        /// <summary>
        /// XmlIgnore: the bandwidth is detected, not configured, so it is not saved with the
        /// segment and starts empty after loading.
        /// </summary>
        [ReNaming(DisplayedText = "Bandwidth")]
        [XmlIgnore]
        public string Bandwidth
        {
            get
            {
                // An empty field still formats as " MHz". Visibility is governed by
                // Bandwidth_IsHidden_, not by this text.
                return string.Format("{0} MHz", this.bandwidth);
            }

            // Example: "20" makes the flag false, stores "20", and the getter shows "20 MHz".
            // "---" also shows, and "" hides the row. A null value is treated as non-empty, so it
            // makes the row visible and the getter shows " MHz".
            private set
            {
                // Visibility is updated before the value comparison, so the hidden flag stays
                // correct even when the same value is assigned again. An empty string hides the
                // field and any other text shows it.
                if (value == string.Empty)
                {
                    // An empty value hides the row even when the stored value is already empty,
                    // because this runs before the comparison below.
                    this.Bandwidth_IsHidden_ = true;
                }
                else
                {
                    this.Bandwidth_IsHidden_ = false;
                }

                // The comparison is ordinal, so "20" and "20 " count as different values and each
                // raises a notification.
                if (this.bandwidth != value)
                {
                    this.bandwidth = value;
                    this.OnPropertyChanged(() => this.Bandwidth);
                }
            }
        }

        /// <summary>
        /// Backing visibility flag for Bandwidth. The setter is private, so only the Bandwidth
        /// setter changes it.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public bool Bandwidth_IsHidden_
        {
            get
            {
                return this.bandwidthIsHidden;
            }

            private set
            {
                // Notifies only when the flag flips, so refreshing a packet with the same
                // bandwidth raises no visibility event.
                if (value != this.bandwidthIsHidden)
                {
                    this.bandwidthIsHidden = value;
                    this.OnPropertyChanged(() => this.Bandwidth_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Detected data rate. XmlIgnore keeps it out of the saved segment.
        /// </summary>
        [ReNaming(DisplayedText = "Data Rate")]
        [XmlIgnore]
        public string DataRate
        {
            get
            {
                // This has the same suffix rule as Bandwidth: an empty rate gives " Mbps", and
                // PDataRate compares against this suffixed text.
                return string.Format("{0} Mbps", this.dataRate);
            }

            // Same empty-hides rule as Bandwidth. ReadAutoIdentifySettings passes the rate through
            // ChangeInvalidnan first, and SetDefaultSettings passes the empty string to hide it.
            private set
            {
                if (value == string.Empty)
                {
                    this.DataRate_IsHidden_ = true;
                }
                else
                {
                    this.DataRate_IsHidden_ = false;
                }

                if (this.dataRate != value)
                {
                    this.dataRate = value;
                    this.OnPropertyChanged(() => this.DataRate);
                }
            }
        }

        /// <summary>
        /// Visibility flag for DataRate. It is private, so only the DataRate setter changes it.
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
                // A change event is raised only on a real transition, for example from hidden to
                // visible on the first OFDM read.
                if (value != this.dataRateIsHidden)
                {
                    this.dataRateIsHidden = value;
                    this.OnPropertyChanged(() => this.DataRate_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Detected guard interval shown on the segment. For 11a, 11g and 11p it is kept empty, and
        /// the info object shows the value instead.
        /// </summary>
        [XmlIgnore]
        [ReNaming(DisplayedText = "Guard Interval")]
        public string GuardInterval
        {
            // TextInfo.ToTitleCase leaves words that are entirely upper case unchanged, treating
            // them as acronyms, so the text is lowered first. Without ToLower, an upper-case value
            // would be shown as received.
            get
            {
                // The text is lowercased and then title-cased with the culture captured when the
                // segment was built. For example, "SHORT" is shown as "Short". The switches below
                // read the raw field, not this text.
                return this.textInfo.ToTitleCase(this.guardInterval.ToLower());
            }

            // ReadAutoIdentifySettings writes either the dash-substituted interval or the empty
            // string here, depending on the standard. This setter therefore also decides whether
            // the segment row or the info object shows the interval.
            private set
            {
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
                    this.guardInterval = value;
                    this.OnPropertyChanged(() => this.GuardInterval);
                }
            }
        }

        /// <summary>
        /// Visibility flag for GuardInterval. It is true for 11a, 11g and 11p results and after a
        /// non-OFDM detection.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public bool GuardInterval_IsHidden_
        {
            get
            {
                return this.guardIntervalIsHidden;
            }

            private set
            {
                // The flag notifies separately from the value, so a view can react to the row
                // appearing even when the text is unchanged.
                if (value != this.guardIntervalIsHidden)
                {
                    this.guardIntervalIsHidden = value;
                    this.OnPropertyChanged(() => this.GuardInterval_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Detected PPDU format, stored and shown as received with no case change, unlike
        /// GuardInterval.
        /// </summary>
        [XmlIgnore]
        [ReNaming(DisplayedText = "PPDU Format")]
        public string PpduFormat
        {
            get
            {
                return ppduFormat;
            }

            // Example: "MU" shows the row, and an empty string from SetDefaultSettings hides it.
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
                    this.ppduFormat = value;
                    this.OnPropertyChanged(() => this.PpduFormat);
                }
            }
        }

        /// <summary>
        /// Visibility flag for PpduFormat. It is private, so only the PpduFormat setter changes it.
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
                    this.OnPropertyChanged(() => this.PpduFormat_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Only the display text is rewritten. The field keeps "VHT80_80", and acPpduType matches
        /// on that raw text.
        /// </summary>
        [XmlIgnore]
        [ReNaming(DisplayedText = "PPDU Type")]
        public string PpduType
        {
            // The comparison is exact and case-sensitive, so only "VHT80_80" is rewritten. Any
            // other value, including "---", is shown unchanged.
            get
            {
                if (this.ppduType == "VHT80_80")
                {
                    return "VHT80+80";
                }
                else
                {
                    return this.ppduType;
                }
            }

            // Same empty-hides rule as the other detected fields. The stored value, not the
            // rewritten display text, is compared and kept.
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
                    this.ppduType = value;
                    this.OnPropertyChanged(() => this.PpduType);
                }
            }
        }

        /// <summary>
        /// Visibility flag for PpduType, driven only by the PpduType setter.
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
                    this.OnPropertyChanged(() => this.PpduType_IsHidden_);
                }
            }
        }

        /// <summary>
        /// This setter is public, unlike the other detected fields, and has no XmlIgnore. The same
        /// empty-hides rule applies.
        /// </summary>
        [ReNaming(DisplayedText = "# Common fields")]
        public string NumberOfCommonFields
        {
            // Title-cased with the captured culture after lowering, like GuardInterval. A numeric
            // count such as "4" is returned unchanged.
            get
            {
                return this.textInfo.ToTitleCase(this.numberOfCommonFields.ToLower());
            }

            // Because the property is public and read-write without XmlIgnore, XmlSerializer
            // writes its title-cased text and sets it again on load. That also recomputes its
            // hidden flag through this setter. Example: "2" shows the count, and an empty string
            // hides it.
            set
            {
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
                    this.numberOfCommonFields = value;
                    this.OnPropertyChanged(() => this.NumberOfCommonFields);
                }
            }
        }

        /// <summary>
        /// Public setter, so code outside the class can hide or show the count independently of its
        /// text. The NumberOfCommonFields setter overwrites the flag on its next assignment.
        /// </summary>
        [DoNotDisplay]
        public bool NumberOfCommonFields_IsHidden_
        {
            get
            {
                return this.numberOfCommonFieldsIsHidden;
            }

            set
            {
                // Notifies only on a real change of visibility.
                if (value != this.numberOfCommonFieldsIsHidden)
                {
                    this.numberOfCommonFieldsIsHidden = value;
                    this.OnPropertyChanged(() => this.NumberOfCommonFields_IsHidden_);
                }
            }
        }

        /// <summary>
        /// This behaves like NumberOfCommonFields: a public setter, shown in title case, and hidden
        /// when empty.
        /// </summary>
        [ReNaming(DisplayedText = "# User fields")]
        public string NumberOfUserFields
        {
            // Title-cased like the common-field count. A count text of "nan" would therefore
            // display as "Nan", because this value does not go through ChangeInvalidnan.
            get
            {
                return this.textInfo.ToTitleCase(this.numberOfUserFields.ToLower());
            }

            // Written by ReadAutoIdentifySettings for MU results and emptied for every other OFDM
            // result when the version check passes. Like the common-field count, it is public and
            // serialized.
            set
            {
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
                    this.OnPropertyChanged(() => this.NumberOfUserFields);
                }
            }
        }

        /// <summary>
        /// Public visibility flag for the user-field count. Its own setter overwrites it whenever
        /// the count is assigned.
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
                if (value != this.numberOfUserFieldsIsHidden)
                {
                    this.numberOfUserFieldsIsHidden = value;
                    this.OnPropertyChanged(() => this.NumberOfUserFields_IsHidden_);
                }
            }
        }

        /// <summary>
        /// LTF size multiplier. XmlIgnore applies, and only the private setter can change it.
        /// </summary>
        [XmlIgnore]
        [ReNaming(DisplayedText = "LTF Size")]
        public string LtfSize
        {
            // Returned raw. axLtfSize and beLtfSize read this getter and upper-case the result.
            get
            {
                return this.ltfSize;
            }

            // Same empty-hides rule as the other detected fields.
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
                    this.OnPropertyChanged(() => this.LtfSize);
                }
            }
        }

        /// <summary>
        /// Visibility flag for LtfSize. It is private, so only the LtfSize setter changes it.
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
                    this.OnPropertyChanged(() => this.LtfSize_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Detected MCS index text. XmlIgnore keeps it out of the saved segment.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        [XmlIgnore]
        public string McsIndex
        {
            get
            {
                // Returned raw, so nMcsIndex, which switches on this property, sees the same text
                // as the 11ac, 11ax and 11be getters that read the field.
                return this.mcsIndex;
            }

            // Example: "7" shows the row, "Invalid" arrives as "---" and also shows, and "" hides
            // it.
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

                if (this.mcsIndex != value)
                {
                    this.mcsIndex = value;
                    this.OnPropertyChanged(() => this.McsIndex);
                }
            }
        }

        /// <summary>
        /// Visibility flag for McsIndex, driven only by the McsIndex setter.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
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
                    this.OnPropertyChanged(() => this.McsIndex_IsHidden_);
                }
            }
        }

        /// <summary>
        /// This compares the raw field without the " Mbps" suffix, so "6.0" gives Rate_6M. It gives
        /// Rate_54M when the standard is not 11a or 11j, and also for any rate text not listed,
        /// including "---".
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.WlanOfdmDataRate ofdmDataRate
        {
            // The switch runs only when the detected standard is WLan_A or WLan_G. For every other
            // standard, including 11n, the result is FiftyFourMbps whatever the rate text.
            get
            {
                // FiftyFourMbps is the fallback both for other standards and for rate text with no
                // matching case. A "---" rate and a real 54 Mbps rate therefore give the same
                // value.
                RendalorSRW.WlanOfdmDataRate rate = RendalorSRW.WlanOfdmDataRate.FiftyFourMbps;

                if (this.AutoIdWirelessStandard == WirelessStandard.WLan_A ||
                    this.AutoIdWirelessStandard == WirelessStandard.WLan_G)
                {
                    // Matching needs exactly one decimal place: "6.0" gives SixMbps, but "6" or
                    // "6.00" falls through to the default.
                    switch (this.dataRate)
                    {
                        case "6.0":
                            rate = RendalorSRW.WlanOfdmDataRate.SixMbps;
                            break;
                        case "9.0":
                            rate = RendalorSRW.WlanOfdmDataRate.NineMbps;
                            break;
                        case "12.0":
                            rate = RendalorSRW.WlanOfdmDataRate.TwelveMbps;
                            break;
                        case "18.0":
                            rate = RendalorSRW.WlanOfdmDataRate.EighteenMbps;
                            break;
                        case "24.0":
                            rate = RendalorSRW.WlanOfdmDataRate.TwentyFourMbps;
                            break;
                        case "36.0":
                            rate = RendalorSRW.WlanOfdmDataRate.ThirtySixMbps;
                            break;
                        case "48.0":
                            rate = RendalorSRW.WlanOfdmDataRate.FortyEightMbps;
                            break;
                        case "54.0":
                            rate = RendalorSRW.WlanOfdmDataRate.FiftyFourMbps;
                            break;
                        default:
                            break;
                    }
                }

                return rate;
            }
        }

        /// <summary>
        /// This throws InvalidOperationException unless the detected standard is 11n. Callers must
        /// read it only after detection reports 11n.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211nMcsIndex nMcsIndex
        {
            // Maps the stored MCS text for 11n only, so it depends on ReadAutoIdentifySettings
            // having stored an 11n result.
            get
            {
                RendalorSRW.Wlan80211nMcsIndex mcsIndex;
                // Reads the field directly for the standard check, while the switch below uses the
                // McsIndex property. Both return the same stored text.
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_N)
                {
                    // The 11n indices 0 to 31 fold onto the eight per-stream values by taking the
                    // index modulo 8. For example, "19" gives 19 mod 8 = 3, which is MCS3, and
                    // "27" also gives MCS3. Index 32 has its own value, and any other text throws.
                    switch (this.McsIndex)
                    {
                        case "0":
                        case "8":
                        case "16":
                        case "24":
                            mcsIndex = RendalorSRW.Wlan80211nMcsIndex.Mcs0;
                            break;
                        case "1":
                        case "9":
                        case "17":
                        case "25":
                            mcsIndex = RendalorSRW.Wlan80211nMcsIndex.Mcs1;
                            break;
                        case "2":
                        case "10":
                        case "18":
                        case "26":
                            mcsIndex = RendalorSRW.Wlan80211nMcsIndex.Mcs2;
                            break;
                        case "3":
                        case "11":
                        case "19":
                        case "27":
                            mcsIndex = RendalorSRW.Wlan80211nMcsIndex.Mcs3;
                            break;
                        case "4":
                        case "12":
                        case "20":
                        case "28":
                            mcsIndex = RendalorSRW.Wlan80211nMcsIndex.Mcs4;
                            break;
                        case "5":
                        case "13":
                        case "21":
                        case "29":
                            mcsIndex = RendalorSRW.Wlan80211nMcsIndex.Mcs5;
                            break;
                        case "6":
                        case "14":
                        case "22":
                        case "30":
                            mcsIndex = RendalorSRW.Wlan80211nMcsIndex.Mcs6;
                            break;
                        case "7":
                        case "15":
                        case "23":
                        case "31":
                            mcsIndex = RendalorSRW.Wlan80211nMcsIndex.Mcs7;
                            break;
                        case "32":
                            mcsIndex = RendalorSRW.Wlan80211nMcsIndex.Mcs32;
                            break;
                        default:
                            // Any text outside "0" to "32", including "---" and the empty string,
                            // lands here.
                            throw new InvalidOperationException(string.Format("Invalid MCS index for 80211n: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    // The message names the standard through the enum's ToString, so it shows the
                    // member name that was detected.
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211n function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return mcsIndex;
            }
        }

        /// <summary>
        /// This accepts "long" or "short" in any case because of ToUpper. It throws for other text
        /// or for a standard other than 11n.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211nGuardInterval nGuardInterval
        {
            // Converts the stored guard interval to the 11n enum. It is only meaningful after an
            // 11n detection, because for 11a, 11g and 11p the field is kept empty.
            get
            {
                RendalorSRW.Wlan80211nGuardInterval guardInterval;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_N)
                {
                    // ToUpper uses the current thread culture, not the culture captured in
                    // cultureInfo, so the display text and this match can be cased under different
                    // cultures.
                    switch (this.guardInterval.ToUpper())
                    {
                        case "LONG":
                            guardInterval = RendalorSRW.Wlan80211nGuardInterval.Long;
                            break;
                        case "SHORT":
                            guardInterval = RendalorSRW.Wlan80211nGuardInterval.Short;
                            break;
                        default:
                            // "---" from an "Invalid" or "nan" reading and an empty interval both
                            // throw here.
                            throw new InvalidOperationException(string.Format("Invalid guard interval for 80211n: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211n function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return guardInterval;
            }
        }

        /// <summary>
        /// This accepts only the M20 and M40 variants listed. The 40 MHz upper, lower and duplicate
        /// types each map to their own value.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211nPpduType nPpduType
        {
            // Converts the stored PPDU type to the 11n enum and throws for any other standard.
            get
            {
                RendalorSRW.Wlan80211nPpduType ppduType;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_N)
                {
                    // Upper-casing lets "m40Upper" and "M40UPPER" match the same case. The 40 MHz
                    // variants are matched as whole words, so "M40 UPPER" with a space throws.
                    switch (this.ppduType.ToUpper())
                    {
                        case "M20":
                            ppduType = RendalorSRW.Wlan80211nPpduType.Ppdu20MHz;
                            break;
                        case "M40":
                            ppduType = RendalorSRW.Wlan80211nPpduType.Ppdu40MHz;
                            break;
                        case "M40UPPER":
                            ppduType = RendalorSRW.Wlan80211nPpduType.Ppdu40MHzUpper;
                            break;
                        case "M40LOWER":
                            ppduType = RendalorSRW.Wlan80211nPpduType.Ppdu40MHzLower;
                            break;
                        case "M40DUP":
                            ppduType = RendalorSRW.Wlan80211nPpduType.Ppdu40MHzDuplex;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU type for 80211n: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211n function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return ppduType;
            }
        }

        /// <summary>
        /// This accepts "mixed" or "greenfield" in any case and throws otherwise.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211nPpduFormat nPpduFormat
        {
            // Converts the stored PPDU format to the 11n enum.
            get
            {
                RendalorSRW.Wlan80211nPpduFormat ppduFormat;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_N)
                {
                    // Example: "Mixed" becomes "MIXED" and gives HtMixed, while "Green field" with
                    // a space throws.
                    switch (this.ppduFormat.ToUpper())
                    {
                        case "MIXED":
                            ppduFormat = RendalorSRW.Wlan80211nPpduFormat.HtMixed;
                            break;
                        case "GREENFIELD":
                            ppduFormat = RendalorSRW.Wlan80211nPpduFormat.HtGreenfield;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU Format for 80211n: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211n function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return ppduFormat;
            }
        }

        /// <summary>
        /// This throws unless the standard is 11ac. It accepts "0" to "11" and no other value.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211acMcsIndex acMcsIndex
        {
            // Maps the stored MCS text for 11ac only.
            get
            {
                RendalorSRW.Wlan80211acMcsIndex mcsIndex;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AC)
                {
                    // No ToUpper is applied, since the strings are digits only. "12" falls to the
                    // default and throws.
                    switch (this.mcsIndex)
                    {
                        case "0":
                            mcsIndex = RendalorSRW.Wlan80211acMcsIndex.Mcs0;
                            break;
                        case "1":
                            mcsIndex = RendalorSRW.Wlan80211acMcsIndex.Mcs1;
                            break;
                        case "2":
                            mcsIndex = RendalorSRW.Wlan80211acMcsIndex.Mcs2;
                            break;
                        case "3":
                            mcsIndex = RendalorSRW.Wlan80211acMcsIndex.Mcs3;
                            break;
                        case "4":
                            mcsIndex = RendalorSRW.Wlan80211acMcsIndex.Mcs4;
                            break;
                        case "5":
                            mcsIndex = RendalorSRW.Wlan80211acMcsIndex.Mcs5;
                            break;
                        case "6":
                            mcsIndex = RendalorSRW.Wlan80211acMcsIndex.Mcs6;
                            break;
                        case "7":
                            mcsIndex = RendalorSRW.Wlan80211acMcsIndex.Mcs7;
                            break;
                        case "8":
                            mcsIndex = RendalorSRW.Wlan80211acMcsIndex.Mcs8;
                            break;
                        // The 11ac indices 10 and 11 have no value of their own here and are
                        // reported as MCS9.
                        case "9":
                        case "10":
                        case "11":
                            mcsIndex = RendalorSRW.Wlan80211acMcsIndex.Mcs9;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid MCS index for 80211ac: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ac function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return mcsIndex;
            }
        }

        /// <summary>
        /// This matches "long" or "short" regardless of case and throws for any other standard or
        /// text.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211acGuardInterval acGuardInterval
        {
            // Converts the stored guard interval to the 11ac enum.
            get
            {
                RendalorSRW.Wlan80211acGuardInterval guardInterval;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AC)
                {
                    // Matches the same LONG and SHORT words as nGuardInterval but returns the 11ac
                    // enum.
                    switch (this.guardInterval.ToUpper())
                    {
                        case "LONG":
                            guardInterval = RendalorSRW.Wlan80211acGuardInterval.Long;
                            break;
                        case "SHORT":
                            guardInterval = RendalorSRW.Wlan80211acGuardInterval.Short;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid guard interval for 80211ac: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ac function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return guardInterval;
            }
        }

        /// <summary>
        /// Both 0.8 and 1.6 map to Short and only 3.2 maps to Long. ToUpper has no effect on these
        /// numeric strings. Any other text, including "---", throws.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211axGuardInterval axGuardInterval
        {
            // Converts the stored guard interval to the 11ax enum.
            get
            {
                RendalorSRW.Wlan80211axGuardInterval guardInterval;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // The 11ax guard interval arrives as a duration string such as "1.6" rather
                    // than a word, so the LONG and SHORT cases used for 11n and 11ac do not apply.
                    switch (this.guardInterval.ToUpper())
                    {
                        case "0.8":
                            guardInterval = RendalorSRW.Wlan80211axGuardInterval.Gi16us;
                            break;
                        case "1.6":
                            guardInterval = RendalorSRW.Wlan80211axGuardInterval.Gi16us;
                            break;
                        case "3.2":
                            guardInterval = RendalorSRW.Wlan80211axGuardInterval.Gi32us;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid guard interval for 80211ax: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return guardInterval;
            }
        }

        /// <summary>
        /// This accepts only "0" to "13". There is no folding as there is for 11n, and "---"
        /// throws.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211axMcsIndex axMcsIndex
        {
            // Maps the stored MCS text for 11ax only.
            get
            {
                RendalorSRW.Wlan80211axMcsIndex mcsIndex;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // Example: "11" gives Mcs11 here, while the 11ac getter turns "11" into Mcs9
                    // and the 11n getter folds it to Mcs3.
                    switch (this.mcsIndex)
                    {
                        case "0":
                            mcsIndex = RendalorSRW.Wlan80211axMcsIndex.Mcs0;
                            break;
                        case "1":
                            mcsIndex = RendalorSRW.Wlan80211axMcsIndex.Mcs1;
                            break;
                        case "2":
                            mcsIndex = RendalorSRW.Wlan80211axMcsIndex.Mcs2;
                            break;
                        case "3":
                            mcsIndex = RendalorSRW.Wlan80211axMcsIndex.Mcs3;
                            break;
                        case "4":
                            mcsIndex = RendalorSRW.Wlan80211axMcsIndex.Mcs4;
                            break;
                        case "5":
                            mcsIndex = RendalorSRW.Wlan80211axMcsIndex.Mcs5;
                            break;
                        case "6":
                            mcsIndex = RendalorSRW.Wlan80211axMcsIndex.Mcs6;
                            break;
                        case "7":
                            mcsIndex = RendalorSRW.Wlan80211axMcsIndex.Mcs7;
                            break;
                        case "8":
                            mcsIndex = RendalorSRW.Wlan80211axMcsIndex.Mcs8;
                            break;
                        case "9":
                            mcsIndex = RendalorSRW.Wlan80211axMcsIndex.Mcs9;
                            break;
                        case "10":
                            mcsIndex = RendalorSRW.Wlan80211axMcsIndex.Mcs10;
                            break;
                        case "11":
                            mcsIndex = RendalorSRW.Wlan80211axMcsIndex.Mcs11;
                            break;
                        case "12":
                            mcsIndex = RendalorSRW.Wlan80211axMcsIndex.Mcs12;
                            break;
                        case "13":
                            mcsIndex = RendalorSRW.Wlan80211axMcsIndex.Mcs13;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid MCS index for 80211ax: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    // Any non-11ax result, including an 11be one, throws here, so 11ax and 11be
                    // results are never interchangeable through these getters.
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return mcsIndex;
            }
        }

        /// <summary>
        /// This uses the same mapping as axGuardInterval: 0.8 and 1.6 give Short, 3.2 gives Long,
        /// and anything else throws.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211beGuardInterval beGuardInterval
        {
            // Converts the stored guard interval to the 11be enum.
            get
            {
                RendalorSRW.Wlan80211beGuardInterval guardInterval;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // Same duration strings as the 11ax getter, checked against WLan_BE instead of
                    // WLan_AX.
                    switch (this.guardInterval.ToUpper())
                    {
                        case "0.8":
                            guardInterval = RendalorSRW.Wlan80211beGuardInterval.Gi16us;
                            break;
                        case "1.6":
                            guardInterval = RendalorSRW.Wlan80211beGuardInterval.Gi16us;
                            break;
                        case "3.2":
                            guardInterval = RendalorSRW.Wlan80211beGuardInterval.Gi32us;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid guard interval for 80211be: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard.ToString()));
                }
                return guardInterval;
            }
        }

        /// <summary>
        /// This accepts only "0" to "13" and throws for any other text or when the standard is not
        /// 11be.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211beMcsIndex beMcsIndex
        {
            // Maps the stored MCS text for 11be only.
            get
            {
                RendalorSRW.Wlan80211beMcsIndex mcsIndex;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // Same "0" to "13" list as axMcsIndex, returning the 11be enum. Each text maps
                    // to the member with the same number.
                    switch (this.mcsIndex)
                    {
                        case "0":
                            mcsIndex = RendalorSRW.Wlan80211beMcsIndex.Mcs0;
                            break;
                        case "1":
                            mcsIndex = RendalorSRW.Wlan80211beMcsIndex.Mcs1;
                            break;
                        case "2":
                            mcsIndex = RendalorSRW.Wlan80211beMcsIndex.Mcs2;
                            break;
                        case "3":
                            mcsIndex = RendalorSRW.Wlan80211beMcsIndex.Mcs3;
                            break;
                        case "4":
                            mcsIndex = RendalorSRW.Wlan80211beMcsIndex.Mcs4;
                            break;
                        case "5":
                            mcsIndex = RendalorSRW.Wlan80211beMcsIndex.Mcs5;
                            break;
                        case "6":
                            mcsIndex = RendalorSRW.Wlan80211beMcsIndex.Mcs6;
                            break;
                        case "7":
                            mcsIndex = RendalorSRW.Wlan80211beMcsIndex.Mcs7;
                            break;
                        case "8":
                            mcsIndex = RendalorSRW.Wlan80211beMcsIndex.Mcs8;
                            break;
                        case "9":
                            mcsIndex = RendalorSRW.Wlan80211beMcsIndex.Mcs9;
                            break;
                        case "10":
                            mcsIndex = RendalorSRW.Wlan80211beMcsIndex.Mcs10;
                            break;
                        case "11":
                            mcsIndex = RendalorSRW.Wlan80211beMcsIndex.Mcs11;
                            break;
                        case "12":
                            mcsIndex = RendalorSRW.Wlan80211beMcsIndex.Mcs12;
                            break;
                        case "13":
                            mcsIndex = RendalorSRW.Wlan80211beMcsIndex.Mcs13;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid MCS index for 80211be: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return mcsIndex;
            }
        }

        /// <summary>
        /// "VHT80_80" is the raw text stored in the field. The PpduType getter shows it as
        /// "VHT80+80", while this switch reads the field and maps it to VHT80.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211acPpduType acPpduType
        {
            // Converts the stored PPDU type to the 11ac enum.
            get
            {
                RendalorSRW.Wlan80211acPpduType ppduType;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AC)
                {
                    // Because ToUpper runs first, "vht80_80" also matches here, whereas the
                    // display getter shows that lower-case text unchanged.
                    switch (this.ppduType.ToUpper())
                    {
                        case "VHT20":
                            ppduType = RendalorSRW.Wlan80211acPpduType.Ppdu20MHz;
                            break;
                        case "VHT40":
                            ppduType = RendalorSRW.Wlan80211acPpduType.Ppdu40MHz;
                            break;
                        case "VHT80":
                        case "VHT80_80":
                            ppduType = RendalorSRW.Wlan80211acPpduType.Ppdu80MHz;
                            break;
                        case "VHT160":
                            ppduType = RendalorSRW.Wlan80211acPpduType.Ppdu160MHz;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU type for 80211ac: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ac function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return ppduType;
            }
        }

        /// <summary>
        /// This accepts only HE20, HE40, HE80 and HE160, in any case, and throws otherwise.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211axPpduType axPpduType
        {
            // Converts the stored PPDU type to the 11ax enum.
            get
            {
                RendalorSRW.Wlan80211axPpduType ppduType;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // The HE labels go up to 160 MHz, so "HE320" or an EHT label throws here.
                    switch (this.ppduType.ToUpper())
                    {
                        case "HE20":
                            ppduType = RendalorSRW.Wlan80211axPpduType.Ppdu20MHz;
                            break;
                        case "HE40":
                            ppduType = RendalorSRW.Wlan80211axPpduType.Ppdu40MHz;
                            break;
                        case "HE80":
                            ppduType = RendalorSRW.Wlan80211axPpduType.Ppdu80MHz;
                            break;
                        case "HE160":
                            ppduType = RendalorSRW.Wlan80211axPpduType.Ppdu160MHz;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU Type for 80211ax: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return ppduType;
            }
        }

        /// <summary>
        /// This is true for every standard except 11ax. For 11ax it follows ppduTypeNormalIsHidden.
        /// </summary>
        [DoNotDisplay]
        public bool axPpduTypeNormalIsHidden
        {
            // Example: with WLan_BE detected this returns true regardless of the flag, and with
            // WLan_AX it returns the flag's value.
            get
            {
                return ((this.autoIdWirelessStandard != WirelessStandard.WLan_AX) || (this.ppduTypeNormalIsHidden));
            }
        }

        /// <summary>
        /// Only the RU labels listed are accepted, and the list has gaps. For example, "RU9" to
        /// "RU36" are absent, so such a label throws. The switch reads the raw RUAllocation20 field
        /// after ToUpper, so "ru5" is accepted.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211axRUAllocation20 axRUAllocation20
        {
            // Converts the stored 20 MHz RU label to the 11ax enum.
            get
            {
                RendalorSRW.Wlan80211axRUAllocation20 RU;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    switch (this.RUAllocation20.ToUpper())
                    {
                        case "RU0":
                            RU = RendalorSRW.Wlan80211axRUAllocation20.RUAllocation0;
                            break;
                        case "RU1":
                            RU = RendalorSRW.Wlan80211axRUAllocation20.RUAllocation1;
                            break;
                        case "RU2":
                            RU = RendalorSRW.Wlan80211axRUAllocation20.RUAllocation2;
                            break;
                        case "RU3":
                            RU = RendalorSRW.Wlan80211axRUAllocation20.RUAllocation3;
                            break;
                        case "RU4":
                            RU = RendalorSRW.Wlan80211axRUAllocation20.RUAllocation4;
                            break;
                        case "RU5":
                            RU = RendalorSRW.Wlan80211axRUAllocation20.RUAllocation5;
                            break;
                        case "RU6":
                            RU = RendalorSRW.Wlan80211axRUAllocation20.RUAllocation6;
                            break;
                        case "RU7":
                            RU = RendalorSRW.Wlan80211axRUAllocation20.RUAllocation7;
                            break;
                        case "RU8":
                            RU = RendalorSRW.Wlan80211axRUAllocation20.RUAllocation8;
                            break;
                        case "RU37":
                            RU = RendalorSRW.Wlan80211axRUAllocation20.RUAllocation37;
                            break;
                        case "RU38":
                            RU = RendalorSRW.Wlan80211axRUAllocation20.RUAllocation38;
                            break;
                        case "RU39":
                            RU = RendalorSRW.Wlan80211axRUAllocation20.RUAllocation39;
                            break;
                        case "RU40":
                            RU = RendalorSRW.Wlan80211axRUAllocation20.RUAllocation40;
                            break;
                        case "RU53":
                            RU = RendalorSRW.Wlan80211axRUAllocation20.RUAllocation53;
                            break;
                        case "RU54":
                            RU = RendalorSRW.Wlan80211axRUAllocation20.RUAllocation54;
                            break;
                        case "RU61":
                            RU = RendalorSRW.Wlan80211axRUAllocation20.RUAllocation61;
                            break;
                        default:
                            // The message quotes the stored label before upper-casing, so it shows
                            // the text exactly as received.
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211ax: {0}.", this.RUAllocation20));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return RU;
            }
        }

        /// <summary>
        /// The accepted labels are sparse: RU0 to RU17, RU37 to RU44, RU53 to RU56, RU61, RU62 and
        /// RU65. Anything else throws.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211axRUAllocation40 axRUAllocation40
        {
            // Converts the stored 40 MHz RU label to the 11ax enum.
            get
            {
                RendalorSRW.Wlan80211axRUAllocation40 RU;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // Example: "RU44" gives RUAllocation44, while "RU45" falls between the listed
                    // groups and throws.
                    switch (this.RUAllocation40.ToUpper())
                    {
                        case "RU0":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation0;
                            break;
                        case "RU1":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation1;
                            break;
                        case "RU2":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation2;
                            break;
                        case "RU3":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation3;
                            break;
                        case "RU4":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation4;
                            break;
                        case "RU5":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation5;
                            break;
                        case "RU6":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation6;
                            break;
                        case "RU7":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation7;
                            break;
                        case "RU8":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation8;
                            break;
                        case "RU9":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation9;
                            break;
                        case "RU10":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation10;
                            break;
                        case "RU11":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation11;
                            break;
                        case "RU12":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation12;
                            break;
                        case "RU13":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation13;
                            break;
                        case "RU14":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation14;
                            break;
                        case "RU15":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation15;
                            break;
                        case "RU16":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation16;
                            break;
                        case "RU17":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation17;
                            break;
                        case "RU37":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation37;
                            break;
                        case "RU38":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation38;
                            break;
                        case "RU39":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation39;
                            break;
                        case "RU40":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation40;
                            break;
                        case "RU41":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation41;
                            break;
                        case "RU42":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation42;
                            break;
                        case "RU43":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation43;
                            break;
                        case "RU44":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation44;
                            break;
                        case "RU53":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation53;
                            break;
                        case "RU54":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation54;
                            break;
                        case "RU55":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation55;
                            break;
                        case "RU56":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation56;
                            break;
                        case "RU61":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation61;
                            break;
                        case "RU62":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation62;
                            break;
                        case "RU65":
                            RU = RendalorSRW.Wlan80211axRUAllocation40.RUAllocation65;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211ax: {0}.", this.RUAllocation40));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return RU;
            }
        }

        /// <summary>
        /// This accepts every label from RU0 to RU67 and throws for any other.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211axRUAllocation80 axRUAllocation80
        {
            // Converts the stored 80 MHz RU label to the 11ax enum.
            get
            {
                RendalorSRW.Wlan80211axRUAllocation80 RU;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // Example: "RU67" is the last accepted label, and "RU68" throws here although
                    // the 160 MHz getter accepts it.
                    switch (this.RUAllocation80.ToUpper())
                    {
                        case "RU0":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation0;
                            break;
                        case "RU1":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation1;
                            break;
                        case "RU2":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation2;
                            break;
                        case "RU3":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation3;
                            break;
                        case "RU4":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation4;
                            break;
                        case "RU5":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation5;
                            break;
                        case "RU6":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation6;
                            break;
                        case "RU7":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation7;
                            break;
                        case "RU8":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation8;
                            break;
                        case "RU9":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation9;
                            break;
                        case "RU10":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation10;
                            break;
                        case "RU11":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation11;
                            break;
                        case "RU12":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation12;
                            break;
                        case "RU13":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation13;
                            break;
                        case "RU14":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation14;
                            break;
                        case "RU15":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation15;
                            break;
                        case "RU16":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation16;
                            break;
                        case "RU17":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation17;
                            break;
                        case "RU18":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation18;
                            break;
                        case "RU19":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation19;
                            break;
                        case "RU20":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation20;
                            break;
                        case "RU21":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation21;
                            break;
                        case "RU22":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation22;
                            break;
                        case "RU23":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation23;
                            break;
                        case "RU24":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation24;
                            break;
                        case "RU25":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation25;
                            break;
                        case "RU26":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation26;
                            break;
                        case "RU27":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation27;
                            break;
                        case "RU28":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation28;
                            break;
                        case "RU29":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation29;
                            break;
                        case "RU30":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation30;
                            break;
                        case "RU31":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation31;
                            break;
                        case "RU32":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation32;
                            break;
                        case "RU33":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation33;
                            break;
                        case "RU34":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation34;
                            break;
                        case "RU35":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation35;
                            break;
                        case "RU36":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation36;
                            break;
                        case "RU37":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation37;
                            break;
                        case "RU38":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation38;
                            break;
                        case "RU39":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation39;
                            break;
                        case "RU40":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation40;
                            break;
                        case "RU41":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation41;
                            break;
                        case "RU42":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation42;
                            break;
                        case "RU43":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation43;
                            break;
                        case "RU44":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation44;
                            break;
                        case "RU45":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation45;
                            break;
                        case "RU46":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation46;
                            break;
                        case "RU47":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation47;
                            break;
                        case "RU48":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation48;
                            break;
                        case "RU49":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation49;
                            break;
                        case "RU50":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation50;
                            break;
                        case "RU51":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation51;
                            break;
                        case "RU52":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation52;
                            break;
                        case "RU53":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation53;
                            break;
                        case "RU54":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation54;
                            break;
                        case "RU55":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation55;
                            break;
                        case "RU56":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation56;
                            break;
                        case "RU57":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation57;
                            break;
                        case "RU58":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation58;
                            break;
                        case "RU59":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation59;
                            break;
                        case "RU60":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation60;
                            break;
                        case "RU61":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation61;
                            break;
                        case "RU62":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation62;
                            break;
                        case "RU63":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation63;
                            break;
                        case "RU64":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation64;
                            break;
                        case "RU65":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation65;
                            break;
                        case "RU66":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation66;
                            break;
                        case "RU67":
                            RU = RendalorSRW.Wlan80211axRUAllocation80.RUAllocation67;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211ax: {0}.", this.RUAllocation80));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return RU;
            }
        }

        /// <summary>
        /// This accepts every label from RU0 to RU68 and throws for any other.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211axRUAllocation160 axRUAllocation160
        {
            // Converts the stored 160 MHz RU label to the 11ax enum.
            get
            {
                RendalorSRW.Wlan80211axRUAllocation160 RU;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // Example: "ru68" upper-cases to "RU68" and gives RUAllocation68, while "RU69"
                    // throws.
                    switch (this.RUAllocation160.ToUpper())
                    {
                        case "RU0":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation0;
                            break;
                        case "RU1":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation1;
                            break;
                        case "RU2":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation2;
                            break;
                        case "RU3":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation3;
                            break;
                        case "RU4":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation4;
                            break;
                        case "RU5":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation5;
                            break;
                        case "RU6":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation6;
                            break;
                        case "RU7":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation7;
                            break;
                        case "RU8":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation8;
                            break;
                        case "RU9":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation9;
                            break;
                        case "RU10":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation10;
                            break;
                        case "RU11":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation11;
                            break;
                        case "RU12":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation12;
                            break;
                        case "RU13":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation13;
                            break;
                        case "RU14":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation14;
                            break;
                        case "RU15":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation15;
                            break;
                        case "RU16":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation16;
                            break;
                        case "RU17":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation17;
                            break;
                        case "RU18":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation18;
                            break;
                        case "RU19":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation19;
                            break;
                        case "RU20":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation20;
                            break;
                        case "RU21":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation21;
                            break;
                        case "RU22":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation22;
                            break;
                        case "RU23":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation23;
                            break;
                        case "RU24":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation24;
                            break;
                        case "RU25":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation25;
                            break;
                        case "RU26":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation26;
                            break;
                        case "RU27":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation27;
                            break;
                        case "RU28":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation28;
                            break;
                        case "RU29":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation29;
                            break;
                        case "RU30":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation30;
                            break;
                        case "RU31":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation31;
                            break;
                        case "RU32":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation32;
                            break;
                        case "RU33":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation33;
                            break;
                        case "RU34":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation34;
                            break;
                        case "RU35":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation35;
                            break;
                        case "RU36":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation36;
                            break;
                        case "RU37":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation37;
                            break;
                        case "RU38":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation38;
                            break;
                        case "RU39":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation39;
                            break;
                        case "RU40":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation40;
                            break;
                        case "RU41":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation41;
                            break;
                        case "RU42":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation42;
                            break;
                        case "RU43":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation43;
                            break;
                        case "RU44":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation44;
                            break;
                        case "RU45":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation45;
                            break;
                        case "RU46":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation46;
                            break;
                        case "RU47":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation47;
                            break;
                        case "RU48":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation48;
                            break;
                        case "RU49":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation49;
                            break;
                        case "RU50":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation50;
                            break;
                        case "RU51":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation51;
                            break;
                        case "RU52":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation52;
                            break;
                        case "RU53":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation53;
                            break;
                        case "RU54":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation54;
                            break;
                        case "RU55":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation55;
                            break;
                        case "RU56":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation56;
                            break;
                        case "RU57":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation57;
                            break;
                        case "RU58":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation58;
                            break;
                        case "RU59":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation59;
                            break;
                        case "RU60":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation60;
                            break;
                        case "RU61":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation61;
                            break;
                        case "RU62":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation62;
                            break;
                        case "RU63":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation63;
                            break;
                        case "RU64":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation64;
                            break;
                        case "RU65":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation65;
                            break;
                        case "RU66":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation66;
                            break;
                        case "RU67":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation67;
                            break;
                        case "RU68":
                            RU = RendalorSRW.Wlan80211axRUAllocation160.RUAllocation68;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211ax: {0}.", this.RUAllocation160));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return RU;
            }
        }

        /// <summary>
        /// Maps the side label for 11ax: LOWER gives RUAllocationSide0 and UPPER gives
        /// RUAllocationSide1, matched in any case. Other text or a non-11ax standard throws.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211axRUAllocationSide axRUAllocationSide
        {
            get
            {
                RendalorSRW.Wlan80211axRUAllocationSide allocationSide;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    switch (this.RUAllocationSide.ToUpper())
                    {
                        case "LOWER":
                            allocationSide = RendalorSRW.Wlan80211axRUAllocationSide.RUAllocationSide0;
                            break;
                        case "UPPER":
                            allocationSide = RendalorSRW.Wlan80211axRUAllocationSide.RUAllocationSide1;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU type for 80211ax: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return allocationSide;
            }
        }

        /// <summary>
        /// Maps LESS to Mode_Less and LARGER to Mode_Larger for 11ax, in any case. Other text or
        /// another standard throws.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211axEvmLimitsMode axEvmLimitsMode
        {
            get
            {
                RendalorSRW.Wlan80211axEvmLimitsMode EvmLimitsMode;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    switch (this.evmLimitsMode.ToUpper())
                    {
                        case "LESS":
                            EvmLimitsMode = RendalorSRW.Wlan80211axEvmLimitsMode.Mode_Less;
                            break;
                        case "LARGER":
                            EvmLimitsMode = RendalorSRW.Wlan80211axEvmLimitsMode.Mode_Larger;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU type for 80211ax: {0}.", this.evmLimitsMode));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return EvmLimitsMode;
            }
        }

        /// <summary>
        /// This accepts SU, MU and TB in any case and throws for any other format or standard.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211axPpduFormat axPpduFormat
        {
            // Converts the stored PPDU format to the 11ax enum.
            get
            {
                RendalorSRW.Wlan80211axPpduFormat axppduFormat;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // Example: "su" becomes "SU" and gives PpduTypeSU, while an 11be format such
                    // as "MU(OFDMA)" throws here.
                    switch (this.ppduFormat.ToUpper())
                    {
                        case "SU":
                            axppduFormat = RendalorSRW.Wlan80211axPpduFormat.PpduTypeSU;
                            break;
                        case "MU":
                            axppduFormat = RendalorSRW.Wlan80211axPpduFormat.PpduTypeMU;
                            break;
                        case "TB":
                            axppduFormat = RendalorSRW.Wlan80211axPpduFormat.PpduTypeTB;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU Format for 80211ax: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return axppduFormat;
            }
        }

        /// <summary>
        /// This reads the LtfSize property. Only the multipliers "1", "2" and "4" are accepted, as
        /// single, double and quadruple size, and "3" or "---" throws.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211axLtfSize axLtfSize
        {
            get
            {
                RendalorSRW.Wlan80211axLtfSize axltfSize;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // ToUpper leaves the digit strings as they are. An empty LtfSize also throws,
                    // because "" matches no case.
                    switch (this.LtfSize.ToUpper())
                    {
                        case "1":
                            axltfSize = RendalorSRW.Wlan80211axLtfSize.LtfSizeX1;
                            break;
                        case "2":
                            axltfSize = RendalorSRW.Wlan80211axLtfSize.LtfSizeX2;
                            break;
                        case "4":
                            axltfSize = RendalorSRW.Wlan80211axLtfSize.LtfSizeX4;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid LTF Size for 80211ax: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return axltfSize;
            }
        }

        /// <summary>
        /// EHT320 is the one width beyond the 11ax set. Any other text throws.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211bePpduType bePpduType
        {
            // Converts the stored PPDU type to the 11be enum.
            get
            {
                RendalorSRW.Wlan80211bePpduType bePpduType;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // Example: "eht320" upper-cases to "EHT320" and gives Ppdu320MHz, while an HE
                    // label throws.
                    switch (this.ppduType.ToUpper())
                    {
                        case "EHT20":
                            bePpduType = RendalorSRW.Wlan80211bePpduType.Ppdu20MHz;
                            break;
                        case "EHT40":
                            bePpduType = RendalorSRW.Wlan80211bePpduType.Ppdu40MHz;
                            break;
                        case "EHT80":
                            bePpduType = RendalorSRW.Wlan80211bePpduType.Ppdu80MHz;
                            break;
                        case "EHT160":
                            bePpduType = RendalorSRW.Wlan80211bePpduType.Ppdu160MHz;
                            break;
                        case "EHT320":
                            bePpduType = RendalorSRW.Wlan80211bePpduType.Ppdu320MHz;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU Type for 80211be: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return bePpduType;
            }
        }

        /// <summary>
        /// This is true for every standard except 11be. For 11be it follows the same shared flag as
        /// the 11ax version.
        /// </summary>
        [DoNotDisplay]
        public bool bePpduTypeNormalIsHidden
        {
            // Example: with WLan_AX detected this returns true, and with WLan_BE it returns the
            // shared flag.
            get
            {
                return ((this.autoIdWirelessStandard != WirelessStandard.WLan_BE) || (this.ppduTypeNormalIsHidden));
            }
        }

        /// <summary>
        /// The 11be labels start at RU1, not RU0, so "RU0" throws here even though the 11ax mapping
        /// accepts it.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211beRUAllocation20 beRUAllocation20
        {
            // Converts the stored 20 MHz RU label to the 11be enum.
            get
            {
                RendalorSRW.Wlan80211beRUAllocation20 RU;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // Only RU1 to RU9 are accepted for this width, so "RU10" throws.
                    switch (this.RUAllocation20.ToUpper())
                    {
                        case "RU1":
                            RU = RendalorSRW.Wlan80211beRUAllocation20.RUAllocation1;
                            break;
                        case "RU2":
                            RU = RendalorSRW.Wlan80211beRUAllocation20.RUAllocation2;
                            break;
                        case "RU3":
                            RU = RendalorSRW.Wlan80211beRUAllocation20.RUAllocation3;
                            break;
                        case "RU4":
                            RU = RendalorSRW.Wlan80211beRUAllocation20.RUAllocation4;
                            break;
                        case "RU5":
                            RU = RendalorSRW.Wlan80211beRUAllocation20.RUAllocation5;
                            break;
                        case "RU6":
                            RU = RendalorSRW.Wlan80211beRUAllocation20.RUAllocation6;
                            break;
                        case "RU7":
                            RU = RendalorSRW.Wlan80211beRUAllocation20.RUAllocation7;
                            break;
                        case "RU8":
                            RU = RendalorSRW.Wlan80211beRUAllocation20.RUAllocation8;
                            break;
                        case "RU9":
                            RU = RendalorSRW.Wlan80211beRUAllocation20.RUAllocation9;
                            break;
                        default:
                            // The message quotes the stored label as received, before ToUpper.
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211be: {0}.", this.RUAllocation20));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return RU;
            }
        }

        /// <summary>
        /// This accepts RU1 to RU18 and throws for any other label.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211beRUAllocation40 beRUAllocation40
        {
            // Converts the stored 40 MHz RU label to the 11be enum.
            get
            {
                RendalorSRW.Wlan80211beRUAllocation40 RU;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // Example: "RU18" gives RUAllocation18, while "RU0" and "RU19" throw.
                    switch (this.RUAllocation40.ToUpper())
                    {
                        case "RU1":
                            RU = RendalorSRW.Wlan80211beRUAllocation40.RUAllocation1;
                            break;
                        case "RU2":
                            RU = RendalorSRW.Wlan80211beRUAllocation40.RUAllocation2;
                            break;
                        case "RU3":
                            RU = RendalorSRW.Wlan80211beRUAllocation40.RUAllocation3;
                            break;
                        case "RU4":
                            RU = RendalorSRW.Wlan80211beRUAllocation40.RUAllocation4;
                            break;
                        case "RU5":
                            RU = RendalorSRW.Wlan80211beRUAllocation40.RUAllocation5;
                            break;
                        case "RU6":
                            RU = RendalorSRW.Wlan80211beRUAllocation40.RUAllocation6;
                            break;
                        case "RU7":
                            RU = RendalorSRW.Wlan80211beRUAllocation40.RUAllocation7;
                            break;
                        case "RU8":
                            RU = RendalorSRW.Wlan80211beRUAllocation40.RUAllocation8;
                            break;
                        case "RU9":
                            RU = RendalorSRW.Wlan80211beRUAllocation40.RUAllocation9;
                            break;
                        case "RU10":
                            RU = RendalorSRW.Wlan80211beRUAllocation40.RUAllocation10;
                            break;
                        case "RU11":
                            RU = RendalorSRW.Wlan80211beRUAllocation40.RUAllocation11;
                            break;
                        case "RU12":
                            RU = RendalorSRW.Wlan80211beRUAllocation40.RUAllocation12;
                            break;
                        case "RU13":
                            RU = RendalorSRW.Wlan80211beRUAllocation40.RUAllocation13;
                            break;
                        case "RU14":
                            RU = RendalorSRW.Wlan80211beRUAllocation40.RUAllocation14;
                            break;
                        case "RU15":
                            RU = RendalorSRW.Wlan80211beRUAllocation40.RUAllocation15;
                            break;
                        case "RU16":
                            RU = RendalorSRW.Wlan80211beRUAllocation40.RUAllocation16;
                            break;
                        case "RU17":
                            RU = RendalorSRW.Wlan80211beRUAllocation40.RUAllocation17;
                            break;
                        case "RU18":
                            RU = RendalorSRW.Wlan80211beRUAllocation40.RUAllocation18;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211be: {0}.", this.RUAllocation40));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return RU;
            }
        }

        /// <summary>
        /// This accepts RU1 to RU37 and throws for any other label.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211beRUAllocation80 beRUAllocation80
        {
            // Converts the stored 80 MHz RU label to the 11be enum.
            get
            {
                RendalorSRW.Wlan80211beRUAllocation80 RU;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // Example: "ru37" gives RUAllocation37 after upper-casing, and "RU38" throws.
                    switch (this.RUAllocation80.ToUpper())
                    {
                        case "RU1":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation1;
                            break;
                        case "RU2":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation2;
                            break;
                        case "RU3":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation3;
                            break;
                        case "RU4":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation4;
                            break;
                        case "RU5":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation5;
                            break;
                        case "RU6":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation6;
                            break;
                        case "RU7":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation7;
                            break;
                        case "RU8":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation8;
                            break;
                        case "RU9":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation9;
                            break;
                        case "RU10":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation10;
                            break;
                        case "RU11":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation11;
                            break;
                        case "RU12":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation12;
                            break;
                        case "RU13":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation13;
                            break;
                        case "RU14":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation14;
                            break;
                        case "RU15":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation15;
                            break;
                        case "RU16":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation16;
                            break;
                        case "RU17":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation17;
                            break;
                        case "RU18":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation18;
                            break;
                        case "RU19":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation19;
                            break;
                        case "RU20":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation20;
                            break;
                        case "RU21":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation21;
                            break;
                        case "RU22":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation22;
                            break;
                        case "RU23":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation23;
                            break;
                        case "RU24":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation24;
                            break;
                        case "RU25":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation25;
                            break;
                        case "RU26":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation26;
                            break;
                        case "RU27":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation27;
                            break;
                        case "RU28":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation28;
                            break;
                        case "RU29":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation29;
                            break;
                        case "RU30":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation30;
                            break;
                        case "RU31":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation31;
                            break;
                        case "RU32":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation32;
                            break;
                        case "RU33":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation33;
                            break;
                        case "RU34":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation34;
                            break;
                        case "RU35":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation35;
                            break;
                        case "RU36":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation36;
                            break;
                        case "RU37":
                            RU = RendalorSRW.Wlan80211beRUAllocation80.RUAllocation37;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211be: {0}.", this.RUAllocation80));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return RU;
            }
        }

        /// <summary>
        /// This accepts RU1 to RU74 except RU19 and RU56, which throw along with any label outside
        /// the range.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211beRUAllocation160 beRUAllocation160
        {
            // Converts the stored 160 MHz RU label to the 11be enum.
            get
            {
                RendalorSRW.Wlan80211beRUAllocation160 RU;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // Each accepted label maps to the enum member with the same number. No label
                    // is folded onto another.
                    switch (this.RUAllocation160.ToUpper())
                    {
                        case "RU1":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation1;
                            break;
                        case "RU2":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation2;
                            break;
                        case "RU3":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation3;
                            break;
                        case "RU4":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation4;
                            break;
                        case "RU5":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation5;
                            break;
                        case "RU6":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation6;
                            break;
                        case "RU7":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation7;
                            break;
                        case "RU8":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation8;
                            break;
                        case "RU9":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation9;
                            break;
                        case "RU10":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation10;
                            break;
                        case "RU11":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation11;
                            break;
                        case "RU12":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation12;
                            break;
                        case "RU13":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation13;
                            break;
                        case "RU14":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation14;
                            break;
                        case "RU15":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation15;
                            break;
                        case "RU16":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation16;
                            break;
                        case "RU17":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation17;
                            break;
                        case "RU18":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation18;
                            break;
                        case "RU20":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation20;
                            break;
                        case "RU21":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation21;
                            break;
                        case "RU22":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation22;
                            break;
                        case "RU23":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation23;
                            break;
                        case "RU24":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation24;
                            break;
                        case "RU25":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation25;
                            break;
                        case "RU26":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation26;
                            break;
                        case "RU27":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation27;
                            break;
                        case "RU28":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation28;
                            break;
                        case "RU29":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation29;
                            break;
                        case "RU30":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation30;
                            break;
                        case "RU31":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation31;
                            break;
                        case "RU32":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation32;
                            break;
                        case "RU33":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation33;
                            break;
                        case "RU34":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation34;
                            break;
                        case "RU35":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation35;
                            break;
                        case "RU36":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation36;
                            break;
                        case "RU37":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation37;
                            break;
                        case "RU38":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation38;
                            break;
                        case "RU39":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation39;
                            break;
                        case "RU40":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation40;
                            break;
                        case "RU41":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation41;
                            break;
                        case "RU42":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation42;
                            break;
                        case "RU43":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation43;
                            break;
                        case "RU44":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation44;
                            break;
                        case "RU45":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation45;
                            break;
                        case "RU46":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation46;
                            break;
                        case "RU47":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation47;
                            break;
                        case "RU48":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation48;
                            break;
                        case "RU49":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation49;
                            break;
                        case "RU50":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation50;
                            break;
                        case "RU51":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation51;
                            break;
                        case "RU52":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation52;
                            break;
                        case "RU53":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation53;
                            break;
                        case "RU54":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation54;
                            break;
                        case "RU55":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation55;
                            break;
                        case "RU57":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation57;
                            break;
                        case "RU58":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation58;
                            break;
                        case "RU59":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation59;
                            break;
                        case "RU60":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation60;
                            break;
                        case "RU61":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation61;
                            break;
                        case "RU62":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation62;
                            break;
                        case "RU63":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation63;
                            break;
                        case "RU64":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation64;
                            break;
                        case "RU65":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation65;
                            break;
                        case "RU66":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation66;
                            break;
                        case "RU67":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation67;
                            break;
                        case "RU68":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation68;
                            break;
                        case "RU69":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation69;
                            break;
                        case "RU70":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation70;
                            break;
                        case "RU71":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation71;
                            break;
                        case "RU72":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation72;
                            break;
                        case "RU73":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation73;
                            break;
                        case "RU74":
                            RU = RendalorSRW.Wlan80211beRUAllocation160.RUAllocation74;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211be: {0}.", this.RUAllocation160));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return RU;
            }
        }

        /// <summary>
        /// Same LOWER and UPPER mapping as the 11ax side getter, checked against WLan_BE. The fully
        /// qualified return type is the same enum the RendalorSRW alias names.
        /// </summary>
        [DoNotDisplay]
        public Rendalor.SELNOVAN.SRWireless.Common.Wlan80211beRUAllocationSide beRUAllocationSide
        {
            get
            {
                RendalorSRW.Wlan80211beRUAllocationSide allocationSide;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    switch (this.RUAllocationSide.ToUpper())
                    {
                        case "LOWER":
                            allocationSide = RendalorSRW.Wlan80211beRUAllocationSide.RUAllocationSide0;
                            break;
                        case "UPPER":
                            allocationSide = RendalorSRW.Wlan80211beRUAllocationSide.RUAllocationSide1;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU type for 80211be: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return allocationSide;
            }
        }

        /// <summary>
        /// Same LESS and LARGER mapping as axEvmLimitsMode, checked against WLan_BE.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211beEvmLimitsMode beEvmLimitsMode
        {
            get
            {
                RendalorSRW.Wlan80211beEvmLimitsMode EvmLimitsMode;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    switch (this.evmLimitsMode.ToUpper())
                    {
                        case "LESS":
                            EvmLimitsMode = RendalorSRW.Wlan80211beEvmLimitsMode.Mode_Less;
                            break;
                        case "LARGER":
                            EvmLimitsMode = RendalorSRW.Wlan80211beEvmLimitsMode.Mode_Larger;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU type for 80211be: {0}.", this.evmLimitsMode));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return EvmLimitsMode;
            }
        }

        /// <summary>
        /// Both the OFDMA and the non-OFDMA MU formats reduce to the single MU value, so that
        /// distinction is lost here. Only the user-field logic in ReadAutoIdentifySettings keeps it
        /// apart.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211bePpduFormat bePpduFormat
        {
            // Converts the stored PPDU format to the 11be enum and throws for any other standard.
            get
            {
                RendalorSRW.Wlan80211bePpduFormat bePpduFormat;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // The case labels include the parentheses and hyphen, so "MU (OFDMA)" with a
                    // space does not match, while "mu(ofdma)" does after ToUpper.
                    switch (this.ppduFormat.ToUpper())
                    {
                        case "MU(OFDMA)":
                            bePpduFormat = RendalorSRW.Wlan80211bePpduFormat.PpduTypeMUNONOFDMA;
                            break;
                        case "TB":
                            bePpduFormat = RendalorSRW.Wlan80211bePpduFormat.PpduTypeTB;
                            break;
                        case "MU(NON-OFDMA)":
                            bePpduFormat = RendalorSRW.Wlan80211bePpduFormat.PpduTypeMUNONOFDMA;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU Format for 80211be: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return bePpduFormat;
            }
        }

        /// <summary>
        /// This has the same multipliers as axLtfSize: "1", "2" and "4" are accepted and other text
        /// throws.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211beLtfSize beLtfSize
        {
            // Converts the stored LTF size text to the 11be enum.
            get
            {
                RendalorSRW.Wlan80211beLtfSize beltfSize;
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // Checked against WLan_BE, so an 11ax result with the same size text throws
                    // here.
                    switch (this.LtfSize.ToUpper())
                    {
                        case "1":
                            beltfSize = RendalorSRW.Wlan80211beLtfSize.LtfSizeX1;
                            break;
                        case "2":
                            beltfSize = RendalorSRW.Wlan80211beLtfSize.LtfSizeX2;
                            break;
                        case "4":
                            beltfSize = RendalorSRW.Wlan80211beLtfSize.LtfSizeX4;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid LTF Size for 80211be: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard.ToString()));
                }

                return beltfSize;
            }
        }

        /// <summary>
        /// This compares the formatted Bandwidth property, which includes the " MHz" suffix. A raw
        /// value "5" becomes "5 MHz", which gives MHz_05, and "10" gives MHz_10. Anything else,
        /// including "---" or an empty value, gives MHz_20.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211pBandwidth PBandwidth
        {
            // No standard check is made, so this returns a value for any detected standard and
            // never throws.
            get
            {
                // Comparing the suffixed text means the raw value must be exactly "5". "5.0"
                // becomes "5.0 MHz" and gives TwentyMHz.
                if (this.Bandwidth == "5 MHz")
                {
                    return RendalorSRW.Wlan80211pBandwidth.FiveMHz;
                }
                else if (this.Bandwidth == "10 MHz")
                {
                    return RendalorSRW.Wlan80211pBandwidth.TenMHz;
                }
                else
                {
                    return RendalorSRW.Wlan80211pBandwidth.TwentyMHz;
                }
            }
        }

        /// <summary>
        /// This compares the formatted DataRate property, which carries the " Mbps" suffix. A raw
        /// "13.5" becomes "13.5 Mbps", which gives Mbps_13_5. Any unlisted text, including "---"
        /// and " Mbps" from an empty value, gives Mbps_1_5 without an exception.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.Wlan80211pDataRate PDataRate
        {
            get
            {
                // Unlike the 11n/ac/ax/be properties, this getter does not check the detected
                // standard and never throws.
                switch (this.DataRate)
                {
                    case "1.5 Mbps":
                        return RendalorSRW.Wlan80211pDataRate.OnePointFiveMbps;
                    case "2.25 Mbps":
                        return RendalorSRW.Wlan80211pDataRate.TwoPointTwoFiveMbps;
                    case "3.0 Mbps":
                        return RendalorSRW.Wlan80211pDataRate.ThreeMbps;
                    case "4.5 Mbps":
                        return RendalorSRW.Wlan80211pDataRate.FourPointFiveMbps;
                    case "6.0 Mbps":
                        return RendalorSRW.Wlan80211pDataRate.SixMbps;
                    case "9.0 Mbps":
                        return RendalorSRW.Wlan80211pDataRate.NineMbps;
                    case "12.0 Mbps":
                        return RendalorSRW.Wlan80211pDataRate.TwelveMbps;
                    case "13.5 Mbps":
                        return RendalorSRW.Wlan80211pDataRate.ThirteenPointFiveMbps;
                    case "18.0 Mbps":
                        return RendalorSRW.Wlan80211pDataRate.EighteenMbps;
                    case "24.0 Mbps":
                        return RendalorSRW.Wlan80211pDataRate.TwentyFourMbps;
                    case "27.0 Mbps":
                        return RendalorSRW.Wlan80211pDataRate.TwentySevenMbps;
                    case "36.0 Mbps":
                        return RendalorSRW.Wlan80211pDataRate.ThirtySixMbps;
                    case "48.0 Mbps":
                        return RendalorSRW.Wlan80211pDataRate.FortyEightMbps;
                    case "54.0 Mbps":
                        return RendalorSRW.Wlan80211pDataRate.FiftyFourMbps;
                    default:
                        // Reached by "---", by an empty rate and by any rate with different
                        // formatting, such as "6 Mbps".
                        return RendalorSRW.Wlan80211pDataRate.OnePointFiveMbps;
                }
            }
        }

        /// <summary>
        /// The setter does not subscribe to the new object; only
        /// ReadOfdm20MHzStandardOverrideSettings does. Later edits inside an object assigned here
        /// therefore set no changed flag.
        /// </summary>
        [DoNotDisplay]
        public RendalorSRW.AutoIdOfdm20MHzStandardOverride WlanOfdm20MHzStandardOverride
        {
            get
            {
                return this.wlanOfdm20MHzStandardOverride;
            }

            set
            {
                // Assigning the same reference again does not set the changed flag. Changes inside
                // the object are picked up only through the event handler.
                if (wlanOfdm20MHzStandardOverride != value)
                {
                    wlanOfdm20MHzStandardOverride = value;
                    // Setting the flag here makes the next ApplySettings send the new object even
                    // without a forced update.
                    this.wlanOfdm20MHzStandardOverrideChanged = true;
                    this.OnPropertyChanged(() => this.WlanOfdm20MHzStandardOverride);
                }
            }
        }

        /// <summary>
        /// The same instance is returned on every read. It is filled by Update and emptied by
        /// Clear, never replaced.
        /// </summary>
        [ReNaming(DisplayedText = "Common fields")]
        public WlanOfdmAutoIdStandardCommonFields AutoIdStandardCommonFields
        {
            get
            {
                return this.wlanOfdmAutoIdStandardCommonFields;
            }
        }

        /// <summary>
        /// Public setter. ReadAutoIdentifySettings drives it together with the other two panel
        /// flags.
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
                if (value != this.autoIdStandardCommonFieldsIsHidden)
                {
                    this.autoIdStandardCommonFieldsIsHidden = value;
                    this.OnPropertyChanged(() => this.AutoIdStandardCommonFields_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Same single instance on every read. It is filled by Update for MU results and emptied by
        /// Clear otherwise.
        /// </summary>
        [ReNaming(DisplayedText = "User fields")]
        public WlanOfdmAutoIdStandardUserFields AutoIdStandardUserFields
        {
            get
            {
                return this.wlanOfdmAutoIdStandardUserFields;
            }
        }

        /// <summary>
        /// Public visibility flag for the standard user-field panel, switched together with the
        /// other two panels.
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
                    this.OnPropertyChanged(() => this.AutoIdStandardUserFields_IsHidden_);
                }
            }
        }

        /// <summary>
        /// This is always the same instance, and the guard interval for 11a, 11j and 11p is shown
        /// here instead of on the segment.
        /// </summary>
        [ReNaming(DisplayedText = "Auto-ID Information")]

        public WlanOfdmAutoIdInfo autoIdInformation
        {
            // Returns the one info object created with the segment. Each OFDM read passes it the
            // resolved standard, the guard interval and the full OFDM result.
            get
            {
                return this.wlanOfdmAutoIdInfo;
            }
        }

        /// <summary>
        /// Same instance on every read. Like the two standard panels, it is updated only for 11ax
        /// "MU" and 11be "MU(OFDMA)" results when the version check passes.
        /// </summary>
        [ReNaming(DisplayedText = "User fields")]
        public WlanOfdmAutoIdInfoUserFields AutoIdInformationUserFields
        {
            get
            {
                return this.wlanOfdmAutoIdInfoUserFields;
            }
        }

        /// <summary>
        /// Public setter, shown or hidden together with the two standard panels.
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
                    this.OnPropertyChanged(() => this.AutoIdInformationUserFields_IsHidden_);
                }
            }
        }

        [DoNotDisplay]
        [XmlIgnore]
        public override string Error
        {
            // Adds no message of its own; it only normalizes the base text. Example: a base
            // message "Level out of range" gives "Level out of range" followed by CRLF, and a null
            // base gives an empty string.
            get
            {
                // initialize
                string error = string.Empty;

                // call base class and append messages
                string baseMsg = base.Error;
                // The base message is kept with a trailing CRLF, and an empty or null base message
                // gives an empty string.
                if (!string.IsNullOrEmpty(baseMsg))
                {
                    error += string.Format("{0}\r\n", baseMsg);
                }
                // return
                return error;
            }
        }

        /// <summary>
        /// Read the last settings applied on the instrument.
        /// </summary>
        public override void ReadSettings()
        {
            // The base settings are read first. The override is read afterwards so its changed
            // flag ends up cleared, whatever the base read set.
            base.ReadSettings();
            // The override is reloaded from the instrument configuration on every read. That
            // replaces any local change to it that has not yet been applied.
            this.ReadOfdm20MHzStandardOverrideSettings();

        }

        /// <summary>
        /// Read all the settings necessary for the Auto-ID result indicator
        /// </summary>
        /// <param name="segmentIndex">Segment index</param>
        /// <param name="packetIndex">Packet index</param>
        public override void ReadAutoIdentifySettings(int segmentIndex, int packetIndex)
        {
            // Front end 1 is used for both fetches.
            int CURRENT_FRONTEND = 1;
            // Starts null and is always replaced by one of the two fetch calls below.
            AutoIdInformation info = null;
            var config = this.Mt8870xSrw.Config.SRWireless;

            // Null when the fetched result is not OFDM information. It is recomputed inside the
            // OFDM case because info can be fetched a second time.
            AutoIdInformationOfdm ofdmInfo;
            // Read once per call, before any fetch. It is compared with 20070 later to decide
            // whether the MU panels are refreshed.
            int deviceVersion = WlanSTATSRWVERS.OptionCheckTB_160MHz();

            // Fetch is different for single and combined segment
            if (packetIndex == 0)
            {
                // packetIndex 0 selects segment-level information. For example, segmentIndex 2
                // with packetIndex 0 reads segment 2 as a whole, while packetIndex 3 reads packet
                // 3 of that segment.
                info = this.Mt8870xSrw.Fetch.SRWireless.Segment.Information(segmentIndex, CURRENT_FRONTEND);
            }
            else
            {
                info = this.Mt8870xSrw.Fetch.SRWireless.Packet.Information(segmentIndex, packetIndex, CURRENT_FRONTEND);
            }

            // The "as" cast gives null when the fetched information is not OFDM. The "is" test on
            // the next condition covers that case before PpduFormat is read.
            ofdmInfo = info as AutoIdInformationOfdm;

            /* Only for the Wi-FI */
            if ((ofdmInfo is AutoIdInformationOfdm) && (ofdmInfo.PpduFormat == "MU"))
            {
                CURRENT_FRONTEND = 1;

                // Fetch is different for single and combined segment
                if (packetIndex == 0)
                {
                    info = this.Mt8870xSrw.Fetch.SRWireless.Segment.Information(segmentIndex, CURRENT_FRONTEND);
                }
                else
                {
                    info = this.Mt8870xSrw.Fetch.SRWireless.Packet.Information(segmentIndex, packetIndex, CURRENT_FRONTEND);
                }
            }

            // Only the seven OFDM standards listed are handled in detail.
            switch (info.AutoIdStandard)
            {
                // Every listed OFDM standard shares one path. The per-standard differences come
                // later, from the guard-interval branch and the MU check.
                case WirelessStandard.WLan_A:
                case WirelessStandard.WLan_G:
                case WirelessStandard.WLan_N:
                case WirelessStandard.WLan_AC:
                case WirelessStandard.WLan_AX:
                case WirelessStandard.WLan_BE:
                case WirelessStandard.WLan_P:
                    // The cast is repeated because info may have been fetched again above, and
                    // ofdmInfo has to match the current info object.
                    ofdmInfo = info as AutoIdInformationOfdm;
                    // 11p is kept as 11p only when the 11p transmit-measurement option is on.
                    // Otherwise every per-standard property below treats the signal as 11a.
                    if (info.AutoIdStandard == WirelessStandard.WLan_P && (!Mt8870xOptions.Wlan80211pTxMeasurementsOptionOn))
                    {
                        this.AutoIdWirelessStandard = WirelessStandard.WLan_A; // Force it to 11a as the Auto ID sent is for 11a even for 11p. Auto ID does not detect 11p signal.
                    }
                    else
                    {
                        // info and ofdmInfo are the same object here, so ofdmInfo.AutoIdStandard
                        // equals the case value that was matched.
                        this.AutoIdWirelessStandard = ofdmInfo.AutoIdStandard;
                    }
                    // ChangeInvalidnan replaces "Invalid" and "nan" with "---". Because "---" is
                    // not empty, these fields stay visible and show the dashes instead of hiding.
                    this.DataRate = ChangeInvalidnan(ofdmInfo.DataRate);
                    // Each setter updates only its own field and hidden flag, so the order of
                    // these assignments does not affect one another.
                    this.McsIndex = ChangeInvalidnan(ofdmInfo.McsIndex);
                    this.PpduType = ChangeInvalidnan(ofdmInfo.PpduType);
                    this.PpduFormat = ChangeInvalidnan(ofdmInfo.PpduFormat);
                    // Bandwidth is set for all seven standards. PBandwidth later reads it to
                    // choose 5, 10 or 20 MHz.
                    this.Bandwidth = ChangeInvalidnan(ofdmInfo.Bandwidth);

                    // For 11a, 11j and 11p, the guard interval appears only in the info object.
                    // Setting the segment field to empty also hides it through
                    // GuardInterval_IsHidden_. For the other standards it is the other way round.
                    // At any time only one of the two places shows a guard interval.
                    if (this.AutoIdWirelessStandard == WirelessStandard.WLan_A ||
                        this.AutoIdWirelessStandard == WirelessStandard.WLan_G ||
                       this.AutoIdWirelessStandard == WirelessStandard.WLan_P)
                    {
                        this.GuardInterval = string.Empty;
                        // The raw instrument value is passed here without ChangeInvalidnan, so an
                        // "Invalid" or "nan" interval reaches the info object unchanged.
                        this.wlanOfdmAutoIdInfo.UpdateGuardInterval(ofdmInfo.GuardInterval);
                    }
                    else
                    {
                        // For 11n, 11ac, 11ax and 11be the dash-substituted text is stored, and
                        // the typed guard-interval getters then throw for "---".
                        this.GuardInterval = ChangeInvalidnan(ofdmInfo.GuardInterval);
                        // Emptying the info object's interval keeps a value from an earlier 11a,
                        // 11g or 11p packet from staying visible next to the segment's row.
                        this.wlanOfdmAutoIdInfo.UpdateGuardInterval(string.Empty);
                    }

                    // The detected standard goes to the info object before Update receives the new
                    // values. Line 2824 may have already turned 11p into 11a, so the standard
                    // comes from the resolved AutoIdWirelessStandard property, not from
                    // ofdmInfo.AutoIdStandard.
                    this.wlanOfdmAutoIdInfo.AutoIdWirelessStandard(AutoIdWirelessStandard);
                    // Update receives the OFDM result as fetched, so any "Invalid" or "nan" text
                    // inside it is left to the info object, not to ChangeInvalidnan.
                    this.wlanOfdmAutoIdInfo.Update(ofdmInfo);
                    // GetModulationScheme reads wlanOfdmAutoIdInfo.ModulationType, so this line
                    // has to come after Update(ofdmInfo). Run earlier, it would take the
                    // modulation type from the previous packet, or fall back to BPSK after a
                    // Clear.
                    this.ModulationScheme = this.GetModulationScheme();                    

                    // The user-field and common-field panels are refreshed only when this version
                    // value is 20070 or above. Below that, their visibility, contents and field
                    // counts keep whatever state they had before.
                    if (deviceVersion >= 20070)
                    {
                        // Per-user and common fields exist only for 11ax with the format "MU" and
                        // 11be with the format "MU(OFDMA)". The test uses the raw
                        // ofdmInfo.PpduFormat, not the "---" substituted value, so an "Invalid"
                        // format always takes the else branch.
                        if (((this.AutoIdWirelessStandard == WirelessStandard.WLan_AX) && (ofdmInfo.PpduFormat == "MU")) ||
                            ((this.AutoIdWirelessStandard == WirelessStandard.WLan_BE) && (ofdmInfo.PpduFormat == "MU(OFDMA)")))
                        {
                            // The three panels are always shown together and hidden together.
                            this.AutoIdInformationUserFields_IsHidden_ = false;
                            this.AutoIdStandardCommonFields_IsHidden_ = false;
                            this.AutoIdStandardUserFields_IsHidden_ = false;

                            // Each panel takes what it needs from the same OFDM result object.
                            this.wlanOfdmAutoIdInfoUserFields.Update(ofdmInfo);
                            this.wlanOfdmAutoIdStandardCommonFields.Update(ofdmInfo);
                            this.wlanOfdmAutoIdStandardUserFields.Update(ofdmInfo);

                            // These setters hide the field count when it is empty. Unlike the
                            // fields above, these values are not passed through ChangeInvalidnan.
                            this.NumberOfCommonFields = ofdmInfo.NumberOfCommonFields;
                            // Example: an 11be "MU(OFDMA)" result with four user fields stores "4"
                            // and shows the row. A "nan" count would display as "Nan", because the
                            // getter title-cases it.
                            this.NumberOfUserFields = ofdmInfo.NumberOfUserFields;
                        }
                        else
                        {
                            // Every other standard or format hides and empties all three panels,
                            // so values from an earlier MU packet never remain on screen.
                            this.AutoIdInformationUserFields_IsHidden_ = true;
                            // Hiding and clearing happen on every non-MU OFDM result, so an 11ax
                            // "SU" packet after an "MU" one removes the earlier per-user data.
                            this.AutoIdStandardCommonFields_IsHidden_ = true;
                            this.AutoIdStandardUserFields_IsHidden_ = true;

                            this.wlanOfdmAutoIdInfoUserFields.Clear();
                            this.wlanOfdmAutoIdStandardCommonFields.Clear();
                            this.wlanOfdmAutoIdStandardUserFields.Clear();

                            // Setting the counts to empty also hides their rows through the public
                            // setters.
                            this.NumberOfCommonFields = string.Empty;
                            this.NumberOfUserFields = string.Empty;
                        }
                    }                    
                    // Nothing follows the switch, so the updates in this case or the resets in the
                    // default case are the only state changes made per call.
                    break;
                // A standard outside the OFDM list resets every displayed value to empty, which
                // hides the fields, and clears the info panels. The standard itself is still
                // recorded.
                default:
                    // Set all the default settings
                    this.SetDefaultSettings(info.AutoIdStandard);
                    // ModulationScheme is not recalculated on this path, so it keeps the value
                    // from the last OFDM result.
                    break;
            }
        }

        /// <summary>
        /// Apply the settings on the Mt8870xSRW instrument.
        /// </summary>
        /// <param name="forceUpdate">Flag to specify whether to forceful update the settings.</param>
        public override void ApplySettings(bool forceUpdate)
        {
            // Base settings are sent first, and the override write follows.
            base.ApplySettings(forceUpdate);

            // The override is sent only when it changed or when an update is forced, so an
            // unchanged override causes no instrument traffic.
            if (this.wlanOfdm20MHzStandardOverrideChanged || forceUpdate)
            {
                // A forced update with no override object sends a newly constructed default, not
                // null.
                if (forceUpdate && this.WlanOfdm20MHzStandardOverride == null)
                {
                    // Assigning through the property sets the changed flag and raises a
                    // notification before the object is sent. No change handler is attached to
                    // this new object.
                    this.WlanOfdm20MHzStandardOverride = new AutoIdOfdm20MHzStandardOverride();
                }

                // The whole override object is written in one assignment, with no per-field
                // transfer.
                this.Mt8870xSrw.Config.SRWireless.Segment.AutoId.Ofdm20MHzBWOverride = this.WlanOfdm20MHzStandardOverride;
            }

            // The flag is cleared whether or not anything was sent, including the change the
            // setter raised at 2903.
            this.wlanOfdm20MHzStandardOverrideChanged = false;
        }

        /// <summary>
        /// Modulation text that is not listed, such as "1024-QAM" or "---", leaves the scheme at
        /// Bpsk without an error.
        /// </summary>
        internal override RendalorSRW.WlanModulationScheme GetModulationScheme()
        {
            // The result depends only on the info object's modulation text, not on the detected
            // standard.
            RendalorSRW.WlanModulationScheme modulationScheme = RendalorSRW.WlanModulationScheme.Bpsk;

            // The match ignores case, so "16-qam" and "16-QAM" both give _16Qam.
            switch(this.wlanOfdmAutoIdInfo.ModulationType.ToUpper())
            {
                case "BPSK":
                    modulationScheme = WlanModulationScheme.Bpsk;
                    break;
                case "QPSK":
                    modulationScheme = WlanModulationScheme.Qpsk;
                    break;
                case "16-QAM":
                    modulationScheme = WlanModulationScheme.SixteenQam;
                    break;
                case "64-QAM":
                    modulationScheme = WlanModulationScheme.SixtyFourQam;
                    break;
                case "256-QAM":
                    modulationScheme = WlanModulationScheme.TwoFiftySixQam;
                    break;

            }
            // ReadAutoIdentifySettings calls this right after updating the info object and stores
            // the value it returns in ModulationScheme.
            return modulationScheme;
        }
        
        /// <summary>
        /// Dispose the objects
        /// </summary>
        /// <param name="disposing">A indicator to dispose the managed objects</param>
        protected override void Dispose(bool disposing)
        {
            // The disposed flag makes a second Dispose call a no-op, so the handler is detached
            // and the base is disposed only once.
            if (!this.disposed)
            {
                // The null check covers a segment whose override was never loaded, such as one on
                // which ReadSettings never ran.
                if (this.WlanOfdm20MHzStandardOverride != null)
                {
                    // This detaches from the override object, which the instrument configuration
                    // also references. Without it, that object would keep the disposed segment
                    // reachable through the event.
                    this.WlanOfdm20MHzStandardOverride.PropertyChanged -= this.WlanOfdm20MHzStandardOverridePropertyChangedHandler;
                }

                // Base class instance
                base.Dispose(disposing);

                // Mark as disposed
                this.disposed = true;
            }
        }

        /// <summary>
        /// This does not reset Bandwidth, LtfSize or the field counts, so those keep their last
        /// values across a non-OFDM detection.
        /// </summary>
        private void SetDefaultSettings(WirelessStandard wirelessStandard)
        {
            // Records the non-OFDM standard so that CurrentStandard reports it. Every typed 11n,
            // 11ac, 11ax and 11be getter then throws.
            this.AutoIdWirelessStandard = wirelessStandard;
            // Each empty string hides its row through the setter's empty-hides rule.
            this.DataRate = string.Empty;
            this.McsIndex = string.Empty;
            this.PpduType = string.Empty;
            this.PpduFormat = string.Empty;
            this.GuardInterval = string.Empty;
            // The guard interval is emptied first and Clear runs after it. The info object
            // therefore ends up empty whatever Clear itself does with the guard interval.
            this.wlanOfdmAutoIdInfo.UpdateGuardInterval(string.Empty);
            this.wlanOfdmAutoIdInfo.Clear();
            // The panels are emptied, but their _IsHidden_ flags are left as they were, so a panel
            // visible before keeps its visibility with no content.
            this.wlanOfdmAutoIdInfoUserFields.Clear();
            this.wlanOfdmAutoIdStandardCommonFields.Clear();
            this.wlanOfdmAutoIdStandardUserFields.Clear();
        }

        /// <summary>
        /// The handler is detached from the old object before the reference is replaced. Otherwise
        /// the old object would keep raising changes into this segment, and a repeated read would
        /// attach a second handler to the same object.
        /// </summary>
        private void ReadOfdm20MHzStandardOverrideSettings()
        {
            if (this.WlanOfdm20MHzStandardOverride != null)
            {
                // Removing a handler that is not attached has no effect, so this line is correct
                // even when the current object was assigned elsewhere without a subscription.
                this.WlanOfdm20MHzStandardOverride.PropertyChanged -= this.WlanOfdm20MHzStandardOverridePropertyChangedHandler;
            }

            // This goes through the property setter, which marks the override as changed. The flag
            // is cleared at the end because the value has just come from the instrument and does
            // not need to be sent back.
            this.WlanOfdm20MHzStandardOverride = this.Mt8870xSrw.Config.SRWireless.Segment.AutoId.Ofdm20MHzBWOverride;

            // Register for property change event
            this.WlanOfdm20MHzStandardOverride.PropertyChanged += this.WlanOfdm20MHzStandardOverridePropertyChangedHandler;

            this.wlanOfdm20MHzStandardOverrideChanged = false;
        }

        /// <summary>
        /// A change to any property inside the override object is treated as a change of the whole
        /// override. It is then resent in full on the next ApplySettings.
        /// </summary>
        private void WlanOfdm20MHzStandardOverridePropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // Sets the same flag and raises the same notification as the property setter, so
            // listeners cannot tell an inner edit from a replacement.
            this.wlanOfdm20MHzStandardOverrideChanged = true;
            this.OnPropertyChanged(() => this.WlanOfdm20MHzStandardOverride);
        }

        /// <summary>
        /// Only the exact strings "Invalid" and "nan" are replaced. The match is case-sensitive, so
        /// "NaN" passes through unchanged, as do null and the empty string. For example, "nan"
        /// gives "---" and "6.0" gives "6.0".
        /// </summary>
        private string ChangeInvalidnan(string val)
        {
            // Returns the input reference itself unless it matches. null comes back as null, and
            // the detected-field setters then treat it as non-empty.
            string temp = val;

            if((val == "Invalid") || (val == "nan"))
            {
                temp = "---";
            }

            return temp;
        }
    }
}
