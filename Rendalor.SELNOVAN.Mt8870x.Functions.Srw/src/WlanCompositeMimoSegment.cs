/*
 * Holds one composite MIMO WLAN segment whose standard and packet settings come from the
 * instrument's auto-identification, not from user input. ReadAutoIdentifySettings fetches the
 * result for a segment or for one packet, stores the raw strings in private fields, updates the
 * hidden flags of the displayed rows, and refreshes one shared WlanOfdmAutoIdInfo object from
 * which GetModulationScheme derives the modulation. The per-standard interface properties turn
 * those same strings into 802.11n, ac, ax or be enum values. Each of them throws unless the stored
 * auto-ID standard is its own. A reference file path is persisted through this segment and is
 * uploaded to the instrument as one binary block on request.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// Segment for composite MIMO WLAN signals. The standard is not chosen by the user. It comes
    /// from the instrument's auto-identification, and the per-standard interface properties below
    /// turn the auto-ID strings into each standard's enum values.
    /// </summary>
    [SegmentTypeInfo("WLAN MIMO Composite", WirelessStandard.WLan_Composite_Mimo)]
    public class WlanCompositeMimoSegment : Wlan80211xSegment, IWlan80211nConfig, IWlan80211acConfig, IWlan80211axConfig, IWlan80211beConfig
    {
        #region private data members

        /// <summary>
        /// Holds the standard last reported by auto-identification. Every per-standard property
        /// checks this value first and throws if it does not match its own standard.
        /// </summary>
        private WirelessStandard autoIdWirelessStandard;

        #region autoIdInformation available settings

        /// <summary>
        /// The auto-ID fields keep the raw strings from the instrument. An empty string means "not
        /// reported" and hides the matching display row.
        /// </summary>
        private string mcsIndex = string.Empty;
        /// <summary>
        /// Backs PpduType. The raw text is kept here. The display getter rewrites only the exact
        /// "VHT80_80" form, while nPpduType, acPpduType, axPpduType and bePpduType upper-case this
        /// text before matching. The same field therefore holds "M40" style codes under 802.11n,
        /// "VHT" codes under 802.11ac and "HE" codes under 802.11ax and 802.11be.
        /// </summary>
        private string ppduType = string.Empty;
        /// <summary>
        /// Read by axRUAllocation20 and beRUAllocation20. Their accepted sets differ: "RU0" is
        /// accepted only by the 802.11ax getter and "RU9" only by the 802.11be one, so the same
        /// stored text can be valid under one standard and throw under the other.
        /// </summary>
        private string RUAllocation20 = string.Empty;
        /// <summary>
        /// Read by axRUAllocation40 and beRUAllocation40. Example: "RU40" maps under 802.11ax, but
        /// under 802.11be it matches no case and throws, because that getter stops far below 37.
        /// </summary>
        private string RUAllocation40 = string.Empty;
        /// <summary>
        /// Read by axRUAllocation80, which accepts RU0 to RU67, and by beRUAllocation80, which
        /// accepts RU1 to RU37. So "RU0" is valid only while the auto-ID standard is 802.11ax, and
        /// "RU50" is also valid only there.
        /// </summary>
        private string RUAllocation80 = string.Empty;
        /// <summary>
        /// Read by axRUAllocation160 and beRUAllocation160. Example: "RU19" maps under 802.11ax but
        /// throws under 802.11be, where that code is not listed. "RU74" is the reverse case and
        /// maps only under 802.11be.
        /// </summary>
        private string RUAllocation160 = string.Empty;
        /// <summary>
        /// Read by axRUAllocationSide and beRUAllocationSide. Both accept only the words "LOWER"
        /// and "UPPER", in any letter case, and throw on anything else, including the initial empty
        /// string.
        /// </summary>
        private string RUAllocationSide = string.Empty;
        /// <summary>
        /// Backs PpduFormat. Each standard uses its own vocabulary for this one string: "MIXED" or
        /// "GREENFIELD" for 802.11n, "SU", "MU" or "TB" for 802.11ax, and bracketed forms or "TB"
        /// for 802.11be. A value that is valid for one standard is normally rejected by the getters
        /// of the others.
        /// </summary>
        private string ppduFormat = string.Empty;

        /// <summary>
        /// Read only by axLtfSize and beLtfSize. It starts empty, and an empty string falls to the
        /// default branch of both getters, so they throw until a digit string is stored here.
        /// </summary>
        private string ltfSize = string.Empty;
        /// <summary>
        /// Read by axEvmLimitsMode and beEvmLimitsMode, which upper-case it before matching.
        /// Example: "Less" becomes "LESS" and maps, while the empty initial value throws.
        /// </summary>
        private string evmLimitsMode = string.Empty;
        /// <summary>
        /// Backs GuardInterval. The 802.11n and 802.11ac getters expect the words "LONG" or
        /// "SHORT", while the 802.11ax and 802.11be getters expect the numeric texts "0.8", "1.6"
        /// and "3.2". The one field therefore holds two different vocabularies, depending on the
        /// auto-ID standard.
        /// </summary>
        private string guardInterval = string.Empty;

        /// <summary>
        /// The hidden flags start true, so nothing is shown until ReadAutoIdentifySettings fills in
        /// a value.
        /// </summary>
        private bool mcsIndexIsHidden = true;
        /// <summary>
        /// Changed only through PpduType_IsHidden_, whose setter raises a notification each time
        /// the value flips.
        /// </summary>
        private bool ppduTypeIsHidden = true;
        /// <summary>
        /// Read only through axPpduTypeNormalIsHidden and bePpduTypeNormalIsHidden, and only while
        /// the auto-ID standard is 802.11ax or 802.11be respectively. Under every other standard
        /// those getters return true without looking at this field.
        /// </summary>
        private bool ppduTypeNormalIsHidden = true;
        /// <summary>
        /// Changed only through PpduFormat_IsHidden_, which the PpduFormat setter calls on every
        /// assignment.
        /// </summary>
        private bool ppduFormatIsHidden = true;
        /// <summary>
        /// Changed only through GuardInterval_IsHidden_. The GuardInterval setter sets it on every
        /// assignment, empty or not.
        /// </summary>
        private bool guardIntervalIsHidden = true;
        #endregion

        /// <summary>
        /// This instance is kept for the segment's whole lifetime and is updated in place, never
        /// replaced. GetModulationScheme reads from it.
        /// </summary>
        private WlanOfdmAutoIdInfo wlanOfdmAutoIdInfo = new WlanOfdmAutoIdInfo();

        /// <summary>
        /// Created with the segment and never reassigned, so the handlers attached in the
        /// constructors and removed in Dispose refer to the same object. Both refFileInformation
        /// and ReferenceFileName read and write through this instance.
        /// </summary>
        private ReferenceFileInformation referenceFileInformation = new ReferenceFileInformation();
        /// <summary>
        /// The culture is captured once, at construction. GuardInterval title-cases its text with
        /// this culture's TextInfo, not with the culture current when the property is read.
        /// </summary>
        private System.Globalization.CultureInfo cultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
        /// <summary>
        /// Assigned in both constructors from cultureInfo. TextInfo.ToTitleCase leaves words that
        /// are entirely upper case unchanged, treating them as acronyms. That is why the
        /// GuardInterval getter lower-cases the raw value before passing it here: without that step
        /// "SHORT" would be displayed as "SHORT".
        /// </summary>
        private System.Globalization.TextInfo textInfo;

        /// <summary>
        /// Checked at the start of Dispose and set only after base.Dispose has returned.
        /// </summary>
        private bool disposed;
        #endregion

        #region lifecycle

        /// <summary>
        /// The parameterless constructor adds no measurements. It only wires the same event
        /// handlers and TextInfo as the full constructor, so an instance built this way still
        /// raises change notifications for the reference file.
        /// </summary>
        public WlanCompositeMimoSegment()
            : base()
        {
            // Both constructors must subscribe the same handlers, because Dispose removes all of
            // them no matter which constructor ran.
            this.PropertyChanged += PropertyChangedHandler;

            // Forwards the reference file's property changes so that bindings on this segment
            // refresh.
            referenceFileInformation.ReferenceFilePropertyChangedEvent += this.ReferenceFilePropertyChanged;
            // Raised when a reference file is to be uploaded. DownloadReferenceFile sends the file
            // contents to the instrument.
            referenceFileInformation.DownloadReferenceFileEvent += DownloadReferenceFile;
            // Without this assignment textInfo stays null, and reading GuardInterval throws a
            // NullReferenceException. Every constructor must therefore set it.
            textInfo = cultureInfo.TextInfo;
        }

        /// <summary>
        /// Adds the measurements this segment runs. Each one gets this segment so it can read
        /// CurrentStandard and the per-standard settings.
        /// </summary>
        public WlanCompositeMimoSegment(Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container)
            : base(mt8870xSrw, mt8870xOptions, container)
        {
            // All eleven measurements share the one driver instance passed to this constructor.
            // Each is added once, in the order shown: power and CCDF, then the auto-ID EVM pair,
            // then spectrum, then the OFDM graphical ones.
            AddMeasurement(new WlanTransmitPowerMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanCcdfMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanStreamPowerMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanPowerProfileGraphicalMeasurement(mt8870xSrw, this));

            AddMeasurement(new WlanOfdmAutoIdEvmMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanOfdmAutoIdAdvancedEvmMeasurement(mt8870xSrw, this));

            AddMeasurement(new WlanSpectrumNumericMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanSpectrumGraphicalMeasurement(mt8870xSrw, this));

            AddMeasurement(new WlanOfdmEvmConstellationMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanOfdmFrequencyErrorVsTimeMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanOfdmPhaseErrorVsSymbolMeasurement(mt8870xSrw, this));

            // Subscribed after the measurements are added, so adding them does not pass through
            // this handler.
            this.PropertyChanged += PropertyChangedHandler;

            // Attached again here because this constructor chains to the base constructor, not to
            // the parameterless one. Dispose detaches exactly these two handlers.
            referenceFileInformation.ReferenceFilePropertyChangedEvent += this.ReferenceFilePropertyChanged;
            referenceFileInformation.DownloadReferenceFileEvent += DownloadReferenceFile;
            // Needed for the GuardInterval getter, as in the parameterless constructor. Leaving it
            // out would make reading GuardInterval throw for segments built this way.
            textInfo = cultureInfo.TextInfo;

        }



        #endregion

        #region Settings Properties

        /// <summary>
        /// Shown in the settings view as a nested object but not serialized. Only ReferenceFileName
        /// is persisted.
        /// </summary>
        [XmlIgnore]
        [ReNaming(DisplayedText = "Reference File")]
        public ReferenceFileInformation refFileInformation
        {
            // Returns the single instance held for the segment's lifetime. There is no setter, so
            // callers change the object's contents rather than replace it.
            get { return referenceFileInformation; }
        }

        /// <summary>
        /// Persisted form of the reference file path. It reads and writes straight through to
        /// referenceFileInformation, so the two never disagree.
        /// </summary>
        [DoNotDisplay]
        public string ReferenceFileName
        {
            // XML serialization reads this getter to save the path, because this property, not
            // refFileInformation, is the one serialized.
            get { return referenceFileInformation.ReferenceFileName; }
            // On deserialization the XML serializer calls this setter, so the loaded path lands in
            // the same referenceFileInformation object that the settings view shows.
            set { referenceFileInformation.ReferenceFileName = value; }
        }

        // used by measurements to get the current standard
        [DoNotDisplay]
        public override WirelessStandard CurrentStandard
        {
            // Measurements see the standard found by auto-identification. Until
            // ReadAutoIdentifySettings runs, this is the enum's default value.
            get
            {
                // After a non-OFDM auto-ID result this returns that non-WLAN standard, because the
                // default branch of ReadAutoIdentifySettings stores whatever standard was
                // reported. Every per-standard getter then throws.
                return AutoIdWirelessStandard;
            }
        }

        /// <summary>
        /// XmlIgnore keeps the detected standard out of saved settings. A freshly constructed or
        /// deserialized segment therefore holds the enum default until ReadAutoIdentifySettings
        /// runs.
        /// </summary>
        [ReNaming(DisplayedText = "Auto-ID Standard")]
        [XmlIgnore]
        public WirelessStandard AutoIdWirelessStandard
        {
            // Returns the field that every per-standard getter switches on, so this value alone
            // decides which of those getters can succeed.
            get { return autoIdWirelessStandard; }
            // Raises the change only on a real change, so a repeated auto-ID result with the same
            // standard does not refresh bindings.
            private set
            {
                // Enum comparison. An equal value skips both the store and the notification.
                if (autoIdWirelessStandard != value)
                {
                    autoIdWirelessStandard = value;
                    // The field is stored before the notification is raised, so a listener that
                    // reads AutoIdWirelessStandard or CurrentStandard inside its handler already
                    // sees the new value.
                    this.OnPropertyChanged(() => this.AutoIdWirelessStandard);
                }
            }
        }

        #region display as static text when Auto-ID
        /// <summary>
        /// Display-only. It is title-cased for showing, while nGuardInterval, acGuardInterval and
        /// the others compare the raw field after upper-casing it.
        /// </summary>
        [XmlIgnore]
        [ReNaming(DisplayedText = "Guard Interval")]
        public string GuardInterval
        {
            // Example: a raw value of "SHORT" is shown as "Short".
            get { return textInfo.ToTitleCase(guardInterval.ToLower()); }
            // Private: within this class only ReadAutoIdentifySettings assigns it, either from the
            // fetched OFDM string or from an empty string.
            private set
            {
                // The hidden flag is updated before the equality check, so it stays in step with
                // the value even when the value is unchanged.
                if (value == string.Empty)
                {
                    // The flag's own setter raises its notification first, so views learn that the
                    // row is hidden before they learn that the value changed.
                    GuardInterval_IsHidden_ = true;
                }
                else
                {
                    // Any non-empty text shows the row, including text that the per-standard
                    // getters reject. Example: "0.80" is shown, although axGuardInterval would
                    // throw for it.
                    GuardInterval_IsHidden_ = false;
                }

                // The field keeps the string exactly as received. Formatting happens only in the
                // getter.
                if (guardInterval != value)
                {
                    // The comparison is ordinal and case-sensitive. Example: "LONG" replacing
                    // "Long" counts as a change and raises a notification, although both are
                    // displayed as "Long".
                    guardInterval = value;
                    this.OnPropertyChanged(() => this.GuardInterval);
                }
            }
        }

        /// <summary>
        /// Binding-only flag, true while the guard interval is empty.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public bool GuardInterval_IsHidden_
        {
            // Returns the backing flag, which starts true, so the row stays hidden until a
            // non-empty guard interval arrives.
            get { return guardIntervalIsHidden; }
            private set
            {
                // Only a real flip raises the notification. The GuardInterval setter calls this on
                // every assignment, so a repeated equal call ends here without effect.
                if (value != guardIntervalIsHidden)
                {
                    guardIntervalIsHidden = value;
                    this.OnPropertyChanged(() => this.GuardInterval_IsHidden_);
                }
            }

        }

        /// <summary>
        /// Shown as static text. It also feeds nPpduFormat, axPpduFormat and bePpduFormat.
        /// </summary>
        [ReNaming(DisplayedText = "PPDU Format")]
        [XmlIgnore]
        public string PpduFormat
        {
            // Returned raw. Unlike GuardInterval and PpduType, this value is not reformatted for
            // display.
            get { return ppduFormat; }
            private set
            {
                // Like GuardInterval, the visibility follows emptiness on every set, not only on
                // change.
                if (value == string.Empty)
                {
                    // The flag is updated before the value is stored, so its notification comes
                    // before the PpduFormat notification.
                    PpduFormat_IsHidden_ = true;
                }
                else
                {
                    PpduFormat_IsHidden_ = false;
                }

                // Ordinal, case-sensitive comparison. Example: "su" replacing "SU" raises a
                // change, although axPpduFormat upper-cases both and gives the same enum value.
                if (ppduFormat != value)
                {
                    ppduFormat = value;
                    this.OnPropertyChanged(() => this.PpduFormat);
                }
            }
        }

        /// <summary>
        /// Binding-only flag, true while the PPDU format is empty.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public bool PpduFormat_IsHidden_
        {
            get
            {
                // Starts true through the field initializer, so the PPDU format row is hidden on a
                // new segment.
                return ppduFormatIsHidden;
            }
            private set
            {
                // Same flip-only rule as the other hidden flags: assigning the value it already
                // has raises nothing.
                if (value != ppduFormatIsHidden)
                {
                    ppduFormatIsHidden = value;
                    this.OnPropertyChanged(() => this.PpduFormat_IsHidden_);
                }

            }
        }

        /// <summary>
        /// The PPDU type is stored raw but shown with a readable 80+80 label.
        /// </summary>
        [ReNaming(DisplayedText = "PPDU Type")]
        [XmlIgnore]
        public string PpduType
        {
            get
            {
                // Only the display text changes. acPpduType still sees the raw "VHT80_80" and maps
                // it to VHT80.
                if (ppduType == "VHT80_80")
                    return "VHT80+80";
                else
                    return ppduType;
            }
            // Private: within this class only ReadAutoIdentifySettings assigns it, with the
            // fetched string or an empty one.
            private set
            {
                // An empty value hides the row. Any non-empty value shows it, whatever the
                // standard.
                if (value == string.Empty)
                {
                    // This test looks at the raw incoming value. The 80+80 rewrite in the getter
                    // plays no part here.
                    PpduType_IsHidden_ = true;
                }
                else
                {
                    PpduType_IsHidden_ = false;
                }

                // Raw strings are compared, so the displayed "VHT80+80" never takes part in this
                // test. Only the stored "VHT80_80" does.
                if (ppduType != value)
                {
                    ppduType = value;
                    this.OnPropertyChanged(() => this.PpduType);
                }
            }
        }

        /// <summary>
        /// Binding-only flag, true while the PPDU type is empty.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public bool PpduType_IsHidden_
        {
            // Starts true, so the PPDU type row stays hidden until a non-empty type is stored.
            get { return ppduTypeIsHidden; }
            private set
            {
                // Flip-only, like the other hidden flags.
                if (value != ppduTypeIsHidden)
                {
                    ppduTypeIsHidden = value;
                    this.OnPropertyChanged(() => this.PpduType_IsHidden_);
                }
            }
        }

        /// <summary>
        /// The MCS index is kept as a decimal string. The per-standard getters match it exactly,
        /// with no trimming or case change.
        /// </summary>
        [ReNaming(DisplayedText = "MCS Index")]
        [XmlIgnore]
        public string McsIndex
        {
            // Returned exactly as received. The per-standard getters rely on this exact text: "08"
            // or " 8" match no case and throw, even though they read as the number 8.
            get { return mcsIndex; }
            private set
            {
                // Visibility follows emptiness on every assignment.
                if (value == string.Empty)
                {
                    // An empty MCS index hides the row. The same empty string makes every
                    // per-standard MCS getter throw, so a hidden row and throwing getters go
                    // together.
                    McsIndex_IsHidden_ = true;
                }
                else
                {
                    McsIndex_IsHidden_ = false;
                }
                // Ordinal comparison. Example: "8" replacing "16" raises a change, although
                // nMcsIndex folds both to Mcs0 (8 mod 8 = 0 and 16 mod 8 = 0).
                if (mcsIndex != value)
                {
                    mcsIndex = value;
                    this.OnPropertyChanged(() => this.McsIndex);
                }
            }
        }

        /// <summary>
        /// Binding-only flag, true while the MCS index is empty.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public bool McsIndex_IsHidden_
        {
            // Starts true, so the MCS row is hidden until a non-empty index is stored.
            get { return mcsIndexIsHidden; }
            private set
            {
                // Flip-only: an unchanged value raises no notification.
                if (value != mcsIndexIsHidden)
                {
                    mcsIndexIsHidden = value;
                    this.OnPropertyChanged(() => this.McsIndex_IsHidden_);
                }
            }
        }

        #endregion

        /// <summary>
        /// Detailed OFDM auto-ID values. They are refreshed in place by ReadAutoIdentifySettings.
        /// </summary>
        [ReNaming(DisplayedText = "Auto-ID Information")]
        [DoNotDisplay]
        public WlanOfdmAutoIdInfo autoIdInformation
        {
            // Returns the live object, not a snapshot. A caller that keeps this reference sees
            // later updates and the Clear performed by ReadAutoIdentifySettings.
            get { return wlanOfdmAutoIdInfo; }
        }

        /// <summary>
        /// The 802.11n interface value. It is valid only while the auto-ID standard is 802.11n, and
        /// throws otherwise.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211nMcsIndex nMcsIndex
        {
            // The standard is checked before the MCS string is looked at. Under any other
            // standard, even a valid index such as "3" throws.
            get
            {
                // The outer switch guards the standard. The inner switch maps the index.
                switch (this.autoIdWirelessStandard)
                {
                    // Every inner branch returns or throws, so this outer case needs no break.
                    // Adding an inner case that neither returns nor throws would make the case
                    // fall through, which C# rejects at compile time.
                    case WirelessStandard.WLan_N:

                        // Indexes 8 to 31 fold onto the single-stream code MCS0 to MCS7 by index
                        // modulo 8. Example: "19" gives 19 mod 8 = 3, which is MCS3, and "31"
                        // gives MCS7.
                        switch (this.McsIndex)
                        {
                            // Remainder 0 group. Example: "24" gives 24 mod 8 = 0, so Mcs0.
                            case "0":
                            case "8":
                            case "16":
                            case "24":
                                {
                                    return Wlan80211nMcsIndex.Mcs0;
                                }

                            // Remainder 1 group. Example: "25" gives 25 mod 8 = 1, so Mcs1.
                            case "1":
                            case "9":
                            case "17":
                            case "25":
                                {
                                    return Wlan80211nMcsIndex.Mcs1;
                                }

                            // Remainder 2 group. Example: "18" gives 18 mod 8 = 2, so Mcs2.
                            case "2":
                            case "10":
                            case "18":
                            case "26":
                                {
                                    return Wlan80211nMcsIndex.Mcs2;
                                }

                            case "3":
                            case "11":
                            case "19":
                            case "27":
                                {
                                    return Wlan80211nMcsIndex.Mcs3;
                                }

                            // Remainder 4 group. Example: "28" gives 28 mod 8 = 4, so Mcs4.
                            case "4":
                            case "12":
                            case "20":
                            case "28":
                                {
                                    return Wlan80211nMcsIndex.Mcs4;
                                }

                            // Remainder 5 group. Example: "13" gives 13 mod 8 = 5, so Mcs5.
                            case "5":
                            case "13":
                            case "21":
                            case "29":
                                {
                                    return Wlan80211nMcsIndex.Mcs5;
                                }

                            // Remainder 6 group. Example: "30" gives 30 mod 8 = 6, so Mcs6.
                            case "6":
                            case "14":
                            case "22":
                            case "30":
                                {
                                    return Wlan80211nMcsIndex.Mcs6;
                                }
                            case "7":
                            case "15":
                            case "23":
                            case "31":
                                {
                                    return Wlan80211nMcsIndex.Mcs7;
                                }
                            // Index 32 has its own enum value and does not fold.
                            case "32":
                                {
                                    return Wlan80211nMcsIndex.Mcs32;
                                }

                            // Any index outside 0 to 32, including an empty string, throws.
                            default:
                                {
                                    // Thrown for text such as "33", "-1", "08" or the empty
                                    // string. The getter only reads fields, so the throw leaves
                                    // the segment's state as it was.
                                    throw new InvalidOperationException(
                                        string.Format("Invalid MCS index for 80211n: {0}.", this.ppduFormat));
                                }

                        }

                    // Any standard other than 802.11n throws, so callers must check
                    // CurrentStandard before reading this.
                    default:
                        {
                            // Example: after an 802.11ac auto-ID result this throws, even though
                            // the MCS index row shows a number.
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211n function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// The 802.11n guard interval. It is valid only for 802.11n.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211nGuardInterval nGuardInterval
        {
            // Same two-level check as nMcsIndex: first the standard, then the guard interval text.
            get
            {
                switch (this.autoIdWirelessStandard)
                {
                    case WirelessStandard.WLan_N:

                        // The comparison ignores case. Both "Short" and "SHORT" map to Short.
                        switch (this.guardInterval.ToUpper())
                        {
                            // A numeric 802.11ax-style value such as "0.8" matches neither word
                            // and falls to the default branch.
                            case "LONG":
                                {
                                    return Wlan80211nGuardInterval.Long;
                                }

                            case "SHORT":
                                {
                                    return Wlan80211nGuardInterval.Short;
                                }

                            // Any other text, including an empty string, throws.
                            default:
                                {
                                    // Reached when an 802.11n result carried an empty or
                                    // unrecognized guard interval. The standard check has already
                                    // passed at that point.
                                    throw new InvalidOperationException(
                                        string.Format("Invalid guard interval for 80211n: {0}.", this.ppduFormat));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211n function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// The 802.11n PPDU type, matched without regard to case.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211nPpduType nPpduType
        {
            get
            {
                // The standard is checked first. An 802.11ac result with "VHT40" never reaches the
                // code table below.
                switch (this.autoIdWirelessStandard)
                {
                    case WirelessStandard.WLan_N:

                        // Only these five bandwidth codes are accepted. Any other value throws.
                        switch (this.ppduType.ToUpper())
                        {
                            // Example: "m20" upper-cases to "M20" and gives Ppdu20MHz.
                            case "M20":
                                {
                                    return Wlan80211nPpduType.Ppdu20MHz;
                                }

                            case "M40":
                                {
                                    return Wlan80211nPpduType.Ppdu40MHz;
                                }

                            // The upper and lower 40 MHz variants are separate codes and must
                            // match exactly after upper-casing. "M40 UPPER" with a space matches
                            // no case.
                            case "M40UPPER":
                                {
                                    return Wlan80211nPpduType.Ppdu40MHzUpper;
                                }

                            case "M40LOWER":
                                {
                                    return Wlan80211nPpduType.Ppdu40MHzLower;
                                }

                            case "M40DUP":
                                {
                                    return Wlan80211nPpduType.Ppdu40MHzDuplex;
                                }

                            default:
                                {
                                    // Under 802.11n, "VHT" or "HE" codes land here, because only
                                    // the M-prefixed codes are listed.
                                    throw new InvalidOperationException(
                                        string.Format("Invalid PPDU type for 80211n: {0}.", this.ppduFormat));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211n function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// The 802.11n PPDU format, matched without regard to case.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211nPpduFormat nPpduFormat
        {
            get
            {
                // The standard is checked first, as in the other 802.11n getters.
                switch (this.autoIdWirelessStandard)
                {
                    case WirelessStandard.WLan_N:

                        // Only "MIXED" and "GREENFIELD" are accepted.
                        switch (this.ppduFormat.ToUpper())
                        {
                            // Example: "Mixed" upper-cases to "MIXED" and gives HtMixed.
                            case "MIXED":
                                {
                                    return Wlan80211nPpduFormat.HtMixed;
                                }

                            case "GREENFIELD":
                                {
                                    return Wlan80211nPpduFormat.HtGreenfield;
                                }

                            default:
                                {
                                    // Formats that belong to 802.11ax, such as "SU" or "TB", throw
                                    // here.
                                    throw new InvalidOperationException(
                                        string.Format("Invalid PPDU Format for 80211n: {0}.", this.ppduFormat));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211n function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// The 802.11ac MCS index. It matches the exact strings "0" to "9" and does no folding.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211acMcsIndex acMcsIndex
        {
            // Reads the field directly. nMcsIndex goes through the McsIndex property, which
            // returns the same field, so both see identical text.
            get
            {
                switch (this.autoIdWirelessStandard)
                {
                    case WirelessStandard.WLan_AC:

                        // Unlike nMcsIndex, an index of 10 or higher throws here.
                        switch (this.mcsIndex)
                        {
                            // Each case maps a one-digit string to the enum member with the same
                            // number. Example: "7" gives Mcs7.
                            case "0":
                                {
                                    return Wlan80211acMcsIndex.Mcs0;
                                }

                            case "1":
                                {
                                    return Wlan80211acMcsIndex.Mcs1;
                                }

                            case "2":
                                {
                                    return Wlan80211acMcsIndex.Mcs2;
                                }

                            case "3":
                                {
                                    return Wlan80211acMcsIndex.Mcs3;
                                }

                            case "4":
                                {
                                    return Wlan80211acMcsIndex.Mcs4;
                                }

                            case "5":
                                {
                                    return Wlan80211acMcsIndex.Mcs5;
                                }

                            case "6":
                                {
                                    return Wlan80211acMcsIndex.Mcs6;
                                }

                            case "7":
                                {
                                    return Wlan80211acMcsIndex.Mcs7;
                                }

                            case "8":
                                {
                                    return Wlan80211acMcsIndex.Mcs8;
                                }

                            case "9":
                                {
                                    return Wlan80211acMcsIndex.Mcs9;
                                }

                            default:
                                {
                                    throw new InvalidOperationException(
                                        string.Format("Invalid MCS index for 80211ac: {0}.", this.ppduFormat));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211ac function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// The 802.11ac guard interval, matched without regard to case.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211acGuardInterval acGuardInterval
        {
            get
            {
                switch (this.autoIdWirelessStandard)
                {
                    // Only an 802.11ac result reaches the word table. Under 802.11n the
                    // nGuardInterval getter is the one to read.
                    case WirelessStandard.WLan_AC:

                        // Upper-cased like the 802.11n getter, so the same "LONG" and "SHORT"
                        // words apply in any letter case.
                        switch (this.guardInterval.ToUpper())
                        {
                            case "LONG":
                                {
                                    return Wlan80211acGuardInterval.Long;
                                }

                            case "SHORT":
                                {
                                    return Wlan80211acGuardInterval.Short;
                                }

                            // Numeric texts such as "0.8" and the empty string throw under
                            // 802.11ac.
                            default:
                                {
                                    throw new InvalidOperationException(
                                        string.Format("Invalid guard interval for 80211ac: {0}.", this.ppduFormat));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211ac function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// The 802.11ac PPDU type, matched without regard to case.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211acPpduType acPpduType
        {
            get
            {
                switch (this.autoIdWirelessStandard)
                {
                    case WirelessStandard.WLan_AC:

                        // Example: "vht160" upper-cases to "VHT160" and gives Ppdu160MHz.
                        switch (this.ppduType.ToUpper())
                        {
                            case "VHT20":
                                {
                                    return Wlan80211acPpduType.Ppdu20MHz;
                                }

                            case "VHT40":
                                {
                                    return Wlan80211acPpduType.Ppdu40MHz;
                                }

                            // An 80+80 signal is reported to the measurements as VHT80.
                            case "VHT80":
                            // Lower-case "vht80_80" also reaches this case after ToUpper, although
                            // the PpduType getter rewrites only the exact upper-case form for
                            // display.
                            case "VHT80_80":
                                {
                                    return Wlan80211acPpduType.Ppdu80MHz;
                                }
                            case "VHT160":
                                {
                                    return Wlan80211acPpduType.Ppdu160MHz;
                                }

                            default:
                                {
                                    // Under 802.11ac, "HE" codes and the M-prefixed 802.11n codes
                                    // throw here.
                                    throw new InvalidOperationException(
                                        string.Format("Invalid PPDU type for 80211ac: {0}.", this.ppduFormat));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211ac function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// The 802.11ax MCS index. It accepts the exact strings "0" to "13".
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axMcsIndex axMcsIndex
        {
            get
            {
                // Same structure as acMcsIndex, with the table extended to "13".
                switch (this.autoIdWirelessStandard)
                {
                    case WirelessStandard.WLan_AX:

                        // Exact, ordinal match on the field. There is no numeric parsing, so "010"
                        // or " 5" throws.
                        switch (this.mcsIndex)
                        {
                            case "0":
                                {
                                    return Wlan80211axMcsIndex.Mcs0;
                                }

                            case "1":
                                {
                                    return Wlan80211axMcsIndex.Mcs1;
                                }

                            case "2":
                                {
                                    return Wlan80211axMcsIndex.Mcs2;
                                }

                            case "3":
                                {
                                    return Wlan80211axMcsIndex.Mcs3;
                                }

                            case "4":
                                {
                                    return Wlan80211axMcsIndex.Mcs4;
                                }

                            case "5":
                                {
                                    return Wlan80211axMcsIndex.Mcs5;
                                }

                            case "6":
                                {
                                    return Wlan80211axMcsIndex.Mcs6;
                                }

                            case "7":
                                {
                                    return Wlan80211axMcsIndex.Mcs7;
                                }

                            case "8":
                                {
                                    return Wlan80211axMcsIndex.Mcs8;
                                }

                            case "9":
                                {
                                    return Wlan80211axMcsIndex.Mcs9;
                                }
                            // "10" to "13" are two-character strings, each listed as its own case.
                            // "14" matches nothing and throws.
                            case "10":
                                {
                                    return Wlan80211axMcsIndex.Mcs10;
                                }

                            case "11":
                                {
                                    return Wlan80211axMcsIndex.Mcs11;
                                }
                            case "12":
                                {
                                    return Wlan80211axMcsIndex.Mcs12;
                                }
                                
                            case "13":
                                {
                                    return Wlan80211axMcsIndex.Mcs13;
                                }

                            default:
                                {
                                    throw new InvalidOperationException(
                                        string.Format("Invalid MCS index for 80211ax: {0}.", this.ppduFormat));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// The 802.11ax guard interval. The strings are numeric, so ToUpper has no effect on them.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axGuardInterval axGuardInterval
        {
            get
            {
                switch (this.autoIdWirelessStandard)
                {
                    case WirelessStandard.WLan_AX:

                        // Only an 802.11ax result reaches this table. The 802.11n and ac words
                        // never appear as valid values here.
                        switch (this.guardInterval.ToUpper())
                        {
                            // Only "0.8", "1.6" and "3.2" are accepted, written exactly like this.
                            // For example, "0.80" throws.
                            case "0.8":
                                {
                                    return Wlan80211axGuardInterval.Gi08us;
                                }

                            case "1.6":
                                {
                                    return Wlan80211axGuardInterval.Gi16us;
                                }

                            case "3.2":
                                {
                                    return Wlan80211axGuardInterval.Gi32us;
                                }

                            default:
                                {
                                    // The words "SHORT" and "LONG", valid under 802.11n and ac,
                                    // throw here, as does the empty string.
                                    throw new InvalidOperationException(
                                        string.Format("Invalid guard interval for 80211ax: {0}.", this.ppduFormat));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// The 802.11ax PPDU type. It accepts HE20 to HE160.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axPpduType axPpduType
        {
            get
            {
                switch (this.autoIdWirelessStandard)
                {
                    case WirelessStandard.WLan_AX:

                        // Upper-cased before matching, so letter case in the fetched text does not
                        // matter.
                        switch (this.ppduType.ToUpper())
                        {
                            // Example: "he20" upper-cases to "HE20" and gives Ppdu20MHz.
                            case "HE20":
                                {
                                    return Wlan80211axPpduType.Ppdu20MHz;
                                }

                            case "HE40":
                                {
                                    return Wlan80211axPpduType.Ppdu40MHz;
                                }

                            case "HE80":
                                {
                                    return Wlan80211axPpduType.Ppdu80MHz;
                                }
                            case "HE160":
                                {
                                    return Wlan80211axPpduType.Ppdu160MHz;
                                }

                            default:
                                {
                                    // "HE320" is accepted only by bePpduType and throws here.
                                    // "VHT" codes also throw.
                                    throw new InvalidOperationException(
                                        string.Format("Invalid PPDU type for 80211ax: {0}.", this.ppduFormat));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// Returns true, meaning hidden, for every standard except 802.11ax. For 802.11ax it
        /// returns the stored flag.
        /// </summary>
        [DoNotDisplay]
        public bool axPpduTypeNormalIsHidden
        {
            get
            {
                // Example: under 802.11be this returns true whatever the stored flag says. Under
                // 802.11ax it returns ppduTypeNormalIsHidden, which starts true.
                return (this.autoIdWirelessStandard == WirelessStandard.WLan_AX ? this.ppduTypeNormalIsHidden : true);
            }
        }

        /// <summary>
        /// The 802.11ax RU allocation for 20 MHz. Only the listed RU numbers are accepted, and
        /// there are gaps between them.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axRUAllocation20 axRUAllocation20
        {
            get
            {
                switch (this.autoIdWirelessStandard)
                {
                    case WirelessStandard.WLan_AX:

                        // Matched without regard to case, so "ru37" equals "RU37".
                        switch (this.RUAllocation20.ToUpper())
                        {
                            // First run of accepted codes: RU0 to RU8.
                            case "RU0":
                                {
                                    return Wlan80211axRUAllocation20.RUAllocation0;
                                }

                            case "RU1":
                                {
                                    return Wlan80211axRUAllocation20.RUAllocation1;
                                }

                            case "RU2":
                                {
                                    return Wlan80211axRUAllocation20.RUAllocation2;
                                }
                            case "RU3":
                                {
                                    return Wlan80211axRUAllocation20.RUAllocation3;
                                }
                            case "RU4":
                                {
                                    return Wlan80211axRUAllocation20.RUAllocation4;
                                }

                            case "RU5":
                                {
                                    return Wlan80211axRUAllocation20.RUAllocation5;
                                }

                            case "RU6":
                                {
                                    return Wlan80211axRUAllocation20.RUAllocation6;
                                }

                            case "RU7":
                                {
                                    return Wlan80211axRUAllocation20.RUAllocation7;
                                }
                            case "RU8":
                                {
                                    return Wlan80211axRUAllocation20.RUAllocation8;
                                }

                            // Second run: RU37 to RU40. Codes RU9 to RU36 fall to the default
                            // branch and throw.
                            case "RU37":
                                {
                                    return Wlan80211axRUAllocation20.RUAllocation37;
                                }

                            case "RU38":
                                {
                                    return Wlan80211axRUAllocation20.RUAllocation38;
                                }
                            case "RU39":
                                {
                                    return Wlan80211axRUAllocation20.RUAllocation39;
                                }
                            case "RU40":
                                {
                                    return Wlan80211axRUAllocation20.RUAllocation40;
                                }

                            // RU53 and RU54, then RU61 alone, close the accepted set. RU41 to
                            // RU52, RU55 to RU60 and anything above RU61 throw.
                            case "RU53":
                                {
                                    return Wlan80211axRUAllocation20.RUAllocation53;
                                }

                            case "RU54":
                                {
                                    return Wlan80211axRUAllocation20.RUAllocation54;
                                }

                            case "RU61":
                                {
                                    return Wlan80211axRUAllocation20.RUAllocation61;
                                }

                            default:
                                {
                                    // Also thrown for the empty string, which is the field's
                                    // initial state.
                                    throw new InvalidOperationException(
                                        string.Format("Invalid RU Allocation20 for 80211ax: {0}.", this.RUAllocation20));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// The 802.11ax RU allocation for 40 MHz. Only the listed RU numbers are accepted.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axRUAllocation40 axRUAllocation40
        {
            get
            {
                switch (this.autoIdWirelessStandard)
                {
                    case WirelessStandard.WLan_AX:

                        // Matched without regard to case, like the 20 MHz getter.
                        switch (this.RUAllocation40.ToUpper())
                        {
                            // First run of accepted codes: RU0 to RU17.
                            case "RU0":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation0;
                                }

                            case "RU1":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation1;
                                }

                            case "RU2":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation2;
                                }

                            case "RU3":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation3;
                                }

                            case "RU4":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation4;
                                }

                            case "RU5":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation5;
                                }

                            case "RU6":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation6;
                                }

                            case "RU7":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation7;
                                }

                            case "RU8":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation8;
                                }
                            case "RU9":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation9;
                                }

                            case "RU10":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation10;
                                }

                            case "RU11":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation11;
                                }

                            case "RU12":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation12;
                                }

                            case "RU13":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation13;
                                }

                            case "RU14":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation14;
                                }

                            case "RU15":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation15;
                                }
                            case "RU16":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation16;
                                }

                            case "RU17":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation17;
                                }

                            // Second run: RU37 to RU44. RU18 to RU36 throw.
                            case "RU37":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation37;
                                }

                            case "RU38":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation38;
                                }

                            case "RU39":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation39;
                                }

                            case "RU40":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation40;
                                }

                            case "RU41":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation41;
                                }

                            case "RU42":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation42;
                                }

                            case "RU43":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation43;
                                }

                            case "RU44":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation44;
                                }

                            // RU53 to RU56, then RU61, RU62 and RU65. RU45 to RU52, RU57 to RU60,
                            // RU63, RU64 and anything above RU65 throw.
                            case "RU53":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation53;
                                }

                            case "RU54":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation54;
                                }

                            case "RU55":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation55;
                                }

                            case "RU56":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation56;
                                }

                            case "RU61":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation61;
                                }

                            case "RU62":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation62;
                                }

                            case "RU65":
                                {
                                    return Wlan80211axRUAllocation40.RUAllocation65;
                                }

                            default:
                                {
                                    // Also thrown for the empty initial value of the field.
                                    throw new InvalidOperationException(
                                        string.Format("Invalid RU Allocation for 80211ax: {0}.", this.RUAllocation40));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// The 802.11ax RU allocation for 80 MHz. It covers RU0 to RU67 with no gaps.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axRUAllocation80 axRUAllocation80
        {
            get
            {
                switch (this.autoIdWirelessStandard)
                {
                    case WirelessStandard.WLan_AX:

                        // Example: "ru42" becomes "RU42" and gives RUAllocation42. "RU68" throws.
                        switch (this.RUAllocation80.ToUpper())
                        {
                            case "RU0":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation0;
                                }

                            case "RU1":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation1;
                                }

                            case "RU2":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation2;
                                }

                            case "RU3":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation3;
                                }

                            case "RU4":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation4;
                                }

                            case "RU5":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation5;
                                }

                            case "RU6":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation6;
                                }

                            case "RU7":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation7;
                                }

                            case "RU8":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation8;
                                }
                            case "RU9":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation9;
                                }

                            case "RU10":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation10;
                                }

                            case "RU11":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation11;
                                }

                            case "RU12":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation12;
                                }

                            case "RU13":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation13;
                                }

                            case "RU14":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation14;
                                }

                            case "RU15":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation15;
                                }
                            case "RU16":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation16;
                                }

                            case "RU17":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation17;
                                }

                            case "RU18":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation18;
                                }

                            case "RU19":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation19;
                                }

                            case "RU20":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation20;
                                }

                            case "RU21":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation21;
                                }

                            case "RU22":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation22;
                                }

                            case "RU23":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation23;
                                }
                            case "RU24":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation24;
                                }

                            case "RU25":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation25;
                                }

                            case "RU26":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation26;
                                }

                            case "RU27":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation27;
                                }

                            case "RU28":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation28;
                                }

                            case "RU29":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation29;
                                }

                            case "RU30":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation30;
                                }

                            case "RU31":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation31;
                                }
                            case "RU32":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation32;
                                }

                            case "RU33":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation33;
                                }

                            case "RU34":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation34;
                                }

                            case "RU35":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation35;
                                }

                            case "RU36":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation36;
                                }

                            case "RU37":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation37;
                                }

                            case "RU38":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation38;
                                }
                            case "RU39":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation39;
                                }
                            case "RU40":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation40;
                                }
                            case "RU41":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation41;
                                }

                            case "RU42":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation42;
                                }

                            case "RU43":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation43;
                                }
                            case "RU44":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation44;
                                }

                            case "RU45":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation45;
                                }

                            case "RU46":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation46;
                                }

                            case "RU47":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation47;
                                }

                            case "RU48":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation48;
                                }

                            case "RU49":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation49;
                                }

                            case "RU50":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation50;
                                }

                            case "RU51":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation51;
                                }
                            case "RU52":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation52;
                                }

                            case "RU53":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation53;
                                }

                            case "RU54":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation54;
                                }

                            case "RU55":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation55;
                                }

                            case "RU56":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation56;
                                }

                            case "RU57":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation57;
                                }

                            case "RU58":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation58;
                                }

                            case "RU59":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation59;
                                }
                            case "RU60":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation60;
                                }

                            case "RU61":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation61;
                                }

                            case "RU62":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation62;
                                }

                            case "RU63":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation63;
                                }

                            case "RU64":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation64;
                                }

                            case "RU65":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation65;
                                }

                            case "RU66":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation66;
                                }

                            case "RU67":
                                {
                                    return Wlan80211axRUAllocation80.RUAllocation67;
                                }
                            // Catches empty text, codes above RU67 and text without the "RU"
                            // prefix, such as "42".
                            default:
                                {
                                    throw new InvalidOperationException(
                                        string.Format("Invalid RU Allocation for 80211ax: {0}.", this.RUAllocation80));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// The 802.11ax RU allocation for 160 MHz. It covers RU0 to RU68.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axRUAllocation160 axRUAllocation160
        {
            get
            {
                switch (this.autoIdWirelessStandard)
                {
                    case WirelessStandard.WLan_AX:

                        // Example: "RU68" gives RUAllocation68, while "RU69" throws.
                        switch (this.RUAllocation160.ToUpper())
                        {
                            case "RU0":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation0;
                                }

                            case "RU1":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation1;
                                }

                            case "RU2":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation2;
                                }

                            case "RU3":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation3;
                                }

                            case "RU4":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation4;
                                }

                            case "RU5":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation5;
                                }

                            case "RU6":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation6;
                                }

                            case "RU7":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation7;
                                }

                            case "RU8":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation8;
                                }
                            case "RU9":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation9;
                                }

                            case "RU10":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation10;
                                }

                            case "RU11":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation11;
                                }

                            case "RU12":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation12;
                                }

                            case "RU13":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation13;
                                }

                            case "RU14":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation14;
                                }

                            case "RU15":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation15;
                                }
                            case "RU16":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation16;
                                }

                            case "RU17":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation17;
                                }

                            case "RU18":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation18;
                                }

                            case "RU19":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation19;
                                }

                            case "RU20":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation20;
                                }

                            case "RU21":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation21;
                                }

                            case "RU22":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation22;
                                }

                            case "RU23":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation23;
                                }
                            case "RU24":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation24;
                                }

                            case "RU25":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation25;
                                }

                            case "RU26":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation26;
                                }

                            case "RU27":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation27;
                                }

                            case "RU28":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation28;
                                }

                            case "RU29":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation29;
                                }

                            case "RU30":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation30;
                                }

                            case "RU31":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation31;
                                }
                            case "RU32":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation32;
                                }

                            case "RU33":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation33;
                                }

                            case "RU34":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation34;
                                }

                            case "RU35":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation35;
                                }

                            case "RU36":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation36;
                                }

                            case "RU37":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation37;
                                }

                            case "RU38":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation38;
                                }
                            case "RU39":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation39;
                                }
                            case "RU40":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation40;
                                }
                            case "RU41":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation41;
                                }

                            case "RU42":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation42;
                                }

                            case "RU43":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation43;
                                }
                            case "RU44":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation44;
                                }

                            case "RU45":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation45;
                                }

                            case "RU46":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation46;
                                }

                            case "RU47":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation47;
                                }

                            case "RU48":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation48;
                                }

                            case "RU49":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation49;
                                }

                            case "RU50":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation50;
                                }

                            case "RU51":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation51;
                                }
                            case "RU52":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation52;
                                }

                            case "RU53":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation53;
                                }

                            case "RU54":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation54;
                                }

                            case "RU55":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation55;
                                }

                            case "RU56":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation56;
                                }

                            case "RU57":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation57;
                                }

                            case "RU58":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation58;
                                }

                            case "RU59":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation59;
                                }

                            case "RU60":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation60;
                                }

                            case "RU61":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation61;
                                }

                            case "RU62":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation62;
                                }

                            case "RU63":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation63;
                                }

                            case "RU64":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation64;
                                }

                            case "RU65":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation65;
                                }
                            case "RU66":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation66;
                                }

                            case "RU67":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation67;
                                }

                            case "RU68":
                                {
                                    return Wlan80211axRUAllocation160.RUAllocation68;
                                }

                            default:
                                {
                                    // Also thrown for the empty initial value of the field.
                                    throw new InvalidOperationException(
                                        string.Format("Invalid RU Allocation for 80211ax: {0}.", this.RUAllocation160));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// Maps the RU side text for 802.11ax: "LOWER" gives RUAllocationSide0 and "UPPER" gives
        /// RUAllocationSide1, in any letter case. Any other text, including the empty initial
        /// value, throws, and reading this under any other standard throws as well.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axRUAllocationSide axRUAllocationSide
        {
            get
            {
                switch (this.autoIdWirelessStandard)
                {
                    case WirelessStandard.WLan_AX:

                        // Example: "Upper" upper-cases to "UPPER" and gives RUAllocationSide1.
                        switch (this.RUAllocationSide.ToUpper())
                        {
                            case "LOWER":
                                {
                                    return Wlan80211axRUAllocationSide.RUAllocationSide0;
                                }

                            case "UPPER":
                                {
                                    return Wlan80211axRUAllocationSide.RUAllocationSide1;
                                }

                            default:
                                {
                                    throw new InvalidOperationException(
                                        string.Format("Invalid PPDU type for 80211ax: {0}.", this.ppduFormat));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// The 802.11ax PPDU format. The short forms "SU", "MU" and "TB" are matched without regard
        /// to case.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axPpduFormat axPpduFormat
        {
            get
            {
                switch (this.autoIdWirelessStandard)
                {
                    case WirelessStandard.WLan_AX:

                        // Example: "su" upper-cases to "SU" and gives PpduTypeSU.
                        switch (this.ppduFormat.ToUpper())
                        {
                            case "SU":
                                {
                                    return Wlan80211axPpduFormat.PpduTypeSU;
                                }

                            // The "MU" format maps to the MU_Ofdma enum value.
                            case "MU":
                                {
                                    return Wlan80211axPpduFormat.PpduTypeMU;
                                }
                            // The bracketed 802.11be forms such as "MU(OFDMA)" are not listed and
                            // throw here.
                            case "TB":
                                {
                                    return Wlan80211axPpduFormat.PpduTypeTB;
                                }

                            default:
                                {
                                    throw new InvalidOperationException(
                                        string.Format("Invalid PPDU Format for 80211ax: {0}.", this.ppduFormat));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// The 802.11ax LTF size. It accepts only "1", "2" or "4".
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axLtfSize axLtfSize
        {
            get
            {
                switch (this.autoIdWirelessStandard)
                {
                    case WirelessStandard.WLan_AX:

                        // ToUpper has no effect on these digit strings. Matching is exact, so "4"
                        // maps, but "x4" or "04" throws.
                        switch (this.ltfSize.ToUpper())
                        {
                            case "1":
                                {
                                    return Wlan80211axLtfSize.LtfSizeX1;
                                }

                            case "2":
                                {
                                    return Wlan80211axLtfSize.LtfSizeX2;
                                }

                            case "4":
                                {
                                    return Wlan80211axLtfSize.LtfSizeX4;
                                }

                            default:
                                {
                                    throw new InvalidOperationException(
                                        string.Format("Invalid LTF Size for 80211ax: {0}.", this.ppduFormat));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// Maps the EVM limits mode text for 802.11ax: "LESS" gives Mode_Less and "LARGER" gives
        /// Mode_Larger, in any letter case. Other text, including the empty initial value, throws,
        /// as does reading this under any other standard.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axEvmLimitsMode axEvmLimitsMode
        {
            get
            {
                switch (this.autoIdWirelessStandard)
                {
                    case WirelessStandard.WLan_AX:

                        // Example: "larger" upper-cases to "LARGER" and gives Mode_Larger.
                        switch (this.evmLimitsMode.ToUpper())
                        {
                            case "LESS":
                                {
                                    return Wlan80211axEvmLimitsMode.Mode_Less;
                                }

                            case "LARGER":
                                {
                                    return Wlan80211axEvmLimitsMode.Mode_Larger;
                                }

                            default:
                                {
                                    throw new InvalidOperationException(
                                        string.Format("Invalid PPDU type for 80211ax: {0}.", this.evmLimitsMode));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// The 802.11be MCS index. It accepts the exact strings "0" to "13".
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beMcsIndex beMcsIndex
        {
            get
            {
                switch (this.autoIdWirelessStandard)
                {
                    case WirelessStandard.WLan_BE:

                        // Same exact-string table as axMcsIndex. "14" or "08" throws.
                        switch (this.mcsIndex)
                        {
                            case "0":
                                {
                                    return Wlan80211beMcsIndex.Mcs0;
                                }

                            case "1":
                                {
                                    return Wlan80211beMcsIndex.Mcs1;
                                }

                            case "2":
                                {
                                    return Wlan80211beMcsIndex.Mcs2;
                                }

                            case "3":
                                {
                                    return Wlan80211beMcsIndex.Mcs3;
                                }

                            case "4":
                                {
                                    return Wlan80211beMcsIndex.Mcs4;
                                }

                            case "5":
                                {
                                    return Wlan80211beMcsIndex.Mcs5;
                                }

                            case "6":
                                {
                                    return Wlan80211beMcsIndex.Mcs6;
                                }

                            case "7":
                                {
                                    return Wlan80211beMcsIndex.Mcs7;
                                }

                            case "8":
                                {
                                    return Wlan80211beMcsIndex.Mcs8;
                                }

                            case "9":
                                {
                                    return Wlan80211beMcsIndex.Mcs9;
                                }
                            case "10":
                                {
                                    return Wlan80211beMcsIndex.Mcs10;
                                }

                            case "11":
                                {
                                    return Wlan80211beMcsIndex.Mcs11;
                                }
                            case "12":
                                {
                                    return Wlan80211beMcsIndex.Mcs12;
                                }

                            case "13":
                                {
                                    return Wlan80211beMcsIndex.Mcs13;
                                }

                            default:
                                {
                                    // Also thrown for an empty MCS index on an 802.11be result.
                                    throw new InvalidOperationException(
                                        string.Format("Invalid MCS index for 80211be: {0}.", this.ppduFormat));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// The 802.11be guard interval. It uses the same three numeric strings as 802.11ax.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beGuardInterval beGuardInterval
        {
            get
            {
                switch (this.autoIdWirelessStandard)
                {
                    case WirelessStandard.WLan_BE:

                        // Numeric guard interval texts, as for 802.11ax. "SHORT" throws here.
                        switch (this.guardInterval.ToUpper())
                        {
                            case "0.8":
                                {
                                    return Wlan80211beGuardInterval.Gi08us;
                                }

                            case "1.6":
                                {
                                    return Wlan80211beGuardInterval.Gi16us;
                                }

                            case "3.2":
                                {
                                    return Wlan80211beGuardInterval.Gi32us;
                                }

                            default:
                                {
                                    throw new InvalidOperationException(
                                        string.Format("Invalid guard interval for 80211be: {0}.", this.ppduFormat));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// The 802.11be PPDU type. It adds HE320 to the 802.11ax set.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211bePpduType bePpduType
        {
            get
            {
                switch (this.autoIdWirelessStandard)
                {
                    case WirelessStandard.WLan_BE:

                        // Matches the same "HE" prefixed codes as 802.11ax, plus one more.
                        // Example: "he320" upper-cases to "HE320" and gives Ppdu320MHz.
                        switch (this.ppduType.ToUpper())
                        {
                            case "HE20":
                                {
                                    return Wlan80211bePpduType.Ppdu20MHz;
                                }

                            case "HE40":
                                {
                                    return Wlan80211bePpduType.Ppdu40MHz;
                                }

                            case "HE80":
                                {
                                    return Wlan80211bePpduType.Ppdu80MHz;
                                }
                            case "HE160":
                                {
                                    return Wlan80211bePpduType.Ppdu160MHz;
                                }
                            case "HE320":
                                {
                                    return Wlan80211bePpduType.Ppdu320MHz;
                                }


                            default:
                                {
                                    // "VHT" and M-prefixed codes throw here, as does the empty
                                    // string.
                                    throw new InvalidOperationException(
                                        string.Format("Invalid PPDU type for 80211be: {0}.", this.ppduFormat));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// Returns true, meaning hidden, for every standard except 802.11be.
        /// </summary>
        [DoNotDisplay]
        public bool bePpduTypeNormalIsHidden
        {
            get
            {
                // Mirrors axPpduTypeNormalIsHidden, with 802.11be as the only standard that reads
                // the stored flag.
                return (this.autoIdWirelessStandard == WirelessStandard.WLan_BE ? this.ppduTypeNormalIsHidden : true);
            }
        }

        /// <summary>
        /// The 802.11be RU allocation for 20 MHz. It accepts RU1 to RU9. RU0 is not accepted here.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beRUAllocation20 beRUAllocation20
        {
            get
            {
                switch (this.autoIdWirelessStandard)
                {
                    case WirelessStandard.WLan_BE:

                        // Example: "ru9" gives RUAllocation9. "RU0" throws here, although
                        // axRUAllocation20 accepts it.
                        switch (this.RUAllocation20.ToUpper())
                        {
                            case "RU1":
                                {
                                    return Wlan80211beRUAllocation20.RUAllocation1;
                                }

                            case "RU2":
                                {
                                    return Wlan80211beRUAllocation20.RUAllocation2;
                                }

                            case "RU3":
                                {
                                    return Wlan80211beRUAllocation20.RUAllocation3;
                                }
                            case "RU4":
                                {
                                    return Wlan80211beRUAllocation20.RUAllocation4;
                                }

                            case "RU5":
                                {
                                    return Wlan80211beRUAllocation20.RUAllocation5;
                                }

                            case "RU6":
                                {
                                    return Wlan80211beRUAllocation20.RUAllocation6;
                                }

                            case "RU7":
                                {
                                    return Wlan80211beRUAllocation20.RUAllocation7;
                                }
                            case "RU8":
                                {
                                    return Wlan80211beRUAllocation20.RUAllocation8;
                                }

                            case "RU9":
                                {
                                    return Wlan80211beRUAllocation20.RUAllocation9;
                                }

                            default:
                                {
                                    throw new InvalidOperationException(
                                        string.Format("Invalid RU Allocation20 for 80211be: {0}.", this.RUAllocation20));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// The 802.11be RU allocation for 40 MHz. It accepts RU1 to RU17 and RU19.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beRUAllocation40 beRUAllocation40
        {
            get
            {
                switch (this.autoIdWirelessStandard)
                {
                    case WirelessStandard.WLan_BE:

                        // Matched without regard to case. Example: "ru12" gives RUAllocation12.
                        // Codes from RU37 up, which axRUAllocation40 accepts, throw here.
                        switch (this.RUAllocation40.ToUpper())
                        {
                            case "RU1":
                                {
                                    return Wlan80211beRUAllocation40.RUAllocation1;
                                }

                            case "RU2":
                                {
                                    return Wlan80211beRUAllocation40.RUAllocation2;
                                }

                            case "RU3":
                                {
                                    return Wlan80211beRUAllocation40.RUAllocation3;
                                }

                            case "RU4":
                                {
                                    return Wlan80211beRUAllocation40.RUAllocation4;
                                }

                            case "RU5":
                                {
                                    return Wlan80211beRUAllocation40.RUAllocation5;
                                }

                            case "RU6":
                                {
                                    return Wlan80211beRUAllocation40.RUAllocation6;
                                }

                            case "RU7":
                                {
                                    return Wlan80211beRUAllocation40.RUAllocation7;
                                }

                            case "RU8":
                                {
                                    return Wlan80211beRUAllocation40.RUAllocation8;
                                }
                            case "RU9":
                                {
                                    return Wlan80211beRUAllocation40.RUAllocation9;
                                }

                            case "RU10":
                                {
                                    return Wlan80211beRUAllocation40.RUAllocation10;
                                }

                            case "RU11":
                                {
                                    return Wlan80211beRUAllocation40.RUAllocation11;
                                }

                            case "RU12":
                                {
                                    return Wlan80211beRUAllocation40.RUAllocation12;
                                }

                            case "RU13":
                                {
                                    return Wlan80211beRUAllocation40.RUAllocation13;
                                }

                            case "RU14":
                                {
                                    return Wlan80211beRUAllocation40.RUAllocation14;
                                }

                            case "RU15":
                                {
                                    return Wlan80211beRUAllocation40.RUAllocation15;
                                }
                            case "RU16":
                                {
                                    return Wlan80211beRUAllocation40.RUAllocation16;
                                }

                            case "RU17":
                                {
                                    return Wlan80211beRUAllocation40.RUAllocation17;
                                }

                            case "RU18":
                                {
                                    return Wlan80211beRUAllocation40.RUAllocation18;
                                }


                            default:
                                {
                                    throw new InvalidOperationException(
                                        string.Format("Invalid RU Allocation for 80211be: {0}.", this.RUAllocation40));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// The 802.11be RU allocation for 80 MHz. It accepts RU1 to RU37.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beRUAllocation80 beRUAllocation80
        {
            get
            {
                switch (this.autoIdWirelessStandard)
                {
                    case WirelessStandard.WLan_BE:

                        // Example: "RU37" is the highest accepted code. "RU38" and "RU0" throw.
                        switch (this.RUAllocation80.ToUpper())
                        {
                            case "RU1":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation1;
                                }

                            case "RU2":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation2;
                                }

                            case "RU3":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation3;
                                }

                            case "RU4":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation4;
                                }

                            case "RU5":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation5;
                                }

                            case "RU6":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation6;
                                }

                            case "RU7":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation7;
                                }

                            case "RU8":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation8;
                                }

                            case "RU9":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation9;
                                }

                            case "RU10":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation10;
                                }

                            case "RU11":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation11;
                                }

                            case "RU12":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation12;
                                }

                            case "RU13":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation13;
                                }

                            case "RU14":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation14;
                                }

                            case "RU15":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation15;
                                }
                            case "RU16":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation16;
                                }

                            case "RU17":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation17;
                                }

                            case "RU18":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation18;
                                }

                            case "RU19":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation19;
                                }

                            case "RU20":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation20;
                                }

                            case "RU21":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation21;
                                }

                            case "RU22":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation22;
                                }

                            case "RU23":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation23;
                                }
                            case "RU24":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation24;
                                }

                            case "RU25":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation25;
                                }

                            case "RU26":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation26;
                                }

                            case "RU27":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation27;
                                }

                            case "RU28":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation28;
                                }

                            case "RU29":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation29;
                                }

                            case "RU30":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation30;
                                }

                            case "RU31":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation31;
                                }
                            case "RU32":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation32;
                                }

                            case "RU33":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation33;
                                }

                            case "RU34":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation34;
                                }

                            case "RU35":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation35;
                                }

                            case "RU36":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation36;
                                }

                            case "RU37":
                                {
                                    return Wlan80211beRUAllocation80.RUAllocation37;
                                }


                            default:
                                {
                                    throw new InvalidOperationException(
                                        string.Format("Invalid RU Allocation for 80211be: {0}.", this.RUAllocation80));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// The 802.11be RU allocation for 160 MHz. Only the listed values are accepted, and there
        /// are gaps between them.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beRUAllocation160 beRUAllocation160
        {
            get
            {
                switch (this.autoIdWirelessStandard)
                {
                    case WirelessStandard.WLan_BE:

                        // Accepted codes are RU1 to RU18, RU20 to RU55 and RU57 to RU74. RU19 and
                        // RU56 throw.
                        switch (this.RUAllocation160.ToUpper())
                        {
                            case "RU1":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation1;
                                }

                            case "RU2":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation2;
                                }

                            case "RU3":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation3;
                                }

                            case "RU4":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation4;
                                }

                            case "RU5":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation5;
                                }

                            case "RU6":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation6;
                                }

                            case "RU7":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation7;
                                }

                            case "RU8":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation8;
                                }

                            case "RU9":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation9;
                                }

                            case "RU10":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation10;
                                }

                            case "RU11":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation11;
                                }

                            case "RU12":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation12;
                                }

                            case "RU13":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation13;
                                }

                            case "RU14":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation14;
                                }

                            case "RU15":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation15;
                                }
                            case "RU16":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation16;
                                }

                            case "RU17":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation17;
                                }

                            case "RU18":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation18;
                                }

                            // RU19 is skipped: the list resumes at RU20.
                            case "RU20":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation20;
                                }

                            case "RU21":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation21;
                                }

                            case "RU22":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation22;
                                }

                            case "RU23":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation23;
                                }
                            case "RU24":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation24;
                                }

                            case "RU25":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation25;
                                }

                            case "RU26":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation26;
                                }

                            case "RU27":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation27;
                                }

                            case "RU28":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation28;
                                }

                            case "RU29":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation29;
                                }

                            case "RU30":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation30;
                                }

                            case "RU31":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation31;
                                }
                            case "RU32":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation32;
                                }

                            case "RU33":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation33;
                                }

                            case "RU34":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation34;
                                }

                            case "RU35":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation35;
                                }

                            case "RU36":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation36;
                                }

                            case "RU37":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation37;
                                }

                            case "RU38":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation38;
                                }
                            case "RU39":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation39;
                                }
                            case "RU40":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation40;
                                }
                            case "RU41":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation41;
                                }

                            case "RU42":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation42;
                                }

                            case "RU43":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation43;
                                }
                            case "RU44":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation44;
                                }

                            case "RU45":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation45;
                                }

                            case "RU46":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation46;
                                }

                            case "RU47":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation47;
                                }

                            case "RU48":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation48;
                                }

                            case "RU49":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation49;
                                }

                            case "RU50":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation50;
                                }

                            case "RU51":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation51;
                                }
                            case "RU52":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation52;
                                }

                            case "RU53":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation53;
                                }

                            case "RU54":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation54;
                                }

                            case "RU55":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation55;
                                }

                            // RU56 is skipped: the list resumes at RU57.
                            case "RU57":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation57;
                                }

                            case "RU58":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation58;
                                }

                            case "RU59":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation59;
                                }

                            case "RU60":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation60;
                                }

                            case "RU61":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation61;
                                }

                            case "RU62":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation62;
                                }

                            case "RU63":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation63;
                                }

                            case "RU64":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation64;
                                }

                            case "RU65":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation65;
                                }
                            case "RU66":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation66;
                                }

                            case "RU67":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation67;
                                }

                            case "RU68":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation68;
                                }

                            case "RU69":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation69;
                                }

                            case "RU70":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation70;
                                }

                            case "RU71":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation71;
                                }

                            case "RU72":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation72;
                                }

                            case "RU73":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation73;
                                }

                            // RU74 is the highest accepted code. Anything above it throws.
                            case "RU74":
                                {
                                    return Wlan80211beRUAllocation160.RUAllocation74;
                                }

                            default:
                                {
                                    throw new InvalidOperationException(
                                        string.Format("Invalid RU Allocation for 80211be: {0}.", this.RUAllocation160));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// The 802.11be counterpart of axRUAllocationSide. It reads the same RUAllocationSide field
        /// and accepts the same two words. Only the standard check differs.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beRUAllocationSide beRUAllocationSide
        {
            get
            {
                switch (this.autoIdWirelessStandard)
                {
                    case WirelessStandard.WLan_BE:

                        switch (this.RUAllocationSide.ToUpper())
                        {
                            case "LOWER":
                                {
                                    return Wlan80211beRUAllocationSide.RUAllocationSide0;
                                }

                            case "UPPER":
                                {
                                    return Wlan80211beRUAllocationSide.RUAllocationSide1;
                                }

                            default:
                                {
                                    throw new InvalidOperationException(
                                        string.Format("Invalid PPDU type for 80211be: {0}.", this.ppduFormat));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// The 802.11be PPDU format. The strings are matched with their brackets and hyphen,
        /// without regard to case.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211bePpduFormat bePpduFormat
        {
            get
            {
                switch (this.autoIdWirelessStandard)
                {
                    case WirelessStandard.WLan_BE:

                        // The bracketed strings are compared after ToUpper. Example:
                        // "mu(non-ofdma)" becomes "MU(NON-OFDMA)" and matches.
                        switch (this.ppduFormat.ToUpper())
                        {
                            case "MU(OFDMA)":
                                {
                                    return Wlan80211bePpduFormat.PpduTypeMUNONOFDMA;
                                }

                            // "TB" is shared with axPpduFormat, but here it maps to the 802.11be
                            // enum.
                            case "TB":
                                {
                                    return Wlan80211bePpduFormat.PpduTypeTB;
                                }
                            case "MU(NON-OFDMA)":
                                {
                                    return Wlan80211bePpduFormat.PpduTypeMUNONOFDMA;
                                }

                            // Plain "MU" or "SU", which axPpduFormat accepts, throw here.
                            default:
                                {
                                    throw new InvalidOperationException(
                                        string.Format("Invalid PPDU Format for 80211be: {0}.", this.ppduFormat));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// The 802.11be LTF size. It accepts only "1", "2" or "4".
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beLtfSize beLtfSize
        {
            get
            {
                switch (this.autoIdWirelessStandard)
                {
                    case WirelessStandard.WLan_BE:

                        // Same digit table as axLtfSize: "1", "2" or "4" exactly.
                        switch (this.ltfSize.ToUpper())
                        {
                            case "1":
                                {
                                    return Wlan80211beLtfSize.LtfSizeX1;
                                }

                            case "2":
                                {
                                    return Wlan80211beLtfSize.LtfSizeX2;
                                }

                            case "4":
                                {
                                    return Wlan80211beLtfSize.LtfSizeX4;
                                }

                            default:
                                {
                                    throw new InvalidOperationException(
                                        string.Format("Invalid LTF Size for 80211be: {0}.", this.ppduFormat));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        /// <summary>
        /// The 802.11be counterpart of axEvmLimitsMode. It reads the same evmLimitsMode field and
        /// accepts the same two words, in any letter case. Under any other standard it throws.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beEvmLimitsMode beEvmLimitsMode
        {
            get
            {
                switch (this.autoIdWirelessStandard)
                {
                    case WirelessStandard.WLan_BE:

                        switch (this.evmLimitsMode.ToUpper())
                        {
                            case "LESS":
                                {
                                    return Wlan80211beEvmLimitsMode.Mode_Less;
                                }

                            case "LARGER":
                                {
                                    return Wlan80211beEvmLimitsMode.Mode_Larger;
                                }

                            default:
                                {
                                    throw new InvalidOperationException(
                                        string.Format("Invalid PPDU type for 80211be: {0}.", this.evmLimitsMode));
                                }

                        }

                    default:
                        {
                            throw new InvalidOperationException(
                                string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                        }
                }

            }
        }

        #endregion



        /// <summary>
        /// Adds no checks of its own. It passes on the base errors with a CRLF appended, and
        /// returns an empty string when there are none.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public override string Error
        {
            get
            {
                // Starts empty, so with no base errors the result is an empty string rather than
                // null.
                string errors = string.Empty;

                // base.Error is read once and reused for both the test and the text.
                string baseerrors = base.Error;
                if (!string.IsNullOrEmpty(baseerrors))
                {
                    // Example: a base error text "X" becomes "X\r\n".
                    errors += string.Format("{0}\r\n", baseerrors);
                }

                return errors;
            }
        }

        #region Select Settings Files
        /// <summary>
        /// Adds nothing to the base behaviour. The auto-ID values are filled in by
        /// ReadAutoIdentifySettings instead.
        /// </summary>
        public override void ReadSettings()
        {
            base.ReadSettings();
        }

        /// <summary>
        /// Pulls the auto-ID result for one segment, or for one packet in it, and updates the
        /// displayed values and the current standard.
        /// </summary>
        public override void ReadAutoIdentifySettings(int segmentIndex, int packetIndex)
        {
            // Holds the base-typed result. The switch below decides from the reported standard
            // whether it is treated as OFDM.
            AutoIdInformation autoIdInformation = null;

            // A packet index of 0 selects the segment-level information. Any other value reads
            // that packet.
            if (packetIndex == 0)
            {
                // Example: ReadAutoIdentifySettings(2, 0) reads the information for segment 2 as a
                // whole.
                autoIdInformation = Mt8870xSrw.Fetch.SRWireless.Segment.Information(segmentIndex);
            }
            else
            {
                // Example: ReadAutoIdentifySettings(2, 5) reads packet 5 of segment 2.
                autoIdInformation = Mt8870xSrw.Fetch.SRWireless.Packet.Information(segmentIndex, packetIndex);
            }

            // Switches on the reported standard, not on the object's runtime type. Each call
            // overwrites the previous state, so whichever segment or packet was read last decides
            // what CurrentStandard returns.
            switch (autoIdInformation.AutoIdStandard)
            {
                // Only 802.11n, 802.11ac, 802.11ax and 802.11be results are treated as OFDM detail
                // here. Every other standard goes to the default branch, which clears the details.
                case WirelessStandard.WLan_N:
                case WirelessStandard.WLan_AC:
                case WirelessStandard.WLan_AX:
                case WirelessStandard.WLan_BE:
                    {
                        // The as-cast gives access to the OFDM-specific strings. The standard is
                        // then read back through the base type.
                        AutoIdInformationOfdm oFDMautoIdInformation = autoIdInformation as AutoIdInformationOfdm;
                        // The standard is set first, so later change notifications and
                        // GetModulationScheme see the new standard.
                        AutoIdWirelessStandard = (oFDMautoIdInformation as AutoIdInformation).AutoIdStandard;
                        // These four setters each update their hidden flag and raise notifications
                        // only for real changes. An empty string from the instrument hides its row
                        // even in this branch.
                        McsIndex = oFDMautoIdInformation.McsIndex;
                        PpduType = oFDMautoIdInformation.PpduType;
                        PpduFormat = oFDMautoIdInformation.PpduFormat;
                        // Stored raw. The title-cased display text comes only from the getter.
                        GuardInterval = oFDMautoIdInformation.GuardInterval;

                        // The guard interval in the detail object is reset before Update, so a
                        // stale value from a previous read is not carried over.
                        wlanOfdmAutoIdInfo.UpdateGuardInterval(string.Empty);

                        // Receives the standard just stored on this segment, so the detail object
                        // and CurrentStandard agree before Update runs.
                        wlanOfdmAutoIdInfo.AutoIdWirelessStandard(AutoIdWirelessStandard);
                        // Updates the same WlanOfdmAutoIdInfo instance that autoIdInformation
                        // returns, so code that holds that object sees the new values.
                        wlanOfdmAutoIdInfo.Update(oFDMautoIdInformation);

                        // Must run after wlanOfdmAutoIdInfo.Update, because GetModulationScheme
                        // reads the modulation type that Update stores.
                        ModulationScheme = GetModulationScheme();
                        break;
                    }

                // Reached for any standard other than 802.11n, ac, ax and be. CurrentStandard then
                // reports that standard, and every per-standard getter throws.
                default:
                    {
                        // Empty strings hide every auto-ID row. The per-standard getters would
                        // throw for these empty values.
                        AutoIdWirelessStandard = autoIdInformation.AutoIdStandard;
                        McsIndex = "";
                        PpduType = "";
                        PpduFormat = "";
                        GuardInterval = "";

                        // The detail object's guard interval is blanked before Clear, the same
                        // first step as in the OFDM branch.
                        wlanOfdmAutoIdInfo.UpdateGuardInterval(string.Empty);
                        // ModulationScheme is not recomputed in this branch and keeps its previous
                        // value.
                        wlanOfdmAutoIdInfo.Clear();
                        break;
                    }
            }
        }


        #endregion

        /// <summary>
        /// Applies the base segment settings first, then the reference file settings.
        /// </summary>
        public override void ApplySettings(bool forceUpdate)
        {
            // If the base call throws, the reference file settings are not applied, because the
            // exception leaves this method before the next line.
            base.ApplySettings(forceUpdate);

            // Passes the same forceUpdate flag, so a forced update also reaches the reference file
            // settings.
            referenceFileInformation.ApplySettings(forceUpdate);
        }

        /// <summary>
        /// Maps the auto-ID modulation text to the scheme enum, without regard to case.
        /// Unrecognized or empty text gives BPSK.
        /// </summary>
        internal override Rendalor.SELNOVAN.SRWireless.Common.WlanModulationScheme GetModulationScheme()
        {
            // This starting value is also the result when no case matches. Example: "1024-QAM" or
            // an empty string gives Bpsk.
            WlanModulationScheme retScheme = WlanModulationScheme.Bpsk;

            // Example: "qpsk" upper-cases to "QPSK" and gives Qpsk.
            switch (wlanOfdmAutoIdInfo.ModulationType.ToUpper())
            {
                case "BPSK":
                    {
                        // Gives the same result as the starting value.
                        retScheme = WlanModulationScheme.Bpsk;
                        break;
                    }
                case "QPSK":
                    {
                        retScheme = WlanModulationScheme.Qpsk;
                        break;
                    }
                // The hyphen is part of the match. "16QAM" without it matches no case and gives
                // Bpsk.
                case "16-QAM":
                    {
                        retScheme = WlanModulationScheme.SixteenQam;
                        break;
                    }
                case "64-QAM":
                    {
                        retScheme = WlanModulationScheme.SixtyFourQam;
                        break;
                    }
                // "256-QAM" is the largest constellation in the table.
                case "256-QAM":
                    {
                        retScheme = WlanModulationScheme.TwoFiftySixQam;
                        break;
                    }
            }

            // This value is assigned to ModulationScheme by the OFDM branch of
            // ReadAutoIdentifySettings.
            return retScheme;
        }

        /// <summary>
        /// The disposed flag makes repeated calls a no-op, so the handlers are never removed twice
        /// and the base is never disposed twice.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Removes the handler that either constructor added.
                this.PropertyChanged -= PropertyChangedHandler;

                // Unsubscribing drops the reference file object's references to this segment.
                referenceFileInformation.ReferenceFilePropertyChangedEvent -= this.ReferenceFilePropertyChanged;
                // Once this handler is detached, a later DownloadReferenceFileEvent on that object
                // no longer uploads through this segment.
                referenceFileInformation.DownloadReferenceFileEvent -= DownloadReferenceFile;

                // Base disposal runs only after this class has removed its own handlers.
                base.Dispose(disposing);

                // Set only after base.Dispose returns normally.
                disposed = true;
            }
        }

        #region Private Functions

        /// <summary>
        /// Uploads the reference file as one definite-length binary block, in the form #&lt;digit
        /// count&gt;&lt;byte count&gt;&lt;data&gt;, followed by CRLF.
        /// </summary>
        private void DownloadReferenceFile(object sender, EventArgs e)
        {
            // The whole file is read into memory. A missing or unreadable path throws here, before
            // anything is sent.
            byte[] fileData = System.IO.File.ReadAllBytes(referenceFileInformation.ReferenceFileName);

            // Appended after the file data and counted in the declared length.
            string extra = "\r\n";
            // Example: a 1000-byte file gives length 1000. An empty file gives length 0, then
            // commandLength 2, one digit, and the header "#12".
            long length = new FileInfo(referenceFileInformation.ReferenceFileName).Length;
            // The declared byte count includes the trailing CRLF. Example: a 1000-byte file gives
            // 1002.
            long commandLength = length + extra.Length;

            // This is the number of decimal digits in the byte count. Example: 1002 gives
            // floor(log10(1002) + 1) = 4, so the header becomes "#41002". The count is always at
            // least 2, so the logarithm is always defined.
            int digits = (int)Math.Floor(Math.Log10(commandLength) + 1);
            // Example: for 1002 the command is "CONF:SRW:WLAN:CMIM:REF #41002", which is 29
            // characters: 23 for the prefix with its trailing space, then "#", "4" and "1002".
            string command = string.Format("CONF:SRW:WLAN:CMIM:REF #{0}{1}", digits.ToString(), commandLength.ToString());

            // The packet holds the header bytes, then the file bytes, then the 2 CRLF bytes. The
            // size assumes the command text is ASCII, so that its character count equals its UTF-8
            // byte count.
            byte[] packet = new byte[command.Length + (int)commandLength];
            // Encodes the header. For ASCII command text this gives one byte per character, 29 in
            // the example.
            byte[] buf = Encoding.UTF8.GetBytes(command);

            // Copies the header to the start of the packet, bytes 0 to 28 in the example.
            Buffer.BlockCopy((Array)buf, 0, packet, 0, command.Length);
            // The file bytes go immediately after the header, with no separator.
            Buffer.BlockCopy((Array)fileData, 0, (Array)packet, command.Length, (int)length);
            // The CRLF fills the last two bytes, indices 1029 and 1030 of the 1031-byte packet in
            // the example.
            buf = Encoding.UTF8.GetBytes(extra);
            // The offset is header length plus file length: 29 + 1000 = 1029 in the example. That
            // leaves exactly the 2 bytes counted by extra.Length.
            Buffer.BlockCopy((Array)buf, 0, packet, command.Length + (int)length, extra.Length);

            // The packet is sent in a single binary write, so the header and its data reach the
            // instrument together.
            Mt8870xSrw.Instrument.WriteBinary(packet);
        }

        private void PropertyChangedHandler(Object sender, PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// Re-raises the reference file's property name on this segment, so views bound here see
        /// the change.
        /// </summary>
        private void ReferenceFilePropertyChanged(Object sender, PropertyChangedEventArgs e)
        {
            // Only the property name is forwarded. The sender argument is not used.
            this.OnPropertyChanged(e.PropertyName);
        }

        #endregion
    }
}
