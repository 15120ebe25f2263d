/*
 * Reads the Auto-ID result for one WLAN MIMO segment from the driver and turns the instrument's
 * text tokens into the typed settings that the OFDM, 802.11n, ac, ax and be configuration
 * interfaces expose. ReadAutoIdentifySettings fetches segment-level or packet-level information.
 * It stores the identified standard and copies each text field through a private setter, which
 * also updates the matching hidden flag and raises change notification. The typed getters then
 * switch on those stored strings. Each throws InvalidOperationException when the stored standard
 * is not its own or when the token is missing from its table. Inside this class the standard, the
 * displayed fields and the shared WlanOfdmAutoIdInfo change only in ReadAutoIdentifySettings, so
 * every getter reflects the most recent read.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// The attribute pairs the displayed label with the WLan_Sequential_Mimo standard value. The
    /// class implements five configuration interfaces at once. Which of them gives usable answers
    /// depends only on the standard stored by the last Auto-ID read, because each typed getter
    /// tests that standard before it looks at any stored token.
    /// </summary>
    [SegmentTypeInfo("WLAN MIMO Sequential", WirelessStandard.WLan_Sequential_Mimo)]
    public class WlanSequentialMimoSegment : Wlan80211xSegment, IWlanOfdmConfig, IWlan80211nConfig, IWlan80211acConfig, IWlan80211axConfig, IWlan80211beConfig
    {
        #region Fields

        /// <summary>
        /// Backing field for the identified standard. It starts at the enum's default value, and
        /// only the private AutoIdWirelessStandard setter writes it. The typed getters compare this
        /// field directly, and CurrentStandard returns the same field through the property, so the
        /// two can never disagree.
        /// </summary>
        private WirelessStandard autoIdWirelessStandard;
        /// <summary>
        /// Starts at 0, and only MasterSegmentNumber writes it. IsMasterSegment compares it with
        /// SegmentNumber, so a segment whose SegmentNumber is also 0 counts as master before
        /// anything assigns this field.
        /// </summary>
        private int masterSegmentNumber;

        /// <summary>
        /// Holds the data rate exactly as the driver reported it, with no unit. DataRate appends "
        /// Mbps" for display, while ofdmDataRate matches this raw text against strings such as
        /// "6.0".
        /// </summary>
        private string dataRate = string.Empty;
        /// <summary>
        /// Raw MCS index text. The ac, ax and be getters switch on this field, and nMcsIndex
        /// switches on McsIndex, which returns this same string unchanged.
        /// </summary>
        private string mcsIndex = string.Empty;
        /// <summary>
        /// Raw PPDU type token from the driver. Every typed PPDU type getter upper-cases it before
        /// matching, so the instrument's letter case has no effect on which setting is chosen.
        /// </summary>
        private string ppduType = string.Empty;
        /// <summary>
        /// RU allocation and side, like the LTF size and EVM limits mode, start empty and are not
        /// set anywhere in this class. The getters that read them throw on the empty start value.
        /// </summary>
        private string RUAllocation20 = string.Empty;
        /// <summary>
        /// The same 40 MHz text is matched by axRUAllocation40 and by beRUAllocation40, and the two
        /// accept different index sets, so one token can convert for one standard and throw for the
        /// other.
        /// </summary>
        private string RUAllocation40 = string.Empty;
        /// <summary>
        /// Shared by axRUAllocation80, which accepts RU0 to RU67, and beRUAllocation80, which
        /// accepts RU1 to RU37. For example, "RU50" converts for 802.11ax and throws for 802.11be.
        /// </summary>
        private string RUAllocation80 = string.Empty;
        /// <summary>
        /// Shared by both 160 MHz getters. "RU0" converts only for 802.11ax, and "RU69" converts
        /// only for 802.11be.
        /// </summary>
        private string RUAllocation160 = string.Empty;
        /// <summary>
        /// Side token shared by axRUAllocationSide and beRUAllocationSide. After upper-casing, only
        /// "LOWER" and "UPPER" convert.
        /// </summary>
        private string RUAllocationSide = String.Empty;
        /// <summary>
        /// Raw PPDU format text. After upper-casing it is checked against "MIXED" and "GREENFIELD"
        /// for 802.11n, "SU", "MU" and "TB" for 802.11ax, and "MU(OFDMA)", "MU(NON-OFDMA)" and "TB"
        /// for 802.11be.
        /// </summary>
        private string ppduFormat = string.Empty;
        /// <summary>
        /// Matched by axLtfSize and beLtfSize against "1", "2" and "4". Upper-casing leaves those
        /// digits unchanged, so the match is effectively exact.
        /// </summary>
        private string ltfSize = string.Empty;
        /// <summary>
        /// Matched against "LESS" and "LARGER" by both EVM limits getters. Their default error
        /// message formats this field's text.
        /// </summary>
        private string evmLimitsMode = string.Empty;
        /// <summary>
        /// Holds the guard interval in the instrument's own spelling. The n and ac getters accept
        /// the words "long" and "short", and the ax and be getters accept microsecond digits such
        /// as "0.8". For a, g and p, ReadAutoIdentifySettings keeps this field empty and hands the
        /// value to wlanOfdmAutoIdInfo instead.
        /// </summary>
        private string guardInterval = string.Empty;
        /// <summary>
        /// Raw bandwidth number with no unit. Only the Bandwidth display property reads it, and no
        /// typed getter converts it into a measurement setting.
        /// </summary>
        private string bandwidth = string.Empty;

        /// <summary>
        /// All rows start hidden, matching the empty values above, until an Auto-ID read fills
        /// them.
        /// </summary>
        private bool dataRateIsHidden = true;
        /// <summary>
        /// Mirrors whether McsIndex is empty. The McsIndex setter rewrites it on every call, before
        /// the value itself is compared.
        /// </summary>
        private bool mcsIndexIsHidden = true;
        /// <summary>
        /// Mirrors whether PpduType is empty, and the PpduType setter updates it on every call.
        /// </summary>
        private bool ppduTypeIsHidden = true;
        /// <summary>
        /// No setter in this class writes this flag, so it keeps its starting value of true.
        /// axPpduTypeNormalIsHidden and bePpduTypeNormalIsHidden combine it with the standard test.
        /// </summary>
        private bool ppduTypeNormalIsHidden = true;
        /// <summary>
        /// Mirrors whether PpduFormat is empty, and the PpduFormat setter updates it on every call.
        /// </summary>
        private bool ppduFormatIsHidden = true;
        /// <summary>
        /// Mirrors whether the guard interval field is empty. For a, g and p it therefore stays
        /// true after every read, because ReadAutoIdentifySettings stores an empty guard interval
        /// for those standards.
        /// </summary>
        private bool guardIntervalIsHidden = true;
        /// <summary>
        /// Mirrors whether the bandwidth field is empty, and the Bandwidth setter updates it on
        /// every call.
        /// </summary>
        private bool bandwidthIsHidden = true;

        /// <summary>
        /// Created with the segment and never replaced. Only its contents change between Auto-ID
        /// reads.
        /// </summary>
        private WlanOfdmAutoIdInfo wlanOfdmAutoIdInfo = new WlanOfdmAutoIdInfo();

        /// <summary>
        /// Use this for formating the GuardInterval for display (long to Long)
        /// </summary>
        private CultureInfo cultureInfo = System.Threading.Thread.CurrentThread.CurrentCulture;
        /// <summary>
        /// Taken from the culture captured when the segment was built. Changing the thread culture
        /// later has no effect on how GuardInterval is title-cased for this instance.
        /// </summary>
        private TextInfo textInfo;

        /// <summary>
        /// Starts false and is set only after base.Dispose returns inside Dispose(bool).
        /// </summary>
        private bool disposed = false;
        #endregion

        #region Public & Protected Methods

        #region """constructor"""
        
        /// <summary>
        /// So that this can be cloned
        /// </summary>
        public WlanSequentialMimoSegment() : base()
        {
            // The parameterless constructor adds no measurements. A cloned segment gets its
            // measurements and driver from the cloning code, not from here.
            base.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(PropertyChangedHandler);

            // Needed by the GuardInterval getter. Both constructors set it, so no instance has a
            // null textInfo.
            textInfo = this.cultureInfo.TextInfo;
        }

        /// <summary>
        /// Builds a segment bound to the given driver, options and container, then adds eleven
        /// measurements in a fixed order. All of them receive the same driver object and this
        /// segment as arguments.
        /// </summary>
        public WlanSequentialMimoSegment(Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container)
            : base(mt8870xSrw, mt8870xOptions, container)
        {
            // All measurements share the driver and this segment. The Auto-ID EVM measurements
            // depend on the getters below, which throw for a mismatched standard.
            this.AddMeasurement(new WlanTransmitPowerMeasurement(mt8870xSrw, this));
            // Each measurement is given a reference to this segment, not a copy, so they all see
            // the values stored by the latest ReadAutoIdentifySettings call.
            this.AddMeasurement(new WlanCrossPowerMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanPowerProfileGraphicalMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanCcdfMeasurement(mt8870xSrw, this));
            // This and the advanced EVM measurement on the next line are the two Auto-ID EVM
            // measurements added here. Because they read the typed getters, they work only for the
            // standard those getters check.
            this.AddMeasurement(new WlanOfdmAutoIdEvmMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanOfdmAutoIdAdvancedEvmMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanSpectrumNumericMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanSpectrumGraphicalMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanOfdmEvmConstellationMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanOfdmFrequencyErrorVsTimeMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanOfdmPhaseErrorVsSymbolMeasurement(mt8870xSrw, this));

            // Subscribed after all measurements are added, so adding them raises no handler calls.
            // Dispose removes this subscription.
            base.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(PropertyChangedHandler);

            // Assigned here rather than at the declaration, because a C# field initializer cannot
            // read another instance field such as cultureInfo.
            textInfo = this.cultureInfo.TextInfo;
        }
        #endregion """constructor"""

        /// <summary>
        /// Auto-ID number : This may not be the MasterSegmentNumber if
        /// this segment number came first, before the master number
        /// is changed.
        /// </summary>
        [DoNotDisplay]
        public int MasterSegmentNumber
        {
            get { return this.masterSegmentNumber; }
            // There is no range check and no change notification, so any int is stored.
            // IsMasterSegment and IsSlaveSegment change at once without raising PropertyChanged.
            set { this.masterSegmentNumber = value; }
        }

        /// <summary>
        /// Computed on every read and never stored, so it is left out of XML and recalculated from
        /// MasterSegmentNumber and SegmentNumber. For example, master 2 with segment 2 gives true,
        /// while master 2 with segment 3 gives false.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public bool IsMasterSegment
        {
            // A segment is master only when its own number equals the stored master number. Every
            // other value, including an unset master number that differs from SegmentNumber, makes
            // it a slave.
            get { return this.MasterSegmentNumber == this.SegmentNumber; }
        }

        /// <summary>
        /// Always the negation of IsMasterSegment, so for any pair of numbers exactly one of the
        /// two properties is true.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public bool IsSlaveSegment
        {
            get { return !this.IsMasterSegment; }
        }

        /// <summary>
        /// Overrides the base standard with the identified one. A segment identified as 802.11a
        /// reports WLan_A here, even though the class is registered under WLan_Sequential_Mimo.
        /// </summary>
        [DoNotDisplay]
        public override WirelessStandard CurrentStandard
        {
            // The standard comes only from Auto-ID. Until ReadAutoIdentifySettings runs, it is the
            // default WirelessStandard value.
            get { return AutoIdWirelessStandard; }
        }

        /// <summary>
        /// Not serialised. Auto-ID results are always re-read from the instrument rather than
        /// restored from saved settings.
        /// </summary>
        [XmlIgnore]
        [ReNaming(DisplayedText = "Auto-ID Standard")]
        public WirelessStandard AutoIdWirelessStandard
        {
            // Reads the same field the typed getters test, so the displayed standard and the
            // standard checks inside the getters always agree.
            get { return this.autoIdWirelessStandard; }
            // Private, so within this class only ReadAutoIdentifySettings can change the
            // identified standard.
            private set
            {
                // Raises PropertyChanged only on a real change. Setting the same standard twice
                // causes no UI refresh.
                if (this.autoIdWirelessStandard != value)
                {
                    this.autoIdWirelessStandard = value;
                    // The field is written before the notification is raised, so a handler that
                    // reads AutoIdWirelessStandard or CurrentStandard sees the new value.
                    this.OnPropertyChanged(() => this.AutoIdWirelessStandard);
                }
            }
        }

        /// <summary>
        /// Example: a stored "80" displays as "80 MHz". The text is built on each read, so the unit
        /// is never stored in the field.
        /// </summary>
        [XmlIgnore]
        [ReNaming(DisplayedText = "Bandwidth")]
        public string Bandwidth
        {
            // Always appends " MHz". An empty value therefore yields " MHz", and
            // Bandwidth_IsHidden_ keeps that text off screen.
            get { return string.Format("{0} MHz", this.bandwidth); }
            // Private, and fed only from autoIdContentInfo.Bandwidth in the OFDM branch of
            // ReadAutoIdentifySettings.
            private set
            {
                // The hidden flag is updated before the value and on every call, even when the
                // value is unchanged. A binding sees the visibility change before the new text.
                if (value == string.Empty)
                {
                    this.Bandwidth_IsHidden_ = true;
                }
                else
                {
                    this.Bandwidth_IsHidden_ = false;
                }
                // Compared with the raw field, so setting "80" twice raises the Bandwidth
                // notification only the first time.
                if (this.bandwidth != value)
                {
                    this.bandwidth = value;
                    this.OnPropertyChanged(() => this.Bandwidth);
                }
            }
        }

        [XmlIgnore]
        [DoNotDisplay]
        public bool Bandwidth_IsHidden_
        {
            get { return this.bandwidthIsHidden; }
            private set
            {
                // Raising only on a real change means the unconditional flag writes from the
                // Bandwidth setter cost nothing when the visibility stays the same.
                if (value != this.bandwidthIsHidden)
                {
                    this.bandwidthIsHidden = value;
                    this.OnPropertyChanged(() => this.Bandwidth_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Example: a stored "54.0" displays as "54.0 Mbps", while ofdmDataRate matches the bare
        /// "54.0".
        /// </summary>
        [XmlIgnore]
        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate
        {
            // An empty rate yields " Mbps", which is hidden by DataRate_IsHidden_.
            get { return string.Format("{0} Mbps", this.dataRate); }
            // Fed from autoIdContentInfo.DataRate in the OFDM branch, and set to empty in the
            // non-OFDM branch, which also hides the row.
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
                // Change detection uses the raw field, but the notification names DataRate, so a
                // listener re-reads the formatted text with its unit.
                if (this.dataRate != value)
                {
                    this.dataRate = value;
                    this.OnPropertyChanged(() => this.DataRate);
                }
            }
        }

        [XmlIgnore]
        [DoNotDisplay]
        public bool DataRate_IsHidden_
        {
            get { return this.dataRateIsHidden; }
            private set
            {
                // Writes from the DataRate setter raise this notification only when the visibility
                // actually flips between shown and hidden.
                if (value != this.dataRateIsHidden)
                {
                    this.dataRateIsHidden = value;
                    this.OnPropertyChanged(() => this.DataRate_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Examples: "short" is shown as "Short", and "0.8" is unchanged because digits have no
        /// case.
        /// </summary>
        [XmlIgnore]
        [ReNaming(DisplayedText = "Guard Interval")]
        public string GuardInterval
        {
            // ToTitleCase keeps words that are entirely upper case unchanged, so the value is
            // lowered first. "LONG" becomes "long" and then "Long". The backing field keeps the
            // instrument's spelling for the getters that map it.
            get { return this.textInfo.ToTitleCase(this.guardInterval.ToLower()); }
            // The driver's value reaches this setter only for n, ac, ax and be. For a, g and p,
            // ReadAutoIdentifySettings always passes empty.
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
                // Compared against the raw spelling, so "LONG" arriving after "long" counts as a
                // change and raises the event, even though both display as "Long".
                if (this.guardInterval != value)
                {
                    this.guardInterval = value;
                    this.OnPropertyChanged(() => this.GuardInterval);
                }
            }
        }

        [XmlIgnore]
        [DoNotDisplay]
        public bool GuardInterval_IsHidden_
        {
            get { return this.guardIntervalIsHidden; }
            private set
            {
                // Changes only when the guard interval moves between empty and non-empty, for
                // example when the standard switches from 802.11a to 802.11n.
                if (value != this.guardIntervalIsHidden)
                {
                    this.guardIntervalIsHidden = value;
                    this.OnPropertyChanged(() => this.GuardInterval_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Has no unit suffix and no text rewrite, so the format token appears exactly as the
        /// driver gave it.
        /// </summary>
        [XmlIgnore]
        [ReNaming(DisplayedText = "PPDU Format")]
        public string PpduFormat
        {
            // Returned as stored. The ax and be getters upper-case it before matching.
            get { return this.ppduFormat; }
            // Fed from autoIdContentInfo.PpduFormat in the OFDM branch, and cleared to empty in
            // the non-OFDM branch.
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
                // Compared with the raw token, so a difference in letter case alone still raises
                // the notification.
                if (this.ppduFormat != value)
                {
                    this.ppduFormat = value;
                    this.OnPropertyChanged(() => this.PpduFormat);
                }
            }
        }

        [XmlIgnore]
        [DoNotDisplay]
        public bool PpduFormat_IsHidden_
        {
            get { return this.ppduFormatIsHidden; }
            private set
            {
                // Writes from the PpduFormat setter raise this notification only when the
                // visibility actually changes.
                if (value != this.ppduFormatIsHidden)
                {
                    this.ppduFormatIsHidden = value;
                    this.OnPropertyChanged(() => this.PpduFormat_IsHidden_);
                }
            }
        }

        [XmlIgnore]
        [ReNaming(DisplayedText = "PPDU Type")]
        public string PpduType
        {
            get 
            {
                // The instrument reports the 80+80 MHz type as "VHT80_80". Only the displayed text
                // is rewritten; the backing field keeps the raw token, and acPpduType matches that
                // token.
                if (this.ppduType == "VHT80_80")
                {
                    return "VHT80+80";
                }
                else
                {
                    return this.ppduType;
                }
            }
            // The raw instrument token is stored, so "VHT80_80" is kept as given and only the
            // getter changes its text.
            private set
            {
                // Emptiness is tested on the raw token. "VHT80_80" is therefore visible like any
                // other non-empty type, whatever the getter displays.
                if (value == string.Empty)
                {
                    this.PpduType_IsHidden_ = true;
                }
                else
                {
                    this.PpduType_IsHidden_ = false;
                }
                // Compared with the raw token, so a stored "VHT80_80" is not equal to the
                // displayed "VHT80+80" and cannot be confused with it.
                if (this.ppduType != value)
                {
                    this.ppduType = value;
                    this.OnPropertyChanged(() => this.PpduType);
                }
            }
        }

        [XmlIgnore]
        [DoNotDisplay]
        public bool PpduType_IsHidden_
        {
            get { return this.ppduTypeIsHidden; }
            private set
            {
                // Writes from the PpduType setter raise this notification only when the visibility
                // actually changes.
                if (value != this.ppduTypeIsHidden)
                {
                    this.ppduTypeIsHidden = value;
                    this.OnPropertyChanged(() => this.PpduType_IsHidden_);
                }
            }
        }

        [XmlIgnore]
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex
        {
            // Returns the raw index text with no unit, for example "7".
            get { return this.mcsIndex; }
            // An empty index hides the MCS row. nMcsIndex switches on this property, and the other
            // getters read the backing field directly; both hold the same value.
            private set
            {
                // "0" is a real index and shows the row. Only the empty string hides it.
                if (value == string.Empty)
                {
                    this.McsIndex_IsHidden_ = true;
                }
                else
                {
                    this.McsIndex_IsHidden_ = false;
                }
                // Notification is raised only when the text changes, so reading the same MCS index
                // from successive packets causes no refresh.
                if (this.mcsIndex != value)
                {
                    this.mcsIndex = value;
                    this.OnPropertyChanged(() => this.McsIndex);
                }
            }
        }

        [XmlIgnore]
        [DoNotDisplay]
        public bool McsIndex_IsHidden_
        {
            get { return this.mcsIndexIsHidden; }
            private set
            {
                // Writes from the McsIndex setter raise this notification only when the visibility
                // actually changes.
                if (value != this.mcsIndexIsHidden)
                {
                    this.mcsIndexIsHidden = value;
                    this.OnPropertyChanged(() => this.McsIndex_IsHidden_);
                }
            }
        }


        /// <summary>
        /// Returns the same instance on every call. ReadAutoIdentifySettings updates it in place,
        /// so bindings to it never need to be re-attached.
        /// </summary>
        [ReNaming(DisplayedText = "Auto-ID Information")]
        public WlanOfdmAutoIdInfo autoIdInformation { get { return this.wlanOfdmAutoIdInfo; } }
        #endregion

        #region Auto-ID Interface Methods


        /// <summary>
        /// Maps the identified data rate to the OFDM rate setting used for 802.11a/g measurements.
        /// </summary>
        [DoNotDisplay]
        public WlanOfdmDataRate ofdmDataRate
        {
            get
            {
                // The 54 Mbps default is returned for every standard other than 802.11a and
                // 802.11g, and for any rate string not listed. Unlike the other getters here, this
                // one never throws.
                WlanOfdmDataRate dataRate = WlanOfdmDataRate.FiftyFourMbps;
                // WLan_P is not tested here, so a segment that keeps the 802.11p label gets the 54
                // Mbps default. A result relabelled WLan_A by ReadAutoIdentifySettings does get
                // its rate mapped.
                if (this.AutoIdWirelessStandard == WirelessStandard.WLan_G || this.AutoIdWirelessStandard == WirelessStandard.WLan_A)
                {
                    // The rate string must match the instrument's format exactly, with one decimal
                    // place, such as "6.0". An unmatched string leaves the 54 Mbps default in
                    // place.
                    switch (this.dataRate)
                    {
                        case "6.0":
                            dataRate = WlanOfdmDataRate.SixMbps;
                            break;
                        case "9.0":
                            dataRate = WlanOfdmDataRate.NineMbps;
                            break;
                        case "12.0":
                            dataRate = WlanOfdmDataRate.TwelveMbps;
                            break;
                        case "18.0":
                            dataRate = WlanOfdmDataRate.EighteenMbps;
                            break;
                        case "24.0":
                            dataRate = WlanOfdmDataRate.TwentyFourMbps;
                            break;
                        case "36.0":
                            dataRate = WlanOfdmDataRate.ThirtySixMbps;
                            break;
                        case "48.0":
                            dataRate = WlanOfdmDataRate.FortyEightMbps;
                            break;
                        case "54.0":
                            // This case is listed even though it equals the starting value, so
                            // each of the eight rates is matched by an explicit case.
                            dataRate = WlanOfdmDataRate.FiftyFourMbps;
                            break;
                        default:
                            break;
                    }
                }

                // Examples: standard WLan_G with "24.0" returns TwentyFourMbps, and WLan_G with
                // "25.0" returns FiftyFourMbps, because the unmatched text keeps the default.
                return dataRate;
            }
        }

        /// <summary>
        /// Converts the identified 802.11n MCS index to the measurement setting. Like every getter
        /// in this region, it throws InvalidOperationException unless the identified standard
        /// matches its generation. Callers must therefore read only the getters for
        /// CurrentStandard.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211nMcsIndex nMcsIndex
        {
            get
            {
                // The standard is checked first, so an empty McsIndex left by a non-OFDM read
                // produces the standard error, not the index error.
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_N)
                {
                    // For 802.11n the index includes the spatial-stream count. Each group of eight
                    // maps to the same per-stream MCS, which is the index mod 8; for example, "19"
                    // is 19 mod 8 = 3, so it maps to MCS3. 32 is a separate entry, and anything
                    // above 32 throws.
                    switch (this.McsIndex)
                    {
                        // The comparison is exact string matching. "03" or " 3" would not match
                        // and would throw.
                        case "0":
                        case "8":
                        case "16":
                        case "24":
                            // Example: "16" returns Mcs0, the same as "0", "8" and "24", because
                            // 16 mod 8 = 0.
                            return Wlan80211nMcsIndex.Mcs0;

                        case "1":
                        case "9":
                        case "17":
                        case "25":
                            return Wlan80211nMcsIndex.Mcs1;

                        case "2":
                        case "10":
                        case "18":
                        case "26":
                            return Wlan80211nMcsIndex.Mcs2;

                        case "3":
                        case "11":
                        case "19":
                        case "27":
                            return Wlan80211nMcsIndex.Mcs3;

                        case "4":
                        case "12":
                        case "20":
                        case "28":
                            // Example: "28" is 28 mod 8 = 4, so it returns Mcs4, the same as "4",
                            // "12" and "20".
                            return Wlan80211nMcsIndex.Mcs4;

                        case "5":
                        case "13":
                        case "21":
                        case "29":
                            return Wlan80211nMcsIndex.Mcs5;

                        case "6":
                        case "14":
                        case "22":
                        case "30":
                            return Wlan80211nMcsIndex.Mcs6;

                        case "7":
                        case "15":
                        case "23":
                        case "31":
                            return Wlan80211nMcsIndex.Mcs7;

                        // 32 is the only index above 31 that converts. "33" reaches the default
                        // and throws.
                        case "32":
                            return Wlan80211nMcsIndex.Mcs32;

                        default:
                            // Thrown for any string outside the 33 listed, "0" to "32", including
                            // the empty string.
                            throw new InvalidOperationException(string.Format("Invalid MCS index for 80211n: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    // Thrown whenever the stored standard is not WLan_N, including the default
                    // value held before any Auto-ID read.
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211n function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }

        /// <summary>
        /// Accepts "long" or "short" in any letter case. An empty guard interval, which
        /// ReadAutoIdentifySettings stores for standards other than n, ac, ax and be, throws.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211nGuardInterval nGuardInterval
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_N)
                {
                    // Only word tokens are matched, so a microsecond value such as "0.8" stored
                    // under WLan_N reaches the default and throws.
                    switch (this.guardInterval.ToUpper())
                    {
                        case "LONG":
                            return Wlan80211nGuardInterval.Long;
                        case "SHORT":
                            return Wlan80211nGuardInterval.Short;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid guard interval for 80211n: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    // A segment identified as 802.11ac reaches this line, even though
                    // acGuardInterval accepts the same long and short words.
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211n function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }

        /// <summary>
        /// Accepts only the five 802.11n PPDU type tokens listed, in any letter case. An empty type
        /// throws.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211nPpduType nPpduType
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_N)
                {
                    // Only the M-prefixed tokens convert, so a VHT or HE token stored under WLan_N
                    // throws.
                    switch (this.ppduType.ToUpper())
                    {
                        case "M20":
                            return Wlan80211nPpduType.Ppdu20MHz;
                        case "M40":
                            return Wlan80211nPpduType.Ppdu40MHz;
                        case "M40UPPER":
                            // The upper and lower 40 MHz types are separate settings from plain
                            // "M40". A stored "m40upper" becomes "M40UPPER" and returns
                            // Ppdu40MHzUpper.
                            return Wlan80211nPpduType.Ppdu40MHzUpper;
                        case "M40LOWER":
                            return Wlan80211nPpduType.Ppdu40MHzLower;
                        case "M40DUP":
                            return Wlan80211nPpduType.Ppdu40MHzDuplex;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU type for 80211n: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211n function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }

        /// <summary>
        /// 802.11n frames are either mixed or greenfield format. Any other token, including an
        /// empty one, throws.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211nPpduFormat nPpduFormat
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_N)
                {
                    // Example: "Mixed" upper-cases to "MIXED" and returns HtMixed, while "HT-MF"
                    // or any other spelling throws.
                    switch (this.ppduFormat.ToUpper())
                    {
                        case "MIXED":
                            return Wlan80211nPpduFormat.HtMixed;
                        case "GREENFIELD":
                            return Wlan80211nPpduFormat.HtGreenfield;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU Format for 80211n: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    // As with the other 802.11n getters, this throws for every standard except
                    // WLan_N, including 802.11ac.
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211n function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }

        /// <summary>
        /// 802.11ac accepts MCS 0 to 9 exactly as written by the instrument. Higher values throw.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211acMcsIndex acMcsIndex
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AC)
                {
                    // There is no folding by stream count. "10" throws here, although nMcsIndex
                    // maps it to Mcs2. No upper-casing is done, which makes no difference for
                    // digits.
                    switch (this.mcsIndex)
                    {
                        case "0":
                            return Wlan80211acMcsIndex.Mcs0;
                        case "1":
                            return Wlan80211acMcsIndex.Mcs1;
                        case "2":
                            return Wlan80211acMcsIndex.Mcs2;
                        case "3":
                            return Wlan80211acMcsIndex.Mcs3;
                        case "4":
                            return Wlan80211acMcsIndex.Mcs4;
                        case "5":
                            return Wlan80211acMcsIndex.Mcs5;
                        case "6":
                            return Wlan80211acMcsIndex.Mcs6;
                        case "7":
                            return Wlan80211acMcsIndex.Mcs7;
                        case "8":
                            return Wlan80211acMcsIndex.Mcs8;
                        case "9":
                            return Wlan80211acMcsIndex.Mcs9;
                        default:
                            // Reached for anything outside "0" to "9", including the empty string
                            // and padded forms such as "09".
                            throw new InvalidOperationException(string.Format("Invalid MCS index for 80211ac: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ac function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }
        /// <summary>
        /// Same long/short mapping as for 802.11n, but returns the 802.11ac setting type.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211acGuardInterval acGuardInterval
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AC)
                {
                    // Only word tokens are matched, so a microsecond value such as "0.8" stored
                    // under WLan_AC throws.
                    switch (this.guardInterval.ToUpper())
                    {
                        case "LONG":
                            return Wlan80211acGuardInterval.Long;
                        case "SHORT":
                            return Wlan80211acGuardInterval.Short;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid guard interval for 80211ac: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ac function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }
        /// <summary>
        /// The token is upper-cased before matching, so "vht40" and "VHT40" both match.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211acPpduType acPpduType
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AC)
                {
                    // Example: "vht80_80" upper-cases to "VHT80_80" and returns Ppdu80MHz, the
                    // same result as "VHT80".
                    switch (this.ppduType.ToUpper())
                    {
                        case "VHT20":
                            return Wlan80211acPpduType.Ppdu20MHz;
                        case "VHT40":
                            return Wlan80211acPpduType.Ppdu40MHz;
                        case "VHT80":
                        // 80+80 is measured with the same setting as a contiguous 80 MHz PPDU.
                        case "VHT80_80":
                            return Wlan80211acPpduType.Ppdu80MHz;
                        case "VHT160":
                            return Wlan80211acPpduType.Ppdu160MHz;
                        default:
                            // M-prefixed 802.11n tokens and HE tokens both end here when the
                            // standard is WLan_AC.
                            throw new InvalidOperationException(string.Format("Invalid PPDU type for 80211ac: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ac function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }

        /// <summary>
        /// 802.11ax accepts MCS 0 to 13. The index is a per-user value with no stream folding,
        /// unlike 802.11n.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axMcsIndex axMcsIndex
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // Exact match on the raw field. "14" and above throw, as does "32", which
                    // nMcsIndex accepts.
                    switch (this.mcsIndex)
                    {
                        case "0":
                            return Wlan80211axMcsIndex.Mcs0;
                        case "1":
                            return Wlan80211axMcsIndex.Mcs1;
                        case "2":
                            return Wlan80211axMcsIndex.Mcs2;
                        case "3":
                            return Wlan80211axMcsIndex.Mcs3;
                        case "4":
                            return Wlan80211axMcsIndex.Mcs4;
                        case "5":
                            return Wlan80211axMcsIndex.Mcs5;
                        case "6":
                            return Wlan80211axMcsIndex.Mcs6;
                        case "7":
                            return Wlan80211axMcsIndex.Mcs7;
                        case "8":
                            return Wlan80211axMcsIndex.Mcs8;
                        case "9":
                            return Wlan80211axMcsIndex.Mcs9;
                        case "10":
                            return Wlan80211axMcsIndex.Mcs10;
                        case "11":
                            return Wlan80211axMcsIndex.Mcs11;
                        case "12":
                            return Wlan80211axMcsIndex.Mcs12;
                        case "13":
                            return Wlan80211axMcsIndex.Mcs13;
                        default:
                            // Also reached for the empty string, for example when the driver
                            // reports WLan_AX without an MCS index.
                            throw new InvalidOperationException(string.Format("Invalid MCS index for 80211ax: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }
        /// <summary>
        /// 802.11ax guard intervals are given as microsecond values: "0.8", "1.6" and "3.2".
        /// ToUpper has no effect on these digits, and the words "long" or "short" throw here.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axGuardInterval axGuardInterval
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // Example: "1.6" returns Gi16us. "1.60" or "1.6us" throw, because the
                    // comparison is on the whole string.
                    switch (this.guardInterval.ToUpper())
                    {
                        case "0.8":
                            return Wlan80211axGuardInterval.Gi08us;
                        case "1.6":
                            return Wlan80211axGuardInterval.Gi16us;
                        case "3.2":
                            return Wlan80211axGuardInterval.Gi32us;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid guard interval for 80211ax: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }
        /// <summary>
        /// Only the four HE bandwidth tokens are accepted. Any other HE type throws.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axPpduType axPpduType
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // Only HE tokens convert, so an 802.11ac token such as "VHT80" stored under
                    // WLan_AX throws.
                    switch (this.ppduType.ToUpper())
                    {
                        case "HE20":
                            return Wlan80211axPpduType.Ppdu20MHz;
                        case "HE40":
                            return Wlan80211axPpduType.Ppdu40MHz;
                        case "HE80":
                            return Wlan80211axPpduType.Ppdu80MHz;
                        case "HE160":
                            return Wlan80211axPpduType.Ppdu160MHz;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU Type for 80211ax: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }
        /// <summary>
        /// True for every standard other than 802.11ax. For 802.11ax it follows
        /// ppduTypeNormalIsHidden.
        /// </summary>
        [DoNotDisplay]
        public bool axPpduTypeNormalIsHidden
        {
            // Example: for standard WLan_N the short-circuit returns true without reading the
            // flag, while for WLan_AX the flag's value is returned.
            get { return this.autoIdWirelessStandard != WirelessStandard.WLan_AX || this.ppduTypeNormalIsHidden; }
        }

        /// <summary>
        /// Only the RU indices listed are accepted for a 20 MHz 802.11ax allocation: 0 to 8, 37 to
        /// 40, 53, 54 and 61. Any other index throws, even one that is valid for a wider bandwidth.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axRUAllocation20 axRUAllocation20
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // RUAllocation20 is compared after ToUpper, so "ru5" matches "RU5". The field
                    // starts as an empty string, which throws.
                    switch (this.RUAllocation20.ToUpper())
                    {
                        case "RU0":
                            return Wlan80211axRUAllocation20.RUAllocation0;
                        case "RU1":
                            return Wlan80211axRUAllocation20.RUAllocation1;
                        case "RU2":
                            return Wlan80211axRUAllocation20.RUAllocation2;
                        case "RU3":
                            return Wlan80211axRUAllocation20.RUAllocation3;
                        case "RU4":
                            return Wlan80211axRUAllocation20.RUAllocation4;
                        case "RU5":
                            return Wlan80211axRUAllocation20.RUAllocation5;
                        case "RU6":
                            return Wlan80211axRUAllocation20.RUAllocation6;
                        case "RU7":
                            return Wlan80211axRUAllocation20.RUAllocation7;
                        case "RU8":
                            return Wlan80211axRUAllocation20.RUAllocation8;
                        case "RU37":
                            return Wlan80211axRUAllocation20.RUAllocation37;
                        case "RU38":
                            return Wlan80211axRUAllocation20.RUAllocation38;
                        case "RU39":
                            return Wlan80211axRUAllocation20.RUAllocation39;
                        case "RU40":
                            return Wlan80211axRUAllocation20.RUAllocation40;
                        case "RU53":
                            return Wlan80211axRUAllocation20.RUAllocation53;
                        case "RU54":
                            return Wlan80211axRUAllocation20.RUAllocation54;
                        case "RU61":
                            return Wlan80211axRUAllocation20.RUAllocation61;
                        default:
                            // The message shows the raw field, before upper-casing, so the text
                            // appears exactly as the driver stored it.
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211ax: {0}.", this.RUAllocation20));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }

        /// <summary>
        /// The 40 MHz set is 0 to 17, 37 to 44, 53 to 56, 61, 62 and 65. Anything else throws.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axRUAllocation40 axRUAllocation40
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // Example: "RU17" converts and "RU18" throws. "RU45" also throws here,
                    // although axRUAllocation80 accepts it.
                    switch (this.RUAllocation40.ToUpper())
                    {
                        case "RU0":
                            return Wlan80211axRUAllocation40.RUAllocation0;
                        case "RU1":
                            return Wlan80211axRUAllocation40.RUAllocation1;
                        case "RU2":
                            return Wlan80211axRUAllocation40.RUAllocation2;
                        case "RU3":
                            return Wlan80211axRUAllocation40.RUAllocation3;
                        case "RU4":
                            return Wlan80211axRUAllocation40.RUAllocation4;
                        case "RU5":
                            return Wlan80211axRUAllocation40.RUAllocation5;
                        case "RU6":
                            return Wlan80211axRUAllocation40.RUAllocation6;
                        case "RU7":
                            return Wlan80211axRUAllocation40.RUAllocation7;
                        case "RU8":
                            return Wlan80211axRUAllocation40.RUAllocation8;
                        case "RU9":
                            return Wlan80211axRUAllocation40.RUAllocation9;
                        case "RU10":
                            return Wlan80211axRUAllocation40.RUAllocation10;
                        case "RU11":
                            return Wlan80211axRUAllocation40.RUAllocation11;
                        case "RU12":
                            return Wlan80211axRUAllocation40.RUAllocation12;
                        case "RU13":
                            return Wlan80211axRUAllocation40.RUAllocation13;
                        case "RU14":
                            return Wlan80211axRUAllocation40.RUAllocation14;
                        case "RU15":
                            return Wlan80211axRUAllocation40.RUAllocation15;
                        case "RU16":
                            return Wlan80211axRUAllocation40.RUAllocation16;
                        case "RU17":
                            return Wlan80211axRUAllocation40.RUAllocation17;
                        case "RU37":
                            return Wlan80211axRUAllocation40.RUAllocation37;
                        case "RU38":
                            return Wlan80211axRUAllocation40.RUAllocation38;
                        case "RU39":
                            return Wlan80211axRUAllocation40.RUAllocation39;
                        case "RU40":
                            return Wlan80211axRUAllocation40.RUAllocation40;
                        case "RU41":
                            return Wlan80211axRUAllocation40.RUAllocation41;
                        case "RU42":
                            return Wlan80211axRUAllocation40.RUAllocation42;
                        case "RU43":
                            return Wlan80211axRUAllocation40.RUAllocation43;
                        case "RU44":
                            return Wlan80211axRUAllocation40.RUAllocation44;
                        case "RU53":
                            return Wlan80211axRUAllocation40.RUAllocation53;
                        case "RU54":
                            return Wlan80211axRUAllocation40.RUAllocation54;
                        case "RU55":
                            return Wlan80211axRUAllocation40.RUAllocation55;
                        case "RU56":
                            return Wlan80211axRUAllocation40.RUAllocation56;
                        case "RU61":
                            return Wlan80211axRUAllocation40.RUAllocation61;
                        case "RU62":
                            return Wlan80211axRUAllocation40.RUAllocation62;
                        case "RU65":
                            return Wlan80211axRUAllocation40.RUAllocation65;
                        default:
                            // Reached for the indices 18 to 36, 45 to 52, 57 to 60, 63, 64 and
                            // anything above 65.
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211ax: {0}.", this.RUAllocation40));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }

        /// <summary>
        /// The 80 MHz set is the continuous range 0 to 67.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axRUAllocation80 axRUAllocation80
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // Every index from 0 to 67 is listed, so only a token outside that range, a
                    // wrong prefix or an empty string throws. "RU68" converts only in the 160 MHz
                    // getter.
                    switch (this.RUAllocation80.ToUpper())
                    {
                        case "RU0":
                            return Wlan80211axRUAllocation80.RUAllocation0;
                        case "RU1":
                            return Wlan80211axRUAllocation80.RUAllocation1;
                        case "RU2":
                            return Wlan80211axRUAllocation80.RUAllocation2;
                        case "RU3":
                            return Wlan80211axRUAllocation80.RUAllocation3;
                        case "RU4":
                            return Wlan80211axRUAllocation80.RUAllocation4;
                        case "RU5":
                            return Wlan80211axRUAllocation80.RUAllocation5;
                        case "RU6":
                            return Wlan80211axRUAllocation80.RUAllocation6;
                        case "RU7":
                            return Wlan80211axRUAllocation80.RUAllocation7;
                        case "RU8":
                            return Wlan80211axRUAllocation80.RUAllocation8;
                        case "RU9":
                            return Wlan80211axRUAllocation80.RUAllocation9;
                        case "RU10":
                            return Wlan80211axRUAllocation80.RUAllocation10;
                        case "RU11":
                            return Wlan80211axRUAllocation80.RUAllocation11;
                        case "RU12":
                            return Wlan80211axRUAllocation80.RUAllocation12;
                        case "RU13":
                            return Wlan80211axRUAllocation80.RUAllocation13;
                        case "RU14":
                            return Wlan80211axRUAllocation80.RUAllocation14;
                        case "RU15":
                            return Wlan80211axRUAllocation80.RUAllocation15;
                        case "RU16":
                            return Wlan80211axRUAllocation80.RUAllocation16;
                        case "RU17":
                            return Wlan80211axRUAllocation80.RUAllocation17;
                        case "RU18":
                            return Wlan80211axRUAllocation80.RUAllocation18;
                        case "RU19":
                            return Wlan80211axRUAllocation80.RUAllocation19;
                        case "RU20":
                            return Wlan80211axRUAllocation80.RUAllocation20;
                        case "RU21":
                            return Wlan80211axRUAllocation80.RUAllocation21;
                        case "RU22":
                            return Wlan80211axRUAllocation80.RUAllocation22;
                        case "RU23":
                            return Wlan80211axRUAllocation80.RUAllocation23;
                        case "RU24":
                            return Wlan80211axRUAllocation80.RUAllocation24;
                        case "RU25":
                            return Wlan80211axRUAllocation80.RUAllocation25;
                        case "RU26":
                            return Wlan80211axRUAllocation80.RUAllocation26;
                        case "RU27":
                            return Wlan80211axRUAllocation80.RUAllocation27;
                        case "RU28":
                            return Wlan80211axRUAllocation80.RUAllocation28;
                        case "RU29":
                            return Wlan80211axRUAllocation80.RUAllocation29;
                        case "RU30":
                            return Wlan80211axRUAllocation80.RUAllocation30;
                        case "RU31":
                            return Wlan80211axRUAllocation80.RUAllocation31;
                        case "RU32":
                            return Wlan80211axRUAllocation80.RUAllocation32;
                        case "RU33":
                            return Wlan80211axRUAllocation80.RUAllocation33;
                        case "RU34":
                            return Wlan80211axRUAllocation80.RUAllocation34;
                        case "RU35":
                            return Wlan80211axRUAllocation80.RUAllocation35;
                        case "RU36":
                            return Wlan80211axRUAllocation80.RUAllocation36;
                        case "RU37":
                            return Wlan80211axRUAllocation80.RUAllocation37;
                        case "RU38":
                            return Wlan80211axRUAllocation80.RUAllocation38;
                        case "RU39":
                            return Wlan80211axRUAllocation80.RUAllocation39;
                        case "RU40":
                            return Wlan80211axRUAllocation80.RUAllocation40;
                        case "RU41":
                            return Wlan80211axRUAllocation80.RUAllocation41;
                        case "RU42":
                            return Wlan80211axRUAllocation80.RUAllocation42;
                        case "RU43":
                            return Wlan80211axRUAllocation80.RUAllocation43;
                        case "RU44":
                            return Wlan80211axRUAllocation80.RUAllocation44;
                        case "RU45":
                            return Wlan80211axRUAllocation80.RUAllocation45;
                        case "RU46":
                            return Wlan80211axRUAllocation80.RUAllocation46;
                        case "RU47":
                            return Wlan80211axRUAllocation80.RUAllocation47;
                        case "RU48":
                            return Wlan80211axRUAllocation80.RUAllocation48;
                        case "RU49":
                            return Wlan80211axRUAllocation80.RUAllocation49;
                        case "RU50":
                            return Wlan80211axRUAllocation80.RUAllocation50;
                        case "RU51":
                            return Wlan80211axRUAllocation80.RUAllocation51;
                        case "RU52":
                            return Wlan80211axRUAllocation80.RUAllocation52;
                        case "RU53":
                            return Wlan80211axRUAllocation80.RUAllocation53;
                        case "RU54":
                            return Wlan80211axRUAllocation80.RUAllocation54;
                        case "RU55":
                            return Wlan80211axRUAllocation80.RUAllocation55;
                        case "RU56":
                            return Wlan80211axRUAllocation80.RUAllocation56;
                        case "RU57":
                            return Wlan80211axRUAllocation80.RUAllocation57;
                        case "RU58":
                            return Wlan80211axRUAllocation80.RUAllocation58;
                        case "RU59":
                            return Wlan80211axRUAllocation80.RUAllocation59;
                        case "RU60":
                            return Wlan80211axRUAllocation80.RUAllocation60;
                        case "RU61":
                            return Wlan80211axRUAllocation80.RUAllocation61;
                        case "RU62":
                            return Wlan80211axRUAllocation80.RUAllocation62;
                        case "RU63":
                            return Wlan80211axRUAllocation80.RUAllocation63;
                        case "RU64":
                            return Wlan80211axRUAllocation80.RUAllocation64;
                        case "RU65":
                            return Wlan80211axRUAllocation80.RUAllocation65;
                        case "RU66":
                            return Wlan80211axRUAllocation80.RUAllocation66;
                        case "RU67":
                            return Wlan80211axRUAllocation80.RUAllocation67;
                        default:
                            // Reached for "RU68" and above, as well as for any token without the
                            // RU prefix.
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211ax: {0}.", this.RUAllocation80));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }

        /// <summary>
        /// The 160 MHz set is the continuous range 0 to 68. For 802.11be the 160 MHz set starts at
        /// RU1 instead of RU0.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axRUAllocation160 axRUAllocation160
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // Example: "RU68" converts here, but "RU69" throws, although beRUAllocation160
                    // accepts it.
                    switch (this.RUAllocation160.ToUpper())
                    {
                        case "RU0":
                            return Wlan80211axRUAllocation160.RUAllocation0;
                        case "RU1":
                            return Wlan80211axRUAllocation160.RUAllocation1;
                        case "RU2":
                            return Wlan80211axRUAllocation160.RUAllocation2;
                        case "RU3":
                            return Wlan80211axRUAllocation160.RUAllocation3;
                        case "RU4":
                            return Wlan80211axRUAllocation160.RUAllocation4;
                        case "RU5":
                            return Wlan80211axRUAllocation160.RUAllocation5;
                        case "RU6":
                            return Wlan80211axRUAllocation160.RUAllocation6;
                        case "RU7":
                            return Wlan80211axRUAllocation160.RUAllocation7;
                        case "RU8":
                            return Wlan80211axRUAllocation160.RUAllocation8;
                        case "RU9":
                            return Wlan80211axRUAllocation160.RUAllocation9;
                        case "RU10":
                            return Wlan80211axRUAllocation160.RUAllocation10;
                        case "RU11":
                            return Wlan80211axRUAllocation160.RUAllocation11;
                        case "RU12":
                            return Wlan80211axRUAllocation160.RUAllocation12;
                        case "RU13":
                            return Wlan80211axRUAllocation160.RUAllocation13;
                        case "RU14":
                            return Wlan80211axRUAllocation160.RUAllocation14;
                        case "RU15":
                            return Wlan80211axRUAllocation160.RUAllocation15;
                        case "RU16":
                            return Wlan80211axRUAllocation160.RUAllocation16;
                        case "RU17":
                            return Wlan80211axRUAllocation160.RUAllocation17;
                        case "RU18":
                            return Wlan80211axRUAllocation160.RUAllocation18;
                        case "RU19":
                            return Wlan80211axRUAllocation160.RUAllocation19;
                        case "RU20":
                            return Wlan80211axRUAllocation160.RUAllocation20;
                        case "RU21":
                            return Wlan80211axRUAllocation160.RUAllocation21;
                        case "RU22":
                            return Wlan80211axRUAllocation160.RUAllocation22;
                        case "RU23":
                            return Wlan80211axRUAllocation160.RUAllocation23;
                        case "RU24":
                            return Wlan80211axRUAllocation160.RUAllocation24;
                        case "RU25":
                            return Wlan80211axRUAllocation160.RUAllocation25;
                        case "RU26":
                            return Wlan80211axRUAllocation160.RUAllocation26;
                        case "RU27":
                            return Wlan80211axRUAllocation160.RUAllocation27;
                        case "RU28":
                            return Wlan80211axRUAllocation160.RUAllocation28;
                        case "RU29":
                            return Wlan80211axRUAllocation160.RUAllocation29;
                        case "RU30":
                            return Wlan80211axRUAllocation160.RUAllocation30;
                        case "RU31":
                            return Wlan80211axRUAllocation160.RUAllocation31;
                        case "RU32":
                            return Wlan80211axRUAllocation160.RUAllocation32;
                        case "RU33":
                            return Wlan80211axRUAllocation160.RUAllocation33;
                        case "RU34":
                            return Wlan80211axRUAllocation160.RUAllocation34;
                        case "RU35":
                            return Wlan80211axRUAllocation160.RUAllocation35;
                        case "RU36":
                            return Wlan80211axRUAllocation160.RUAllocation36;
                        case "RU37":
                            return Wlan80211axRUAllocation160.RUAllocation37;
                        case "RU38":
                            return Wlan80211axRUAllocation160.RUAllocation38;
                        case "RU39":
                            return Wlan80211axRUAllocation160.RUAllocation39;
                        case "RU40":
                            return Wlan80211axRUAllocation160.RUAllocation40;
                        case "RU41":
                            return Wlan80211axRUAllocation160.RUAllocation41;
                        case "RU42":
                            return Wlan80211axRUAllocation160.RUAllocation42;
                        case "RU43":
                            return Wlan80211axRUAllocation160.RUAllocation43;
                        case "RU44":
                            return Wlan80211axRUAllocation160.RUAllocation44;
                        case "RU45":
                            return Wlan80211axRUAllocation160.RUAllocation45;
                        case "RU46":
                            return Wlan80211axRUAllocation160.RUAllocation46;
                        case "RU47":
                            return Wlan80211axRUAllocation160.RUAllocation47;
                        case "RU48":
                            return Wlan80211axRUAllocation160.RUAllocation48;
                        case "RU49":
                            return Wlan80211axRUAllocation160.RUAllocation49;
                        case "RU50":
                            return Wlan80211axRUAllocation160.RUAllocation50;
                        case "RU51":
                            return Wlan80211axRUAllocation160.RUAllocation51;
                        case "RU52":
                            return Wlan80211axRUAllocation160.RUAllocation52;
                        case "RU53":
                            return Wlan80211axRUAllocation160.RUAllocation53;
                        case "RU54":
                            return Wlan80211axRUAllocation160.RUAllocation54;
                        case "RU55":
                            return Wlan80211axRUAllocation160.RUAllocation55;
                        case "RU56":
                            return Wlan80211axRUAllocation160.RUAllocation56;
                        case "RU57":
                            return Wlan80211axRUAllocation160.RUAllocation57;
                        case "RU58":
                            return Wlan80211axRUAllocation160.RUAllocation58;
                        case "RU59":
                            return Wlan80211axRUAllocation160.RUAllocation59;
                        case "RU60":
                            return Wlan80211axRUAllocation160.RUAllocation60;
                        case "RU61":
                            return Wlan80211axRUAllocation160.RUAllocation61;
                        case "RU62":
                            return Wlan80211axRUAllocation160.RUAllocation62;
                        case "RU63":
                            return Wlan80211axRUAllocation160.RUAllocation63;
                        case "RU64":
                            return Wlan80211axRUAllocation160.RUAllocation64;
                        case "RU65":
                            return Wlan80211axRUAllocation160.RUAllocation65;
                        case "RU66":
                            return Wlan80211axRUAllocation160.RUAllocation66;
                        case "RU67":
                            return Wlan80211axRUAllocation160.RUAllocation67;
                        case "RU68":
                            return Wlan80211axRUAllocation160.RUAllocation68;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211ax: {0}.", this.RUAllocation160));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }

        /// <summary>
        /// Selects which half of a wider channel the allocation lies in. Only "lower" and "upper"
        /// are accepted, in any letter case.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axRUAllocationSide axRUAllocationSide
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // Example: "Upper" upper-cases to "UPPER" and returns RUAllocationSide1, while
                    // "high" throws.
                    switch (this.RUAllocationSide.ToUpper())
                    {
                        case "LOWER":
                            return Wlan80211axRUAllocationSide.RUAllocationSide0;
                        case "UPPER":
                            return Wlan80211axRUAllocationSide.RUAllocationSide1;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU type for 80211ax: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }

        /// <summary>
        /// "less" and "larger" select whether the EVM limits are those for RUs up to 26 tones or
        /// for larger RUs. For 802.11be the same tokens refer to the 242-tone boundary instead.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axEvmLimitsMode axEvmLimitsMode
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // Example: "larger" upper-cases to "LARGER" and returns Mode_Larger. Any other
                    // word throws.
                    switch (this.evmLimitsMode.ToUpper())
                    {
                        case "LESS":
                            return Wlan80211axEvmLimitsMode.Mode_Less;
                        case "LARGER":
                            return Wlan80211axEvmLimitsMode.Mode_Larger;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU type for 80211ax: {0}.", this.evmLimitsMode));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }

        /// <summary>
        /// 802.11ax formats are SU, MU and TB. The 802.11be getter uses different tokens.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axPpduFormat axPpduFormat
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // The plain "MU" token converts here, but the 802.11be getter expects a
                    // parenthesised MU form, so the same text throws there.
                    switch (this.ppduFormat.ToUpper())
                    {
                        case "SU":
                            return Wlan80211axPpduFormat.PpduTypeSU;
                        case "MU":
                            return Wlan80211axPpduFormat.PpduTypeMU;
                        case "TB":
                            return Wlan80211axPpduFormat.PpduTypeTB;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU Format for 80211ax: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }

        /// <summary>
        /// LTF size must be "1", "2" or "4". Each maps to a fixed size setting, so no automatic
        /// size is ever selected from here.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axLtfSize axLtfSize
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // Example: "2" returns LtfSizeX2, and "3" throws, because only the three
                    // listed sizes have settings.
                    switch (this.ltfSize.ToUpper())
                    {
                        case "1":
                            return Wlan80211axLtfSize.LtfSizeX1;
                        case "2":
                            return Wlan80211axLtfSize.LtfSizeX2;
                        case "4":
                            return Wlan80211axLtfSize.LtfSizeX4;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid LTF Size for 80211ax: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }


        /// <summary>
        /// 802.11be accepts MCS 0 to 13, the same range as 802.11ax, but returns the 802.11be type.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beMcsIndex beMcsIndex
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // Matches the same fourteen tokens as axMcsIndex. Only the standard checked
                    // and the enum type returned differ.
                    switch (this.mcsIndex)
                    {
                        case "0":
                            return Wlan80211beMcsIndex.Mcs0;
                        case "1":
                            return Wlan80211beMcsIndex.Mcs1;
                        case "2":
                            return Wlan80211beMcsIndex.Mcs2;
                        case "3":
                            return Wlan80211beMcsIndex.Mcs3;
                        case "4":
                            return Wlan80211beMcsIndex.Mcs4;
                        case "5":
                            return Wlan80211beMcsIndex.Mcs5;
                        case "6":
                            return Wlan80211beMcsIndex.Mcs6;
                        case "7":
                            return Wlan80211beMcsIndex.Mcs7;
                        case "8":
                            return Wlan80211beMcsIndex.Mcs8;
                        case "9":
                            return Wlan80211beMcsIndex.Mcs9;
                        case "10":
                            return Wlan80211beMcsIndex.Mcs10;
                        case "11":
                            return Wlan80211beMcsIndex.Mcs11;
                        case "12":
                            return Wlan80211beMcsIndex.Mcs12;
                        case "13":
                            return Wlan80211beMcsIndex.Mcs13;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid MCS index for 80211be: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }
        /// <summary>
        /// Same microsecond tokens as for 802.11ax.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beGuardInterval beGuardInterval
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // Example: "3.2" returns Gi32us, while a word such as "long" reaches the
                    // default and throws.
                    switch (this.guardInterval.ToUpper())
                    {
                        case "0.8":
                            return Wlan80211beGuardInterval.Gi08us;
                        case "1.6":
                            return Wlan80211beGuardInterval.Gi16us;
                        case "3.2":
                            return Wlan80211beGuardInterval.Gi32us;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid guard interval for 80211be: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }
        /// <summary>
        /// The instrument reports 802.11be bandwidths with the HE tokens, which map to the EHT
        /// settings. "HE160" maps to the combined 160 and 80+80 setting.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211bePpduType bePpduType
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // Tokens without the HE prefix throw, and so do HE tokens other than the four
                    // listed.
                    switch (this.ppduType.ToUpper())
                    {
                        case "HE20":
                            return Wlan80211bePpduType.Ppdu20MHz;
                        case "HE40":
                            return Wlan80211bePpduType.Ppdu40MHz;
                        case "HE80":
                            return Wlan80211bePpduType.Ppdu80MHz;
                        case "HE160":
                            return Wlan80211bePpduType.Ppdu160MHz;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU Type for 80211be: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }
        /// <summary>
        /// True for every standard other than 802.11be. For 802.11be it follows the same
        /// ppduTypeNormalIsHidden field as the 802.11ax property.
        /// </summary>
        [DoNotDisplay]
        public bool bePpduTypeNormalIsHidden
        {
            // Example: for WLan_AX this returns true, while axPpduTypeNormalIsHidden for the same
            // segment returns the flag's value.
            get { return this.autoIdWirelessStandard != WirelessStandard.WLan_BE || this.ppduTypeNormalIsHidden; }
        }

        /// <summary>
        /// 802.11be RU indices start at 1. "RU0" throws here, although the 802.11ax getters accept
        /// it.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beRUAllocation20 beRUAllocation20
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // Example: "RU9" converts here but throws in axRUAllocation20, whose list
                    // jumps from RU8 to RU37.
                    switch (this.RUAllocation20.ToUpper())
                    {
                        case "RU1":
                            return Wlan80211beRUAllocation20.RUAllocation1;
                        case "RU2":
                            return Wlan80211beRUAllocation20.RUAllocation2;
                        case "RU3":
                            return Wlan80211beRUAllocation20.RUAllocation3;
                        case "RU4":
                            return Wlan80211beRUAllocation20.RUAllocation4;
                        case "RU5":
                            return Wlan80211beRUAllocation20.RUAllocation5;
                        case "RU6":
                            return Wlan80211beRUAllocation20.RUAllocation6;
                        case "RU7":
                            return Wlan80211beRUAllocation20.RUAllocation7;
                        case "RU8":
                            return Wlan80211beRUAllocation20.RUAllocation8;
                        case "RU9":
                            return Wlan80211beRUAllocation20.RUAllocation9;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211be: {0}.", this.RUAllocation20));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }

        /// <summary>
        /// The 40 MHz 802.11be set is 1 to 18.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beRUAllocation40 beRUAllocation40
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // Example: "RU18" converts here but throws in axRUAllocation40, and "RU37"
                    // converts there but throws here.
                    switch (this.RUAllocation40.ToUpper())
                    {
                        case "RU1":
                            return Wlan80211beRUAllocation40.RUAllocation1;
                        case "RU2":
                            return Wlan80211beRUAllocation40.RUAllocation2;
                        case "RU3":
                            return Wlan80211beRUAllocation40.RUAllocation3;
                        case "RU4":
                            return Wlan80211beRUAllocation40.RUAllocation4;
                        case "RU5":
                            return Wlan80211beRUAllocation40.RUAllocation5;
                        case "RU6":
                            return Wlan80211beRUAllocation40.RUAllocation6;
                        case "RU7":
                            return Wlan80211beRUAllocation40.RUAllocation7;
                        case "RU8":
                            return Wlan80211beRUAllocation40.RUAllocation8;
                        case "RU9":
                            return Wlan80211beRUAllocation40.RUAllocation9;
                        case "RU10":
                            return Wlan80211beRUAllocation40.RUAllocation10;
                        case "RU11":
                            return Wlan80211beRUAllocation40.RUAllocation11;
                        case "RU12":
                            return Wlan80211beRUAllocation40.RUAllocation12;
                        case "RU13":
                            return Wlan80211beRUAllocation40.RUAllocation13;
                        case "RU14":
                            return Wlan80211beRUAllocation40.RUAllocation14;
                        case "RU15":
                            return Wlan80211beRUAllocation40.RUAllocation15;
                        case "RU16":
                            return Wlan80211beRUAllocation40.RUAllocation16;
                        case "RU17":
                            return Wlan80211beRUAllocation40.RUAllocation17;
                        case "RU18":
                            return Wlan80211beRUAllocation40.RUAllocation18;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211be: {0}.", this.RUAllocation40));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }

        /// <summary>
        /// The 80 MHz 802.11be set is 1 to 37.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beRUAllocation80 beRUAllocation80
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // Example: "RU37" converts and "RU38" throws, while axRUAllocation80 accepts
                    // both.
                    switch (this.RUAllocation80.ToUpper())
                    {
                        case "RU1":
                            return Wlan80211beRUAllocation80.RUAllocation1;
                        case "RU2":
                            return Wlan80211beRUAllocation80.RUAllocation2;
                        case "RU3":
                            return Wlan80211beRUAllocation80.RUAllocation3;
                        case "RU4":
                            return Wlan80211beRUAllocation80.RUAllocation4;
                        case "RU5":
                            return Wlan80211beRUAllocation80.RUAllocation5;
                        case "RU6":
                            return Wlan80211beRUAllocation80.RUAllocation6;
                        case "RU7":
                            return Wlan80211beRUAllocation80.RUAllocation7;
                        case "RU8":
                            return Wlan80211beRUAllocation80.RUAllocation8;
                        case "RU9":
                            return Wlan80211beRUAllocation80.RUAllocation9;
                        case "RU10":
                            return Wlan80211beRUAllocation80.RUAllocation10;
                        case "RU11":
                            return Wlan80211beRUAllocation80.RUAllocation11;
                        case "RU12":
                            return Wlan80211beRUAllocation80.RUAllocation12;
                        case "RU13":
                            return Wlan80211beRUAllocation80.RUAllocation13;
                        case "RU14":
                            return Wlan80211beRUAllocation80.RUAllocation14;
                        case "RU15":
                            return Wlan80211beRUAllocation80.RUAllocation15;
                        case "RU16":
                            return Wlan80211beRUAllocation80.RUAllocation16;
                        case "RU17":
                            return Wlan80211beRUAllocation80.RUAllocation17;
                        case "RU18":
                            return Wlan80211beRUAllocation80.RUAllocation18;
                        case "RU19":
                            return Wlan80211beRUAllocation80.RUAllocation19;
                        case "RU20":
                            return Wlan80211beRUAllocation80.RUAllocation20;
                        case "RU21":
                            return Wlan80211beRUAllocation80.RUAllocation21;
                        case "RU22":
                            return Wlan80211beRUAllocation80.RUAllocation22;
                        case "RU23":
                            return Wlan80211beRUAllocation80.RUAllocation23;
                        case "RU24":
                            return Wlan80211beRUAllocation80.RUAllocation24;
                        case "RU25":
                            return Wlan80211beRUAllocation80.RUAllocation25;
                        case "RU26":
                            return Wlan80211beRUAllocation80.RUAllocation26;
                        case "RU27":
                            return Wlan80211beRUAllocation80.RUAllocation27;
                        case "RU28":
                            return Wlan80211beRUAllocation80.RUAllocation28;
                        case "RU29":
                            return Wlan80211beRUAllocation80.RUAllocation29;
                        case "RU30":
                            return Wlan80211beRUAllocation80.RUAllocation30;
                        case "RU31":
                            return Wlan80211beRUAllocation80.RUAllocation31;
                        case "RU32":
                            return Wlan80211beRUAllocation80.RUAllocation32;
                        case "RU33":
                            return Wlan80211beRUAllocation80.RUAllocation33;
                        case "RU34":
                            return Wlan80211beRUAllocation80.RUAllocation34;
                        case "RU35":
                            return Wlan80211beRUAllocation80.RUAllocation35;
                        case "RU36":
                            return Wlan80211beRUAllocation80.RUAllocation36;
                        case "RU37":
                            return Wlan80211beRUAllocation80.RUAllocation37;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211be: {0}.", this.RUAllocation80));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }

        /// <summary>
        /// The 160 MHz 802.11be set lists 1 to 74 except 19 and 56. Those two values throw, like
        /// any value outside the list.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beRUAllocation160 beRUAllocation160
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // Example: "RU18" and "RU20" convert, while "RU19" has no case and reaches the
                    // default.
                    switch (this.RUAllocation160.ToUpper())
                    {
                        case "RU1":
                            return Wlan80211beRUAllocation160.RUAllocation1;
                        case "RU2":
                            return Wlan80211beRUAllocation160.RUAllocation2;
                        case "RU3":
                            return Wlan80211beRUAllocation160.RUAllocation3;
                        case "RU4":
                            return Wlan80211beRUAllocation160.RUAllocation4;
                        case "RU5":
                            return Wlan80211beRUAllocation160.RUAllocation5;
                        case "RU6":
                            return Wlan80211beRUAllocation160.RUAllocation6;
                        case "RU7":
                            return Wlan80211beRUAllocation160.RUAllocation7;
                        case "RU8":
                            return Wlan80211beRUAllocation160.RUAllocation8;
                        case "RU9":
                            return Wlan80211beRUAllocation160.RUAllocation9;
                        case "RU10":
                            return Wlan80211beRUAllocation160.RUAllocation10;
                        case "RU11":
                            return Wlan80211beRUAllocation160.RUAllocation11;
                        case "RU12":
                            return Wlan80211beRUAllocation160.RUAllocation12;
                        case "RU13":
                            return Wlan80211beRUAllocation160.RUAllocation13;
                        case "RU14":
                            return Wlan80211beRUAllocation160.RUAllocation14;
                        case "RU15":
                            return Wlan80211beRUAllocation160.RUAllocation15;
                        case "RU16":
                            return Wlan80211beRUAllocation160.RUAllocation16;
                        case "RU17":
                            return Wlan80211beRUAllocation160.RUAllocation17;
                        case "RU18":
                            return Wlan80211beRUAllocation160.RUAllocation18;
                        case "RU20":
                            return Wlan80211beRUAllocation160.RUAllocation20;
                        case "RU21":
                            return Wlan80211beRUAllocation160.RUAllocation21;
                        case "RU22":
                            return Wlan80211beRUAllocation160.RUAllocation22;
                        case "RU23":
                            return Wlan80211beRUAllocation160.RUAllocation23;
                        case "RU24":
                            return Wlan80211beRUAllocation160.RUAllocation24;
                        case "RU25":
                            return Wlan80211beRUAllocation160.RUAllocation25;
                        case "RU26":
                            return Wlan80211beRUAllocation160.RUAllocation26;
                        case "RU27":
                            return Wlan80211beRUAllocation160.RUAllocation27;
                        case "RU28":
                            return Wlan80211beRUAllocation160.RUAllocation28;
                        case "RU29":
                            return Wlan80211beRUAllocation160.RUAllocation29;
                        case "RU30":
                            return Wlan80211beRUAllocation160.RUAllocation30;
                        case "RU31":
                            return Wlan80211beRUAllocation160.RUAllocation31;
                        case "RU32":
                            return Wlan80211beRUAllocation160.RUAllocation32;
                        case "RU33":
                            return Wlan80211beRUAllocation160.RUAllocation33;
                        case "RU34":
                            return Wlan80211beRUAllocation160.RUAllocation34;
                        case "RU35":
                            return Wlan80211beRUAllocation160.RUAllocation35;
                        case "RU36":
                            return Wlan80211beRUAllocation160.RUAllocation36;
                        case "RU37":
                            return Wlan80211beRUAllocation160.RUAllocation37;
                        case "RU38":
                            return Wlan80211beRUAllocation160.RUAllocation38;
                        case "RU39":
                            return Wlan80211beRUAllocation160.RUAllocation39;
                        case "RU40":
                            return Wlan80211beRUAllocation160.RUAllocation40;
                        case "RU41":
                            return Wlan80211beRUAllocation160.RUAllocation41;
                        case "RU42":
                            return Wlan80211beRUAllocation160.RUAllocation42;
                        case "RU43":
                            return Wlan80211beRUAllocation160.RUAllocation43;
                        case "RU44":
                            return Wlan80211beRUAllocation160.RUAllocation44;
                        case "RU45":
                            return Wlan80211beRUAllocation160.RUAllocation45;
                        case "RU46":
                            return Wlan80211beRUAllocation160.RUAllocation46;
                        case "RU47":
                            return Wlan80211beRUAllocation160.RUAllocation47;
                        case "RU48":
                            return Wlan80211beRUAllocation160.RUAllocation48;
                        case "RU49":
                            return Wlan80211beRUAllocation160.RUAllocation49;
                        case "RU50":
                            return Wlan80211beRUAllocation160.RUAllocation50;
                        case "RU51":
                            return Wlan80211beRUAllocation160.RUAllocation51;
                        case "RU52":
                            return Wlan80211beRUAllocation160.RUAllocation52;
                        case "RU53":
                            return Wlan80211beRUAllocation160.RUAllocation53;
                        case "RU54":
                            return Wlan80211beRUAllocation160.RUAllocation54;
                        case "RU55":
                            return Wlan80211beRUAllocation160.RUAllocation55;
                        case "RU57":
                            return Wlan80211beRUAllocation160.RUAllocation57;
                        case "RU58":
                            return Wlan80211beRUAllocation160.RUAllocation58;
                        case "RU59":
                            return Wlan80211beRUAllocation160.RUAllocation59;
                        case "RU60":
                            return Wlan80211beRUAllocation160.RUAllocation60;
                        case "RU61":
                            return Wlan80211beRUAllocation160.RUAllocation61;
                        case "RU62":
                            return Wlan80211beRUAllocation160.RUAllocation62;
                        case "RU63":
                            return Wlan80211beRUAllocation160.RUAllocation63;
                        case "RU64":
                            return Wlan80211beRUAllocation160.RUAllocation64;
                        case "RU65":
                            return Wlan80211beRUAllocation160.RUAllocation65;
                        case "RU66":
                            return Wlan80211beRUAllocation160.RUAllocation66;
                        case "RU67":
                            return Wlan80211beRUAllocation160.RUAllocation67;
                        case "RU68":
                            return Wlan80211beRUAllocation160.RUAllocation68;
                        case "RU69":
                            return Wlan80211beRUAllocation160.RUAllocation69;
                        case "RU70":
                            return Wlan80211beRUAllocation160.RUAllocation70;
                        case "RU71":
                            return Wlan80211beRUAllocation160.RUAllocation71;
                        case "RU72":
                            return Wlan80211beRUAllocation160.RUAllocation72;
                        case "RU73":
                            return Wlan80211beRUAllocation160.RUAllocation73;
                        case "RU74":
                            return Wlan80211beRUAllocation160.RUAllocation74;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211be: {0}.", this.RUAllocation160));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }

        /// <summary>
        /// Same lower/upper tokens as the 802.11ax side selection.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beRUAllocationSide beRUAllocationSide
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // Example: "lower" upper-cases to "LOWER" and returns RUAllocationSide0.
                    switch (this.RUAllocationSide.ToUpper())
                    {
                        case "LOWER":
                            return Wlan80211beRUAllocationSide.RUAllocationSide0;
                        case "UPPER":
                            return Wlan80211beRUAllocationSide.RUAllocationSide1;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU type for 80211be: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }

        /// <summary>
        /// Converts the stored EVM limits token for 802.11be with the same LESS and LARGER pair as
        /// the 802.11ax getter. It throws for any other standard or token.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beEvmLimitsMode beEvmLimitsMode
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    switch (this.evmLimitsMode.ToUpper())
                    {
                        case "LESS":
                            return Wlan80211beEvmLimitsMode.Mode_Less;
                        case "LARGER":
                            return Wlan80211beEvmLimitsMode.Mode_Larger;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU type for 80211be: {0}.", this.evmLimitsMode));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }

        /// <summary>
        /// Both MU variants map to the single MU setting. The parentheses and hyphen must match
        /// exactly after upper-casing, as in "MU(OFDMA)" and "MU(NON-OFDMA)".
        /// </summary>
        [DoNotDisplay]
        public Wlan80211bePpduFormat bePpduFormat
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // There is no plain "SU" or "MU" token here, so "SU" throws for 802.11be even
                    // though axPpduFormat accepts it.
                    switch (this.ppduFormat.ToUpper())
                    {
                        case "MU(OFDMA)":
                            return Wlan80211bePpduFormat.PpduTypeMUNONOFDMA;
                        case "TB":
                            return Wlan80211bePpduFormat.PpduTypeTB;
                        case "MU(NON-OFDMA)":
                            return Wlan80211bePpduFormat.PpduTypeMUNONOFDMA;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU Format for 80211be: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }

        /// <summary>
        /// Same "1", "2" and "4" LTF tokens as for 802.11ax.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beLtfSize beLtfSize
        {
            get
            {
                if (this.autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // Example: "4" returns LtfSizeX4, and "8" throws.
                    switch (this.ltfSize.ToUpper())
                    {
                        case "1":
                            return Wlan80211beLtfSize.LtfSizeX1;
                        case "2":
                            return Wlan80211beLtfSize.LtfSizeX2;
                        case "4":
                            return Wlan80211beLtfSize.LtfSizeX4;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid LTF Size for 80211be: {0}.", this.ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", this.autoIdWirelessStandard));
                }
            }
        }
        #endregion

        #region Other Public Methods
        /// <summary>
        /// Provides a list of human-readable errors encountered whilst setting a measurement parameter
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public override string Error
        {
            // Adds nothing of its own. A non-empty base error is returned with a trailing CRLF,
            // and an empty or null base error gives an empty string.
            get
            {
                // Starting from string.Empty means the property never returns null, even when
                // base.Error is null.
                string s = string.Empty;
                string baseError = base.Error;
                if (!string.IsNullOrEmpty(baseError))
                {
                    // Example: a base error "Out of range" is returned as "Out of range" followed
                    // by CRLF, so several errors can be joined line by line.
                    s += string.Format("{0}\r\n", baseError);
                }

                return s;
            }
        }

        /// <summary>
        /// Calling this leaves every Auto-ID field and hidden flag as the last
        /// ReadAutoIdentifySettings call stored them.
        /// </summary>
        public override void ReadSettings()
        {
            // Auto-ID values are not read here. ReadAutoIdentifySettings must be called separately
            // to fill them.
            base.ReadSettings();
        }

        /// <summary>
        /// Reads the Auto-ID information from the driver for this segment.
        /// Doesn't perform any Auto-ID actions.
        /// </summary>
        public override void ReadAutoIdentifySettings(int segmentIndex, int packetIndex)
        {
            // Stays null only until one of the two fetch calls below assigns it.
            AutoIdInformation autoIdInfo = null;

            // Packet index 0 reads the information for the whole segment. Any other index reads
            // the information for that packet within the segment. Both calls pass 0 as the last
            // argument.
            if (packetIndex == 0)
            {
                // Example: ReadAutoIdentifySettings(1, 0) reads segment 1 as a whole, and
                // ReadAutoIdentifySettings(1, 3) reads packet index 3 within segment 1.
                autoIdInfo = Mt8870xSrw.Fetch.SRWireless.Segment.Information(segmentIndex, 0);
            }
            else
            {
                // Any packetIndex other than exactly 0 takes this branch, including a negative
                // one, and it is passed to the driver unchanged.
                autoIdInfo = Mt8870xSrw.Fetch.SRWireless.Packet.Information(segmentIndex, packetIndex, 0);
            }

            // The standard reported by the instrument decides which fields are filled.
            // CurrentStandard follows whatever is stored here.
            switch (autoIdInfo.AutoIdStandard)
            {
                case WirelessStandard.WLan_N:
                case WirelessStandard.WLan_AC:
                case WirelessStandard.WLan_AX:
                case WirelessStandard.WLan_BE:
                case WirelessStandard.WLan_A:
                // 802.11p is listed with the OFDM standards, so its fields are copied even when
                // the stored label is changed to 802.11a below.
                case WirelessStandard.WLan_P:
                case WirelessStandard.WLan_G:
                    // Only the standards listed above reach this cast, and the code below uses the
                    // result as AutoIdInformationOfdm without a null check. Any standard added to
                    // this case list must be delivered by the driver as that type.
                    var autoIdContentInfo = autoIdInfo as AutoIdInformationOfdm;
                    // When the instrument reports 802.11p but the 802.11p TX measurement option is
                    // off, the segment is labelled 802.11a. Every later branch in this method, and
                    // all the a/g-only getters such as ofdmDataRate, then treat the signal as
                    // 802.11a.
                    if (autoIdInfo.AutoIdStandard == WirelessStandard.WLan_P && !this.Mt8870xOptions.Wlan80211pTxMeasurementsOptionOn)
                    {
                        // Only the stored label changes. The fields copied below still come from
                        // the 802.11p result.
                        this.AutoIdWirelessStandard = WirelessStandard.WLan_A;
                    }
                    else
                    {
                        // The cast returns the same object as autoIdInfo, so this stores the
                        // reported standard unchanged.
                        this.AutoIdWirelessStandard = autoIdContentInfo.AutoIdStandard;
                    }
                    // Each of these setters also updates its _IsHidden_ flag, so fields the
                    // instrument leaves empty for this standard disappear from the display. For
                    // example, 802.11a reports a data rate but no MCS index.
                    this.DataRate = autoIdContentInfo.DataRate;
                    this.McsIndex = autoIdContentInfo.McsIndex;
                    // Each setter notifies on its own, so a listener may see the new data rate and
                    // MCS index before the new PPDU type is stored.
                    this.PpduType = autoIdContentInfo.PpduType;
                    this.PpduFormat = autoIdContentInfo.PpduFormat;
                    // Bandwidth is the last displayed field set before the guard interval step,
                    // which depends on the standard stored above.
                    this.Bandwidth = autoIdContentInfo.Bandwidth;
                    // Make sure to use the appropriate gaurd interval from the driver
                    if (this.AutoIdWirelessStandard == WirelessStandard.WLan_A || this.AutoIdWirelessStandard == WirelessStandard.WLan_G || this.AutoIdWirelessStandard == WirelessStandard.WLan_P)
                    {
                        // An empty string also hides the Guard Interval row, because the setter
                        // raises GuardInterval_IsHidden_ on empty input.
                        this.GuardInterval = string.Empty;
                        // For a, g and p the driver's guard interval is kept only inside
                        // wlanOfdmAutoIdInfo. The typed getters read the guardInterval field, so
                        // they see empty.
                        this.wlanOfdmAutoIdInfo.UpdateGuardInterval(autoIdContentInfo.GuardInterval);
                    }
                    else
                    {
                        // For n, ac, ax and be the value goes to the displayed field and the
                        // information block gets empty, the reverse of the branch above. At most
                        // one of the two holds the guard interval.
                        this.GuardInterval = autoIdContentInfo.GuardInterval;
                        this.wlanOfdmAutoIdInfo.UpdateGuardInterval(string.Empty);
                    }
                    // This must run before GetModulationScheme, which reads ModulationType from
                    // wlanOfdmAutoIdInfo. Swapping the two lines would derive the scheme from the
                    // previous packet's information.
                    this.wlanOfdmAutoIdInfo.AutoIdWirelessStandard(this.AutoIdWirelessStandard);
                    // Passes the same object the displayed fields were copied from, so the
                    // information block and those fields describe the same segment or packet.
                    this.wlanOfdmAutoIdInfo.Update(autoIdContentInfo);
                    // The modulation scheme is refreshed only for OFDM standards. The default
                    // branch leaves the previous scheme in place.
                    this.ModulationScheme = this.GetModulationScheme();
                    // The standard, the displayed fields, the information block and the modulation
                    // scheme are all set by the time this branch ends.
                    break;
                // Any standard not listed above, such as a non-OFDM result, blanks the displayed
                // OFDM fields so that they are hidden. It also clears the Auto-ID information
                // block, so values from an earlier identification are not shown against the new
                // standard.
                default:
                    // The reported non-OFDM standard is stored as given. Every enum-typed getter
                    // here except ofdmDataRate then throws its standard error.
                    this.AutoIdWirelessStandard = autoIdInfo.AutoIdStandard;
                    this.DataRate = string.Empty;
                    this.McsIndex = string.Empty;
                    this.PpduType = string.Empty;
                    this.PpduFormat = string.Empty;
                    // Emptying the guard interval also marks GuardInterval_IsHidden_ true, like
                    // the four fields set to empty above.
                    this.GuardInterval = string.Empty;
                    // The guard interval inside the information block is reset separately from
                    // Clear(), in the same way as in the OFDM branch above.
                    this.wlanOfdmAutoIdInfo.UpdateGuardInterval(string.Empty);
                    // Runs after the guard interval reset. Both act on the same instance that
                    // autoIdInformation returns, so anything bound to it keeps a valid reference.
                    this.wlanOfdmAutoIdInfo.Clear();
                    break;
            }
        }

        /// <summary>
        /// forceUpdate is passed through unchanged, so the base decides whether settings are
        /// rewritten.
        /// </summary>
        public override void ApplySettings(bool forceUpdate)
        {
            // Adds nothing to the base behaviour. The settings derived from Auto-ID are read
            // through the interface getters, not pushed here.
            base.ApplySettings(forceUpdate);
        }

        /// <summary>
        /// Maps the modulation name in the Auto-ID information to the measurement scheme. Names are
        /// compared after ToUpper, so "16-qam" also matches. An empty or unknown name falls back to
        /// BPSK.
        /// </summary>
        internal override WlanModulationScheme GetModulationScheme()
        {
            // Example: "1024-QAM" is not listed, so it returns this starting value, Bpsk.
            WlanModulationScheme modulationScheme = WlanModulationScheme.Bpsk;

            // Reads the block that Update filled in ReadAutoIdentifySettings, so the result
            // follows the most recent OFDM read.
            switch (this.wlanOfdmAutoIdInfo.ModulationType.ToUpper())
            {
                case "BPSK":
                    // Listed even though it equals the starting value, so each recognised name has
                    // an explicit case.
                    modulationScheme = WlanModulationScheme.Bpsk;
                    break;
                case "QPSK":
                    modulationScheme = WlanModulationScheme.Qpsk;
                    break;
                case "16-QAM":
                    // 16-QAM and 64-QAM both map to the "Short" scheme variants. 256-QAM has only
                    // one variant.
                    modulationScheme = WlanModulationScheme.SixteenQam;
                    break;
                case "64-QAM":
                    // Example: "64-qam" upper-cases to "64-QAM" and returns SixtyFourQam.
                    modulationScheme = WlanModulationScheme.SixtyFourQam;
                    break;
                case "256-QAM":
                    modulationScheme = WlanModulationScheme.TwoFiftySixQam;
                    break;
                default:
                    break;
            }

            // The result is assigned to ModulationScheme only from the OFDM branch of
            // ReadAutoIdentifySettings.
            return modulationScheme;
        }
        #endregion

        #region Disposable Implementation
        /// <summary>
        /// Overload to dispose elements.
        /// </summary>
        /// <param name="disposing">If false, does nothing.</param>
        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls unsubscribe and dispose the base only once.
            if (!this.disposed)
            {
                // The handler is removed before the base is disposed, so base cleanup raising
                // PropertyChanged does not reach this segment. The handler is removed whatever the
                // value of disposing.
                base.PropertyChanged -= PropertyChangedHandler;
                // disposing is passed through unchanged, so the base decides which resources to
                // release for each value.
                base.Dispose(disposing);
                // Set only after the base dispose returns. If the base throws, a later call will
                // try again.
                this.disposed = true;
            }
        }
        #endregion Disposable Implementation

        private void PropertyChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }
    }
}
