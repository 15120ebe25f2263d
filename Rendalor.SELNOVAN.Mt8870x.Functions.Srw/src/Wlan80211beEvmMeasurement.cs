using System;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.UI; // required for "[DoNotDisplay]".

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// EVM measurement limits.
    /// </summary>
    public class Wlan80211beEvmMeasurement : WlanOfdmEvmMeasurement
    {
        /// <summary>
        /// Cached standard EVM limit table, fetched lazily from the configuration when null. Its
        /// MaxNumberOfLimits equal to 14 is what most methods use to decide that MCS12 and MCS13
        /// entries exist. The EVM lambdas read this field each time they are called, so replacing
        /// the object later redirects every bound standard EVM entry to the new table.
        /// </summary>
        [NonSerialized]
        private Wlan80211beEvmLimits               mt8870xSrwEvmLimits;
        /// <summary>
        /// Table behind the Less-mode EVM entries; it is only fetched once the version value
        /// reaches 20050, and InitializeEvmLimitsLess gives the Less MCS entries getters and
        /// setters only when this field is non-null at that moment.
        /// </summary>
        [NonSerialized]
        private Wlan80211beEvmLimitsLess           mt8870xSrwEvmLimitsLess;
        /// <summary>
        /// Table behind the Larger-mode EVM entries; CreateLimitsLarger and
        /// InitializeEvmLimitsLarger fetch it only when at least one segment is configured, while
        /// ApplySettings, ReadSettings and the EvmUpperLimit getter fetch it under their own
        /// conditions.
        /// </summary>
        [NonSerialized]
        private Wlan80211beEvmLimitsLarger         mt8870xSrwEvmLimitsLarger;
        /// <summary>
        /// Leakage (TCFL) table read and written by the 20 to 320 MHz leakage lambdas at call time.
        /// It is assigned in ApplySettings and ReadSettings, so it has to be set before any leakage
        /// limit value is read or written through those lambdas.
        /// </summary>
        [NonSerialized]
        private Wlan80211beTcflLimits              mt8870xSrwTcflLimits;

        /// <summary>
        /// List positions of every limit when all optional entries exist. Each block has 21 slots
        /// (2 tolerance, 5 leakage widths, 14 MCS levels), so the standard block starts at 0, the
        /// Less block at 21 and the Larger block at 42. When optional entries were not added, the
        /// callers subtract an offset from these values to reach the actual index in
        /// MeasurementLimits.
        /// </summary>
        private enum ix80211beLimits
        {
             ixCentreFrequencyToleranceLimit          =  0,
             ixSymbolClockFrequencyToleranceLimit        ,
             ixCentreFrequencyLeakageLimit20MHz          ,
             ixCentreFrequencyLeakageLimit40MHz          ,
             ixCentreFrequencyLeakageLimit80MHz          ,
             ixCentreFrequencyLeakageLimit160MHz         ,
             ixCentreFrequencyLeakageLimit320MHz         ,
             /// <summary>
             /// MCS0 sits at 7 and MCS13 at 20; an offset of 1 reads the MCS0 entry from list index
             /// 6, and an offset of 0 reads it from 7.
             /// </summary>
             ixEvmUpperLimitMcs0                         ,
             ixEvmUpperLimitMcs1                         ,
             ixEvmUpperLimitMcs2                         ,
             ixEvmUpperLimitMcs3                         ,
             ixEvmUpperLimitMcs4                         ,
             ixEvmUpperLimitMcs5                         ,
             ixEvmUpperLimitMcs6                         ,
             ixEvmUpperLimitMcs7                         ,
             ixEvmUpperLimitMcs8                         ,
             ixEvmUpperLimitMcs9                         ,
             ixEvmUpperLimitMcs10                        ,
             ixEvmUpperLimitMcs11                        ,
             ixEvmUpperLimitMcs12                        ,
             ixEvmUpperLimitMcs13                        ,

            /// <summary>
            /// The explicit 21 pins the Less block directly after the 21 standard slots; its MCS0
            /// entry is at 28 and its MCS13 entry at 41.
            /// </summary>
            ixCentreFrequencyToleranceLimitLess  = 21 ,
            ixSymbolClockFrequencyToleranceLimitLess   ,
            ixCentreFrequencyLeakageLimit20MHzLess     ,
            ixCentreFrequencyLeakageLimit40MHzLess     ,
            ixCentreFrequencyLeakageLimit80MHzLess     ,
            ixCentreFrequencyLeakageLimit160MHzLess    ,
            ixCentreFrequencyLeakageLimit320MHzLess    ,
            ixEvmUpperLimitMcs0Less                    ,
            ixEvmUpperLimitMcs1Less                    ,
            ixEvmUpperLimitMcs2Less                    ,
            ixEvmUpperLimitMcs3Less                    ,
            ixEvmUpperLimitMcs4Less                    ,
            ixEvmUpperLimitMcs5Less                    ,
            ixEvmUpperLimitMcs6Less                    ,
            ixEvmUpperLimitMcs7Less                    ,
            ixEvmUpperLimitMcs8Less                    ,
            ixEvmUpperLimitMcs9Less                    ,
            ixEvmUpperLimitMcs10Less                   ,
            ixEvmUpperLimitMcs11Less                   ,
            ixEvmUpperLimitMcs12Less                   ,
            ixEvmUpperLimitMcs13Less                   ,
            
            /// <summary>
            /// The Larger block starts at 42; its MCS0 entry is at 49 and MCS13 at 62, the last
            /// slot of a fully populated list of 63 entries.
            /// </summary>
            ixCentreFrequencyToleranceLimitLarger  = 42 ,
            ixSymbolClockFrequencyToleranceLimitLarger  ,
            ixCentreFrequencyLeakageLimit20MHzLarger    ,
            ixCentreFrequencyLeakageLimit40MHzLarger    ,
            ixCentreFrequencyLeakageLimit80MHzLarger    ,
            ixCentreFrequencyLeakageLimit160MHzLarger   ,
            ixCentreFrequencyLeakageLimit320MHzLarger   ,
            ixEvmUpperLimitMcs0Larger                   ,
            ixEvmUpperLimitMcs1Larger                   ,
            ixEvmUpperLimitMcs2Larger                   ,
            ixEvmUpperLimitMcs3Larger                   ,
            ixEvmUpperLimitMcs4Larger                   ,
            ixEvmUpperLimitMcs5Larger                   ,
            ixEvmUpperLimitMcs6Larger                   ,
            ixEvmUpperLimitMcs7Larger                   ,
            ixEvmUpperLimitMcs8Larger                   ,
            ixEvmUpperLimitMcs9Larger                   ,
            ixEvmUpperLimitMcs10Larger                  ,
            ixEvmUpperLimitMcs11Larger                  ,
            ixEvmUpperLimitMcs12Larger                  ,
            ixEvmUpperLimitMcs13Larger                  ,
        };

        /// <summary>
        /// Extra offset for a list without the 160 MHz leakage entry: CreateLimits and
        /// InitializeEvmLimits set it to op160MHz_None (1) or op160MHz_Yes (0) from the version
        /// value. The Less and Larger offsets add it to their base of 2 and 4 when 4096-QAM is not
        /// supported.
        /// </summary>
        [NonSerialized]
        private int op160MHz;
        /// <summary>
        /// Subtracting 1 moves every later enum position down one slot, e.g. MCS0 from 7 to 6;
        /// subtracting 0 leaves the enum positions unchanged.
        /// </summary>
        private int op160MHz_None = 1;
        private int op160MHz_Yes = 0;


        /// <summary>
        /// Tab name handed to the standard ConfigLimitsStd groups built in InitializeLimits and
        /// InitializeEvmLimits; the Less and Larger groups are created with their own names
        /// instead.
        /// </summary>
        private readonly string limitsTabName = "802.11be";

        /// <summary>
        /// Default constructor.  Called when serialized.
        /// </summary>
        internal Wlan80211beEvmMeasurement()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Wlan80211beEvmMeasurement"/> class.
        /// </summary>
        /// <param name="mt8870xSrw">The Mt8870xSrw instance that owns this <see cref="Function"/>.</param>
        /// <param name="segment">The location of the measurement settings in <paramref name="mt8870xSrw"/>.</param>
        internal Wlan80211beEvmMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            // All limit creation in this constructor is gated on this version value; below 20080
            // it returns before appending any entry of this class.
            int vers = WlanSTATSRWVERS.OptionCheckTB_160MHz();

            if (vers < 20080)
            {
                return;
            }
            // Segment count from the configuration; with no segments the EVM table is not fetched
            // here, and MCS12/MCS13 handling later falls back to the supportAx4096Qam flag instead
            // of the table.
            var Nseg = Mt8870xSrw.Config.SRWireless.Segment.NumberOfSegments;
            if (vers >= 20050)
            {
                if (0 < Nseg)
                {
                    // Caches the driver table and sets its limit count to 14, which makes
                    // MCS13support_check and the other MaxNumberOfLimits tests treat MCS12 and
                    // MCS13 as present.
                    mt8870xSrwEvmLimits = Mt8870xSrw.Config.SRWireless.Wlan80211be.EvmLimits;
                    mt8870xSrwEvmLimits.MaxNumberOfLimits = 14;
                }
            }

            if (vers >= 20080)
            {
                // The standard block is created first and bound right after, because
                // InitializeLimits indexes the entries by their enum positions and needs them to
                // exist.
                this.CreateLimits();
                this.InitializeLimits();

                // Records the size of the standard block under this key; Initialize reads it back
                // with Count_get and, when the current list is shorter, appends the 160 MHz and
                // MCS12/MCS13 entries to catch up.
                WlanMeasurementLimits.Count_set("Wlan80211beCenterFrequencyLeakage", this.MeasurementLimits.Count);

                if (vers >= 20050)
                {
                    // The Less block must be appended before the Larger block, since the Larger
                    // offsets of 4 + op160MHz assume the Less block sits between the standard
                    // block and the Larger block.
                    this.CreateLimitsLess();
                    this.InitializeLimitsLess();

                    this.CreateLimitsLarger();
                    this.InitializeLimitsLarger();

                    // Records the full list size under a second key; Initialize compares it with
                    // the current count to decide whether the Less and Larger blocks still have to
                    // be appended or only rebound.
                    WlanMeasurementLimits.Count_set("Wlan80211beEvmMeasurement", this.MeasurementLimits.Count);
                }
            }
        }

        #region Properties

        [XmlIgnore]
        [DoNotDisplay]
        public string LimitsTabName
        {
            get
            {
                return limitsTabName;
            }
        }

        /// <summary>
        /// Returns the entry at position 0 on both paths; no offset applies because every optional
        /// entry is placed after the tolerance entries. The property is hidden from XML
        /// serialization and from display.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public override MeasurementLimit CentreFrequencyToleranceLimit
        {
            get
            {
                if (Segment is IWlan80211beConfig)
                    return this.MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyToleranceLimit];

                return this.MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyToleranceLimit];
            }
        }

        /// <summary>
        /// Returns position 1, which the optional entries never shift either, since the 160 MHz
        /// entry is inserted after the 80 MHz entry and all other optional entries are appended
        /// later.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public override MeasurementLimit SymbolClockFrequencyToleranceLimit
        {
            get
            {
                if (Segment is IWlan80211beConfig)
                    return this.MeasurementLimits[(int)ix80211beLimits.ixSymbolClockFrequencyToleranceLimit];

                return this.MeasurementLimits[(int)ix80211beLimits.ixSymbolClockFrequencyToleranceLimit];
            }
        }

        /// <summary>
        /// The 20, 40 and 80 MHz entries are indexed directly because CreateLimits adds them
        /// unconditionally once past its version check, while 160 and 320 MHz go through
        /// LeakageLimitAt in case those entries were never added.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public override MeasurementLimit CentreFrequencyLeakageLimit
        {
            get
            {
                // Default for segments that are not 802.11be settings, and for PPDU types not
                // listed below. It uses the 320 MHz entry, or the widest leakage entry present.
                MeasurementLimit pLimit = this.LeakageLimitAt(ix80211beLimits.ixCentreFrequencyLeakageLimit320MHz);
                if (Segment is IWlan80211beConfig)
                {
                    IWlan80211beConfig setting = Segment as IWlan80211beConfig;

                    // The PPDU type picks the leakage width: EHT MU gives 20 MHz, EHT MU2 gives
                    // 40, TB gives 80, MU TxBf gives 160, and any other type gives 320. When the
                    // 160 or 320 MHz entry is absent, the next narrower leakage entry is used.
                    switch (setting.bePpduType)
                    {
                    case Wlan80211bePpduType.Ppdu20MHz:
                        pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyLeakageLimit20MHz];
                        break;

                    case Wlan80211bePpduType.Ppdu40MHz:
                        pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyLeakageLimit40MHz];
                        break;

                    case Wlan80211bePpduType.Ppdu80MHz:
                        pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyLeakageLimit80MHz];
                        break;

                    case Wlan80211bePpduType.Ppdu160MHz:
                        pLimit = this.LeakageLimitAt(ix80211beLimits.ixCentreFrequencyLeakageLimit160MHz);
                        break;

                    default:
                        pLimit = this.LeakageLimitAt(ix80211beLimits.ixCentreFrequencyLeakageLimit320MHz);
                        break;
                    }
                }

                return pLimit;
            }
        }

        /// <summary>
        /// Chooses the EVM upper limit for the segment's MCS index from the standard, Less or
        /// Larger block. Reading it has side effects: it calls MCS13support_check, which rewrites
        /// supportAx4096Qam and may cache the EVM table, and with segments configured it caches the
        /// Less and Larger tables.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public override MeasurementLimit EvmUpperLimit
        {
            get
            {
                MeasurementLimit pLimit;
                // The segment count decides how the standard-block offset is found: from the
                // version value when segments exist, from the list size through
                // _160MHz_Option_offset when there are none.
                int Nseg = Mt8870xSrw.Config.SRWireless.Segment.NumberOfSegments;
                int op160MH_option_offset = 0;
                int versT = WlanSTATSRWVERS.OptionCheckTB_160MHz();

                // Default result when the segment is not 802.11be settings, or its format and mode
                // match no branch below: the entry at position 7, since the offset is still 0 at
                // this point.
                pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs0 - op160MH_option_offset];

                // Called for its side effect of refreshing supportAx4096Qam, which the Less and
                // Larger branches read for their offsets; the return value is discarded.
                MCS13support_check(Nseg);

                // With segments the offset is 1 unless the version value reaches 20040, in which
                // case it is 0; for example versT 20110 gives 0, so Mcs9 in MU non-OFDMA format
                // reads index 16.
                if (0 < Nseg)
                {
                    op160MH_option_offset = op160MHz_None;

                    if (versT >= 20040)
                    {
                        op160MH_option_offset = op160MHz_Yes;
                    }

                    // Caches the Less and Larger tables on first access when segments exist and
                    // the version value reaches 20050; below that the fields stay null.
                    if (null == mt8870xSrwEvmLimitsLess)
                    {
                        if (versT >= 20050)
                        {
                            mt8870xSrwEvmLimitsLess = Mt8870xSrw.Config.SRWireless.Wlan80211be.EvmLimitsLess;
                        }
                    }

                    if (null == mt8870xSrwEvmLimitsLarger)
                    {
                        if (versT >= 20050)
                        {
                            mt8870xSrwEvmLimitsLarger = Mt8870xSrw.Config.SRWireless.Wlan80211be.EvmLimitsLarger;
                        }
                    }
                }
                else
                {
                    // NSEG=0 160MHz
                    op160MH_option_offset = this._160MHz_Option_offset();
                }

                if (Segment is IWlan80211beConfig)
                {
                    IWlan80211beConfig setting = Segment as IWlan80211beConfig;

                    // The standard block serves MU non-OFDMA, and every format when the version
                    // value is at most 20040; any other format keeps the MCS0 default unless it is
                    // TB with the Less or Larger limits mode.
                    if ((setting.bePpduFormat == Wlan80211bePpduFormat.PpduTypeMUNONOFDMA) || (versT <= 20040))
                    {
                        Wlan80211beMcsIndex mcs = setting.beMcsIndex;

                        // Each MCS maps to its enum position minus the offset; Mcs13 and any value
                        // not listed fall to the default branch and get the MCS13 slot. Example:
                        // Mcs4 with offset 1 gives 11 - 1 = 10.
                        switch (mcs)
                        {
                        case Wlan80211beMcsIndex.Mcs0:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs0 - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs1:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs1 - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs2:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs2 - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs3:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs3 - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs4:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs4 - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs5:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs5 - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs6:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs6 - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs7:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs7 - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs8:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs8 - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs9:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs9 - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs10:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs10 - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs11:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs11 - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs12:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs12 - op160MH_option_offset];
                            break;

                        default:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs13 - op160MH_option_offset];
                            break;
                        }
                    }
                    else if ((setting.bePpduFormat == Wlan80211bePpduFormat.PpduTypeTB) && ((setting.beEvmLimitsMode == Wlan80211beEvmLimitsMode.Mode_Less)))
                    {
                        Wlan80211beMcsIndex mcs = setting.beMcsIndex;

                        // The Less block offset replaces the standard-block offset computed above:
                        // 0 when 4096-QAM is supported, otherwise 2 for the standard block's
                        // missing MCS12/MCS13 pair plus op160MHz.
                        op160MH_option_offset = 0;

                        if (!Mt8870xSrw.Config.SRWireless.supportAx4096Qam)
                        {
                            // Example: no 4096-QAM and op160MHz 0 give offset 2, so Mcs0 in Less
                            // mode reads index 28 - 2 = 26 and Mcs11 reads 39 - 2 = 37.
                            op160MH_option_offset = 2 + this.op160MHz;
                        }

                        switch (mcs)
                        {
                        case Wlan80211beMcsIndex.Mcs0:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs0Less - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs1:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs1Less - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs2:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs2Less - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs3:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs3Less - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs4:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs4Less - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs5:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs5Less - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs6:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs6Less - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs7:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs7Less - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs8:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs8Less - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs9:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs9Less - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs10:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs10Less - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs11:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs11Less - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs12:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs12Less - op160MH_option_offset];
                            break;

                        default:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs13Less - op160MH_option_offset];
                            break;
                        }
                    }
                    else if ((setting.bePpduFormat == Wlan80211bePpduFormat.PpduTypeTB) && ((setting.beEvmLimitsMode == Wlan80211beEvmLimitsMode.Mode_Larger)))
                    {
                        Wlan80211beMcsIndex mcs = setting.beMcsIndex;

                        // The Larger block follows two blocks, so without 4096-QAM it is shifted
                        // by 4 (the MCS12/MCS13 pairs of the standard and Less blocks) plus
                        // op160MHz.
                        op160MH_option_offset = 0;

                        if (!Mt8870xSrw.Config.SRWireless.supportAx4096Qam)
                        {
                            // Example: offset 4 maps Mcs7 in Larger mode from 56 to 52, and the
                            // default MCS13 slot from 62 to 58.
                            op160MH_option_offset = 4 + this.op160MHz;
                        }

                        switch (mcs)
                        {
                        case Wlan80211beMcsIndex.Mcs0:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs0Larger - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs1:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs1Larger - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs2:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs2Larger - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs3:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs3Larger - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs4:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs4Larger - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs5:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs5Larger - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs6:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs6Larger - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs7:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs7Larger - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs8:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs8Larger - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs9:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs9Larger - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs10:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs10Larger - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs11:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs11Larger - op160MH_option_offset];
                            break;

                        case Wlan80211beMcsIndex.Mcs12:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs12Larger - op160MH_option_offset];
                            break;

                        default:
                            pLimit = this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs13Larger - op160MH_option_offset];
                            break;
                        }
                    }
                }


                return pLimit;
            }
        }
        #endregion Properties

        #region Methods : Public
        /// <summary>
        /// Applies the settings.
        /// </summary>
        public override void ApplySettings(bool forceUpdate)
        {
            // Nothing is applied below 20080, and in that case EnabledChanged is left as it was,
            // unlike ReadSettings which clears it on its early return.
            int versT = WlanSTATSRWVERS.OptionCheckTB_160MHz();

            if (versT < 20080)
            {
                return;
            }

            // Lazy fetch so the write-back below has table objects to send; the Less and Larger
            // tables are fetched only from 20050 on.
            if (null == this.mt8870xSrwEvmLimits)
            {
                this.mt8870xSrwEvmLimits = Mt8870xSrw.Config.SRWireless.Wlan80211be.EvmLimits; // lay the table
            }

            if (null == this.mt8870xSrwEvmLimitsLess)
            {
                if (versT >= 20050)
                {
                    this.mt8870xSrwEvmLimitsLess = Mt8870xSrw.Config.SRWireless.Wlan80211be.EvmLimitsLess;
                }
            }

            if (null == this.mt8870xSrwEvmLimitsLarger)
            {
                if (versT >= 20050)
                {
                    this.mt8870xSrwEvmLimitsLarger = Mt8870xSrw.Config.SRWireless.Wlan80211be.EvmLimitsLarger;
                }
            }

            // The shared flag follows the standard table: true only when that table reports 14
            // limits.
            Mt8870xSrw.Config.SRWireless.supportAx4096Qam = (this.mt8870xSrwEvmLimits.MaxNumberOfLimits == 14);
            
            // The TCFL table is fetched here if still null, which the leakage lambdas need before
            // they can read or write values.
            if (null == this.mt8870xSrwTcflLimits)
            {
                this.mt8870xSrwTcflLimits = Mt8870xSrw.Config.SRWireless.Wlan80211be.TcflLimits;
            }

            // Changed flags are sampled before base.ApplySettings, so the write-back decisions
            // below use their values from before that call, whatever it does to them. A Less or
            // Larger group that was never built is null and counts as unchanged.
            bool fEvmChanged     = this.evmLimitsConfigStd.Changed;
            bool fTcflChanged    = this.tcflLimitsConfigStd.Changed;
            bool fEvmLessChanged = false;
            bool fEvmLargerChanged = false;
            bool fTcflLessChanged = false;
            bool fTcflLargerChanged = false;

            if (null == evmLimitsLessConfigStd)
            {
                fEvmLessChanged  = false;
            }
            else
            {
                fEvmLessChanged  = this.evmLimitsLessConfigStd.Changed;    
            }

            if (null == evmLimitsLargerConfigStd)
            {
                fEvmLargerChanged = false;
            }
            else
            {
                fEvmLargerChanged = this.evmLimitsLargerConfigStd.Changed;
            }

            if (null != tcflLimitsLessConfigStd)
                fTcflLessChanged = this.tcflLimitsLessConfigStd.Changed;
            if (null != tcflLimitsLargerConfigStd)
                fTcflLargerChanged = this.tcflLimitsLargerConfigStd.Changed;

            base.ApplySettings(forceUpdate);

            // Each table goes back to the configuration only when its group changed or the caller
            // forces an update.
            if (fEvmChanged || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Wlan80211be.EvmLimits = this.mt8870xSrwEvmLimits; // set the table
            }

            // The Less and Larger tables are written back only from 20050 on, matching the
            // threshold at which they are fetched.
            if (versT >= 20050)
            {
                if (fEvmLessChanged || forceUpdate)
                {
                    Mt8870xSrw.Config.SRWireless.Wlan80211be.EvmLimitsLess = this.mt8870xSrwEvmLimitsLess; // set the table
                }

                if (fEvmLargerChanged || forceUpdate)
                {
                    Mt8870xSrw.Config.SRWireless.Wlan80211be.EvmLimitsLarger = this.mt8870xSrwEvmLimitsLarger; // set the table
                }
            }

            if (fTcflChanged || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Wlan80211be.TcflLimits = this.mt8870xSrwTcflLimits; // set the table
            }
            // EnabledChanged is cleared once all tables have been considered for write-back.
            this.EnabledChanged = false;
        }

        /// <summary>
        /// Reads the settings.
        /// </summary>
        public override void ReadSettings()
        {
            int versT = WlanSTATSRWVERS.OptionCheckTB_160MHz();

            // Below 20080 nothing is read, but EnabledChanged is still cleared before returning.
            if (versT < 20080)
            {
                this.EnabledChanged = false;
                return;
            }

           // Reloads the standard EVM and TCFL tables before base.ReadSettings; the bound lambdas
           // dereference these fields on every call, so the base call then reads through the fresh
           // tables.
           this.mt8870xSrwEvmLimits = Mt8870xSrw.Config.SRWireless.Wlan80211be.EvmLimits; // lay the table
            Mt8870xSrw.Config.SRWireless.supportAx4096Qam = (this.mt8870xSrwEvmLimits.MaxNumberOfLimits == 14);
            this.mt8870xSrwTcflLimits = Mt8870xSrw.Config.SRWireless.Wlan80211be.TcflLimits;
            base.ReadSettings();

            // base.ReadSettings runs again after each of the Less and Larger tables is reloaded,
            // so entries bound to those tables read the new objects; the flag is recomputed from
            // the standard table each time.
            if (versT >= 20050)
            {
                this.mt8870xSrwEvmLimitsLess = Mt8870xSrw.Config.SRWireless.Wlan80211be.EvmLimitsLess;
                Mt8870xSrw.Config.SRWireless.supportAx4096Qam = (this.mt8870xSrwEvmLimits.MaxNumberOfLimits == 14);
                base.ReadSettings();

                this.mt8870xSrwEvmLimitsLarger = Mt8870xSrw.Config.SRWireless.Wlan80211be.EvmLimitsLarger;
                Mt8870xSrw.Config.SRWireless.supportAx4096Qam = (this.mt8870xSrwEvmLimits.MaxNumberOfLimits == 14);
                base.ReadSettings();
            }

            this.EnabledChanged = false;
        }
        #endregion Methods : Public

        #region Methods : Internal
        /// <summary>
        /// Initializes the specified mt8870x SRW.
        /// </summary>
        /// <param name="mt8870xSrw">The mt8870x SRW.</param>
        internal override void Initialize(Mt8870xSrw mt8870xSrw,
                                          CaptureSegment segment)
        {
            // Rebinds an existing instance: base.Initialize runs first, then the list is grown
            // toward the sizes stored by the constructor, then every entry is bound again.
            base.Initialize(mt8870xSrw, segment);
            bool except0 = false;
            int limit = 0;
            int versT = WlanSTATSRWVERS.OptionCheckTB_160MHz();

            // Size of the standard block stored by the constructor; a stored size larger than the
            // current count means this list lacks entries that the current version value adds.
            limit = WlanMeasurementLimits.Count_get("Wlan80211beCenterFrequencyLeakage");

            // Segment 0 is passed so no table is fetched here; the result is true only if a cached
            // table reports 14 limits, or no table is cached and the version value is at least
            // 20005.
            except0 = this.MCS13support_check(0);

            // From 20050 on, 4096-QAM support is forced on and the cached table's count is set to
            // 14, overriding the check above before the flag is written.
            if (versT >= 20050)
            {
                except0 = true;
                if (null != this.mt8870xSrwEvmLimits)
                    this.mt8870xSrwEvmLimits.MaxNumberOfLimits = 14;
            }

            Mt8870xSrw.Config.SRWireless.supportAx4096Qam = except0;

            // The list grows only when the stored size exceeds the current one: the 160 MHz entry
            // is inserted after the 80 MHz entry first, then MCS12/MCS13 are appended if the list
            // is still short and 4096-QAM is on.
            if ((versT >= 20005) && (limit > this.MeasurementLimits.Count))
            {
                if (versT >= 20040)
                {
                    this.CreateLimits160MHz();
                }

                if (limit > this.MeasurementLimits.Count)
                {
                    if (except0)
                    {
                        this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS12)", "dB"));
                        this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS13)", "dB"));
                    }
                }
            }

            // Binding happens after any growth so that the enum positions, minus their offsets,
            // reach entries that exist.
            this.InitializeLimits();

            if (versT >= 20050)
            {
                // If the full size stored by the constructor differs from the current count, the
                // Less and Larger blocks are appended before binding; otherwise they already exist
                // and are only rebound.
                limit = WlanMeasurementLimits.Count_get("Wlan80211beEvmMeasurement");

                if (limit != this.MeasurementLimits.Count)
                {
                    this.CreateLimitsLess();
                    this.InitializeLimitsLess();

                    this.CreateLimitsLarger();
                    this.InitializeLimitsLarger();
                }
                else
                {
                    this.InitializeLimitsLess();
                    this.InitializeLimitsLarger();
                }            
            }
        }

        #endregion Methods : Internal

        #region Methods : Private

        /// <summary>
        /// Inserts a 160 MHz leakage entry right after the first entry named as the 80 MHz leakage
        /// limit, by appending it and moving the tail up one slot. Example: 19 entries with the 80
        /// MHz entry at index 4: the new entry lands at 19, Ist becomes 5, entries 5..18 move to
        /// 6..19 and the new entry is written to 5. If no 80 MHz entry is found, Ist stays 5. The
        /// Reserve-prefixed names of the other blocks never match.
        /// </summary>
        private void CreateLimits160MHz()
        {
            int idxLoop = 0, Ist = 5, Max = 0;
            string sNmSch1 = "Transmitter Center Frequency Leakage Upper Limit (80MHz)", sNm;

            this.AddLimit(new MeasurementLimit("Transmitter Center Frequency Leakage Upper Limit (160MHz)", "dB"));

            // Max is the index of the entry just appended; TmpLimit keeps it because the shift
            // overwrites that slot.
            Max = this.MeasurementLimits.Count - 1;

            MeasurementLimit TmpLimit = MeasurementLimits[Max];

            for (idxLoop = 0; idxLoop < this.MeasurementLimits.Count; idxLoop++)
            {
                sNm = this.MeasurementLimits[idxLoop].Name;

                if (sNm == sNmSch1)
                {
                    Ist = idxLoop + 1;
                    break;
                }
            }

            // No move is needed when the slot after the 80 MHz entry already holds a 160 MHz
            // entry, for instance when the 80 MHz entry was last, so the append itself put the new
            // entry in place.
            sNm = this.MeasurementLimits[Ist].Name;

            if (sNm != "Transmitter Center Frequency Leakage Upper Limit (160MHz)")
            {
                // Shifts from the end downward so each entry is copied up before its own slot is
                // overwritten.
                for (idxLoop = Max; idxLoop > Ist; idxLoop--)
                {
                    this.MeasurementLimits[idxLoop] = this.MeasurementLimits[idxLoop - 1];
                }

                this.MeasurementLimits[Ist] = TmpLimit;
            }

        }    //802.11be ADD 160MHz limit

        /// <summary>
        /// Creates the limits.
        /// </summary>
        private void CreateLimits()
        {
            // Appends the standard block in enum order: tolerance, symbol clock, 20/40/80 MHz
            // leakage, optional 160 and 320 MHz leakage, MCS0 to MCS11, and optional MCS12/MCS13.
            // Nothing is added below 20080.
            int versT = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            int Nseg = 0;
            bool except0 = false;

            if (versT < 20080)
            {
                return;
            }

            // CenterFrequencyToleranceLimit
            this.AddLimit(new MeasurementLimit("Transmitter Center Frequency Tolerance", "+/-ppm"));

            // SymbolClockFrequencyToleranceLimit
            this.AddLimit(new MeasurementLimit("Symbol Clock Frequency Tolerance", "+/-ppm"));

            // CenterFrequencyLeakageLimit
            this.AddLimit(new MeasurementLimit("Transmitter Center Frequency Leakage Upper Limit (20MHz)", "dB")); //EHT
            this.AddLimit(new MeasurementLimit("Transmitter Center Frequency Leakage Upper Limit (40MHz)", "dB")); //EHT MU2
            this.AddLimit(new MeasurementLimit("Transmitter Center Frequency Leakage Upper Limit (80MHz)", "dB")); //EHT TB
            
            except0 = false;

            // The 160 and 320 MHz entries are added only when segments are configured; op160MHz
            // records whether the 160 MHz entry went in, and the Less and Larger offsets use it
            // later.
            Nseg = Mt8870xSrw.Config.SRWireless.Segment.NumberOfSegments;

            if (0 < Nseg)
            {
                if (null == this.mt8870xSrwEvmLimits)
                {
                    this.mt8870xSrwEvmLimits = Mt8870xSrw.Config.SRWireless.Wlan80211be.EvmLimits; // lay the table
                }
                this.op160MHz = op160MHz_None;

                if (versT >= 20040)
                {
                    this.op160MHz = op160MHz_Yes;
                    this.AddLimit(new MeasurementLimit("Transmitter Center Frequency Leakage Upper Limit (160MHz)", "dB")); //EHT 160MHz
                }

                // The 320 MHz entry needs the version value to reach 20110, a later threshold than
                // the 20040 of the 160 MHz entry.
                if (versT >= 20110)
                {
                    this.AddLimit(new MeasurementLimit("Transmitter Center Frequency Leakage Upper Limit (320MHz)", "dB")); //EHT 320MHz
                }
            }

            // EvmUpperLimit
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS0)", "dB")); 
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS1)", "dB")); 
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS2)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS3)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS4)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS5)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS6)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS7)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS8)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS9)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS10)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS11)", "dB"));

            // MCS13support_check also writes supportAx4096Qam; with segments its result decides,
            // and without segments the flag it just wrote decides, so both branches test the same
            // value.
            Nseg = Mt8870xSrw.Config.SRWireless.Segment.NumberOfSegments;
            except0 = this.MCS13support_check(Nseg);

            if (0 < Nseg)
            {
                if (except0)
                {
                    this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS12)", "dB"));
                    this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS13)", "dB"));
                }
            }
            else
            {
                if (Mt8870xSrw.Config.SRWireless.supportAx4096Qam)
                {
                    this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS12)", "dB")); 
                    this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS13)", "dB")); 
                }
            }
        }

        /// <summary>
        /// Initializes the limits.
        /// </summary>
        private void InitializeLimits()
        {
            int versT = WlanSTATSRWVERS.OptionCheckTB_160MHz();

            // The two tolerance entries bind straight to configuration properties, so they work
            // without any cached table.
            this.MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyToleranceLimit].Initialize(
                1.0,
                () => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.CenterFrequencyTolerance.Limit; },
                x => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.CenterFrequencyTolerance.Limit = x; },
                1,
                200.0,
                0.0,
                20.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixSymbolClockFrequencyToleranceLimit].Initialize(
                1.0,
                () => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.SymbolClockFrequencyTolerance.Limit; },
                x => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.SymbolClockFrequencyTolerance.Limit = x; },
                1,
                200.0,
                0.0,
                20.0);

            // Leakage entries go through mt8870xSrwTcflLimits, which each lambda reads at call
            // time, so binding here succeeds even while that field is still null.
            this.MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyLeakageLimit20MHz].Initialize(
                1.0,
                () => { return this.mt8870xSrwTcflLimits.UpperLimit20MHzChannel; },
                x => { return this.mt8870xSrwTcflLimits.UpperLimit20MHzChannel = x; },
                2,
                100.0,
                -100.0,
                -32.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyLeakageLimit40MHz].Initialize(
                1.0,
                () => { return this.mt8870xSrwTcflLimits.UpperLimit40MHzChannel; },
                x => { return this.mt8870xSrwTcflLimits.UpperLimit40MHzChannel = x; },
                2,
                100.0,
                -100.0,
                -32.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyLeakageLimit80MHz].Initialize(
                1.0,
                () => { return this.mt8870xSrwTcflLimits.UpperLimit80MHzChannel; },
                x => { return this.mt8870xSrwTcflLimits.UpperLimit80MHzChannel = x; },
                2,
                100.0,
                -100.0,
                -32.0);

            // The 160 and 320 MHz entries are bound only under the same version thresholds that
            // CreateLimits uses to add them.
            if (versT >= 20040)
            {
                this.MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyLeakageLimit160MHz].Initialize(
                    1.0,
                    () => { return this.mt8870xSrwTcflLimits.UpperLimit160MHzChannel; },
                    x => { return this.mt8870xSrwTcflLimits.UpperLimit160MHzChannel = x; },
                    2,
                    100.0,
                    -100.0,
                    -32.0);
            }

            if (versT >= 20110)
            {
                this.MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyLeakageLimit320MHz].Initialize(
                    1.0,
                    () => { return this.mt8870xSrwTcflLimits.UpperLimit320MHzChannel; },
                    x => { return this.mt8870xSrwTcflLimits.UpperLimit320MHzChannel = x; },
                    2,
                    100.0,
                    -100.0,
                    -32.0);
            }

            // Separate ConfigLimitsStd groups collect the entries that change together under the
            // 802.11be tab; ApplySettings reads tcflLimitsConfigStd.Changed to decide whether the
            // TCFL table is written back.
            this.tcftLimitsConfigStd = new ConfigLimitsStd(
                limitsTabName,
                WirelessStandard.WLan_BE,
                LimitBandwidth.None);

            this.tcftLimitsConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyToleranceLimit]);

            this.scftLimitsConfigStd = new ConfigLimitsStd(
                limitsTabName,
                WirelessStandard.WLan_BE,
                LimitBandwidth.None);

            this.scftLimitsConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixSymbolClockFrequencyToleranceLimit]);

            this.tcflLimitsConfigStd = new ConfigLimitsStd(
                limitsTabName,
                WirelessStandard.WLan_BE,
                LimitBandwidth.None);

            this.tcflLimitsConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyLeakageLimit20MHz]);
            this.tcflLimitsConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyLeakageLimit40MHz]);
            this.tcflLimitsConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyLeakageLimit80MHz]);

            if (versT >= 20040)
            {
                this.tcflLimitsConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyLeakageLimit160MHz]);
            }

            if (versT >= 20110)
            {
                this.tcflLimitsConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyLeakageLimit320MHz]);
            }

            // EVM binding is split out because its offset depends on the segment count, the
            // version value and the list size.
            this.InitializeEvmLimits();
        }

        /// <summary>
        /// Initializes the EVM limits.
        /// </summary>
        private void InitializeEvmLimits()
        {
            // Groups and binds the standard MCS entries. The offset comes from op160MHz when
            // segments exist and from the list size when there are none; MCS12/MCS13 are appended
            // if the list is still short, then grouped and bound with the rest.
            int versT = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            int op160MH_option_offset = 0;
            int Nseg = 0;
            bool except0 = false;

            if (versT < 20080)
            {
                return;
            }

            // op160MHz is reset here from the version value alone, replacing what CreateLimits
            // set; the Less and Larger offsets read this value afterwards.
            this.op160MHz = op160MHz_None;
            if (versT >= 20040)
            {
                this.op160MHz = op160MHz_Yes;
            }

            op160MH_option_offset = op160MHz;

            Nseg = Mt8870xSrw.Config.SRWireless.Segment.NumberOfSegments;
            // Without segments except0 keeps this check's result; with segments it is recomputed
            // from the cached table a few lines below.
            except0 = MCS13support_check(Nseg);

            // NSEG=0 160MHz
            if (0 < Nseg)
            {
                if (null == this.mt8870xSrwEvmLimits)
                {
                    this.mt8870xSrwEvmLimits = Mt8870xSrw.Config.SRWireless.Wlan80211be.EvmLimits; // lay the table
                }

                op160MH_option_offset = this.op160MHz;

                except0 = (this.mt8870xSrwEvmLimits.MaxNumberOfLimits == 14);
            }
            else
            {
                // NSEG=0 160MHz
                op160MH_option_offset = this._160MHz_Option_offset();
            }

            // A new group is created on each call, replacing the previous standard EVM group.
            this.evmLimitsConfigStd = new ConfigLimitsStd(this.limitsTabName, WirelessStandard.WLan_BE, LimitBandwidth.None);

            // Example: offset 1 maps MCS0 (7) to index 6 and MCS11 (18) to index 17; offset 0 uses
            // the enum positions unchanged.
            this.evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs0  - op160MH_option_offset]);
            this.evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs1  - op160MH_option_offset]);
            this.evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs2  - op160MH_option_offset]);
            this.evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs3  - op160MH_option_offset]);
            this.evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs4  - op160MH_option_offset]);
            this.evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs5  - op160MH_option_offset]);
            this.evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs6  - op160MH_option_offset]);
            this.evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs7  - op160MH_option_offset]);
            this.evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs8  - op160MH_option_offset]);
            this.evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs9  - op160MH_option_offset]);
            this.evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs10 - op160MH_option_offset]);
            this.evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs11 - op160MH_option_offset]);

            Nseg = Mt8870xSrw.Config.SRWireless.Segment.NumberOfSegments;
            if (0 < Nseg)
            {
                if (except0)
                {
                    // The count guard of 20 keeps a second MCS12/MCS13 pair from being appended
                    // once the list reaches that size; the pair is then grouped at positions 19
                    // and 20 minus the offset.
                    if (this.MeasurementLimits.Count < 20)
                    {
                        this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS12)", "dB"));
                        this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS13)", "dB"));
                    }
                    this.evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs12 - op160MH_option_offset]);
                    this.evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs13 - op160MH_option_offset]);
                }
            }
            else
            {
                if (Mt8870xSrw.Config.SRWireless.supportAx4096Qam)
                {
                    if (this.MeasurementLimits.Count < 20)
                    {
                        this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS12)", "dB"));
                        this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS13)", "dB"));
                    }

                    this.evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs12 - op160MH_option_offset]);
                    this.evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs13 - op160MH_option_offset]);
                }
            }

            // The last argument of the standard EVM entries falls step by step from -5.0 for MCS0
            // to -38.0 for MCS12 and MCS13.
            this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs0 - op160MH_option_offset].Initialize(
                1.0,
                () => { return this.mt8870xSrwEvmLimits.UpperLimitMcs0; },
                x => { return this.mt8870xSrwEvmLimits.UpperLimitMcs0 = x; },
                1,
                100.0,
                -100.0,
                -5.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs1 - op160MH_option_offset].Initialize(
                1.0,
                () => { return this.mt8870xSrwEvmLimits.UpperLimitMcs1; },
                x => { return this.mt8870xSrwEvmLimits.UpperLimitMcs1 = x; },
                1,
                100.0,
                -100.0,
                -10.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs2 - op160MH_option_offset].Initialize(
                1.0,
                () => { return this.mt8870xSrwEvmLimits.UpperLimitMcs2; },
                x => { return this.mt8870xSrwEvmLimits.UpperLimitMcs2 = x; },
                1,
                100.0,
                -100.0,
                -13.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs3 - op160MH_option_offset].Initialize(
                1.0,
                () => { return this.mt8870xSrwEvmLimits.UpperLimitMcs3; },
                x => { return this.mt8870xSrwEvmLimits.UpperLimitMcs3 = x; },
                1,
                100.0,
                -100.0,
                -16.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs4 - op160MH_option_offset].Initialize(
                1.0,
                () => { return this.mt8870xSrwEvmLimits.UpperLimitMcs4; },
                x => { return this.mt8870xSrwEvmLimits.UpperLimitMcs4 = x; },
                1,
                100.0,
                -100.0,
                -19.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs5 - op160MH_option_offset].Initialize(
                1.0,
                () => { return this.mt8870xSrwEvmLimits.UpperLimitMcs5; },
                x => { return this.mt8870xSrwEvmLimits.UpperLimitMcs5 = x; },
                1,
                100.0,
                -100.0,
                -22.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs6 - op160MH_option_offset].Initialize(
                1.0,
                () => { return this.mt8870xSrwEvmLimits.UpperLimitMcs6; },
                x => { return this.mt8870xSrwEvmLimits.UpperLimitMcs6 = x; },
                1,
                100.0,
                -100.0,
                -25.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs7 - op160MH_option_offset].Initialize(
                1.0,
                () => { return this.mt8870xSrwEvmLimits.UpperLimitMcs7; },
                x => { return this.mt8870xSrwEvmLimits.UpperLimitMcs7 = x; },
                1,
                100.0,
                -100.0,
                -27.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs8 - op160MH_option_offset].Initialize(
                1.0,
                () => { return this.mt8870xSrwEvmLimits.UpperLimitMcs8; },
                x => { return this.mt8870xSrwEvmLimits.UpperLimitMcs8 = x; },
                1,
                100.0,
                -100.0,
                -30.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs9 - op160MH_option_offset].Initialize(
                1.0,
                () => { return this.mt8870xSrwEvmLimits.UpperLimitMcs9; },
                x => { return this.mt8870xSrwEvmLimits.UpperLimitMcs9 = x; },
                1,
                100.0,
                -100.0,
                -32.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs10 - op160MH_option_offset].Initialize(
                1.0,
                () => { return this.mt8870xSrwEvmLimits.UpperLimitMcs10; },
                x => { return this.mt8870xSrwEvmLimits.UpperLimitMcs10 = x; },
                1,
                100.0,
                -100.0,
                -35.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs11 - op160MH_option_offset].Initialize(
                1.0,
                () => { return this.mt8870xSrwEvmLimits.UpperLimitMcs11; },
                x => { return this.mt8870xSrwEvmLimits.UpperLimitMcs11 = x; },
                1,
                100.0,
                -100.0,
                -37.0);

            // MCS12 and MCS13 are bound only when 4096-QAM support was detected above; otherwise
            // those slots are not touched.
            if (except0)
            {
                this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs12 - op160MH_option_offset].Initialize(
                    1.0,
                    () => { return this.mt8870xSrwEvmLimits.UpperLimitMcs12; },
                    x => { return this.mt8870xSrwEvmLimits.UpperLimitMcs12 = x; },
                    1,
                    100.0,
                    -100.0,
                    -38.0);

                this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs13 - op160MH_option_offset].Initialize(
                    1.0,
                    () => { return this.mt8870xSrwEvmLimits.UpperLimitMcs13; },
                    x => { return this.mt8870xSrwEvmLimits.UpperLimitMcs13 = x; },
                    1,
                    100.0,
                    -100.0,
                    -38.0);
            }
        }

        /// <summary>
        /// Appends the Less block: seven Reserve (Less) tolerance and leakage entries, MCS0 to
        /// MCS11, and MCS12/MCS13 when 4096-QAM is detected. All five leakage widths are added here
        /// regardless of version, so the block is 19 or 21 entries long. The MCS entries reuse the
        /// standard names, so only their position tells them apart.
        /// </summary>
        private void CreateLimitsLess()
        {
            this.AddLimit(new MeasurementLimit("Reserve (Less) Transmitter Center Frequency Tolerance", "+/-ppm"));
            this.AddLimit(new MeasurementLimit("Reserve (Less) Symbol Clock Frequency Tolerance", "+/-ppm"));
            this.AddLimit(new MeasurementLimit("Reserve (Less) Transmitter Center Frequency Leakage Upper Limit (20MHz)", "dB")); //EHT
            this.AddLimit(new MeasurementLimit("Reserve (Less) Transmitter Center Frequency Leakage Upper Limit (40MHz)", "dB")); //EHT MU2
            this.AddLimit(new MeasurementLimit("Reserve (Less) Transmitter Center Frequency Leakage Upper Limit (80MHz)", "dB")); //EHT TB
            this.AddLimit(new MeasurementLimit("Reserve (Less) Transmitter Center Frequency Leakage Upper Limit (160MHz)", "dB")); //EHT 160MHz
            this.AddLimit(new MeasurementLimit("Reserve (Less) Transmitter Center Frequency Leakage Upper Limit (320MHz)", "dB")); //EHT 320MHz

            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS0)", "dB")); 
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS1)", "dB")); 
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS2)", "dB")); 
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS3)", "dB")); 
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS4)", "dB")); 
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS5)", "dB")); 
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS6)", "dB")); 
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS7)", "dB")); 
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS8)", "dB")); 
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS9)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS10)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS11)", "dB"));

            int versT = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            bool except0 = false;

            // The Less table is fetched only when the standard table is already cached and the
            // version value reaches 20050.
            if (null == this.mt8870xSrwEvmLimitsLess)
            {
                if (versT >= 20050)
                {
                    if (null != this.mt8870xSrwEvmLimits)
                    {
                        this.mt8870xSrwEvmLimitsLess = Mt8870xSrw.Config.SRWireless.Wlan80211be.EvmLimitsLess;
                    }
                }
            }

            // 4096-QAM detection: with no cached standard table it is assumed from 20005 on,
            // otherwise it follows the table's 14-limit count; the result is written to the shared
            // flag.
            if (null == this.mt8870xSrwEvmLimits)
            {
                if (versT >= 20005)
                {
                    except0 = true;
                }
            }
            else
            {
                except0 = (this.mt8870xSrwEvmLimits.MaxNumberOfLimits == 14);
            }

            Mt8870xSrw.Config.SRWireless.supportAx4096Qam = except0;
            int Nseg = 0;

            Nseg = Mt8870xSrw.Config.SRWireless.Segment.NumberOfSegments;

            // Both branches test the value just computed, since the flag was set to except0 above.
            if (0 < Nseg)
            {
                if (except0)
                {
                    this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS12)", "dB"));
                    this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS13)", "dB"));
                }
           }
            else
            {
                if (Mt8870xSrw.Config.SRWireless.supportAx4096Qam)
                {
                    this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS12)", "dB"));
                    this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS13)", "dB"));
                }
            }
       }

        /// <summary>
        /// Appends the Larger block with the same layout as the Less block, 19 or 21 entries
        /// depending on 4096-QAM detection.
        /// </summary>
        private void CreateLimitsLarger()
        {
            this.AddLimit(new MeasurementLimit("Reserve (Larger) Transmitter Center Frequency Tolerance", "+/-ppm"));
            this.AddLimit(new MeasurementLimit("Reserve (Larger) Symbol Clock Frequency Tolerance", "+/-ppm"));
            this.AddLimit(new MeasurementLimit("Reserve (Larger) Transmitter Center Frequency Leakage Upper Limit (20MHz)", "dB")); //EHT
            this.AddLimit(new MeasurementLimit("Reserve (Larger) Transmitter Center Frequency Leakage Upper Limit (40MHz)", "dB")); //EHT MU2
            this.AddLimit(new MeasurementLimit("Reserve (Larger) Transmitter Center Frequency Leakage Upper Limit (80MHz)", "dB")); //EHT TB
            this.AddLimit(new MeasurementLimit("Reserve (Larger) Transmitter Center Frequency Leakage Upper Limit (160MHz)", "dB")); //EHT 160MHz
            this.AddLimit(new MeasurementLimit("Reserve (Larger) Transmitter Center Frequency Leakage Upper Limit (320MHz)", "dB")); //EHT 320MHz

            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS0)", "dB")); 
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS1)", "dB")); 
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS2)", "dB")); 
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS3)", "dB")); 
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS4)", "dB")); 
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS5)", "dB")); 
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS6)", "dB")); 
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS7)", "dB")); 
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS8)", "dB")); 
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS9)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS10)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS11)", "dB"));

            int Nseg = Mt8870xSrw.Config.SRWireless.Segment.NumberOfSegments;
            int versT = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            bool except0 = false;

            // The Larger table is fetched only with segments configured and the version value at
            // least 20050.
            if (null == this.mt8870xSrwEvmLimitsLarger)
            {
                if (versT >= 20050)
                {
                    if (0 < Nseg)
                    {
                        this.mt8870xSrwEvmLimitsLarger = Mt8870xSrw.Config.SRWireless.Wlan80211be.EvmLimitsLarger;
                    }
                }
            }

            // The shared flag is written here only when a standard table is cached; without one,
            // except0 may be true while the flag keeps its earlier value, and the segment-less
            // branch below tests that flag.
            if (null == this.mt8870xSrwEvmLimits)
            {
                if (versT >= 20005)
                {
                    except0 = true;
                }
            }
            else
            {
                except0 = (this.mt8870xSrwEvmLimits.MaxNumberOfLimits == 14);
                Mt8870xSrw.Config.SRWireless.supportAx4096Qam = except0;
            }

            if (0 < Nseg)
            {
                if (except0)
                {
                    this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS12)", "dB"));
                    this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS13)", "dB"));
                }
            }
            else
            {
                if (Mt8870xSrw.Config.SRWireless.supportAx4096Qam)
                {
                    this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS12)", "dB"));
                    this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS13)", "dB"));
                }
            }

        }

        /// <summary>
        /// Binds the Less block's reserve entries; the offset is 0 with 4096-QAM, otherwise 2 +
        /// op160MHz, read from the flag as it stands before InitializeEvmLimitsLess rewrites it.
        /// </summary>
        private void InitializeLimitsLess()
        {
            int op160MH_option_offset = 0;

            if (!Mt8870xSrw.Config.SRWireless.supportAx4096Qam)
            {
                op160MH_option_offset = 2 + this.op160MHz;
            }

            // Every reserve entry in this block binds to the single Reserve_Dummy property, so all
            // seven share one stored value: setting any of them changes what all of them return.
            this.MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyToleranceLimitLess - op160MH_option_offset].Initialize(
                1.0,
                () => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy; },
                x => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy = x; },
                1,
                200.0,
                0.0,
                20.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixSymbolClockFrequencyToleranceLimitLess - op160MH_option_offset].Initialize(
                1.0,
                () => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy; },
                x => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy = x; },
                1,
                200.0,
                0.0,
                20.0);

            // Example: offset 3 maps the 20 MHz Less entry from 23 to 20, and offset 0 leaves it
            // at 23.
            this.MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyLeakageLimit20MHzLess - op160MH_option_offset].Initialize(
                1.0,
                () => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy; },
                x => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy = x; },
                2,
                100.0,
                -100.0,
                -32.0);
            this.MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyLeakageLimit40MHzLess - op160MH_option_offset].Initialize(
                1.0,
                () => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy; },
                x => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy = x; },
                2,
                100.0,
                -100.0,
                -32.0);
            this.MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyLeakageLimit80MHzLess - op160MH_option_offset].Initialize(
                1.0,
                () => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy; },
                x => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy = x; },
                2,
                100.0,
                -100.0,
                -32.0);
            this.MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyLeakageLimit160MHzLess - op160MH_option_offset].Initialize(
                1.0,
                () => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy; },
                x => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy = x; },
                2,
                100.0,
                -100.0,
                -32.0);
            this.MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyLeakageLimit320MHzLess - op160MH_option_offset].Initialize(
                1.0,
                () => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy; },
                x => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy = x; },
                2,
                100.0,
                -100.0,
                -32.0);

            this.InitializeEvmLimitsLess();
        }

        /// <summary>
        /// Groups the Less MCS entries under a new Less ConfigLimitsStd and binds them to the Less
        /// table. The offset is computed from the flag before this method rewrites the flag at its
        /// detection step.
        /// </summary>
        private void InitializeEvmLimitsLess()
        {
            int op160MH_option_offset = 0;

            if (!Mt8870xSrw.Config.SRWireless.supportAx4096Qam)
            {
                op160MH_option_offset = 2 + this.op160MHz;
            }

            this.evmLimitsLessConfigStd = new ConfigLimitsStd("Less", WirelessStandard.WLan_BE, LimitBandwidth.Less);

            this.evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs0Less-op160MH_option_offset]);
            this.evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs1Less-op160MH_option_offset]);
            this.evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs2Less-op160MH_option_offset]);
            this.evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs3Less-op160MH_option_offset]);
            this.evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs4Less-op160MH_option_offset]);
            this.evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs5Less-op160MH_option_offset]);
            this.evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs6Less-op160MH_option_offset]);
            this.evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs7Less-op160MH_option_offset]);
            this.evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs8Less-op160MH_option_offset]);
            this.evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs9Less-op160MH_option_offset]);
            this.evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs10Less-op160MH_option_offset]);
            this.evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs11Less-op160MH_option_offset]);

            bool except0 = false;
            int Nseg = 0;
            int versT = WlanSTATSRWVERS.OptionCheckTB_160MHz();

            // Same 4096-QAM detection as CreateLimitsLess, written back to the shared flag.
            if (null == this.mt8870xSrwEvmLimits)
            {
                if (versT >= 20005)
                {
                    except0 = true;
                }
            }
            else
            {
                except0 = (this.mt8870xSrwEvmLimits.MaxNumberOfLimits == 14);
            }

            Mt8870xSrw.Config.SRWireless.supportAx4096Qam = except0;

            Nseg = Mt8870xSrw.Config.SRWireless.Segment.NumberOfSegments;
            if (0 < Nseg)
            {
                if (except0)
                {
                    // The guard of 39 keeps a second MCS12/MCS13 pair from being appended once the
                    // list holds that many entries; the pair is grouped at the MCS12Less (40) and
                    // MCS13Less (41) positions minus the offset.
                    if (this.MeasurementLimits.Count < 39)
                    {
                        this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS12)", "dB"));
                        this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS13)", "dB"));
                    }
                    this.evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs12Less - op160MH_option_offset]);
                    this.evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs13Less - op160MH_option_offset]);
                }
            }
            else if (Mt8870xSrw.Config.SRWireless.supportAx4096Qam)
            {
                // except0 is forced true so the binding step below also covers MCS12 and MCS13.
                except0 = true;

                if (this.MeasurementLimits.Count < 39)
                {
                    this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS12)", "dB"));
                    this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS13)", "dB"));
                }
                this.evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs12Less - op160MH_option_offset]);
                this.evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs13Less - op160MH_option_offset]);
            }

            // The Less MCS entries get getters and setters only when the Less table is cached;
            // otherwise they are grouped but not bound by this call.
            if (null != this.mt8870xSrwEvmLimitsLess)
            {
                this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs0Less-op160MH_option_offset].Initialize(
                    1.0,
                    () => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs0; },
                    x => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs0 = x; },
                    1,
                    100.0,
                    -100.0,
                    -27.0);

                this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs1Less-op160MH_option_offset].Initialize(
                    1.0,
                    () => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs1; },
                    x => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs1 = x; },
                    1,
                    100.0,
                    -100.0,
                    -27.0);

                this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs2Less-op160MH_option_offset].Initialize(
                    1.0,
                    () => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs2; },
                    x => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs2 = x; },
                    1,
                    100.0,
                    -100.0,
                    -27.0);

                this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs3Less-op160MH_option_offset].Initialize(
                    1.0,
                    () => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs3; },
                    x => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs3 = x; },
                    1,
                    100.0,
                    -100.0,
                    -27.0);

                this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs4Less-op160MH_option_offset].Initialize(
                    1.0,
                    () => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs4; },
                    x => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs4 = x; },
                    1,
                    100.0,
                    -100.0,
                    -19.0);

                this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs5Less-op160MH_option_offset].Initialize(
                    1.0,
                    () => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs5; },
                    x => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs5 = x; },
                    1,
                    100.0,
                    -100.0,
                    -27.0);

                this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs6Less-op160MH_option_offset].Initialize(
                    1.0,
                    () => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs6; },
                    x => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs6 = x; },
                    1,
                    100.0,
                    -100.0,
                    -27.0);

                this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs7Less-op160MH_option_offset].Initialize(
                    1.0,
                    () => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs7; },
                    x => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs7 = x; },
                    1,
                    100.0,
                    -100.0,
                    -27.0);

                this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs8Less-op160MH_option_offset].Initialize(
                    1.0,
                    () => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs8; },
                    x => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs8 = x; },
                    1,
                    100.0,
                    -100.0,
                    -30.0);

                this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs9Less-op160MH_option_offset].Initialize(
                    1.0,
                    () => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs9; },
                    x => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs9 = x; },
                    1,
                    100.0,
                    -100.0,
                    -32.0);

                this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs10Less-op160MH_option_offset].Initialize(
                    1.0,
                    () => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs10; },
                    x => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs10 = x; },
                    1,
                    100.0,
                    -100.0,
                    -35.0);

                this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs11Less-op160MH_option_offset].Initialize(
                    1.0,
                    () => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs11; },
                    x => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs11 = x; },
                    1,
                    100.0,
                    -100.0,
                    -35.0);

                if (except0)
                {
                    this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs12Less - op160MH_option_offset].Initialize(
                        1.0,
                        () => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs12; },
                        x => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs12 = x; },
                        1,
                        100.0,
                        -100.0,
                        -38.0);

                    this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs13Less - op160MH_option_offset].Initialize(
                        1.0,
                        () => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs13; },
                        x => { return this.mt8870xSrwEvmLimitsLess.UpperLimitMcs13 = x; },
                        1,
                        100.0,
                        -100.0,
                        -38.0);
                }
            }
         }

        /// <summary>
        /// Binds the Larger block's reserve entries, all to the shared Reserve_Dummy property like
        /// the Less block; the offset is 0 with 4096-QAM, otherwise 4 + op160MHz.
        /// </summary>
        private void InitializeLimitsLarger()
        {
            int op160MH_option_offset = 0;

            if (!Mt8870xSrw.Config.SRWireless.supportAx4096Qam)
            {
                op160MH_option_offset = 4 + this.op160MHz;
            }

            // Example: offset 4 maps the Larger tolerance entry from 42 to 38, and offset 5 maps
            // it to 37.
            this.MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyToleranceLimitLarger - op160MH_option_offset].Initialize(
                1.0,
                () => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy; },
                x => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy = x; },
                1,
                200.0,
                0.0,
                20.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixSymbolClockFrequencyToleranceLimitLarger - op160MH_option_offset].Initialize(
                1.0,
                () => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy; },
                x => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy = x; },
                1,
                200.0,
                0.0,
                20.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyLeakageLimit20MHzLarger - op160MH_option_offset].Initialize(
                1.0,
                () => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy; },
                x => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy = x; },
                2,
                100.0,
                -100.0,
                -32.0);
            this.MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyLeakageLimit40MHzLarger - op160MH_option_offset].Initialize(
                1.0,
                () => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy; },
                x => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy = x; },
                2,
                100.0,
                -100.0,
                -32.0);
            this.MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyLeakageLimit80MHzLarger - op160MH_option_offset].Initialize(
                1.0,
                () => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy; },
                x => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy = x; },
                2,
                100.0,
                -100.0,
                -32.0);
            this.MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyLeakageLimit160MHzLarger - op160MH_option_offset].Initialize(
                1.0,
                () => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy; },
                x => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy = x; },
                2,
                100.0,
                -100.0,
                -32.0);
            this.MeasurementLimits[(int)ix80211beLimits.ixCentreFrequencyLeakageLimit320MHzLarger - op160MH_option_offset].Initialize(
                1.0,
                () => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy; },
                x => { return Mt8870xSrw.Config.SRWireless.Wlan80211be.Reserve_Dummy = x; },
                2,
                100.0,
                -100.0,
                -32.0);

            InitializeEvmLimitsLarger();
        }

        /// <summary>
        /// Groups the Larger MCS entries under a new Larger ConfigLimitsStd and binds them to the
        /// Larger table, fetching that table when segments exist. Binding here does not wait for
        /// the table to be cached; the lambdas read the field only when called.
        /// </summary>
        private void InitializeEvmLimitsLarger()
        {
            int op160MH_option_offset = 0;

            if (!Mt8870xSrw.Config.SRWireless.supportAx4096Qam)
            {
                op160MH_option_offset = 4 + this.op160MHz;
            }

            this.evmLimitsLargerConfigStd = new ConfigLimitsStd("Larger", WirelessStandard.WLan_BE, LimitBandwidth.Larger);

            this.evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs0Larger-op160MH_option_offset]);
            this.evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs1Larger-op160MH_option_offset]);
            this.evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs2Larger-op160MH_option_offset]);
            this.evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs3Larger-op160MH_option_offset]);
            this.evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs4Larger-op160MH_option_offset]);
            this.evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs5Larger-op160MH_option_offset]);
            this.evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs6Larger-op160MH_option_offset]);
            this.evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs7Larger-op160MH_option_offset]);
            this.evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs8Larger-op160MH_option_offset]);
            this.evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs9Larger-op160MH_option_offset]);
            this.evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs10Larger-op160MH_option_offset]);
            this.evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs11Larger-op160MH_option_offset]);

            int Nseg = Mt8870xSrw.Config.SRWireless.Segment.NumberOfSegments;
            bool except0 = false;
            int versT = WlanSTATSRWVERS.OptionCheckTB_160MHz();

            if ((null == this.mt8870xSrwEvmLimitsLarger) &&
                (versT >= 20050))
            {
                if (0 < Nseg)
                {
                    this.mt8870xSrwEvmLimitsLarger = Mt8870xSrw.Config.SRWireless.Wlan80211be.EvmLimitsLarger;
                }
            }

            if (null == this.mt8870xSrwEvmLimits)
            {
                if (versT >= 20005)
                {
                    except0 = true;
                }
            }
            else
            {
                except0 = (this.mt8870xSrwEvmLimits.MaxNumberOfLimits == 14);
            }

            Mt8870xSrw.Config.SRWireless.supportAx4096Qam = except0;
            if (0 < Nseg)
            {
                if (except0)
                {
                    // The guard of 59 mirrors the Less guard for the third block; MCS12Larger and
                    // MCS13Larger sit at 61 and 62 before the offset is subtracted.
                    if (this.MeasurementLimits.Count < 59)
                    {
                        this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS12)", "dB"));
                        this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS13)", "dB"));
                    }

                    this.evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs12Larger - op160MH_option_offset]);
                    this.evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs13Larger - op160MH_option_offset]);
                }
            }
            else if (Mt8870xSrw.Config.SRWireless.supportAx4096Qam)
            {
                // As in the Less variant, except0 is forced true so MCS12 and MCS13 are bound
                // below.
                except0 = true;

                if (this.MeasurementLimits.Count < 59)
                {
                    this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS12)", "dB"));
                    this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS13)", "dB"));
                }

                this.evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs12Larger - op160MH_option_offset]);
                this.evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs13Larger - op160MH_option_offset]);
            }

            this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs0Larger-op160MH_option_offset].Initialize(
                1.0,
                () => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs0; },
                x => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs0 = x; },
                1,
                100.0,
                -100.0,
                -13.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs1Larger-op160MH_option_offset].Initialize(
                1.0,
                () => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs1; },
                x => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs1 = x; },
                1,
                100.0,
                -100.0,
                -13.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs2Larger-op160MH_option_offset].Initialize(
                1.0,
                () => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs2; },
                x => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs2 = x; },
                1,
                100.0,
                -100.0,
                -13.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs3Larger-op160MH_option_offset].Initialize(
                1.0,
                () => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs3; },
                x => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs3 = x; },
                1,
                100.0,
                -100.0,
                -16.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs4Larger-op160MH_option_offset].Initialize(
                1.0,
                () => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs4; },
                x => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs4 = x; },
                1,
                100.0,
                -100.0,
                -19.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs5Larger-op160MH_option_offset].Initialize(
                1.0,
                () => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs5; },
                x => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs5 = x; },
                1,
                100.0,
                -100.0,
                -22.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs6Larger-op160MH_option_offset].Initialize(
                1.0,
                () => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs6; },
                x => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs6 = x; },
                1,
                100.0,
                -100.0,
                -25.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs7Larger-op160MH_option_offset].Initialize(
                1.0,
                () => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs7; },
                x => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs7 = x; },
                1,
                100.0,
                -100.0,
                -27.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs8Larger-op160MH_option_offset].Initialize(
                1.0,
                () => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs8; },
                x => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs8 = x; },
                1,
                100.0,
                -100.0,
                -30.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs9Larger-op160MH_option_offset].Initialize(
                1.0,
                () => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs9; },
                x => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs9 = x; },
                1,
                100.0,
                -100.0,
                -32.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs10Larger-op160MH_option_offset].Initialize(
                1.0,
                () => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs10; },
                x => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs10 = x; },
                1,
                100.0,
                -100.0,
                -35.0);

            this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs11Larger-op160MH_option_offset].Initialize(
                1.0,
                () => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs11; },
                x => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs11 = x; },
                1,
                100.0,
                -100.0,
                -35.0);

            if (except0)
            {
                this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs12Larger - op160MH_option_offset].Initialize(
                    1.0,
                    () => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs12; },
                    x => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs12 = x; },
                    1,
                    100.0,
                    -100.0,
                    -38.0);

                this.MeasurementLimits[(int)ix80211beLimits.ixEvmUpperLimitMcs13Larger - op160MH_option_offset].Initialize(
                    1.0,
                    () => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs13; },
                    x => { return this.mt8870xSrwEvmLimitsLarger.UpperLimitMcs13 = x; },
                    1,
                    100.0,
                    -100.0,
                    -38.0);
            }
        }

        /// <summary>
        /// Decides whether MCS12/MCS13 entries apply and stores the answer in supportAx4096Qam.
        /// Below 20080 it returns false without touching the flag. With a positive segment count it
        /// caches the standard table first; a cached table then gives true only if it reports 14
        /// limits, and a missing table gives true only for segment 0 with the version value at
        /// least 20005. Example: segment 0, no table, versT 20110 gives true.
        /// </summary>
        private bool MCS13support_check(int segment)
        {
            int versT = WlanSTATSRWVERS.OptionCheckTB_160MHz();

            if (versT < 20080)
            {
                return false;
            }

            bool except0 = false;

            if (null == this.mt8870xSrwEvmLimits)
            {
                if (0 < segment)
                {
                    this.mt8870xSrwEvmLimits = Mt8870xSrw.Config.SRWireless.Wlan80211be.EvmLimits; // lay the table
                }
            }

            if (null == this.mt8870xSrwEvmLimits)
            {
                if (0 == segment)
                {
                    if (versT >= 20005)
                    {
                        except0 = true;
                    }
                }
            }
            else
            {
                except0 = (this.mt8870xSrwEvmLimits.MaxNumberOfLimits == 14);
            }

            // Writing the shared flag here means every call also changes what later offset
            // calculations in this class read.
            Mt8870xSrw.Config.SRWireless.supportAx4096Qam = except0;

            return (except0);
        }

        /// <summary>
        /// Returns the leakage entry at the given position, or the next narrower leakage entry
        /// when the requested one was not added. The 80 MHz entry is always present.
        /// </summary>
        private MeasurementLimit LeakageLimitAt(ix80211beLimits ix)
        {
            int i = (int)ix;
            // Example: requesting 320 MHz (6) when slot 6 holds "EVM Upper Limit (MCS0)" steps to
            // 5; if slot 5 is the 160 MHz entry its name matches and it is returned. The loop
            // never goes below 4, the 80 MHz slot, whatever that slot is named.
            while ((i > (int)ix80211beLimits.ixCentreFrequencyLeakageLimit80MHz) &&
                   !this.MeasurementLimits[i].Name.StartsWith("Transmitter Center Frequency Leakage Upper Limit"))
            {
                i--;
            }
            return this.MeasurementLimits[i];
        }

        /// <summary>
        /// Standard-block offset when no segments are configured, judged from the list size: 1 when
        /// the list holds at most 20 entries with 4096-QAM, or at most 18 without it, else 0.
        /// Example: 4096-QAM on and 20 entries gives 1, so MCS0 is read at index 6; 21 entries
        /// gives 0.
        /// </summary>
        private int _160MHz_Option_offset()
        {
            int op160MH_option_offset = 0;

            if (Mt8870xSrw.Config.SRWireless.supportAx4096Qam)
            {
                if (this.MeasurementLimits.Count <= 20)
                {
                    op160MH_option_offset = 1;
                }
            }
            else
            {
                if (this.MeasurementLimits.Count <= 18)
                {
                    op160MH_option_offset = 1;
                }
            }

            return (op160MH_option_offset);
        }

        #endregion Methods : Private
    }
}
