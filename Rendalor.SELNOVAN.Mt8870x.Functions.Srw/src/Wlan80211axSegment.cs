/*
 * Holds the 802.11ax capture settings of one segment and keeps them in step with the instrument
 * configuration reached through Mt8870xSrw.Config.SRWireless. Each setting has a backing field, an
 * updated flag that marks it for sending and often an IsHidden flag for the view. Several settings
 * come in variants that share one display name, with only one variant visible at a time.
 * ReadSettings loads values and picks the visible variants from the option version, and
 * Param_Hidden_Switch refines that choice for the PPDU format and type. ApplySettings sends
 * changed or forced values, clears the flags and ends by calling ReadSettings.
 */
using System;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// Capture segment for 802.11ax
    /// </summary>
    [SegmentTypeInfo("WLAN SISO 802.11ax", WirelessStandard.WLan_AX)]
    public class Wlan80211axSegment : Wlan80211xSegment, IWlan80211axConfig
    {
        #region Default Values

        /// <summary>
        /// SetDefaultValues copies 4920 into the inherited DefaultFrequencyMHz member; nothing else
        /// in this class reads this constant.
        /// </summary>
        private const double Default80211axFrequencyMHz = 4920;
        /// <summary>
        /// SetDefaultValues applies these defaults in both constructors. Some are written straight
        /// into their backing fields and some go through property setters, so only the
        /// setter-written ones raise PropertyChanged and set updated flags at construction.
        /// </summary>
        private const Wlan80211axGuardInterval DefaultGuardInterval = Wlan80211axGuardInterval.Gi08us;
        private const Wlan80211axPpduType DefaultPPDUType = Wlan80211axPpduType.Ppdu80MHz;
        private const Wlan80211axRUAllocation20 DefaultRUAllocation20 = Wlan80211axRUAllocation20.RUAllocation0;
        private const Wlan80211axRUAllocation40 DefaultRUAllocation40 = Wlan80211axRUAllocation40.RUAllocation0;
        private const Wlan80211axRUAllocation80 DefaultRUAllocation80 = Wlan80211axRUAllocation80.RUAllocation0;
        private const Wlan80211axRUAllocation160 DefaultRUAllocation160 = Wlan80211axRUAllocation160.RUAllocation0;
        private const Wlan80211axRUAllocationSide DefaultRUAllocationSide = Wlan80211axRUAllocationSide.RUAllocationSide0;
        private const Wlan80211axPpduFormat DefaultPPDUFormat = Wlan80211axPpduFormat.PpduTypeSU;
        private const Wlan80211axLtfSize DefaultLtfSize = Wlan80211axLtfSize.LtfSizeX1;
        /// <summary>
        /// The default combined GI+LTF choice is stored in giLtfSize, while LtfSize separately
        /// starts at DefaultLtfSize. ApplySettings derives the LTF size it sends from the combined
        /// choice, not from LtfSize.
        /// </summary>
        private const Wlan80211axGI_LtfSize DefaultGI_LtfSize = Wlan80211axGI_LtfSize.Gi32_LtfSize4x;
        /// <summary>
        /// SetDefaultValues writes this straight into mcsIndex. As a result mcsIndexNormal keeps
        /// whatever value it already held, and no notification reaches PropertyChangedHandler.
        /// </summary>
        private const Wlan80211axMcsIndex DefaultMCSIndex = Wlan80211axMcsIndex.Mcs8;
        /// <summary>
        /// The NumberOfSymbols setter stores any integer it is given. A value outside the limits
        /// below is not refused there; it is only reported when the string indexer is asked about
        /// NumberOfSymbols.
        /// </summary>
        private const int DefaultNumberOfSymbols = 1;
        private const int NumberOfSymbolsUpperLimit = 99;
        private const int NumberOfSymbolsLowerLimit = 1;

        /// <summary>
        /// The RU allocation setters do not check this range. A value such as 300 is stored and,
        /// from option version 20070 up, sent as the text "300" in the RU list; only the string
        /// indexer reports it.
        /// </summary>
        private const int RUAllocationUpperLimit = 255;
        private const int RUAllocationLowerLimit = 0;
        /// <summary>
        /// Default for the normal PPDU type list. ReadSettings makes that list the visible one
        /// below option version 20040.
        /// </summary>
        private const Wlan80211axPpduTypeNormal DefaultPPDUTypeNormal = Wlan80211axPpduTypeNormal.Ppdu80MHz;
        /// <summary>
        /// Size of the MU MCS table. The array below is allocated with this length,
        /// SetDefaultValues fills this many entries, ReadSettings copies this many from the
        /// instrument, and ApplySettings passes it as the count to SetMCS.
        /// </summary>
        private const int ruNum = 74;

        #endregion

        #region Fields

        /// <summary>
        /// Backing field for PpduType. Two places read the matching updated flag: ApplySettings
        /// uses it to decide whether to send the type, and the MU branch of Param_Hidden_Switch
        /// uses it to decide whether to load starting RU allocation values.
        /// </summary>
        private Wlan80211axPpduType ppduType;
        private bool ppduTypeUpdated;
        /// <summary>
        /// Set by the EvmLimitsMode setter and read by ApplySettings, which sends the mode only
        /// from option version 20050 up.
        /// </summary>
        private bool evmLimitsModeUpdated;
        /// <summary>
        /// Every IsHidden flag starts true. All variant controls therefore stay hidden until
        /// ReadSettings or Param_Hidden_Switch reveals the ones that apply.
        /// </summary>
        private bool ppduTypeIsHidden = true;

        /// <summary>
        /// Backing field for the normal PPDU type list. Its setter shares ppduTypeUpdated with the
        /// full list.
        /// </summary>
        private Wlan80211axPpduTypeNormal ppduTypeNormal;
        private bool ppduTypeNormalIsHidden = true;

        private Wlan80211axPpduFormat ppduFormat;
        /// <summary>
        /// Holds the PPDU format seen at the end of the previous Param_Hidden_Switch run. Each
        /// branch compares it with the stored GI+LTF choices to decide whether a choice left by the
        /// old format should be reset, then overwrites it with the current format.
        /// </summary>
        private Wlan80211axPpduFormat previousPpduFormat;
        private bool ppduFormatUpdated;
        private bool ppduFormatIsHidden = true;

        /// <summary>
        /// PpduFormatNormal, PpduFormatTB and PpduFormat share the display name PPDU Format.
        /// ReadSettings leaves exactly one of their three IsHidden flags false, chosen by the
        /// option version.
        /// </summary>
        private Wlan80211axPpduFormatNormal ppduFormatNormal;
        private bool ppduFormatNormalIsHidden = true;

        private Wlan80211axPpduFormatTB ppduFormatTB;
        private bool ppduFormatTBIsHidden = true;

        /// <summary>
        /// Default EVM limits mode used by SetDefaultValues. Unlike the other defaults it is an
        /// instance field rather than a constant. ReadSettings does not use it and assigns
        /// Mode_Less directly instead.
        /// </summary>
        private Wlan80211axEvmLimitsMode Default_EvmLimitsMode = Wlan80211axEvmLimitsMode.Mode_Less;
        private Wlan80211axEvmLimitsMode evmLimitsMode;
        private bool EvmLimitsModeIsHidden = true;

        /// <summary>
        /// giLtfSize is the combined guard interval and LTF choice for single-user PPDUs, and the
        /// TB and MU variants below hold the choice for the other two formats. The three share the
        /// display name GI+LTF size, and ApplySettings reads only the one that belongs to the
        /// current PPDU format.
        /// </summary>
        private Wlan80211axGI_LtfSize giLtfSize;
        private bool GI_LtfSizeTBIsHidden = true;
        private bool GI_LtfSizeMUIsHidden = true;
        private bool GI_LtfSizeIsHidden = true;
        /// <summary>
        /// The TB and MU choices are marked NonSerialized and their properties XmlIgnore, so of the
        /// three GI+LTF choices only giLtfSize is persisted. ReadSettings rebuilds the one for the
        /// current format from the guard interval and LTF size on the instrument.
        /// </summary>
        [NonSerialized]
        private Wlan80211axTBGI_LtfSize giLtfSizeTB;
        [NonSerialized]
        private Wlan80211axMUGI_LtfSize giLtfSizeMU;

        /// <summary>
        /// Per-bandwidth RU allocation used by the trigger-based branch of Param_Hidden_Switch,
        /// which shows only the variant matching PpduType. Each variant has its own updated flag,
        /// so ApplySettings can send them one at a time.
        /// </summary>
        private Wlan80211axRUAllocation20 ruAllocation20;
        private bool ruAllocation20Updated;
        private bool RUAllocation20IsHidden = true;

        private Wlan80211axRUAllocation40 ruAllocation40;
        private bool ruAllocation40Updated;
        private bool RUAllocation40IsHidden = true;

        private Wlan80211axRUAllocation80 ruAllocation80;
        private bool ruAllocation80Updated;
        private bool RUAllocation80IsHidden = true;

        private Wlan80211axRUAllocation160 ruAllocation160;
        private bool ruAllocation160Updated;
        private bool RUAllocation160IsHidden = true;

        /// <summary>
        /// Param_Hidden_Switch shows this selector only for a trigger-based PPDU at 160 MHz.
        /// </summary>
        private Wlan80211axRUAllocationSide ruAllocationSide;
        private bool ruAllocationSideUpdated;
        private bool RUAllocationSideIsHidden = true;

        /// <summary>
        /// Full and normal MCS index lists. Each setter writes both fields, so they describe the
        /// same index whenever the value exists in both lists. Both setters share mcsIndexUpdated.
        /// </summary>
        private Wlan80211axMcsIndex mcsIndex;
        private bool mcsIndexIsHidden = true;

        private Wlan80211axMcsIndexNormal mcsIndexNormal;
        private bool mcsIndexNormalIsHidden = true;

        private bool mcsIndexUpdated;

        /// <summary>
        /// HE-SIG-B symbol count. It is shown only in the MU branch of Param_Hidden_Switch and is
        /// sent as MU.SBLength from option version 20070 up.
        /// </summary>
        private int numberOfSymbols;
        private bool numberOfSymbolsIsHidden = true;

        private bool numberOfSymbolsUpdated;

        /// <summary>
        /// Integer RU allocation values for MU PPDUs. ReadSettings fills them from a
        /// comma-separated query result, Param_Hidden_Switch loads starting values, and
        /// ApplySettings sends as many as the current bandwidth uses, after the bandwidth text.
        /// </summary>
        private int ruAllocation1;
        private int ruAllocation2;
        private int ruAllocation3;
        private int ruAllocation4;
        private int ruAllocation5;
        private int ruAllocation6;
        private int ruAllocation7;
        private int ruAllocation8;

        private bool ruAllocation1IsHidden = true;
        private bool ruAllocation2IsHidden = true;
        private bool ruAllocation3IsHidden = true;
        private bool ruAllocation4IsHidden = true;
        private bool ruAllocation5IsHidden = true;
        private bool ruAllocation6IsHidden = true;
        private bool ruAllocation7IsHidden = true;
        private bool ruAllocation8IsHidden = true;

        private bool ruAllocation1Updated;
        private bool ruAllocation2Updated;
        private bool ruAllocation3Updated;
        private bool ruAllocation4Updated;
        private bool ruAllocation5Updated;
        private bool ruAllocation6Updated;
        private bool ruAllocation7Updated;
        private bool ruAllocation8Updated;

        /// <summary>
        /// Public flag that ApplySettings checks before sending the MU MCS table.
        /// ResetSettingsChangedFlags clears it along with the updated flags.
        /// </summary>
        public bool axMUMcsIndexChanged = false;
        /// <summary>
        /// Allocated with 74 entries by the field initializer, which runs before either constructor
        /// body. SetDefaultValues can therefore fill it straight away.
        /// </summary>
        private Wlan80211axMUMcsIndex[] axMUMcsIndex = new Wlan80211axMUMcsIndex[ruNum];

        private bool disposed;

        private Mt8870xSrw mt8870xSrw;

        /// <summary>
        /// Plain public fields with no change notification. ReadSettings loads GuardInterval and
        /// LtfSize from the instrument and uses them to work out the combined GI+LTF choice, and
        /// axGuardInterval and axLtfSize return them unchanged. LtfSizeTB stays at 2x below option
        /// version 20050.
        /// </summary>
        public Wlan80211axGuardInterval GuardInterval;
        public Wlan80211axLtfSize LtfSize;
        public Wlan80211axLtfSize LtfSizeTB;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public Wlan80211axSegment()
        {
            // detect property changes
            PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(PropertyChangedHandler);

            // Flags are reset before the defaults are set, and the RU allocation and symbol
            // setters called from SetDefaultValues set their updated flags again, so a new segment
            // sends those values on its first apply.
            ResetSettingsChangedFlags();
            SetDefaultValues();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="container">The container.</param>
        public Wlan80211axSegment(Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container)
            : base(mt8870xSrw, mt8870xOptions, container)
        {
            // Every measurement is built with the same driver and this segment, in the order of
            // these calls. They are constructed before PropertyChangedHandler is attached and
            // before SetDefaultValues runs.
            AddMeasurement(new WlanTransmitPowerMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanPowerProfileGraphicalMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanCcdfMeasurement(mt8870xSrw, this));
            AddMeasurement(new Wlan80211axEvmMeasurement(mt8870xSrw, this));
            AddMeasurement(new Wlan80211axAdvancedEvmMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanSpectrumNumericMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanSpectrumGraphicalMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanOfdmEvmConstellationMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanOfdmFrequencyErrorVsTimeMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanOfdmPhaseErrorVsSymbolMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanHeaderAnalysisMeasurement(mt8870xSrw, this));

            AddMeasurement(new Wlan80211axAdvancedUnusedToneMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanOfdmEvmVsRUMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanOfdmPowerVsRUMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanOfdmIqAmplitudeImbalanceVsRUMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanOfdmIqPhaseImbalanceVsRUMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanOfdmEvmVsRUVsSymbolMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanOfdmDisplayResultVsRUMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanOfdmIqConstellationVsRUMeasurement(mt8870xSrw, this));

            // detect property changes
            PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(PropertyChangedHandler);

            // This constructor attaches PropertyChangedHandler only after the base constructor has
            // run, so notifications raised during base construction do not reach it.
            ResetSettingsChangedFlags();
            // SetDefaultValues writes mcsIndex straight to its field, so PropertyChangedHandler is
            // not triggered here. ModulationScheme is first set when ReadSettings runs.
            SetDefaultValues();

            // The driver is stored only after SetDefaultValues runs; nothing in that method reads
            // this field.
            this.mt8870xSrw = mt8870xSrw;
        }

        #endregion

        #region CaptureSegment overrides
        
        /// <summary>
        /// Gets or sets the PPDU Format.
        /// </summary>
        [ReNaming(DisplayedText = "PPDU Format")]
        public Wlan80211axPpduFormat PpduFormat
        {
            get
            {
                return ppduFormat;
            }
            set
            {
                // Because of the equality check, assigning the current format again neither sets
                // ppduFormatUpdated nor re-runs Param_Hidden_Switch.
                if (ppduFormat != value)
                {
                    ppduFormat = value;
                    // The flag is set before Param_Hidden_Switch runs because its MU branch reads
                    // it. For example, switching to the MU format with an 80 MHz type, while the
                    // normal format list is hidden, loads 208, 115, 115 and 115 into RUAllocation1
                    // to RUAllocation4.
                    ppduFormatUpdated = true;
                    OnPropertyChanged(() => PpduFormat);
                    Param_Hidden_Switch();
                }
            }
          
        }

        /// <summary>
        /// Visibility flag for the full PPDU format list. Its private setter raises a notification
        /// only when the value actually changes, and XmlIgnore keeps the flag out of the saved
        /// settings. Every IsHidden property below follows the same pattern.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public bool PpduFormat_IsHidden_
        {
            get
            {
                return ppduFormatIsHidden;
            }
            private set
            {
                if (value != ppduFormatIsHidden)
                {
                    ppduFormatIsHidden = value;
                    OnPropertyChanged(() => PpduFormat_IsHidden_);
                }
            }
        }

        [XmlIgnore]
        [DoNotDisplay]
        public bool PpduFormatNormal_IsHidden_
        {
            get
            {
                return ppduFormatNormalIsHidden;
            }
            private set
            {
                if (value != ppduFormatNormalIsHidden)
                {
                    ppduFormatNormalIsHidden = value;
                    OnPropertyChanged(() => PpduFormatNormal_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "PPDU Format")]
        public Wlan80211axPpduFormatNormal PpduFormatNormal
        {
            get
            {
                return ppduFormatNormal;

            }
            set
            {
                if (ppduFormatNormal != value)
                {
                    ppduFormatNormal = value;
                    ppduFormatUpdated = true;
                    // Only PpduFormatNormal itself is stored; ppduFormat is not changed, so the
                    // format sent to the instrument stays as before.
                    OnPropertyChanged(() => PpduFormat);
                    OnPropertyChanged(() => ppduFormatNormal);
                    // Param_Hidden_Switch takes its single-user branch whenever this normal list
                    // is visible. As a result, the RU and symbol controls stay hidden whatever
                    // value is chosen here.
                    Param_Hidden_Switch();
                }
            }
        }


        [DoNotDisplay]
        [XmlIgnore]
        public bool PpduFormatTB_IsHidden_
        {
            get
            {
                return ppduFormatTBIsHidden;
            }
            private set
            {
                if (value != ppduFormatTBIsHidden)
                {
                    ppduFormatTBIsHidden = value;
                    OnPropertyChanged(() => PpduFormatTB_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "PPDU Format")]
        public Wlan80211axPpduFormatTB PpduFormatTB
        {
            get
            {
                return ppduFormatTB;

            }
            set
            {
                if (ppduFormatTB != value)
                {
                    // The trigger-based enum value is also stored as the main PPDU format, so the
                    // two enums are expected to share numbering.
                    ppduFormatTB = value;
                    ppduFormat = (Wlan80211axPpduFormat)value;
                    ppduFormatUpdated = true;
                    OnPropertyChanged(() => PpduFormat);
                    OnPropertyChanged(() => ppduFormatTB);
                    Param_Hidden_Switch();
                }
            }
        }

        [ReNaming(DisplayedText = "PPDU Type")]
        public Wlan80211axPpduType PpduType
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
                    // Both PPDU type properties are notified because they share the display name
                    // PPDU Type, so a view showing either one refreshes.
                    OnPropertyChanged(() => PpduType);
                    OnPropertyChanged(() => PpduTypeNormal);
                    // Param_Hidden_Switch runs after ppduTypeUpdated is set. In the MU format with
                    // the full format list in use, changing the type from 80 to 40 MHz therefore
                    // sets RUAllocation1 to 200 and RUAllocation2 to 114 and hides fields 3 to 8.
                    Param_Hidden_Switch();
                }
            }
        }

        [ReNaming(DisplayedText = "PPDU Type")]
        public Wlan80211axPpduTypeNormal PpduTypeNormal
        {
            get
            {
                return ppduTypeNormal;
            }
            set
            {
                if (ppduTypeNormal != value)
                {
                    // Only ppduTypeNormal is stored here. ppduType keeps its value, and it is what
                    // PpduType, axPpduType and ApplySettings read.
                    ppduTypeNormal = value;
                    ppduTypeUpdated = true;
                    OnPropertyChanged(() => PpduType);
                    OnPropertyChanged(() => PpduTypeNormal);
                    Param_Hidden_Switch();
                }
            }
        }


        [XmlIgnore]
        [DoNotDisplay]
        public bool PpduType_IsHidden_
        {
            get
            {
                return ppduTypeIsHidden;
            }
            private set
            {
                if (value != ppduTypeIsHidden)
                {
                    ppduTypeIsHidden = value;
                    OnPropertyChanged(() => PpduType_IsHidden_);
                }
            }
        }

        [DoNotDisplay]
        [XmlIgnore]
        public bool PpduTypeNormal_IsHidden_
        {
            get
            {
                return ppduTypeNormalIsHidden;
            }
            private set
            {
                if (value != ppduTypeNormalIsHidden)
                {
                    ppduTypeNormalIsHidden = value;
                    OnPropertyChanged(() => PpduTypeNormal_IsHidden_);
                }
            }
        }

        [DoNotDisplay]
        [XmlIgnore]
        public bool RUAllocation20_IsHidden_
        {
            get
            {
                return RUAllocation20IsHidden;
            }
            private set
            {
                if (value != RUAllocation20IsHidden)
                {
                    RUAllocation20IsHidden = value;
                    OnPropertyChanged(() => RUAllocation20_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "RU Allocation")]
        public Wlan80211axRUAllocation20 RUAllocation20
        {
            get
            {
                return ruAllocation20;
            }
            set
            {
                // A change to any one bandwidth raises notifications for all four RU allocation
                // properties, because they share one display name and only one is visible at a
                // time.
                if (ruAllocation20 != value)
                {
                    ruAllocation20 = value;
                    // This flag makes ApplySettings send the value, but only from option version
                    // 20050 up.
                    ruAllocation20Updated = true;
                    OnPropertyChanged(() => RUAllocation20);
                    OnPropertyChanged(() => RUAllocation40);
                    OnPropertyChanged(() => RUAllocation80);
                    OnPropertyChanged(() => RUAllocation160);
                }
            }
        }
        
        [DoNotDisplay]
        [XmlIgnore]
        public bool RUAllocation40_IsHidden_
        {
            get
            {
                return RUAllocation40IsHidden;
            }
            private set
            {
                if (value != RUAllocation40IsHidden)
                {
                    RUAllocation40IsHidden = value;
                    OnPropertyChanged(() => RUAllocation40_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "RU Allocation")]
        public Wlan80211axRUAllocation40 RUAllocation40
        {
            get
            {
                return ruAllocation40;
            }
            set
            {
                if (ruAllocation40 != value)
                {
                    ruAllocation40 = value;
                    ruAllocation40Updated = true;
                    OnPropertyChanged(() => RUAllocation20);
                    OnPropertyChanged(() => RUAllocation40);
                    OnPropertyChanged(() => RUAllocation80);
                    OnPropertyChanged(() => RUAllocation160);
                }
            }
        }
        
        [DoNotDisplay]
        [XmlIgnore]
        public bool RUAllocation80_IsHidden_
        {
            get
            {
                return RUAllocation80IsHidden;
            }
            private set
            {
                if (value != RUAllocation80IsHidden)
                {
                    RUAllocation80IsHidden = value;
                    OnPropertyChanged(() => RUAllocation80_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "RU Allocation")]
        public Wlan80211axRUAllocation80 RUAllocation80
        {
            get
            {
                return ruAllocation80;
            }
            set
            {
                if (ruAllocation80 != value)
                {
                    ruAllocation80 = value;
                    ruAllocation80Updated = true;
                    OnPropertyChanged(() => RUAllocation20);
                    OnPropertyChanged(() => RUAllocation40);
                    OnPropertyChanged(() => RUAllocation80);
                    OnPropertyChanged(() => RUAllocation160);
                }
            }
        }
        
        [DoNotDisplay]
        [XmlIgnore]
        public bool RUAllocation160_IsHidden_
        {
            get
            {
                return RUAllocation160IsHidden;
            }
            private set
            {
                if (value != RUAllocation160IsHidden)
                {
                    RUAllocation160IsHidden = value;
                    OnPropertyChanged(() => RUAllocation160_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "RU Allocation")]
        public Wlan80211axRUAllocation160 RUAllocation160
        {
            get
            {
                return ruAllocation160;
            }
            set
            {
                if (ruAllocation160 != value)
                {
                    ruAllocation160 = value;
                    ruAllocation160Updated = true;
                    OnPropertyChanged(() => RUAllocation20);
                    OnPropertyChanged(() => RUAllocation40);
                    OnPropertyChanged(() => RUAllocation80);
                    OnPropertyChanged(() => RUAllocation160);
                }
            }
        }

        
        [DoNotDisplay]
        [XmlIgnore]
        public bool RUAllocationSide_IsHidden_
        {
            get
            {
                return RUAllocationSideIsHidden;
            }
            private set
            {
                if (value != RUAllocationSideIsHidden)
                {
                    RUAllocationSideIsHidden = value;
                    OnPropertyChanged(() => RUAllocationSide_IsHidden_);
                }
            }
        }
        /// <summary>
        /// Shown only for a trigger-based PPDU at 160 MHz. From option version 20050 up,
        /// ApplySettings sends it when its flag is set or the update is forced.
        /// </summary>
        [ReNaming(DisplayedText = "RU Allocation Side")]
        public Wlan80211axRUAllocationSide RUAllocationSide
        {
            get
            {
                return ruAllocationSide;
            }
            set
            {
                if (ruAllocationSide != value)
                {
                    ruAllocationSide = value;
                    ruAllocationSideUpdated = true;
                    OnPropertyChanged(() => RUAllocationSide);
                }
            }
        }



        [ReNaming(DisplayedText = "Evm Limits Mode")]
        public Wlan80211axEvmLimitsMode EvmLimitsMode
        {
            get
            {
                return evmLimitsMode;
            }
            set
            {
                if (evmLimitsMode != value)
                {
                    // Raises no PropertyChanged, so bound views do not refresh when this value is
                    // set from code.
                    evmLimitsModeUpdated = true;
                    evmLimitsMode = value;
                }
            }
        }

        [DoNotDisplay]
        [XmlIgnore]
        public bool EvmLimitsMode_IsHidden_
        {
            get
            {
                return EvmLimitsModeIsHidden;
            }
            private set
            {
                if (value != EvmLimitsModeIsHidden)
                {
                    EvmLimitsModeIsHidden = value;
                    OnPropertyChanged(() => EvmLimitsMode_IsHidden_);
                }
            }
        }


        [XmlIgnore]
        [DoNotDisplay]
        public bool GI_LtfSize_IsHidden_
        {
            get
            {
                return GI_LtfSizeIsHidden;
            }
            private set
            {
                if (value != GI_LtfSizeIsHidden)
                {
                    GI_LtfSizeIsHidden = value;
                    OnPropertyChanged(() => GI_LtfSize_IsHidden_);
                }
            }
        }

        [DoNotDisplay]
        [XmlIgnore]
        public bool GI_LtfSizeTB_IsHidden_
        {
            get
            {
                return GI_LtfSizeTBIsHidden;
            }
            private set
            {
                if (value != GI_LtfSizeTBIsHidden)
                {
                    GI_LtfSizeTBIsHidden = value;
                    OnPropertyChanged(() => GI_LtfSizeTB_IsHidden_);
                }
            }
        }

        [DoNotDisplay]
        [XmlIgnore]
        public bool GI_LtfSizeMU_IsHidden_
        {
            get
            {
                return GI_LtfSizeMUIsHidden;
            }
            private set
            {
                if (value != GI_LtfSizeMUIsHidden)
                {
                    GI_LtfSizeMUIsHidden = value;
                    OnPropertyChanged(() => GI_LtfSizeMU_IsHidden_);
                }
            }
        }
        [ReNaming(DisplayedText = "GI+LTF size")]
        public Wlan80211axGI_LtfSize GI_LtfSize
        {
            get
            {
                return giLtfSize;
            }
            set
            {
                // GI+LTF changes set no updated flag; ApplySettings sends the guard interval and
                // LTF size on every call anyway.
                if (giLtfSize != value)
                {
                    giLtfSize = value;
                    // All three GI+LTF properties are notified because they share the display name
                    // GI+LTF size and only the one for the current format is visible.
                    OnPropertyChanged(() => GI_LtfSize);
                    OnPropertyChanged(() => GI_LtfSizeTB);
                    OnPropertyChanged(() => GI_LtfSizeMU);
                }
            }
        }

        /// <summary>
        /// Read-only access to giLtfSize, next to axGI_LtfSizeTB and axGI_LtfSizeMU. Reading it
        /// raises no notification.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axGI_LtfSize axGI_LtfSize
        {
            get
            {
                return giLtfSize;
            }
        }
        

        /// <summary>
        /// Trigger-based GI+LTF choice. ReadSettings derives it from the guard interval and LTF
        /// size when the format is TB, Param_Hidden_Switch resets it on some format changes, and
        /// ApplySettings splits it back into the two values.
        /// </summary>
        [ReNaming(DisplayedText = "GI+LTF size")]
        [XmlIgnore]
        public Wlan80211axTBGI_LtfSize GI_LtfSizeTB
        {
            get
            {
                return giLtfSizeTB;
            }
            set
            {
                if (giLtfSizeTB != value)
                {
                    giLtfSizeTB = value;
                    OnPropertyChanged(() => GI_LtfSize);
                    OnPropertyChanged(() => GI_LtfSizeTB);
                    OnPropertyChanged(() => GI_LtfSizeMU);
                }
            }
        }
        
        [DoNotDisplay]
        [XmlIgnore]
        public Wlan80211axTBGI_LtfSize axGI_LtfSizeTB
        {
            get
            {
                return giLtfSizeTB;
            }
        }

        /// <summary>
        /// MU GI+LTF choice, handled the same way as the TB choice but read and sent only when the
        /// PPDU format is MU.
        /// </summary>
        [XmlIgnore]
        [ReNaming(DisplayedText = "GI+LTF size")]
        public Wlan80211axMUGI_LtfSize GI_LtfSizeMU
        {
            get
            {
                return giLtfSizeMU;
            }
            set
            {
                if (giLtfSizeMU != value)
                {
                    giLtfSizeMU = value;
                    OnPropertyChanged(() => GI_LtfSize);
                    OnPropertyChanged(() => GI_LtfSizeTB);
                    OnPropertyChanged(() => GI_LtfSizeMU);
                }
            }
        }
        
        [DoNotDisplay]
        [XmlIgnore]
        public Wlan80211axMUGI_LtfSize axGI_LtfSizeMU
        {
            get
            {
                return giLtfSizeMU;
            }
        }

        [XmlIgnore]
        [DoNotDisplay]
        public bool McsIndex_IsHidden_
        {
            get
            {
                return mcsIndexIsHidden;
            }
            private set
            {
                if (value != mcsIndexIsHidden)
                {
                    mcsIndexIsHidden = value;
                    OnPropertyChanged(() => McsIndex_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index")]
        public Wlan80211axMcsIndex McsIndex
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
                    // Keeps the normal index in step with the full one. Values past the last entry
                    // of the normal list map to Mcs0, so the two enums must share
                    // numbering up to that entry.
                    if ((int)value > (int)Wlan80211axMcsIndexNormal.Mcs11)
                    {
                        mcsIndexNormal = Wlan80211axMcsIndexNormal.Mcs0;
                    }
                    else
                    {
                        mcsIndexNormal = (Wlan80211axMcsIndexNormal)value;
                    }
                    OnPropertyChanged(() => McsIndex);
                    OnPropertyChanged(() => McsIndexNormal);
                }
            }
        }

        [XmlIgnore]
        [DoNotDisplay]
        public bool McsIndexNormal_IsHidden_
        {
            get
            {
                return mcsIndexNormalIsHidden;
            }
            private set
            {
                if (value != mcsIndexNormalIsHidden)
                {
                    mcsIndexNormalIsHidden = value;
                    OnPropertyChanged(() => McsIndexNormal_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "MCS Index Normal")]
        public Wlan80211axMcsIndexNormal McsIndexNormal
        {
            get
            {
                return mcsIndexNormal;
            }
            set
            {
                if (mcsIndexNormal != value)
                {
                    // Relies on the normal enum using the same numbers as the full enum for the
                    // entries they share.
                    mcsIndex = (Wlan80211axMcsIndex)value;
                    mcsIndexNormal = value;
                    mcsIndexUpdated = true;
                    OnPropertyChanged(() => McsIndex);
                    OnPropertyChanged(() => McsIndexNormal);
                }
            }
        }

        [DoNotDisplay]
        [XmlIgnore]
        public bool NumberOfSymbols_IsHidden_
        {
            get
            {
                return numberOfSymbolsIsHidden;
            }
            private set
            {
                if (value != numberOfSymbolsIsHidden)
                {
                    numberOfSymbolsIsHidden = value;
                    OnPropertyChanged(() => NumberOfSymbols_IsHidden_);
                }
            }
        }

        [NumericEntry(0, 1, false)]
        [ReNaming(DisplayedText = "Number of HE-SIG-B symbols")]
        public int NumberOfSymbols
        {
            get
            {
                return numberOfSymbols;
            }
            set
            {
                if (numberOfSymbols != value)
                {
                    numberOfSymbols = value;
                    numberOfSymbolsUpdated = true;
                    OnPropertyChanged(() => NumberOfSymbols);
                }
            }
        }
        [DoNotDisplay]
        [XmlIgnore]
        public bool RUAllocation1_IsHidden_
        {
            get
            {
                return ruAllocation1IsHidden;
            }
            private set
            {
                if (value != ruAllocation1IsHidden)
                {
                    ruAllocation1IsHidden = value;
                    OnPropertyChanged(() => RUAllocation1_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Unlike the four bandwidth enums, each RU allocation field notifies only itself. The
        /// eight fields have distinct display names, and all eight are visible at 160 MHz.
        /// </summary>
        [ReNaming(DisplayedText = "RU Allocation1")]
        [NumericEntry(0, 1, false)]
        public int RUAllocation1
        {
            get
            {
                return ruAllocation1;
            }
            set
            {
                if (ruAllocation1 != value)
                {
                    ruAllocation1 = value;
                    ruAllocation1Updated = true;
                    OnPropertyChanged(() => RUAllocation1);
                }
            }
        }
        [DoNotDisplay]
        [XmlIgnore]
        public bool RUAllocation2_IsHidden_
        {
            get
            {
                return ruAllocation2IsHidden;
            }
            private set
            {
                if (value != ruAllocation2IsHidden)
                {
                    ruAllocation2IsHidden = value;
                    OnPropertyChanged(() => RUAllocation2_IsHidden_);
                }
            }
        }

        [NumericEntry(0, 1, false)]
        [ReNaming(DisplayedText = "RU Allocation2")]
        public int RUAllocation2
        {
            get
            {
                return ruAllocation2;
            }
            set
            {
                if (ruAllocation2 != value)
                {
                    ruAllocation2 = value;
                    ruAllocation2Updated = true;
                    OnPropertyChanged(() => RUAllocation2);
                }
            }

        }
        [DoNotDisplay]
        [XmlIgnore]
        public bool RUAllocation3_IsHidden_
        {
            get
            {
                return ruAllocation3IsHidden;
            }
            private set
            {
                if (value != ruAllocation3IsHidden)
                {
                    ruAllocation3IsHidden = value;
                    OnPropertyChanged(() => RUAllocation3_IsHidden_);
                }
            }
        }

        [NumericEntry(0, 1, false)]
        [ReNaming(DisplayedText = "RU Allocation3")]
        public int RUAllocation3
        {
            get
            {
                return ruAllocation3;
            }
            set
            {
                if (ruAllocation3 != value)
                {
                    ruAllocation3 = value;
                    ruAllocation3Updated = true;
                    OnPropertyChanged(() => RUAllocation3);
                }
            }
        }

        [DoNotDisplay]
        [XmlIgnore]
        public bool RUAllocation4_IsHidden_
        {
            get
            {
                return ruAllocation4IsHidden;
            }
            private set
            {
                if (value != ruAllocation4IsHidden)
                {
                    ruAllocation4IsHidden = value;
                    OnPropertyChanged(() => RUAllocation4_IsHidden_);
                }
            }
        }

        [NumericEntry(0, 1, false)]
        [ReNaming(DisplayedText = "RU Allocation4")]
        public int RUAllocation4
        {
            get
            {
                return ruAllocation4;
            }
            set
            {
                if (ruAllocation4 != value)
                {
                    ruAllocation4 = value;
                    ruAllocation4Updated = true;
                    OnPropertyChanged(() => RUAllocation4);
                }
            }
        }
        [DoNotDisplay]
        [XmlIgnore]
        public bool RUAllocation5_IsHidden_
        {
            get
            {
                return ruAllocation5IsHidden;
            }
            private set
            {
                if (value != ruAllocation5IsHidden)
                {
                    ruAllocation5IsHidden = value;
                    OnPropertyChanged(() => RUAllocation5_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "RU Allocation5")]
        [NumericEntry(0, 1, false)]
        public int RUAllocation5
        {
            get
            {
                return ruAllocation5;
            }
            set
            {
                if (ruAllocation5 != value)
                {
                    ruAllocation5 = value;
                    ruAllocation5Updated = true;
                    OnPropertyChanged(() => RUAllocation5);
                }
            }
        }

        [DoNotDisplay]
        [XmlIgnore]
        public bool RUAllocation6_IsHidden_
        {
            get
            {
                return ruAllocation6IsHidden;
            }
            private set
            {
                if (value != ruAllocation6IsHidden)
                {
                    ruAllocation6IsHidden = value;
                    OnPropertyChanged(() => RUAllocation6_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "RU Allocation6")]
        [NumericEntry(0, 1, false)]
        public int RUAllocation6
        {
            get
            {
                return ruAllocation6;
            }
            set
            {
                if (ruAllocation6 != value)
                {
                    ruAllocation6 = value;
                    ruAllocation6Updated = true;
                    OnPropertyChanged(() => RUAllocation6);
                }
            }
        }
        [DoNotDisplay]
        [XmlIgnore]
        public bool RUAllocation7_IsHidden_
        {
            get
            {
                return ruAllocation7IsHidden;
            }
            private set
            {
                if (value != ruAllocation7IsHidden)
                {
                    ruAllocation7IsHidden = value;
                    OnPropertyChanged(() => RUAllocation7_IsHidden_);
                }
            }
        }

        [NumericEntry(0, 1, false)]
        [ReNaming(DisplayedText = "RU Allocation7")]
        public int RUAllocation7
        {
            get
            {
                return ruAllocation7;
            }
            set
            {
                if (ruAllocation7 != value)
                {
                    ruAllocation7 = value;
                    ruAllocation7Updated = true;
                    OnPropertyChanged(() => RUAllocation7);
                }
            }
        }
        [DoNotDisplay]
        [XmlIgnore]
        public bool RUAllocation8_IsHidden_
        {
            get
            {
                return ruAllocation8IsHidden;
            }
            private set
            {
                if (value != ruAllocation8IsHidden)
                {
                    ruAllocation8IsHidden = value;
                    OnPropertyChanged(() => RUAllocation8_IsHidden_);
                }
            }
        }

        [NumericEntry(0, 1, false)]
        [ReNaming(DisplayedText = "RU Allocation8")]
        public int RUAllocation8
        {
            get
            {
                return ruAllocation8;
            }
            set
            {
                if (ruAllocation8 != value)
                {
                    ruAllocation8 = value;
                    ruAllocation8Updated = true;
                    OnPropertyChanged(() => RUAllocation8);
                }
            }
        }

        #endregion

        #region IWlan80211axConfig

        [DoNotDisplay]
        public Wlan80211axMcsIndex axMcsIndex
        {
            get
            {
                // Without 4096-QAM support, the value sent to the instrument comes from the normal
                // MCS index list, cast back into the full enum.
                bool supportAx4096Qam = Mt8870xSrw.Config.SRWireless.supportAx4096Qam;
                if (supportAx4096Qam)
                {
                    return mcsIndex;
                }
                else
                {
                    return (Wlan80211axMcsIndex)mcsIndexNormal;
                }
            }
        }
        /// <summary>
        /// Returns the public GuardInterval field as ReadSettings loaded it from the instrument. It
        /// is not derived from the GI+LTF choice held by this segment.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axGuardInterval axGuardInterval
        {
            get
            {
                return GuardInterval;
            }
        }
        /// <summary>
        /// Returns ppduType even when the normal PPDU type list is the visible one.
        /// axPpduTypeNormalIsHidden below lets a caller tell which list is shown.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axPpduType axPpduType
        {
            get
            {
                return ppduType;
            }
        }
        [DoNotDisplay]
        public Wlan80211axPpduFormat axPpduFormat
        {
            get
            {
                return ppduFormat;
            }
        }
        [DoNotDisplay]
        public bool axPpduTypeNormalIsHidden
        {
            get
            {
                return ppduTypeNormalIsHidden;
            }
        }
        /// <summary>
        /// Returns LtfSize as read from the instrument, not the LTF size implied by the current
        /// GI+LTF choice.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axLtfSize axLtfSize
        {
            get
            {
                return LtfSize;
            }
        }
        [DoNotDisplay]
        public Wlan80211axEvmLimitsMode axEvmLimitsMode
        {
            get
            {
                return evmLimitsMode;
            }
        }
        /// <summary>
        /// The four bandwidth RU accessors return their backing fields whichever of them is
        /// visible.
        /// </summary>
        [DoNotDisplay]
        public Wlan80211axRUAllocation20 axRUAllocation20
        {
            get
            {
                return ruAllocation20;
            }
        }
        [DoNotDisplay]
        public Wlan80211axRUAllocation40 axRUAllocation40
        {
            get
            {
                return ruAllocation40;
            }
        }
        [DoNotDisplay]
        public Wlan80211axRUAllocation80 axRUAllocation80
        {
            get
            {
                return ruAllocation80;
            }
        }
        [DoNotDisplay]
        public Wlan80211axRUAllocation160 axRUAllocation160
        {
            get
            {
                return ruAllocation160;
            }
        }
        [DoNotDisplay]
        public Wlan80211axRUAllocationSide axRUAllocationSide
        {
            get
            {
                return ruAllocationSide;
            }
        }


        [DoNotDisplay]
        public Wlan80211axMUMcsIndex[] AxMUMcsIndex
        {
            get
            {
                // The getter raises PropertyChanged on every read, including the reads made in
                // ReadSettings, ApplySettings and SetDefaultValues.
                OnPropertyChanged(() => AxMUMcsIndex);
                return axMUMcsIndex;
            }
            set
            {
                // Only a different array reference counts as a change here; writing into elements
                // of the current array raises no notification and does not set
                // axMUMcsIndexChanged.
                if (axMUMcsIndex != value)
                {
                    axMUMcsIndex = value;
                    OnPropertyChanged(() => AxMUMcsIndex);
                }
            }
        }
        #endregion

        #region CaptureSegment overrides

        /// <summary>
        /// Adds the advanced unused tone measurement when the segment lacks it, at the end of the list.
        /// </summary>
        public void UnusedToneErrorCheck_And_Add()
        {
            AddMeasurementIfMissing(Measurements.Count, new Wlan80211axAdvancedUnusedToneMeasurement(Mt8870xSrw, this));
        }

        /// <summary>
        /// Reloads every setting from the instrument configuration and rebuilds the visibility of
        /// the variant controls. The order matters: the option version and MCS index come first,
        /// then visibility of the PPDU lists, then PpduType and PpduFormat, then
        /// Param_Hidden_Switch, then the flag reset, and last the values whose reads should stay
        /// marked as updated. ApplySettings calls this at its end, so after each apply the segment
        /// shows what the configuration returns.
        /// </summary>
        public override void ReadSettings()
        {
            // Call base class functionality
            base.ReadSettings();

            SRWirelessConfig srwireless = Mt8870xSrw.Config.SRWireless;

            // s is the installed option version. The thresholds below are cumulative: 20040
            // enables PPDU type, 20050 enables the trigger-based format, LTF size and RU
            // allocation settings, and 20070 enables MU settings. For example, 20060 gets the
            // first two groups but not the MU group.
            int s = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            // The extended MCS index is shown either when the instrument reports 14 EVM limits or
            // when the option version is 20050 or higher.
            bool dump = (Mt8870xSrw.Config.SRWireless.Wlan80211ax.EvmLimits.MaxNumberOfLimits == 14) ? true : false;
            
            // For example, with s at 20050 the extended MCS list is used even if the instrument
            // reports fewer than 14 EVM limits.
            if (s >= 20050)
            {
                dump = true;
            }

            // Loaded first because the GI+LTF derivation near the end of this method compares
            // against it.
            GuardInterval = srwireless.Wlan80211ax.GuardInterval;
            if (dump)
            {
                // The McsIndex setter also mirrors the value into the normal index and sets
                // mcsIndexUpdated. ResetSettingsChangedFlags clears that flag further down, so
                // this read alone does not cause a resend.
                McsIndex = srwireless.Wlan80211ax.McsIndex;
                McsIndex_IsHidden_ = false;
                McsIndexNormal_IsHidden_ = true;
            }
            else
            {
                // Without the extended index, any value above the last entry of the normal list
                // falls back to Mcs0 instead of being cast into a value the normal list
                // does not contain.
                if ((int)srwireless.Wlan80211ax.McsIndex > (int)Wlan80211axMcsIndexNormal.Mcs11)
                {
                    McsIndexNormal = Wlan80211axMcsIndexNormal.Mcs0;
                }
                else
                {
                    McsIndexNormal = (Wlan80211axMcsIndexNormal)srwireless.Wlan80211ax.McsIndex;
                }
                McsIndex_IsHidden_ = true;
                McsIndexNormal_IsHidden_ = false;
            }
            // Traced through the visibility rules. With s = 20045, the full type list and the
            // normal format list are shown. With s = 20060, the full type list and the
            // trigger-based format list are shown. With s = 20075, the full type list and the full
            // format list are shown. Below 20040, both normal lists are shown.
            if (s >= 20040)
            {
                PpduType_IsHidden_ = false;
                PpduTypeNormal_IsHidden_ = true;
                PpduFormat_IsHidden_ = true;
                PpduFormatTB_IsHidden_ = true;
                PpduFormatNormal_IsHidden_ = false;
                if (s >= 20050)
                {
                    PpduFormatNormal_IsHidden_ = true;
                    PpduFormatTB_IsHidden_ = false;
                    PpduFormat_IsHidden_ = true;
                }
                // Checked after the 20050 block so that, from 20070 up, the full PPDU format list
                // replaces the trigger-based one.
                if (s >= 20070)
                {
                    PpduFormatNormal_IsHidden_ = true;
                    PpduFormatTB_IsHidden_ = true;
                    PpduFormat_IsHidden_ = false;
                }
            }
            else
            {
                PpduType_IsHidden_ = true;
                PpduTypeNormal_IsHidden_ = false;
                PpduFormat_IsHidden_ = true;
                PpduFormatTB_IsHidden_ = true;
                PpduFormatNormal_IsHidden_ = false;
            }
            // These setters raise change notifications and set the updated flags; those flags are
            // cleared a few lines further down.
            PpduType = srwireless.Wlan80211ax.PpduType;
            // PpduType and PpduFormat each run Param_Hidden_Switch when their value changes. It
            // may therefore run once with the new type and the old format; the explicit call below
            // runs it again with both in place.
            PpduFormat = srwireless.Wlan80211ax.PpduFormat;

            LtfSize = srwireless.Wlan80211ax.LtfSize;
            // Below option version 20050 the instrument value is not read, and the trigger-based
            // LTF size stays at 2x.
            LtfSizeTB = Wlan80211axLtfSize.LtfSizeX2;
            if (s >= 20050)
            {
                LtfSizeTB = srwireless.Wlan80211ax.LtfSizeTB;
            }

            // Runs after the visibility flags above and after PpduType and PpduFormat are loaded,
            // because the MU branch of Param_Hidden_Switch reads the PPDU type and the update
            // flags to decide which RU allocation fields to show and whether to load their
            // starting values.
            Param_Hidden_Switch();

            // GetModulationScheme reads the mcsIndex field, which the McsIndexNormal setter also
            // writes when it changes the normal index.
            ModulationScheme = GetModulationScheme();

            // Flags are cleared here, before the RU allocation, EVM limits mode, GI+LTF and MU
            // values below are loaded, so those reads still mark their settings as updated and the
            // next ApplySettings sends them again even without forceUpdate.
            ResetSettingsChangedFlags();

            // Each RU enum is first reset to RUAllocation0 and is overwritten only from option
            // version 20050 up. For example, on version 20045 all four end at RUAllocation0,
            // whatever they held before.
            RUAllocation20 = Wlan80211axRUAllocation20.RUAllocation0;
            RUAllocation40 = Wlan80211axRUAllocation40.RUAllocation0;
            RUAllocation80 = Wlan80211axRUAllocation80.RUAllocation0;
            RUAllocation160 = Wlan80211axRUAllocation160.RUAllocation0;
            if (s >= 20050)
            {
                RUAllocation20 = srwireless.Wlan80211ax.RUAllocation20_query();
                RUAllocation40 = srwireless.Wlan80211ax.RUAllocation40_query();
                RUAllocation80 = srwireless.Wlan80211ax.RUAllocation80_query();
                RUAllocation160 = srwireless.Wlan80211ax.RUAllocation160_query();
            }

            // Same pattern as the RU enums: Mode_Less unless the option version allows reading the
            // instrument's mode.
            EvmLimitsMode = Wlan80211axEvmLimitsMode.Mode_Less;
            if (s >= 20050)
            {
                EvmLimitsMode = srwireless.Wlan80211ax.EvmLimitsMode;
            }
            
            RUAllocationSide = Wlan80211axRUAllocationSide.RUAllocationSide0;
            if (s >= 20050)
            {
                RUAllocationSide = srwireless.Wlan80211ax.RUAllocationSide;
            }

            // Works out the combined GI+LTF choice from the separate guard interval and LTF size
            // read from the instrument. A combination with no entry of its own falls back to 0.8
            // us with 2x LTF.
            if (PpduFormat == Wlan80211axPpduFormat.PpduTypeSU)
            {
                
                // When the guard interval matches none of the three tested values, GI_LtfSize is
                // not assigned and keeps whatever it held. As an example of the fallback, 1.6 us
                // read with 4x LTF becomes Gi08_LtfSize2x.
                if (GuardInterval == Wlan80211axGuardInterval.Gi08us)
                {
                    if (LtfSize == Wlan80211axLtfSize.LtfSizeX1)
                    {
                        GI_LtfSize = Wlan80211axGI_LtfSize.Gi08_LtfSize1x;
                    }
                    else if (LtfSize == Wlan80211axLtfSize.LtfSizeX2)
                    {
                        GI_LtfSize = Wlan80211axGI_LtfSize.Gi08_LtfSize2x;
                    }
                    else if (LtfSize == Wlan80211axLtfSize.LtfSizeX4)
                    {
                        GI_LtfSize = Wlan80211axGI_LtfSize.Gi08_LtfSize4x;
                    }
                    else
                    {
                        GI_LtfSize = Wlan80211axGI_LtfSize.Gi08_LtfSize2x;
                    }
                }
                else if (GuardInterval == Wlan80211axGuardInterval.Gi16us)
                {
                    if (LtfSize == Wlan80211axLtfSize.LtfSizeX2)
                    {
                        GI_LtfSize = Wlan80211axGI_LtfSize.Gi16_LtfSize2x;
                    }
                    else
                    {
                        GI_LtfSize = Wlan80211axGI_LtfSize.Gi08_LtfSize2x;
                    }
                }
                else if (GuardInterval == Wlan80211axGuardInterval.Gi32us)
                {
                    if (LtfSize == Wlan80211axLtfSize.LtfSizeX4)
                    {
                        GI_LtfSize = Wlan80211axGI_LtfSize.Gi32_LtfSize4x;
                    }
                    else
                    {
                        GI_LtfSize = Wlan80211axGI_LtfSize.Gi08_LtfSize2x;
                    }

                }
            }
            // These are separate if statements, but PpduFormat holds one value, so at most one of
            // the three blocks runs. A format that is none of the three leaves all GI+LTF choices
            // unchanged.
            if (PpduFormat == Wlan80211axPpduFormat.PpduTypeMU)
            {
                // Both branches under 0.8 us give the same MU choice, so in the MU format a 0.8 us
                // guard interval maps to Gi08_LtfSize2x whatever LTF size was read.
                if (GuardInterval == Wlan80211axGuardInterval.Gi08us)
                {
                    if (LtfSize == Wlan80211axLtfSize.LtfSizeX2)
                    {
                        GI_LtfSizeMU = Wlan80211axMUGI_LtfSize.Gi08_LtfSize2x;
                    }
                    else
                    {
                        GI_LtfSizeMU = Wlan80211axMUGI_LtfSize.Gi08_LtfSize2x;
                    }
                }
                else if (GuardInterval == Wlan80211axGuardInterval.Gi16us)
                {
                    if (LtfSize == Wlan80211axLtfSize.LtfSizeX2)
                    {
                        GI_LtfSizeMU = Wlan80211axMUGI_LtfSize.Gi16_LtfSize2x;
                    }
                    else
                    {
                        GI_LtfSizeMU = Wlan80211axMUGI_LtfSize.Gi08_LtfSize2x;
                    }
                }
                else if (GuardInterval == Wlan80211axGuardInterval.Gi32us)
                {
                    if (LtfSize == Wlan80211axLtfSize.LtfSizeX4)
                    {
                        GI_LtfSizeMU = Wlan80211axMUGI_LtfSize.Gi32_LtfSize4x;
                    }
                    else
                    {
                        GI_LtfSizeMU = Wlan80211axMUGI_LtfSize.Gi08_LtfSize2x;
                    }
                }
            }
            // In the trigger-based case, the 1.6 us guard interval maps onto the TB choices named
            // with 0.8 us, which is the reverse of the mapping that ApplySettings sends.
            if (PpduFormat == Wlan80211axPpduFormat.PpduTypeTB)
            {
                // Traced through the TB mapping: 1.6 us with 1x gives Gi16_LtfSize1x, 3.2 us with
                // 2x falls back to Gi16_LtfSize2x, and 0.8 us gives Gi16_LtfSize2x whatever the
                // LTF size.
                if (GuardInterval == Wlan80211axGuardInterval.Gi08us)
                {
                    GI_LtfSizeTB = Wlan80211axTBGI_LtfSize.Gi16_LtfSize2x;
                }
                else if (GuardInterval == Wlan80211axGuardInterval.Gi16us)
                {
                    if (LtfSize == Wlan80211axLtfSize.LtfSizeX1)
                    {
                        GI_LtfSizeTB = Wlan80211axTBGI_LtfSize.Gi16_LtfSize1x;
                    }
                    else if (LtfSize == Wlan80211axLtfSize.LtfSizeX2)
                    {
                        GI_LtfSizeTB = Wlan80211axTBGI_LtfSize.Gi16_LtfSize2x;
                    }
                    else
                    {
                        GI_LtfSizeTB = Wlan80211axTBGI_LtfSize.Gi16_LtfSize2x;
                    }

                }
                else if (GuardInterval == Wlan80211axGuardInterval.Gi32us)
                {
                    if (LtfSize == Wlan80211axLtfSize.LtfSizeX4)
                    {
                        GI_LtfSizeTB = Wlan80211axTBGI_LtfSize.Gi32_LtfSize4x;
                    }
                    else
                    {
                        GI_LtfSizeTB = Wlan80211axTBGI_LtfSize.Gi16_LtfSize2x;
                    }

                }
            }

            // The HE-SIG-B symbol count, the per-bandwidth RU allocation list and the MU MCS table
            // are read only from option version 20070 up.
            if (s >= 20070)
            {
                // Below option version 20070, NumberOfSymbols keeps its previous value, because
                // this is the only place it is read from the instrument.
                NumberOfSymbols = srwireless.Wlan80211ax.MU.SBLength;

                string strValue = null;
                // The query is chosen by the PPDU type loaded earlier in this method, so the RU
                // list read matches the bandwidth the instrument reports.
                if (PpduType == Wlan80211axPpduType.Ppdu20MHz)
                {
                    strValue = srwireless.Wlan80211ax.MU.RUAllocationHE20_query();
                }
                else if (PpduType == Wlan80211axPpduType.Ppdu40MHz)
                {
                    strValue = srwireless.Wlan80211ax.MU.RUAllocationHE40_query();
                }
                else if (PpduType == Wlan80211axPpduType.Ppdu80MHz)
                {
                    strValue = srwireless.Wlan80211ax.MU.RUAllocationHE80_query();
                }
                else if (PpduType == Wlan80211axPpduType.Ppdu160MHz)
                {
                    strValue = srwireless.Wlan80211ax.MU.RUAllocationHE160_query();
                }

                // Eight slots, one for each of RUAllocation1 to RUAllocation8. Every slot starts
                // at zero.
                int[] iRUAllocationArray = new int[8];
                // strValue stays null when PpduType matches none of the four branches, and Split
                // then throws; the query result is expected to be a comma-separated list of up to
                // eight integers.
                string[] strRUAllocationArray = strValue.Split(',');
                // More than eight comma-separated items would index past iRUAllocationArray and
                // throw; fewer leave the remaining slots at zero.
                for (int i = 0; i < strRUAllocationArray.Length; i++)
                {
                    // A field that does not parse leaves its slot at zero, because TryParse writes
                    // zero on failure and its result is ignored.
                    int.TryParse(strRUAllocationArray[i],out iRUAllocationArray[i]);
                }
                // Worked example: an 80 MHz query returning "208,115,115,115" gives RUAllocation1
                // = 208, RUAllocation2 to RUAllocation4 = 115, and RUAllocation5 to RUAllocation8
                // = 0. The hidden fields 5 to 8 are still overwritten with zero.
                RUAllocation1 = iRUAllocationArray[0];
                RUAllocation2 = iRUAllocationArray[1];
                RUAllocation3 = iRUAllocationArray[2];
                RUAllocation4 = iRUAllocationArray[3];
                RUAllocation5 = iRUAllocationArray[4];
                RUAllocation6 = iRUAllocationArray[5];
                RUAllocation7 = iRUAllocationArray[6];
                RUAllocation8 = iRUAllocationArray[7];


                // A separate MU query runs each time, and only its MUMcsIndex array is used.
                Wlan80211axMUMcsIndexResult axMUMcsIndexResult = srwireless.Wlan80211ax.MU.MUMcsIndexResult();
                // Copies exactly ruNum (74) entries into the existing array returned by
                // AxMUMcsIndex rather than replacing it, so the array reference held by this
                // segment stays the same; the result array must hold at least 74 entries or
                // Array.Copy throws.
                Array.Copy(axMUMcsIndexResult.MUMcsIndex, AxMUMcsIndex, ruNum);
            }

        }

        /// <summary>
        /// Derives the trigger-based GI+LTF choice from LtfSizeTB: 1x gives Gi16_LtfSize1x, 2x
        /// gives Gi16_LtfSize2x and 4x gives Gi32_LtfSize4x. Any other LtfSizeTB value leaves both
        /// unchanged. The GI_LtfSizeTB setter raises notifications for all three GI+LTF properties
        /// but sets no updated flag.
        /// </summary>
        public void GI_LtfSizeTB_LtfSizeTB()
        {
            if (LtfSizeTB == Wlan80211axLtfSize.LtfSizeX1)
            {
                GI_LtfSizeTB = Wlan80211axTBGI_LtfSize.Gi16_LtfSize1x;
                LtfSizeTB = Wlan80211axLtfSize.LtfSizeX1;
            }
            else if (LtfSizeTB == Wlan80211axLtfSize.LtfSizeX2)
            {
                GI_LtfSizeTB = Wlan80211axTBGI_LtfSize.Gi16_LtfSize2x;
                LtfSizeTB = Wlan80211axLtfSize.LtfSizeX2;
            }
            else if (LtfSizeTB == Wlan80211axLtfSize.LtfSizeX4)
            {
                GI_LtfSizeTB = Wlan80211axTBGI_LtfSize.Gi32_LtfSize4x;
                LtfSizeTB = Wlan80211axLtfSize.LtfSizeX4;
            }
        }

        /// <summary>
        /// Sets which controls are visible for the current PPDU format and type. Every PPDU format,
        /// PPDU type and PPDU format normal setter calls it. For the normal format list, the
        /// single-user branch is always taken.
        /// </summary>
        public void Param_Hidden_Switch()
        {
            // Single-user branch: hides every RU allocation control, the symbol count and the MU
            // and TB GI+LTF lists, and shows the single-user GI+LTF list.
            if (PpduFormat == Wlan80211axPpduFormat.PpduTypeSU || PpduFormatNormal_IsHidden_ == false)
            {
                RUAllocation20_IsHidden_ = true;
                RUAllocation40_IsHidden_ = true;
                RUAllocation80_IsHidden_ = true;
                RUAllocation160_IsHidden_ = true;
                RUAllocationSide_IsHidden_ = true;

                RUAllocation1_IsHidden_ = true;
                RUAllocation2_IsHidden_ = true;
                RUAllocation3_IsHidden_ = true;
                RUAllocation4_IsHidden_ = true;
                RUAllocation5_IsHidden_ = true;
                RUAllocation6_IsHidden_ = true;
                RUAllocation7_IsHidden_ = true;
                RUAllocation8_IsHidden_ = true;

                NumberOfSymbols_IsHidden_ = true;

                GI_LtfSize_IsHidden_ = false;
                GI_LtfSizeMU_IsHidden_ = true;
                GI_LtfSizeTB_IsHidden_ = true;

                EvmLimitsMode_IsHidden_ = true;

                //Reset setting on new PPDU format
                if (GI_LtfSizeTB == Wlan80211axTBGI_LtfSize.Gi16_LtfSize1x && previousPpduFormat == Wlan80211axPpduFormat.PpduTypeTB)
                {
                    // Example: leaving the TB format with Gi16_LtfSize1x selected sets the
                    // single-user choice to Gi08_LtfSize2x. Leaving TB with any other TB choice
                    // keeps the single-user choice as it was.
                    GI_LtfSize = Wlan80211axGI_LtfSize.Gi08_LtfSize2x;
                }


                // Updated at the end of each of the three branches. If PpduFormat matches no
                // branch, it is left as it was, so the next transition is judged against the last
                // format handled.
                previousPpduFormat = PpduFormat;

            }
            else if (PpduFormat == Wlan80211axPpduFormat.PpduTypeMU)
            {
                // MU branch: the per-bandwidth RU enums and the side selector are hidden here, and
                // the integer RU fields are shown by bandwidth below.
                RUAllocation20_IsHidden_ = true;
                RUAllocation40_IsHidden_ = true;
                RUAllocation80_IsHidden_ = true;
                RUAllocation160_IsHidden_ = true;
                RUAllocationSide_IsHidden_ = true;

                // The starting RU allocation values are loaded only when the type or the format
                // changed since the last reset of the flags, so values typed in by the user
                // survive a plain visibility refresh. The four blocks show 1, 2, 4 or 8 fields for
                // 20, 40, 80 or 160 MHz.
                if (PpduType == Wlan80211axPpduType.Ppdu160MHz)
                {
                    // Only ResetSettingsChangedFlags clears these two flags. After a type or
                    // format change, every later run of this branch therefore reloads the starting
                    // values, over anything typed in since, until the next apply or read clears
                    // the flags.
                    if (ppduTypeUpdated == true || ppduFormatUpdated == true)
                    {
                        // The 160 MHz starting values repeat the 80 MHz pattern for each half: 208
                        // followed by three 115s, twice.
                        RUAllocation1 = 208;
                        RUAllocation2 = 115;
                        RUAllocation3 = 115;
                        RUAllocation4 = 115;
                        RUAllocation5 = 208;
                        RUAllocation6 = 115;
                        RUAllocation7 = 115;
                        RUAllocation8 = 115;
                    }

                    RUAllocation1_IsHidden_ = false;
                    RUAllocation2_IsHidden_ = false;
                    RUAllocation3_IsHidden_ = false;
                    RUAllocation4_IsHidden_ = false;
                    RUAllocation5_IsHidden_ = false;
                    RUAllocation6_IsHidden_ = false;
                    RUAllocation7_IsHidden_ = false;
                    RUAllocation8_IsHidden_ = false;
                }
                else if (PpduType == Wlan80211axPpduType.Ppdu80MHz)
                {
                    if (ppduTypeUpdated == true || ppduFormatUpdated == true)
                    {
                        RUAllocation1 = 208;
                        RUAllocation2 = 115;
                        RUAllocation3 = 115;
                        RUAllocation4 = 115;
                    }

                    RUAllocation1_IsHidden_ = false;
                    RUAllocation2_IsHidden_ = false;
                    RUAllocation3_IsHidden_ = false;
                    RUAllocation4_IsHidden_ = false;
                    RUAllocation5_IsHidden_ = true;
                    RUAllocation6_IsHidden_ = true;
                    RUAllocation7_IsHidden_ = true;
                    RUAllocation8_IsHidden_ = true;

                }
                else if (PpduType == Wlan80211axPpduType.Ppdu40MHz)
                {
                    if (ppduTypeUpdated == true || ppduFormatUpdated == true)
                    {
                        RUAllocation1 = 200;
                        RUAllocation2 = 114;
                    }

                    RUAllocation1_IsHidden_ = false;
                    RUAllocation2_IsHidden_ = false;
                    RUAllocation3_IsHidden_ = true;
                    RUAllocation4_IsHidden_ = true;
                    RUAllocation5_IsHidden_ = true;
                    RUAllocation6_IsHidden_ = true;
                    RUAllocation7_IsHidden_ = true;
                    RUAllocation8_IsHidden_ = true;

                }
                else if (PpduType == Wlan80211axPpduType.Ppdu20MHz)
                {
                    if (ppduTypeUpdated == true || ppduFormatUpdated == true)
                    {
                        // At 20 MHz only RUAllocation1 is loaded. Fields 2 to 8 keep their values
                        // but are hidden.
                        RUAllocation1 = 192;
                    }

                    RUAllocation1_IsHidden_ = false;
                    RUAllocation2_IsHidden_ = true;
                    RUAllocation3_IsHidden_ = true;
                    RUAllocation4_IsHidden_ = true;
                    RUAllocation5_IsHidden_ = true;
                    RUAllocation6_IsHidden_ = true;
                    RUAllocation7_IsHidden_ = true;
                    RUAllocation8_IsHidden_ = true;

                }

                // The HE-SIG-B symbol count is shown only in this branch.
                NumberOfSymbols_IsHidden_ = false;

                GI_LtfSize_IsHidden_ = true;
                GI_LtfSizeMU_IsHidden_ = false;
                GI_LtfSizeTB_IsHidden_ = true;

                EvmLimitsMode_IsHidden_ = true;

                //Support reset setting on new PPDU format
                if ((GI_LtfSizeTB == Wlan80211axTBGI_LtfSize.Gi16_LtfSize1x && previousPpduFormat == Wlan80211axPpduFormat.PpduTypeTB)
                    || ((GI_LtfSize == Wlan80211axGI_LtfSize.Gi08_LtfSize1x 
                    || GI_LtfSize == Wlan80211axGI_LtfSize.Gi08_LtfSize4x) 
                    && previousPpduFormat == Wlan80211axPpduFormat.PpduTypeSU))
                {
                    // Example: switching from single-user with Gi08_LtfSize4x to MU sets the MU
                    // choice to Gi08_LtfSize2x. Switching from single-user with Gi08_LtfSize2x
                    // keeps the MU choice as it was.
                    GI_LtfSizeMU = Wlan80211axMUGI_LtfSize.Gi08_LtfSize2x;
                }

                previousPpduFormat = PpduFormat;
            }

            else if (PpduFormat == Wlan80211axPpduFormat.PpduTypeTB)
            {
                // Trigger-based branch: only the TB GI+LTF list is shown, and the MU integer RU
                // fields and the symbol count are hidden.
                NumberOfSymbols_IsHidden_ = true;

                GI_LtfSizeTB_IsHidden_ = false;
                GI_LtfSizeMU_IsHidden_ = true;
                GI_LtfSize_IsHidden_ = true;

                EvmLimitsMode_IsHidden_ = true;

                RUAllocation1_IsHidden_ = true;
                RUAllocation2_IsHidden_ = true;
                RUAllocation3_IsHidden_ = true;
                RUAllocation4_IsHidden_ = true;
                RUAllocation5_IsHidden_ = true;
                RUAllocation6_IsHidden_ = true;
                RUAllocation7_IsHidden_ = true;
                RUAllocation8_IsHidden_ = true;

                // Exactly one bandwidth RU enum is shown, the one matching PpduType, and the side
                // selector only at 160 MHz. A type outside the four leaves these flags as they
                // were.
                if (PpduType == Wlan80211axPpduType.Ppdu160MHz)
                {
                    RUAllocation20_IsHidden_ = true;
                    RUAllocation40_IsHidden_ = true;
                    RUAllocation80_IsHidden_ = true;
                    RUAllocation160_IsHidden_ = false;
                    RUAllocationSide_IsHidden_ = false;
                }
                else if (PpduType == Wlan80211axPpduType.Ppdu80MHz)
                {
                    RUAllocation20_IsHidden_ = true;
                    RUAllocation40_IsHidden_ = true;
                    RUAllocation80_IsHidden_ = false;
                    RUAllocation160_IsHidden_ = true;
                    RUAllocationSide_IsHidden_ = true;
                }
                else if (PpduType == Wlan80211axPpduType.Ppdu40MHz)
                {
                    RUAllocation20_IsHidden_ = true;
                    RUAllocation40_IsHidden_ = false;
                    RUAllocation80_IsHidden_ = true;
                    RUAllocation160_IsHidden_ = true;
                    RUAllocationSide_IsHidden_ = true;
                }
                else if (PpduType == Wlan80211axPpduType.Ppdu20MHz)
                {
                    RUAllocation20_IsHidden_ = false;
                    RUAllocation40_IsHidden_ = true;
                    RUAllocation80_IsHidden_ = true;
                    RUAllocation160_IsHidden_ = true;
                    RUAllocationSide_IsHidden_ = true;
                }

                //Support reset setting on new PPDU format
                if (((GI_LtfSize == Wlan80211axGI_LtfSize.Gi08_LtfSize1x 
                    || GI_LtfSize == Wlan80211axGI_LtfSize.Gi08_LtfSize2x 
                    || GI_LtfSize == Wlan80211axGI_LtfSize.Gi08_LtfSize4x) 
                    && previousPpduFormat == Wlan80211axPpduFormat.PpduTypeSU) 
                    || (GI_LtfSizeMU == Wlan80211axMUGI_LtfSize.Gi08_LtfSize2x 
                    && previousPpduFormat == Wlan80211axPpduFormat.PpduTypeMU))
                {
                    // The trigger-based GI+LTF is reset to its 2x choice when the previous format
                    // left a single-user choice that uses the 0.8 us guard interval, or left the
                    // MU default.
                    GI_LtfSizeTB = Wlan80211axTBGI_LtfSize.Gi16_LtfSize2x;
                }

                // The MU and single-user choices are reset too, so a 1x LTF setting from one
                // format does not carry over into a format that lacks it.
                if ((GI_LtfSizeTB == Wlan80211axTBGI_LtfSize.Gi16_LtfSize1x 
                    && previousPpduFormat == Wlan80211axPpduFormat.PpduTypeTB) 
                    || ((GI_LtfSize == Wlan80211axGI_LtfSize.Gi08_LtfSize1x 
                    || GI_LtfSize == Wlan80211axGI_LtfSize.Gi08_LtfSize4x) 
                    && previousPpduFormat == Wlan80211axPpduFormat.PpduTypeSU))
                {
                    GI_LtfSizeMU = Wlan80211axMUGI_LtfSize.Gi08_LtfSize2x;
                }

                if (GI_LtfSizeTB == Wlan80211axTBGI_LtfSize.Gi16_LtfSize1x 
                    && previousPpduFormat == Wlan80211axPpduFormat.PpduTypeTB)
                {
                    // Here previousPpduFormat is TB only when the previous run was also in this
                    // branch, for example after a PPDU type change while staying in TB. With
                    // Gi16_LtfSize1x selected, such a run resets both the MU and the single-user
                    // choices to 0.8 us with 2x.
                    GI_LtfSize = Wlan80211axGI_LtfSize.Gi08_LtfSize2x;
                }

                previousPpduFormat = PpduFormat;
            }
        }
        /// <summary>
        /// Applies changed settings to the warging engine.
        /// </summary>
        /// <param name="forceUpdate">Whether to force the update, even if no settings have changed.</param>
        public override void ApplySettings(bool forceUpdate)
        {
            // Call base class functionality
            base.ApplySettings(forceUpdate);

            // Values are sent in a fixed order: MCS index, PPDU type, PPDU format, EVM limits
            // mode, the bandwidth RU enums and side, guard interval and LTF size, and last the MU
            // settings. The GI+LTF split below reads PpduFormat after any forced change to
            // single-user.
            SRWirelessConfig srwireless = Mt8870xSrw.Config.SRWireless;
            bool supportAx4096Qam = Mt8870xSrw.Config.SRWireless.supportAx4096Qam;
            // The MCS visibility set here is overwritten by the ReadSettings call at the end of
            // this method. ReadSettings decides it from the EVM limit count and the option version
            // instead.
            if (supportAx4096Qam)
            {
                McsIndex_IsHidden_ = false;
                McsIndexNormal_IsHidden_ = true;
            }
            else
            {
                McsIndex_IsHidden_ = true;
                McsIndexNormal_IsHidden_ = false;
            }
            

            if (mcsIndexUpdated || forceUpdate)
            {
                // Without 4096-QAM support, the normal index is sent cast into the full enum,
                // which matches what axMcsIndex returns.
                if (supportAx4096Qam)
                {
                    srwireless.Wlan80211ax.McsIndex = McsIndex;
                }
                else
                {
                    srwireless.Wlan80211ax.McsIndex = (Wlan80211axMcsIndex)McsIndexNormal;
                }
            }

            

            // PpduType is sent as the full type even when the normal type list is the one shown.
            if (ppduTypeUpdated || forceUpdate)
            {
                srwireless.Wlan80211ax.PpduType = PpduType;
            }
            // s drives every version gate below: format forcing at 20040 and under, EVM mode and
            // RU enums from 20050, and MU settings from 20070.
            int s = WlanSTATSRWVERS.OptionCheckTB_160MHz();
           
            if (ppduFormatUpdated || forceUpdate)
            {
                // Option versions up to 20040 support only single-user PPDUs, so the format is
                // forced to HE_SU before it is sent.
                if (s <= 20040)
                {
                    // Example: with s = 20040 and the MU format selected, the setter switches the
                    // segment to single-user and runs Param_Hidden_Switch, and single-user is what
                    // gets sent.
                    PpduFormat = Wlan80211axPpduFormat.PpduTypeSU;
                }
                srwireless.Wlan80211ax.PpduFormat = PpduFormat;
            }

            if (evmLimitsModeUpdated || forceUpdate)
            {
                // Below 20050 the mode is not sent, and its flag is still cleared at the end of
                // this method.
                if (s >= 20050)
                {
                    srwireless.Wlan80211ax.EvmLimitsMode = EvmLimitsMode;
                }
            }

            // RU allocation and RU allocation side exist on the instrument only from option
            // version 20050 up, so they are not sent on older versions even when forceUpdate is
            // set.
            if (s >= 20050)
            {
                if (ruAllocation20Updated || forceUpdate)
                {
                    // Each enum is wrapped in a new VsgRUAllocation object before assignment.
                    // Without forceUpdate, only the bandwidths whose flag is set are sent; with
                    // it, all four go out.
                    VsgRUAllocation20 axRUAllocation20b = new VsgRUAllocation20(RUAllocation20);
                    srwireless.Wlan80211ax.RUAllocation20 = axRUAllocation20b;
                }
                if (ruAllocation40Updated || forceUpdate)
                {
                    VsgRUAllocation40 axRUAllocation40b = new VsgRUAllocation40(RUAllocation40);
                    srwireless.Wlan80211ax.RUAllocation40 = axRUAllocation40b;
                }

                if (ruAllocation80Updated || forceUpdate)
                {
                    VsgRUAllocation80 axRUAllocation80b = new VsgRUAllocation80(RUAllocation80);
                    srwireless.Wlan80211ax.RUAllocation80 = axRUAllocation80b;
                }

                if (ruAllocation160Updated || forceUpdate)
                {
                    VsgRUAllocation160 axRUAllocation160b = new VsgRUAllocation160(RUAllocation160);
                    srwireless.Wlan80211ax.RUAllocation160 = axRUAllocation160b;
                }

                if (ruAllocationSideUpdated || forceUpdate)
                {
                    srwireless.Wlan80211ax.RUAllocationSide = RUAllocationSide;
                }
            }


            // Splits the combined GI+LTF choice of the active format back into a guard interval
            // and an LTF size. These are sent on every call, whether or not they changed. A
            // combination that matches no branch sends nothing.
            if (GI_LtfSize == Wlan80211axGI_LtfSize.Gi08_LtfSize1x && PpduFormat == Wlan80211axPpduFormat.PpduTypeSU)
            {
                // The chain is else-if and each condition tests the format. Only the GI+LTF choice
                // of the current format is used, and a choice left in another format's list is
                // ignored.
                srwireless.Wlan80211ax.GuardInterval = Wlan80211axGuardInterval.Gi08us;
                srwireless.Wlan80211ax.LtfSize = Wlan80211axLtfSize.LtfSizeX1;
            }
            else if (GI_LtfSize == Wlan80211axGI_LtfSize.Gi08_LtfSize2x && PpduFormat == Wlan80211axPpduFormat.PpduTypeSU)
            {
                srwireless.Wlan80211ax.GuardInterval = Wlan80211axGuardInterval.Gi08us;
                srwireless.Wlan80211ax.LtfSize = Wlan80211axLtfSize.LtfSizeX2;
            }
            else if (GI_LtfSize == Wlan80211axGI_LtfSize.Gi08_LtfSize4x && PpduFormat == Wlan80211axPpduFormat.PpduTypeSU)
            {
                srwireless.Wlan80211ax.GuardInterval = Wlan80211axGuardInterval.Gi08us;
                srwireless.Wlan80211ax.LtfSize = Wlan80211axLtfSize.LtfSizeX4;
            }
            else if (GI_LtfSize == Wlan80211axGI_LtfSize.Gi16_LtfSize2x && PpduFormat == Wlan80211axPpduFormat.PpduTypeSU)
            {
                srwireless.Wlan80211ax.GuardInterval = Wlan80211axGuardInterval.Gi16us;
                srwireless.Wlan80211ax.LtfSize = Wlan80211axLtfSize.LtfSizeX2;
            }
            else if (GI_LtfSize == Wlan80211axGI_LtfSize.Gi32_LtfSize4x && PpduFormat == Wlan80211axPpduFormat.PpduTypeSU)
            {
                // Example: single-user with Gi32_LtfSize4x sends 3.2 us and 4x, and ReadSettings
                // maps 3.2 us with 4x back to Gi32_LtfSize4x.
                srwireless.Wlan80211ax.GuardInterval = Wlan80211axGuardInterval.Gi32us;
                srwireless.Wlan80211ax.LtfSize = Wlan80211axLtfSize.LtfSizeX4;
            }
            else if (GI_LtfSizeTB == Wlan80211axTBGI_LtfSize.Gi16_LtfSize1x && PpduFormat == Wlan80211axPpduFormat.PpduTypeTB)
            {
                srwireless.Wlan80211ax.GuardInterval = Wlan80211axGuardInterval.Gi16us;
                srwireless.Wlan80211ax.LtfSize = Wlan80211axLtfSize.LtfSizeX1;
            }
            else if (GI_LtfSizeTB == Wlan80211axTBGI_LtfSize.Gi16_LtfSize2x && PpduFormat == Wlan80211axPpduFormat.PpduTypeTB)
            {
                // Example: TB with Gi16_LtfSize2x sends 1.6 us and 2x, and ReadSettings maps that
                // back to Gi16_LtfSize2x. TB with Gi16_LtfSize1x sends 1.6 us and 1x, which also
                // comes back unchanged.
                srwireless.Wlan80211ax.GuardInterval = Wlan80211axGuardInterval.Gi16us;
                srwireless.Wlan80211ax.LtfSize = Wlan80211axLtfSize.LtfSizeX2;
            }
            else if (GI_LtfSizeTB == Wlan80211axTBGI_LtfSize.Gi32_LtfSize4x && PpduFormat == Wlan80211axPpduFormat.PpduTypeTB)
            {
                srwireless.Wlan80211ax.GuardInterval = Wlan80211axGuardInterval.Gi32us;
                srwireless.Wlan80211ax.LtfSize = Wlan80211axLtfSize.LtfSizeX4;
            }
            else if (GI_LtfSizeMU == Wlan80211axMUGI_LtfSize.Gi08_LtfSize2x && PpduFormat == Wlan80211axPpduFormat.PpduTypeMU)
            {
                srwireless.Wlan80211ax.GuardInterval = Wlan80211axGuardInterval.Gi08us;
                srwireless.Wlan80211ax.LtfSize = Wlan80211axLtfSize.LtfSizeX2;
            }
            else if (GI_LtfSizeMU == Wlan80211axMUGI_LtfSize.Gi16_LtfSize2x && PpduFormat == Wlan80211axPpduFormat.PpduTypeMU)
            {
                // Example: MU with Gi16_LtfSize2x sends 1.6 us and 2x, and ReadSettings maps that
                // back to the same MU choice.
                srwireless.Wlan80211ax.GuardInterval = Wlan80211axGuardInterval.Gi16us;
                srwireless.Wlan80211ax.LtfSize = Wlan80211axLtfSize.LtfSizeX2;
            }
            else if (GI_LtfSizeMU == Wlan80211axMUGI_LtfSize.Gi32_LtfSize4x && PpduFormat == Wlan80211axPpduFormat.PpduTypeMU)
            {
                srwireless.Wlan80211ax.GuardInterval = Wlan80211axGuardInterval.Gi32us;
                srwireless.Wlan80211ax.LtfSize = Wlan80211axLtfSize.LtfSizeX4;
            }
          
            

            // Below option version 20070, none of the MU settings are sent, even with forceUpdate,
            // and their flags are still cleared afterwards.
            if (s >= 20070)
            {
                if (numberOfSymbolsUpdated || forceUpdate)
                {
                    srwireless.Wlan80211ax.MU.SBLength = NumberOfSymbols;
                }
                // Any single changed RU field sends the whole list for the current bandwidth. The
                // first item is the bandwidth text from GetPpduTypeText, followed by 1, 2, 4 or 8
                // values.
                if (ruAllocation1Updated || ruAllocation2Updated || ruAllocation3Updated || ruAllocation4Updated || ruAllocation5Updated || ruAllocation6Updated || ruAllocation7Updated || ruAllocation8Updated || forceUpdate)
                {
                    if (PpduType == Wlan80211axPpduType.Ppdu20MHz)
                    {
                        // At 20 MHz only RUAllocation1 is sent. Fields 2 to 8 may still hold
                        // values from a wider bandwidth and are left out.
                        string[] strPara = new string[] { GetPpduTypeText(PpduType), RUAllocation1.ToString() };
                        srwireless.Wlan80211ax.MU.SetRUAllocation(strPara);
                    }

                    else if (PpduType == Wlan80211axPpduType.Ppdu40MHz)
                    {
                        // Example: at 40 MHz with the starting values, the list sent is "HE40",
                        // "200", "114".
                        string[] strPara = new string[] { GetPpduTypeText(PpduType), RUAllocation1.ToString(), RUAllocation2.ToString() };
                        srwireless.Wlan80211ax.MU.SetRUAllocation(strPara);
                    }
                    else if (PpduType == Wlan80211axPpduType.Ppdu80MHz)
                    {
                        string[] strPara = new string[] { GetPpduTypeText(PpduType), RUAllocation1.ToString(), RUAllocation2.ToString(), RUAllocation3.ToString(), RUAllocation4.ToString() };
                        srwireless.Wlan80211ax.MU.SetRUAllocation(strPara);
                    }
                    else if (PpduType == Wlan80211axPpduType.Ppdu160MHz)
                    {
                        // At 160 MHz all eight fields are sent, nine items in all.
                        string[] strPara = new string[] { GetPpduTypeText(PpduType), RUAllocation1.ToString(), RUAllocation2.ToString(), RUAllocation3.ToString(), RUAllocation4.ToString(), RUAllocation5.ToString(), RUAllocation6.ToString(), RUAllocation7.ToString(), RUAllocation8.ToString() };
                        srwireless.Wlan80211ax.MU.SetRUAllocation(strPara);
                    }
                }
                // axMUMcsIndexChanged is public and is never set inside this class, so the MU MCS
                // table is sent only with forceUpdate unless outside code raises the flag.
                if (axMUMcsIndexChanged || forceUpdate)
                {
                    // Sends all 74 entries of the current array in one call.
                    srwireless.Wlan80211ax.MU.SetMCS(ruNum, AxMUMcsIndex);
                }
            }
            // Reset the flags
            ResetSettingsChangedFlags();

            // Reload settings from the engine
            ReadSettings();
        }

        /// <summary>
        /// Converts a PPDU type into the bandwidth text placed first in the RU allocation list.
        /// Being private, it is called only from ApplySettings.
        /// </summary>
        private string GetPpduTypeText(Wlan80211axPpduType value)
        {
            // Returns an empty string for any PPDU type other than the four listed, and that text
            // would still be sent as the first item of the RU allocation list.
            Wlan80211axPpduType PpduTypeText = value;

            switch (PpduTypeText)
            {
                case Wlan80211axPpduType.Ppdu20MHz:
                    return "HE20";

                case Wlan80211axPpduType.Ppdu40MHz:
                    return "HE40";

                case Wlan80211axPpduType.Ppdu80MHz:
                    return "HE80";

                case Wlan80211axPpduType.Ppdu160MHz:
                    return "HE160";

                default:
                    return "";
            }
        }

        /// <summary>
        /// Reads the full MCS index field. Any value not listed, including the 1024-QAM and
        /// 4096-QAM entries, is reported as 256-QAM.
        /// </summary>
        internal override WlanModulationScheme GetModulationScheme()
        {
            // Reads the mcsIndex field, not axMcsIndex, so the result follows the full index even
            // when the normal list is the one sent. Traced through: Mcs5 gives 64-QAM, and Mcs8
            // falls through to 256-QAM.
            switch (mcsIndex)
            {
                case Wlan80211axMcsIndex.Mcs0:
                    return WlanModulationScheme.Bpsk;

                case Wlan80211axMcsIndex.Mcs1:
                case Wlan80211axMcsIndex.Mcs2:
                    return WlanModulationScheme.Qpsk;

                case Wlan80211axMcsIndex.Mcs3:
                case Wlan80211axMcsIndex.Mcs4:
                    return WlanModulationScheme.SixteenQam;

                case Wlan80211axMcsIndex.Mcs5:
                case Wlan80211axMcsIndex.Mcs6:
                case Wlan80211axMcsIndex.Mcs7:
                    return WlanModulationScheme.SixtyFourQam;

                default:
                    return WlanModulationScheme.TwoFiftySixQam;
            }
        }



        /// <summary>
        /// The disposed flag makes a second call do nothing, so the handler is removed and the base
        /// class disposed only once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.PropertyChanged -= PropertyChangedHandler;
                // The handler is removed before the base class is disposed, so notifications
                // raised during base disposal do not reach it.
                base.Dispose(disposing);
                this.disposed = true;
            }
        }
        #endregion

        /// <summary>
        /// Attached in both constructors and removed in Dispose. It receives notifications from
        /// every setter in this class but acts only on the name McsIndex.
        /// </summary>
        private void PropertyChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change to McsIndex refreshes ModulationScheme; setting McsIndexNormal on its
            // own also raises the McsIndex notification, which reaches this handler.
            if (e.PropertyName == "McsIndex")
            {
                ModulationScheme = GetModulationScheme();
            }
        }

        /// <summary>
        /// Validation of values for corresponding properties
        /// </summary>
        /// <param name="propertyName">the name of the property</param>
        /// <returns>the error message</returns>
        [DoNotDisplay]
        public override string this[string propertyName]
        {
            get
            {
                // Names are compared exactly. A name that differs in case, or any name not listed,
                // returns an empty string.
                if ("NumberOfSymbols" == propertyName)
                {
                    return ValidateNumberOfSymbols();
                }
                else if ("RUAllocation1" == propertyName)
                {
                    return ValidateRUAllocation(RUAllocation1);
                }
                else if ("RUAllocation2" == propertyName)
                {
                    return ValidateRUAllocation(RUAllocation2);
                }
                else if ("RUAllocation3" == propertyName)
                {
                    return ValidateRUAllocation(RUAllocation3);
                }
                else if ("RUAllocation4" == propertyName)
                {
                    return ValidateRUAllocation(RUAllocation4);
                }
                else if ("RUAllocation5" == propertyName)
                {
                    return ValidateRUAllocation(RUAllocation5);
                }
                else if ("RUAllocation6" == propertyName)
                {
                    return ValidateRUAllocation(RUAllocation6);
                }
                else if ("RUAllocation7" == propertyName)
                {
                    return ValidateRUAllocation(RUAllocation7);
                }
                else if ("RUAllocation8" == propertyName)
                {
                    return ValidateRUAllocation(RUAllocation8);
                }
                return string.Empty;
            }
        }
        /// <summary>
        /// Clears every updated flag and axMUMcsIndexChanged, but not previousPpduFormat or any
        /// IsHidden flag. Param_Hidden_Switch reads ppduTypeUpdated and ppduFormatUpdated, so
        /// calling this decides whether the MU branch reloads starting RU values on its next run.
        /// </summary>
        private void ResetSettingsChangedFlags()
        {
            ppduTypeUpdated = false;
            ppduFormatUpdated = false;
            mcsIndexUpdated = false;
            ruAllocation20Updated = false;
            ruAllocation40Updated = false;
            ruAllocation80Updated = false;
            ruAllocation160Updated = false;
            ruAllocationSideUpdated = false;
            evmLimitsModeUpdated = false;
            numberOfSymbolsUpdated = false;
            ruAllocation1Updated = false;
            ruAllocation2Updated = false;
            ruAllocation3Updated = false;
            ruAllocation4Updated = false;
            ruAllocation5Updated = false;
            ruAllocation6Updated = false;
            ruAllocation7Updated = false;
            ruAllocation8Updated = false;
            axMUMcsIndexChanged = false;
        }
        /// <summary>
        /// Set default values.
        /// </summary>
        private void SetDefaultValues()
        {
            // GuardInterval, ppduType, ppduTypeNormal, mcsIndex, ppduFormat, LtfSize, giLtfSize
            // and evmLimitsMode are written directly. They raise no notification and set no
            // updated flag.
            GuardInterval = DefaultGuardInterval;
            // Because the type and format are written through their fields, Param_Hidden_Switch
            // does not run here. Visibility stays as it was until ReadSettings or a type or format
            // setter runs it.
            ppduType = DefaultPPDUType;
            ppduTypeNormal = DefaultPPDUTypeNormal;
            RUAllocation20 = DefaultRUAllocation20;
            RUAllocation40 = DefaultRUAllocation40;
            RUAllocation80 = DefaultRUAllocation80;
            RUAllocation160 = DefaultRUAllocation160;
            RUAllocationSide = DefaultRUAllocationSide;
            mcsIndex = DefaultMCSIndex;
            ppduFormat = DefaultPPDUFormat;
            LtfSize = DefaultLtfSize;
            // Only the single-user GI+LTF choice gets a default. The TB and MU choices keep
            // whatever they held until ReadSettings derives them.
            giLtfSize = DefaultGI_LtfSize;

            evmLimitsMode = Default_EvmLimitsMode;

            DefaultFrequencyMHz = Default80211axFrequencyMHz;
            NumberOfSymbols = DefaultNumberOfSymbols;

            for (int i = 0; i < ruNum; i++)
            {
                // Every one of the ruNum (74) MU MCS entries starts at the 1024-QAM 5/6 entry.
                AxMUMcsIndex[i] = Wlan80211axMUMcsIndex.Mcs11;
            }

            int s = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            
        }

        /// <summary>
        /// Called from the string indexer for "NumberOfSymbols". ValidateSetting receives the upper
        /// limit before the lower one.
        /// </summary>
        private string ValidateNumberOfSymbols()
        {
            // Accepts 1 to 99 symbols.
            return ValidateSetting(NumberOfSymbols, NumberOfSymbolsUpperLimit, NumberOfSymbolsLowerLimit, "Number of HE-SIG-B Symbols", "");
        }

        /// <summary>
        /// Called from the string indexer for each of RUAllocation1 to RUAllocation8, with that
        /// field's current value.
        /// </summary>
        private string ValidateRUAllocation(int ruAllocation)
        {
            // Every RU allocation field reports its error under the name "RUAllocation1"; the
            // allowed range is 0 to 255.
            return ValidateSetting(ruAllocation, RUAllocationUpperLimit, RUAllocationLowerLimit, "RUAllocation1", "");
        }
    }
}
