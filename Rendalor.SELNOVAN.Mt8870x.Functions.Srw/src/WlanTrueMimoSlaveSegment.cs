/*
 * Fills in the slave side of a WLAN true MIMO measurement segment from the instrument's
 * auto-identify results, not from user choices. ReadAutoIdentifySettings fetches segment-level or
 * packet-level information from the driver and stores the detected standard and raw strings such
 * as data rate, MCS, PPDU type and format, bandwidth and guard interval. Each string setter also
 * sets a matching hidden flag, so the UI shows only fields that were detected. The 802.11a/g, n,
 * ac, ax and be getters parse those stored strings into driver enums and throw when the standard
 * or the text does not match. The constructors choose which settings the base class applies, and
 * AddMimoMaster later attaches the master segment and slave number.
 */
using System;
using System.Linq;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.UI;
using System.Xml.Serialization;
using System.Threading;
using System.Globalization;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// Defines a 802.11 WLAN True MIMO (Slave) configuration
    /// </summary>
    [SegmentTypeInfo("WLAN MIMO True (S)", WirelessStandard.WLan_True_Mimo_S)]
    public class WlanTrueMimoSlaveSegment : Wlan80211xSegment, IWlanOfdmConfig, IWlan80211nConfig, IWlan80211acConfig, IWlan80211axConfig, IWlan80211beConfig
    {
        #region Variables

        /// <summary>
        /// Tracks whether Dispose has already done its work on this instance. It starts false and
        /// is only set at the very end of the guarded block in Dispose.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Backing field for the detected standard. It holds the enum's default value until
        /// ReadAutoIdentifySettings first assigns it through the private setter. Most of the
        /// standard-specific getters below compare against this field directly, while ofdmDataRate
        /// and CurrentStandard go through the property, which returns the same value.
        /// </summary>
        private WirelessStandard autoIdWirelessStandard;

        /// <summary>
        /// Reference to the paired master segment. It stays null until AddMimoMaster stores it, and
        /// each later call to AddMimoMaster replaces it without any check.
        /// </summary>
        private WlanTrueMimoMasterSegment trueMimoMasterSegment;

        /// <summary>
        /// Raw data-rate text from the last OFDM auto-identify, for example "54.0". The empty
        /// string means nothing was detected. DataRate appends a unit to it for display, and
        /// ofdmDataRate matches it against fixed strings that carry one decimal place.
        /// </summary>
        private string dataRate = string.Empty;
        /// <summary>
        /// Raw MCS text. The n, ac, ax and be MCS getters compare it as an exact string, so text
        /// such as "07" or " 7" would not match "7" and would throw.
        /// </summary>
        private string mcsIndex = string.Empty;
        /// <summary>
        /// Raw PPDU type as detected. The PpduType getter rewrites only the exact "VHT80_80"
        /// spelling for display. The n, ac, ax and be getters match the upper-cased stored text,
        /// not the displayed form.
        /// </summary>
        private string ppduType = string.Empty;
        /// <summary>
        /// The RU allocation strings for the 20, 40, 80 and 160 MHz tables start empty. Each ax and
        /// be RU getter upper-cases one of them and throws when it is empty or not in its list.
        /// </summary>
        private string RUAllocation20 = string.Empty;
        private string RUAllocation40 = string.Empty;
        private string RUAllocation80 = string.Empty;
        private string RUAllocation160 = string.Empty;
        /// <summary>
        /// Side text for the RU allocation. Both side getters accept only LOWER or UPPER in any
        /// letter case, and an empty value throws.
        /// </summary>
        private string RUAllocationSide = string.Empty;
        /// <summary>
        /// Raw PPDU format. After upper-casing, the n getter accepts MIXED and GREENFIELD, the ax
        /// getter accepts SU and TB, and the be getter accepts TB and MU(NON-OFDMA). PpduFormat
        /// returns it unchanged for display.
        /// </summary>
        private string ppduFormat = string.Empty;
        /// <summary>
        /// LTF size text. The ax and be LTF getters accept only "1", "2" or "4", and the initial
        /// empty value throws in both.
        /// </summary>
        private string ltfSize = string.Empty;
        /// <summary>
        /// EVM limits mode text. The ax and be getters read it as LESS or LARGER after
        /// upper-casing, and the initial empty value throws in both.
        /// </summary>
        private string evmLimitsMode = string.Empty;
        /// <summary>
        /// Guard interval text. n and ac expect LONG or SHORT in any case, while ax and be expect
        /// "0.8", "1.6" or "3.2". ReadAutoIdentifySettings stores a detected value here only for n,
        /// ac, ax and be. For a, g and p it stores the empty string.
        /// </summary>
        private string guardInterval = string.Empty;
        /// <summary>
        /// Bandwidth number without its unit. The Bandwidth getter adds " MHz", so a stored "80" is
        /// shown as "80 MHz".
        /// </summary>
        private string bandwidth = string.Empty;

        /// <summary>
        /// All hidden flags start true. Every detected field therefore stays hidden until an
        /// auto-identify pass gives its setter a non-empty string.
        /// </summary>
        private bool dataRateIsHidden = true;
        private bool mcsIndexIsHidden = true;
        private bool ppduTypeIsHidden = true;
        /// <summary>
        /// Read by axPpduTypeNormalIsHidden and bePpduTypeNormalIsHidden, and only when the
        /// detected standard matches that getter. It starts true.
        /// </summary>
        private bool ppduTypeNormalIsHidden = true;
        private bool ppduFormatIsHidden = true;
        private bool guardIntervalIsHidden = true;
        private bool bandwidthIsHidden = true;

        /// <summary>
        /// Casing rules assigned from cultureInfo in both constructors. They are used only by the
        /// GuardInterval getter to title-case the stored text.
        /// </summary>
        private TextInfo textInfo;

        /// <summary>
        /// Slave instance number stored by AddMimoMaster. It is zero, the int default, until that
        /// call.
        /// </summary>
        private int slaveNumber;

        /// <summary>
        /// Created once with the segment and never replaced. Anything holding autoIdInformation
        /// keeps the same object, while ReadAutoIdentifySettings refreshes its contents with Update
        /// or empties them with Clear. GetModulationScheme reads its ModulationType.
        /// </summary>
        private WlanOfdmAutoIdInfo wlanOfdmAutoIdInfo = new WlanOfdmAutoIdInfo();

        /// <summary>
        /// Captured once, from the thread that constructs the segment. Later culture changes on
        /// other threads do not affect title casing.
        /// </summary>
        CultureInfo cultureInfo = Thread.CurrentThread.CurrentCulture;

        #endregion Variables

        #region Constructor

        /// <summary>
        /// Constructor for a WLAN True MIMO (Slave) segment
        /// </summary>
        public WlanTrueMimoSlaveSegment()
        {
            // This constructor does not pass a driver, options or container to a base constructor
            // and registers no measurements. It only sets the apply flags, subscribes the change
            // handler and sets up title casing.
            SetSettingsToApply();

            // Event handlers
            PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(PropertyChangedHandler);

            // Field initializers run before the constructor body, so cultureInfo already holds the
            // constructing thread's culture when its TextInfo is taken here.
            textInfo = cultureInfo.TextInfo;
        }

        /// <summary>
        /// Constructor for a WLAN True MIMO (Slave) segment
        /// </summary>
        /// <param name="mt8870xSrw">Reference to the MT8870x driver</param>
        /// <param name="mt8870xOptions">Reference to MT8870x configuration options</param>
        /// <param name="container">The segment container that the segment will be part of</param>
        public WlanTrueMimoSlaveSegment(Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container)
            : base(mt8870xSrw, mt8870xOptions, container)
        {
            // Registration happens before SetSettingsToApply, so the measurements exist when the
            // apply flags are configured.
            AddMeasurement(new WlanTransmitPowerMeasurement(mt8870xSrw, this));
            // Each measurement receives the same driver reference and this segment as its owner.
            // They are added one after another in the order written here.
            AddMeasurement(new WlanCrossPowerMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanPowerProfileGraphicalMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanCcdfMeasurement(mt8870xSrw, this));

            // The OFDM auto-ID EVM measurements, the spectrum measurements and the per-symbol or
            // per-time OFDM measurements follow the power measurements in the same list. Each is
            // built with the same two arguments.
            AddMeasurement(new WlanOfdmAutoIdEvmMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanOfdmAutoIdAdvancedEvmMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanSpectrumNumericMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanSpectrumGraphicalMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanOfdmEvmConstellationMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanOfdmFrequencyErrorVsTimeMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanOfdmPhaseErrorVsSymbolMeasurement(mt8870xSrw, this));

            // This runs after the base constructor has finished, so these flag values are the ones
            // in effect when construction completes, whatever values the base may have set.
            SetSettingsToApply();

            // Event handlers
            PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(PropertyChangedHandler);

            // As in the parameterless constructor, the casing rules come from the culture that the
            // field initializer captured for this instance.
            textInfo = cultureInfo.TextInfo;
        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Gets the auto-identify information that the segment is compatible with
        /// </summary>
        [ReNaming(DisplayedText = "Auto-ID Standard")]
        [XmlIgnore]
        public WirelessStandard AutoIdWirelessStandard
        {
            // Returns the stored value without querying the driver. The value changes only when
            // ReadAutoIdentifySettings assigns a new standard.
            get { return autoIdWirelessStandard; }
            // The setter is private, so code outside this class cannot change the detected
            // standard. Within this class, only ReadAutoIdentifySettings assigns it.
            private set
            {
                // A change notification fires only on an actual change of the detected standard.
                if (autoIdWirelessStandard != value)
                {
                    autoIdWirelessStandard = value;
                    // The lambda names the property for the notification, so listeners receive
                    // AutoIdWirelessStandard as the changed property name.
                    OnPropertyChanged(() => AutoIdWirelessStandard);
                }
            }
        }

        /// <summary>
        /// Gets the bandwidth
        /// </summary>
        [ReNaming(DisplayedText = "Bandwidth")]
        [XmlIgnore]
        public string Bandwidth
        {
            // Example: a stored "160" returns "160 MHz". No number parsing is done, so any stored
            // text is shown with the unit added.
            get
            {
                // The unit is always appended, so an empty value reads as " MHz". The hidden flag
                // keeps it off screen in that case.
                return String.Format("{0} MHz", bandwidth);
            }

            // Called only from the OFDM branch of ReadAutoIdentifySettings. The non-OFDM branch
            // does not touch bandwidth, so both the value and its hidden flag keep what the last
            // OFDM pass left.
            private set
            {
                // The hidden flag is updated before the equality check, so it follows every
                // assignment even when the stored value does not change.
                if (value == string.Empty)
                {
                    // Only the exact empty string hides the control. Any other text, including
                    // whitespace, makes it visible.
                    Bandwidth_IsHidden_ = true;
                }
                else
                {
                    Bandwidth_IsHidden_ = false;
                }

                // Because of the comparison, repeating an auto-identify with the same bandwidth
                // raises no Bandwidth notification. Only the hidden flag might still change.
                if (bandwidth != value)
                {
                    bandwidth = value;
                    OnPropertyChanged(() => Bandwidth);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to hide the bandwidth setting
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public bool Bandwidth_IsHidden_
        {
            // Reflects the last value passed to the Bandwidth setter: true after an empty string,
            // false after anything else. It starts true.
            get { return bandwidthIsHidden; }
            private set
            {
                // A notification is raised only on a real toggle, so a run of empty values or a
                // run of non-empty values produces no extra events.
                if (value != bandwidthIsHidden)
                {
                    bandwidthIsHidden = value;
                    OnPropertyChanged(() => Bandwidth_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets the data rate
        /// </summary>
        [XmlIgnore]
        [ReNaming(DisplayedText = "Data Rate")]
        public string DataRate
        {
            // Example: a stored "54.0" returns "54.0 Mbps". The unit is added without checking the
            // stored text.
            get
            {
                // An empty rate displays as " Mbps". The hidden flag set in the setter keeps it
                // from showing.
                return String.Format("{0} Mbps", dataRate);
            }

            // The data rate follows the same pattern as Bandwidth. The hidden flag is updated
            // first, then the value is stored and a notification raised only if it changed. Both
            // OFDM and non-OFDM passes assign it, so it is hidden again after a non-OFDM result.
            private set
            {
                if (value == string.Empty)
                {
                    DataRate_IsHidden_ = true;
                }
                else
                {
                    DataRate_IsHidden_ = false;
                }

                // Skipping an unchanged value keeps repeated identical auto-identify passes from
                // raising DataRate notifications.
                if (dataRate != value)
                {
                    dataRate = value;
                    OnPropertyChanged(() => DataRate);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to hide the data rate setting
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public bool DataRate_IsHidden_
        {
            // Mirrors the last DataRate assignment and starts true, so the rate stays hidden
            // before the first auto-identify.
            get { return dataRateIsHidden; }
            private set
            {
                // As with the other hidden flags, a notification fires only when the visibility
                // actually flips.
                if (value != dataRateIsHidden)
                {
                    dataRateIsHidden = value;
                    OnPropertyChanged(() => DataRate_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets the guard interval
        /// </summary>
        [ReNaming(DisplayedText = "Guard Interval")]
        [XmlIgnore]
        public string GuardInterval
        {
            get
            {
                // ToTitleCase leaves all-uppercase words untouched, so the text is lowered first.
                // For example, "SHORT" becomes "Short". The casing rules come from the thread
                // culture captured when the object was created.
                return textInfo.ToTitleCase(guardInterval.ToLower());
            }

            // Only n, ac, ax and be OFDM results reach this setter with a value. a, g and p
            // results and every non-OFDM result pass the empty string, which hides the field.
            private set
            {
                if (value == string.Empty)
                {
                    GuardInterval_IsHidden_ = true;
                }
                else
                {
                    GuardInterval_IsHidden_ = false;
                }

                // The raw text, for example "SHORT", is what gets stored and compared. Title
                // casing is applied only when the value is read.
                if (guardInterval != value)
                {
                    guardInterval = value;
                    OnPropertyChanged(() => GuardInterval);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to hide the guard interval setting
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public bool GuardInterval_IsHidden_
        {
            // Mirrors the last GuardInterval assignment. It starts true, so the guard interval
            // stays hidden until an n, ac, ax or be result supplies one.
            get { return guardIntervalIsHidden; }
            private set
            {
                // Only a real change of visibility raises the notification.
                if (value != guardIntervalIsHidden)
                {
                    guardIntervalIsHidden = value;
                    OnPropertyChanged(() => GuardInterval_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets the PPDU format
        /// </summary>
        [ReNaming(DisplayedText = "PPDU Format")]
        [XmlIgnore]
        public string PpduFormat
        {
            // Returned exactly as stored, with no case or spelling change, unlike PpduType and
            // GuardInterval.
            get
            {
                return ppduFormat;
            }

            // Same setter pattern as the other detected fields: the visibility flag first, then a
            // change-checked store and notification.
            private set
            {
                if (value == string.Empty)
                {
                    PpduFormat_IsHidden_ = true;
                }
                else
                {
                    PpduFormat_IsHidden_ = false;
                }

                // An identical format from a later packet leaves the stored value alone and raises
                // nothing.
                if (ppduFormat != value)
                {
                    ppduFormat = value;
                    OnPropertyChanged(() => PpduFormat);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to hide the PPDU format setting
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public bool PpduFormat_IsHidden_
        {
            // Reflects the last PpduFormat assignment and starts true.
            get { return ppduFormatIsHidden; }
            private set
            {
                if (value != ppduFormatIsHidden)
                {
                    ppduFormatIsHidden = value;
                    OnPropertyChanged(() => PpduFormat_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets the PPDU type
        /// </summary>
        [ReNaming(DisplayedText = "PPDU Type")]
        [XmlIgnore]
        public string PpduType
        {
            get
            {
                // The detected string uses an underscore. It is shown to the user as "80+80", and
                // acPpduType still matches the raw underscore form.
                if (ppduType == "VHT80_80")
                {
                    return "VHT80+80";
                }

                return ppduType;
            }

            // The setter stores the raw detected spelling. The rewrite to the "+" form happens
            // only in the getter, so the stored text stays usable for matching.
            private set
            {
                if (value == string.Empty)
                {
                    PpduType_IsHidden_ = true;
                }
                else
                {
                    PpduType_IsHidden_ = false;
                }

                // The comparison uses the raw stored form, so a detected "VHT80_80" is compared as
                // that text, not as the displayed "VHT80+80".
                if (ppduType != value)
                {
                    ppduType = value;
                    OnPropertyChanged(() => PpduType);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to hide the PPDU type setting
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public bool PpduType_IsHidden_
        {
            // Reflects the last PpduType assignment and starts true.
            get { return ppduTypeIsHidden; }
            private set
            {
                if (value != ppduTypeIsHidden)
                {
                    ppduTypeIsHidden = value;
                    OnPropertyChanged(() => PpduType_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets the MCS index
        /// </summary>
        [XmlIgnore]
        [ReNaming(DisplayedText = "MCS Index")]
        public string McsIndex
        {
            // Returned unchanged. nMcsIndex reads this property, while the ac, ax and be MCS
            // getters read the field directly, and both give the same text.
            get
            {
                return mcsIndex;
            }

            // Same setter pattern as the other detected fields. An empty MCS string, as set by the
            // non-OFDM branch, hides the field.
            private set
            {
                if (value == string.Empty)
                {
                    McsIndex_IsHidden_ = true;
                }
                else
                {
                    McsIndex_IsHidden_ = false;
                }

                // A repeated identical MCS string raises no McsIndex notification.
                if (mcsIndex != value)
                {
                    mcsIndex = value;
                    OnPropertyChanged(() => McsIndex);
                }
            }
        }

        /// <summary>
        /// Gets or sets whether to hide the MCS index setting
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public bool McsIndex_IsHidden_
        {
            // Reflects the last McsIndex assignment and starts true.
            get { return mcsIndexIsHidden; }
            private set
            {
                if (value != mcsIndexIsHidden)
                {
                    mcsIndexIsHidden = value;
                    OnPropertyChanged(() => McsIndex_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets information for auto-ID
        /// </summary>
        [ReNaming(DisplayedText = "Auto-ID Information")]
        public WlanOfdmAutoIdInfo autoIdInformation
        {
            // Returns the single object created with the field, so callers see its contents change
            // in place as ReadAutoIdentifySettings updates or clears it.
            get { return wlanOfdmAutoIdInfo; }
        }

        /// <summary>
        /// Gets the 802.11a/g/p/j data rate
        /// </summary>
        [DoNotDisplay]
        public WlanOfdmDataRate ofdmDataRate
        {
            get
            {
                // Mbps54 is the fallback. It is returned for any standard other than 11a/11j (11p
                // included) and for any rate string not listed, such as one formatted without
                // ".0".
                WlanOfdmDataRate dr = WlanOfdmDataRate.FiftyFourMbps;

                // Only a stored WLan_G or WLan_A standard enters the lookup. With the 11p option
                // off, a detected 11p packet has already been stored as WLan_A and is looked up.
                // With the option on, it stays WLan_P and gets the fallback. Example: WLan_A with
                // "6.0" gives SixMbps, while WLan_A with "6" gives FiftyFourMbps.
                if (AutoIdWirelessStandard == WirelessStandard.WLan_G || AutoIdWirelessStandard == WirelessStandard.WLan_A)
                {
                    // This is an exact match on the raw field with no trimming or number parsing,
                    // so the text must have exactly one decimal place to match.
                    switch (dataRate)
                    {
                        case "6.0":
                            dr = WlanOfdmDataRate.SixMbps;
                            break;
                        case "9.0":
                            dr = WlanOfdmDataRate.NineMbps;
                            break;
                        case "12.0":
                            dr = WlanOfdmDataRate.TwelveMbps;
                            break;
                        case "18.0":
                            dr = WlanOfdmDataRate.EighteenMbps;
                            break;
                        case "24.0":
                            dr = WlanOfdmDataRate.TwentyFourMbps;
                            break;
                        case "36.0":
                            dr = WlanOfdmDataRate.ThirtySixMbps;
                            break;
                        case "48.0":
                            dr = WlanOfdmDataRate.FortyEightMbps;
                            break;
                        case "54.0":
                            dr = WlanOfdmDataRate.FiftyFourMbps;
                            break;
                    }
                }

                // This getter has no throw path. Any standard or rate mismatch, including a null
                // or empty rate, quietly yields the fallback.
                return dr;
            }
        }

        /// <summary>
        /// Gets or sets the 802.11n MCS index
        /// </summary>
        [DoNotDisplay]
        public Wlan80211nMcsIndex nMcsIndex
        {
            get
            {
                // Declared without a value. Each switch branch either assigns it or throws, which
                // satisfies definite assignment before the return. The other enum getters below
                // use the same pattern.
                Wlan80211nMcsIndex mi;

                // Each of these standard-specific getters throws unless the detected standard
                // matches. Callers must check CurrentStandard before reading them.
                if (autoIdWirelessStandard == WirelessStandard.WLan_N)
                {
                    switch (McsIndex)
                    {
                        // 802.11n MCS 8 to 31 repeat the modulation and coding of 0 to 7 with more
                        // spatial streams, so the index folds by modulo 8. For example, "19" gives
                        // 19 mod 8 = 3, which is Mcs3. Only "32" has its own value.
                        case "0":
                        case "8":
                        case "16":
                        case "24":
                            mi = Wlan80211nMcsIndex.Mcs0;
                            break;
                        case "1":
                        case "9":
                        case "17":
                        case "25":
                            mi = Wlan80211nMcsIndex.Mcs1;
                            break;
                        case "2":
                        case "10":
                        case "18":
                        case "26":
                            mi = Wlan80211nMcsIndex.Mcs2;
                            break;
                        case "3":
                        case "11":
                        case "19":
                        case "27":
                            mi = Wlan80211nMcsIndex.Mcs3;
                            break;
                        case "4":
                        case "12":
                        case "20":
                        case "28":
                            mi = Wlan80211nMcsIndex.Mcs4;
                            break;
                        case "5":
                        case "13":
                        case "21":
                        case "29":
                            mi = Wlan80211nMcsIndex.Mcs5;
                            break;
                        case "6":
                        case "14":
                        case "22":
                        case "30":
                            mi = Wlan80211nMcsIndex.Mcs6;
                            break;
                        case "7":
                        case "15":
                        case "23":
                        case "31":
                            mi = Wlan80211nMcsIndex.Mcs7;
                            break;
                        case "32":
                            mi = Wlan80211nMcsIndex.Mcs32;
                            break;
                        default:
                            // Any text outside "0" to "32", including an empty MCS string, lands
                            // here and throws InvalidOperationException.
                            throw new InvalidOperationException(string.Format("Invalid MCS index for 80211n: {0}.", ppduFormat));
                    }
                }
                else
                {
                    // Reading this property while a different standard is stored throws, even if
                    // the stored MCS text would otherwise parse.
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211n function: {0}.", autoIdWirelessStandard));
                }

                return mi;
            }
        }

        /// <summary>
        /// Gets or sets the 802.11n guard interval
        /// </summary>
        [DoNotDisplay]
        public Wlan80211nGuardInterval nGuardInterval
        {
            get
            {
                Wlan80211nGuardInterval gi;

                if (autoIdWirelessStandard == WirelessStandard.WLan_N)
                {
                    // ToUpper, which uses the current thread culture, makes the match
                    // case-insensitive, so "Long", "long" and "LONG" all give Long. The numeric
                    // forms used by ax and be throw here.
                    switch (guardInterval.ToUpper())
                    {
                        case "LONG":
                            gi = Wlan80211nGuardInterval.Long;
                            break;
                        case "SHORT":
                            gi = Wlan80211nGuardInterval.Short;
                            break;
                        default:
                            // An empty guard interval, stored for any standard other than n, ac,
                            // ax and be, reaches this default when the stored standard is n.
                            throw new InvalidOperationException(string.Format("Invalid guard interval for 80211n: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211n function: {0}.", autoIdWirelessStandard));
                }

                return gi;
            }
        }

        /// <summary>
        /// Gets or sets the 802.11n PPDU type
        /// </summary>
        [DoNotDisplay]
        public Wlan80211nPpduType nPpduType
        {
            get
            {
                Wlan80211nPpduType pt;

                if (autoIdWirelessStandard == WirelessStandard.WLan_N)
                {
                    // The text is upper-cased before matching, so "m40upper" gives Ppdu40MHzUpper.
                    // There are five accepted forms, and any other type text throws.
                    switch (ppduType.ToUpper())
                    {
                        case "M20":
                            pt = Wlan80211nPpduType.Ppdu20MHz;
                            break;
                        case "M40":
                            pt = Wlan80211nPpduType.Ppdu40MHz;
                            break;
                        case "M40UPPER":
                            pt = Wlan80211nPpduType.Ppdu40MHzUpper;
                            break;
                        case "M40LOWER":
                            pt = Wlan80211nPpduType.Ppdu40MHzLower;
                            break;
                        case "M40DUP":
                            pt = Wlan80211nPpduType.Ppdu40MHzDuplex;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU type for 80211n: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211n function: {0}.", autoIdWirelessStandard));
                }

                return pt;
            }
        }

        /// <summary>
        /// Gets or sets the 802.11n PPDU format
        /// </summary>
        [DoNotDisplay]
        public Wlan80211nPpduFormat nPpduFormat
        {
            get
            {
                Wlan80211nPpduFormat pt;

                if (autoIdWirelessStandard == WirelessStandard.WLan_N)
                {
                    // Two formats are accepted after upper-casing, so "Mixed" gives HtMixed and
                    // "greenfield" gives HtGreenfield. Anything else throws.
                    switch (ppduFormat.ToUpper())
                    {
                        case "MIXED":
                            pt = Wlan80211nPpduFormat.HtMixed;
                            break;
                        case "GREENFIELD":
                            pt = Wlan80211nPpduFormat.HtGreenfield;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU Format for 80211n: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211n function: {0}.", autoIdWirelessStandard));
                }

                return pt;
            }
        }

        /// <summary>
        /// Gets or sets the 802.11ac MCS index
        /// </summary>
        [DoNotDisplay]
        public Wlan80211acMcsIndex acMcsIndex
        {
            get
            {
                Wlan80211acMcsIndex mi;

                if (autoIdWirelessStandard == WirelessStandard.WLan_AC)
                {
                    // Only the single digits "0" to "9" are accepted, so "10" or higher throws for
                    // 802.11ac. There is no upper-casing because the values are digits.
                    switch (mcsIndex)
                    {
                        case "0":
                            mi = Wlan80211acMcsIndex.Mcs0;
                            break;
                        case "1":
                            mi = Wlan80211acMcsIndex.Mcs1;
                            break;
                        case "2":
                            mi = Wlan80211acMcsIndex.Mcs2;
                            break;
                        case "3":
                            mi = Wlan80211acMcsIndex.Mcs3;
                            break;
                        case "4":
                            mi = Wlan80211acMcsIndex.Mcs4;
                            break;
                        case "5":
                            mi = Wlan80211acMcsIndex.Mcs5;
                            break;
                        case "6":
                            mi = Wlan80211acMcsIndex.Mcs6;
                            break;
                        case "7":
                            mi = Wlan80211acMcsIndex.Mcs7;
                            break;
                        case "8":
                            mi = Wlan80211acMcsIndex.Mcs8;
                            break;
                        case "9":
                            mi = Wlan80211acMcsIndex.Mcs9;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid MCS index for 80211ac: {0}.", ppduFormat));
                    }
                }
                else
                {
                    // The standard check comes first, so an 802.11ax packet with MCS "5" still
                    // throws here.
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ac function: {0}.", autoIdWirelessStandard));
                }

                return mi;
            }
        }

        /// <summary>
        /// Gets or sets the 802.11ac guard interval
        /// </summary>
        [DoNotDisplay]
        public Wlan80211acGuardInterval acGuardInterval
        {
            get
            {
                Wlan80211acGuardInterval gi;

                if (autoIdWirelessStandard == WirelessStandard.WLan_AC)
                {
                    // The same LONG and SHORT strings as in the 802.11n getter are accepted, but
                    // they map to the 802.11ac enum.
                    switch (guardInterval.ToUpper())
                    {
                        case "LONG":
                            gi = Wlan80211acGuardInterval.Long;
                            break;
                        case "SHORT":
                            gi = Wlan80211acGuardInterval.Short;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid guard interval for 80211ac: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ac function: {0}.", autoIdWirelessStandard));
                }

                return gi;
            }
        }

        /// <summary>
        /// Gets or sets the 802.11ac PPDU type
        /// </summary>
        [DoNotDisplay]
        public Wlan80211acPpduType acPpduType
        {
            get
            {
                Wlan80211acPpduType pt;

                if (autoIdWirelessStandard == WirelessStandard.WLan_AC)
                {
                    // Upper-casing lets lower-case forms such as "vht80_80" match too. Only the
                    // VHT20, VHT40, VHT80, VHT80_80 and VHT160 spellings are accepted.
                    switch (ppduType.ToUpper())
                    {
                        case "VHT20":
                            pt = Wlan80211acPpduType.Ppdu20MHz;
                            break;
                        case "VHT40":
                            pt = Wlan80211acPpduType.Ppdu40MHz;
                            break;
                        case "VHT80":
                        // A VHT80+80 packet is passed to the driver as Vht80, since the enum has
                        // no separate 80+80 member.
                        case "VHT80_80":
                            pt = Wlan80211acPpduType.Ppdu80MHz;
                            break;
                        case "VHT160":
                            pt = Wlan80211acPpduType.Ppdu160MHz;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU type for 80211ac: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ac function: {0}.", autoIdWirelessStandard));
                }

                return pt;
            }
        }

        /// <summary>
        /// Gets or sets the 802.11ax MCS index
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axMcsIndex axMcsIndex
        {
            get
            {
                Wlan80211axMcsIndex mi;

                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // Accepts "0" to "13". That is four more values than 802.11ac, so "10" to "13"
                    // are valid only here and in the 802.11be getter.
                    switch (mcsIndex)
                    {
                        case "0":
                            mi = Wlan80211axMcsIndex.Mcs0;
                            break;
                        case "1":
                            mi = Wlan80211axMcsIndex.Mcs1;
                            break;
                        case "2":
                            mi = Wlan80211axMcsIndex.Mcs2;
                            break;
                        case "3":
                            mi = Wlan80211axMcsIndex.Mcs3;
                            break;
                        case "4":
                            mi = Wlan80211axMcsIndex.Mcs4;
                            break;
                        case "5":
                            mi = Wlan80211axMcsIndex.Mcs5;
                            break;
                        case "6":
                            mi = Wlan80211axMcsIndex.Mcs6;
                            break;
                        case "7":
                            mi = Wlan80211axMcsIndex.Mcs7;
                            break;
                        case "8":
                            mi = Wlan80211axMcsIndex.Mcs8;
                            break;
                        case "9":
                            mi = Wlan80211axMcsIndex.Mcs9;
                            break;
                        case "10":
                            mi = Wlan80211axMcsIndex.Mcs10;
                            break;
                        case "11":
                            mi = Wlan80211axMcsIndex.Mcs11;
                            break;
                        case "12":
                            mi = Wlan80211axMcsIndex.Mcs12;
                            break;
                        case "13":
                            mi = Wlan80211axMcsIndex.Mcs13;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid MCS index for 80211ax: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", autoIdWirelessStandard));
                }

                return mi;
            }
        }

        /// <summary>
        /// Gets or sets the 802.11ax guard interval
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axGuardInterval axGuardInterval
        {
            get
            {
                Wlan80211axGuardInterval gi;

                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    switch (guardInterval.ToUpper())
                    {
                        // The guard interval strings are numeric, so ToUpper leaves them
                        // unchanged. Only "0.8", "1.6" and "3.2" are accepted.
                        case "0.8":
                            gi = Wlan80211axGuardInterval.Gi08us;
                            break;
                        case "1.6":
                            gi = Wlan80211axGuardInterval.Gi16us;
                            break;
                        case "3.2":
                            gi = Wlan80211axGuardInterval.Gi32us;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid guard interval for 80211ax: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", autoIdWirelessStandard));
                }

                return gi;
            }
        }

        /// <summary>
        /// Gets or sets the 802.11ax PPDU type
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axPpduType axPpduType
        {
            get
            {
                Wlan80211axPpduType pt;

                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // Accepts HE20, HE40, HE80 and HE160 in any letter case. There is no 80+80
                    // form here, so such text throws.
                    switch (ppduType.ToUpper())
                    {
                        case "HE20":
                            pt = Wlan80211axPpduType.Ppdu20MHz;
                            break;
                        case "HE40":
                            pt = Wlan80211axPpduType.Ppdu40MHz;
                            break;
                        case "HE80":
                            pt = Wlan80211axPpduType.Ppdu80MHz;
                            break;
                        case "HE160":
                            pt = Wlan80211axPpduType.Ppdu160MHz;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU type for 80211ax: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", autoIdWirelessStandard));
                }

                return pt;
            }
        }

        /// <summary>
        /// Gets whether PPDU type normal is hidden
        /// </summary>
        [DoNotDisplay]
        public bool axPpduTypeNormalIsHidden
        {
            get
            {
                // This always reports hidden unless the detected standard is 802.11ax.
                if (autoIdWirelessStandard != WirelessStandard.WLan_AX)
                {
                    return true;
                }
                else
                {
                    // For 802.11ax this passes the shared field through, and that field starts
                    // true.
                    return ppduTypeNormalIsHidden;
                }
            }
        }

        /// <summary>
        /// Gets or sets the 802.11ax RU Allocation20
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axRUAllocation20 axRUAllocation20
        {
            get
            {
                Wlan80211axRUAllocation20 rua;

                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // Accepts RU0 to RU8, RU37 to RU40, RU53, RU54 and RU61, in any letter case.
                    // Other numbers, such as "RU9" or "RU41", throw.
                    switch (RUAllocation20.ToUpper())
                    {
                        case "RU0":
                            rua = Wlan80211axRUAllocation20.RUAllocation0;
                            break;
                        case "RU1":
                            rua = Wlan80211axRUAllocation20.RUAllocation1;
                            break;
                        case "RU2":
                            rua = Wlan80211axRUAllocation20.RUAllocation2;
                            break;
                        case "RU3":
                            rua = Wlan80211axRUAllocation20.RUAllocation3;
                            break;
                        case "RU4":
                            rua = Wlan80211axRUAllocation20.RUAllocation4;
                            break;
                        case "RU5":
                            rua = Wlan80211axRUAllocation20.RUAllocation5;
                            break;
                        case "RU6":
                            rua = Wlan80211axRUAllocation20.RUAllocation6;
                            break;
                        case "RU7":
                            rua = Wlan80211axRUAllocation20.RUAllocation7;
                            break;
                        case "RU8":
                            rua = Wlan80211axRUAllocation20.RUAllocation8;
                            break;
                        case "RU37":
                            rua = Wlan80211axRUAllocation20.RUAllocation37;
                            break;
                        case "RU38":
                            rua = Wlan80211axRUAllocation20.RUAllocation38;
                            break;
                        case "RU39":
                            rua = Wlan80211axRUAllocation20.RUAllocation39;
                            break;
                        case "RU40":
                            rua = Wlan80211axRUAllocation20.RUAllocation40;
                            break;
                        case "RU53":
                            rua = Wlan80211axRUAllocation20.RUAllocation53;
                            break;
                        case "RU54":
                            rua = Wlan80211axRUAllocation20.RUAllocation54;
                            break;
                        case "RU61":
                            rua = Wlan80211axRUAllocation20.RUAllocation61;
                            break;
                        default:
                            // Unlike most defaults in this class, this message names the RU text
                            // it could not match.
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211ax: {0}.", RUAllocation20));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", autoIdWirelessStandard));
                }

                return rua;
            }
        }

        /// <summary>
        /// Gets or sets the 802.11ax RU Allocation40
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axRUAllocation40 axRUAllocation40
        {
            get
            {
                Wlan80211axRUAllocation40 rua;

                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // Accepts RU0 to RU17, RU37 to RU44, RU53 to RU56, RU61, RU62 and RU65. For
                    // example, "RU18" and "RU63" throw.
                    switch (RUAllocation40.ToUpper())
                    {
                        case "RU0":
                            rua = Wlan80211axRUAllocation40.RUAllocation0;
                            break;
                        case "RU1":
                            rua = Wlan80211axRUAllocation40.RUAllocation1;
                            break;
                        case "RU2":
                            rua = Wlan80211axRUAllocation40.RUAllocation2;
                            break;
                        case "RU3":
                            rua = Wlan80211axRUAllocation40.RUAllocation3;
                            break;
                        case "RU4":
                            rua = Wlan80211axRUAllocation40.RUAllocation4;
                            break;
                        case "RU5":
                            rua = Wlan80211axRUAllocation40.RUAllocation5;
                            break;
                        case "RU6":
                            rua = Wlan80211axRUAllocation40.RUAllocation6;
                            break;
                        case "RU7":
                            rua = Wlan80211axRUAllocation40.RUAllocation7;
                            break;
                        case "RU8":
                            rua = Wlan80211axRUAllocation40.RUAllocation8;
                            break;
                        case "RU9":
                            rua = Wlan80211axRUAllocation40.RUAllocation9;
                            break;
                        case "RU10":
                            rua = Wlan80211axRUAllocation40.RUAllocation10;
                            break;
                        case "RU11":
                            rua = Wlan80211axRUAllocation40.RUAllocation11;
                            break;
                        case "RU12":
                            rua = Wlan80211axRUAllocation40.RUAllocation12;
                            break;
                        case "RU13":
                            rua = Wlan80211axRUAllocation40.RUAllocation13;
                            break;
                        case "RU14":
                            rua = Wlan80211axRUAllocation40.RUAllocation14;
                            break;
                        case "RU15":
                            rua = Wlan80211axRUAllocation40.RUAllocation15;
                            break;
                        case "RU16":
                            rua = Wlan80211axRUAllocation40.RUAllocation16;
                            break;
                        case "RU17":
                            rua = Wlan80211axRUAllocation40.RUAllocation17;
                            break;
                        case "RU37":
                            rua = Wlan80211axRUAllocation40.RUAllocation37;
                            break;
                        case "RU38":
                            rua = Wlan80211axRUAllocation40.RUAllocation38;
                            break;
                        case "RU39":
                            rua = Wlan80211axRUAllocation40.RUAllocation39;
                            break;
                        case "RU40":
                            rua = Wlan80211axRUAllocation40.RUAllocation40;
                            break;
                        case "RU41":
                            rua = Wlan80211axRUAllocation40.RUAllocation41;
                            break;
                        case "RU42":
                            rua = Wlan80211axRUAllocation40.RUAllocation42;
                            break;
                        case "RU43":
                            rua = Wlan80211axRUAllocation40.RUAllocation43;
                            break;
                        case "RU44":
                            rua = Wlan80211axRUAllocation40.RUAllocation44;
                            break;
                        case "RU53":
                            rua = Wlan80211axRUAllocation40.RUAllocation53;
                            break;
                        case "RU54":
                            rua = Wlan80211axRUAllocation40.RUAllocation54;
                            break;
                        case "RU55":
                            rua = Wlan80211axRUAllocation40.RUAllocation55;
                            break;
                        case "RU56":
                            rua = Wlan80211axRUAllocation40.RUAllocation56;
                            break;
                        case "RU61":
                            rua = Wlan80211axRUAllocation40.RUAllocation61;
                            break;
                        case "RU62":
                            rua = Wlan80211axRUAllocation40.RUAllocation62;
                            break;
                        case "RU65":
                            rua = Wlan80211axRUAllocation40.RUAllocation65;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211ax: {0}.", RUAllocation40));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", autoIdWirelessStandard));
                }

                return rua;
            }
        }

        /// <summary>
        /// Gets or sets the 802.11ax RU Allocation80
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axRUAllocation80 axRUAllocation80
        {
            get
            {
                Wlan80211axRUAllocation80 rua;

                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // The 80 MHz table accepts every name from RU0 to RU67 with no gaps. "RU68"
                    // and above throw.
                    switch (RUAllocation80.ToUpper())
                    {
                        case "RU0":
                            rua = Wlan80211axRUAllocation80.RUAllocation0;
                            break;
                        case "RU1":
                            rua = Wlan80211axRUAllocation80.RUAllocation1;
                            break;
                        case "RU2":
                            rua = Wlan80211axRUAllocation80.RUAllocation2;
                            break;
                        case "RU3":
                            rua = Wlan80211axRUAllocation80.RUAllocation3;
                            break;
                        case "RU4":
                            rua = Wlan80211axRUAllocation80.RUAllocation4;
                            break;
                        case "RU5":
                            rua = Wlan80211axRUAllocation80.RUAllocation5;
                            break;
                        case "RU6":
                            rua = Wlan80211axRUAllocation80.RUAllocation6;
                            break;
                        case "RU7":
                            rua = Wlan80211axRUAllocation80.RUAllocation7;
                            break;
                        case "RU8":
                            rua = Wlan80211axRUAllocation80.RUAllocation8;
                            break;
                        case "RU9":
                            rua = Wlan80211axRUAllocation80.RUAllocation9;
                            break;
                        case "RU10":
                            rua = Wlan80211axRUAllocation80.RUAllocation10;
                            break;
                        case "RU11":
                            rua = Wlan80211axRUAllocation80.RUAllocation11;
                            break;
                        case "RU12":
                            rua = Wlan80211axRUAllocation80.RUAllocation12;
                            break;
                        case "RU13":
                            rua = Wlan80211axRUAllocation80.RUAllocation13;
                            break;
                        case "RU14":
                            rua = Wlan80211axRUAllocation80.RUAllocation14;
                            break;
                        case "RU15":
                            rua = Wlan80211axRUAllocation80.RUAllocation15;
                            break;
                        case "RU16":
                            rua = Wlan80211axRUAllocation80.RUAllocation16;
                            break;
                        case "RU17":
                            rua = Wlan80211axRUAllocation80.RUAllocation17;
                            break;
                        case "RU18":
                            rua = Wlan80211axRUAllocation80.RUAllocation18;
                            break;
                        case "RU19":
                            rua = Wlan80211axRUAllocation80.RUAllocation19;
                            break;
                        case "RU20":
                            rua = Wlan80211axRUAllocation80.RUAllocation20;
                            break;
                        case "RU21":
                            rua = Wlan80211axRUAllocation80.RUAllocation21;
                            break;
                        case "RU22":
                            rua = Wlan80211axRUAllocation80.RUAllocation22;
                            break;
                        case "RU23":
                            rua = Wlan80211axRUAllocation80.RUAllocation23;
                            break;
                        case "RU24":
                            rua = Wlan80211axRUAllocation80.RUAllocation24;
                            break;
                        case "RU25":
                            rua = Wlan80211axRUAllocation80.RUAllocation25;
                            break;
                        case "RU26":
                            rua = Wlan80211axRUAllocation80.RUAllocation26;
                            break;
                        case "RU27":
                            rua = Wlan80211axRUAllocation80.RUAllocation27;
                            break;
                        case "RU28":
                            rua = Wlan80211axRUAllocation80.RUAllocation28;
                            break;
                        case "RU29":
                            rua = Wlan80211axRUAllocation80.RUAllocation29;
                            break;
                        case "RU30":
                            rua = Wlan80211axRUAllocation80.RUAllocation30;
                            break;
                        case "RU31":
                            rua = Wlan80211axRUAllocation80.RUAllocation31;
                            break;
                        case "RU32":
                            rua = Wlan80211axRUAllocation80.RUAllocation32;
                            break;
                        case "RU33":
                            rua = Wlan80211axRUAllocation80.RUAllocation33;
                            break;
                        case "RU34":
                            rua = Wlan80211axRUAllocation80.RUAllocation34;
                            break;
                        case "RU35":
                            rua = Wlan80211axRUAllocation80.RUAllocation35;
                            break;
                        case "RU36":
                            rua = Wlan80211axRUAllocation80.RUAllocation36;
                            break;
                        case "RU37":
                            rua = Wlan80211axRUAllocation80.RUAllocation37;
                            break;
                        case "RU38":
                            rua = Wlan80211axRUAllocation80.RUAllocation38;
                            break;
                        case "RU39":
                            rua = Wlan80211axRUAllocation80.RUAllocation39;
                            break;
                        case "RU40":
                            rua = Wlan80211axRUAllocation80.RUAllocation40;
                            break;
                        case "RU41":
                            rua = Wlan80211axRUAllocation80.RUAllocation41;
                            break;
                        case "RU42":
                            rua = Wlan80211axRUAllocation80.RUAllocation42;
                            break;
                        case "RU43":
                            rua = Wlan80211axRUAllocation80.RUAllocation43;
                            break;
                        case "RU44":
                            rua = Wlan80211axRUAllocation80.RUAllocation44;
                            break;
                        case "RU45":
                            rua = Wlan80211axRUAllocation80.RUAllocation45;
                            break;
                        case "RU46":
                            rua = Wlan80211axRUAllocation80.RUAllocation46;
                            break;
                        case "RU47":
                            rua = Wlan80211axRUAllocation80.RUAllocation47;
                            break;
                        case "RU48":
                            rua = Wlan80211axRUAllocation80.RUAllocation48;
                            break;
                        case "RU49":
                            rua = Wlan80211axRUAllocation80.RUAllocation49;
                            break;
                        case "RU50":
                            rua = Wlan80211axRUAllocation80.RUAllocation50;
                            break;
                        case "RU51":
                            rua = Wlan80211axRUAllocation80.RUAllocation51;
                            break;
                        case "RU52":
                            rua = Wlan80211axRUAllocation80.RUAllocation52;
                            break;
                        case "RU53":
                            rua = Wlan80211axRUAllocation80.RUAllocation53;
                            break;
                        case "RU54":
                            rua = Wlan80211axRUAllocation80.RUAllocation54;
                            break;
                        case "RU55":
                            rua = Wlan80211axRUAllocation80.RUAllocation55;
                            break;
                        case "RU56":
                            rua = Wlan80211axRUAllocation80.RUAllocation56;
                            break;
                        case "RU57":
                            rua = Wlan80211axRUAllocation80.RUAllocation57;
                            break;
                        case "RU58":
                            rua = Wlan80211axRUAllocation80.RUAllocation58;
                            break;
                        case "RU59":
                            rua = Wlan80211axRUAllocation80.RUAllocation59;
                            break;
                        case "RU60":
                            rua = Wlan80211axRUAllocation80.RUAllocation60;
                            break;
                        case "RU61":
                            rua = Wlan80211axRUAllocation80.RUAllocation61;
                            break;
                        case "RU62":
                            rua = Wlan80211axRUAllocation80.RUAllocation62;
                            break;
                        case "RU63":
                            rua = Wlan80211axRUAllocation80.RUAllocation63;
                            break;
                        case "RU64":
                            rua = Wlan80211axRUAllocation80.RUAllocation64;
                            break;
                        case "RU65":
                            rua = Wlan80211axRUAllocation80.RUAllocation65;
                            break;
                        case "RU66":
                            rua = Wlan80211axRUAllocation80.RUAllocation66;
                            break;
                        case "RU67":
                            rua = Wlan80211axRUAllocation80.RUAllocation67;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211ax: {0}.", RUAllocation80));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", autoIdWirelessStandard));
                }

                return rua;
            }
        }

        /// <summary>
        /// Gets or sets the 802.11ax RU Allocation160
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axRUAllocation160 axRUAllocation160
        {
            get
            {
                Wlan80211axRUAllocation160 rua;

                // The 160 MHz table runs from RU0 to RU68 with no gaps, one entry longer than the
                // 80 MHz table. "RU69" throws.
                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // Only the exact RU names listed map to an enum member. Any other string,
                    // including an empty one, throws.
                    switch (RUAllocation160.ToUpper())
                    {
                        case "RU0":
                            rua = Wlan80211axRUAllocation160.RUAllocation0;
                            break;
                        case "RU1":
                            rua = Wlan80211axRUAllocation160.RUAllocation1;
                            break;
                        case "RU2":
                            rua = Wlan80211axRUAllocation160.RUAllocation2;
                            break;
                        case "RU3":
                            rua = Wlan80211axRUAllocation160.RUAllocation3;
                            break;
                        case "RU4":
                            rua = Wlan80211axRUAllocation160.RUAllocation4;
                            break;
                        case "RU5":
                            rua = Wlan80211axRUAllocation160.RUAllocation5;
                            break;
                        case "RU6":
                            rua = Wlan80211axRUAllocation160.RUAllocation6;
                            break;
                        case "RU7":
                            rua = Wlan80211axRUAllocation160.RUAllocation7;
                            break;
                        case "RU8":
                            rua = Wlan80211axRUAllocation160.RUAllocation8;
                            break;
                        case "RU9":
                            rua = Wlan80211axRUAllocation160.RUAllocation9;
                            break;
                        case "RU10":
                            rua = Wlan80211axRUAllocation160.RUAllocation10;
                            break;
                        case "RU11":
                            rua = Wlan80211axRUAllocation160.RUAllocation11;
                            break;
                        case "RU12":
                            rua = Wlan80211axRUAllocation160.RUAllocation12;
                            break;
                        case "RU13":
                            rua = Wlan80211axRUAllocation160.RUAllocation13;
                            break;
                        case "RU14":
                            rua = Wlan80211axRUAllocation160.RUAllocation14;
                            break;
                        case "RU15":
                            rua = Wlan80211axRUAllocation160.RUAllocation15;
                            break;
                        case "RU16":
                            rua = Wlan80211axRUAllocation160.RUAllocation16;
                            break;
                        case "RU17":
                            rua = Wlan80211axRUAllocation160.RUAllocation17;
                            break;
                        case "RU18":
                            rua = Wlan80211axRUAllocation160.RUAllocation18;
                            break;
                        case "RU19":
                            rua = Wlan80211axRUAllocation160.RUAllocation19;
                            break;
                        case "RU20":
                            rua = Wlan80211axRUAllocation160.RUAllocation20;
                            break;
                        case "RU21":
                            rua = Wlan80211axRUAllocation160.RUAllocation21;
                            break;
                        case "RU22":
                            rua = Wlan80211axRUAllocation160.RUAllocation22;
                            break;
                        case "RU23":
                            rua = Wlan80211axRUAllocation160.RUAllocation23;
                            break;
                        case "RU24":
                            rua = Wlan80211axRUAllocation160.RUAllocation24;
                            break;
                        case "RU25":
                            rua = Wlan80211axRUAllocation160.RUAllocation25;
                            break;
                        case "RU26":
                            rua = Wlan80211axRUAllocation160.RUAllocation26;
                            break;
                        case "RU27":
                            rua = Wlan80211axRUAllocation160.RUAllocation27;
                            break;
                        case "RU28":
                            rua = Wlan80211axRUAllocation160.RUAllocation28;
                            break;
                        case "RU29":
                            rua = Wlan80211axRUAllocation160.RUAllocation29;
                            break;
                        case "RU30":
                            rua = Wlan80211axRUAllocation160.RUAllocation30;
                            break;
                        case "RU31":
                            rua = Wlan80211axRUAllocation160.RUAllocation31;
                            break;
                        case "RU32":
                            rua = Wlan80211axRUAllocation160.RUAllocation32;
                            break;
                        case "RU33":
                            rua = Wlan80211axRUAllocation160.RUAllocation33;
                            break;
                        case "RU34":
                            rua = Wlan80211axRUAllocation160.RUAllocation34;
                            break;
                        case "RU35":
                            rua = Wlan80211axRUAllocation160.RUAllocation35;
                            break;
                        case "RU36":
                            rua = Wlan80211axRUAllocation160.RUAllocation36;
                            break;
                        case "RU37":
                            rua = Wlan80211axRUAllocation160.RUAllocation37;
                            break;
                        case "RU38":
                            rua = Wlan80211axRUAllocation160.RUAllocation38;
                            break;
                        case "RU39":
                            rua = Wlan80211axRUAllocation160.RUAllocation39;
                            break;
                        case "RU40":
                            rua = Wlan80211axRUAllocation160.RUAllocation40;
                            break;
                        case "RU41":
                            rua = Wlan80211axRUAllocation160.RUAllocation41;
                            break;
                        case "RU42":
                            rua = Wlan80211axRUAllocation160.RUAllocation42;
                            break;
                        case "RU43":
                            rua = Wlan80211axRUAllocation160.RUAllocation43;
                            break;
                        case "RU44":
                            rua = Wlan80211axRUAllocation160.RUAllocation44;
                            break;
                        case "RU45":
                            rua = Wlan80211axRUAllocation160.RUAllocation45;
                            break;
                        case "RU46":
                            rua = Wlan80211axRUAllocation160.RUAllocation46;
                            break;
                        case "RU47":
                            rua = Wlan80211axRUAllocation160.RUAllocation47;
                            break;
                        case "RU48":
                            rua = Wlan80211axRUAllocation160.RUAllocation48;
                            break;
                        case "RU49":
                            rua = Wlan80211axRUAllocation160.RUAllocation49;
                            break;
                        case "RU50":
                            rua = Wlan80211axRUAllocation160.RUAllocation50;
                            break;
                        case "RU51":
                            rua = Wlan80211axRUAllocation160.RUAllocation51;
                            break;
                        case "RU52":
                            rua = Wlan80211axRUAllocation160.RUAllocation52;
                            break;
                        case "RU53":
                            rua = Wlan80211axRUAllocation160.RUAllocation53;
                            break;
                        case "RU54":
                            rua = Wlan80211axRUAllocation160.RUAllocation54;
                            break;
                        case "RU55":
                            rua = Wlan80211axRUAllocation160.RUAllocation55;
                            break;
                        case "RU56":
                            rua = Wlan80211axRUAllocation160.RUAllocation56;
                            break;
                        case "RU57":
                            rua = Wlan80211axRUAllocation160.RUAllocation57;
                            break;
                        case "RU58":
                            rua = Wlan80211axRUAllocation160.RUAllocation58;
                            break;
                        case "RU59":
                            rua = Wlan80211axRUAllocation160.RUAllocation59;
                            break;
                        case "RU60":
                            rua = Wlan80211axRUAllocation160.RUAllocation60;
                            break;
                        case "RU61":
                            rua = Wlan80211axRUAllocation160.RUAllocation61;
                            break;
                        case "RU62":
                            rua = Wlan80211axRUAllocation160.RUAllocation62;
                            break;
                        case "RU63":
                            rua = Wlan80211axRUAllocation160.RUAllocation63;
                            break;
                        case "RU64":
                            rua = Wlan80211axRUAllocation160.RUAllocation64;
                            break;
                        case "RU65":
                            rua = Wlan80211axRUAllocation160.RUAllocation65;
                            break;
                        case "RU66":
                            rua = Wlan80211axRUAllocation160.RUAllocation66;
                            break;
                        case "RU67":
                            rua = Wlan80211axRUAllocation160.RUAllocation67;
                            break;
                        case "RU68":
                            rua = Wlan80211axRUAllocation160.RUAllocation68;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211ax: {0}.", RUAllocation160));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", autoIdWirelessStandard));
                }

                return rua;
            }
        }

        /// <summary>
        /// Gets or sets the 802.11ax RU AllocationSide
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axRUAllocationSide axRUAllocationSide
        {
            get
            {
                Wlan80211axRUAllocationSide ppt;

                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // LOWER maps to side 0 and UPPER to side 1, in any letter case. Empty text or
                    // any other text throws.
                    switch (RUAllocationSide.ToUpper())
                    {
                        case "LOWER":
                            ppt = Wlan80211axRUAllocationSide.RUAllocationSide0;
                            break;
                        case "UPPER":
                            ppt = Wlan80211axRUAllocationSide.RUAllocationSide1;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU type for 80211ax: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", autoIdWirelessStandard));
                }

                return ppt;
            }
        }

        /// <summary>
        /// Gets or sets the 802.11ax EVM Limits Mode
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axEvmLimitsMode axEvmLimitsMode
        {
            get
            {
                Wlan80211axEvmLimitsMode elm;

                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    // Only two modes are accepted, LESS and LARGER, matched after upper-casing.
                    // The initial empty string throws.
                    switch (evmLimitsMode.ToUpper())
                    {
                        case "LESS":
                            elm = Wlan80211axEvmLimitsMode.Mode_Less;
                            break;
                        case "LARGER":
                            elm = Wlan80211axEvmLimitsMode.Mode_Larger;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU type for 80211ax: {0}.", evmLimitsMode));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", autoIdWirelessStandard));
                }

                return elm;
            }
        }

        /// <summary>
        /// Gets or sets the 802.11ax PPDU format
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axPpduFormat axPpduFormat
        {
            get
            {
                // The format is read from the same raw field that feeds PpduFormat, so the same
                // detected string drives both the display and this parse.
                Wlan80211axPpduFormat pt;

                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    switch (ppduFormat.ToUpper())
                    {
                        // Only SU and TB are accepted for 802.11ax. Any other detected format
                        // makes this getter throw.
                        case "SU":
                            pt = Wlan80211axPpduFormat.PpduTypeSU;
                            break;
                        case "TB":
                            pt = Wlan80211axPpduFormat.PpduTypeTB;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU Format for 80211ax: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", autoIdWirelessStandard));
                }

                return pt;
            }
        }

        /// <summary>
        /// Gets or sets the 802.11ax Ltf Size
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axLtfSize axLtfSize
        {
            get
            {
                Wlan80211axLtfSize ppt;

                if (autoIdWirelessStandard == WirelessStandard.WLan_AX)
                {
                    switch (ltfSize.ToUpper())
                    {
                        // The LTF size must be one of the literal strings "1", "2" or "4".
                        case "1":
                            ppt = Wlan80211axLtfSize.LtfSizeX1;
                            break;
                        case "2":
                            ppt = Wlan80211axLtfSize.LtfSizeX2;
                            break;
                        case "4":
                            ppt = Wlan80211axLtfSize.LtfSizeX4;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid LTF Size for 80211ax: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211ax function: {0}.", autoIdWirelessStandard));
                }

                return ppt;
            }
        }

        /// <summary>
        /// Gets or sets the 802.11be MCS index
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beMcsIndex beMcsIndex
        {
            get
            {
                Wlan80211beMcsIndex mi;

                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // Same "0" to "13" range as 802.11ax, but allowed only while WLan_BE is the
                    // stored standard.
                    switch (mcsIndex)
                    {
                        case "0":
                            mi = Wlan80211beMcsIndex.Mcs0;
                            break;
                        case "1":
                            mi = Wlan80211beMcsIndex.Mcs1;
                            break;
                        case "2":
                            mi = Wlan80211beMcsIndex.Mcs2;
                            break;
                        case "3":
                            mi = Wlan80211beMcsIndex.Mcs3;
                            break;
                        case "4":
                            mi = Wlan80211beMcsIndex.Mcs4;
                            break;
                        case "5":
                            mi = Wlan80211beMcsIndex.Mcs5;
                            break;
                        case "6":
                            mi = Wlan80211beMcsIndex.Mcs6;
                            break;
                        case "7":
                            mi = Wlan80211beMcsIndex.Mcs7;
                            break;
                        case "8":
                            mi = Wlan80211beMcsIndex.Mcs8;
                            break;
                        case "9":
                            mi = Wlan80211beMcsIndex.Mcs9;
                            break;
                        case "10":
                            mi = Wlan80211beMcsIndex.Mcs10;
                            break;
                        case "11":
                            mi = Wlan80211beMcsIndex.Mcs11;
                            break;
                        case "12":
                            mi = Wlan80211beMcsIndex.Mcs12;
                            break;
                        case "13":
                            mi = Wlan80211beMcsIndex.Mcs13;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid MCS index for 80211be: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", autoIdWirelessStandard));
                }

                return mi;
            }
        }

        /// <summary>
        /// Gets or sets the 802.11be guard interval
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beGuardInterval beGuardInterval
        {
            get
            {
                Wlan80211beGuardInterval gi;

                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // Same numeric strings as the 802.11ax getter. The n and ac forms "LONG" or
                    // "SHORT" throw here.
                    switch (guardInterval.ToUpper())
                    {
                        case "0.8":
                            gi = Wlan80211beGuardInterval.Gi08us;
                            break;
                        case "1.6":
                            gi = Wlan80211beGuardInterval.Gi16us;
                            break;
                        case "3.2":
                            gi = Wlan80211beGuardInterval.Gi32us;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid guard interval for 80211be: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", autoIdWirelessStandard));
                }

                return gi;
            }
        }

        /// <summary>
        /// Gets or sets the 802.11be PPDU type
        /// </summary>
        [DoNotDisplay]
        public Wlan80211bePpduType bePpduType
        {
            get
            {
                Wlan80211bePpduType pt;

                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // Matches the same HE-prefixed names as the 802.11ax getter, mapped into the
                    // 802.11be enum. Any other prefix or width throws.
                    switch (ppduType.ToUpper())
                    {
                        case "HE20":
                            pt = Wlan80211bePpduType.Ppdu20MHz;
                            break;
                        case "HE40":
                            pt = Wlan80211bePpduType.Ppdu40MHz;
                            break;
                        case "HE80":
                            pt = Wlan80211bePpduType.Ppdu80MHz;
                            break;
                        case "HE160":
                            pt = Wlan80211bePpduType.Ppdu160MHz;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU type for 80211be: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", autoIdWirelessStandard));
                }

                return pt;
            }
        }

        /// <summary>
        /// Gets whether PPDU type normal is hidden
        /// </summary>
        [DoNotDisplay]
        public bool bePpduTypeNormalIsHidden
        {
            get
            {
                // This always reports hidden unless the detected standard is 802.11be.
                if (autoIdWirelessStandard != WirelessStandard.WLan_BE)
                {
                    return true;
                }
                else
                {
                    // For 802.11be this returns the same shared field that the 802.11ax variant
                    // uses.
                    return ppduTypeNormalIsHidden;
                }
            }
        }

        /// <summary>
        /// Gets or sets the 802.11be RU Allocation20
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beRUAllocation20 beRUAllocation20
        {
            get
            {
                Wlan80211beRUAllocation20 rua;

                // For a stored WLan_BE standard, RU1 to RU9 are the accepted 20 MHz names, in any
                // letter case.
                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    switch (RUAllocation20.ToUpper())
                    {
                        // The 802.11be tables start at RU1, while the 802.11ax tables start at
                        // RU0. A value of "RU0" throws here.
                        case "RU1":
                            rua = Wlan80211beRUAllocation20.RUAllocation1;
                            break;
                        case "RU2":
                            rua = Wlan80211beRUAllocation20.RUAllocation2;
                            break;
                        case "RU3":
                            rua = Wlan80211beRUAllocation20.RUAllocation3;
                            break;
                        case "RU4":
                            rua = Wlan80211beRUAllocation20.RUAllocation4;
                            break;
                        case "RU5":
                            rua = Wlan80211beRUAllocation20.RUAllocation5;
                            break;
                        case "RU6":
                            rua = Wlan80211beRUAllocation20.RUAllocation6;
                            break;
                        case "RU7":
                            rua = Wlan80211beRUAllocation20.RUAllocation7;
                            break;
                        case "RU8":
                            rua = Wlan80211beRUAllocation20.RUAllocation8;
                            break;
                        case "RU9":
                            rua = Wlan80211beRUAllocation20.RUAllocation9;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211be: {0}.", RUAllocation20));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", autoIdWirelessStandard));
                }

                return rua;
            }
        }

        /// <summary>
        /// Gets or sets the 802.11be RU Allocation40
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beRUAllocation40 beRUAllocation40
        {
            get
            {
                Wlan80211beRUAllocation40 rua;

                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // Accepts RU1 to RU18. "RU0" and "RU19" both throw.
                    switch (RUAllocation40.ToUpper())
                    {
                        case "RU1":
                            rua = Wlan80211beRUAllocation40.RUAllocation1;
                            break;
                        case "RU2":
                            rua = Wlan80211beRUAllocation40.RUAllocation2;
                            break;
                        case "RU3":
                            rua = Wlan80211beRUAllocation40.RUAllocation3;
                            break;
                        case "RU4":
                            rua = Wlan80211beRUAllocation40.RUAllocation4;
                            break;
                        case "RU5":
                            rua = Wlan80211beRUAllocation40.RUAllocation5;
                            break;
                        case "RU6":
                            rua = Wlan80211beRUAllocation40.RUAllocation6;
                            break;
                        case "RU7":
                            rua = Wlan80211beRUAllocation40.RUAllocation7;
                            break;
                        case "RU8":
                            rua = Wlan80211beRUAllocation40.RUAllocation8;
                            break;
                        case "RU9":
                            rua = Wlan80211beRUAllocation40.RUAllocation9;
                            break;
                        case "RU10":
                            rua = Wlan80211beRUAllocation40.RUAllocation10;
                            break;
                        case "RU11":
                            rua = Wlan80211beRUAllocation40.RUAllocation11;
                            break;
                        case "RU12":
                            rua = Wlan80211beRUAllocation40.RUAllocation12;
                            break;
                        case "RU13":
                            rua = Wlan80211beRUAllocation40.RUAllocation13;
                            break;
                        case "RU14":
                            rua = Wlan80211beRUAllocation40.RUAllocation14;
                            break;
                        case "RU15":
                            rua = Wlan80211beRUAllocation40.RUAllocation15;
                            break;
                        case "RU16":
                            rua = Wlan80211beRUAllocation40.RUAllocation16;
                            break;
                        case "RU17":
                            rua = Wlan80211beRUAllocation40.RUAllocation17;
                            break;
                        case "RU18":
                            rua = Wlan80211beRUAllocation40.RUAllocation18;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211be: {0}.", RUAllocation40));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", autoIdWirelessStandard));
                }

                return rua;
            }
        }

        /// <summary>
        /// Gets or sets the 802.11be RU Allocation80
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beRUAllocation80 beRUAllocation80
        {
            get
            {
                Wlan80211beRUAllocation80 rua;

                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // Accepts RU1 to RU37 with no gaps. Anything else, such as "RU38", throws.
                    switch (RUAllocation80.ToUpper())
                    {
                        case "RU1":
                            rua = Wlan80211beRUAllocation80.RUAllocation1;
                            break;
                        case "RU2":
                            rua = Wlan80211beRUAllocation80.RUAllocation2;
                            break;
                        case "RU3":
                            rua = Wlan80211beRUAllocation80.RUAllocation3;
                            break;
                        case "RU4":
                            rua = Wlan80211beRUAllocation80.RUAllocation4;
                            break;
                        case "RU5":
                            rua = Wlan80211beRUAllocation80.RUAllocation5;
                            break;
                        case "RU6":
                            rua = Wlan80211beRUAllocation80.RUAllocation6;
                            break;
                        case "RU7":
                            rua = Wlan80211beRUAllocation80.RUAllocation7;
                            break;
                        case "RU8":
                            rua = Wlan80211beRUAllocation80.RUAllocation8;
                            break;
                        case "RU9":
                            rua = Wlan80211beRUAllocation80.RUAllocation9;
                            break;
                        case "RU10":
                            rua = Wlan80211beRUAllocation80.RUAllocation10;
                            break;
                        case "RU11":
                            rua = Wlan80211beRUAllocation80.RUAllocation11;
                            break;
                        case "RU12":
                            rua = Wlan80211beRUAllocation80.RUAllocation12;
                            break;
                        case "RU13":
                            rua = Wlan80211beRUAllocation80.RUAllocation13;
                            break;
                        case "RU14":
                            rua = Wlan80211beRUAllocation80.RUAllocation14;
                            break;
                        case "RU15":
                            rua = Wlan80211beRUAllocation80.RUAllocation15;
                            break;
                        case "RU16":
                            rua = Wlan80211beRUAllocation80.RUAllocation16;
                            break;
                        case "RU17":
                            rua = Wlan80211beRUAllocation80.RUAllocation17;
                            break;
                        case "RU18":
                            rua = Wlan80211beRUAllocation80.RUAllocation18;
                            break;
                        case "RU19":
                            rua = Wlan80211beRUAllocation80.RUAllocation19;
                            break;
                        case "RU20":
                            rua = Wlan80211beRUAllocation80.RUAllocation20;
                            break;
                        case "RU21":
                            rua = Wlan80211beRUAllocation80.RUAllocation21;
                            break;
                        case "RU22":
                            rua = Wlan80211beRUAllocation80.RUAllocation22;
                            break;
                        case "RU23":
                            rua = Wlan80211beRUAllocation80.RUAllocation23;
                            break;
                        case "RU24":
                            rua = Wlan80211beRUAllocation80.RUAllocation24;
                            break;
                        case "RU25":
                            rua = Wlan80211beRUAllocation80.RUAllocation25;
                            break;
                        case "RU26":
                            rua = Wlan80211beRUAllocation80.RUAllocation26;
                            break;
                        case "RU27":
                            rua = Wlan80211beRUAllocation80.RUAllocation27;
                            break;
                        case "RU28":
                            rua = Wlan80211beRUAllocation80.RUAllocation28;
                            break;
                        case "RU29":
                            rua = Wlan80211beRUAllocation80.RUAllocation29;
                            break;
                        case "RU30":
                            rua = Wlan80211beRUAllocation80.RUAllocation30;
                            break;
                        case "RU31":
                            rua = Wlan80211beRUAllocation80.RUAllocation31;
                            break;
                        case "RU32":
                            rua = Wlan80211beRUAllocation80.RUAllocation32;
                            break;
                        case "RU33":
                            rua = Wlan80211beRUAllocation80.RUAllocation33;
                            break;
                        case "RU34":
                            rua = Wlan80211beRUAllocation80.RUAllocation34;
                            break;
                        case "RU35":
                            rua = Wlan80211beRUAllocation80.RUAllocation35;
                            break;
                        case "RU36":
                            rua = Wlan80211beRUAllocation80.RUAllocation36;
                            break;
                        case "RU37":
                            rua = Wlan80211beRUAllocation80.RUAllocation37;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211be: {0}.", RUAllocation80));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", autoIdWirelessStandard));
                }

                return rua;
            }
        }

        /// <summary>
        /// Gets or sets the 802.11be RU Allocation160
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beRUAllocation160 beRUAllocation160
        {
            get
            {
                Wlan80211beRUAllocation160 rua;

                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // Accepts RU1 to RU74 except RU19 and RU56. Those two have no case and throw
                    // like any unlisted name.
                    switch (RUAllocation160.ToUpper())
                    {
                        case "RU1":
                            rua = Wlan80211beRUAllocation160.RUAllocation1;
                            break;
                        case "RU2":
                            rua = Wlan80211beRUAllocation160.RUAllocation2;
                            break;
                        case "RU3":
                            rua = Wlan80211beRUAllocation160.RUAllocation3;
                            break;
                        case "RU4":
                            rua = Wlan80211beRUAllocation160.RUAllocation4;
                            break;
                        case "RU5":
                            rua = Wlan80211beRUAllocation160.RUAllocation5;
                            break;
                        case "RU6":
                            rua = Wlan80211beRUAllocation160.RUAllocation6;
                            break;
                        case "RU7":
                            rua = Wlan80211beRUAllocation160.RUAllocation7;
                            break;
                        case "RU8":
                            rua = Wlan80211beRUAllocation160.RUAllocation8;
                            break;
                        case "RU9":
                            rua = Wlan80211beRUAllocation160.RUAllocation9;
                            break;
                        case "RU10":
                            rua = Wlan80211beRUAllocation160.RUAllocation10;
                            break;
                        case "RU11":
                            rua = Wlan80211beRUAllocation160.RUAllocation11;
                            break;
                        case "RU12":
                            rua = Wlan80211beRUAllocation160.RUAllocation12;
                            break;
                        case "RU13":
                            rua = Wlan80211beRUAllocation160.RUAllocation13;
                            break;
                        case "RU14":
                            rua = Wlan80211beRUAllocation160.RUAllocation14;
                            break;
                        case "RU15":
                            rua = Wlan80211beRUAllocation160.RUAllocation15;
                            break;
                        case "RU16":
                            rua = Wlan80211beRUAllocation160.RUAllocation16;
                            break;
                        case "RU17":
                            rua = Wlan80211beRUAllocation160.RUAllocation17;
                            break;
                        case "RU18":
                            rua = Wlan80211beRUAllocation160.RUAllocation18;
                            break;
                        case "RU20":
                            rua = Wlan80211beRUAllocation160.RUAllocation20;
                            break;
                        case "RU21":
                            rua = Wlan80211beRUAllocation160.RUAllocation21;
                            break;
                        case "RU22":
                            rua = Wlan80211beRUAllocation160.RUAllocation22;
                            break;
                        case "RU23":
                            rua = Wlan80211beRUAllocation160.RUAllocation23;
                            break;
                        case "RU24":
                            rua = Wlan80211beRUAllocation160.RUAllocation24;
                            break;
                        case "RU25":
                            rua = Wlan80211beRUAllocation160.RUAllocation25;
                            break;
                        case "RU26":
                            rua = Wlan80211beRUAllocation160.RUAllocation26;
                            break;
                        case "RU27":
                            rua = Wlan80211beRUAllocation160.RUAllocation27;
                            break;
                        case "RU28":
                            rua = Wlan80211beRUAllocation160.RUAllocation28;
                            break;
                        case "RU29":
                            rua = Wlan80211beRUAllocation160.RUAllocation29;
                            break;
                        case "RU30":
                            rua = Wlan80211beRUAllocation160.RUAllocation30;
                            break;
                        case "RU31":
                            rua = Wlan80211beRUAllocation160.RUAllocation31;
                            break;
                        case "RU32":
                            rua = Wlan80211beRUAllocation160.RUAllocation32;
                            break;
                        case "RU33":
                            rua = Wlan80211beRUAllocation160.RUAllocation33;
                            break;
                        case "RU34":
                            rua = Wlan80211beRUAllocation160.RUAllocation34;
                            break;
                        case "RU35":
                            rua = Wlan80211beRUAllocation160.RUAllocation35;
                            break;
                        case "RU36":
                            rua = Wlan80211beRUAllocation160.RUAllocation36;
                            break;
                        case "RU37":
                            rua = Wlan80211beRUAllocation160.RUAllocation37;
                            break;
                        case "RU38":
                            rua = Wlan80211beRUAllocation160.RUAllocation38;
                            break;
                        case "RU39":
                            rua = Wlan80211beRUAllocation160.RUAllocation39;
                            break;
                        case "RU40":
                            rua = Wlan80211beRUAllocation160.RUAllocation40;
                            break;
                        case "RU41":
                            rua = Wlan80211beRUAllocation160.RUAllocation41;
                            break;
                        case "RU42":
                            rua = Wlan80211beRUAllocation160.RUAllocation42;
                            break;
                        case "RU43":
                            rua = Wlan80211beRUAllocation160.RUAllocation43;
                            break;
                        case "RU44":
                            rua = Wlan80211beRUAllocation160.RUAllocation44;
                            break;
                        case "RU45":
                            rua = Wlan80211beRUAllocation160.RUAllocation45;
                            break;
                        case "RU46":
                            rua = Wlan80211beRUAllocation160.RUAllocation46;
                            break;
                        case "RU47":
                            rua = Wlan80211beRUAllocation160.RUAllocation47;
                            break;
                        case "RU48":
                            rua = Wlan80211beRUAllocation160.RUAllocation48;
                            break;
                        case "RU49":
                            rua = Wlan80211beRUAllocation160.RUAllocation49;
                            break;
                        case "RU50":
                            rua = Wlan80211beRUAllocation160.RUAllocation50;
                            break;
                        case "RU51":
                            rua = Wlan80211beRUAllocation160.RUAllocation51;
                            break;
                        case "RU52":
                            rua = Wlan80211beRUAllocation160.RUAllocation52;
                            break;
                        case "RU53":
                            rua = Wlan80211beRUAllocation160.RUAllocation53;
                            break;
                        case "RU54":
                            rua = Wlan80211beRUAllocation160.RUAllocation54;
                            break;
                        case "RU55":
                            rua = Wlan80211beRUAllocation160.RUAllocation55;
                            break;
                        case "RU57":
                            rua = Wlan80211beRUAllocation160.RUAllocation57;
                            break;
                        case "RU58":
                            rua = Wlan80211beRUAllocation160.RUAllocation58;
                            break;
                        case "RU59":
                            rua = Wlan80211beRUAllocation160.RUAllocation59;
                            break;
                        case "RU60":
                            rua = Wlan80211beRUAllocation160.RUAllocation60;
                            break;
                        case "RU61":
                            rua = Wlan80211beRUAllocation160.RUAllocation61;
                            break;
                        case "RU62":
                            rua = Wlan80211beRUAllocation160.RUAllocation62;
                            break;
                        case "RU63":
                            rua = Wlan80211beRUAllocation160.RUAllocation63;
                            break;
                        case "RU64":
                            rua = Wlan80211beRUAllocation160.RUAllocation64;
                            break;
                        case "RU65":
                            rua = Wlan80211beRUAllocation160.RUAllocation65;
                            break;
                        case "RU66":
                            rua = Wlan80211beRUAllocation160.RUAllocation66;
                            break;
                        case "RU67":
                            rua = Wlan80211beRUAllocation160.RUAllocation67;
                            break;
                        case "RU68":
                            rua = Wlan80211beRUAllocation160.RUAllocation68;
                            break;
                        case "RU69":
                            rua = Wlan80211beRUAllocation160.RUAllocation69;
                            break;
                        case "RU70":
                            rua = Wlan80211beRUAllocation160.RUAllocation70;
                            break;
                        case "RU71":
                            rua = Wlan80211beRUAllocation160.RUAllocation71;
                            break;
                        case "RU72":
                            rua = Wlan80211beRUAllocation160.RUAllocation72;
                            break;
                        case "RU73":
                            rua = Wlan80211beRUAllocation160.RUAllocation73;
                            break;
                        case "RU74":
                            rua = Wlan80211beRUAllocation160.RUAllocation74;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid RU Allocation for 80211be: {0}.", RUAllocation160));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", autoIdWirelessStandard));
                }

                return rua;
            }
        }

        /// <summary>
        /// Gets or sets the 802.11be RU AllocationSide
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beRUAllocationSide beRUAllocationSide
        {
            get
            {
                Wlan80211beRUAllocationSide ppt;

                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // Same LOWER and UPPER mapping as the 802.11ax side getter, but into the
                    // 802.11be enum.
                    switch (RUAllocationSide.ToUpper())
                    {
                        case "LOWER":
                            ppt = Wlan80211beRUAllocationSide.RUAllocationSide0;
                            break;
                        case "UPPER":
                            ppt = Wlan80211beRUAllocationSide.RUAllocationSide1;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU type for 80211be: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", autoIdWirelessStandard));
                }

                return ppt;
            }
        }

        /// <summary>
        /// Gets or sets the 802.11be EVM Limits Mode
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beEvmLimitsMode beEvmLimitsMode
        {
            get
            {
                Wlan80211beEvmLimitsMode elm;

                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // Same LESS and LARGER rule as 802.11ax. The initial empty string throws.
                    switch (evmLimitsMode.ToUpper())
                    {
                        case "LESS":
                            elm = Wlan80211beEvmLimitsMode.Mode_Less;
                            break;
                        case "LARGER":
                            elm = Wlan80211beEvmLimitsMode.Mode_Larger;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU type for 80211be: {0}.", evmLimitsMode));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", autoIdWirelessStandard));
                }

                return elm;
            }
        }

        /// <summary>
        /// Gets or sets the 802.11be PPDU format
        /// </summary>
        [DoNotDisplay]
        public Wlan80211bePpduFormat bePpduFormat
        {
            get
            {
                Wlan80211bePpduFormat pt;

                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // Only TB and MU(NON-OFDMA) are accepted. Unlike 802.11ax, "SU" throws here.
                    // The match is on the upper-cased text, including the parentheses and hyphen.
                    switch (ppduFormat.ToUpper())
                    {
                        case "TB":
                            pt = Wlan80211bePpduFormat.PpduTypeTB;
                            break;
                        // The detected "MU(NON-OFDMA)" format is sent to the driver as Su.
                        case "MU(NON-OFDMA)":
                            pt = Wlan80211bePpduFormat.PpduTypeMUNONOFDMA;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid PPDU Format for 80211be: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", autoIdWirelessStandard));
                }

                return pt;
            }
        }

        /// <summary>
        /// Gets or sets the 802.11be Ltf Size
        /// </summary>
        [DoNotDisplay]
        public Wlan80211beLtfSize beLtfSize
        {
            get
            {
                Wlan80211beLtfSize ppt;

                if (autoIdWirelessStandard == WirelessStandard.WLan_BE)
                {
                    // Same "1", "2" or "4" rule as the 802.11ax LTF getter.
                    switch (ltfSize.ToUpper())
                    {
                        case "1":
                            ppt = Wlan80211beLtfSize.LtfSizeX1;
                            break;
                        case "2":
                            ppt = Wlan80211beLtfSize.LtfSizeX2;
                            break;
                        case "4":
                            ppt = Wlan80211beLtfSize.LtfSizeX4;
                            break;
                        default:
                            throw new InvalidOperationException(string.Format("Invalid LTF Size for 80211be: {0}.", ppduFormat));
                    }
                }
                else
                {
                    throw new InvalidOperationException(string.Format("Unexpected wireless standard for 80211be function: {0}.", autoIdWirelessStandard));
                }

                return ppt;
            }
        }

        /// <summary>
        /// Gets the current standard selected for the segment
        /// </summary>
        [DoNotDisplay]
        public override WirelessStandard CurrentStandard
        {
            get
            {
                // The segment has no user-chosen standard. It always reports whatever
                // auto-identify last detected.
                return AutoIdWirelessStandard;
            }
        }

        /// <summary>
        /// Gets or sets the gets the error state for the segment
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay()]
        public override string Error
        {
            get
            {
                // Starts as the empty string, so with no base error the property returns an empty
                // string rather than null.
                string returnError = string.Empty;

                // The base getter is read once into a local and reused for both the test and the
                // formatting. Example: a base error "Port busy" comes back as "Port busy\r\n".
                string baseError = base.Error;

                if (!string.IsNullOrEmpty(baseError))
                {
                    // The base error is passed on with a trailing line break. An empty base error
                    // yields an empty string.
                    returnError += string.Format("{0}\r\n", baseError);
                }

                return returnError;
            }
        }

        #endregion Properties

        #region Functions

        /// <summary>
        /// Adds the TrueMimoMasterSegment
        /// </summary>
        /// <param name="slaveNumber">Instance identifier of the slave</param>
        /// <param name="trueMimoMasterSegment">TrueMimoMaster Segment</param>
        public void AddMimoMaster(int slaveNumber, WlanTrueMimoMasterSegment trueMimoMasterSegment)
        {
            // This stores the link to the master segment and this segment's slave number. Both
            // stay unset until this is called.
            this.slaveNumber = slaveNumber;
            // No null or range check is made. Passing null clears the link, and a second call
            // overwrites both values.
            this.trueMimoMasterSegment = trueMimoMasterSegment;
        }

        /// <summary>
        /// Reads the segment settings from the driver
        /// </summary>
        public override void ReadSettings()
        {
            // Only forwards to the base class. The detected packet settings are filled in by
            // ReadAutoIdentifySettings, not here.
            base.ReadSettings();
        }

        /// <summary>
        /// Reads the auto-identify settings from the driver
        /// </summary>
        /// <param name="segmentIndex">Index of the segment</param>
        /// <param name="packetIndex">Index of the packet</param>
        public override void ReadAutoIdentifySettings(int segmentIndex, int packetIndex)
        {
            // Set to null first. Both fetch branches below assign it before the switch reads it.
            AutoIdInformation autoIdInfo = null;

            // Packet index 0 selects the segment-level information. Any other index asks for that
            // single packet's information within the segment.
            if (packetIndex == 0)
            {
                // The segment-level query takes only the segment index.
                autoIdInfo = Mt8870xSrw.Fetch.SRWireless.Segment.Information(segmentIndex);
            }
            else
            {
                // The packet-level query takes both indexes, so it describes one packet inside the
                // chosen segment.
                autoIdInfo = Mt8870xSrw.Fetch.SRWireless.Packet.Information(segmentIndex, packetIndex);
            }

            // Seven standards share one branch that copies the detected OFDM details. Every other
            // standard goes to the default branch, which empties those fields.
            switch (autoIdInfo.AutoIdStandard)
            {
                case WirelessStandard.WLan_A:
                case WirelessStandard.WLan_G:
                case WirelessStandard.WLan_N:
                case WirelessStandard.WLan_AC:
                case WirelessStandard.WLan_AX:
                case WirelessStandard.WLan_BE:
                // WLan_P is listed here so its result goes through the OFDM branch, where it may
                // be stored as WLan_A.
                case WirelessStandard.WLan_P:

                    // The as cast yields null when the returned object is not
                    // AutoIdInformationOfdm. The member reads below would then throw
                    // NullReferenceException.
                    AutoIdInformationOfdm autoIdInformationOfdm = autoIdInfo as AutoIdInformationOfdm;

                    // An 802.11p result is shown as 802.11a unless the 11p TX measurement option
                    // is on. Every later branch therefore sees Wlan80211a, never Wlan80211p, when
                    // the option is off.
                    if (autoIdInfo.AutoIdStandard == WirelessStandard.WLan_P && !Mt8870xOptions.Wlan80211pTxMeasurementsOptionOn)
                    {
                        // Report Wlan80211p waveforms as 11a if the user hasn't unlocked the 11p TX measurements feature; user can still create waveforms using template
                        AutoIdWirelessStandard = WirelessStandard.WLan_A;
                    }
                    else
                    {
                        // The standard comes from the cast object, which is the same instance as
                        // autoIdInfo, so it equals autoIdInfo.AutoIdStandard.
                        AutoIdWirelessStandard = autoIdInformationOfdm.AutoIdStandard;
                    }

                    // The data rate, MCS, PPDU type, PPDU format and bandwidth setters each also
                    // set the matching hidden flag, based on whether the detected string is empty.
                    DataRate = autoIdInformationOfdm.DataRate;
                    // These go through the property setters, so each raises its value notification
                    // only when the text differs from the last pass. Each also updates its hidden
                    // flag, which notifies only when it flips.
                    McsIndex = autoIdInformationOfdm.McsIndex;
                    PpduType = autoIdInformationOfdm.PpduType;
                    PpduFormat = autoIdInformationOfdm.PpduFormat;
                    Bandwidth = autoIdInformationOfdm.Bandwidth;

                    // The displayed guard interval is blanked for a/j/p. The raw value goes only
                    // into the auto-ID info object. For n/ac/ax/be it is the other way round, so the
                    // two never show a value at the same time.
                    if (AutoIdWirelessStandard == WirelessStandard.WLan_A || AutoIdWirelessStandard == WirelessStandard.WLan_G || AutoIdWirelessStandard == WirelessStandard.WLan_P)
                    {
                        // This covers a stored WLan_A, WLan_G or WLan_P. WLan_P arrives only when
                        // the 11p option is on, because otherwise it was already stored as WLan_A.
                        GuardInterval = string.Empty;
                        // For a, g and p the info object receives the detected guard interval,
                        // while the GuardInterval property stays empty and hidden.
                        wlanOfdmAutoIdInfo.UpdateGuardInterval(autoIdInformationOfdm.GuardInterval);
                    }
                    else
                    {
                        // For n, ac, ax and be the property carries the guard interval, so the
                        // standard-specific guard interval getters can parse it.
                        GuardInterval = autoIdInformationOfdm.GuardInterval;
                        // The info object's guard interval is emptied for these standards, so the
                        // value appears only through GuardInterval.
                        wlanOfdmAutoIdInfo.UpdateGuardInterval(string.Empty);
                    }

                    // Update must run before GetModulationScheme below, because that method reads
                    // ModulationType from this same info object. Swapping the two would set the
                    // modulation scheme from the previous packet.
                    wlanOfdmAutoIdInfo.AutoIdWirelessStandard(AutoIdWirelessStandard);
                    // The standard is handed to the info object first, then Update copies the OFDM
                    // details from the driver result, including the ModulationType that
                    // GetModulationScheme reads next.
                    wlanOfdmAutoIdInfo.Update(autoIdInformationOfdm);

                    // Update modulation scheme for compatibility with both visible and hidden controls
                    ModulationScheme = GetModulationScheme();

                    // Falling out of the switch here ends the OFDM pass with every detected field,
                    // the info object and the modulation scheme refreshed.
                    break;

                // Any non-OFDM standard clears the OFDM fields, which hides their controls through
                // the setters. Bandwidth is not reset here and keeps whatever value it last had.
                default:
                    // The non-OFDM standard is stored as is. This makes every standard-specific
                    // getter above throw, ofdmDataRate return its fallback, and both normal-hidden
                    // getters return true.
                    AutoIdWirelessStandard = autoIdInfo.AutoIdStandard;
                    DataRate = string.Empty;
                    McsIndex = string.Empty;
                    PpduType = string.Empty;
                    PpduFormat = string.Empty;
                    GuardInterval = string.Empty;
                    // The guard interval inside the info object is emptied before Clear.
                    // ModulationScheme is not recomputed here, so it keeps the value from the last
                    // OFDM packet.
                    wlanOfdmAutoIdInfo.UpdateGuardInterval(string.Empty);
                    wlanOfdmAutoIdInfo.Clear();
                    break;
            }
        }

        /// <summary>
        /// Applies segment settings to the driver
        /// </summary>
        /// <param name="forceUpdate">Force the update regardless of the apply flags</param>
        public override void ApplySettings(bool forceUpdate)
        {
            // Only forwards to the base class, passing forceUpdate through unchanged. This class
            // adds no apply steps of its own.
            base.ApplySettings(forceUpdate);
        }

        /// <summary>
        /// Prepares the settings to be applied to the driver
        /// </summary>
        public void SetSettingsToApply()
        {
            // Only the enabled state, port, power and IP address are pushed to the driver from
            // this segment. Every other setting is left unapplied here.
            EnabledIsApplied = true;
            // Both constructors call this method. It is public, so calling it again sets all
            // eighteen flags back to these values.
            PortNumberIsApplied = true;
            FrequencyIsApplied = false;
            PowerIsApplied = true;
            DurationIsApplied = false;
            SettlingIsApplied = false;
            TriggerIsApplied = false;
            TriggerDelayIsApplied = false;
            TriggerLevelIsApplied = false;
            AutoLevelTimeIsApplied = false;
            CaptureModeIsApplied = false;
            // IpAddress is the last of the four flags set to true. Everything after it, including
            // measurement selection and the packet-detection settings, is set to false.
            IpAddressIsApplied = true;
            MeasurementIsApplied = false;
            NumberOfPacketsIsApplied = false;
            NumberOfPacketsToSkipIsApplied = false;
            MinimumPacketLengthMicrosecondsIsApplied = false;
            PacketDetectorThresholdIsApplied = false;
            SettlingTimePacketSyncIsApplied = false;
        }

        /// <summary>
        /// Gets the modulation scheme depending on the driver
        /// </summary>
        /// <returns>Modulation scheme</returns>
        internal override WlanModulationScheme GetModulationScheme()
        {
            // Bpsk is both the first case and the fallback, so an empty or unrecognised modulation
            // string also returns Bpsk.
            WlanModulationScheme modulationScheme = WlanModulationScheme.Bpsk;

            // The info object is created with the field and never replaced, so this check always
            // passes. An unrecognised modulation string leaves the result at Bpsk.
            if (autoIdInformation != null)
            {
                // Upper-casing lets "16-qam" match. Example: after a packet whose info reports
                // "64-QAM", this returns SixtyFourQam, while a "1024-QAM" report has no case and
                // returns Bpsk.
                switch (autoIdInformation.ModulationType.ToUpper())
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
            }

            // The result is assigned to ModulationScheme only in the OFDM branch of
            // ReadAutoIdentifySettings. Other callers receive it without that assignment.
            return modulationScheme;
        }
        #endregion Functions

        #region IDisposable

        /// <summary>
        /// Dispose resources
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The flag stops the handler removal and the base dispose from running twice.
            if (!disposed)
            {
                // Event handlers
                PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(PropertyChangedHandler);

                // The handler has already been removed at this point, so any notification raised
                // while the base class disposes does not reach it.
                base.Dispose(disposing);

                // Set only after base.Dispose returns. If the base throws, the flag stays false
                // and a later Dispose call repeats the whole block.
                disposed = true;
            }
        }
        #endregion Dispose

        #region Events
        /// <summary>
        /// Both constructors subscribe this to the segment's own PropertyChanged event, and Dispose
        /// removes it. The body is empty, so notifications pass through it without changing any
        /// state.
        /// </summary>
        private void PropertyChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        #endregion Events
    }
}
