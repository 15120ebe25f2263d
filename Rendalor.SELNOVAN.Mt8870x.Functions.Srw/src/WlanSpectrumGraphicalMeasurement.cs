/*
 * Runs the graphical WLAN transmit-spectrum measurement for one capture segment. It holds the
 * user's spectrum settings: full span, offset, full mask, window, 802.11p power class and 802.11b
 * mask mode. Each setter marks a per-setting changed flag and raises a property-changed
 * notification. ReadSettings loads those settings and the per-standard spectral mask limits from
 * the instrument configuration, then clears the flags so the loaded state counts as unchanged.
 * ReadSummaryResults and ReadPacketResult fetch a binary spectral profile into GraphicalResult.
 * SpectralMaskLimitsConfig assembles a fresh set of mask limit tables for each standard the
 * segment requires.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using System;
using System.Xml.Serialization;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public partial class WlanSpectrumGraphicalMeasurement : SegmentMeasurement
    {

        #region Constructor

        /// <summary>
        /// Parameterless constructor: it clears the changed flags and registers the measurement
        /// states. It passes no instrument or segment to the base and does not run CreateLimits or
        /// InitializeLimits, so none of the limit objects are set up here.
        /// </summary>
        internal WlanSpectrumGraphicalMeasurement()
        {
            ResetSettingsChangedFlags();
            AddMeasurementStates();
        }

        /// <summary>
        /// Instrument-bound constructor. It clears the flags first, then creates the limit objects
        /// before initializing them, and registers the measurement states last. Keep CreateLimits
        /// ahead of InitializeLimits when reordering.
        /// </summary>
        internal WlanSpectrumGraphicalMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            ResetSettingsChangedFlags();
            CreateLimits();
            InitializeLimits();
            AddMeasurementStates();
        }

        #endregion // Constructor


        #region Measurement States

        /// <summary>
        /// Keys into MeasurementStates. The two enabled properties below read and write the entry
        /// under these exact strings, so they must match the names under which the states are
        /// registered.
        /// </summary>
        private const string StandardMeasurementStateName = "StandardMeasurement";
        private const string CombinedMeasurementStateName = "CombinedMeasurement";

        [DoNotDisplay]
        public bool StandardMeasurementEnabled
        {
            get { return MeasurementStates[StandardMeasurementStateName]; }
            set { MeasurementStates[StandardMeasurementStateName] = value; }
        }

        [DoNotDisplay]
        public bool CombinedMeasurementEnabled
        {
            get { return MeasurementStates[CombinedMeasurementStateName]; }
            set { MeasurementStates[CombinedMeasurementStateName] = value; }
        }

        #endregion // Measurement States


        #region Measurement properties

        /// <summary>
        /// The fetched profile is excluded from binary serialization here and from XML by the
        /// property attribute, so it never travels with saved settings.
        /// </summary>
        [NonSerialized]
        private SRWireless.Common.WlanSpectralProfileBinary spectralProfile;

        /// <summary>
        /// Exposed through getter-only properties, so callers can adjust the limit objects but
        /// cannot replace them.
        /// </summary>
        private MeasurementLimit occupiedBandwidthUpperLimit;
        private MeasurementLimit powerSpectralDensityUpperLimit;

        [DoNotDisplay, XmlIgnore]
        public SRWireless.Common.WlanSpectralProfileBinary GraphicalResult
        {
            get { return spectralProfile; }
            // Unlike the settings setters, this one does not compare values first. Every fetch
            // assigns here and therefore always raises a GraphicalResult change notification, even
            // if the same profile object is stored again.
            private set
            {
                spectralProfile= value;
                OnPropertyChanged(() => GraphicalResult);
            }
        }

        [DoNotDisplay]
        public MeasurementLimit OccupiedBandwidthUpperLimit
        {
            get { return occupiedBandwidthUpperLimit; }
        }

        [DoNotDisplay]
        public MeasurementLimit PowerSpectralDensityUpperLimit
        {
            get { return powerSpectralDensityUpperLimit; }
        }

        #endregion // Measurement properties


        #region Settings

        /// <summary>
        /// Starting values apply until ReadSettings runs: full span off, offset 60, full mask on,
        /// and the window, power class and mask mode at their enum defaults. ReadSettings
        /// overwrites all six from the instrument.
        /// </summary>
        private bool fullSpanEnable;
        private double fullSpanOffset = 60;
        private bool fullMaskEnable = true;
        private SpectrumWindowType spectrumWindow;
        private Wlan80211pPowerClass powerClass;
        private WlanDsssSpectralProfileMaskMode spectralProfileMaskMode;

        public bool FullSpanEnable
        {
            get { return fullSpanEnable; }
            set
            {
                // Assigning an equal value leaves the field, its changed flag and the notification
                // untouched. Only a real change sets fullSpanEnableChanged, which stays set until
                // ResetSettingsChangedFlags runs.
                if (fullSpanEnable != value)
                {
                    fullSpanEnable = value;
                    fullSpanEnableChanged = true;
                    OnPropertyChanged(() => FullSpanEnable);
                }
            }
        }

        public double FullSpanOffset
        {
            get { return fullSpanOffset; }
            set
            {
                // The comparison is an exact double check. Setting 60 when the field holds 60.0 is
                // no change, but assigning NaN always counts as a change because NaN never equals
                // itself.
                if (fullSpanOffset != value)
                {
                    fullSpanOffset = value;
                    fullSpanOffsetChanged = true;
                    OnPropertyChanged(() => FullSpanOffset);
                }
            }
        }

        public bool FullMaskEnable
        {
            get { return fullMaskEnable; }
            set
            {
                if (fullMaskEnable != value)
                {
                    fullMaskEnable = value;
                    fullMaskEnableChanged = true;
                    OnPropertyChanged(() => FullMaskEnable);
                }
            }
        }
        public SpectrumWindowType SpectrumWindow
        {
            get { return spectrumWindow; }
            set
            {
                if (spectrumWindow != value)
                {
                    spectrumWindow = value;
                    spectrumWindowChanged = true;
                    OnPropertyChanged(() => SpectrumWindow);
                }
            }
        }

        public Wlan80211pPowerClass PowerClass
        {
            get { return powerClass; }
            set
            {
                if (powerClass != value)
                {
                    powerClass = value;
                    powerClassChanged = true;
                    OnPropertyChanged(() => PowerClass);
                }
            }
        }

        public WlanDsssSpectralProfileMaskMode SpectralProfileMaskMode
        {
            get { return spectralProfileMaskMode; }
            set
            {
                // Same pattern as the other setters with the operands swapped. It has the same
                // effect: only a different enum value marks spectralProfileMaskModeChanged.
                if (value != spectralProfileMaskMode)
                {
                    spectralProfileMaskMode = value;
                    spectralProfileMaskModeChanged = true;
                    OnPropertyChanged(() => SpectralProfileMaskMode);
                }
            }
        }

        /// <summary>
        /// One flag per setting, raised only by the matching public setter. ReadSettings writes the
        /// backing fields directly and then resets all flags, so values loaded from the instrument
        /// are never reported as changes.
        /// </summary>
        private bool fullSpanEnableChanged = false;
        private bool fullSpanOffsetChanged = false;
        private bool fullMaskEnableChanged = false;
        private bool spectrumWindowChanged = false;
        private bool powerClassChanged = false;
        private bool spectralProfileMaskModeChanged = false;

        // IEEE & ARIB 802.11b Measurement Limits & Upper Limits
        private WlanDsssSpectralMaskLimits wlan80211bIeeeLimits;
        /// <summary>
        /// Both 802.11b variants are kept at once. ReadSettings fills the IEEE and the ARIB set
        /// whatever mask mode is active, and SpectralMaskLimitsConfig shows both.
        /// </summary>
        private WlanDsssSpectralMaskLimits wlan80211bAribLimits;

        // IEEE 802.11g Limits & Upper Limits
        private WlanOfdmSpectralMaskLimits wlan80211gLimits;

        
        // IEEE 802.11a Limits & Upper Limits
        private WlanOfdmSpectralMaskLimits wlan80211aLimits;

        
        // IEEE 802.11n Limits & Upper Limits
        private Wlan80211nSpectralMaskLimits wlan80211nLimits;

        // IEEE 802.11ac Limits & Upper Limits
        private Wlan80211acSpectralMaskLimits wlan80211acLimits;

        // IEEE 802.11ax Limits & Upper Limits
        private Wlan80211axSpectralMaskLimits wlan80211axLimits;

        // IEEE 802.11be Limits & Upper Limits
        private Wlan80211beSpectralMaskLimits wlan80211beLimits;

        
        // IEEE 802.11p Limits
        private Wlan80211pSpectralMaskLimits wlan80211pLimits;
        
        // IEEE 802.11p (Power Class A) Limits
        private Wlan80211pPowerClassSpectralMaskLimits wlan80211pPowerClassA5MHzLimits;
        /// <summary>
        /// The power-class tables form a 4 by 3 grid: classes A to D, each at 5, 10 and 20 MHz.
        /// That makes twelve objects, filled when 802.11p masks are needed.
        /// </summary>
        private Wlan80211pPowerClassSpectralMaskLimits wlan80211pPowerClassA10MHzLimits;
        private Wlan80211pPowerClassSpectralMaskLimits wlan80211pPowerClassA20MHzLimits;

        // IEEE 802.11p (Power Class B) Limits
        private Wlan80211pPowerClassSpectralMaskLimits wlan80211pPowerClassB5MHzLimits;
        private Wlan80211pPowerClassSpectralMaskLimits wlan80211pPowerClassB10MHzLimits;
        private Wlan80211pPowerClassSpectralMaskLimits wlan80211pPowerClassB20MHzLimits;
        
        // IEEE 802.11p (Power Class C) Limits
        private Wlan80211pPowerClassSpectralMaskLimits wlan80211pPowerClassC5MHzLimits;
        private Wlan80211pPowerClassSpectralMaskLimits wlan80211pPowerClassC10MHzLimits;
        private Wlan80211pPowerClassSpectralMaskLimits wlan80211pPowerClassC20MHzLimits;

        // IEEE 802.11p (Power Class D) Limits
        private Wlan80211pPowerClassSpectralMaskLimits wlan80211pPowerClassD5MHzLimits;
        private Wlan80211pPowerClassSpectralMaskLimits wlan80211pPowerClassD10MHzLimits;
        private Wlan80211pPowerClassSpectralMaskLimits wlan80211pPowerClassD20MHzLimits;

        // IEEE & ARIB 802.11b spectral mask limits
        private ConfigLimitsStd maskLimits80211bIeee;
        /// <summary>
        /// These ConfigLimitsStd objects are what SpectralMaskLimitsConfig adds, one per tab, to
        /// the collection it returns.
        /// </summary>
        private ConfigLimitsStd maskLimits80211bArib;

        // IEEE 802.11g spectral mask limits
        private ConfigLimitsStd maskLimits80211g20MHz;

        // IEEE 802.11a spectral mask limits
        private ConfigLimitsStd maskLimits80211a20MHz;

        // IEEE 802.11n spectral mask limits
        private ConfigLimitsStd maskLimits80211n20MHz;
        private ConfigLimitsStd maskLimits80211n40MHz;

        // IEEE 802.11ac spectral mask limits
        private ConfigLimitsStd maskLimits80211ac20MHz;
        private ConfigLimitsStd maskLimits80211ac40MHz;
        private ConfigLimitsStd maskLimits80211ac80MHz;
        private ConfigLimitsStd maskLimits80211ac160MHz;

        // IEEE 802.11ax spectral mask limits
        private ConfigLimitsStd maskLimits80211ax20MHz;
        private ConfigLimitsStd maskLimits80211ax40MHz;
        private ConfigLimitsStd maskLimits80211ax80MHz;
        private ConfigLimitsStd maskLimits80211ax160MHz;

        // IEEE 802.11be spectral mask limits
        private ConfigLimitsStd maskLimits80211be20MHz;
        private ConfigLimitsStd maskLimits80211be40MHz;
        private ConfigLimitsStd maskLimits80211be80MHz;
        private ConfigLimitsStd maskLimits80211be160MHz;

        // IEEE 802.11p spectral mask limits
        private ConfigLimitsStd maskLimits80211p5MHz;
        private ConfigLimitsStd maskLimits80211p10MHz;
        private ConfigLimitsStd maskLimits80211p20MHz;

        
        // 802.11p Power Class A
        private ConfigLimitsStd maskLimits80211pPowerClassA5MHz;
        private ConfigLimitsStd maskLimits80211pPowerClassA10MHz;
        private ConfigLimitsStd maskLimits80211pPowerClassA20MHz;

        
        // 802.11p Power Class B
        private ConfigLimitsStd maskLimits80211pPowerClassB5MHz;
        private ConfigLimitsStd maskLimits80211pPowerClassB10MHz;
        private ConfigLimitsStd maskLimits80211pPowerClassB20MHz;

        
        // 802.11p Power Class C
        private ConfigLimitsStd maskLimits80211pPowerClassC5MHz;
        private ConfigLimitsStd maskLimits80211pPowerClassC10MHz;
        private ConfigLimitsStd maskLimits80211pPowerClassC20MHz;

        
        // 802.11p Power Class D
        private ConfigLimitsStd maskLimits80211pPowerClassD5MHz;
        private ConfigLimitsStd maskLimits80211pPowerClassD10MHz;
        private ConfigLimitsStd maskLimits80211pPowerClassD20MHz;

        
        // Number of limit cases for Power Mask
        private int expectedNumberOfLimits;
        private int expectedNumberOfLimitsWith80211p;
        private int expectedNumberOfLimitsWith80211pPowerClasses;

        // Tab Names
        private readonly string wlan80211bIeeeTabName = string.Format("802.11b{0}IEEE", Environment.NewLine);
        /// <summary>
        /// Each tab label puts Environment.NewLine between the standard and the variant. For
        /// example, this one renders as "802.11b" on one line and "ARIB" on the next.
        /// </summary>
        private readonly string wlan80211bAribTabName = string.Format("802.11b{0}ARIB", Environment.NewLine);
        private readonly string wlan80211g20MHzTabName = string.Format("802.11g{0}20 MHz", Environment.NewLine);
        private readonly string wlan80211a20MHzTabName = string.Format("802.11a{0}20 MHz", Environment.NewLine);
        private readonly string wlan80211n20MHzTabName = string.Format("802.11n{0}20 MHz", Environment.NewLine);
        private readonly string wlan80211n40MHzTabName = string.Format("802.11n{0}40 MHz", Environment.NewLine);
        private readonly string wlan80211ac20MHzTabName = string.Format("802.11ac{0}20 MHz", Environment.NewLine);
        private readonly string wlan80211ac40MHzTabName = string.Format("802.11ac{0}40 MHz", Environment.NewLine);
        private readonly string wlan80211ac80MHzTabName = string.Format("802.11ac{0}80 MHz", Environment.NewLine);
        private readonly string wlan80211ac160MHzTabName = string.Format("802.11ac{0}160 MHz", Environment.NewLine);
        private readonly string wlan80211ax20MHzTabName = string.Format("802.11ax{0}20 MHz", Environment.NewLine);
        private readonly string wlan80211ax40MHzTabName = string.Format("802.11ax{0}40 MHz", Environment.NewLine);
        private readonly string wlan80211ax80MHzTabName = string.Format("802.11ax{0}80 MHz", Environment.NewLine);
        private readonly string wlan80211ax160MHzTabName = string.Format("802.11ax{0}160 MHz", Environment.NewLine);
        private readonly string wlan80211be20MHzTabName = string.Format("802.11be{0}20 MHz", Environment.NewLine);
        private readonly string wlan80211be40MHzTabName = string.Format("802.11be{0}40 MHz", Environment.NewLine);
        private readonly string wlan80211be80MHzTabName = string.Format("802.11be{0}80 MHz", Environment.NewLine);
        private readonly string wlan80211be160MHzTabName = string.Format("802.11be{0}160 MHz", Environment.NewLine);
        private readonly string wlan80211be320MHzTabName = string.Format("802.11be{0}320 MHz", Environment.NewLine);
        private readonly string wlan80211p5MHzTabName = string.Format("802.11p{0}5 MHz", Environment.NewLine);
        private readonly string wlan80211p10MHzTabName = string.Format("802.11p{0}10 MHz", Environment.NewLine);
        private readonly string wlan80211p20MHzTabName = string.Format("802.11p{0}20 MHz", Environment.NewLine);
        /// <summary>
        /// Power-class labels follow the same two-line form, with the class in parentheses on the
        /// first line. This one reads "802.11p (Power Class A)" and then "5 MHz".
        /// </summary>
        private readonly string wlan80211pPowerClassA5MHzTabName = string.Format("802.11p (Power Class A){0}5 MHz", Environment.NewLine);
        private readonly string wlan80211pPowerClassA10MHzTabName = string.Format("802.11p (Power Class A){0}10 MHz", Environment.NewLine);
        private readonly string wlan80211pPowerClassA20MHzTabName = string.Format("802.11p (Power Class A){0}20 MHz", Environment.NewLine);
        private readonly string wlan80211pPowerClassB5MHzTabName = string.Format("802.11p (Power Class B){0}5 MHz", Environment.NewLine);
        private readonly string wlan80211pPowerClassB10MHzTabName = string.Format("802.11p (Power Class B){0}10 MHz", Environment.NewLine);
        private readonly string wlan80211pPowerClassB20MHzTabName = string.Format("802.11p (Power Class B){0}20 MHz", Environment.NewLine);
        private readonly string wlan80211pPowerClassC5MHzTabName = string.Format("802.11p (Power Class C){0}5 MHz", Environment.NewLine);
        private readonly string wlan80211pPowerClassC10MHzTabName = string.Format("802.11p (Power Class C){0}10 MHz", Environment.NewLine);
        private readonly string wlan80211pPowerClassC20MHzTabName = string.Format("802.11p (Power Class C){0}20 MHz", Environment.NewLine);
        private readonly string wlan80211pPowerClassD5MHzTabName = string.Format("802.11p (Power Class D){0}5 MHz", Environment.NewLine);
        private readonly string wlan80211pPowerClassD10MHzTabName = string.Format("802.11p (Power Class D){0}10 MHz", Environment.NewLine);
        private readonly string wlan80211pPowerClassD20MHzTabName = string.Format("802.11p (Power Class D){0}20 MHz", Environment.NewLine);

        #endregion // Settings


        #region Segment Measurement

        /// <summary>
        /// Uses the segment's number as the fetch index and stores the summary profile through
        /// GraphicalResult, so listeners are notified after every read.
        /// </summary>
        public override void ReadSummaryResults()
        {
            int segmentIndex = Segment.SegmentNumber;
            GraphicalResult = Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.TransmitterSpectrum.ProfileBinary(segmentIndex);
        }

        /// <summary>
        /// Same as the summary read, but for a single packet. The segment number and the caller's
        /// packetIndex are passed through unchanged.
        /// </summary>
        public override void ReadPacketResult(int packetIndex)
        {
            int segmentIndex = Segment.SegmentNumber;
            GraphicalResult = Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.TransmitterSpectrum.ProfileBinary(
                    segmentIndex, packetIndex);
        }
        

        /// <summary>
        /// Builds a new ConfigLimitsAll on every get, so changes to the required standards show up
        /// on the next read. Groups are added in this order: 802.11b, g, a, p, n, ac, ax, be. A
        /// group is included only when MaskRequired reports that standard. If none is required, the
        /// returned collection is empty.
        /// </summary>
        [DoNotDisplay, XmlIgnore]
        public virtual ConfigLimitsAll SpectralMaskLimitsConfig
        {
            get
            {
                // Create ConfigLimitsAll object that will hold ConfigLimitsStd objects for each segment technology
                ConfigLimitsAll limitSource = new ConfigLimitsAll();

                //  IEEE 802.11b standard
                if (MaskRequired(WirelessStandard.WLan_B))
                {
                    // Both 802.11b tables are added regardless of SpectralProfileMaskMode, so the
                    // user can see and edit IEEE and ARIB limits side by side.
                    limitSource.Add(maskLimits80211bIeee);
                    limitSource.Add(maskLimits80211bArib);
                }

                // IEEE 802.11g standard
                if (MaskRequired(WirelessStandard.WLan_G))
                {
                    limitSource.Add(maskLimits80211g20MHz);
                }

                // IEEE 802.11a standard
                if (MaskRequired(WirelessStandard.WLan_A))
                {
                    limitSource.Add(maskLimits80211a20MHz);
                }
                // IEEE 802.11p standard
                if (MaskRequired(WirelessStandard.WLan_P))
                {
                    // 802.11p adds fifteen tables in a fixed order. First come the three plain 5,
                    // 10 and 20 MHz sets, then power classes A, B, C and D, each at 5, 10 and 20
                    // MHz.
                    limitSource.Add(maskLimits80211p5MHz);
                    limitSource.Add(maskLimits80211p10MHz);
                    limitSource.Add(maskLimits80211p20MHz);
                    limitSource.Add(maskLimits80211pPowerClassA5MHz);
                    limitSource.Add(maskLimits80211pPowerClassA10MHz);
                    limitSource.Add(maskLimits80211pPowerClassA20MHz);
                    limitSource.Add(maskLimits80211pPowerClassB5MHz);
                    limitSource.Add(maskLimits80211pPowerClassB10MHz);
                    limitSource.Add(maskLimits80211pPowerClassB20MHz);
                    limitSource.Add(maskLimits80211pPowerClassC5MHz);
                    limitSource.Add(maskLimits80211pPowerClassC10MHz);
                    limitSource.Add(maskLimits80211pPowerClassC20MHz);
                    limitSource.Add(maskLimits80211pPowerClassD5MHz);
                    limitSource.Add(maskLimits80211pPowerClassD10MHz);
                    limitSource.Add(maskLimits80211pPowerClassD20MHz);
                    
                }

                // IEEE 802.11n standard
                if (MaskRequired(WirelessStandard.WLan_N))
                {
                    limitSource.Add(maskLimits80211n20MHz);
                    limitSource.Add(maskLimits80211n40MHz);
                }

                // IEEE 802.11ac standard
                if (MaskRequired(WirelessStandard.WLan_AC))
                {
                    // For an 80+80 segment only the 80 MHz table is added. Otherwise all four
                    // appear in order: 20, 40, 80 and 160 MHz.
                    if (!SegmentIs80_80())
                    {
                        limitSource.Add(maskLimits80211ac20MHz);
                        limitSource.Add(maskLimits80211ac40MHz);
                    }
                    limitSource.Add(maskLimits80211ac80MHz);
                    if (!SegmentIs80_80())
                    {
                        limitSource.Add(maskLimits80211ac160MHz);
                    } 
                }

                // IEEE 802.11ax standard
                if (MaskRequired(WirelessStandard.WLan_AX))
                {
                    limitSource.Add(maskLimits80211ax20MHz);
                    limitSource.Add(maskLimits80211ax40MHz);
                    limitSource.Add(maskLimits80211ax80MHz);
                    // The 160 MHz table is added only when the reported option version is at least
                    // 20040. A value of 20039 gives 20, 40 and 80 MHz tabs only, while 20040 adds
                    // 160 MHz as the fourth.
                    int version = WlanSTATSRWVERS.OptionCheckTB_160MHz();
                    if (version >= 20040) {                    
                        limitSource.Add(maskLimits80211ax160MHz);
                    }
                    // Sets which tab is opened first. If both 802.11ax and 802.11be masks are
                    // required, the 802.11be branch assigns InitialTabName afterwards and its
                    // value is the one kept.
                    limitSource.InitialTabName = GetCurrentTabName();
                }

                // IEEE 802.11be standard
                if (MaskRequired(WirelessStandard.WLan_BE))
                {
                    limitSource.Add(maskLimits80211be20MHz);
                    limitSource.Add(maskLimits80211be40MHz);
                    limitSource.Add(maskLimits80211be80MHz);
                    int version = WlanSTATSRWVERS.OptionCheckTB_160MHz();
                    // Same version gate as 802.11ax: at 20040 or above the 160 MHz table joins the
                    // 20, 40 and 80 MHz tables.
                    if (version >= 20040) {                            
                        limitSource.Add(maskLimits80211be160MHz);
                    }
                    limitSource.InitialTabName = GetCurrentTabName();
                }

                // Callers get a collection holding references to this measurement's
                // ConfigLimitsStd fields, not copies made here.
                return limitSource;
            }
        }
        #endregion // Segment Measurement
	

        #region Private/Protected Methods

        /// <summary>
        /// Loads everything from the instrument in a fixed order. First the mask limits for each
        /// required standard, then base.ReadSettings, then this measurement's own settings, and
        /// finally all changed flags are cleared. Writing the backing fields directly means loading
        /// raises no notifications and marks nothing as changed. Standards whose masks are not
        /// required keep whatever limits their fields held before.
        /// </summary>
        public override void ReadSettings()
        {

            // Get current spectral profile mask mode to return to later.
            spectralProfileMaskMode = Mt8870xSrw.Config.SRWireless.Wlan80211b.SpectralMaskMode;

            //  Set wlan80211bIeeeLimits and wlan80211bAribLimits so that they will contain position entering function
            //  with the correct spectral mask limits.
            //  Before exiting function, restore the user selected mask mode.
            if (MaskRequired(WirelessStandard.WLan_B))
            {
                // The code relies on SpectralMaskLimits returning the limits for whichever mode is
                // currently active. When the mode is Ieee, the IEEE set is read first, then the
                // mode is switched to AribStd33 to read the ARIB set. The mode is then put back to
                // the saved value. Without that restore, the instrument would be left on the
                // opposite mask mode.
                if (spectralProfileMaskMode == WlanDsssSpectralProfileMaskMode.Ieee)
                {
                    wlan80211bIeeeLimits = Mt8870xSrw.Config.SRWireless.Wlan80211b.SpectralMaskLimits;
                    Mt8870xSrw.Config.SRWireless.Wlan80211b.SpectralMaskMode = WlanDsssSpectralProfileMaskMode.AribStd33;
                    wlan80211bAribLimits = Mt8870xSrw.Config.SRWireless.Wlan80211b.SpectralMaskLimits;
                }
                else
                {
                    // Any mode other than Ieee is treated as the ARIB case. The current limits are
                    // stored as ARIB, and the mode is flipped to Ieee just long enough to read the
                    // IEEE set.
                    wlan80211bAribLimits = Mt8870xSrw.Config.SRWireless.Wlan80211b.SpectralMaskLimits;
                    Mt8870xSrw.Config.SRWireless.Wlan80211b.SpectralMaskMode = WlanDsssSpectralProfileMaskMode.Ieee;
                    wlan80211bIeeeLimits = Mt8870xSrw.Config.SRWireless.Wlan80211b.SpectralMaskLimits;
                }
                // Restore user selected mask mode.
                Mt8870xSrw.Config.SRWireless.Wlan80211b.SpectralMaskMode = spectralProfileMaskMode;
            }

            // Set wlan80211gLimits so it will contain position entering function with correct 802.11g spectral mask limits.
            if (MaskRequired(WirelessStandard.WLan_G))
            {
                // Read only when an 802.11g mask is needed. Otherwise wlan80211gLimits keeps its
                // earlier value, and the same holds for the a, n, ac, ax and be reads below.
                wlan80211gLimits = Mt8870xSrw.Config.SRWireless.Wlan80211g.SpectralMaskLimits;
            }
            //  Set wlan80211aLimits so it will contain position entering function with correct spectral mask limits.
            if (MaskRequired(WirelessStandard.WLan_A))
            {
                wlan80211aLimits = Mt8870xSrw.Config.SRWireless.Wlan80211a.SpectralMaskLimits;
            }
            
            // Set wlan80211nLimits to the selected 802.11n configuration so they will contain position entering function with the correct settings.
            if (MaskRequired(WirelessStandard.WLan_N))
            {
                wlan80211nLimits = Mt8870xSrw.Config.SRWireless.Wlan80211n.SpectralMaskLimits;
            }
            
            if (MaskRequired(WirelessStandard.WLan_AC))
            {
                wlan80211acLimits = Mt8870xSrw.Config.SRWireless.Wlan80211ac.SpectralMaskLimits;
            }

            if (MaskRequired(WirelessStandard.WLan_AX))
            {
                wlan80211axLimits = Mt8870xSrw.Config.SRWireless.Wlan80211ax.SpectralMaskLimits;
            }
            if (MaskRequired(WirelessStandard.WLan_BE))
            {
                wlan80211beLimits = Mt8870xSrw.Config.SRWireless.Wlan80211be.SpectralMaskLimits;
            }

            // Set wlan80211p*Limits so they will contain position entering function with 802.11p and 802.11p Power Class specific settings.
            if (MaskRequired(WirelessStandard.WLan_P))
            {
                // 802.11p needs the plain 5, 10 and 20 MHz limits as well as the power-class
                // variants, so this read is handed to Read80211pLimits rather than done with a
                // single property read.
                Read80211pLimits();
            }


            // Runs after the per-standard limit reads and before the settings below, so the values
            // assigned here are the ones left in place when the method returns.
            base.ReadSettings();

            // StandardMeasurementEnabled is set to mirror the instrument's graphical-spectrum
            // selection, so both state entries agree right after loading.
            Enabled = Mt8870xSrw.Config.SRWireless.Select.Wlan.TransmitSpectrumGraphical;
            StandardMeasurementEnabled = Enabled;
            // These are backing-field writes, bypassing the setters: no PropertyChanged is raised
            // and no changed flag is set. The full-span offset comes from the 802.11ac
            // configuration node, while full span and full mask come from the Wlan selection node.
            fullSpanEnable = Mt8870xSrw.Config.SRWireless.Select.Wlan.TransmitSpectrumFullSpan;
            fullSpanOffset = Mt8870xSrw.Config.SRWireless.Wlan80211ac.FullSpanOffset;
            fullMaskEnable = Mt8870xSrw.Config.SRWireless.Select.Wlan.TransmitSpectrumFullMask;
            spectrumWindow = Mt8870xSrw.Config.SRWireless.Spectrum.Window;
            powerClass = Mt8870xSrw.Config.SRWireless.Wlan80211p.SpectralMaskPowerClass;

            // Reset EnabledChanged flag
            EnabledChanged = false;
            // Clearing the flags last makes the just-loaded values the baseline. Only setter calls
            // made after this point mark a setting as changed.
            ResetSettingsChangedFlags();
        }

        #endregion // Private/Protected Methods
    }
}
