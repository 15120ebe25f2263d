/*
 * Turns the auto-identification result that the instrument reports for the master stream of a
 * true-MIMO WLAN capture into display properties and into typed per-standard settings.
 * ReadAutoIdentifySettings is the entry point. It fetches segment or packet information through
 * the driver and settles on one identified standard. It then writes the raw strings through
 * private setters, which toggle each row's hidden flag and raise change notifications, and updates
 * a shared auto-ID info record from which the modulation scheme is derived. The typed getters for
 * n, ac, ax and be later parse those same stored strings into enum values, and they depend on the
 * standard stored by that read. Slave streams are kept only as a list that sets the stream count.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq.Expressions;
    using System.Threading;
    using System.Xml.Serialization;
    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;

    /// <summary>
    /// Segment type for the master stream of a true-MIMO WLAN capture. Its settings come from what
    /// the instrument auto-identified, not from user entry. Each typed getter below returns a value
    /// only when the identified standard matches; otherwise it throws.
    /// </summary>
    [SegmentTypeInfo("WLAN MIMO True (P)", WirelessStandard.WLan_True_Mimo_M)]
    public class WlanTrueMimoMasterSegment : Wlan80211xSegment, IWlanOfdmConfig, IWlan80211nConfig, IWlan80211acConfig, IWlan80211axConfig, IWlan80211beConfig
    {
        /// <summary>
        /// Slave streams attached to this master. The master itself is not stored here, which is
        /// why StreamCount adds one.
        /// </summary>
        private Collection<WlanTrueMimoSlaveSegment> trueMimoSlaveSegment = new Collection<WlanTrueMimoSlaveSegment>();

        /// <summary>
        /// Raw auto-ID strings as the instrument reports them. They start empty, so the ToUpper
        /// calls in the typed getters never see null for fields that are only set through the
        /// property setters.
        /// </summary>
        private string dataRate = string.Empty;
        /// <summary>
        /// Holds the MCS number as text. Each standard accepts a different set of exact strings: n
        /// takes 0 to 32, ac takes 0 to 9, and ax and be take 0 to 13. Because the match is on
        /// exact text, a padded form such as "07" matches no case and throws.
        /// </summary>
        private string mcsIndex = string.Empty;
        /// <summary>
        /// Holds the PPDU type token, such as M20, VHT80 or HE40. Only the PpduType getter changes
        /// how it is displayed, and only for one token; the typed getters upper-case it before
        /// matching.
        /// </summary>
        private string ppduType = string.Empty;
        /// <summary>
        /// Text of the form RU followed by a number. The ax and be 20 MHz getters match it after
        /// upper-casing, and empty text matches no case, so those getters throw while it stays
        /// empty.
        /// </summary>
        private string RUAllocation20 = string.Empty;
        /// <summary>
        /// Matched by the ax and be 40 MHz getters in the same RU-plus-number form. The two getters
        /// accept different number sets for the same field.
        /// </summary>
        private string RUAllocation40 = string.Empty;
        /// <summary>
        /// Matched by the ax and be 80 MHz getters. The ax list starts at RU0 and the be list at
        /// RU1, so the same stored text can be valid for one standard and throw for the other.
        /// </summary>
        private string RUAllocation80 = string.Empty;
        /// <summary>
        /// Matched by the ax and be 160 MHz getters. Of all the RU lists, these two accept the
        /// widest number ranges.
        /// </summary>
        private string RUAllocation160 = string.Empty;
        /// <summary>
        /// Holds LOWER or UPPER in any casing. Both side getters upper-case it, so "lower" and
        /// "Lower" are accepted the same way.
        /// </summary>
        private string RUAllocationSide = string.Empty;
        /// <summary>
        /// Holds the PPDU format text, such as MIXED or GREENFIELD for n, SU, MU or TB for ax, and
        /// parenthesised MU forms or TB for be.
        /// </summary>
        private string ppduFormat = string.Empty;
        /// <summary>
        /// Holds "1", "2" or "4" for the ax and be LTF size getters. Digits are unchanged by the
        /// upper-casing those getters apply.
        /// </summary>
        private string ltfSize = string.Empty;
        /// <summary>
        /// Holds LESS or LARGER in any casing for the ax and be EVM limits getters.
        /// </summary>
        private string evmLimitsMode = string.Empty;
        /// <summary>
        /// Holds long or short words for n and ac, or microsecond text such as "1.6" for ax and be.
        /// The GuardInterval getter title-cases it only for display; the typed getters read it raw.
        /// </summary>
        private string guardInterval = string.Empty;
        /// <summary>
        /// Holds only the bandwidth number as text. The Bandwidth getter appends the MHz unit when
        /// it returns the value.
        /// </summary>
        private string bandwidth = string.Empty;

        /// <summary>
        /// Every field starts hidden, so nothing shows in the UI until a non-empty value arrives
        /// from auto-ID.
        /// </summary>
        private bool dataRateIsHidden = true;
        /// <summary>
        /// Kept equal to whether mcsIndex is empty. The McsIndex setter re-evaluates it on every
        /// assignment, before the value itself is compared.
        /// </summary>
        private bool mcsIndexIsHidden = true;
        /// <summary>
        /// Tracks whether ppduType is empty. The PpduType setter updates it.
        /// </summary>
        private bool ppduTypeIsHidden = true;
        /// <summary>
        /// Only the axPpduTypeNormalIsHidden and bePpduTypeNormalIsHidden getters read this, and
        /// only while ax or be respectively is the identified standard.
        /// </summary>
        private bool ppduTypeNormalIsHidden = true;
        /// <summary>
        /// Tracks whether ppduFormat is empty. The PpduFormat setter updates it.
        /// </summary>
        private bool ppduFormatIsHidden = true;
        /// <summary>
        /// Becomes true whenever GuardInterval is set to empty. For a, g and p packets,
        /// ReadAutoIdentifySettings always does that.
        /// </summary>
        private bool guardIntervalIsHidden = true;
        /// <summary>
        /// Tracks whether bandwidth is empty. The Bandwidth setter updates it, and it changes only
        /// on the OFDM path of ReadAutoIdentifySettings.
        /// </summary>
        private bool bandwidthIsHidden = true;

        /// <summary>
        /// Set only after base disposal returns. If base.Dispose throws, a later Dispose call runs
        /// the whole sequence again.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Created once with the segment. ReadAutoIdentifySettings updates this same object, sets
        /// its guard interval or clears it, and GetModulationScheme reads its modulation type
        /// afterwards.
        /// </summary>
        private WlanOfdmAutoIdInfo wlanOfdmAutoIdInfo = new WlanOfdmAutoIdInfo();

        /// <summary>
        /// Backing store for AutoIdWirelessStandard. Every typed getter compares this field
        /// directly, and CurrentStandard returns it through the property. Before the first auto-ID
        /// read it holds the enum's default value.
        /// </summary>
        private WirelessStandard autoIdWirelessStandard;

        /// <summary>
        /// The culture is captured from the thread that builds the segment. Guard interval
        /// title-casing uses that culture even if the segment is read later on another thread.
        /// </summary>
        private CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;
        /// <summary>
        /// Assigned in both constructors from cultureInfo. The GuardInterval getter calls
        /// ToTitleCase on it, so it must be set before that getter is read.
        /// </summary>
        private TextInfo textInfo;

        /// <summary>
        /// This constructor registers no measurements. It only wires the change handler and text
        /// casing, as the full constructor also does.
        /// </summary>
        public WlanTrueMimoMasterSegment()
        {
            this.PropertyChanged += this.PropertyChangedHandler;
            // Field initializers run before any constructor body, so cultureInfo already holds the
            // constructing thread's culture by the time TextInfo is taken from it here.
            this.textInfo = this.cultureInfo.TextInfo;
        }

        /// <summary>
        /// Builds a working segment and registers every measurement this segment type offers
        /// against the same driver and segment.
        /// </summary>
        public WlanTrueMimoMasterSegment(Rendalor.SELNOVAN.Mt8870x.Driver.Srw.Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container)
            : base(mt8870xSrw, mt8870xOptions, container)
        {
            // Every measurement gets the same driver and this segment instance. Eleven
            // measurements are registered, in this order, through the base's AddMeasurement.
            this.AddMeasurement(new WlanTransmitPowerMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanCrossPowerMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanPowerProfileGraphicalMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanCcdfMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanOfdmAutoIdEvmMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanOfdmAutoIdAdvancedEvmMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanSpectrumNumericMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanSpectrumGraphicalMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanOfdmEvmConstellationMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanOfdmFrequencyErrorVsTimeMeasurement(mt8870xSrw, this));
            // This is the last measurement. The event subscription and text casing come after all
            // registrations, so those stay unset while the measurements are being built.
            this.AddMeasurement(new WlanOfdmPhaseErrorVsSymbolMeasurement(mt8870xSrw, this));
            // The change handler and text casing are set after base construction, the same as in
            // the parameterless constructor.
            this.PropertyChanged += this.PropertyChangedHandler;
            this.textInfo = this.cultureInfo.TextInfo;
        }

        [DoNotDisplay]
        public int StreamCount
        {
            // Computed on every read from the live slave list, so it changes immediately after
            // AddMimoSlave or ClearMimoSlaves without any notification.
            get
            {
                // Counts the master plus its slaves. For example, three slaves give four streams,
                // and no slaves give one.
                return this.trueMimoSlaveSegment.Count + 1;
            }
        }

        /// <summary>
        /// Gets the current wireless standard.
        /// </summary>
        /// <value>
        /// The current wireless standard.
        /// </value>
        [DoNotDisplay]
        public override WirelessStandard CurrentStandard
        {
            get
            {
                // The current standard is always the auto-identified one. This segment has no
                // user-chosen standard of its own.
                return this.AutoIdWirelessStandard;
            }
        }

        /// <summary>
        /// Gets the AutoIdWirelessStandard.
        /// </summary>
        [ReNaming(DisplayedText = "Auto-ID Standard")]
        [XmlIgnore]
        public WirelessStandard AutoIdWirelessStandard
        {
            get
            {
                return this.autoIdWirelessStandard;
            }

            // The setter is private, so in this class only ReadAutoIdentifySettings changes the
            // identified standard.
            private set
            {
                // The change event is raised only on a real change, so repeated reads of the same
                // packet do not refresh bindings.
                if (this.autoIdWirelessStandard != value)
                {
                    // The field is written before the notification is raised, so anything reading
                    // the property in response already sees the new standard.
                    this.autoIdWirelessStandard = value;
                    // The property is named by a lambda rather than a string, so the notification
                    // follows the property if it is renamed.
                    this.OnPropertyChanged(() => this.AutoIdWirelessStandard);
                }
            }
        }

        /// <summary>
        /// Gets the Bandwidth
        /// </summary>
        [XmlIgnore]
        [ReNaming(DisplayedText = "Bandwidth")]
        public string Bandwidth
        {
            get
            {
                // The getter always appends the unit. With an empty value it reads " MHz", so the
                // hidden flag is what keeps that off screen.
                return string.Format("{0} MHz", this.bandwidth);
            }

            private set
            {
                // The hidden flag is set on every assignment, even when the value is unchanged. An
                // empty string is the only value that hides the field.
                if (value == string.Empty)
                {
                    // A null value is not equal to string.Empty, so it counts as non-empty here
                    // and shows the row. string.Format then renders it as " MHz".
                    this.Bandwidth_IsHidden_ = true;
                }
                else
                {
                    this.Bandwidth_IsHidden_ = false;
                }

                // The comparison is ordinal string equality. "20" and "20 " count as different,
                // and each change raises a Bandwidth notification.
                if (this.bandwidth != value)
                {
                    this.bandwidth = value;
                    // Raised after the field is stored, so the getter then returns the new value
                    // with its unit appended, for example "80 MHz".
                    this.OnPropertyChanged(() => this.Bandwidth);
                }
            }
        }

        /// <summary>
        /// Gets the bandWidthIsHidden.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public bool Bandwidth_IsHidden_
        {
            // The display side can read this to decide whether the Bandwidth row is visible. It
            // starts true from the field initializer.
            get
            {
                return this.bandwidthIsHidden;
            }

            private set
            {
                // The notification fires only when the flag flips. For example, it goes from
                // hidden to shown on the first non-empty bandwidth, and it does not fire again
                // while later packets keep a non-empty value.
                if (value != this.bandwidthIsHidden)
                {
                    this.bandwidthIsHidden = value;
                    // Raises a change for the flag property itself, separate from the Bandwidth
                    // value notification.
                    this.OnPropertyChanged(() => this.Bandwidth_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets the DataRate.
        /// </summary>
        [XmlIgnore]
        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate
        {
            get
            {
                // The getter always appends the unit. For example, "54.0" displays as "54.0 Mbps".
                // An empty rate displays as " Mbps", and the hidden flag suppresses it.
                return string.Format("{0} Mbps", this.dataRate);
            }

            private set
            {
                // An empty string hides the rate. Any other value, including whitespace, shows it.
                if (value == string.Empty)
                {
                    this.DataRate_IsHidden_ = true;
                }
                else
                {
                    this.DataRate_IsHidden_ = false;
                }

                // For example, assigning "6.0" twice raises one DataRate change. On the second
                // call, the flag is set to false again, which raises nothing.
                if (this.dataRate != value)
                {
                    // The raw text is stored without the unit. ofdmDataRate matches this field
                    // directly, not the formatted getter output.
                    this.dataRate = value;
                    this.OnPropertyChanged(() => this.DataRate);
                }
            }
        }

        /// <summary>
        /// Gets the dataRateIsHidden.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public bool DataRate_IsHidden_
        {
            // Starts true, so the data rate row is hidden until the first non-empty rate is read.
            get
            {
                return this.dataRateIsHidden;
            }

            private set
            {
                // The notification fires only when the flag actually flips.
                if (value != this.dataRateIsHidden)
                {
                    this.dataRateIsHidden = value;
                    this.OnPropertyChanged(() => this.DataRate_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets the GuardInterval.
        /// </summary>
        [ReNaming(DisplayedText = "Guard Interval")]
        [XmlIgnore]
        public string GuardInterval
        {
            get
            {
                // ToTitleCase leaves all-capital words untouched, so the value is lowered first.
                // For example, "SHORT" becomes "short" and then "Short".
                return this.textInfo.ToTitleCase(this.guardInterval.ToLower());
            }

            private set
            {
                // An empty string hides the guard interval. For a, g and p the read routine always
                // assigns empty here.
                if (value == string.Empty)
                {
                    // Hiding happens before the value comparison, so the flag is correct even when
                    // the stored text is already empty and no GuardInterval change is raised.
                    this.GuardInterval_IsHidden_ = true;
                }
                else
                {
                    this.GuardInterval_IsHidden_ = false;
                }

                // The stored raw text keeps the instrument's casing. The typed getters compare it
                // in upper case.
                if (this.guardInterval != value)
                {
                    // Microsecond text such as "0.8" has no letters, so the getter's title-casing
                    // returns it unchanged. "LONG" is shown as "Long".
                    this.guardInterval = value;
                    this.OnPropertyChanged(() => this.GuardInterval);
                }
            }
        }

        /// <summary>
        /// Gets the guardIntervalIsHidden.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public bool GuardInterval_IsHidden_
        {
            // Reports whether the guard interval row is hidden. It stays true after a, g or p
            // packets, whatever guard interval the instrument detected.
            get
            {
                return this.guardIntervalIsHidden;
            }

            private set
            {
                // The notification fires only on a real flip, as in the other hidden-flag setters.
                if (value != this.guardIntervalIsHidden)
                {
                    this.guardIntervalIsHidden = value;
                    this.OnPropertyChanged(() => this.GuardInterval_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets the PpduFormat.
        /// </summary>
        [ReNaming(DisplayedText = "PPDU Format")]
        [XmlIgnore]
        public string PpduFormat
        {
            get
            {
                // The format is shown exactly as the instrument reports it, with no casing change.
                return this.ppduFormat;
            }

            private set
            {
                // An empty string hides the format row.
                if (value == string.Empty)
                {
                    this.PpduFormat_IsHidden_ = true;
                }
                else
                {
                    this.PpduFormat_IsHidden_ = false;
                }

                // The getter returns this field as it is, so nPpduFormat, axPpduFormat and
                // bePpduFormat parse exactly the text that is displayed.
                if (this.ppduFormat != value)
                {
                    this.ppduFormat = value;
                    this.OnPropertyChanged(() => this.PpduFormat);
                }
            }
        }

        /// <summary>
        /// Gets the ppduFormatIsHidden.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public bool PpduFormat_IsHidden_
        {
            // Hidden for non-OFDM standards, because ReadAutoIdentifySettings writes empty format
            // text for them.
            get
            {
                return this.ppduFormatIsHidden;
            }

            private set
            {
                // The notification fires only when the flag changes.
                if (value != this.ppduFormatIsHidden)
                {
                    this.ppduFormatIsHidden = value;
                    this.OnPropertyChanged(() => this.PpduFormat_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets the PpduType.
        /// </summary>
        [XmlIgnore]
        [ReNaming(DisplayedText = "PPDU Type")]
        public string PpduType
        {
            get
            {
                // The instrument's "VHT80_80" token is shown with a plus sign. The stored field
                // keeps the underscore form, which acPpduType matches.
                if (this.ppduType == "VHT80_80")
                {
                    // The comparison is case-sensitive. A lower-case "vht80_80" is shown
                    // unchanged, even though acPpduType accepts it after upper-casing.
                    return "VHT80+80";
                }

                // Every other token, including empty, is returned exactly as stored. For example,
                // "HE40" displays as "HE40".
                return this.ppduType;
            }

            private set
            {
                // An empty string hides the PPDU type row.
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
                    // Stores the underscore form when the instrument sends it. Only the getter
                    // substitutes the plus sign, so the typed getters keep matching the stored
                    // token.
                    this.ppduType = value;
                    this.OnPropertyChanged(() => this.PpduType);
                }
            }
        }

        /// <summary>
        /// Gets the ppduTypeIsHidden.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public bool PpduType_IsHidden_
        {
            // Hidden when the stored PPDU type is empty, which is the case for every non-OFDM
            // packet.
            get
            {
                return this.ppduTypeIsHidden;
            }

            private set
            {
                // The notification fires only when the flag flips.
                if (value != this.ppduTypeIsHidden)
                {
                    this.ppduTypeIsHidden = value;
                    this.OnPropertyChanged(() => this.PpduType_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets the McsIndex.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        [XmlIgnore]
        public string McsIndex
        {
            get
            {
                // The MCS index is kept as text. The typed getters parse it per standard, and
                // their accepted ranges differ.
                return this.mcsIndex;
            }

            private set
            {
                // An empty string hides the MCS row. Standards without an MCS, such as a/g, come
                // through as empty.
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
                    // Stored as text without parsing. An invalid index is accepted here and only
                    // causes an exception later, when a typed MCS getter is read.
                    this.mcsIndex = value;
                    this.OnPropertyChanged(() => this.McsIndex);
                }
            }
        }

        /// <summary>
        /// Gets the mcsIndexIsHidden.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public bool McsIndex_IsHidden_
        {
            // The MCS row stays visible for n, ac, ax and be packets that report an index, and it
            // is hidden whenever empty text is written.
            get
            {
                return this.mcsIndexIsHidden;
            }

            private set
            {
                // The notification fires only on a change of the flag.
                if (value != this.mcsIndexIsHidden)
                {
                    this.mcsIndexIsHidden = value;
                    this.OnPropertyChanged(() => this.McsIndex_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Holds the detailed auto-ID record. The same instance is reused and updated in place on
        /// every read, never replaced.
        /// </summary>
        [ReNaming(DisplayedText = "Auto-ID Information")]
        public WlanOfdmAutoIdInfo autoIdInformation
        {
            get
            {
                // There is no setter, so callers can read and change the record through this
                // property but can never swap it for another instance.
                return this.wlanOfdmAutoIdInfo;
            }
        }

        /// <summary>
        /// Not displayed. It exposes the a/g rate as an enum, built from the raw rate text rather
        /// than from the unit-formatted DataRate.
        /// </summary>
        [DoNotDisplay]
        public WlanOfdmDataRate ofdmDataRate
        {
            get
            {
                // The default is 54 Mbps. It is returned for any standard other than a/g and for
                // any rate text not listed below.
                WlanOfdmDataRate rate = WlanOfdmDataRate.FiftyFourMbps;

                // WLan_P is not part of this test. A p packet read with the 802.11p option on
                // therefore also returns the 54 Mbps default.
                if (AutoIdWirelessStandard == WirelessStandard.WLan_A ||
                    AutoIdWirelessStandard == WirelessStandard.WLan_G)
                {
                    // The match is exact on the instrument's text. "6.0" matches, but "6" would
                    // fall back to 54.
                    switch (dataRate)
                    {
                        // For example, a g packet with rate text "12.0" gives TwelveMbps, while
                        // "12.00" matches no case and keeps the 54 Mbps default.
                        case "6.0":
                            rate = WlanOfdmDataRate.SixMbps;
                            break;
                        case "9.0":
                            rate = WlanOfdmDataRate.NineMbps;
                            break;
                        case "12.0":
                            rate = WlanOfdmDataRate.TwelveMbps;
                            break;
                        case "18.0":
                            rate = WlanOfdmDataRate.EighteenMbps;
                            break;
                        case "24.0":
                            rate = WlanOfdmDataRate.TwentyFourMbps;
                            break;
                        case "36.0":
                            rate = WlanOfdmDataRate.ThirtySixMbps;
                            break;
                        case "48.0":
                            rate = WlanOfdmDataRate.FortyEightMbps;
                            break;
                        // This explicit case returns the same value as the default, so "54.0" and
                        // any unknown text give the same result.
                        case "54.0":
                            rate = WlanOfdmDataRate.FiftyFourMbps;
                            break;
                    }
                }

                // Unlike the n, ac, ax and be getters, this getter never throws. Every path
                // returns a rate.
                return rate;
            }
        }

        /// <summary>
        /// Typed n MCS value. It is valid only while the identified standard is WLan_N.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211nMcsIndex nMcsIndex
        {
            // Reads McsIndex, which returns the raw field unchanged, so no unit or casing change
            // is applied before matching.
            get
            {
                // Left unassigned until a case matches. Definite assignment still holds, because
                // every path that skips an assignment throws.
                Wlan80211nMcsIndex mcsIndex;

                // Only WLan_N passes. After an a, g, ac, ax or be packet, this getter reaches the
                // exception below.
                if (autoIdWirelessStandard == WirelessStandard.WLan_N)
                {
                    // Indexes 0–31 fold onto the eight base MCS values by index modulo 8. For
                    // example, "17" gives Mcs1 and "31" gives Mcs7. Index 32 has its own entry.
                    switch (McsIndex)
                    {
                        // For example, "24" gives 24 mod 8 = 0, so the result is Mcs0.
                        case "0": case "8": case "16": case "24":
                            mcsIndex = Wlan80211nMcsIndex.Mcs0;
                            break;
            
                        case "1": case "9": case "17": case "25":
                            mcsIndex = Wlan80211nMcsIndex.Mcs1;
                            break;
            
                        case "2": case "10": case "18": case "26":
                            mcsIndex = Wlan80211nMcsIndex.Mcs2;
                            break;
            
                        // For example, "19" gives 19 mod 8 = 3, so the result is Mcs3.
                        case "3": case "11": case "19": case "27":
                            mcsIndex = Wlan80211nMcsIndex.Mcs3;
                            break;
            
                        case "4": case "12": case "20": case "28":
                            mcsIndex = Wlan80211nMcsIndex.Mcs4;
                            break;
            
                        case "5": case "13": case "21": case "29":
                            mcsIndex = Wlan80211nMcsIndex.Mcs5;
                            break;
            
                        case "6": case "14": case "22": case "30":
                            mcsIndex = Wlan80211nMcsIndex.Mcs6;
                            break;
            
                        case "7": case "15": case "23": case "31":
                            mcsIndex = Wlan80211nMcsIndex.Mcs7;
                            break;

                        // "32" is the only value above 31 that is accepted. "33", or a padded
                        // "032", throws.
                        case "32":
                            mcsIndex = Wlan80211nMcsIndex.Mcs32;
                            break;

                        // Any other text, including empty, throws rather than returning a default.
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid MCS index for 80211n: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    // Reading any n-specific value while another standard is identified throws, so
                    // callers must check CurrentStandard first.
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211n function: {0}.", this.autoIdWirelessStandard));
                }

                // Reached only through one of the nine case groups. Every other path has already
                // thrown.
                return mcsIndex;
            }
        }

        /// <summary>
        /// Typed n guard interval. It is valid only while WLan_N is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211nGuardInterval nGuardInterval
        {
            get
            {
                // Assigned only in the two matching cases.
                Wlan80211nGuardInterval interval;

                // After an a or g packet, GuardInterval is stored as empty, but this check throws
                // before that empty text would be examined.
                if (autoIdWirelessStandard == WirelessStandard.WLan_N)
                {
                    // The guard interval text is compared in upper case, so "Short" and "SHORT"
                    // both match.
                    switch (guardInterval.ToUpper())
                    {
                        // For example, stored "Long" upper-cases to "LONG" and gives Long.
                        case "LONG":
                            interval = Wlan80211nGuardInterval.Long;
                            break;

                        case "SHORT":
                            interval = Wlan80211nGuardInterval.Short;
                            break;

                        // Microsecond text such as "0.8", which ax and be use, is not accepted for
                        // n and ends here.
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid guard interval for 80211n: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    // For example, reading this after an ac packet lands here, and the message
                    // names the identified standard.
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211n function: {0}.", this.autoIdWirelessStandard));
                }

                // Returned only when one of the two words matched.
                return interval;
            }
        }

        /// <summary>
        /// Typed n PPDU type. It is valid only while WLan_N is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211nPpduType nPpduType
        {
            get
            {
                // Assigned only by one of the five listed tokens.
                Wlan80211nPpduType type;

                // The standard check comes first, so a non-n token such as "VHT80" never reaches
                // the switch unless n is identified.
                if (autoIdWirelessStandard == WirelessStandard.WLan_N)
                {
                    // The n PPDU type tokens are compared in upper case. Any token not listed here
                    // throws.
                    switch (ppduType.ToUpper())
                    {
                        // For example, "m20" upper-cases to "M20" and gives the 20 MHz type.
                        case "M20":
                            type = Wlan80211nPpduType.Ppdu20MHz;
                            break;

                        case "M40":
                            type = Wlan80211nPpduType.Ppdu40MHz;
                            break;

                        // For example, "m40upper" upper-cases to "M40UPPER" and gives the 40 MHz
                        // upper type.
                        case "M40UPPER":
                            type = Wlan80211nPpduType.Ppdu40MHzUpper;
                            break;

                        case "M40LOWER":
                            type = Wlan80211nPpduType.Ppdu40MHzLower;
                            break;

                        // The token ends in DUP and maps to the member named Ppdu40MHzDuplex.
                        case "M40DUP":
                            type = Wlan80211nPpduType.Ppdu40MHzDuplex;
                            break;

                        // VHT and HE tokens, and empty text, are not listed and throw.
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid PPDU type for 80211n: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    // This exception is raised whenever a non-n standard is identified, whatever
                    // ppduType holds.
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211n function: {0}.", this.autoIdWirelessStandard));
                }

                // Returned only after one of the five tokens matched.
                return type;
            }
        }

        /// <summary>
        /// Typed n PPDU format. It is valid only while WLan_N is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211nPpduFormat nPpduFormat
        {
            get
            {
                // Assigned only in the two matching cases.
                Wlan80211nPpduFormat format;

                // The same standard gate as the other n getters.
                if (autoIdWirelessStandard == WirelessStandard.WLan_N)
                {
                    // Only mixed and greenfield are accepted. Any other format text throws.
                    switch (ppduFormat.ToUpper())
                    {
                        // For example, "Mixed" upper-cases to "MIXED" and gives HtMixed.
                        case "MIXED":
                            format = Wlan80211nPpduFormat.HtMixed;
                            break;

                        // For example, "Greenfield" becomes "GREENFIELD" and gives HtGreenfield.
                        case "GREENFIELD":
                            format = Wlan80211nPpduFormat.HtGreenfield;
                            break;

                        // Empty text and the ax or be format words all fall here and throw.
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid PPDU Format for 80211n: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    // The exception names the identified standard, not the stored format.
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211n function: {0}.", this.autoIdWirelessStandard));
                }

                // Returned only after a match.
                return format;
            }
        }

        /// <summary>
        /// Typed ac MCS value. It is valid only while WLan_AC is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211acMcsIndex acMcsIndex
        {
            get
            {
                // Assigned only by one of the ten digit cases.
                Wlan80211acMcsIndex mcsIndex;

                // Only WLan_AC passes. Any other identified standard goes to the exception below.
                if (autoIdWirelessStandard == WirelessStandard.WLan_AC)
                {
                    // The raw field is matched, and only 0–9 are accepted. Unlike n, there is no
                    // folding.
                    switch (this.mcsIndex)
                    {
                        // The switch reads the raw field rather than the McsIndex property. Both
                        // return the same text.
                        case "0":
                            mcsIndex = Wlan80211acMcsIndex.Mcs0;
                            break;
          
                        case "1":
                            mcsIndex = Wlan80211acMcsIndex.Mcs1;
                            break;
          
                        case "2":
                            mcsIndex = Wlan80211acMcsIndex.Mcs2;
                            break;
          
                        case "3":
                            mcsIndex = Wlan80211acMcsIndex.Mcs3;
                            break;
          
                        case "4":
                            mcsIndex = Wlan80211acMcsIndex.Mcs4;
                            break;
          
                        case "5":
                            mcsIndex = Wlan80211acMcsIndex.Mcs5;
                            break;
          
                        case "6":
                            mcsIndex = Wlan80211acMcsIndex.Mcs6;
                            break;
          
                        case "7":
                            mcsIndex = Wlan80211acMcsIndex.Mcs7;
                            break;
          
                        case "8":
                            mcsIndex = Wlan80211acMcsIndex.Mcs8;
                            break;
          
                        // "9" is the highest value accepted here. "10" through "13", which ax and
                        // be accept, throw for ac.
                        case "9":
                            mcsIndex = Wlan80211acMcsIndex.Mcs9;
                            break;

                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid MCS index for 80211ac: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    // For example, after an n packet, this getter throws here even if the MCS text
                    // would have been a valid ac index.
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211ac function: {0}.", this.autoIdWirelessStandard));
                }

                return mcsIndex;
            }
        }

        /// <summary>
        /// Typed ac guard interval. It is valid only while WLan_AC is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211acGuardInterval acGuardInterval
        {
            get
            {
                // Assigned only by LONG or SHORT.
                Wlan80211acGuardInterval interval;

                // The same gate pattern as the other ac getters.
                if (autoIdWirelessStandard == WirelessStandard.WLan_AC)
                {
                    // The ac guard interval uses the same long/short text as n.
                    switch (guardInterval.ToUpper())
                    {
                        // For example, "long" and "Long" both upper-case to "LONG".
                        case "LONG":
                            interval = Wlan80211acGuardInterval.Long;
                            break;

                        case "SHORT":
                            interval = Wlan80211acGuardInterval.Short;
                            break;

                        // Microsecond text and empty text end here and throw.
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid guard interval for 80211ac: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    // Raised whenever a standard other than ac is identified.
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211ac function: {0}.", this.autoIdWirelessStandard));
                }

                return interval;
            }
        }

        /// <summary>
        /// Typed ac PPDU type. It is valid only while WLan_AC is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211acPpduType acPpduType
        {
            get
            {
                // Assigned only by one of the five listed VHT tokens.
                Wlan80211acPpduType type;

                // Only WLan_AC passes.
                if (autoIdWirelessStandard == WirelessStandard.WLan_AC)
                {
                    // Upper-casing comes first, so "vht40" and "VHT40" both give the 40 MHz type.
                    switch (ppduType.ToUpper())
                    {
                        case "VHT20":
                            type = Wlan80211acPpduType.Ppdu20MHz;
                            break;

                        case "VHT40":
                            type = Wlan80211acPpduType.Ppdu40MHz;
                            break;

                        // Both the contiguous 80 MHz type and the 80+80 type map to the 80 MHz
                        // setting.
                        case "VHT80":
                        // The stored token keeps its underscore, because the PpduType getter
                        // changes only what is displayed. Matching on the underscore form is
                        // therefore what catches the 80+80 case here.
                        case "VHT80_80":
                            type = Wlan80211acPpduType.Ppdu80MHz;
                            break;

                        // For example, "VHT160" gives the 160 MHz type.
                        case "VHT160":
                            type = Wlan80211acPpduType.Ppdu160MHz;
                            break;

                        // n tokens such as "M20", and HE tokens, are not accepted for ac and
                        // throw.
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid PPDU type for 80211ac: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    // This exception is raised whenever a non-ac standard is identified.
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211ac function: {0}.", this.autoIdWirelessStandard));
                }

                return type;
            }
        }

        /// <summary>
        /// Typed ax MCS value. It is valid only while WLan_AX is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axMcsIndex axMcsIndex
        {
            get
            {
                // Assigned only by one of the fourteen digit cases.
                Wlan80211axMcsIndex mcsIndex;

                // Only WLan_AX passes. A be packet with the same index text still throws here.
                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // For ax, indexes 0–13 are accepted. Anything else throws.
                    switch (this.mcsIndex)
                    {
                        // The switch reads the raw field without upper-casing. Digits have no
                        // case, so the result would be the same either way.
                        case "0":
                            mcsIndex = Wlan80211axMcsIndex.Mcs0;
                            break;

                        case "1":
                            mcsIndex = Wlan80211axMcsIndex.Mcs1;
                            break;

                        case "2":
                            mcsIndex = Wlan80211axMcsIndex.Mcs2;
                            break;

                        case "3":
                            mcsIndex = Wlan80211axMcsIndex.Mcs3;
                            break;

                        case "4":
                            mcsIndex = Wlan80211axMcsIndex.Mcs4;
                            break;

                        case "5":
                            mcsIndex = Wlan80211axMcsIndex.Mcs5;
                            break;

                        case "6":
                            mcsIndex = Wlan80211axMcsIndex.Mcs6;
                            break;

                        case "7":
                            mcsIndex = Wlan80211axMcsIndex.Mcs7;
                            break;

                        case "8":
                            mcsIndex = Wlan80211axMcsIndex.Mcs8;
                            break;

                        case "9":
                            mcsIndex = Wlan80211axMcsIndex.Mcs9;
                            break;

                        // Two-digit values from "10" up to "13" are accepted for ax, unlike for
                        // ac.
                        case "10":
                            mcsIndex = Wlan80211axMcsIndex.Mcs10;
                            break;

                        case "11":
                            mcsIndex = Wlan80211axMcsIndex.Mcs11;
                            break;

                        case "12":
                            mcsIndex = Wlan80211axMcsIndex.Mcs12;
                            break;

                        // "13" is the highest value accepted. "14" throws.
                        case "13":
                            mcsIndex = Wlan80211axMcsIndex.Mcs13;
                            break;

                        // Empty text, padded digits and values above 13 all end here.
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid MCS index for 80211ax: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                }

                return mcsIndex;
            }
        }

        /// <summary>
        /// Typed ax guard interval. It is valid only while WLan_AX is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axGuardInterval axGuardInterval
        {
            get
            {
                Wlan80211axGuardInterval interval;
                // The same gate pattern as the other ax getters.
                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // For ax, the guard interval arrives as microsecond text: "0.8", "1.6" or
                    // "3.2". These map to the enum members as named.
                    switch (guardInterval.ToUpper())
                    {
                        // ToUpper leaves digits and the decimal point unchanged, so the text must
                        // be exactly "0.8", "1.6" or "3.2". "0.80" throws.
                        case "0.8":
                            interval = Wlan80211axGuardInterval.Gi08us;
                            break;

                        case "1.6":
                            interval = Wlan80211axGuardInterval.Gi16us;
                            break;

                        // "3.2" is the longest guard interval listed.
                        case "3.2":
                            interval = Wlan80211axGuardInterval.Gi32us;
                            break;
                        // Long or short words, which n and ac use, are not accepted for ax and end
                        // here.
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid guard interval for 80211ax: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                }
                return interval;
            }
        }

        /// <summary>
        /// Typed ax PPDU type. It is valid only while WLan_AX is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axPpduType axPpduType
        {
            get
            {
                Wlan80211axPpduType type;
                // Only WLan_AX passes.
                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // Only the HE20/40/80/160 tokens are accepted.
                    switch (ppduType.ToUpper())
                    {
                        // For example, "he20" upper-cases to "HE20" and gives the 20 MHz type.
                        case "HE20":
                            type = Wlan80211axPpduType.Ppdu20MHz;
                            break;
                        case "HE40":
                            type = Wlan80211axPpduType.Ppdu40MHz;
                            break;
                        case "HE80":
                            type = Wlan80211axPpduType.Ppdu80MHz;
                            break;
                        // For example, "HE160" gives the 160 MHz type. No 80+80 form is listed for
                        // ax.
                        case "HE160":
                            type = Wlan80211axPpduType.Ppdu160MHz;
                            break;
                        // VHT and M tokens, and empty text, end here and throw.
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid PPDU type for 80211ax: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                }
                return type;
            }
        }
        /// <summary>
        /// Not displayed. It reports whether the normal PPDU type control is hidden for ax.
        /// </summary>
        [DoNotDisplay]
        public Boolean axPpduTypeNormalIsHidden
        {
            get{
                // The flag is reported only for ax. For every other standard the control stays
                // hidden.
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // Unlike the typed getters, this getter never throws, so it can be read
                    // whatever standard is identified.
                    return this.ppduTypeNormalIsHidden;
                }
                else
                {
                    // Any standard other than ax, including be, returns hidden here.
                    return true;
                }
            }

        }
        /// <summary>
        /// Typed ax 20 MHz RU allocation. It is valid only while WLan_AX is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axRUAllocation20 axRUAllocation20
        {
            get
            {
                Wlan80211axRUAllocation20 RUAllocation;
                // The same standard gate as the other ax getters.
                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // Only the listed RU indexes are accepted for 20 MHz. The list has gaps, and
                    // any unlisted index throws with the raw text in the message.
                    switch (RUAllocation20.ToUpper())
                    {
                        // Sixteen tokens are accepted for 20 MHz: RU0 to RU8, RU37 to RU40, RU53,
                        // RU54 and RU61.
                        case "RU0":
                            RUAllocation = Wlan80211axRUAllocation20.RUAllocation0;
                            break;
                        case "RU1":
                            RUAllocation = Wlan80211axRUAllocation20.RUAllocation1;
                            break;
                        case "RU2":
                            RUAllocation = Wlan80211axRUAllocation20.RUAllocation2;
                            break;
                        case "RU3":
                            RUAllocation = Wlan80211axRUAllocation20.RUAllocation3;
                            break;
                        case "RU4":
                            RUAllocation = Wlan80211axRUAllocation20.RUAllocation4;
                            break;
                        case "RU5":
                            RUAllocation = Wlan80211axRUAllocation20.RUAllocation5;
                            break;
                        case "RU6":
                            RUAllocation = Wlan80211axRUAllocation20.RUAllocation6;
                            break;
                        case "RU7":
                            RUAllocation = Wlan80211axRUAllocation20.RUAllocation7;
                            break;
                        case "RU8":
                            RUAllocation = Wlan80211axRUAllocation20.RUAllocation8;
                            break;
                        // For example, "ru37" upper-cases to "RU37" and gives RUAllocation37.
                        // "RU9" is not listed and throws.
                        case "RU37":
                            RUAllocation = Wlan80211axRUAllocation20.RUAllocation37;
                            break;
                        case "RU38":
                            RUAllocation = Wlan80211axRUAllocation20.RUAllocation38;
                            break;
                        case "RU39":
                            RUAllocation = Wlan80211axRUAllocation20.RUAllocation39;
                            break;
                        case "RU40":
                            RUAllocation = Wlan80211axRUAllocation20.RUAllocation40;
                            break;
                        // The accepted numbers jump from RU40 to RU53. Anything in between throws.
                        case "RU53":
                            RUAllocation = Wlan80211axRUAllocation20.RUAllocation53;
                            break;
                        case "RU54":
                            RUAllocation = Wlan80211axRUAllocation20.RUAllocation54;
                            break;
                        // RU61 is the highest token accepted for 20 MHz.
                        case "RU61":
                            RUAllocation = Wlan80211axRUAllocation20.RUAllocation61;
                            break;
                        // Unlike most of the other getters, this message carries the raw RU field,
                        // so the rejected text appears in the exception as it was stored.
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid RU Allocation for 80211ax: {0}.", this.RUAllocation20));
                    }
                }
                else
                {
                    // This exception is raised whenever ax is not the identified standard.
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                }
                // Returned only after one of the sixteen tokens matched.
                return RUAllocation;
            }
        }


        /// <summary>
        /// Typed ax 40 MHz RU allocation. It is valid only while WLan_AX is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axRUAllocation40 axRUAllocation40
        {
            get
            {
                Wlan80211axRUAllocation40 RUAllocation;
                // The same standard gate as the other ax getters.
                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // The 40 MHz list is also sparse. Unlisted indexes throw.
                    switch (RUAllocation40.ToUpper())
                    {
                        // Thirty-three tokens are accepted for 40 MHz: RU0 to RU17, RU37 to RU44,
                        // RU53 to RU56, RU61, RU62 and RU65.
                        case "RU0":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation0;
                            break;
                        case "RU1":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation1;
                            break;
                        case "RU2":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation2;
                            break;
                        case "RU3":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation3;
                            break;
                        case "RU4":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation4;
                            break;
                        case "RU5":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation5;
                            break;
                        case "RU6":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation6;
                            break;
                        case "RU7":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation7;
                            break;
                        case "RU8":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation8;
                            break;
                        // RU9 to RU17 are accepted here but throw in the 20 MHz getter.
                        case "RU9":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation9;
                            break;
                        case "RU10":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation10;
                            break;
                        case "RU11":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation11;
                            break;
                        case "RU12":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation12;
                            break;
                        case "RU13":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation13;
                            break;
                        case "RU14":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation14;
                            break;
                        case "RU15":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation15;
                            break;
                        case "RU16":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation16;
                            break;
                        case "RU17":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation17;
                            break;
                        // The numbers jump from RU17 to RU37. RU18 to RU36 throw.
                        case "RU37":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation37;
                            break;
                        case "RU38":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation38;
                            break;
                        case "RU39":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation39;
                            break;
                        case "RU40":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation40;
                            break;
                        case "RU41":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation41;
                            break;
                        case "RU42":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation42;
                            break;
                        case "RU43":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation43;
                            break;
                        case "RU44":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation44;
                            break;
                        // RU53 to RU56 form the next accepted block.
                        case "RU53":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation53;
                            break;
                        case "RU54":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation54;
                            break;
                        case "RU55":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation55;
                            break;
                        case "RU56":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation56;
                            break;
                        // RU61 and RU62 are accepted here.
                        case "RU61":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation61;
                            break;
                        case "RU62":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation62;
                            break;
                        // RU65 is accepted even though RU63 and RU64 are not.
                        case "RU65":
                            RUAllocation = Wlan80211axRUAllocation40.RUAllocation65;
                            break;
                        // The rejected raw text appears in the exception message.
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid RU Allocation for 80211ax: {0}.", this.RUAllocation40));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                }
                return RUAllocation;
            }
        }


        /// <summary>
        /// Typed ax 80 MHz RU allocation. It is valid only while WLan_AX is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axRUAllocation80 axRUAllocation80
        {
            get
            {
                Wlan80211axRUAllocation80 RUAllocation;
                // The same standard gate as the other ax getters.
                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // The 80 MHz list covers RU0 through RU67 contiguously.
                    switch (RUAllocation80.ToUpper())
                    {
                        // The list holds 68 tokens, RU0 to RU67, each mapped to the member with
                        // the same number.
                        case "RU0":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation0;
                            break;
                        case "RU1":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation1;
                            break;
                        case "RU2":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation2;
                            break;
                        case "RU3":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation3;
                            break;
                        case "RU4":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation4;
                            break;
                        case "RU5":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation5;
                            break;
                        case "RU6":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation6;
                            break;
                        case "RU7":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation7;
                            break;
                        case "RU8":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation8;
                            break;
                        case "RU9":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation9;
                            break;
                        case "RU10":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation10;
                            break;
                        case "RU11":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation11;
                            break;
                        case "RU12":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation12;
                            break;
                        case "RU13":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation13;
                            break;
                        case "RU14":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation14;
                            break;
                        case "RU15":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation15;
                            break;
                        case "RU16":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation16;
                            break;
                        case "RU17":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation17;
                            break;
                        case "RU18":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation18;
                            break;
                        case "RU19":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation19;
                            break;
                        case "RU20":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation20;
                            break;
                        case "RU21":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation21;
                            break;
                        case "RU22":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation22;
                            break;
                        case "RU23":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation23;
                            break;
                        case "RU24":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation24;
                            break;
                        case "RU25":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation25;
                            break;
                        case "RU26":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation26;
                            break;
                        case "RU27":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation27;
                            break;
                        case "RU28":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation28;
                            break;
                        case "RU29":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation29;
                            break;
                        case "RU30":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation30;
                            break;
                        case "RU31":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation31;
                            break;
                        case "RU32":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation32;
                            break;
                        case "RU33":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation33;
                            break;
                        case "RU34":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation34;
                            break;
                        case "RU35":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation35;
                            break;
                        case "RU36":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation36;
                            break;
                        case "RU37":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation37;
                            break;
                        case "RU38":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation38;
                            break;
                        case "RU39":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation39;
                            break;
                        case "RU40":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation40;
                            break;
                        case "RU41":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation41;
                            break;
                        case "RU42":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation42;
                            break;
                        case "RU43":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation43;
                            break;
                        case "RU44":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation44;
                            break;
                        case "RU45":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation45;
                            break;
                        case "RU46":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation46;
                            break;
                        case "RU47":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation47;
                            break;
                        case "RU48":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation48;
                            break;
                        case "RU49":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation49;
                            break;
                        case "RU50":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation50;
                            break;
                        case "RU51":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation51;
                            break;
                        case "RU52":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation52;
                            break;
                        case "RU53":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation53;
                            break;
                        case "RU54":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation54;
                            break;
                        case "RU55":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation55;
                            break;
                        case "RU56":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation56;
                            break;
                        case "RU57":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation57;
                            break;
                        case "RU58":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation58;
                            break;
                        case "RU59":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation59;
                            break;
                        case "RU60":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation60;
                            break;
                        case "RU61":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation61;
                            break;
                        case "RU62":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation62;
                            break;
                        case "RU63":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation63;
                            break;
                        case "RU64":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation64;
                            break;
                        case "RU65":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation65;
                            break;
                        case "RU66":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation66;
                            break;
                        // RU67 is the last accepted token. RU68 throws here, although the 160 MHz
                        // getter accepts it.
                        case "RU67":
                            RUAllocation = Wlan80211axRUAllocation80.RUAllocation67;
                            break;
                        // The rejected raw text appears in the exception message.
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid RU Allocation for 80211ax: {0}.", this.RUAllocation80));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                }
                return RUAllocation;
            }
        }

        /// <summary>
        /// Typed ax 160 MHz RU allocation. It is valid only while WLan_AX is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axRUAllocation160 axRUAllocation160
        {
            get
            {
                Wlan80211axRUAllocation160 RUAllocation;
                // The same standard gate as the other ax getters.
                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // The 160 MHz list covers RU0 through RU68 contiguously.
                    switch (RUAllocation160.ToUpper())
                    {
                        // The list holds 69 tokens, RU0 to RU68, each mapped to the member with
                        // the same number.
                        case "RU0":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation0;
                            break;
                        case "RU1":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation1;
                            break;
                        case "RU2":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation2;
                            break;
                        case "RU3":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation3;
                            break;
                        case "RU4":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation4;
                            break;
                        case "RU5":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation5;
                            break;
                        case "RU6":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation6;
                            break;
                        case "RU7":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation7;
                            break;
                        case "RU8":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation8;
                            break;
                        case "RU9":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation9;
                            break;
                        case "RU10":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation10;
                            break;
                        case "RU11":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation11;
                            break;
                        case "RU12":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation12;
                            break;
                        case "RU13":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation13;
                            break;
                        case "RU14":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation14;
                            break;
                        case "RU15":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation15;
                            break;
                        case "RU16":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation16;
                            break;
                        case "RU17":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation17;
                            break;
                        case "RU18":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation18;
                            break;
                        case "RU19":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation19;
                            break;
                        case "RU20":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation20;
                            break;
                        case "RU21":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation21;
                            break;
                        case "RU22":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation22;
                            break;
                        case "RU23":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation23;
                            break;
                        case "RU24":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation24;
                            break;
                        case "RU25":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation25;
                            break;
                        case "RU26":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation26;
                            break;
                        case "RU27":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation27;
                            break;
                        case "RU28":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation28;
                            break;
                        case "RU29":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation29;
                            break;
                        case "RU30":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation30;
                            break;
                        case "RU31":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation31;
                            break;
                        case "RU32":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation32;
                            break;
                        case "RU33":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation33;
                            break;
                        case "RU34":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation34;
                            break;
                        case "RU35":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation35;
                            break;
                        case "RU36":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation36;
                            break;
                        case "RU37":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation37;
                            break;
                        case "RU38":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation38;
                            break;
                        case "RU39":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation39;
                            break;
                        case "RU40":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation40;
                            break;
                        case "RU41":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation41;
                            break;
                        case "RU42":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation42;
                            break;
                        case "RU43":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation43;
                            break;
                        case "RU44":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation44;
                            break;
                        case "RU45":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation45;
                            break;
                        case "RU46":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation46;
                            break;
                        case "RU47":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation47;
                            break;
                        case "RU48":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation48;
                            break;
                        case "RU49":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation49;
                            break;
                        case "RU50":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation50;
                            break;
                        case "RU51":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation51;
                            break;
                        case "RU52":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation52;
                            break;
                        case "RU53":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation53;
                            break;
                        case "RU54":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation54;
                            break;
                        case "RU55":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation55;
                            break;
                        case "RU56":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation56;
                            break;
                        case "RU57":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation57;
                            break;
                        case "RU58":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation58;
                            break;
                        case "RU59":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation59;
                            break;
                        case "RU60":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation60;
                            break;
                        case "RU61":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation61;
                            break;
                        case "RU62":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation62;
                            break;
                        case "RU63":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation63;
                            break;
                        case "RU64":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation64;
                            break;
                        case "RU65":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation65;
                            break;
                        case "RU66":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation66;
                            break;
                        case "RU67":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation67;
                            break;
                        // RU68 is accepted only in this widest ax list.
                        case "RU68":
                            RUAllocation = Wlan80211axRUAllocation160.RUAllocation68;
                            break;
                        // For example, "RU69" ends here with the raw text in the message.
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid RU Allocation for 80211ax: {0}.", this.RUAllocation160));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                }
                return RUAllocation;
            }
        }
        /// <summary>
        /// Typed ax RU allocation side. It is valid only while WLan_AX is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axRUAllocationSide axRUAllocationSide
        {
            get
            {
                Wlan80211axRUAllocationSide lowerOrUpper;
                // Only WLan_AX passes.
                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // The stored side text is upper-cased before matching.
                    switch (RUAllocationSide.ToUpper())
                    {
                        // For example, "Lower" upper-cases to "LOWER" and gives side 0.
                        case "LOWER":
                            lowerOrUpper = Wlan80211axRUAllocationSide.RUAllocationSide0;
                            break;
                        // "upper" in any casing gives side 1.
                        case "UPPER":
                            lowerOrUpper = Wlan80211axRUAllocationSide.RUAllocationSide1;
                            break;
                        // Empty text and any other word end here and throw.
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid PPDU type for 80211ax: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                }
                return lowerOrUpper;
            }
        }

        /// <summary>
        /// Typed ax EVM limits mode. It is valid only while WLan_AX is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axEvmLimitsMode axEvmLimitsMode
        {
            get
            {
                Wlan80211axEvmLimitsMode evmLimitsMode;
                // Only WLan_AX passes.
                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // Matching happens after upper-casing, so "less" and "Less" are treated the
                    // same.
                    switch (this.evmLimitsMode.ToUpper())
                    {
                        // For example, "less" gives Mode_Less.
                        case "LESS":
                            evmLimitsMode = Wlan80211axEvmLimitsMode.Mode_Less;
                            break;
                        case "LARGER":
                            evmLimitsMode = Wlan80211axEvmLimitsMode.Mode_Larger;
                            break;
                        // Here the raw EVM text goes into the message, so the rejected value
                        // appears as stored.
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid PPDU type for 80211ax: {0}.", this.evmLimitsMode));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                }
                return evmLimitsMode;
            }
        }

        /// <summary>
        /// Typed ax PPDU format. It is valid only while WLan_AX is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axPpduFormat axPpduFormat
        {
            get
            {
                Wlan80211axPpduFormat format;
                // The same standard gate as the other ax getters.
                if(autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // The ax formats accepted are SU, MU and TB. The MU format maps to the OFDMA
                    // member.
                    switch (ppduFormat.ToUpper())
                    {
                        // For example, "su" upper-cases to "SU" and gives PpduTypeSU.
                        case "SU":
                            format = Wlan80211axPpduFormat.PpduTypeSU;
                            break;
                        // Plain "MU" gives PpduTypeMU. The parenthesised be forms are not accepted
                        // for ax.
                        case "MU":
                            format = Wlan80211axPpduFormat.PpduTypeMU;
                            break;
                        // For example, "tb" gives PpduTypeTB.
                        case "TB":
                            format = Wlan80211axPpduFormat.PpduTypeTB;
                            break;
                        // Empty text, and n words such as "MIXED", end here and throw.
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid PPDU Format for 80211ax: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                }
                return format;
            }
        }

        /// <summary>
        /// Typed ax LTF size. It is valid only while WLan_AX is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axLtfSize axLtfSize
        {
            get 
            {
                Wlan80211axLtfSize ltfSize;
                // Only WLan_AX passes.
                if(autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // The LTF size text is "1", "2" or "4", giving the 1x, 2x and 4x sizes.
                    switch (this.ltfSize.ToUpper())
                    {
                        // For example, "1" gives LtfSizeX1.
                        case "1":
                            ltfSize = Wlan80211axLtfSize.LtfSizeX1;
                            break;
                        case "2":
                            ltfSize = Wlan80211axLtfSize.LtfSizeX2;
                            break;
                        // No "3" is listed. The accepted values are 1, 2 and 4 only.
                        case "4":
                            ltfSize = Wlan80211axLtfSize.LtfSizeX4;
                            break;
                        // Empty text and any other digit end here and throw.
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid LTF Size for 80211ax: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                }
                return ltfSize;
            }
        }

        /// <summary>
        /// Typed be MCS value. It is valid only while WLan_BE is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beMcsIndex beMcsIndex
        {
            get
            {
                Wlan80211beMcsIndex mcsIndex;

                // Only WLan_BE passes. An ax packet with the same index text throws here.
                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // For be, indexes 0–13 are accepted, the same as for ax.
                    switch (this.mcsIndex)
                    {
                        // The switch reads the raw field, as the ax getter does.
                        case "0":
                            mcsIndex = Wlan80211beMcsIndex.Mcs0;
                            break;

                        case "1":
                            mcsIndex = Wlan80211beMcsIndex.Mcs1;
                            break;

                        case "2":
                            mcsIndex = Wlan80211beMcsIndex.Mcs2;
                            break;

                        case "3":
                            mcsIndex = Wlan80211beMcsIndex.Mcs3;
                            break;

                        case "4":
                            mcsIndex = Wlan80211beMcsIndex.Mcs4;
                            break;

                        case "5":
                            mcsIndex = Wlan80211beMcsIndex.Mcs5;
                            break;

                        case "6":
                            mcsIndex = Wlan80211beMcsIndex.Mcs6;
                            break;

                        case "7":
                            mcsIndex = Wlan80211beMcsIndex.Mcs7;
                            break;

                        case "8":
                            mcsIndex = Wlan80211beMcsIndex.Mcs8;
                            break;

                        case "9":
                            mcsIndex = Wlan80211beMcsIndex.Mcs9;
                            break;

                        case "10":
                            mcsIndex = Wlan80211beMcsIndex.Mcs10;
                            break;

                        case "11":
                            mcsIndex = Wlan80211beMcsIndex.Mcs11;
                            break;

                        case "12":
                            mcsIndex = Wlan80211beMcsIndex.Mcs12;
                            break;

                        // "13" is the highest value accepted. "14" throws.
                        case "13":
                            mcsIndex = Wlan80211beMcsIndex.Mcs13;
                            break;

                        // Empty text, padded digits and values above 13 end here.
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid MCS index for 80211be: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                }

                return mcsIndex;
            }
        }

        /// <summary>
        /// Typed be guard interval. It is valid only while WLan_BE is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beGuardInterval beGuardInterval
        {
            get
            {
                Wlan80211beGuardInterval interval;
                // The same gate pattern as the other be getters.
                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // The be guard interval uses the same microsecond text as ax.
                    switch (guardInterval.ToUpper())
                    {
                        // For example, "0.8" gives Gi08us.
                        case "0.8":
                            interval = Wlan80211beGuardInterval.Gi08us;
                            break;

                        case "1.6":
                            interval = Wlan80211beGuardInterval.Gi16us;
                            break;

                        // For example, "3.2" gives Gi32us.
                        case "3.2":
                            interval = Wlan80211beGuardInterval.Gi32us;
                            break;
                        // Long or short words are not accepted for be and end here.
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid guard interval for 80211be: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                }
                return interval;
            }
        }

        /// <summary>
        /// Typed be PPDU type. It is valid only while WLan_BE is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211bePpduType bePpduType
        {
            get
            {
                Wlan80211bePpduType type;
                // Only WLan_BE passes.
                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // The be PPDU type accepts the same HE tokens as ax.
                    switch (ppduType.ToUpper())
                    {
                        // For example, "HE80" in any casing gives the be 80 MHz type.
                        case "HE20":
                            type = Wlan80211bePpduType.Ppdu20MHz;
                            break;
                        case "HE40":
                            type = Wlan80211bePpduType.Ppdu40MHz;
                            break;
                        case "HE80":
                            type = Wlan80211bePpduType.Ppdu80MHz;
                            break;
                        case "HE160":
                            type = Wlan80211bePpduType.Ppdu160MHz;
                            break;
                        // VHT and M tokens, and empty text, end here and throw.
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid PPDU type for 80211be: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                }
                return type;
            }
        }
        /// <summary>
        /// Not displayed. It reports whether the normal PPDU type control is hidden for be.
        /// </summary>
        [DoNotDisplay]
        public Boolean bePpduTypeNormalIsHidden
        {
            // Like the ax counterpart, this getter never throws, so it can be read whatever
            // standard is identified.
            get
            {
                // The flag is reported only for be. Otherwise the control stays hidden.
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // The same shared flag as the ax counterpart is returned, gated on be instead
                    // of ax.
                    return this.ppduTypeNormalIsHidden;
                }
                else
                {
                    // Any standard other than be, including ax, returns hidden here.
                    return true;
                }
            }

        }
        /// <summary>
        /// Typed be 20 MHz RU allocation. It is valid only while WLan_BE is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beRUAllocation20 beRUAllocation20
        {
            get
            {
                Wlan80211beRUAllocation20 RUAllocation;
                // The same standard gate as the other be getters.
                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // For be, RU numbering starts at 1, not 0.
                    switch (RUAllocation20.ToUpper())
                    {
                        // Nine tokens, RU1 to RU9, are accepted. RU0, which the ax getter accepts,
                        // throws here.
                        case "RU1":
                            RUAllocation = Wlan80211beRUAllocation20.RUAllocation1;
                            break;
                        case "RU2":
                            RUAllocation = Wlan80211beRUAllocation20.RUAllocation2;
                            break;
                        case "RU3":
                            RUAllocation = Wlan80211beRUAllocation20.RUAllocation3;
                            break;
                        case "RU4":
                            RUAllocation = Wlan80211beRUAllocation20.RUAllocation4;
                            break;
                        case "RU5":
                            RUAllocation = Wlan80211beRUAllocation20.RUAllocation5;
                            break;
                        case "RU6":
                            RUAllocation = Wlan80211beRUAllocation20.RUAllocation6;
                            break;
                        case "RU7":
                            RUAllocation = Wlan80211beRUAllocation20.RUAllocation7;
                            break;
                        case "RU8":
                            RUAllocation = Wlan80211beRUAllocation20.RUAllocation8;
                            break;
                        // RU9 is the highest accepted 20 MHz token for be.
                        case "RU9":
                            RUAllocation = Wlan80211beRUAllocation20.RUAllocation9;
                            break;
                        // The rejected raw text appears in the message.
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid RU Allocation for 80211be: {0}.", this.RUAllocation20));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                }
                return RUAllocation;
            }
        }


        /// <summary>
        /// Typed be 40 MHz RU allocation. It is valid only while WLan_BE is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beRUAllocation40 beRUAllocation40
        {
            get
            {
                Wlan80211beRUAllocation40 RUAllocation;
                // Only WLan_BE passes.
                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // The stored text is upper-cased before matching.
                    switch (RUAllocation40.ToUpper())
                    {
                        // Eighteen tokens, RU1 to RU18, are accepted, each mapped to the member
                        // with the same number.
                        case "RU1":
                            RUAllocation = Wlan80211beRUAllocation40.RUAllocation1;
                            break;
                        case "RU2":
                            RUAllocation = Wlan80211beRUAllocation40.RUAllocation2;
                            break;
                        case "RU3":
                            RUAllocation = Wlan80211beRUAllocation40.RUAllocation3;
                            break;
                        case "RU4":
                            RUAllocation = Wlan80211beRUAllocation40.RUAllocation4;
                            break;
                        case "RU5":
                            RUAllocation = Wlan80211beRUAllocation40.RUAllocation5;
                            break;
                        case "RU6":
                            RUAllocation = Wlan80211beRUAllocation40.RUAllocation6;
                            break;
                        case "RU7":
                            RUAllocation = Wlan80211beRUAllocation40.RUAllocation7;
                            break;
                        case "RU8":
                            RUAllocation = Wlan80211beRUAllocation40.RUAllocation8;
                            break;
                        case "RU9":
                            RUAllocation = Wlan80211beRUAllocation40.RUAllocation9;
                            break;
                        case "RU10":
                            RUAllocation = Wlan80211beRUAllocation40.RUAllocation10;
                            break;
                        case "RU11":
                            RUAllocation = Wlan80211beRUAllocation40.RUAllocation11;
                            break;
                        case "RU12":
                            RUAllocation = Wlan80211beRUAllocation40.RUAllocation12;
                            break;
                        case "RU13":
                            RUAllocation = Wlan80211beRUAllocation40.RUAllocation13;
                            break;
                        case "RU14":
                            RUAllocation = Wlan80211beRUAllocation40.RUAllocation14;
                            break;
                        case "RU15":
                            RUAllocation = Wlan80211beRUAllocation40.RUAllocation15;
                            break;
                        case "RU16":
                            RUAllocation = Wlan80211beRUAllocation40.RUAllocation16;
                            break;
                        case "RU17":
                            RUAllocation = Wlan80211beRUAllocation40.RUAllocation17;
                            break;
                        // RU18 is the last accepted token. RU19 throws.
                        case "RU18":
                            RUAllocation = Wlan80211beRUAllocation40.RUAllocation18;
                            break;
                        // The rejected raw text appears in the message.
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid RU Allocation for 80211be: {0}.", this.RUAllocation40));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                }
                return RUAllocation;
            }
        }


        /// <summary>
        /// Typed be 80 MHz RU allocation. It is valid only while WLan_BE is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beRUAllocation80 beRUAllocation80
        {
            get
            {
                Wlan80211beRUAllocation80 RUAllocation;
                // Only WLan_BE passes.
                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // The stored text is upper-cased before matching.
                    switch (RUAllocation80.ToUpper())
                    {
                        // Thirty-seven tokens, RU1 to RU37, are accepted, far fewer than the 68
                        // that the ax 80 MHz list takes.
                        case "RU1":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation1;
                            break;
                        case "RU2":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation2;
                            break;
                        case "RU3":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation3;
                            break;
                        case "RU4":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation4;
                            break;
                        case "RU5":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation5;
                            break;
                        case "RU6":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation6;
                            break;
                        case "RU7":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation7;
                            break;
                        case "RU8":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation8;
                            break;
                        case "RU9":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation9;
                            break;
                        case "RU10":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation10;
                            break;
                        case "RU11":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation11;
                            break;
                        case "RU12":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation12;
                            break;
                        case "RU13":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation13;
                            break;
                        case "RU14":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation14;
                            break;
                        case "RU15":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation15;
                            break;
                        case "RU16":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation16;
                            break;
                        case "RU17":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation17;
                            break;
                        case "RU18":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation18;
                            break;
                        case "RU19":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation19;
                            break;
                        case "RU20":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation20;
                            break;
                        case "RU21":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation21;
                            break;
                        case "RU22":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation22;
                            break;
                        case "RU23":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation23;
                            break;
                        case "RU24":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation24;
                            break;
                        case "RU25":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation25;
                            break;
                        case "RU26":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation26;
                            break;
                        case "RU27":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation27;
                            break;
                        case "RU28":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation28;
                            break;
                        case "RU29":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation29;
                            break;
                        case "RU30":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation30;
                            break;
                        case "RU31":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation31;
                            break;
                        case "RU32":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation32;
                            break;
                        case "RU33":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation33;
                            break;
                        case "RU34":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation34;
                            break;
                        case "RU35":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation35;
                            break;
                        case "RU36":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation36;
                            break;
                        // RU37 is the last accepted token. RU38 throws for be, although ax accepts
                        // it.
                        case "RU37":
                            RUAllocation = Wlan80211beRUAllocation80.RUAllocation37;
                            break;
                        // The rejected raw text appears in the message.
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid RU Allocation for 80211be: {0}.", this.RUAllocation80));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                }
                return RUAllocation;
            }
        }

        /// <summary>
        /// Typed be 160 MHz RU allocation. It is valid only while WLan_BE is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beRUAllocation160 beRUAllocation160
        {
            get
            {
                Wlan80211beRUAllocation160 RUAllocation;
                // Only WLan_BE passes.
                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // The be 160 MHz list skips RU19 and RU56. Those indexes throw.
                    switch (RUAllocation160.ToUpper())
                    {
                        // Seventy-two tokens are accepted: RU1 to RU74 except the two numbers that
                        // are left out.
                        case "RU1":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation1;
                            break;
                        case "RU2":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation2;
                            break;
                        case "RU3":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation3;
                            break;
                        case "RU4":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation4;
                            break;
                        case "RU5":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation5;
                            break;
                        case "RU6":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation6;
                            break;
                        case "RU7":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation7;
                            break;
                        case "RU8":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation8;
                            break;
                        case "RU9":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation9;
                            break;
                        case "RU10":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation10;
                            break;
                        case "RU11":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation11;
                            break;
                        case "RU12":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation12;
                            break;
                        case "RU13":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation13;
                            break;
                        case "RU14":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation14;
                            break;
                        case "RU15":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation15;
                            break;
                        case "RU16":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation16;
                            break;
                        case "RU17":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation17;
                            break;
                        // RU18 is followed directly by RU20 in this list.
                        case "RU18":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation18;
                            break;
                        // For example, "ru20" upper-cases to "RU20" and gives RUAllocation20.
                        case "RU20":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation20;
                            break;
                        case "RU21":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation21;
                            break;
                        case "RU22":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation22;
                            break;
                        case "RU23":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation23;
                            break;
                        case "RU24":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation24;
                            break;
                        case "RU25":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation25;
                            break;
                        case "RU26":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation26;
                            break;
                        case "RU27":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation27;
                            break;
                        case "RU28":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation28;
                            break;
                        case "RU29":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation29;
                            break;
                        case "RU30":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation30;
                            break;
                        case "RU31":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation31;
                            break;
                        case "RU32":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation32;
                            break;
                        case "RU33":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation33;
                            break;
                        case "RU34":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation34;
                            break;
                        case "RU35":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation35;
                            break;
                        case "RU36":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation36;
                            break;
                        case "RU37":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation37;
                            break;
                        case "RU38":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation38;
                            break;
                        case "RU39":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation39;
                            break;
                        case "RU40":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation40;
                            break;
                        case "RU41":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation41;
                            break;
                        case "RU42":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation42;
                            break;
                        case "RU43":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation43;
                            break;
                        case "RU44":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation44;
                            break;
                        case "RU45":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation45;
                            break;
                        case "RU46":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation46;
                            break;
                        case "RU47":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation47;
                            break;
                        case "RU48":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation48;
                            break;
                        case "RU49":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation49;
                            break;
                        case "RU50":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation50;
                            break;
                        case "RU51":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation51;
                            break;
                        case "RU52":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation52;
                            break;
                        case "RU53":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation53;
                            break;
                        case "RU54":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation54;
                            break;
                        // RU55 is followed directly by RU57 in this list.
                        case "RU55":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation55;
                            break;
                        // For example, "RU57" gives RUAllocation57.
                        case "RU57":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation57;
                            break;
                        case "RU58":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation58;
                            break;
                        case "RU59":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation59;
                            break;
                        case "RU60":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation60;
                            break;
                        case "RU61":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation61;
                            break;
                        case "RU62":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation62;
                            break;
                        case "RU63":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation63;
                            break;
                        case "RU64":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation64;
                            break;
                        case "RU65":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation65;
                            break;
                        case "RU66":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation66;
                            break;
                        case "RU67":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation67;
                            break;
                        case "RU68":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation68;
                            break;
                        case "RU69":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation69;
                            break;
                        case "RU70":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation70;
                            break;
                        case "RU71":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation71;
                            break;
                        case "RU72":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation72;
                            break;
                        case "RU73":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation73;
                            break;
                        // RU74 is the highest token accepted by any RU getter in this class.
                        case "RU74":
                            RUAllocation = Wlan80211beRUAllocation160.RUAllocation74;
                            break;
                        // For example, "RU75" ends here with the raw text in the message.
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid RU Allocation for 80211be: {0}.", this.RUAllocation160));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                }
                return RUAllocation;
            }
        }
        /// <summary>
        /// Typed be RU allocation side. It is valid only while WLan_BE is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beRUAllocationSide beRUAllocationSide
        {
            get
            {
                Wlan80211beRUAllocationSide lowerOrUpper;
                // Only WLan_BE passes.
                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // The stored side text is upper-cased, as in the ax getter.
                    switch (RUAllocationSide.ToUpper())
                    {
                        // For example, "lower" gives side 0 and "UPPER" gives side 1.
                        case "LOWER":
                            lowerOrUpper = Wlan80211beRUAllocationSide.RUAllocationSide0;
                            break;
                        case "UPPER":
                            lowerOrUpper = Wlan80211beRUAllocationSide.RUAllocationSide1;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid PPDU type for 80211be: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                }
                return lowerOrUpper;
            }
        }

        /// <summary>
        /// Typed be EVM limits mode. It is valid only while WLan_BE is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beEvmLimitsMode beEvmLimitsMode
        {
            get
            {
                Wlan80211beEvmLimitsMode evmLimitsMode;
                // Only WLan_BE passes.
                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // For example, "Larger" upper-cases to "LARGER" and gives Mode_Larger.
                    switch (this.evmLimitsMode.ToUpper())
                    {
                        case "LESS":
                            evmLimitsMode = Wlan80211beEvmLimitsMode.Mode_Less;
                            break;
                        case "LARGER":
                            evmLimitsMode = Wlan80211beEvmLimitsMode.Mode_Larger;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid PPDU type for 80211be: {0}.", this.evmLimitsMode));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                }
                return evmLimitsMode;
            }
        }

        /// <summary>
        /// Typed be PPDU format. It is valid only while WLan_BE is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211bePpduFormat bePpduFormat
        {
            get
            {
                Wlan80211bePpduFormat format;
                // The same standard gate as the other be getters.
                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // The be format text includes parentheses, for example "MU(OFDMA)", and is
                    // matched after upper-casing.
                    switch (ppduFormat.ToUpper())
                    {
                        // The parentheses are part of the token, so "MU (OFDMA)" with a space does
                        // not match.
                        case "MU(OFDMA)":
                            format = Wlan80211bePpduFormat.PpduTypeMUNONOFDMA;
                            break;
                        // TB is the only be token without parentheses. Plain "MU" or "SU" throws.
                        case "TB":
                            format = Wlan80211bePpduFormat.PpduTypeTB;
                            break;
                        // For example, "mu(non-ofdma)" upper-cases to "MU(NON-OFDMA)" and matches
                        // this case.
                        case "MU(NON-OFDMA)":
                            format = Wlan80211bePpduFormat.PpduTypeMUNONOFDMA;
                            break;
                        // Empty text and any other format word end here and throw.
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid PPDU Format for 80211be: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                }
                return format;
            }
        }

        /// <summary>
        /// Typed be LTF size. It is valid only while WLan_BE is identified.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beLtfSize beLtfSize
        {
            get
            {
                Wlan80211beLtfSize ltfSize;
                // Only WLan_BE passes.
                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // The be LTF size uses the same "1", "2", "4" text as ax.
                    switch (this.ltfSize.ToUpper())
                    {
                        // For example, "2" gives LtfSizeX2.
                        case "1":
                            ltfSize = Wlan80211beLtfSize.LtfSizeX1;
                            break;
                        case "2":
                            ltfSize = Wlan80211beLtfSize.LtfSizeX2;
                            break;
                        case "4":
                            ltfSize = Wlan80211beLtfSize.LtfSizeX4;
                            break;
                        // Empty text and any digit other than 1, 2 or 4 end here.
                        default:
                            throw new InvalidOperationException(string.Format(
                                "Invalid LTF Size for 80211be: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format(
                        "Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                }
                return ltfSize;
            }
        }
        /// <summary>
        /// Not displayed and not serialized. It reports the base validation text in a form ready to
        /// append to.
        /// </summary>
        [XmlIgnore, DoNotDisplay]
        public override string Error
        {
            get
            {
                // The result is empty when the base reports no error. Otherwise it is the base
                // text followed by CRLF.
                string errorString = string.Empty;
                // The base text is read once and reused, so the base getter runs only one time per
                // read.
                string baseError = base.Error;

                // IsNullOrEmpty treats a null base error the same as an empty one, so both give an
                // empty result.
                if (!string.IsNullOrEmpty(baseError))
                {
                    // For example, the base text "Bad value" becomes "Bad value\r\n".
                    errorString += string.Format("{0}\r\n", baseError);
                }

                // This class adds no error conditions of its own.
                return errorString;
            }
        }

        /// <summary>
        /// Slaves are appended in call order, and duplicates are not checked. Each add raises
        /// StreamCount by one.
        /// </summary>
        public void AddMimoSlave(WlanTrueMimoSlaveSegment trueMimoSlaveSegment)
        {
            // A null argument is stored as an element, because Collection<T> accepts null for
            // reference types.
            this.trueMimoSlaveSegment.Add(trueMimoSlaveSegment);
        }

        /// <summary>
        /// Clearing the slaves leaves only the master, so StreamCount drops to one.
        /// </summary>
        public void ClearMimoSlaves()
        {
            // Only the references are dropped. The slave segments are not disposed here.
            this.trueMimoSlaveSegment.Clear();
        }

        /// <summary>
        /// Adds nothing to the base read. Auto-ID values are refreshed only through
        /// ReadAutoIdentifySettings.
        /// </summary>
        public override void ReadSettings()
        {
            // All settings reading is delegated to the base.
            base.ReadSettings();
        }

        /// <summary>
        /// Refreshes every auto-ID property from the instrument for one segment, or one packet
        /// within it.
        /// </summary>
        public override void ReadAutoIdentifySettings(int segmentIndex, int packetIndex)
        {
            // Starts as null and is replaced by one of the two fetch calls before any use.
            AutoIdInformation autoIdInfo = null;

            // Packet index 0 reads the segment-level summary. Any other index reads that single
            // packet's information.
            if (packetIndex == 0)
            {
                // For example, arguments (3, 0) fetch the summary of segment 3, and (3, 2) fetch
                // packet 2 of segment 3.
                autoIdInfo = this.Mt8870xSrw.Fetch.SRWireless.Segment.Information(segmentIndex);
            }
            else
            {
                // Both calls go through the same driver that was passed to the constructor.
                autoIdInfo = this.Mt8870xSrw.Fetch.SRWireless.Packet.Information(
                    segmentIndex, packetIndex);
            }

            // Only the OFDM standards fill the detailed fields. Every other standard clears them.
            switch (autoIdInfo.AutoIdStandard)
            {   
                // These seven cases share one body. Every other standard goes to the default
                // branch.
                case WirelessStandard.WLan_A:
                case WirelessStandard.WLan_G:
                case WirelessStandard.WLan_N:
                case WirelessStandard.WLan_AC:
                case WirelessStandard.WLan_AX:
                case WirelessStandard.WLan_BE:
                // WLan_P goes through the same OFDM handling as the other six, and the option
                // check below then decides how it is stored.
                case WirelessStandard.WLan_P:
                    // The instrument is expected to return the OFDM subtype for these standards,
                    // because its fields are read directly below.
                    AutoIdInformationOfdm ofdmInfo = autoIdInfo as AutoIdInformationOfdm;

                    // Without the 802.11p measurement option, a p signal is treated as 802.11g.
                    // All later checks in this method then see g.
                    if (autoIdInfo.AutoIdStandard == WirelessStandard.WLan_P &&
                        !this.Mt8870xOptions.Wlan80211pTxMeasurementsOptionOn)
                    {
                        // A standard that matches neither branch of this check is stored as the
                        // instrument reported it.
                        this.AutoIdWirelessStandard = WirelessStandard.WLan_G;
                    }
                    else
                    {
                        // With the option on, or for the six other OFDM standards, the
                        // instrument's own standard is stored, and every later check in this
                        // method uses it.
                        this.AutoIdWirelessStandard = ofdmInfo.AutoIdStandard;
                    }
                    // Each of these five assignments goes through a private setter, so each one
                    // updates its hidden flag and raises change events as needed. For example, an
                    // a packet with empty MCS text hides the MCS row.
                    this.DataRate       = ofdmInfo.DataRate;
                    // Non-n standards may still carry MCS text. Parsing only happens when a typed
                    // getter for the identified standard is read.
                    this.McsIndex       = ofdmInfo.McsIndex;
                    // The raw token is stored, including the underscore form for ac 80+80.
                    this.PpduType       = ofdmInfo.PpduType;
                    // The format text is stored as reported. The be parenthesised forms are kept
                    // intact.
                    this.PpduFormat     = ofdmInfo.PpduFormat;
                    // Bandwidth is assigned only on this OFDM path. The default branch leaves the
                    // previous value and its flag as they were.
                    this.Bandwidth      = ofdmInfo.Bandwidth;

                    // This check uses the standard after the p-to-g substitution. a, g and p show
                    // no top-level guard interval; the detected value goes only into the info
                    // record instead.
                    if (this.AutoIdWirelessStandard == WirelessStandard.WLan_G ||
                        this.AutoIdWirelessStandard == WirelessStandard.WLan_A ||
                        this.AutoIdWirelessStandard == WirelessStandard.WLan_P)
                    {
                        // For example, a g packet that reports a guard interval ends with
                        // GuardInterval empty and hidden, while the info record holds the reported
                        // text.
                        this.GuardInterval = string.Empty;
                        // The raw reported text is passed on, whatever the substituted standard.
                        this.wlanOfdmAutoIdInfo.UpdateGuardInterval(ofdmInfo.GuardInterval);
                    }
                    else
                    {
                        // For n, ac, ax and be, the guard interval is shown at top level, and the info
                        // record's copy is blanked so it does not appear twice.
                        this.GuardInterval = ofdmInfo.GuardInterval;
                        // The info record's guard interval is blanked before Update runs. The
                        // shown code does not say whether Update changes it again.
                        this.wlanOfdmAutoIdInfo.UpdateGuardInterval(string.Empty);
                    }
                    
                    // The info record must be updated before the modulation scheme is derived,
                    // because GetModulationScheme reads its modulation type.
                    this.wlanOfdmAutoIdInfo.AutoIdWirelessStandard(this.AutoIdWirelessStandard);
                    // Update receives the whole OFDM record after the standard has been set on the
                    // info object.
                    this.wlanOfdmAutoIdInfo.Update(ofdmInfo);
                    // The scheme is stored through a property inherited from the base, so it
                    // changes only when an OFDM packet is read.
                    this.ModulationScheme = GetModulationScheme();
                    // The default branch does not recompute ModulationScheme, so the previous
                    // scheme stays in place for non-OFDM packets.
                    break;

                default:
                    // Non-OFDM standards blank the rate, MCS, PPDU and guard interval fields. The
                    // empty values also hide their rows.
                    this.AutoIdWirelessStandard = autoIdInfo.AutoIdStandard;
                    this.DataRate = string.Empty;
                    this.McsIndex = string.Empty;
                    this.PpduType = string.Empty;
                    this.PpduFormat = string.Empty;
                    this.GuardInterval = string.Empty;
                    // The guard interval is blanked on the info record before the record is
                    // cleared.
                    this.wlanOfdmAutoIdInfo.UpdateGuardInterval(string.Empty);
                    // The guard interval is blanked, then the record is cleared. Both steps run
                    // for non-OFDM standards.
                    this.wlanOfdmAutoIdInfo.Clear();
                    // Bandwidth and ModulationScheme are not touched on this path.
                    break;
            }
        }
        
        /// <summary>
        /// Adds nothing to the base behaviour. None of the auto-ID properties here has a public
        /// setter.
        /// </summary>
        public override void ApplySettings(bool forceUpdate)
        {
            // The flag is passed to the base unchanged.
            base.ApplySettings(forceUpdate);
        }

        /// <summary>
        /// Reads only the shared info record, so the result reflects whatever the last Update call
        /// stored. ReadAutoIdentifySettings calls this right after that update.
        /// </summary>
        internal override WlanModulationScheme GetModulationScheme()
        {
            // BPSK is the fallback for any modulation text not listed below, including empty.
            WlanModulationScheme modulationScheme = WlanModulationScheme.Bpsk;

            // The match is on upper-cased text, so "16-qam" and "16-QAM" both give Qam16.
            switch (wlanOfdmAutoIdInfo.ModulationType.ToUpper())
            {
                // This explicit case gives the same result as the fallback.
                case "BPSK":
                    modulationScheme = WlanModulationScheme.Bpsk;
                    break;
                case "QPSK":
                    modulationScheme = WlanModulationScheme.Qpsk;
                    break;
                // For example, "16-qam" upper-cases to "16-QAM" and gives SixteenQam.
                case "16-QAM":
                    modulationScheme = WlanModulationScheme.SixteenQam;
                    break;
                case "64-QAM":
                    modulationScheme = WlanModulationScheme.SixtyFourQam;
                    break;
                // "256-QAM" is the highest-order scheme mapped here.
                case "256-QAM":
                    modulationScheme = WlanModulationScheme.TwoFiftySixQam;
                    break;
                // Unlisted text, for example "1024-QAM", leaves the BPSK fallback in place.
                default:
                    break;
            }

            // A value is always returned. This method never throws on unknown text.
            return modulationScheme;
        }

        /// <summary>
        /// Clients should not call this. Clients should call Dispose().
        /// </summary>
        /// <param name="disposing">True if disposing.</param>
        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls a no-op. The handler is detached and the base
            // is disposed only once.
            if (!this.disposed)
            {
                // The handler is detached before base disposal, so no change events reach this
                // instance while the base tears down.
                this.PropertyChanged -= this.PropertyChangedHandler;

                // The base disposal runs after this class's own event subscription has been
                // removed.
                base.Dispose(disposing);

                // If base.Dispose throws, this flag stays false. A later call then removes the
                // already removed handler again, which has no effect, and repeats the base
                // disposal.
                this.disposed = true;
            }
        }

        /// <summary>
        /// This handler is intentionally empty. It exists so the constructors and Dispose have a
        /// matching subscribe and unsubscribe pair.
        /// </summary>
        private void PropertyChangedHandler(
            object sender, PropertyChangedEventArgs e)
        {
        }
    }
}
