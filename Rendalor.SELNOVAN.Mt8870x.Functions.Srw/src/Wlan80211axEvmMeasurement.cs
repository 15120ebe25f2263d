/*
 * Keeps the pass/fail limit list for an 802.11ax EVM measurement and binds each entry to a field
 * of the instrument's Wlan80211ax configuration through getter and setter delegates.
 * MeasurementLimits is filled in up to three blocks of the same shape: a main block and, when
 * OptionCheckTB_160MHz returns 20050 or more, a Less block and a Larger block. The ix80211axLimits
 * values give each entry's position in the full 60-entry layout. The main block may lack its
 * 160MHz leakage entry, and a block may lack its MCS12/MCS13 pair, so lookups subtract an offset
 * derived from op160MHz and the supportAx4096Qam flag. The constructor or Initialize builds and
 * binds the list, ReadSettings pulls the configuration objects into the cached fields the
 * delegates read, ApplySettings writes changed groups back, and EvmUpperLimit picks the entry for
 * the segment's PPDU format, limits mode and MCS index.
 */
using System;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using System.Xml.Serialization;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// Overrides the limit accessors of WlanOfdmEvmMeasurement so that 802.11ax segments get
    /// entries chosen by bandwidth, PPDU format and MCS index. MeasurementLimits, AddLimit and the
    /// ConfigLimitsStd group fields used here are inherited from that base class.
    /// </summary>
    public class Wlan80211axEvmMeasurement : WlanOfdmEvmMeasurement
    {
        /// <summary>
        /// Positions in MeasurementLimits for the full layout: 0 to 19 for the main block, 20 to 39
        /// for Less and 40 to 59 for Larger. Each block holds two tolerance entries, four leakage
        /// entries (20, 40, 80 and 160MHz) and MCS0 to MCS13, in that order. When optional entries
        /// were left out, callers subtract an offset from these values rather than using them
        /// directly.
        /// </summary>
        private enum ix80211axLimits
        {
            /// <summary>
            /// Positions 0 to 4 are always present. The 160MHz entry at 5 exists only when
            /// CreateLimits added it; without it, every later entry sits one place lower.
            /// </summary>
            ixCentreFrequencyToleranceLimit,
            ixSymbolClockFrequencyToleranceLimit,
            ixCentreFrequencyLeakageLimit20MHz,
            ixCentreFrequencyLeakageLimit40MHz,
            ixCentreFrequencyLeakageLimit80MHz,
            ixCentreFrequencyLeakageLimit160MHz,
            /// <summary>
            /// MCS0 to MCS13 take positions 6 to 19. The MCS12 and MCS13 entries at 18 and 19 exist
            /// only with 4096-QAM support, so the main block holds between 17 and 20 entries.
            /// </summary>
            ixEvmUpperLimitMcs0,
            ixEvmUpperLimitMcs1,
            ixEvmUpperLimitMcs2,
            ixEvmUpperLimitMcs3,
            ixEvmUpperLimitMcs4,
            ixEvmUpperLimitMcs5,
            ixEvmUpperLimitMcs6,
            ixEvmUpperLimitMcs7,
            ixEvmUpperLimitMcs8,
            ixEvmUpperLimitMcs9,
            ixEvmUpperLimitMcs10,
            ixEvmUpperLimitMcs11,
            ixEvmUpperLimitMcs12,
            ixEvmUpperLimitMcs13,
            /// <summary>
            /// The Less block starts at 20 in the full layout. Its real start is 20 minus the
            /// entries missing from the main block, for example 18 when the main block has its
            /// 160MHz entry but no MCS12/MCS13 pair.
            /// </summary>
            ixCentreFrequencyToleranceLimitLess,
            ixSymbolClockFrequencyToleranceLimitLess,
            ixCentreFrequencyLeakageLimit20MHzLess,
            ixCentreFrequencyLeakageLimit40MHzLess,
            ixCentreFrequencyLeakageLimit80MHzLess,
            ixCentreFrequencyLeakageLimit160MHzLess,
            /// <summary>
            /// Less MCS entries run from 26 to 39. The 160MHz reserve entry before them is always
            /// created, so only the main block's gaps shift them.
            /// </summary>
            ixEvmUpperLimitMcs0Less,
            ixEvmUpperLimitMcs1Less,
            ixEvmUpperLimitMcs2Less,
            ixEvmUpperLimitMcs3Less,
            ixEvmUpperLimitMcs4Less,
            ixEvmUpperLimitMcs5Less,
            ixEvmUpperLimitMcs6Less,
            ixEvmUpperLimitMcs7Less,
            ixEvmUpperLimitMcs8Less,
            ixEvmUpperLimitMcs9Less,
            ixEvmUpperLimitMcs10Less,
            ixEvmUpperLimitMcs11Less,
            ixEvmUpperLimitMcs12Less,
            ixEvmUpperLimitMcs13Less,
            /// <summary>
            /// The Larger block starts at 40 in the full layout. Without 4096-QAM, both earlier
            /// blocks lack their MCS12/MCS13 pairs, which is why the Larger offset is 4 plus
            /// op160MHz.
            /// </summary>
            ixCentreFrequencyToleranceLimitLarger,
            ixSymbolClockFrequencyToleranceLimitLarger,
            ixCentreFrequencyLeakageLimit20MHzLarger,
            ixCentreFrequencyLeakageLimit40MHzLarger,
            ixCentreFrequencyLeakageLimit80MHzLarger,
            ixCentreFrequencyLeakageLimit160MHzLarger,
            /// <summary>
            /// Larger MCS entries run from 46 to 59. Position 59 is the last entry of the full
            /// layout.
            /// </summary>
            ixEvmUpperLimitMcs0Larger,
            ixEvmUpperLimitMcs1Larger,
            ixEvmUpperLimitMcs2Larger,
            ixEvmUpperLimitMcs3Larger,
            ixEvmUpperLimitMcs4Larger,
            ixEvmUpperLimitMcs5Larger,
            ixEvmUpperLimitMcs6Larger,
            ixEvmUpperLimitMcs7Larger,
            ixEvmUpperLimitMcs8Larger,
            ixEvmUpperLimitMcs9Larger,
            ixEvmUpperLimitMcs10Larger,
            ixEvmUpperLimitMcs11Larger,
            ixEvmUpperLimitMcs12Larger,
            ixEvmUpperLimitMcs13Larger
        }

        #region Private Members
        /// <summary>
        /// Cached references to the configuration's EVM limit objects for the main, Less and Larger
        /// blocks. They are fetched from Mt8870xSrw.Config.SRWireless.Wlan80211ax wherever they are
        /// found null. The bound delegates read these fields each time they run, so replacing a
        /// reference redirects every limit bound to it without rebinding.
        /// </summary>
        [NonSerialized]
        private Wlan80211axEvmLimits mt8870xSrwEvmLimits;
        [NonSerialized]
        private Wlan80211axEvmLimitsLess mt8870xSrwEvmLimitsLess;
        [NonSerialized]
        private Wlan80211axEvmLimitsLarger mt8870xSrwEvmLimitsLarger;
        /// <summary>
        /// Leakage limit object that the 20, 40, 80 and 160MHz leakage delegates read and write. It
        /// is assigned only in ApplySettings and ReadSettings, so one of them has to run before
        /// those limits are read or written through their delegates.
        /// </summary>
        [NonSerialized]
        private Wlan80211axTcflLimits mt8870xSrwTcflLimits;
        /// <summary>
        /// Number of positions the main block is short because its 160MHz leakage entry is absent:
        /// op160MHz_None (1) when absent, op160MHz_Yes (0) when present. It is set in CreateLimits
        /// and InitializeEvmLimits, and the Less and Larger offsets add it to their MCS-pair
        /// adjustment.
        /// </summary>
        [NonSerialized]
        private int op160MHz;
        /// <summary>
        /// Keeps its default value of 0. EvmUpperLimit uses it as the main-block offset when
        /// OptionCheckTB_160MHz returns 20040 or more.
        /// </summary>
        private int op160MHz_Yes;
        private int op160MHz_None = 1;
        /// <summary>
        /// Tab name given to every main-block ConfigLimitsStd group. The Less and Larger EVM groups
        /// use the names "Less" and "Larger" instead.
        /// </summary>
        private readonly string limitsTabName = "802.11ax";
        #endregion

        #region Construction/Destruction

        /// <summary>
        /// Default constructor for serialization only.
        /// </summary>
        internal Wlan80211axEvmMeasurement()
            : base()
        {
        }

        /// <summary>
        /// Builds the main block first and records its size under
        /// "Wlan80211axCenterFrequencyLeakage". At 20050 or more it then appends the Less and
        /// Larger blocks and records the total under "Wlan80211axEvmMeasurement". Initialize later
        /// compares the list against both stored counts.
        /// </summary>
        internal Wlan80211axEvmMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            int ver;
            ver = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            // With segments configured and a value of 20050 or more, the main EVM object is cached
            // early and marked as holding 14 limits. The MCS13support_check calls inside
            // CreateLimits then find MaxNumberOfLimits equal to 14 and append the MCS12/MCS13
            // pair.
            if ((ver >= 20050) && (0 < Mt8870xSrw.Config.SRWireless.Segment.NumberOfSegments))
            {
                mt8870xSrwEvmLimits = Mt8870xSrw.Config.SRWireless.Wlan80211ax.EvmLimits;
                // After this write, the MaxNumberOfLimits == 14 tests in this class that read the
                // cached object report 4096-QAM support. One of these tests is in ApplySettings,
                // which sets supportAx4096Qam from it.
                mt8870xSrwEvmLimits.MaxNumberOfLimits = 14;
            }
            // CreateLimits must run before InitializeLimits, because InitializeLimits indexes
            // entries by position and would index past the end of an empty list.
            CreateLimits();
            // InitializeLimits finishes by calling InitializeEvmLimits, which sets op160MHz. The
            // Less and Larger initializers below read op160MHz for their offsets.
            InitializeLimits();

            // The count is stored before the Less and Larger blocks are appended, so it is the
            // main-block size only, for example 20 when the 160MHz entry and the MCS12/MCS13 pair
            // are both present.
            WlanMeasurementLimits.Count_set("Wlan80211axCenterFrequencyLeakage", this.MeasurementLimits.Count);

            // Below 20050 the list ends after the main block and no Less or Larger entries are
            // created.
            if (ver >= 20050)
            {
                // The Less block must be appended and bound before the Larger block, because the
                // Larger positions assume the Less entries already fill the slots before them.
                CreateLimitsLess();
                InitializeLimitsLess();
                CreateLimitsLarger();
                InitializeLimitsLarger();
                // Total size after all three blocks, for example 60 when segments exist and every
                // optional entry was added.
                WlanMeasurementLimits.Count_set("Wlan80211axEvmMeasurement", this.MeasurementLimits.Count);
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Tab name for limits tab (DoNotDisplay).
        /// </summary>
        [XmlIgnore, DoNotDisplay]
        public string LimitsTabName
        {
            get
            {
                return this.limitsTabName;
            }
        }

        /// <summary>
        /// Position 0 is returned whether or not the segment carries 802.11ax settings. The
        /// tolerance entry never moves because no optional entry comes before it.
        /// </summary>
        [DoNotDisplay, XmlIgnore]
        public override MeasurementLimit CentreFrequencyToleranceLimit
        {
            get
            {
                if (Segment is IWlan80211axConfig)
                {
                    IWlan80211axConfig segment = Segment as IWlan80211axConfig;
                    return (MeasurementLimits[(int)ix80211axLimits.ixCentreFrequencyToleranceLimit]);
                }

                return (MeasurementLimits[(int)ix80211axLimits.ixCentreFrequencyToleranceLimit]);
            }
        }

        /// <summary>
        /// Position 1 in both cases, for the same reason as the tolerance limit.
        /// </summary>
        [DoNotDisplay, XmlIgnore]
        public override MeasurementLimit SymbolClockFrequencyToleranceLimit
        {
            get
            {
                if (Segment is IWlan80211axConfig)
                {
                    IWlan80211axConfig segment = Segment as IWlan80211axConfig;
                    return (MeasurementLimits[(int)ix80211axLimits.ixSymbolClockFrequencyToleranceLimit]);
                }

                return (MeasurementLimits[(int)ix80211axLimits.ixSymbolClockFrequencyToleranceLimit]);
            }
        }

        /// <summary>
        /// Chooses the leakage entry by the segment's PPDU bandwidth. Positions 2 to 5 come before
        /// every optional MCS entry, so no offset is applied.
        /// </summary>
        [DoNotDisplay, XmlIgnore]
        public override MeasurementLimit CentreFrequencyLeakageLimit
        {
            get
            {
                // This default is set before the type test, so segments without
                // IWlan80211axConfig, and PPDU types other than 20, 40 and 80MHz, get position 5.
                MeasurementLimit measurementLimit = MeasurementLimits[(int)ix80211axLimits.ixCentreFrequencyLeakageLimit160MHz];
                if (Segment is IWlan80211axConfig)
                {
                    IWlan80211axConfig segment = (Segment as IWlan80211axConfig);
                    switch (segment.axPpduType)
                    {
                        case Wlan80211axPpduType.Ppdu20MHz:
                            {
                                measurementLimit = MeasurementLimits[(int)ix80211axLimits.ixCentreFrequencyLeakageLimit20MHz];
                                break;
                            }

                        case Wlan80211axPpduType.Ppdu40MHz:
                            {
                                measurementLimit = MeasurementLimits[(int)ix80211axLimits.ixCentreFrequencyLeakageLimit40MHz];
                                break;
                            }

                        case Wlan80211axPpduType.Ppdu80MHz:
                            {
                                measurementLimit = MeasurementLimits[(int)ix80211axLimits.ixCentreFrequencyLeakageLimit80MHz];
                                break;
                            }

                        default:
                            {
                                measurementLimit = MeasurementLimits[(int)ix80211axLimits.ixCentreFrequencyLeakageLimit160MHz];
                                break;
                            }
                    }
                }

                return (measurementLimit);
            }
        }

        /// <summary>
        /// Chooses the EVM entry for the segment's MCS index. The main block is used for SU PPDUs
        /// and whenever OptionCheckTB_160MHz returns 20040 or less. TB PPDUs in Mode_Less or
        /// Mode_Larger use those blocks. Any other combination, and segments without
        /// IWlan80211axConfig, keep the position-6 fallback.
        /// </summary>
        [DoNotDisplay, XmlIgnore]
        public override MeasurementLimit EvmUpperLimit
        {
            get
            {
                MeasurementLimit measurementLimit;
                int segments = Mt8870xSrw.Config.SRWireless.Segment.NumberOfSegments;
                int xoffset = 0;
                int ver = WlanSTATSRWVERS.OptionCheckTB_160MHz();

                // The fallback is computed while xoffset is still 0, so it is always position 6,
                // MCS0 of the main block.
                measurementLimit = MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs0 - xoffset];

                // This call is made for its side effects: it may cache the main EVM object, and it
                // overwrites supportAx4096Qam, which the Less and Larger branches below read.
                MCS13support_check(segments);
                // With segments, the main-block offset depends only on the threshold: 1
                // (op160MHz_None) below 20040 and 0 at or above it. For example, a value of 20030
                // with MCS7 reads position 13 - 1 = 12.
                if (0 < segments)
                {
                    xoffset = op160MHz_None;
                    if (ver >= 20040)
                    {
                        xoffset = op160MHz_Yes;
                    }
                    // The Less and Larger objects are also fetched here when still null, so their
                    // delegates have an object to read once a TB segment selects those blocks.
                    if ((null == mt8870xSrwEvmLimitsLess) && (ver >= 20050))
                    {
                        mt8870xSrwEvmLimitsLess = Mt8870xSrw.Config.SRWireless.Wlan80211ax.EvmLimitsLess;
                    }

                    if ((null == mt8870xSrwEvmLimitsLarger) && (ver >= 20050))
                    {
                        mt8870xSrwEvmLimitsLarger = Mt8870xSrw.Config.SRWireless.Wlan80211ax.EvmLimitsLarger;
                    }
                }
                else
                {
                    // Without segments, the offset is inferred from the list length by
                    // _160MHz_Option_offset.
                    xoffset = _160MHz_Option_offset();
                }

                if (Segment is IWlan80211axConfig)
                {
                    IWlan80211axConfig segment = (Segment as IWlan80211axConfig);
                    // At 20040 or less the TB-specific blocks are not consulted, so TB PPDUs also
                    // use the main block.
                    if ((segment.axPpduFormat == Wlan80211axPpduFormat.PpduTypeSU)
                        || ((ver <= 20040)))
                    {
                        // Main-block positions run from 6 (MCS0) to 19 (MCS13) in the full layout,
                        // minus xoffset.
                        switch (segment.axMcsIndex)
                        {
                            case Wlan80211axMcsIndex.Mcs0:
                                {
                                    measurementLimit = MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs0 - xoffset];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs1:
                                {
                                    measurementLimit = MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs1 - xoffset];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs2:
                                {
                                    measurementLimit = MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs2 - xoffset];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs3:
                                {
                                    measurementLimit = MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs3 - xoffset];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs4:
                                {
                                    measurementLimit = MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs4 - xoffset];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs5:
                                {
                                    measurementLimit = MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs5 - xoffset];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs6:
                                {
                                    measurementLimit = MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs6 - xoffset];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs7:
                                {
                                    measurementLimit = MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs7 - xoffset];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs8:
                                {
                                    measurementLimit = MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs8 - xoffset];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs9:
                                {
                                    measurementLimit = MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs9 - xoffset];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs10:
                                {
                                    measurementLimit = MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs10 - xoffset];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs11:
                                {
                                    measurementLimit = MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs11 - xoffset];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs12:
                                {
                                    measurementLimit = MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs12 - xoffset];
                                    break;
                                }

                            // Mcs13, and any index not listed above, maps to the MCS13 position.
                            default:
                                {
                                    measurementLimit = MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs13 - xoffset];
                                    break;
                                }
                        }
                    }
                    else if ((segment.axPpduFormat == Wlan80211axPpduFormat.PpduTypeTB)
                        && (segment.axEvmLimitsMode == Wlan80211axEvmLimitsMode.Mode_Less))
                    {
                        // The Less offset replaces the xoffset computed above. It is 0 with
                        // 4096-QAM; otherwise it is 2 for the main block's missing MCS12/MCS13
                        // pair plus op160MHz. For example, with no 4096-QAM, the 160MHz entry
                        // present and MCS5, the position is 31 - 2 = 29.
                        xoffset = 0;
                        if (!Mt8870xSrw.Config.SRWireless.supportAx4096Qam)
                        {
                            xoffset = 2 + op160MHz;
                        }
                        // Less positions run from 26 (MCS0) to 39 (MCS13) in the full layout,
                        // minus the Less offset.
                        switch (segment.axMcsIndex)
                        {
                            case Wlan80211axMcsIndex.Mcs0:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs0Less - xoffset)];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs1:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs1Less - xoffset)];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs2:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs2Less - xoffset)];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs3:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs3Less - xoffset)];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs4:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs4Less - xoffset)];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs5:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs5Less - xoffset)];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs6:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs6Less - xoffset)];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs7:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs7Less - xoffset)];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs8:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs8Less - xoffset)];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs9:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs9Less - xoffset)];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs10:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs10Less - xoffset)];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs11:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs11Less - xoffset)];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs12:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs12Less - xoffset)];
                                    break;
                                }

                            default:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs13Less - xoffset)];
                                    break;
                                }
                        }
                    }
                    else if ((segment.axPpduFormat == Wlan80211axPpduFormat.PpduTypeTB)
                        && (segment.axEvmLimitsMode == Wlan80211axEvmLimitsMode.Mode_Larger))
                    {
                        // The Larger offset is 0 with 4096-QAM; otherwise it is 4 for the pairs
                        // missing from both earlier blocks plus op160MHz. For example, MCS0 with
                        // op160MHz equal to 1 gives 46 - 5 = 41.
                        xoffset = 0;
                        if (!Mt8870xSrw.Config.SRWireless.supportAx4096Qam)
                        {
                            xoffset = 4 + op160MHz;
                        }
                        // Larger positions run from 46 (MCS0) to 59 (MCS13), minus the Larger
                        // offset. As in the other blocks, unlisted indexes take the MCS13 slot.
                        switch (segment.axMcsIndex)
                        {
                            case Wlan80211axMcsIndex.Mcs0:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs0Larger - xoffset)];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs1:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs1Larger - xoffset)];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs2:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs2Larger - xoffset)];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs3:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs3Larger - xoffset)];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs4:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs4Larger - xoffset)];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs5:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs5Larger - xoffset)];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs6:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs6Larger - xoffset)];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs7:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs7Larger - xoffset)];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs8:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs8Larger - xoffset)];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs9:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs9Larger - xoffset)];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs10:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs10Larger - xoffset)];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs11:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs11Larger - xoffset)];
                                    break;
                                }

                            case Wlan80211axMcsIndex.Mcs12:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs12Larger - xoffset)];
                                    break;
                                }

                            default:
                                {
                                    measurementLimit = MeasurementLimits[((int)ix80211axLimits.ixEvmUpperLimitMcs13Larger - xoffset)];
                                    break;
                                }
                        }

                    }
                }

                return (measurementLimit);
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Apply xml values to this instance.
        /// </summary>
        /// <remarks>This methods contains pointers to limits in the Mt8870xSrw and assumes that likewise settings pointers.</remarks>
        public override void ApplySettings(bool forceUpdate)
        {
            int ver;
            ver = WlanSTATSRWVERS.OptionCheckTB_160MHz();

            // Each cached object is fetched only if it is still null, so an object already set by
            // ReadSettings is kept. The Less and Larger objects are fetched only at 20050 or more.
            if (null == mt8870xSrwEvmLimits)
            {
                mt8870xSrwEvmLimits = Mt8870xSrw.Config.SRWireless.Wlan80211ax.EvmLimits;
            }
            if ((null == mt8870xSrwEvmLimitsLess)
                && (ver >= 20050))
            {
                mt8870xSrwEvmLimitsLess = Mt8870xSrw.Config.SRWireless.Wlan80211ax.EvmLimitsLess;
            }
            if ((null == mt8870xSrwEvmLimitsLarger)
                && (ver >= 20050))
            {
                mt8870xSrwEvmLimitsLarger = Mt8870xSrw.Config.SRWireless.Wlan80211ax.EvmLimitsLarger;
            }

            // The 4096-QAM flag is refreshed from the main object. The offsets used by
            // EvmUpperLimit and the Less and Larger initializers read this flag.
            Mt8870xSrw.Config.SRWireless.supportAx4096Qam = (mt8870xSrwEvmLimits.MaxNumberOfLimits == 14);

            // The leakage object is fetched here if ReadSettings has not set it yet, so the
            // leakage delegates bound in InitializeLimits have something to dereference.
            if (mt8870xSrwTcflLimits == null)
            {
                mt8870xSrwTcflLimits = Mt8870xSrw.Config.SRWireless.Wlan80211ax.TcflLimits;
            }

            // The Changed flags are captured before base.ApplySettings runs, so the write-back
            // below decides from their state on entry.
            var evmLimitsStdChanged = evmLimitsConfigStd.Changed;
            var tcflLimitsStdChanged = tcflLimitsConfigStd.Changed;
            var evmLimitsLessStdChanged = false;
            // The Less and Larger groups exist only after InitializeEvmLimitsLess or
            // InitializeEvmLimitsLarger has run. A null group counts as unchanged.
            if (null == evmLimitsLessConfigStd)
            {
                evmLimitsLessStdChanged = false;
            }
            else
            {
                evmLimitsLessStdChanged = evmLimitsLessConfigStd.Changed;
            }
            var evmLimitsLargerStdChanged = false;
            if (null == evmLimitsLargerConfigStd)
            {
                evmLimitsLargerStdChanged = false;
            }
            else
            {
                evmLimitsLargerStdChanged = evmLimitsLargerConfigStd.Changed;
            }
            var tcflLimitsLessStdChanged = ((tcflLimitsLessConfigStd == null) ? false : tcflLimitsLessConfigStd.Changed);
            var tcflLimitsLargerStdChanged = ((tcflLimitsLargerConfigStd == null) ? false : tcflLimitsLargerConfigStd.Changed);

            // The base pass runs between the snapshot and the write-back. A group is written back
            // only if it had changed or forceUpdate is set.
            base.ApplySettings(forceUpdate);

            // Assigns the cached object back to the configuration property, carrying any values
            // set through the limit delegates since the object was fetched.
            if (evmLimitsStdChanged || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Wlan80211ax.EvmLimits = mt8870xSrwEvmLimits;
            }
            // The Less and Larger objects are written back only at 20050 or more, the same
            // condition under which their blocks are created.
            if (ver >= 20050)
            {
                if (evmLimitsLessStdChanged || forceUpdate)
                {
                    Mt8870xSrw.Config.SRWireless.Wlan80211ax.EvmLimitsLess = mt8870xSrwEvmLimitsLess;
                }
                if (evmLimitsLargerStdChanged || forceUpdate)
                {
                    Mt8870xSrw.Config.SRWireless.Wlan80211ax.EvmLimitsLarger = mt8870xSrwEvmLimitsLarger;
                }
            }

            if (tcflLimitsStdChanged || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Wlan80211ax.TcflLimits = mt8870xSrwTcflLimits;
            }

            // Cleared last, after every group has been written back.
            this.EnabledChanged = false;
        }

        /// <summary>
        /// Read settings from the instrument into the various ConfigLimits to start the measurement cycle for this measurement.
        /// </summary>
        public override void ReadSettings()
        {
            // The main and leakage objects are replaced before base.ReadSettings runs. The
            // delegates read these fields when called, so that pass sees the newly fetched
            // objects.
            mt8870xSrwEvmLimits = Mt8870xSrw.Config.SRWireless.Wlan80211ax.EvmLimits;
            Mt8870xSrw.Config.SRWireless.supportAx4096Qam = (mt8870xSrwEvmLimits.MaxNumberOfLimits == 14);
            mt8870xSrwTcflLimits = Mt8870xSrw.Config.SRWireless.Wlan80211ax.TcflLimits;
            base.ReadSettings();

            int ver;
            ver = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            // At 20050 or more, base.ReadSettings runs again after the Less object is swapped in
            // and again after the Larger object, three passes in all. The 4096-QAM flag is set
            // from the main object before each pass.
            if (ver >= 20050)
            {
                mt8870xSrwEvmLimitsLess = Mt8870xSrw.Config.SRWireless.Wlan80211ax.EvmLimitsLess;
                Mt8870xSrw.Config.SRWireless.supportAx4096Qam = (mt8870xSrwEvmLimits.MaxNumberOfLimits == 14);
                base.ReadSettings();
                mt8870xSrwEvmLimitsLarger = Mt8870xSrw.Config.SRWireless.Wlan80211ax.EvmLimitsLarger;
                Mt8870xSrw.Config.SRWireless.supportAx4096Qam = (mt8870xSrwEvmLimits.MaxNumberOfLimits == 14);
                base.ReadSettings();
            }

            // Cleared only after every read pass has finished.
            this.EnabledChanged = false;
        }
        /// <summary>
        /// Checks the limit list against the sizes recorded by the constructor, restores the
        /// optional entries the current settings call for, and rebinds every delegate and
        /// ConfigLimitsStd group.
        /// </summary>
        internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            base.Initialize(mt8870xSrw, segment);

            int ver;
            ver = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            // Main-block size recorded by the constructor. A current list shorter than this lacks
            // optional main-block entries.
            int ncl_count = WlanMeasurementLimits.Count_get("Wlan80211axCenterFrequencyLeakage");
            // Called with 0, so no configuration fetch is forced. If the main object is still
            // null, the result follows the 20005 threshold.
            bool MCS13support = MCS13support_check(0);
            // At 20050 or more, 4096-QAM support is set to true whatever the check returned, and
            // the cached main object, if there is one, is marked as holding 14 limits to match.
            if (ver >= 20050)
            {
                MCS13support = true;
                if (mt8870xSrwEvmLimits != null)
                {
                    mt8870xSrwEvmLimits.MaxNumberOfLimits = 14;
                }
            }
            // The flag is stored before the list is repaired, because InitializeLimits and the
            // Less and Larger initializers read it.
            Mt8870xSrw.Config.SRWireless.supportAx4096Qam = MCS13support;

            // Entries are restored only when the list is shorter than recorded: first the 160MHz
            // leakage entry, then, if the list is still short, the MCS12/MCS13 pair.
            if ((ver >= 20005) && (ncl_count > MeasurementLimits.Count))
            {
                // CreateLimits160MHz runs only at 20040 or more, the same threshold at which
                // CreateLimits adds that entry.
                if (ver >= 20040)
                {
                    CreateLimits160MHz();
                }
                // Tested again after the insertion, because adding the 160MHz entry may already
                // have closed the gap.
                if (ncl_count > MeasurementLimits.Count)
                {
                    if (MCS13support)
                    {
                        // Appended at the end of the list, after MCS11, where CreateLimits places
                        // the pair.
                        this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS12)", "dB"));
                        this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS13)", "dB"));
                    }
                }
            }

            // Rebinds the main-block delegates and rebuilds its groups after any insertion has
            // moved entries.
            InitializeLimits();

            if (ver >= 20050)
            {
                // If the list size differs from the stored total, the Less and Larger blocks are
                // appended again before binding; otherwise the existing entries are only rebound.
                ncl_count = WlanMeasurementLimits.Count_get("Wlan80211axEvmMeasurement");
                if (ncl_count != MeasurementLimits.Count)
                {
                    CreateLimitsLess();
                    InitializeLimitsLess();
                    CreateLimitsLarger();
                    InitializeLimitsLarger();
                }
                else
                {
                    InitializeLimitsLess();
                    InitializeLimitsLarger();
                }
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Set up the list of limits for this measurement.
        /// </summary>
        /// <remarks>If limits but the name, unit or default values are changed, set the list manually rather than using the base class.</remarks>
        private void CreateLimits160MHz()
        {
            // howmany starts at 5, the full-layout 160MHz position, and is used as the insertion
            // point if no 80MHz leakage entry is found.
            int grabsize = 0, howmany;
            MeasurementLimit temp;
            howmany = 5;
            // The new entry is appended first and then moved into place by shifting the others.
            this.AddLimit(new MeasurementLimit("Transmitter Center Frequency Leakage Upper Limit (160MHz)", "dB"));
            // grabsize is the position of the entry just appended, and temp holds it while the
            // others shift.
            grabsize = MeasurementLimits.Count - 1;
            temp = MeasurementLimits[grabsize];
            for (int i = 0; i < MeasurementLimits.Count; i++)
            {
                // An exact name match is required. The reserve entries begin with "Reserve", so
                // they never match, and the first match is the main-block 80MHz entry; howmany
                // becomes the position right after it.
                if (MeasurementLimits[i].Name == "Transmitter Center Frequency Leakage Upper Limit (80MHz)")
                {
                    howmany = i + 1;
                    break;
                }
            }
            // If position howmany already holds a 160MHz entry, nothing moves and the appended
            // entry stays last. Otherwise entries from howmany onward shift up one place and the
            // new entry takes howmany. For example, 17 entries with 80MHz at 4 grow to 18,
            // positions 5 to 16 move to 6 to 17, and the 160MHz entry lands at 5.
            if (MeasurementLimits[howmany].Name != "Transmitter Center Frequency Leakage Upper Limit (160MHz)")
            {
                // Shifting runs from the end downward, so each entry is copied before its slot is
                // overwritten.
                for (int i = grabsize; i > howmany; i--)
                {
                    MeasurementLimits[i] = MeasurementLimits[i - 1];
                }
                MeasurementLimits[howmany] = temp;
            }
        }
        /// <summary>
        /// Appends the main block in the order the enum assumes: five fixed frequency entries, the
        /// optional 160MHz leakage entry, MCS0 to MCS11, then the optional MCS12/MCS13 pair.
        /// </summary>
        private void CreateLimits()
        {
            // These five entries are always added, so positions 0 to 4 never move.
            this.AddLimit(new MeasurementLimit("Transmitter Center Frequency Tolerance", "+/-ppm"));
            this.AddLimit(new MeasurementLimit("Symbol Clock Frequency Tolerance", "+/-ppm"));
            this.AddLimit(new MeasurementLimit("Transmitter Center Frequency Leakage Upper Limit (20MHz)", "dB"));
            this.AddLimit(new MeasurementLimit("Transmitter Center Frequency Leakage Upper Limit (40MHz)", "dB"));
            this.AddLimit(new MeasurementLimit("Transmitter Center Frequency Leakage Upper Limit (80MHz)", "dB"));
            bool mcs13supported = false;
            int segments = Mt8870xSrw.Config.SRWireless.Segment.NumberOfSegments;
            // The 160MHz entry and op160MHz are handled only when segments exist. With no
            // segments, neither is set here, and op160MHz is set later by InitializeEvmLimits.
            if (0 < segments)
            {
                if (null == mt8870xSrwEvmLimits)
                {
                    // The main EVM object is cached whenever segments exist, before the
                    // MCS12/MCS13 decision below reads its MaxNumberOfLimits.
                    mt8870xSrwEvmLimits = Mt8870xSrw.Config.SRWireless.Wlan80211ax.EvmLimits;
                }

                int ver = WlanSTATSRWVERS.OptionCheckTB_160MHz();

                // op160MHz records an offset, not a flag: 1 when the entry is left out and 0 when
                // it is added.
                op160MHz = op160MHz_None;
                if (ver >= 20040)
                {
                    op160MHz = op160MHz_Yes;
                    this.AddLimit(new MeasurementLimit("Transmitter Center Frequency Leakage Upper Limit (160MHz)", "dB"));
                }
            }


            // MCS0 to MCS11 are always appended, at positions 6 to 17, or 5 to 16 when the 160MHz
            // entry was left out.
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

            segments = Mt8870xSrw.Config.SRWireless.Segment.NumberOfSegments;
            // MCS13support_check stores its result in supportAx4096Qam before returning, so the
            // flag read in the no-segment branch holds the same value as mcs13supported.
            mcs13supported = MCS13support_check(segments);
            if (0 < segments)
            {
                if (mcs13supported)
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
        /// Initialize the temporary limits and link to the MT8870A instrument limits.
        /// </summary>
        private void InitializeLimits()
        {
            // Binds each frequency limit to a getter and a setter delegate. The tolerance entries
            // go straight to Mt8870xSrw.Config, while the leakage entries go through
            // mt8870xSrwTcflLimits, which is dereferenced only when a delegate runs.
            MeasurementLimits[(int)ix80211axLimits.ixCentreFrequencyToleranceLimit].Initialize(
                1.0,
                delegate { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.CenterFrequencyTolerance.Limit); },
                delegate(Double x) { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.CenterFrequencyTolerance.Limit = x); },
                1, 200.0, 0.0, 20.0);

            // Symbol Clock Frequency Tolerance
            MeasurementLimits[(int)ix80211axLimits.ixSymbolClockFrequencyToleranceLimit].Initialize(
                1.0,
                delegate { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.SymbolClockFrequencyTolerance.Limit); },
                delegate(Double x) { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.SymbolClockFrequencyTolerance.Limit = x); },
                1, 200.0, 0.0, 20.0);

            // The leakage entries at 2, 3 and 4 need no offset because no optional entry precedes
            // them.
            MeasurementLimits[(int)ix80211axLimits.ixCentreFrequencyLeakageLimit20MHz].Initialize(
                1.0,
                delegate { return (mt8870xSrwTcflLimits.UpperLimit20MHzChannel); },
                delegate(Double x) { return (mt8870xSrwTcflLimits.UpperLimit20MHzChannel = x); },
                2, 100.0, -100.0, -32.0);

            MeasurementLimits[(int)ix80211axLimits.ixCentreFrequencyLeakageLimit40MHz].Initialize(
                    1.0,
                delegate { return (mt8870xSrwTcflLimits.UpperLimit40MHzChannel); },
                delegate(Double x) { return (mt8870xSrwTcflLimits.UpperLimit40MHzChannel = x); },
                2, 100.0, -100.0, -32.0);

            MeasurementLimits[(int)ix80211axLimits.ixCentreFrequencyLeakageLimit80MHz].Initialize(
                    1.0,
                delegate { return (mt8870xSrwTcflLimits.UpperLimit80MHzChannel); },
                delegate(Double x) { return (mt8870xSrwTcflLimits.UpperLimit80MHzChannel = x); },
                2, 100.0, -100.0, -32.0);

            int ver;
            ver = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            // The 160MHz binding uses position 5 directly and is made only at 20040 or more.
            if (ver >= 20040)
            {
                MeasurementLimits[(int)ix80211axLimits.ixCentreFrequencyLeakageLimit160MHz].Initialize(
                    1.0,
                    delegate { return (mt8870xSrwTcflLimits.UpperLimit160MHzChannel); },
                    delegate(Double x) { return (mt8870xSrwTcflLimits.UpperLimit160MHzChannel = x); },
                    2, 100.0, -100.0, -32.0);
            }


            // The frequency limits are grouped into three ConfigLimitsStd sets on the 802.11ax
            // tab. ApplySettings uses tcflLimitsConfigStd.Changed to decide whether to write
            // mt8870xSrwTcflLimits back. Each call creates new groups, so rerunning
            // InitializeLimits starts from empty ones.
            tcftLimitsConfigStd = new ConfigLimitsStd(limitsTabName, WirelessStandard.WLan_AX, LimitBandwidth.None);
            tcftLimitsConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixCentreFrequencyToleranceLimit]);

            scftLimitsConfigStd = new ConfigLimitsStd(limitsTabName, WirelessStandard.WLan_AX, LimitBandwidth.None);
            scftLimitsConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixSymbolClockFrequencyToleranceLimit]);

            tcflLimitsConfigStd = new ConfigLimitsStd(limitsTabName, WirelessStandard.WLan_AX, LimitBandwidth.None);
            tcflLimitsConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixCentreFrequencyLeakageLimit20MHz]);
            tcflLimitsConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixCentreFrequencyLeakageLimit40MHz]);
            tcflLimitsConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixCentreFrequencyLeakageLimit80MHz]);
            // The 160MHz entry joins the leakage group only at 20040 or more, the same condition
            // as its binding above.
            if (ver >= 20040)
            {
                tcflLimitsConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixCentreFrequencyLeakageLimit160MHz]);
            }

            // InitializeEvmLimits also sets op160MHz, which InitializeLimitsLess and
            // InitializeLimitsLarger read for their offsets, so it must run before them.
            InitializeEvmLimits();

        }

        /// <summary>
        /// Binds MCS0 to MCS13 of the main block to mt8870xSrwEvmLimits and rebuilds
        /// evmLimitsConfigStd. If 4096-QAM is supported and the list is too short, the MCS12/MCS13
        /// pair is appended first.
        /// </summary>
        void InitializeEvmLimits()
        {
            int ver;
            int xoffset;
            ver = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            // op160MHz is reset from the threshold alone: 0 at 20040 or more and 1 below it.
            op160MHz = op160MHz_None;
            if (ver >= 20040)
            {
                op160MHz = op160MHz_Yes;
            }
            xoffset = op160MHz;

            int segments = Mt8870xSrw.Config.SRWireless.Segment.NumberOfSegments;

            // This call also overwrites supportAx4096Qam, which the no-segment branch below reads.
            bool MCS13support = MCS13support_check(segments);

            // With segments, the main object is ensured and 4096-QAM support is read again from
            // its MaxNumberOfLimits. Without segments, the offset comes from the list length
            // instead.
            if (0 < segments)
            {
                if (null == mt8870xSrwEvmLimits)
                {
                    mt8870xSrwEvmLimits = Mt8870xSrw.Config.SRWireless.Wlan80211ax.EvmLimits;
                }
                xoffset = op160MHz;

                MCS13support = (mt8870xSrwEvmLimits.MaxNumberOfLimits == 14);
            }
            else
            {
                // For example, with no segments, 4096-QAM supported and 19 entries, the offset is
                // 1.
                xoffset = _160MHz_Option_offset();
            }

            // A new group is created on each call, so repeated initialization starts from an empty
            // group rather than adding to the old one.
            evmLimitsConfigStd = new ConfigLimitsStd(limitsTabName, WirelessStandard.WLan_AX, LimitBandwidth.None);
            // The positions are 6 to 17 minus the offset. For example, with an offset of 1, MCS0
            // is read from 5 and MCS11 from 16.
            evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs0 - xoffset]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs1 - xoffset]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs2 - xoffset]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs3 - xoffset]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs4 - xoffset]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs5 - xoffset]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs6 - xoffset]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs7 - xoffset]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs8 - xoffset]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs9 - xoffset]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs10 - xoffset]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs11 - xoffset]);

            segments = Mt8870xSrw.Config.SRWireless.Segment.NumberOfSegments;
            if (0 < segments)
            {
                if (MCS13support)
                {
                    // 20 less xoffset is the full main-block size. A shorter list means the
                    // MCS12/13 pair has not been appended yet.
                    if (MeasurementLimits.Count < 20 - xoffset)
                    {
                        this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS12)", "dB"));
                        this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS13)", "dB"));
                    }
                    // MCS12 and MCS13 join the group after MCS11, keeping MCS order within the
                    // group.
                    evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs12 - xoffset]);
                    evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs13 - xoffset]);
                }
            }
            else
            {
                // Without segments, the length test compares against a fixed 20 rather than 20
                // less xoffset.
                if (Mt8870xSrw.Config.SRWireless.supportAx4096Qam)
                {
                    if (MeasurementLimits.Count < 20)
                    {
                        this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS12)", "dB"));
                        this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS13)", "dB"));
                    }
                    evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs12 - xoffset]);
                    evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs13 - xoffset]);
                }
            }

            // EVM Upper Limit (MCS0)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs0 - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimits.UpperLimitMcs0); },
                delegate(Double x) { return (mt8870xSrwEvmLimits.UpperLimitMcs0 = x); },
                1, 100.0, -100.0, -5.0);

            // EVM Upper Limit (MCS1)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs1 - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimits.UpperLimitMcs1); },
                delegate(Double x) { return (mt8870xSrwEvmLimits.UpperLimitMcs1 = x); },
                1, 100.0, -100.0, -10.0);

            // EVM Upper Limit (MCS2)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs2 - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimits.UpperLimitMcs2); },
                delegate(Double x) { return (mt8870xSrwEvmLimits.UpperLimitMcs2 = x); },
                1, 100.0, -100.0, -13.0);

            // EVM Upper Limit (MCS3)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs3 - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimits.UpperLimitMcs3); },
                delegate(Double x) { return (mt8870xSrwEvmLimits.UpperLimitMcs3 = x); },
                1, 100.0, -100.0, -16.0);

            // EVM Upper Limit (MCS4)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs4 - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimits.UpperLimitMcs4); },
                delegate(Double x) { return (mt8870xSrwEvmLimits.UpperLimitMcs4 = x); },
                1, 100.0, -100.0, -19.0);

            // EVM Upper Limit (MCS5)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs5 - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimits.UpperLimitMcs5); },
                delegate(Double x) { return (mt8870xSrwEvmLimits.UpperLimitMcs5 = x); },
                1, 100.0, -100.0, -22.0);

            // EVM Upper Limit (MCS6)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs6 - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimits.UpperLimitMcs6); },
                delegate(Double x) { return (mt8870xSrwEvmLimits.UpperLimitMcs6 = x); },
                1, 100.0, -100.0, -25.0);

            // EVM Upper Limit (MCS7)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs7 - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimits.UpperLimitMcs7); },
                delegate(Double x) { return (mt8870xSrwEvmLimits.UpperLimitMcs7 = x); },
                1, 100.0, -100.0, -27.0);

            // EVM Upper Limit (MCS8)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs8 - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimits.UpperLimitMcs8); },
                delegate(Double x) { return (mt8870xSrwEvmLimits.UpperLimitMcs8 = x); },
                1, 100.0, -100.0, -30.0);

            // EVM Upper Limit (MCS9)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs9 - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimits.UpperLimitMcs9); },
                delegate(Double x) { return (mt8870xSrwEvmLimits.UpperLimitMcs9 = x); },
                1, 100.0, -100.0, -32.0);

            // EVM Upper Limit (MCS10)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs10 - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimits.UpperLimitMcs10); },
                delegate(Double x) { return (mt8870xSrwEvmLimits.UpperLimitMcs10 = x); },
                1, 100.0, -100.0, -35.0);

            // EVM Upper Limit (MCS11)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs11 - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimits.UpperLimitMcs11); },
                delegate(Double x) { return (mt8870xSrwEvmLimits.UpperLimitMcs11 = x); },
                1, 100.0, -100.0, -37.0);

            // MCS12 and MCS13 are bound only when supported; otherwise those positions lie past
            // the main block.
            if (MCS13support)
            {
                MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs12 - xoffset].Initialize(
                    1.0,
                    delegate { return (mt8870xSrwEvmLimits.UpperLimitMcs12); },
                    delegate(Double x) { return (mt8870xSrwEvmLimits.UpperLimitMcs12 = x); },
                    1, 100.0, -100.0, -38.0);

                // EVM Upper Limit (MCS13)
                MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs13 - xoffset].Initialize(
                    1.0,
                    delegate { return (mt8870xSrwEvmLimits.UpperLimitMcs13); },
                    delegate(Double x) { return (mt8870xSrwEvmLimits.UpperLimitMcs13 = x); },
                    1, 100.0, -100.0, -38.0);
            }
        }

        /// <summary>
        /// Appends the Less block: six reserve frequency entries, MCS0 to MCS11 and, when
        /// supported, MCS12/MCS13.
        /// </summary>
        private void CreateLimitsLess()
        {
            this.AddLimit(new MeasurementLimit("Reserve (Less) Transmitter Center Frequency Tolerance", "+/-ppm"));
            this.AddLimit(new MeasurementLimit("Reserve (Less) Symbol Clock Frequency Tolerance", "+/-ppm"));
            this.AddLimit(new MeasurementLimit("Reserve (Less) Transmitter Center Frequency Leakage Upper Limit (20MHz)", "dB"));
            this.AddLimit(new MeasurementLimit("Reserve (Less) Transmitter Center Frequency Leakage Upper Limit (40MHz)", "dB"));
            this.AddLimit(new MeasurementLimit("Reserve (Less) Transmitter Center Frequency Leakage Upper Limit (80MHz)", "dB"));
            // The 160MHz reserve entry is added unconditionally, which is why the Less and Larger
            // offsets add only op160MHz for the main block's gap.
            this.AddLimit(new MeasurementLimit("Reserve (Less) Transmitter Center Frequency Leakage Upper Limit (160MHz)", "dB"));
            // These names repeat those of the main block. This class finds these entries by
            // position only.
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

            int ver = WlanSTATSRWVERS.OptionCheckTB_160MHz();

            // The Less object is fetched here only when the main object is already cached and the
            // value is 20050 or more.
            if ((null == mt8870xSrwEvmLimitsLess)
                && (ver >= 20050)
                && (null != mt8870xSrwEvmLimits))
            {
                mt8870xSrwEvmLimitsLess = Mt8870xSrw.Config.SRWireless.Wlan80211ax.EvmLimitsLess;
            }
            bool mcs13 = false;
            // 4096-QAM support follows the main object's MaxNumberOfLimits; with no main object it
            // follows the 20005 threshold. The result overwrites supportAx4096Qam, so the
            // no-segment branch below reads the same value.
            if (null == mt8870xSrwEvmLimits)
            {
                if (ver >= 20005)
                {
                    mcs13 = true;
                }
                else
                {
                    mcs13 = false;
                }
            }
            else
            {
                mcs13 = (mt8870xSrwEvmLimits.MaxNumberOfLimits == 14);
            }
            Mt8870xSrw.Config.SRWireless.supportAx4096Qam = mcs13;

            int segments = Mt8870xSrw.Config.SRWireless.Segment.NumberOfSegments;

            if (0 < segments)
            {
                if (mcs13)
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
        /// Appends the Larger block in the same shape as the Less block, so its positions line up
        /// with the ix...Larger enum values less the Larger offset.
        /// </summary>
        private void CreateLimitsLarger()
        {
            this.AddLimit(new MeasurementLimit("Reserve (Larger) Transmitter Center Frequency Tolerance", "+/-ppm"));
            this.AddLimit(new MeasurementLimit("Reserve (Larger) Symbol Clock Frequency Tolerance", "+/-ppm"));
            this.AddLimit(new MeasurementLimit("Reserve (Larger) Transmitter Center Frequency Leakage Upper Limit (20MHz)", "dB"));
            this.AddLimit(new MeasurementLimit("Reserve (Larger) Transmitter Center Frequency Leakage Upper Limit (40MHz)", "dB"));
            this.AddLimit(new MeasurementLimit("Reserve (Larger) Transmitter Center Frequency Leakage Upper Limit (80MHz)", "dB"));
            this.AddLimit(new MeasurementLimit("Reserve (Larger) Transmitter Center Frequency Leakage Upper Limit (160MHz)", "dB"));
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

            int segments = Mt8870xSrw.Config.SRWireless.Segment.NumberOfSegments;
            int ver = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            // Unlike the Less block, the Larger object is fetched whenever segments exist, whether
            // or not the main object is cached.
            if ((null == mt8870xSrwEvmLimitsLarger)
                && (ver >= 20050)
                && (0 < segments))
            {
                mt8870xSrwEvmLimitsLarger = Mt8870xSrw.Config.SRWireless.Wlan80211ax.EvmLimitsLarger;
            }
            bool mcs13 = false;
            // Here supportAx4096Qam is updated only when the main object is cached. With no main
            // object, the no-segment branch below reads whatever value the flag already had.
            if (null == mt8870xSrwEvmLimits)
            {
                if (ver >= 20005)
                {
                    mcs13 = true;
                }
                else
                {
                    mcs13 = false;
                }
            }
            else
            {
                mcs13 = (mt8870xSrwEvmLimits.MaxNumberOfLimits == 14);
                Mt8870xSrw.Config.SRWireless.supportAx4096Qam = mcs13;
            }

            if (0 < segments)
            {
                if (mcs13)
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
        /// Binds the six reserve frequency entries of the Less block. xoffset moves the full-layout
        /// positions down to where the block actually starts.
        /// </summary>
        private void InitializeLimitsLess()
        {
            int xoffset = 0;
            // For example, with no 4096-QAM and op160MHz equal to 0, the offset is 2, so the Less
            // tolerance entry listed at 20 is read from 18.
            if (!Mt8870xSrw.Config.SRWireless.supportAx4096Qam)
            {
                xoffset = 2 + op160MHz;
            }

            // All six reserve entries read and write the single Reserve_Dummy property, so a value
            // set through one of them is what the others return.
            MeasurementLimits[(int)ix80211axLimits.ixCentreFrequencyToleranceLimitLess - xoffset].Initialize(
                1.0,
                delegate { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.Reserve_Dummy); },
                delegate(Double x) { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.Reserve_Dummy = x); },
                1, 200.0, 0.0, 20.0);

            // Symbol Clock Frequency Tolerance
            MeasurementLimits[(int)ix80211axLimits.ixSymbolClockFrequencyToleranceLimitLess - xoffset].Initialize(
                1.0,
                delegate { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.Reserve_Dummy); },
                delegate(Double x) { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.Reserve_Dummy = x); },
                1, 200.0, 0.0, 20.0);

            MeasurementLimits[(int)ix80211axLimits.ixCentreFrequencyLeakageLimit20MHzLess - xoffset].Initialize(
                1.0,
                delegate { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.Reserve_Dummy); },
                delegate(Double x) { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.Reserve_Dummy = x); },
                2, 100.0, -100.0, -32.0);

            MeasurementLimits[(int)ix80211axLimits.ixCentreFrequencyLeakageLimit40MHzLess - xoffset].Initialize(
                    1.0,
                delegate { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.Reserve_Dummy); },
                delegate(Double x) { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.Reserve_Dummy = x); },
                2, 100.0, -100.0, -32.0);

            MeasurementLimits[(int)ix80211axLimits.ixCentreFrequencyLeakageLimit80MHzLess - xoffset].Initialize(
                    1.0,
                delegate { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.Reserve_Dummy); },
                delegate(Double x) { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.Reserve_Dummy = x); },
                2, 100.0, -100.0, -32.0);

            MeasurementLimits[(int)ix80211axLimits.ixCentreFrequencyLeakageLimit160MHzLess - xoffset].Initialize(
                    1.0,
                delegate { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.Reserve_Dummy); },
                delegate(Double x) { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.Reserve_Dummy = x); },
                2, 100.0, -100.0, -32.0);

            // The EVM part computes its own offset from the supportAx4096Qam value in force when
            // it starts.
            InitializeEvmLimitsLess();

        }

        /// <summary>
        /// Rebuilds the Less ConfigLimitsStd group and binds MCS0 to MCS13 of the Less block to
        /// mt8870xSrwEvmLimitsLess.
        /// </summary>
        void InitializeEvmLimitsLess()
        {
            // The offset is taken from supportAx4096Qam before this method recomputes and
            // overwrites the flag further down.
            int xoffset = 0;
            if (!Mt8870xSrw.Config.SRWireless.supportAx4096Qam)
            {
                xoffset = 2 + op160MHz;
            }

            // The Less group has its own name and LimitBandwidth.Less. ApplySettings writes
            // mt8870xSrwEvmLimitsLess back when this group reports Changed.
            evmLimitsLessConfigStd = new ConfigLimitsStd("Less", WirelessStandard.WLan_AX, LimitBandwidth.Less);
            evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs0Less - xoffset]);
            evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs1Less - xoffset]);
            evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs2Less - xoffset]);
            evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs3Less - xoffset]);
            evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs4Less - xoffset]);
            evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs5Less - xoffset]);
            evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs6Less - xoffset]);
            evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs7Less - xoffset]);
            evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs8Less - xoffset]);
            evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs9Less - xoffset]);
            evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs10Less - xoffset]);
            evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs11Less - xoffset]);

            bool mcs13 = false;

            int segments = Mt8870xSrw.Config.SRWireless.Segment.NumberOfSegments;
            int ver = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            // The Less object is fetched here when segments exist. The delegates bound below read
            // it only when they are called.
            if ((null == mt8870xSrwEvmLimitsLess)
                && (ver >= 20050)
                && (0 < segments))
            {
                mt8870xSrwEvmLimitsLess = Mt8870xSrw.Config.SRWireless.Wlan80211ax.EvmLimitsLess;
            }
            if (null == mt8870xSrwEvmLimits)
            {
                if (ver >= 20005)
                {
                    mcs13 = true;
                }
                else
                {
                    mcs13 = false;
                }
            }
            else
            {
                mcs13 = (mt8870xSrwEvmLimits.MaxNumberOfLimits == 14);
            }
            Mt8870xSrw.Config.SRWireless.supportAx4096Qam = mcs13;

            if (0 < segments)
            {
                if (mcs13)
                {
                    // 39 is below the size of a complete main block plus a complete Less block.
                    // For example, 20 main entries plus 18 Less entries give 38, so the pair is
                    // appended and the count becomes 40.
                    if (MeasurementLimits.Count < 39)
                    {
                        this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS12)", "dB"));
                        this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS13)", "dB"));
                    }
                    evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs12Less - xoffset]);
                    evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs13Less - xoffset]);
                }
            }
            else
            {
                if (Mt8870xSrw.Config.SRWireless.supportAx4096Qam)
                {
                    mcs13 = true;
                    if (MeasurementLimits.Count < 39)
                    {
                        this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS12)", "dB"));
                        this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS13)", "dB"));
                    }
                    evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs12Less - xoffset]);
                    evmLimitsLessConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs13Less - xoffset]);
                }
            }

            // Each Less EVM entry binds to the field of the same MCS in mt8870xSrwEvmLimitsLess.
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs0Less - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs0); },
                delegate(Double x) { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs0 = x); },
                1, 100.0, -100.0, -27.0);

            // EVM Upper Limit (MCS1)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs1Less - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs1); },
                delegate(Double x) { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs1 = x); },
                1, 100.0, -100.0, -27.0);

            // EVM Upper Limit (MCS2)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs2Less - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs2); },
                delegate(Double x) { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs2 = x); },
                1, 100.0, -100.0, -27.0);

            // EVM Upper Limit (MCS3)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs3Less - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs3); },
                delegate(Double x) { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs3 = x); },
                1, 100.0, -100.0, -27.0);

            // EVM Upper Limit (MCS4)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs4Less - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs4); },
                delegate(Double x) { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs4 = x); },
                1, 100.0, -100.0, -19.0);

            // EVM Upper Limit (MCS5)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs5Less - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs5); },
                delegate(Double x) { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs5 = x); },
                1, 100.0, -100.0, -27.0);

            // EVM Upper Limit (MCS6)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs6Less - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs6); },
                delegate(Double x) { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs6 = x); },
                1, 100.0, -100.0, -27.0);

            // EVM Upper Limit (MCS7)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs7Less - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs7); },
                delegate(Double x) { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs7 = x); },
                1, 100.0, -100.0, -27.0);

            // EVM Upper Limit (MCS8)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs8Less - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs8); },
                delegate(Double x) { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs8 = x); },
                1, 100.0, -100.0, -30.0);

            // EVM Upper Limit (MCS9)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs9Less - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs9); },
                delegate(Double x) { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs9 = x); },
                1, 100.0, -100.0, -32.0);

            // EVM Upper Limit (MCS10)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs10Less - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs10); },
                delegate(Double x) { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs10 = x); },
                1, 100.0, -100.0, -35.0);

            // EVM Upper Limit (MCS11)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs11Less - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs11); },
                delegate(Double x) { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs11 = x); },
                1, 100.0, -100.0, -35.0);

            // MCS12 and MCS13 are bound only when mcs13 is true, the same condition under which
            // the pair was appended or added to the group above.
            if (mcs13)
            {
                MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs12Less - xoffset].Initialize(
                    1.0,
                    delegate { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs12); },
                    delegate(Double x) { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs12 = x); },
                    1, 100.0, -100.0, -38.0);

                MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs13Less - xoffset].Initialize(
                    1.0,
                    delegate { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs13); },
                    delegate(Double x) { return (mt8870xSrwEvmLimitsLess.UpperLimitMcs13 = x); },
                    1, 100.0, -100.0, -38.0);
            }

        }

        /// <summary>
        /// Follows the InitializeLimitsLess pattern for the Larger block. The 4 in the offset
        /// covers the MCS12/MCS13 pairs missing from both the main block and the Less block.
        /// </summary>
        private void InitializeLimitsLarger()
        {
            int xoffset = 0;
            if (!Mt8870xSrw.Config.SRWireless.supportAx4096Qam)
            {
                xoffset = 4 + op160MHz;
            }

            // As in the Less block, all six reserve entries share Reserve_Dummy.
            MeasurementLimits[(int)ix80211axLimits.ixCentreFrequencyToleranceLimitLarger - xoffset].Initialize(
                1.0,
                delegate { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.Reserve_Dummy); },
                delegate(Double x) { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.Reserve_Dummy = x); },
                1, 200.0, 0.0, 20.0);

            // Symbol Clock Frequency Tolerance
            MeasurementLimits[(int)ix80211axLimits.ixSymbolClockFrequencyToleranceLimitLarger - xoffset].Initialize(
                1.0,
                delegate { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.Reserve_Dummy); },
                delegate(Double x) { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.Reserve_Dummy = x); },
                1, 200.0, 0.0, 20.0);

            MeasurementLimits[(int)ix80211axLimits.ixCentreFrequencyLeakageLimit20MHzLarger - xoffset].Initialize(
                1.0,
                delegate { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.Reserve_Dummy); },
                delegate(Double x) { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.Reserve_Dummy = x); },
                2, 100.0, -100.0, -32.0);

            MeasurementLimits[(int)ix80211axLimits.ixCentreFrequencyLeakageLimit40MHzLarger - xoffset].Initialize(
                    1.0,
                delegate { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.Reserve_Dummy); },
                delegate(Double x) { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.Reserve_Dummy = x); },
                2, 100.0, -100.0, -32.0);

            MeasurementLimits[(int)ix80211axLimits.ixCentreFrequencyLeakageLimit80MHzLarger - xoffset].Initialize(
                    1.0,
                delegate { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.Reserve_Dummy); },
                delegate(Double x) { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.Reserve_Dummy = x); },
                2, 100.0, -100.0, -32.0);

            MeasurementLimits[(int)ix80211axLimits.ixCentreFrequencyLeakageLimit160MHzLarger - xoffset].Initialize(
                    1.0,
                delegate { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.Reserve_Dummy); },
                delegate(Double x) { return (Mt8870xSrw.Config.SRWireless.Wlan80211ax.Reserve_Dummy = x); },
                2, 100.0, -100.0, -32.0);

            InitializeEvmLimitsLarger();

        }

        /// <summary>
        /// Rebuilds the Larger ConfigLimitsStd group and binds MCS0 to MCS13 of the Larger block to
        /// mt8870xSrwEvmLimitsLarger. The offset is computed from the flag before the flag is
        /// overwritten.
        /// </summary>
        void InitializeEvmLimitsLarger()
        {
            int xoffset = 0;
            if (!Mt8870xSrw.Config.SRWireless.supportAx4096Qam)
            {
                xoffset = 4 + op160MHz;
            }

            // ApplySettings writes mt8870xSrwEvmLimitsLarger back when this group reports Changed.
            evmLimitsLargerConfigStd = new ConfigLimitsStd("Larger", WirelessStandard.WLan_AX, LimitBandwidth.Larger);
            evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs0Larger - xoffset]);
            evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs1Larger - xoffset]);
            evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs2Larger - xoffset]);
            evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs3Larger - xoffset]);
            evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs4Larger - xoffset]);
            evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs5Larger - xoffset]);
            evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs6Larger - xoffset]);
            evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs7Larger - xoffset]);
            evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs8Larger - xoffset]);
            evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs9Larger - xoffset]);
            evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs10Larger - xoffset]);
            evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs11Larger - xoffset]);

            int segments = Mt8870xSrw.Config.SRWireless.Segment.NumberOfSegments;
            bool mcs13 = false;
            int ver = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            if ((null == mt8870xSrwEvmLimitsLarger)
                && (ver >= 20050)
                && (0 < segments))
            {
                mt8870xSrwEvmLimitsLarger = Mt8870xSrw.Config.SRWireless.Wlan80211ax.EvmLimitsLarger;
            }
            if (null == mt8870xSrwEvmLimits)
            {
                if (ver >= 20005)
                {
                    mcs13 = true;
                }
                else
                {
                    mcs13 = false;
                }
            }
            else
            {
                mcs13 = (mt8870xSrwEvmLimits.MaxNumberOfLimits == 14);
            }
            // Unlike CreateLimitsLarger, this method writes the flag even when no main object is
            // cached.
            Mt8870xSrw.Config.SRWireless.supportAx4096Qam = mcs13;

            if (0 < segments)
            {
                if (mcs13)
                {
                    // 59 is one below the full 60-entry layout. For example, 40 entries in the
                    // first two blocks plus 18 Larger entries give 58, so the pair is appended to
                    // reach 60.
                    if (MeasurementLimits.Count < 59)
                    {
                        this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS12)", "dB"));
                        this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS13)", "dB"));
                    }
                    evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs12Larger - xoffset]);
                    evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs13Larger - xoffset]);
                }
            }
            else
            {
                if (Mt8870xSrw.Config.SRWireless.supportAx4096Qam)
                {
                    mcs13 = true;
                    if (MeasurementLimits.Count < 59)
                    {
                        this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS12)", "dB"));
                        this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS13)", "dB"));
                    }
                    evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs12Larger - xoffset]);
                    evmLimitsLargerConfigStd.Add(MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs13Larger - xoffset]);
                }
            }

            // EVM Upper Limit (MCS0)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs0Larger - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs0); },
                delegate(Double x) { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs0 = x); },
                1, 100.0, -100.0, -13.0);

            // EVM Upper Limit (MCS1)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs1Larger - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs1); },
                delegate(Double x) { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs1 = x); },
                1, 100.0, -100.0, -13.0);

            // EVM Upper Limit (MCS2)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs2Larger - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs2); },
                delegate(Double x) { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs2 = x); },
                1, 100.0, -100.0, -13.0);

            // EVM Upper Limit (MCS3)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs3Larger - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs3); },
                delegate(Double x) { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs3 = x); },
                1, 100.0, -100.0, -16.0);

            // EVM Upper Limit (MCS4)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs4Larger - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs4); },
                delegate(Double x) { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs4 = x); },
                1, 100.0, -100.0, -19.0);

            // EVM Upper Limit (MCS5)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs5Larger - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs5); },
                delegate(Double x) { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs5 = x); },
                1, 100.0, -100.0, -22.0);

            // EVM Upper Limit (MCS6)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs6Larger - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs6); },
                delegate(Double x) { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs6 = x); },
                1, 100.0, -100.0, -25.0);

            // EVM Upper Limit (MCS7)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs7Larger - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs7); },
                delegate(Double x) { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs7 = x); },
                1, 100.0, -100.0, -27.0);

            // EVM Upper Limit (MCS8)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs8Larger - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs8); },
                delegate(Double x) { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs8 = x); },
                1, 100.0, -100.0, -30.0);

            // EVM Upper Limit (MCS9)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs9Larger - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs9); },
                delegate(Double x) { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs9 = x); },
                1, 100.0, -100.0, -32.0);

            // EVM Upper Limit (MCS10)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs10Larger - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs10); },
                delegate(Double x) { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs10 = x); },
                1, 100.0, -100.0, -35.0);

            // EVM Upper Limit (MCS11)
            MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs11Larger - xoffset].Initialize(
                1.0,
                delegate { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs11); },
                delegate(Double x) { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs11 = x); },
                1, 100.0, -100.0, -35.0);

            if (mcs13)
            {
                // Bound only when supported, matching the Less block and the main block.
                MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs12Larger - xoffset].Initialize(
                    1.0,
                    delegate { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs12); },
                    delegate(Double x) { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs12 = x); },
                    1, 100.0, -100.0, -38.0);

                MeasurementLimits[(int)ix80211axLimits.ixEvmUpperLimitMcs13Larger - xoffset].Initialize(
                    1.0,
                    delegate { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs13); },
                    delegate(Double x) { return (mt8870xSrwEvmLimitsLarger.UpperLimitMcs13 = x); },
                    1, 100.0, -100.0, -38.0);
            }
        }

        /// <summary>
        /// Decides 4096-QAM support, stores the answer in supportAx4096Qam and returns it. A
        /// positive count lets it fetch the main EVM object. With the object present, the answer is
        /// whether MaxNumberOfLimits equals 14; without it, the answer follows the 20005 threshold
        /// when the count is 0 and is false for any other count.
        /// </summary>
        private bool MCS13support_check(int segment)
        {
            bool mcs13 = false;
            if ((null == mt8870xSrwEvmLimits) && (segment > 0))
            {
                mt8870xSrwEvmLimits = Mt8870xSrw.Config.SRWireless.Wlan80211ax.EvmLimits;
            }
            if (null == mt8870xSrwEvmLimits)
            {
                if (segment == 0)
                {
                    int ver = WlanSTATSRWVERS.OptionCheckTB_160MHz();
                    if (ver >= 20005)
                    {
                        mcs13 = true;
                    }
                    else
                    {
                        mcs13 = false;
                    }
                }
            }
            else
            {
                mcs13 = (mt8870xSrwEvmLimits.MaxNumberOfLimits == 14);
            }
            // The flag is overwritten on every call, so callers that read supportAx4096Qam
            // afterwards see this result.
            Mt8870xSrw.Config.SRWireless.supportAx4096Qam = mcs13;

            return mcs13;
        }

        /// <summary>
        /// Infers from the list length whether the main block lacks its 160MHz entry, returning 1
        /// if so and 0 otherwise. For example, 5 frequency entries plus 12 MCS entries give 17
        /// without 4096-QAM, so the offset is 1.
        /// </summary>
        private int _160MHz_Option_offset()
        {
            int xoffset = 0;

            if (Mt8870xSrw.Config.SRWireless.supportAx4096Qam)
            {
                // ixEvmUpperLimitMcs13 is 19, so a list of 19 entries or fewer cannot have MCS13
                // at position 19.
                if (MeasurementLimits.Count <= (int)ix80211axLimits.ixEvmUpperLimitMcs13)
                {
                    xoffset = 1;
                }
            }
            else
            {
                // ixEvmUpperLimitMcs11 is 17, so a list of 17 entries or fewer cannot have MCS11
                // at position 17.
                if (MeasurementLimits.Count <= (int)ix80211axLimits.ixEvmUpperLimitMcs11)
                {
                    xoffset = 1;
                }
            }

            return xoffset;
        }
        #endregion
    }
}
