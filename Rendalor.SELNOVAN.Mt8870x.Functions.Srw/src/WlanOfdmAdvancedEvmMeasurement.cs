/*
 * Measures advanced EVM for a WLAN OFDM capture segment and keeps spectral flatness limits for
 * each 802.11 standard and bandwidth. The constructor appends limit entries for every standard
 * that MaskRequired accepts. InitializeLimits then walks the list in the same order, binds each
 * entry by position to lambdas over a per-standard driver limit object, and groups runs of entries
 * into UI tabs. ReadSettings replaces those objects with the instrument's copies, and
 * ApplySettings writes an object back when one of its groups changed or the write is forced.
 * Option-value thresholds decide whether the 160 and 320 MHz groups exist, and creation, binding
 * and repair all consult them.
 */
using System;
using System.Linq.Expressions;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    ///     Performs advanced EVM measurement on a WLAN OFDM signal
    /// </summary>
    public class WlanOfdmAdvancedEvmMeasurement : SegmentMeasurement
    {
        /// <summary>
        /// A composite format string with a single {0} placeholder, meant for string.Format. The
        /// rest of the text is fixed.
        /// </summary>
        private const string InvalidPointMessage = "Invalid point for spectral flatness mask: {0}.";
        /// <summary>
        /// NonSerialized affects binary serialization only. The public Guid properties below still
        /// carry the identities through XML serialization, while results are excluded there by
        /// XmlIgnore.
        /// </summary>
        [NonSerialized]
        private WlanOfdmAdvancedEvmResult advancedEvmResult;
        /// <summary>
        /// Backing field for UTERrorAdvancedResult. Within this class only that property's private
        /// setter writes it, and XML leaves it out because the property is marked XmlIgnore.
        /// </summary>
        [NonSerialized]
        private WlanOfdmAdvancedUTERrorResult advancedUTERrorResult;
        /// <summary>
        /// Backing field for UTERrorULIMitAdvancedResult. It is written only through that
        /// property's private setter, which also raises a change notice.
        /// </summary>
        [NonSerialized]
        private WlanOfdmAdvancedUTERrorULIMitResult advancedUTERrorULIMitResult;
        /// <summary>
        /// Read and written only through UnusedToneUniqueIdentity. No other member here consults
        /// it.
        /// </summary>
        [NonSerialized]
        private Guid unusedToneUniqueIdentity;
        /// <summary>
        /// Holds the latest sub-carrier type numbers. ReadSummaryResults and ReadPacketResult are
        /// the only writers, and they write only when the ax or be mask applies and the option
        /// value is at least 20050. Below that value the field keeps its last value, or null on a
        /// fresh instance.
        /// </summary>
        [NonSerialized]
        private WlanOfdmAdvancedSUBCarrierTYPEResult advancedSUBCarrierTYPEResult;
        /// <summary>
        /// Starts false and turns true the first time SUBCarrierTYPEAdvancedResult is assigned.
        /// Within this class only the public setter can set it back to false, so it stays true
        /// across later reads that skip the fetch.
        /// </summary>
        [NonSerialized]
        private bool advancedSUBCarrierTYPEResultFlg = false;
        /// <summary>
        /// Identity that goes with the sub-carrier type result. It is read and written through
        /// SUBCarrierTYPEUniqueIdentity.
        /// </summary>
        [NonSerialized]
        private Guid sUBCarrierTYPEUniqueIdentity;
        /// <summary>
        /// Identity for the spectral flatness view, exposed through SpectralFlatnessUniqueIdentity.
        /// </summary>
        [NonSerialized]
        private Guid spectralFlatnessUniqueIdentity;
        /// <summary>
        /// Identity for the EVM-versus-symbol view, exposed through EvmVsSymbolUniqueIdentity.
        /// </summary>
        [NonSerialized]
        private Guid evmVsSymbolUniqueIdentity;
        /// <summary>
        /// Identity for the EVM-versus-subcarrier view, exposed through
        /// EvmVsSubcarrierUniqueIdentity.
        /// </summary>
        [NonSerialized]
        private Guid evmVsSubcarrierUniqueIdentity;
        /// <summary>
        /// Working copy of the 802.11a limit object. The eight a entries bind lambdas that read
        /// this field on every call, so it must be non-null before a bound getter or setter runs.
        /// ReadSettings fills it, and so does ApplySettings when it is still null.
        /// </summary>
        private WlanOfdmEvmSpectralFlatnessLimits wlan80211aSpectralFlatnessLimits;
        /// <summary>
        /// Working copy for 802.11g. The g group binds to it the same way the a group binds to its
        /// own object.
        /// </summary>
        private WlanOfdmEvmSpectralFlatnessLimits wlan80211gSpectralFlatnessLimits;
        /// <summary>
        /// Working copy for 802.11p. The p group's lambdas read and write through this field.
        /// </summary>
        private WlanOfdmEvmSpectralFlatnessLimits wlan80211pSpectralFlatnessLimits;
        /// <summary>
        /// One object serves all three n groups. The 20 MHz group binds its plain L and U
        /// properties, the 40 MHz group the 40MHz-suffixed ones, and the duplicate group the Mcs32
        /// ones. This is why ApplySettings writes the object when any of the three changed.
        /// </summary>
        private Wlan80211nEvmSpectralFlatnessLimits wlan80211nSpectralFlatnessLimits;
        /// <summary>
        /// Shared by the four ac groups, which bind separate property sets: the plain properties
        /// for 20 MHz, then the 40MHz, 80MHz and 160MHz-suffixed ones.
        /// </summary>
        private Wlan80211acEvmSpectralFlatnessLimits wlan80211acSpectralFlatnessLimits;
        /// <summary>
        /// Shared by the ax groups the same way as the ac object. Its 160MHz properties are bound
        /// only when the ax 160 MHz group is built.
        /// </summary>
        private Wlan80211axEvmSpectralFlatnessLimits wlan80211axSpectralFlatnessLimits;
        /// <summary>
        /// Shared by up to five be groups. The 160MHz and 320MHz properties are bound only when
        /// those groups exist.
        /// </summary>
        private Wlan80211beEvmSpectralFlatnessLimits wlan80211beSpectralFlatnessLimits;
        /// <summary>
        /// Tab group for 802.11a, built at the end of Initialize80211aLimits. It stays null when
        /// the a mask is not required, which is why CanDefault and both Set...Default entry points
        /// test it for null before reading Name.
        /// </summary>
        private ConfigLimitsStd maskLimits80211a;
        /// <summary>
        /// Tab group for 802.11g. It is null under the same conditions as the a group.
        /// </summary>
        private ConfigLimitsStd maskLimits80211g;
        /// <summary>
        /// Tab group for 802.11p. It is replaced each time Initialize80211pLimits runs.
        /// </summary>
        private ConfigLimitsStd maskLimits80211p;
        /// <summary>
        /// n 20 MHz tab. Together with the other two n groups it feeds the single n change flag in
        /// ApplySettings.
        /// </summary>
        private ConfigLimitsStd maskLimits80211n20MHz;
        /// <summary>
        /// n 40 MHz tab, bound to the 40MHz-suffixed properties of the n object.
        /// </summary>
        private ConfigLimitsStd maskLimits80211n40MHz;
        /// <summary>
        /// Twelve-entry tab for 40 MHz duplicate, bound to the Mcs32 properties of the n object.
        /// </summary>
        private ConfigLimitsStd maskLimits80211n40MHzDuplicate;
        /// <summary>
        /// ac 20 MHz tab. Its binder starts from a local index rather than from stored first and
        /// last fields, because no default method needs this range later.
        /// </summary>
        private ConfigLimitsStd maskLimits80211ac20MHz;
        private ConfigLimitsStd maskLimits80211ac40MHz;
        private ConfigLimitsStd maskLimits80211ac80MHz;
        private ConfigLimitsStd maskLimits80211ac160MHz;
        /// <summary>
        /// ax 20 MHz tab. The ax 20, 40 and 80 MHz groups are built whenever the ax mask applies.
        /// </summary>
        private ConfigLimitsStd maskLimits80211ax20MHz;
        private ConfigLimitsStd maskLimits80211ax40MHz;
        private ConfigLimitsStd maskLimits80211ax80MHz;
        /// <summary>
        /// Stays null when the option value is below 20040, or when Initialize80211ax160MHzLimits
        /// finds no entries after the 80 MHz group. ApplySettings reads its Changed flag whenever
        /// the option value is above 20030.
        /// </summary>
        private ConfigLimitsStd maskLimits80211ax160MHz;
        /// <summary>
        /// be 20 MHz tab. It stays null if the list ends before its position.
        /// </summary>
        private ConfigLimitsStd maskLimits80211be20MHz;
        private ConfigLimitsStd maskLimits80211be40MHz;
        private ConfigLimitsStd maskLimits80211be80MHz;
        /// <summary>
        /// be 160 MHz tab. ApplySettings uses whether it is null to decide whether be change
        /// detection runs at all.
        /// </summary>
        private ConfigLimitsStd maskLimits80211be160MHz;
        /// <summary>
        /// be 320 MHz tab. It is built only at option value 20080 or above, and only when entries
        /// exist past the 160 MHz group.
        /// </summary>
        private ConfigLimitsStd maskLimits80211be320MHz;
        /// <summary>
        /// Inclusive list positions of the a group, recorded while binding. The two a default
        /// methods walk exactly this range, so they give correct results only after
        /// InitializeLimits has run.
        /// </summary>
        private int wlan80211aFirstIndex;
        private int wlan80211aLastIndex;
        /// <summary>
        /// Range of the g group. With g and a both required, g holds positions 0 to 7 and a holds 8
        /// to 15, because g is created and bound first.
        /// </summary>
        private int wlan80211gFirstIndex;
        private int wlan80211gLastIndex;
        /// <summary>
        /// Range of the n 20 MHz group. Only groups that have default sets keep fields like these.
        /// </summary>
        private int wlan80211n20MHzFirstIndex;
        private int wlan80211n20MHzLastIndex;
        /// <summary>
        /// Range of the n 40 MHz group, read by the two n 40 MHz default loops.
        /// </summary>
        private int wlan80211n40MHzFirstIndex;
        private int wlan80211n40MHzLastIndex;
        /// <summary>
        /// Range of the twelve-entry duplicate group, so LastIndex ends at FirstIndex + 11.
        /// </summary>
        private int wlan80211n40MHzDuplicateFirstIndex;
        private int wlan80211n40MHzDuplicateLastIndex;
        /// <summary>
        /// Default arrays run in limit order: upper then lower for each subcarrier range, from the
        /// most negative range to the most positive. Each array's length must equal its group's
        /// limit count, or the Set...Default loops overrun or leave entries unset.
        /// </summary>
        private readonly double[] wlan80211aPre2012Defaults =
            {2.0, -4.0, 2.0, -2.0, 2.0, -2.0, 2.0, -4.0};
        /// <summary>
        /// The 2012 set for a. Compared with the pre-2012 set, each limit moves 2 dB outward: upper
        /// 2.0 becomes 4.0, outer lower -4.0 becomes -6.0, and inner lower -2.0 becomes -4.0.
        /// </summary>
        private readonly double[] wlan80211a2012Defaults = {4.0, -6.0, 4.0, -4.0, 4.0, -4.0, 4.0, -6.0};
        /// <summary>
        /// Pre-2012 set for g. It holds the same values as the a set but is a separate array, so
        /// editing one leaves the other group's defaults unchanged.
        /// </summary>
        private readonly double[] wlan80211gPre2012Defaults =
            {2.0, -4.0, 2.0, -2.0, 2.0, -2.0, 2.0, -4.0};
        /// <summary>
        /// The 2012 set for g, read only by Set80211gLimitsTo2012Default.
        /// </summary>
        private readonly double[] wlan80211g2012Defaults = {4.0, -6.0, 4.0, -4.0, 4.0, -4.0, 4.0, -6.0};
        /// <summary>
        /// Pre-2012 set for n 20 MHz. Its elements also seed the starting values in
        /// Initialize80211n20MHzLimits.
        /// </summary>
        private readonly double[] wlan80211n20MHzPre2012Defaults =
            {2.0, -4.0, 2.0, -2.0, 2.0, -2.0, 2.0, -4.0};
        /// <summary>
        /// The 2012 set for n 20 MHz: eight entries for four subcarrier ranges.
        /// </summary>
        private readonly double[] wlan80211n20MHz2012Defaults = {4.0, -6.0, 4.0, -4.0, 4.0, -4.0, 4.0, -6.0};
        /// <summary>
        /// Pre-2012 set for n 40 MHz. Both the binding code and the default loop index it from 0 to
        /// 7.
        /// </summary>
        private readonly double[] wlan80211n40MHzPre2012Defaults =
            {2.0, -4.0, 2.0, -2.0, 2.0, -2.0, 2.0, -4.0};
        /// <summary>
        /// The 2012 set for n 40 MHz, read only by Set80211n40MHzLimitsTo2012Default.
        /// </summary>
        private readonly double[] wlan80211n40MHz2012Defaults = {4.0, -6.0, 4.0, -4.0, 4.0, -4.0, 4.0, -6.0};

        /// <summary>
        /// Twelve entries because the 40 MHz duplicate group has six subcarrier ranges instead of
        /// four.
        /// </summary>
        private readonly double[] wlan80211n40MHzDuplicatePre2012Defaults =
        {
            2.0, -4.0, 2.0, -2.0, 2.0, -2.0, 2.0, -2.0, 2.0, -2.0, 2.0, -4.0
        };

        /// <summary>
        /// The 2012 counterpart of the duplicate set. The two outer ranges get 4.0 and -6.0 and the
        /// four inner ranges get 4.0 and -4.0, giving twelve values in limit order.
        /// </summary>
        private readonly double[] wlan80211n40MHzDuplicate2012Defaults =
        {
            4.0, -6.0, 4.0, -4.0, 4.0, -4.0, 4.0, -4.0, 4.0, -4.0, 4.0, -6.0
        };

        /// <summary>
        /// Each tab name joins the standard and the bandwidth with Environment.NewLine. It becomes
        /// ConfigLimitsStd.Name, and CanDefault and the Set...Default methods identify groups by
        /// that Name, so any two tabs must keep different text.
        /// </summary>
        private readonly string wlan80211gTabName = $"802.11g{Environment.NewLine}20 MHz";
        private readonly string wlan80211aTabName = $"802.11a{Environment.NewLine}20 MHz";
        /// <summary>
        /// The p tab covers both 5 MHz and 10 MHz, so p has a single group built with
        /// LimitBandwidth.None.
        /// </summary>
        private readonly string wlan80211pTabName = $"802.11p{Environment.NewLine}5 MHz/10 MHz";
        private readonly string wlan80211n20MHzTabName = $"802.11n{Environment.NewLine}20 MHz";
        private readonly string wlan80211n40MHzTabName = $"802.11n{Environment.NewLine}40 MHz";
        /// <summary>
        /// GetCurrentTabName returns this only for an n segment with a 40 MHz duplex PPDU and MCS
        /// 32.
        /// </summary>
        private readonly string wlan80211n40MHzDuplicateTabName = $"802.11n{Environment.NewLine}40 MHz Duplicate";
        private readonly string wlan80211ac20MHzTabName = $"802.11ac{Environment.NewLine}20 MHz";
        private readonly string wlan80211ac40MHzTabName = $"802.11ac{Environment.NewLine}40 MHz";
        private readonly string wlan80211ac80MHzTabName = $"802.11ac{Environment.NewLine}80 MHz";
        private readonly string wlan80211ac160MHzTabName = $"802.11ac{Environment.NewLine}160 MHz";
        private readonly string wlan80211ax20MHzTabName = $"802.11ax{Environment.NewLine}20 MHz";
        private readonly string wlan80211ax40MHzTabName = $"802.11ax{Environment.NewLine}40 MHz";
        private readonly string wlan80211ax80MHzTabName = $"802.11ax{Environment.NewLine}80 MHz";
        /// <summary>
        /// Offered in SpectralFlatnessMaskLimitsConfig only when the segment hides the normal ax
        /// PPDU type.
        /// </summary>
        private readonly string wlan80211ax160MHzTabName = $"802.11ax{Environment.NewLine}160 MHz";
        private readonly string wlan80211be20MHzTabName = $"802.11be{Environment.NewLine}20 MHz";
        private readonly string wlan80211be40MHzTabName = $"802.11be{Environment.NewLine}40 MHz";
        private readonly string wlan80211be80MHzTabName = $"802.11be{Environment.NewLine}80 MHz";
        private readonly string wlan80211be160MHzTabName = $"802.11be{Environment.NewLine}160 MHz";
        /// <summary>
        /// GetCurrentTabName returns this for a be segment with a 320 MHz PPDU.
        /// </summary>
        private readonly string wlan80211be320MHzTabName = $"802.11be{Environment.NewLine}320 MHz";
        /// <summary>
        /// Running total that SetExpectedNumberOfLimits computes from the required standards. It is
        /// recomputed on every InitializeLimits call.
        /// </summary>
        private int expectedNumberOfLimits;
        /// <summary>
        /// Copy of the total that CheckLimitsExitsFor compares with the list length to decide
        /// whether the p group is present.
        /// </summary>
        private int expectedNumberOfLimitsWith80211p;

        /// <summary>
        /// Builds an instance with no driver and no segment. No limits are created here;
        /// InitializeLimits creates them later if it finds the list empty.
        /// </summary>
        internal WlanOfdmAdvancedEvmMeasurement()
        {
        }

        /// <summary>
        ///     Construct <c>WlanOfdmAdvancedEvmMeasurement</c>
        /// </summary>
        /// <param name="mt8870xSrw">Mt8870x driver to use.</param>
        /// <param name="segment">Capture segment to use.</param>
        internal WlanOfdmAdvancedEvmMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            // Each instance made with the driver gets new identities. The parameterless
            // constructor leaves them empty for the serializer to fill through the public setters.
            spectralFlatnessUniqueIdentity = Guid.NewGuid();
            evmVsSymbolUniqueIdentity = Guid.NewGuid();
            evmVsSubcarrierUniqueIdentity = Guid.NewGuid();
            sUBCarrierTYPEUniqueIdentity = Guid.NewGuid();
            unusedToneUniqueIdentity = Guid.NewGuid();
            // CreateLimits must run before InitializeLimits. In the reverse order,
            // InitializeLimits would see an empty list and create the entries itself, and
            // CreateLimits would then append a second copy that nothing binds.
            CreateLimits();
            InitializeLimits();
        }

        /// <summary>
        /// The setter accepts any Guid, including Guid.Empty. No check is made here.
        /// </summary>
        [DoNotDisplay]
        public Guid SpectralFlatnessUniqueIdentity
        {
            get { return spectralFlatnessUniqueIdentity; }
            set { spectralFlatnessUniqueIdentity = value; }
        }

        [DoNotDisplay]
        public Guid UnusedToneUniqueIdentity
        {
            get { return unusedToneUniqueIdentity; }
            set { unusedToneUniqueIdentity = value; }
        }

        [DoNotDisplay]
        public Guid SUBCarrierTYPEUniqueIdentity
        {
            get { return sUBCarrierTYPEUniqueIdentity; }
            set { sUBCarrierTYPEUniqueIdentity = value; }
        }


        [DoNotDisplay]
        public Guid EvmVsSymbolUniqueIdentity
        {
            get { return evmVsSymbolUniqueIdentity; }
            set { evmVsSymbolUniqueIdentity = value; }
        }

        [DoNotDisplay]
        public Guid EvmVsSubcarrierUniqueIdentity
        {
            get { return evmVsSubcarrierUniqueIdentity; }
            set { evmVsSubcarrierUniqueIdentity = value; }
        }
        /// <summary>
        /// XmlIgnore keeps this out of XML, so a reloaded instance has no EVM result until
        /// ReadSummaryResults or ReadPacketResult runs.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public WlanOfdmAdvancedEvmResult EvmAdvancedResult
        {
            get { return advancedEvmResult; }
            private set
            {
                advancedEvmResult = value;
                // The lambda becomes an expression tree that names EvmAdvancedResult, so the
                // change notice carries the property name without a string literal. The field is
                // set first, so listeners that read the property get the new value.
                OnPropertyChanged<WlanOfdmAdvancedEvmResult>(() => EvmAdvancedResult);
            }
        }

        [DoNotDisplay]
        [XmlIgnore]
        public WlanOfdmAdvancedUTERrorResult UTERrorAdvancedResult
        {
            get { return advancedUTERrorResult; }
            private set
            {
                advancedUTERrorResult = value;
                // Same pattern as EvmAdvancedResult: the field is set first, then the notice is
                // raised.
                OnPropertyChanged<WlanOfdmAdvancedUTERrorResult>(() => UTERrorAdvancedResult);
            }
        }

        [DoNotDisplay]
        [XmlIgnore]
        public WlanOfdmAdvancedUTERrorULIMitResult UTERrorULIMitAdvancedResult
        {
            get { return advancedUTERrorULIMitResult; }
            private set
            {
                advancedUTERrorULIMitResult = value;
                // The notice names UTERrorULIMitAdvancedResult through the same expression-tree
                // form.
                OnPropertyChanged<WlanOfdmAdvancedUTERrorULIMitResult>(() => UTERrorULIMitAdvancedResult);
            }
        }

        [DoNotDisplay]
        [XmlIgnore]
        public WlanOfdmAdvancedSUBCarrierTYPEResult SUBCarrierTYPEAdvancedResult
        {
            get { return advancedSUBCarrierTYPEResult; }
            private set
            {
                // The flag is set on every assignment, including a null value. It marks that a
                // fetch happened, not that a result is present.
                advancedSUBCarrierTYPEResultFlg = true;
                // Assigned after the flag, so a listener reacting to the notice sees both the flag
                // and the new result.
                advancedSUBCarrierTYPEResult = value;
                OnPropertyChanged<WlanOfdmAdvancedSUBCarrierTYPEResult>(() => SUBCarrierTYPEAdvancedResult);
            }
        }

        /// <summary>
        /// The public setter lets callers set the flag back to false. The next assignment of
        /// SUBCarrierTYPEAdvancedResult sets it true again, which shows that a fetch happened since
        /// the reset.
        /// </summary>
        [DoNotDisplay]
        public bool SUBCarrierTYPEAdvancedResultFlg
        {
            get { return advancedSUBCarrierTYPEResultFlg; }
            set { advancedSUBCarrierTYPEResultFlg = value; }
        }

        [DoNotDisplay]
        public virtual WlanOfdmEvmSpectralFlatnessLimits SpectralFlatnessLimits
        {
            // The base returns null. Derived measurements override this to expose one limit
            // object.
            get { return null; }
        }

        /// <summary>
        /// A new collection is built on every read. The tab order here (g, a, p, n, ac, ax, be)
        /// differs from the order in MeasurementLimits. Each group carries its own entries, so
        /// display order does not depend on list position.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public virtual ConfigLimitsAll SpectralFlatnessMaskLimitsConfig
        {
            get
            {
                var returnValue = new ConfigLimitsAll();
                // Example: an Ofdm_Auto segment with Wlan80211agbnTxMeasurementsOptionOn set
                // passes MaskRequired for both g and a, so both tabs are added, g first.
                if (MaskRequired(WirelessStandard.WLan_G))
                    returnValue.Add(maskLimits80211g);
                if (MaskRequired(WirelessStandard.WLan_A))
                    returnValue.Add(maskLimits80211a);
                if (MaskRequired(WirelessStandard.WLan_P))
                    returnValue.Add(maskLimits80211p);
                // All three n tabs are added together, in 20 MHz, 40 MHz, duplicate order.
                if (MaskRequired(WirelessStandard.WLan_N))
                {
                    returnValue.Add(maskLimits80211n20MHz);
                    returnValue.Add(maskLimits80211n40MHz);
                    returnValue.Add(maskLimits80211n40MHzDuplicate);
                }
                if (MaskRequired(WirelessStandard.WLan_AC))
                {
                    // 80+80 segments show only the ac 80 MHz tab. The 20, 40 and 160 MHz ac groups
                    // exist but are not offered.
                    if (!SegmentIs80_80())
                    {
                        returnValue.Add(maskLimits80211ac20MHz);
                        returnValue.Add(maskLimits80211ac40MHz);
                    }
                    // The ac 80 MHz tab is added for every segment that needs the ac mask, 80+80
                    // or not.
                    returnValue.Add(maskLimits80211ac80MHz);
                    if (!SegmentIs80_80())
                        returnValue.Add(maskLimits80211ac160MHz);
                }
                if (MaskRequired(WirelessStandard.WLan_AX))
                {
                    returnValue.Add(maskLimits80211ax20MHz);
                    returnValue.Add(maskLimits80211ax40MHz);
                    returnValue.Add(maskLimits80211ax80MHz);
                    // Reads axPpduTypeNormalIsHidden through the segment viewed as
                    // IWlan80211axConfig.
                    var segment = Segment as IWlan80211axConfig;
                    // The 160 MHz ax tab is offered only while the normal PPDU type is hidden on
                    // the segment.
                    if (segment.axPpduTypeNormalIsHidden)
                        returnValue.Add(maskLimits80211ax160MHz);
                }
                if (MaskRequired(WirelessStandard.WLan_BE))
                {
                    returnValue.Add(maskLimits80211be20MHz);
                    returnValue.Add(maskLimits80211be40MHz);
                    returnValue.Add(maskLimits80211be80MHz);
                    // Same test on the be interface. A hidden normal PPDU type offers both the 160
                    // and 320 MHz be tabs.
                    var segment = Segment as IWlan80211beConfig;
                    if (segment.bePpduTypeNormalIsHidden)
                    {
                        returnValue.Add(maskLimits80211be160MHz);
                        returnValue.Add(maskLimits80211be320MHz);
                    }
                }
                // Selects the tab for the segment's current standard. This is empty when nothing
                // matches, for example 802.11p with its option off.
                returnValue.InitialTabName = GetCurrentTabName();
                return returnValue;
            }
        }

        /// <summary>
        /// Protected read-only view of the working a object for derived measurements. It is null
        /// until ReadSettings or ApplySettings has run for a segment that needs the a mask.
        /// </summary>
        [DoNotDisplay]
        protected WlanOfdmEvmSpectralFlatnessLimits Wlan80211aSpectralFlatnessLimits
        {
            get { return wlan80211aSpectralFlatnessLimits; }
        }

        /// <summary>
        /// Same view for the g object, with the same null rule.
        /// </summary>
        [DoNotDisplay]
        protected WlanOfdmEvmSpectralFlatnessLimits Wlan80211gSpectralFlatnessLimits
        {
            get { return wlan80211gSpectralFlatnessLimits; }
        }
        /// <summary>
        /// Same view for the p object.
        /// </summary>
        [DoNotDisplay]
        protected WlanOfdmEvmSpectralFlatnessLimits Wlan80211pSpectralFlatnessLimits
        {
            get { return wlan80211pSpectralFlatnessLimits; }
        }

        /// <summary>
        /// The n object behind the 20 MHz, 40 MHz and duplicate groups.
        /// </summary>
        [DoNotDisplay]
        protected Wlan80211nEvmSpectralFlatnessLimits Wlan80211nSpectralFlatnessLimits
        {
            get { return wlan80211nSpectralFlatnessLimits; }
        }

        /// <summary>
        /// The ac object behind all four ac groups.
        /// </summary>
        [DoNotDisplay]
        protected Wlan80211acEvmSpectralFlatnessLimits Wlan80211acSpectralFlatnessLimits
        {
            get { return wlan80211acSpectralFlatnessLimits; }
        }

        /// <summary>
        /// The ax object behind the ax groups.
        /// </summary>
        [DoNotDisplay]
        protected Wlan80211axEvmSpectralFlatnessLimits Wlan80211axSpectralFlatnessLimits
        {
            get { return wlan80211axSpectralFlatnessLimits; }
        }

        /// <summary>
        /// The be object behind the be groups.
        /// </summary>
        [DoNotDisplay]
        protected Wlan80211beEvmSpectralFlatnessLimits Wlan80211beSpectralFlatnessLimits
        {
            get { return wlan80211beSpectralFlatnessLimits; }
        }

        /// <summary>
        /// Reads results for the whole segment. The EVM numbers are fetched on every call; the
        /// sub-carrier type numbers only under the mask and option conditions below.
        /// </summary>
        public override void ReadSummaryResults()
        {
            // SegmentNumber selects the instrument segment for both fetches in this method.
            var segment = Segment.SegmentNumber;

            // The private setter has no equality check, so it calls OnPropertyChanged on every
            // read.
            EvmAdvancedResult = Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.Ofdm.EvmAdvancedNumeric(segment);
            // Example: an Ofdm_Auto segment with the ax option on needs the ax mask, so the option
            // value is checked even when the be option is off.
            if (MaskRequired(WirelessStandard.WLan_AX) || MaskRequired(WirelessStandard.WLan_BE))
            {
                // The sub-carrier type result is fetched only when the option value is at least
                // 20050. Otherwise the previous result and its flag are left as they were.
                int loadOption = WlanSTATSRWVERS.OptionCheckTB_160MHz();
                if (loadOption >= 20050)
                    SUBCarrierTYPEAdvancedResult =
                        Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.Ofdm.SUBCarrierTYPENumeric(segment);
            }
        }

        /// <summary>
        /// Same as ReadSummaryResults but for one packet. packetIndex is passed to the driver
        /// unchanged, with no range check here.
        /// </summary>
        public override void ReadPacketResult(int packetIndex)
        {
            var segment = Segment.SegmentNumber;
            EvmAdvancedResult =
                Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.Ofdm.EvmAdvancedNumeric(segment, packetIndex);
            // The sub-carrier type fetch uses the same conditions as the summary read, including
            // the 20050 threshold.
            if (MaskRequired(WirelessStandard.WLan_AX) || MaskRequired(WirelessStandard.WLan_BE))
            {
                int loadOption = WlanSTATSRWVERS.OptionCheckTB_160MHz();
                if (loadOption >= 20050)
                    SUBCarrierTYPEAdvancedResult =
                        Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.Ofdm.SUBCarrierTYPENumeric(segment, packetIndex);
            }
        }

        public override void ReadSettings()
        {
            // Replaces the working object with a fresh one from the instrument. The getter and
            // setter lambdas read the field each time rather than a captured object, so they
            // follow the new object without rebinding.
            if (MaskRequired(WirelessStandard.WLan_G))
                wlan80211gSpectralFlatnessLimits = Mt8870xSrw.Config.SRWireless.Wlan80211g.SpectralFlatnessLimits;
            // Only standards whose mask applies are read. The working object for any other
            // standard keeps its earlier value, which is null on a fresh instance.
            if (MaskRequired(WirelessStandard.WLan_A))
                wlan80211aSpectralFlatnessLimits = Mt8870xSrw.Config.SRWireless.Wlan80211a.SpectralFlatnessLimits;
            if (MaskRequired(WirelessStandard.WLan_P))
                wlan80211pSpectralFlatnessLimits = Mt8870xSrw.Config.SRWireless.Wlan80211p.SpectralFlatnessLimits;
            if (MaskRequired(WirelessStandard.WLan_N))
                wlan80211nSpectralFlatnessLimits = Mt8870xSrw.Config.SRWireless.Wlan80211n.SpectralFlatnessLimits;
            if (MaskRequired(WirelessStandard.WLan_AC))
                wlan80211acSpectralFlatnessLimits = Mt8870xSrw.Config.SRWireless.Wlan80211ac.SpectralFlatnessLimits;
            if (MaskRequired(WirelessStandard.WLan_AX))
            {
                wlan80211axSpectralFlatnessLimits = Mt8870xSrw.Config.SRWireless.Wlan80211ax.SpectralFlatnessLimits;
            }
            if (MaskRequired(WirelessStandard.WLan_BE))
                wlan80211beSpectralFlatnessLimits = Mt8870xSrw.Config.SRWireless.Wlan80211be.SpectralFlatnessLimits;
            // base.ReadSettings runs after the working objects are replaced, so anything it does
            // through the bound getters reads the new values.
            base.ReadSettings();
            // Cleared after reading because the values now match the instrument.
            EnabledChanged = false;
        }

        /// <summary>
        /// Works in two passes. The first pass makes sure each needed working object exists and
        /// captures the change flags. base.ApplySettings runs between the passes. The second pass
        /// writes each standard's whole limit object when its flag or forceUpdate is set.
        /// </summary>
        public override void ApplySettings(bool forceUpdate)
        {
            // Flags for standards whose mask is not required stay false. Their writes are skipped
            // anyway by the mask checks in the second pass.
            var changed80211g = false;
            var changed80211a = false;
            var changed80211p = false;
            var changed80211n = false;
            var changed80211ac = false;
            var changed80211ax = false;
            var changed80211be = false;
            if (MaskRequired(WirelessStandard.WLan_G))
            {
                // Fills the working object from the instrument when nothing has been read yet.
                // Without this, the limit setters would hit null and the write below would send
                // null.
                if (wlan80211gSpectralFlatnessLimits == null)
                    wlan80211gSpectralFlatnessLimits = Mt8870xSrw.Config.SRWireless.Wlan80211g.SpectralFlatnessLimits;
                // Change flags are taken before base.ApplySettings runs, so the result of the base
                // call does not alter which standards are written below.
                changed80211g = maskLimits80211g.Changed;
            }
            if (MaskRequired(WirelessStandard.WLan_A))
            {
                if (wlan80211aSpectralFlatnessLimits == null)
                    wlan80211aSpectralFlatnessLimits = Mt8870xSrw.Config.SRWireless.Wlan80211a.SpectralFlatnessLimits;
                // The single a group alone decides the a write.
                changed80211a = maskLimits80211a.Changed;
            }
            if (MaskRequired(WirelessStandard.WLan_P))
            {
                if (wlan80211pSpectralFlatnessLimits == null)
                    wlan80211pSpectralFlatnessLimits = Mt8870xSrw.Config.SRWireless.Wlan80211p.SpectralFlatnessLimits;
                // The same holds for p: its single group decides the write.
                changed80211p = maskLimits80211p.Changed;
            }
            if (MaskRequired(WirelessStandard.WLan_N))
            {
                if (wlan80211nSpectralFlatnessLimits == null)
                    wlan80211nSpectralFlatnessLimits = Mt8870xSrw.Config.SRWireless.Wlan80211n.SpectralFlatnessLimits;
                // One instrument object holds all three n groups, so a change in any one of them
                // rewrites all of them.
                changed80211n = maskLimits80211n20MHz.Changed || maskLimits80211n40MHz.Changed ||
                                maskLimits80211n40MHzDuplicate.Changed;
            }
            if (MaskRequired(WirelessStandard.WLan_AC))
            {
                if (wlan80211acSpectralFlatnessLimits == null)
                    wlan80211acSpectralFlatnessLimits =
                        Mt8870xSrw.Config.SRWireless.Wlan80211ac.SpectralFlatnessLimits;
                // Any of the four ac groups triggers the ac write, including groups that
                // SpectralFlatnessMaskLimitsConfig does not offer on 80+80 segments.
                changed80211ac = maskLimits80211ac20MHz.Changed || maskLimits80211ac40MHz.Changed ||
                                 maskLimits80211ac80MHz.Changed || maskLimits80211ac160MHz.Changed;
            }
            if (MaskRequired(WirelessStandard.WLan_AX))
            {
                if (wlan80211axSpectralFlatnessLimits == null)
                    wlan80211axSpectralFlatnessLimits =
                        Mt8870xSrw.Config.SRWireless.Wlan80211ax.SpectralFlatnessLimits;
                // Read once here and used only for the ax change test below.
                int loadOption = WlanSTATSRWVERS.OptionCheckTB_160MHz();
                // At option value 20030 or lower, 160 MHz edits do not count as a change. Only the
                // 20, 40 and 80 MHz groups can trigger a write, unless the write is forced.
                if (loadOption <= 20030)
                {
                    // Example: with option value 20030 and only a 160 MHz value edited, this gives
                    // false, so the ax object is not written unless forceUpdate is set.
                    changed80211ax = maskLimits80211ax20MHz.Changed || maskLimits80211ax40MHz.Changed ||
                                 maskLimits80211ax80MHz.Changed;
                }
                else
                {
                    // Example: with option value 20040 and only a 160 MHz value edited, this gives
                    // true, and the whole ax object is written.
                    changed80211ax = maskLimits80211ax20MHz.Changed || maskLimits80211ax40MHz.Changed ||
                                 maskLimits80211ax80MHz.Changed || maskLimits80211ax160MHz.Changed;
                }
            }
            if (MaskRequired(WirelessStandard.WLan_BE))
            {
                if (wlan80211beSpectralFlatnessLimits == null)
                    wlan80211beSpectralFlatnessLimits =
                        Mt8870xSrw.Config.SRWireless.Wlan80211be.SpectralFlatnessLimits;

                // Changes are looked at only when the 160 MHz be group exists. Without it
                // changed80211be stays false, and the be limits reach the instrument only on a
                // forced update.
                if (maskLimits80211be160MHz != null)
                {
                    // The same thresholds as for ax, with the option value read again for be.
                    int loadOption = WlanSTATSRWVERS.OptionCheckTB_160MHz();
                    if (loadOption <= 20030)
                    {
                        changed80211be = maskLimits80211be20MHz.Changed || maskLimits80211be40MHz.Changed ||
                                 maskLimits80211be80MHz.Changed;
                    }
                    else
                    {
                        changed80211be = maskLimits80211be20MHz.Changed || maskLimits80211be40MHz.Changed ||
                                 maskLimits80211be80MHz.Changed || maskLimits80211be160MHz.Changed;
                    }
                }
            }
            // The base settings are applied before any flatness limits are written to the
            // instrument.
            base.ApplySettings(forceUpdate);
            // Write pass. It reads only the flags captured above.
            if (MaskRequired(WirelessStandard.WLan_G))
            {
                // Writes the whole limit object for the standard, not only the edited points.
                // forceUpdate writes it even when nothing changed.
                if (changed80211g || forceUpdate)
                {
                    Mt8870xSrw.Config.SRWireless.Wlan80211g.SpectralFlatnessLimits = wlan80211gSpectralFlatnessLimits;
                }
            }
            if (MaskRequired(WirelessStandard.WLan_A))
            {
                // a is written under the same rule as g.
                if (changed80211a || forceUpdate)
                {
                    Mt8870xSrw.Config.SRWireless.Wlan80211a.SpectralFlatnessLimits = wlan80211aSpectralFlatnessLimits;
                }
            }
            if (MaskRequired(WirelessStandard.WLan_P))
            {
                // p is written under the same rule: its flag or forceUpdate.
                if (changed80211p || forceUpdate)
                {
                    Mt8870xSrw.Config.SRWireless.Wlan80211p.SpectralFlatnessLimits = wlan80211pSpectralFlatnessLimits;
                }
            }
            if (MaskRequired(WirelessStandard.WLan_N))
            {
                if (changed80211n || forceUpdate)
                {
                    // One write sends all three n groups, since they live in one object.
                    Mt8870xSrw.Config.SRWireless.Wlan80211n.SpectralFlatnessLimits = wlan80211nSpectralFlatnessLimits;
                }
            }
            if (MaskRequired(WirelessStandard.WLan_AC))
            {
                if (changed80211ac || forceUpdate)
                {
                    // Sends the 20, 40, 80 and 160 MHz ac values in one object.
                    Mt8870xSrw.Config.SRWireless.Wlan80211ac.SpectralFlatnessLimits =
                        wlan80211acSpectralFlatnessLimits;
                }
            }
            if (MaskRequired(WirelessStandard.WLan_AX))
            {
                if (changed80211ax || forceUpdate)
                {
                    // Sends every ax property in one object, including 160 MHz values when that
                    // group is bound.
                    Mt8870xSrw.Config.SRWireless.Wlan80211ax.SpectralFlatnessLimits =
                        wlan80211axSpectralFlatnessLimits;
                }
            }
            if (MaskRequired(WirelessStandard.WLan_BE))
            {
                if (changed80211be || forceUpdate)
                {
                    // Without forceUpdate, this is reached only if change detection ran, which
                    // needs the be 160 MHz group to exist.
                    Mt8870xSrw.Config.SRWireless.Wlan80211be.SpectralFlatnessLimits =
                        wlan80211beSpectralFlatnessLimits;
                }
            }
            // Cleared after writing, for the same reason as after reading.
            EnabledChanged = false;
        }

        /// <summary>
        ///     Determines if the selected limit can be defaulted
        /// </summary>
        /// <param name="limits">Limit to check for being able to default</param>
        /// <returns>True if the sefected limit can be default, false otherwise</returns>
        public bool CanDefault(ConfigLimitsStd limits)
        {
            // limits must not be null, because its Name is read. The result is true exactly when
            // that Name equals the Name of a built a, g or n group. Groups for ac, ax, be and p,
            // and unknown names, give false.
            var canDefault = false;
            // Groups are matched by Name, which is the tab name given when the group was built.
            // Only a, g and the three n groups have two default sets. A group that was never built
            // is null and never matches.
            if ((maskLimits80211a != null && limits.Name == maskLimits80211a.Name) ||
                (maskLimits80211g != null && limits.Name == maskLimits80211g.Name) ||
                (maskLimits80211n20MHz != null && limits.Name == maskLimits80211n20MHz.Name) ||
                (maskLimits80211n40MHz != null && limits.Name == maskLimits80211n40MHz.Name) ||
                (maskLimits80211n40MHzDuplicate != null && limits.Name == maskLimits80211n40MHzDuplicate.Name))
            {
                canDefault = true;
            }
            return canDefault;
        }

        /// <summary>
        /// Sets the 2012 default values for the appropriate limits for the specified <see cref="ConfigLimitsStd"/> group.
        /// </summary>
        /// <param name="limits">Limits to set.</param>
        public void SetTo2012Default(ConfigLimitsStd limits)
        {
            // Like CanDefault, this goes by group Name. A group with no default sets throws
            // ArgumentException. Check with CanDefault first.
            if (maskLimits80211a != null && limits.Name == maskLimits80211a.Name)
            {
                // When a matches, all eight a entries get their 2012 values through their Value
                // setters.
                Set80211aLimitsTo2012Default();
            }
            else if (maskLimits80211g != null && limits.Name == maskLimits80211g.Name)
            {
                // When g matches, the g range gets the g 2012 array.
                Set80211gLimitsTo2012Default();
            }
            else if (maskLimits80211n20MHz != null && limits.Name == maskLimits80211n20MHz.Name)
            {
                // When n 20 MHz matches, its eight entries get the n 20 MHz 2012 array.
                Set80211n20MHzLimitsTo2012Default();
            }
            else if (maskLimits80211n40MHz != null && limits.Name == maskLimits80211n40MHz.Name)
            {
                // When n 40 MHz matches, its eight entries get the n 40 MHz 2012 array.
                Set80211n40MHzLimitsTo2012Default();
            }
            else if (maskLimits80211n40MHzDuplicate != null && limits.Name == maskLimits80211n40MHzDuplicate.Name)
            {
                // The duplicate group's twelve entries get the twelve-value 2012 array.
                Set80211n40MHzDuplicateLimitsTo2012Default();
            }
            else
            {
                // Reached for p, ac, ax and be groups, and for names that match no built group.
                throw new ArgumentException("Cannot set limits to pre-2012 default values.", nameof(limits));
            }
        }

        /// <summary>
        /// Sets the pre-2012 default values for the appropriate limits for the specified <see cref="ConfigLimitsStd"/> group.
        /// </summary>
        /// <param name="limits">Limits to set.</param>
        public void SetToPre2012Default(ConfigLimitsStd limits)
        {
            // Same matching as SetTo2012Default. Groups without two default sets throw
            // ArgumentException.
            if (maskLimits80211a != null && limits.Name == maskLimits80211a.Name)
            {
                // Pre-2012 values for a, one array element per entry in list order.
                Set80211aLimitsToPre2012Default();
            }
            else if (maskLimits80211g != null && limits.Name == maskLimits80211g.Name)
            {
                Set80211gLimitsToPre2012Default();
            }
            else if (maskLimits80211n20MHz != null && limits.Name == maskLimits80211n20MHz.Name)
            {
                Set80211n20MHzLimitsToPre2012Default();
            }
            else if (maskLimits80211n40MHz != null && limits.Name == maskLimits80211n40MHz.Name)
            {
                Set80211n40MHzLimitsToPre2012Default();
            }
            else if (maskLimits80211n40MHzDuplicate != null && limits.Name == maskLimits80211n40MHzDuplicate.Name)
            {
                Set80211n40MHzDuplicateLimitsToPre2012Default();
            }
            else
            {
                // The same cases reach here as in SetTo2012Default.
                throw new ArgumentException("Cannot set limits to pre-2012 default values.", nameof(limits));
            }
        }

        /// <summary>
        /// Re-attaches the measurement to a driver and segment. After base.Initialize, the 160 MHz
        /// repair below can append missing groups, and InitializeLimits then rebinds every entry to
        /// the current working-object fields.
        /// </summary>
        internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            base.Initialize(mt8870xSrw, segment);
            if (MaskRequired(WirelessStandard.WLan_AX) || MaskRequired(WirelessStandard.WLan_BE))
            {
                // Below 20040 no 160 MHz group is expected, so the repair is skipped.
                int loadOption = WlanSTATSRWVERS.OptionCheckTB_160MHz();
                // Settings loaded from an earlier file may lack the 160 MHz groups. The count
                // thresholds detect this. For 802.11ax alone, the 20, 40 and 80 MHz groups hold 3
                // x 8 = 24 entries and 160 MHz adds 16, giving 40, so fewer than 40 means the 160
                // MHz group is missing. The group is appended before InitializeLimits binds it.
                if (loadOption >= 20040 && Segment != null)
                {
                    // DisplayName is compared with ==, an exact ordinal match, so a segment whose
                    // name differs in any character gets no repair.
                    if (Segment.DisplayName == "WLAN SISO 802.11ax")
                    {
                        if (MeasurementLimits.Count < 40)
                        {
                            Create80211ax160MHzLimits();
                        }
                    }
                    else if (Segment.DisplayName == "WLAN SISO 802.11be")
                    {
                        if (MeasurementLimits.Count < 40)
                        {
                            // Appends the twelve be 160 MHz entries.
                            Create80211be160MHzLimits();
                        }
                    }
                    else if (Segment.DisplayName == "WLAN SISO Auto-ID OFDM")
                    {
                        // Auto-ID segments carry several standards, so the threshold for a
                        // complete list is larger than for a single standard.
                        if (MeasurementLimits.Count < 132)
                        {
                            // The Auto-ID repair appends the ax 160 MHz group.
                            Create80211ax160MHzLimits();
                        }
                    }
                    else if (Segment.DisplayName == "WLAN SISO Auto-ID OFDM 320MHz" && MeasurementLimits.Count < 132)
                    {
                        // The 320 MHz Auto-ID variant gets the be 160 MHz group instead. Its name
                        // test and count test share one condition.
                        Create80211be160MHzLimits();
                    }
                }
            }
            // Runs whether or not anything was appended, so the bindings are rebuilt for this
            // instance each time.
            InitializeLimits();
        }

        /// <summary>
        /// Groups are appended in this order. The 160 and 320 MHz groups depend on the option
        /// value, so the list length varies with the installed option.
        /// </summary>
        private void CreateLimits()
        {
            // g is created first, so when g is required its entries start at position 0.
            if (MaskRequired(WirelessStandard.WLan_G))
                Create80211gLimits();
            if (MaskRequired(WirelessStandard.WLan_A))
                Create80211aLimits();
            // n creates 8 + 8 + 12 = 28 entries.
            if (MaskRequired(WirelessStandard.WLan_N))
            {
                Create80211n20MHzLimits();
                Create80211n40MHzLimits();
                Create80211n40MHzDuplicateLimits();
            }
            // ac creates 8 + 8 + 8 + 16 = 40 entries, always including the 160 MHz group.
            if (MaskRequired(WirelessStandard.WLan_AC))
            {
                Create80211ac20MHzLimits();
                Create80211ac40MHzLimits();
                Create80211ac80MHzLimits();
                Create80211ac160MHzLimits();
            }
            if (MaskRequired(WirelessStandard.WLan_AX))
            {
                Create80211ax20MHzLimits();
                Create80211ax40MHzLimits();
                Create80211ax80MHzLimits();
                // Example: at option value 20040 the ax groups hold 24 + 16 = 40 entries; at 20030
                // they hold only 24.
                int loadOption = WlanSTATSRWVERS.OptionCheckTB_160MHz();
                if (loadOption >= 20040)
                    Create80211ax160MHzLimits();
                // Records the limit count reached so far under this class name, for use outside
                // this class. It is recorded again after the be groups, so the last value written
                // includes them.
                WlanMeasurementLimits.Count_set(nameof(WlanOfdmAdvancedEvmMeasurement), MeasurementLimits.Count);

            }
            if (MaskRequired(WirelessStandard.WLan_BE))
            {
                // The be 20, 40 and 80 MHz groups give 24 entries. The 160 MHz group adds 12 at
                // 20040 and the 320 MHz group adds 20 at 20080, for 56 at most.
                Create80211be20MHzLimits();
                Create80211be40MHzLimits();
                Create80211be80MHzLimits();
                int loadOption = WlanSTATSRWVERS.OptionCheckTB_160MHz();
                if (loadOption >= 20040)
                    Create80211be160MHzLimits();
                if (loadOption >= 20080)
                    Create80211be320MHzLimits();
                WlanMeasurementLimits.Count_set(nameof(WlanOfdmAdvancedEvmMeasurement), MeasurementLimits.Count);
            }
            // p is appended last, so a stored list without p can gain it at the end without
            // shifting the other groups.
            if (MaskRequired(WirelessStandard.WLan_P))
                Create80211pLimits();
        }

        private void InitializeLimits()
        {
            // Limits are bound to the list purely by position. After the parameterless constructor
            // (used by the serializer) the list can be empty, so it is rebuilt here before
            // binding. The creation order in CreateLimits and the binding order below must stay
            // the same: g, a, n, ac, ax, be, then p.
            if (MeasurementLimits.Count == 0)
                CreateLimits();
            // Must run before the p check below, which compares the list length with the total
            // computed here.
            SetExpectedNumberOfLimits();
            // The running position is passed by ref through every group. Each Initialize method
            // binds the limits starting at this index and leaves it just past its own group. If a
            // group is reordered, added or skipped on only one side, every later group binds to
            // the wrong entries.
            int index = 0;
            // The binding calls mirror CreateLimits one for one.
            if (MaskRequired(WirelessStandard.WLan_G))
                Initialize80211gLimits(ref index);
            if (MaskRequired(WirelessStandard.WLan_A))
                Initialize80211aLimits(ref index);
            if (MaskRequired(WirelessStandard.WLan_N))
            {
                // Each n binder records its own first and last positions for the default loops.
                Initialize80211n20MHzLimits(ref index);
                Initialize80211n40MHzLimits(ref index);
                Initialize80211n40MHzDuplicateLimits(ref index);
            }
            if (MaskRequired(WirelessStandard.WLan_AC))
            {
                Initialize80211ac20MHzLimits(ref index);
                Initialize80211ac40MHzLimits(ref index);
                Initialize80211ac80MHzLimits(ref index);
                Initialize80211ac160MHzLimits(ref index);
            }
            if (MaskRequired(WirelessStandard.WLan_AX))
            {
                Initialize80211ax20MHzLimits(ref index);
                Initialize80211ax40MHzLimits(ref index);
                Initialize80211ax80MHzLimits(ref index);
                // Uses the same 20040 threshold as CreateLimits, so the ax 160 MHz binder runs
                // only when that group could have been created.
                int loadOption = WlanSTATSRWVERS.OptionCheckTB_160MHz();
                if (loadOption >= 20040)
                    Initialize80211ax160MHzLimits(ref index);
            }
            if (MaskRequired(WirelessStandard.WLan_BE))
            {
                // The be binders return early when the list ends before their position, so a short
                // list leaves later be groups unbound.
                Initialize80211be20MHzLimits(ref index);
                Initialize80211be40MHzLimits(ref index);
                Initialize80211be80MHzLimits(ref index);
                int loadOption = WlanSTATSRWVERS.OptionCheckTB_160MHz();
                // The groups are bound under the same option values they are created under.
                if (loadOption >= 20040)
                {
                    Initialize80211be160MHzLimits(ref index);
                }
                if (loadOption >= 20080)
                    Initialize80211be320MHzLimits(ref index);
            }
            if (MaskRequired(WirelessStandard.WLan_P))
            {
                // 802.11p limits come last in the list. When the stored list is shorter than the
                // expected count they are appended here, so their indexes follow the groups that
                // already exist.
                if (!CheckLimitsExitsFor(WirelessStandard.WLan_P))
                    Create80211pLimits();
                // Bound after every other group, matching where the p entries were created or just
                // appended.
                Initialize80211pLimits(ref index);
            }
        }

        /// <summary>
        /// Throws for any standard outside the WLAN OFDM set. Only p depends on the list length,
        /// because its group is appended last and may be absent.
        /// </summary>
        private bool CheckLimitsExitsFor(WirelessStandard standard)
        {
            // Returns true for a, g, n, ac, ax and be without looking at the list.
            bool returnValue = false;
            switch (standard)
            {
                case WirelessStandard.WLan_A:
                case WirelessStandard.WLan_G:
                case WirelessStandard.WLan_N:
                case WirelessStandard.WLan_AC:
                case WirelessStandard.WLan_AX:
                case WirelessStandard.WLan_BE:
                    returnValue = true;
                    break;
                case WirelessStandard.WLan_P:
                    // The p group is treated as present only when the list has reached the full
                    // expected count. Anything shorter makes the caller append another p group.
                    returnValue = MeasurementLimits.Count >= expectedNumberOfLimitsWith80211p;
                    break;
                default:
                    // Standards such as WLan_Ofdm_Auto land here and throw
                    // InvalidOperationException. Only InitializeLimits calls this method, and it
                    // passes WLan_P.
                    throw new InvalidOperationException("Unsupported standard.");
            }
            return returnValue;
        }

        /// <summary>
        /// The n term is 4 * 6 = 24, and ac, ax and be add 5 * 8 = 40 each. Example: a segment
        /// needing a, g and p gives 24. The constructor's list also holds 24, so
        /// CheckLimitsExitsFor reports p as present and no extra p group is appended.
        /// </summary>
        private void SetExpectedNumberOfLimits()
        {
            // Fixed size of each group: 8 each for g, a and p. For example, a segment needing only
            // a and g expects 8 + 8 = 16 entries.
            expectedNumberOfLimits = MaskRequired(WirelessStandard.WLan_G) ? 8 : 0;
            expectedNumberOfLimits += MaskRequired(WirelessStandard.WLan_A) ? 8 : 0;
            expectedNumberOfLimits += MaskRequired(WirelessStandard.WLan_N) ? (4 * 6) : 0;
            expectedNumberOfLimits += MaskRequired(WirelessStandard.WLan_AC) ? (5 * 8) : 0;
            expectedNumberOfLimits += MaskRequired(WirelessStandard.WLan_AX) ? (5 * 8) : 0;
            expectedNumberOfLimits += MaskRequired(WirelessStandard.WLan_BE) ? (5 * 8) : 0;
            expectedNumberOfLimits += MaskRequired(WirelessStandard.WLan_P) ? 8 : 0;
            // Both fields end up with the same value.
            expectedNumberOfLimitsWith80211p = expectedNumberOfLimits;
        }

        /// <summary>
        /// Labels carry the unit dB. Entry k here binds to the k-th property in
        /// Initialize80211gLimits, so the two orders must match: -26 to -17 binds to L2, -16 to -1
        /// to L1, +1 to +16 to U1, and +17 to +26 to U2.
        /// </summary>
        private void Create80211gLimits()
        {
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -26 to -17)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -26 to -17)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -16 to -1)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -16 to -1)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +1 to +16)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +1 to +16)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +17 to +26)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +17 to +26)", "dB"));

        }

        /// <summary>
        /// Each entry gets a getter lambda, a setter lambda over wlan80211gSpectralFlatnessLimits,
        /// and a starting value from the pre-2012 array. The 1.0, 1, 100 and -100 arguments are the
        /// same for every entry in this class.
        /// </summary>
        private void Initialize80211gLimits(ref int index)
        {
            // Stored so the default loops can find the group later without rerunning the binding.
            wlan80211gFirstIndex = index;
            // The last argument is the starting default value. For a, g and n it is taken from the
            // pre-2012 set, so a new configuration starts on those values until a 2012 set is
            // applied.
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211gSpectralFlatnessLimits.UpperLimitL2,
                x => wlan80211gSpectralFlatnessLimits.UpperLimitL2 = x, 1, 100, -100, wlan80211gPre2012Defaults[0]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211gSpectralFlatnessLimits.LowerLimitL2,
                x => wlan80211gSpectralFlatnessLimits.LowerLimitL2 = x, 1, 100, -100, wlan80211gPre2012Defaults[1]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211gSpectralFlatnessLimits.UpperLimitL1,
                x => wlan80211gSpectralFlatnessLimits.UpperLimitL1 = x, 1, 100, -100, wlan80211gPre2012Defaults[2]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211gSpectralFlatnessLimits.LowerLimitL1,
                x => wlan80211gSpectralFlatnessLimits.LowerLimitL1 = x, 1, 100, -100, wlan80211gPre2012Defaults[3]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211gSpectralFlatnessLimits.UpperLimitU1,
                x => wlan80211gSpectralFlatnessLimits.UpperLimitU1 = x, 1, 100, -100, wlan80211gPre2012Defaults[4]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211gSpectralFlatnessLimits.LowerLimitU1,
                x => wlan80211gSpectralFlatnessLimits.LowerLimitU1 = x, 1, 100, -100, wlan80211gPre2012Defaults[5]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211gSpectralFlatnessLimits.UpperLimitU2,
                x => wlan80211gSpectralFlatnessLimits.UpperLimitU2 = x, 1, 100, -100, wlan80211gPre2012Defaults[6]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211gSpectralFlatnessLimits.LowerLimitU2,
                x => wlan80211gSpectralFlatnessLimits.LowerLimitU2 = x, 1, 100, -100, wlan80211gPre2012Defaults[7]);
            // The last index is inclusive. The Set...Default loops and the group build below both
            // use <=.
            wlan80211gLastIndex = index - 1;
            // The a, g and p groups use LimitBandwidth.None; the n, ac, ax and be groups carry
            // their bandwidth.
            maskLimits80211g = new ConfigLimitsStd(wlan80211gTabName, WirelessStandard.WLan_G, LimitBandwidth.None);
            // Inclusive upper bound, covering the eight g entries.
            for (int i = wlan80211gFirstIndex; i <= wlan80211gLastIndex; ++i)
                maskLimits80211g.Add(MeasurementLimits[i]);
        }

        /// <summary>
        /// Example: with g at positions 0 to 7, position 0 gets 2.0, position 1 gets -4.0, position
        /// 3 gets -2.0 and position 7 gets -4.0.
        /// </summary>
        private void Set80211gLimitsToPre2012Default()
        {
            var defaultOffset = 0;
            // defaultOffset walks the array in step with the list, so entry k of the group gets
            // array element k.
            for (var i = wlan80211gFirstIndex; i <= wlan80211gLastIndex; i++)
                MeasurementLimits[i].Value = wlan80211gPre2012Defaults[defaultOffset++];
        }

        /// <summary>
        /// Example: the same positions get 4.0, -6.0, 4.0, -4.0, 4.0, -4.0, 4.0, -6.0 in order.
        /// </summary>
        private void Set80211gLimitsTo2012Default()
        {
            var defaultOffset = 0;
            for (var i = wlan80211gFirstIndex; i <= wlan80211gLastIndex; i++)
                MeasurementLimits[i].Value = wlan80211g2012Defaults[defaultOffset++];
        }

        /// <summary>
        /// Same labels as g, but a is a separate group bound to the a object.
        /// </summary>
        private void Create80211aLimits()
        {
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -26 to -17)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -26 to -17)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -16 to -1)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -16 to -1)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +1 to +16)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +1 to +16)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +17 to +26)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +17 to +26)", "dB"));
        }

        /// <summary>
        /// Binds the a object the same way the g binder binds its own, starting from the pre-2012
        /// values.
        /// </summary>
        private void Initialize80211aLimits(ref int index)
        {
            // Example: with g also required this is 8, so LastIndex ends at 15.
            wlan80211aFirstIndex = index;
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211aSpectralFlatnessLimits.UpperLimitL2,
                x => wlan80211aSpectralFlatnessLimits.UpperLimitL2 = x, 1, 100, -100, wlan80211aPre2012Defaults[0]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211aSpectralFlatnessLimits.LowerLimitL2,
                x => wlan80211aSpectralFlatnessLimits.LowerLimitL2 = x, 1, 100, -100, wlan80211aPre2012Defaults[1]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211aSpectralFlatnessLimits.UpperLimitL1,
                x => wlan80211aSpectralFlatnessLimits.UpperLimitL1 = x, 1, 100, -100, wlan80211aPre2012Defaults[2]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211aSpectralFlatnessLimits.LowerLimitL1,
                x => wlan80211aSpectralFlatnessLimits.LowerLimitL1 = x, 1, 100, -100, wlan80211aPre2012Defaults[3]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211aSpectralFlatnessLimits.UpperLimitU1,
                x => wlan80211aSpectralFlatnessLimits.UpperLimitU1 = x, 1, 100, -100, wlan80211aPre2012Defaults[4]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211aSpectralFlatnessLimits.LowerLimitU1,
                x => wlan80211aSpectralFlatnessLimits.LowerLimitU1 = x, 1, 100, -100, wlan80211aPre2012Defaults[5]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211aSpectralFlatnessLimits.UpperLimitU2,
                x => wlan80211aSpectralFlatnessLimits.UpperLimitU2 = x, 1, 100, -100, wlan80211aPre2012Defaults[6]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211aSpectralFlatnessLimits.LowerLimitU2,
                x => wlan80211aSpectralFlatnessLimits.LowerLimitU2 = x, 1, 100, -100, wlan80211aPre2012Defaults[7]);
            wlan80211aLastIndex = index - 1;
            maskLimits80211a = new ConfigLimitsStd(wlan80211aTabName, WirelessStandard.WLan_A, LimitBandwidth.None);
            for (int i = wlan80211aFirstIndex; i <= wlan80211aLastIndex; ++i)
                maskLimits80211a.Add(MeasurementLimits[i]);
        }

        /// <summary>
        /// Eight values from the a pre-2012 array, written in list order.
        /// </summary>
        private void Set80211aLimitsToPre2012Default()
        {
            var defaultOffset = 0;
            for (var i = wlan80211aFirstIndex; i <= wlan80211aLastIndex; i++)
                MeasurementLimits[i].Value = wlan80211aPre2012Defaults[defaultOffset++];
        }

        /// <summary>
        /// The same loop as the pre-2012 method, using the a 2012 array.
        /// </summary>
        private void Set80211aLimitsTo2012Default()
        {
            var defaultOffset = 0;
            for (var i = wlan80211aFirstIndex; i <= wlan80211aLastIndex; i++)
                MeasurementLimits[i].Value = wlan80211a2012Defaults[defaultOffset++];
        }

        /// <summary>
        /// p uses the same subcarrier labels as a and g.
        /// </summary>
        private void Create80211pLimits()
        {
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -26 to -17)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -26 to -17)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -16 to -1)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -16 to -1)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +1 to +16)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +1 to +16)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +17 to +26)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +17 to +26)", "dB"));
        }

        /// <summary>
        /// p keeps no first or last fields because no default method targets it. Its starting
        /// values are literals and equal the a and g 2012 sets.
        /// </summary>
        private void Initialize80211pLimits(ref int index)
        {
            // recordBreak marks where this group starts. The group covers recordBreak up to, but
            // not including, index.
            var recordBreak = index;
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211pSpectralFlatnessLimits.UpperLimitL2,
                x => wlan80211pSpectralFlatnessLimits.UpperLimitL2 = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211pSpectralFlatnessLimits.LowerLimitL2,
                x => wlan80211pSpectralFlatnessLimits.LowerLimitL2 = x, 1, 100, -100, -6.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211pSpectralFlatnessLimits.UpperLimitL1,
                x => wlan80211pSpectralFlatnessLimits.UpperLimitL1 = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211pSpectralFlatnessLimits.LowerLimitL1,
                x => wlan80211pSpectralFlatnessLimits.LowerLimitL1 = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211pSpectralFlatnessLimits.UpperLimitU1,
                x => wlan80211pSpectralFlatnessLimits.UpperLimitU1 = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211pSpectralFlatnessLimits.LowerLimitU1,
                x => wlan80211pSpectralFlatnessLimits.LowerLimitU1 = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211pSpectralFlatnessLimits.UpperLimitU2,
                x => wlan80211pSpectralFlatnessLimits.UpperLimitU2 = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211pSpectralFlatnessLimits.LowerLimitU2,
                x => wlan80211pSpectralFlatnessLimits.LowerLimitU2 = x, 1, 100, -100, -6.0);
            // The group is rebuilt on every initialize, so the UI always sees the currently bound
            // list entries.
            maskLimits80211p = new ConfigLimitsStd(wlan80211pTabName, WirelessStandard.WLan_P, LimitBandwidth.None);
            // Exclusive upper bound here, unlike the inclusive loops of a, g and n. Both forms
            // cover the eight entries just bound.
            for (var i = recordBreak; i < index; ++i)
                maskLimits80211p.Add(MeasurementLimits[i]);
        }

        /// <summary>
        /// The n 20 MHz labels reach subcarrier 28 on each side, two more than a and g.
        /// </summary>
        private void Create80211n20MHzLimits()
        {
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -28 to -17)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -28 to -17)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -16 to -1)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -16 to -1)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +1 to +16)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +1 to +16)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +17 to +28)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +17 to +28)", "dB"));
        }

        /// <summary>
        /// Uses the plain L and U properties of the shared n object.
        /// </summary>
        private void Initialize80211n20MHzLimits(ref int index)
        {
            // Example: with g and a required this is 16, so the group spans positions 16 to 23.
            wlan80211n20MHzFirstIndex = index;
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.UpperLimitL2,
                x => wlan80211nSpectralFlatnessLimits.UpperLimitL2 = x, 1, 100, -100, wlan80211n20MHzPre2012Defaults[0]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.LowerLimitL2,
                x => wlan80211nSpectralFlatnessLimits.LowerLimitL2 = x, 1, 100, -100, wlan80211n20MHzPre2012Defaults[1]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.UpperLimitL1,
                x => wlan80211nSpectralFlatnessLimits.UpperLimitL1 = x, 1, 100, -100, wlan80211n20MHzPre2012Defaults[2]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.LowerLimitL1,
                x => wlan80211nSpectralFlatnessLimits.LowerLimitL1 = x, 1, 100, -100, wlan80211n20MHzPre2012Defaults[3]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.UpperLimitU1,
                x => wlan80211nSpectralFlatnessLimits.UpperLimitU1 = x, 1, 100, -100, wlan80211n20MHzPre2012Defaults[4]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.LowerLimitU1,
                x => wlan80211nSpectralFlatnessLimits.LowerLimitU1 = x, 1, 100, -100, wlan80211n20MHzPre2012Defaults[5]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.UpperLimitU2,
                x => wlan80211nSpectralFlatnessLimits.UpperLimitU2 = x, 1, 100, -100, wlan80211n20MHzPre2012Defaults[6]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.LowerLimitU2,
                x => wlan80211nSpectralFlatnessLimits.LowerLimitU2 = x, 1, 100, -100, wlan80211n20MHzPre2012Defaults[7]);
            wlan80211n20MHzLastIndex = index - 1;
            // LimitBandwidth.TwentyMHz marks this as the 20 MHz n tab.
            maskLimits80211n20MHz = new ConfigLimitsStd(wlan80211n20MHzTabName, WirelessStandard.WLan_N, LimitBandwidth.TwentyMHz);
            for (int i = wlan80211n20MHzFirstIndex; i <= wlan80211n20MHzLastIndex; ++i)
                maskLimits80211n20MHz.Add(MeasurementLimits[i]);
        }

        /// <summary>
        /// Eight pre-2012 values written into positions First to Last inclusive.
        /// </summary>
        private void Set80211n20MHzLimitsToPre2012Default()
        {
            var defaultOffset = 0;
            for (var i = wlan80211n20MHzFirstIndex; i <= wlan80211n20MHzLastIndex; i++)
                MeasurementLimits[i].Value = wlan80211n20MHzPre2012Defaults[defaultOffset++];
        }

        /// <summary>
        /// Eight 2012 values written into the same range.
        /// </summary>
        private void Set80211n20MHzLimitsTo2012Default()
        {
            var defaultOffset = 0;
            for (var i = wlan80211n20MHzFirstIndex; i <= wlan80211n20MHzLastIndex; i++)
                MeasurementLimits[i].Value = wlan80211n20MHz2012Defaults[defaultOffset++];
        }

        /// <summary>
        /// The 40 MHz labels leave out subcarriers -1 to +1: the inner ranges stop at -2 and start
        /// at +2.
        /// </summary>
        private void Create80211n40MHzLimits()
        {
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -58 to -43)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -58 to -43)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -42 to -2)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -42 to -2)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +2 to +42)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +2 to +42)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +43 to +58)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +43 to +58)", "dB"));
        }

        /// <summary>
        /// Binds the 40MHz-suffixed properties of the same n object that the 20 MHz group uses.
        /// </summary>
        private void Initialize80211n40MHzLimits(ref int index)
        {
            // Example: after g, a and n 20 MHz this is 24, so the group spans positions 24 to 31.
            wlan80211n40MHzFirstIndex = index;
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.L2UpperLimit40MHz,
                x => wlan80211nSpectralFlatnessLimits.L2UpperLimit40MHz = x, 1, 100, -100, wlan80211n40MHzPre2012Defaults[0]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.L2LowerLimit40MHz,
                x => wlan80211nSpectralFlatnessLimits.L2LowerLimit40MHz = x, 1, 100, -100, wlan80211n40MHzPre2012Defaults[1]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.L1UpperLimit40MHz,
                x => wlan80211nSpectralFlatnessLimits.L1UpperLimit40MHz = x, 1, 100, -100, wlan80211n40MHzPre2012Defaults[2]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.L1LowerLimit40MHz,
                x => wlan80211nSpectralFlatnessLimits.L1LowerLimit40MHz = x, 1, 100, -100, wlan80211n40MHzPre2012Defaults[3]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.U1UpperLimit40MHz,
                x => wlan80211nSpectralFlatnessLimits.U1UpperLimit40MHz = x, 1, 100, -100, wlan80211n40MHzPre2012Defaults[4]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.U1LowerLimit40MHz,
                x => wlan80211nSpectralFlatnessLimits.U1LowerLimit40MHz = x, 1, 100, -100, wlan80211n40MHzPre2012Defaults[5]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.U2UpperLimit40MHz,
                x => wlan80211nSpectralFlatnessLimits.U2UpperLimit40MHz = x, 1, 100, -100, wlan80211n40MHzPre2012Defaults[6]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.U2LowerLimit40MHz,
                x => wlan80211nSpectralFlatnessLimits.U2LowerLimit40MHz = x, 1, 100, -100, wlan80211n40MHzPre2012Defaults[7]);
            wlan80211n40MHzLastIndex = index - 1;
            // LimitBandwidth.FortyMHz tells this tab apart from the duplicate tab, which uses
            // FortyMHzDuplicate.
            maskLimits80211n40MHz = new ConfigLimitsStd(wlan80211n40MHzTabName, WirelessStandard.WLan_N, LimitBandwidth.FortyMHz);
            for (int i = wlan80211n40MHzFirstIndex; i <= wlan80211n40MHzLastIndex; ++i)
                maskLimits80211n40MHz.Add(MeasurementLimits[i]);
        }

        /// <summary>
        /// Pre-2012 values for the n 40 MHz range.
        /// </summary>
        private void Set80211n40MHzLimitsToPre2012Default()
        {
            var defaultOffset = 0;
            for (var i = wlan80211n40MHzFirstIndex; i <= wlan80211n40MHzLastIndex; i++)
                MeasurementLimits[i].Value = wlan80211n40MHzPre2012Defaults[defaultOffset++];
        }

        private void Set80211n40MHzLimitsTo2012Default()
        {
            var defaultOffset = 0;
            for (var i = wlan80211n40MHzFirstIndex; i <= wlan80211n40MHzLastIndex; i++)
                MeasurementLimits[i].Value = wlan80211n40MHz2012Defaults[defaultOffset++];
        }

        /// <summary>
        /// Six ranges give twelve entries. The labels skip -32, -5 to +5, and +32.
        /// </summary>
        private void Create80211n40MHzDuplicateLimits()
        {
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -58 to -43)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -58 to -43)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -42 to -33)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -42 to -33)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -31 to -6)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -31 to -6)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +6 to +31)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +6 to +31)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +33 to +42)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +33 to +42)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +43 to +58)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +43 to +58)", "dB"));
        }

        /// <summary>
        /// Binds the Mcs32 properties outermost first: L3 for -58 to -43, L2 for -42 to -33, L1 for
        /// -31 to -6, then U1 to U3 on the positive side.
        /// </summary>
        private void Initialize80211n40MHzDuplicateLimits(ref int index)
        {
            // Example: after g, a, n 20 MHz and n 40 MHz this is 32, so the group spans positions
            // 32 to 43.
            wlan80211n40MHzDuplicateFirstIndex = index;
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.L3UpperLimit40MHzMcs32,
                x => wlan80211nSpectralFlatnessLimits.L3UpperLimit40MHzMcs32 = x, 1, 100, -100, wlan80211n40MHzDuplicatePre2012Defaults[0]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.L3LowerLimit40MHzMcs32,
                x => wlan80211nSpectralFlatnessLimits.L3LowerLimit40MHzMcs32 = x, 1, 100, -100, wlan80211n40MHzDuplicatePre2012Defaults[1]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.L2UpperLimit40MHzMcs32,
                x => wlan80211nSpectralFlatnessLimits.L2UpperLimit40MHzMcs32 = x, 1, 100, -100, wlan80211n40MHzDuplicatePre2012Defaults[2]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.L2LowerLimit40MHzMcs32,
                x => wlan80211nSpectralFlatnessLimits.L2LowerLimit40MHzMcs32 = x, 1, 100, -100, wlan80211n40MHzDuplicatePre2012Defaults[3]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.L1UpperLimit40MHzMcs32,
                x => wlan80211nSpectralFlatnessLimits.L1UpperLimit40MHzMcs32 = x, 1, 100, -100, wlan80211n40MHzDuplicatePre2012Defaults[4]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.L1LowerLimit40MHzMcs32,
                x => wlan80211nSpectralFlatnessLimits.L1LowerLimit40MHzMcs32 = x, 1, 100, -100, wlan80211n40MHzDuplicatePre2012Defaults[5]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.U1UpperLimit40MHzMcs32,
                x => wlan80211nSpectralFlatnessLimits.U1UpperLimit40MHzMcs32 = x, 1, 100, -100, wlan80211n40MHzDuplicatePre2012Defaults[6]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.U1LowerLimit40MHzMcs32,
                x => wlan80211nSpectralFlatnessLimits.U1LowerLimit40MHzMcs32 = x, 1, 100, -100, wlan80211n40MHzDuplicatePre2012Defaults[7]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.U2UpperLimit40MHzMcs32,
                x => wlan80211nSpectralFlatnessLimits.U2UpperLimit40MHzMcs32 = x, 1, 100, -100, wlan80211n40MHzDuplicatePre2012Defaults[8]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.U2LowerLimit40MHzMcs32,
                x => wlan80211nSpectralFlatnessLimits.U2LowerLimit40MHzMcs32 = x, 1, 100, -100, wlan80211n40MHzDuplicatePre2012Defaults[9]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.U3UpperLimit40MHzMcs32,
                x => wlan80211nSpectralFlatnessLimits.U3UpperLimit40MHzMcs32 = x, 1, 100, -100, wlan80211n40MHzDuplicatePre2012Defaults[10]);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211nSpectralFlatnessLimits.U3LowerLimit40MHzMcs32,
                x => wlan80211nSpectralFlatnessLimits.U3LowerLimit40MHzMcs32 = x, 1, 100, -100, wlan80211n40MHzDuplicatePre2012Defaults[11]);
            wlan80211n40MHzDuplicateLastIndex = index - 1;
            // The duplicate group shares the n limit object with the 20 and 40 MHz groups but uses
            // its own Mcs32 properties. It is told apart by its tab name and by LimitBw40MHzDup.
            maskLimits80211n40MHzDuplicate = new ConfigLimitsStd(wlan80211n40MHzDuplicateTabName, WirelessStandard.WLan_N, LimitBandwidth.FortyMHzDuplicate);
            for (int i = wlan80211n40MHzDuplicateFirstIndex; i <= wlan80211n40MHzDuplicateLastIndex; ++i)
                maskLimits80211n40MHzDuplicate.Add(MeasurementLimits[i]);
        }

        /// <summary>
        /// Twelve pre-2012 values, one for each entry of the duplicate group.
        /// </summary>
        private void Set80211n40MHzDuplicateLimitsToPre2012Default()
        {
            var defaultOffset = 0;
            for (var i = wlan80211n40MHzDuplicateFirstIndex; i <= wlan80211n40MHzDuplicateLastIndex; i++)
                MeasurementLimits[i].Value = wlan80211n40MHzDuplicatePre2012Defaults[defaultOffset++];
        }

        /// <summary>
        /// Twelve 2012 values for the same range.
        /// </summary>
        private void Set80211n40MHzDuplicateLimitsTo2012Default()
        {
            var defaultOffset = 0;
            for (var i = wlan80211n40MHzDuplicateFirstIndex; i <= wlan80211n40MHzDuplicateLastIndex; i++)
                MeasurementLimits[i].Value = wlan80211n40MHzDuplicate2012Defaults[defaultOffset++];
        }

        /// <summary>
        /// Same labels as n 20 MHz.
        /// </summary>
        private void Create80211ac20MHzLimits()
        {
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -28 to -17)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -28 to -17)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -16 to -1)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -16 to -1)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +1 to +16)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +1 to +16)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +17 to +28)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +17 to +28)", "dB"));
        }

        /// <summary>
        /// ac starts from literal values and has no default sets, so CanDefault returns false for
        /// every ac group.
        /// </summary>
        private void Initialize80211ac20MHzLimits(ref int index)
        {
            var recordBreak = index;
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.UpperLimitL2,
                x => wlan80211acSpectralFlatnessLimits.UpperLimitL2 = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.LowerLimitL2,
                x => wlan80211acSpectralFlatnessLimits.LowerLimitL2 = x, 1, 100, -100, -6.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.UpperLimitL1,
                x => wlan80211acSpectralFlatnessLimits.UpperLimitL1 = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.LowerLimitL1,
                x => wlan80211acSpectralFlatnessLimits.LowerLimitL1 = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.UpperLimitU1,
                x => wlan80211acSpectralFlatnessLimits.UpperLimitU1 = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.LowerLimitU1,
                x => wlan80211acSpectralFlatnessLimits.LowerLimitU1 = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.UpperLimitU2,
                x => wlan80211acSpectralFlatnessLimits.UpperLimitU2 = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.LowerLimitU2,
                x => wlan80211acSpectralFlatnessLimits.LowerLimitU2 = x, 1, 100, -100, -6.0);
            // LimitBandwidth.TwentyMHz, with WLan_AC as the standard, separates this tab from the
            // n 20 MHz tab.
            maskLimits80211ac20MHz = new ConfigLimitsStd(wlan80211ac20MHzTabName, WirelessStandard.WLan_AC, LimitBandwidth.TwentyMHz);
            for (var i = recordBreak; i < index; ++i)
                maskLimits80211ac20MHz.Add(MeasurementLimits[i]);
        }

        /// <summary>
        /// Same labels as n 40 MHz.
        /// </summary>
        private void Create80211ac40MHzLimits()
        {
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -58 to -43)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -58 to -43)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -42 to -2)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -42 to -2)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +2 to +42)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +2 to +42)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +43 to +58)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +43 to +58)", "dB"));
        }

        /// <summary>
        /// Binds the 40MHz-suffixed properties of the ac object.
        /// </summary>
        private void Initialize80211ac40MHzLimits(ref int index)
        {
            var recordBreak = index;
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.L2UpperLimit40MHz,
                x => wlan80211acSpectralFlatnessLimits.L2UpperLimit40MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.L2LowerLimit40MHz,
                x => wlan80211acSpectralFlatnessLimits.L2LowerLimit40MHz = x, 1, 100, -100, -6.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.L1UpperLimit40MHz,
                x => wlan80211acSpectralFlatnessLimits.L1UpperLimit40MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.L1LowerLimit40MHz,
                x => wlan80211acSpectralFlatnessLimits.L1LowerLimit40MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.U1UpperLimit40MHz,
                x => wlan80211acSpectralFlatnessLimits.U1UpperLimit40MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.U1LowerLimit40MHz,
                x => wlan80211acSpectralFlatnessLimits.U1LowerLimit40MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.U2UpperLimit40MHz,
                x => wlan80211acSpectralFlatnessLimits.U2UpperLimit40MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.U2LowerLimit40MHz,
                x => wlan80211acSpectralFlatnessLimits.U2LowerLimit40MHz = x, 1, 100, -100, -6.0);
            maskLimits80211ac40MHz = new ConfigLimitsStd(wlan80211ac40MHzTabName, WirelessStandard.WLan_AC, LimitBandwidth.FortyMHz);
            for (var i = recordBreak; i < index; ++i)
                maskLimits80211ac40MHz.Add(MeasurementLimits[i]);
        }

        /// <summary>
        /// The 80 MHz labels reach ±122 and skip -1 to +1.
        /// </summary>
        private void Create80211ac80MHzLimits()
        {
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -122 to -85)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -122 to -85)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -84 to -2)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -84 to -2)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +2 to +84)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +2 to +84)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +85 to +122)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +85 to +122)", "dB"));
        }

        /// <summary>
        /// Binds the 80MHz-suffixed properties of the ac object.
        /// </summary>
        private void Initialize80211ac80MHzLimits(ref int index)
        {
            var recordBreak = index;
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.L2UpperLimit80MHz,
                x => wlan80211acSpectralFlatnessLimits.L2UpperLimit80MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.L2LowerLimit80MHz,
                x => wlan80211acSpectralFlatnessLimits.L2LowerLimit80MHz = x, 1, 100, -100, -6.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.L1UpperLimit80MHz,
                x => wlan80211acSpectralFlatnessLimits.L1UpperLimit80MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.L1LowerLimit80MHz,
                x => wlan80211acSpectralFlatnessLimits.L1LowerLimit80MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.U1UpperLimit80MHz,
                x => wlan80211acSpectralFlatnessLimits.U1UpperLimit80MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.U1LowerLimit80MHz,
                x => wlan80211acSpectralFlatnessLimits.U1LowerLimit80MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.U2UpperLimit80MHz,
                x => wlan80211acSpectralFlatnessLimits.U2UpperLimit80MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.U2LowerLimit80MHz,
                x => wlan80211acSpectralFlatnessLimits.U2LowerLimit80MHz = x, 1, 100, -100, -6.0);
            maskLimits80211ac80MHz = new ConfigLimitsStd(wlan80211ac80MHzTabName, WirelessStandard.WLan_AC, LimitBandwidth.EightyMHz);
            for (var i = recordBreak; i < index; ++i)
                maskLimits80211ac80MHz.Add(MeasurementLimits[i]);
        }

        /// <summary>
        /// Eight ranges give sixteen entries, outermost first. The labels skip -129 to -127, -5 to
        /// +5, and +127 to +129.
        /// </summary>
        private void Create80211ac160MHzLimits()
        {
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -250 to -173)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -250 to -173)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -172 to -130)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -172 to -130)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -126 to -44)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -126 to -44)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -43 to -6)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -43 to -6)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +6 to +43)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +6 to +43)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +44 to +126)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +44 to +126)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +130 to +172)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +130 to +172)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +173 to +250)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +173 to +250)", "dB"));
        }

        /// <summary>
        /// Properties run L4 to L1, then U1 to U4, so L4 pairs with -250 to -173 and U4 with +173
        /// to +250. Lower defaults are -6.0 at L4, L1, U1 and U4, and -4.0 elsewhere.
        /// </summary>
        private void Initialize80211ac160MHzLimits(ref int index)
        {
            var recordBreak = index;
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.L4UpperLimit160MHz,
                x => wlan80211acSpectralFlatnessLimits.L4UpperLimit160MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.L4LowerLimit160MHz,
                x => wlan80211acSpectralFlatnessLimits.L4LowerLimit160MHz = x, 1, 100, -100, -6.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.L3UpperLimit160MHz,
                x => wlan80211acSpectralFlatnessLimits.L3UpperLimit160MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.L3LowerLimit160MHz,
                x => wlan80211acSpectralFlatnessLimits.L3LowerLimit160MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.L2UpperLimit160MHz,
                x => wlan80211acSpectralFlatnessLimits.L2UpperLimit160MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.L2LowerLimit160MHz,
                x => wlan80211acSpectralFlatnessLimits.L2LowerLimit160MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.L1UpperLimit160MHz,
                x => wlan80211acSpectralFlatnessLimits.L1UpperLimit160MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.L1LowerLimit160MHz,
                x => wlan80211acSpectralFlatnessLimits.L1LowerLimit160MHz = x, 1, 100, -100, -6.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.U1UpperLimit160MHz,
                x => wlan80211acSpectralFlatnessLimits.U1UpperLimit160MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.U1LowerLimit160MHz,
                x => wlan80211acSpectralFlatnessLimits.U1LowerLimit160MHz = x, 1, 100, -100, -6.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.U2UpperLimit160MHz,
                x => wlan80211acSpectralFlatnessLimits.U2UpperLimit160MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.U2LowerLimit160MHz,
                x => wlan80211acSpectralFlatnessLimits.U2LowerLimit160MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.U3UpperLimit160MHz,
                x => wlan80211acSpectralFlatnessLimits.U3UpperLimit160MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.U3LowerLimit160MHz,
                x => wlan80211acSpectralFlatnessLimits.U3LowerLimit160MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.U4UpperLimit160MHz,
                x => wlan80211acSpectralFlatnessLimits.U4UpperLimit160MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211acSpectralFlatnessLimits.U4LowerLimit160MHz,
                x => wlan80211acSpectralFlatnessLimits.U4LowerLimit160MHz = x, 1, 100, -100, -6.0);
            // LimitBandwidth.OneSixtyMHz marks the 160 MHz ac tab.
            maskLimits80211ac160MHz = new ConfigLimitsStd(wlan80211ac160MHzTabName, WirelessStandard.WLan_AC, LimitBandwidth.OneSixtyMHz);
            for (var i = recordBreak; i < index; ++i)
                maskLimits80211ac160MHz.Add(MeasurementLimits[i]);
        }

        /// <summary>
        /// The ax 20 MHz labels match the ac 80 MHz labels, ±122.
        /// </summary>
        private void Create80211ax20MHzLimits()
        {
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -122 to -85)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -122 to -85)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -84 to -2)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -84 to -2)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +2 to +84)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +2 to +84)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +85 to +122)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +85 to +122)", "dB"));
        }

        /// <summary>
        /// Uses the plain L and U properties of the ax object.
        /// </summary>
        private void Initialize80211ax20MHzLimits(ref int index)
        {
            var recordBreak = index;
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.UpperLimitL2,
                x => wlan80211axSpectralFlatnessLimits.UpperLimitL2 = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.LowerLimitL2,
                x => wlan80211axSpectralFlatnessLimits.LowerLimitL2 = x, 1, 100, -100, -6.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.UpperLimitL1,
                x => wlan80211axSpectralFlatnessLimits.UpperLimitL1 = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.LowerLimitL1,
                x => wlan80211axSpectralFlatnessLimits.LowerLimitL1 = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.UpperLimitU1,
                x => wlan80211axSpectralFlatnessLimits.UpperLimitU1 = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.LowerLimitU1,
                x => wlan80211axSpectralFlatnessLimits.LowerLimitU1 = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.UpperLimitU2,
                x => wlan80211axSpectralFlatnessLimits.UpperLimitU2 = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.LowerLimitU2,
                x => wlan80211axSpectralFlatnessLimits.LowerLimitU2 = x, 1, 100, -100, -6.0);
            maskLimits80211ax20MHz = new ConfigLimitsStd(wlan80211ax20MHzTabName, WirelessStandard.WLan_AX, LimitBandwidth.TwentyMHz);
            for (var i = recordBreak; i < index; ++i)
                maskLimits80211ax20MHz.Add(MeasurementLimits[i]);
        }
        /// <summary>
        /// The ax 40 MHz labels reach ±244 and skip -2 to +2.
        /// </summary>
        private void Create80211ax40MHzLimits()
        {
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -244 to -169)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -244 to -169)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -168 to -3)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -168 to -3)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +3 to +168)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +3 to +168)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +169 to +244)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +169 to +244)", "dB"));
        }

        /// <summary>
        /// Binds the 40MHz-suffixed properties of the ax object.
        /// </summary>
        private void Initialize80211ax40MHzLimits(ref int index)
        {
            var recordBreak = index;
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.L2UpperLimit40MHz,
                x => wlan80211axSpectralFlatnessLimits.L2UpperLimit40MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.L2LowerLimit40MHz,
                x => wlan80211axSpectralFlatnessLimits.L2LowerLimit40MHz = x, 1, 100, -100, -6.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.L1UpperLimit40MHz,
                x => wlan80211axSpectralFlatnessLimits.L1UpperLimit40MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.L1LowerLimit40MHz,
                x => wlan80211axSpectralFlatnessLimits.L1LowerLimit40MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.U1UpperLimit40MHz,
                x => wlan80211axSpectralFlatnessLimits.U1UpperLimit40MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.U1LowerLimit40MHz,
                x => wlan80211axSpectralFlatnessLimits.U1LowerLimit40MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.U2UpperLimit40MHz,
                x => wlan80211axSpectralFlatnessLimits.U2UpperLimit40MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.U2LowerLimit40MHz,
                x => wlan80211axSpectralFlatnessLimits.U2LowerLimit40MHz = x, 1, 100, -100, -6.0);
            maskLimits80211ax40MHz = new ConfigLimitsStd(wlan80211ax40MHzTabName, WirelessStandard.WLan_AX, LimitBandwidth.FortyMHz);
            for (var i = recordBreak; i < index; ++i)
                maskLimits80211ax40MHz.Add(MeasurementLimits[i]);
        }
        /// <summary>
        /// The ax 80 MHz labels reach ±500 and skip -2 to +2.
        /// </summary>
        private void Create80211ax80MHzLimits()
        {
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -500 to -345)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -500 to -345)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -344 to -3)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -344 to -3)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +3 to +344)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +3 to +344)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +345 to +500)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +345 to +500)", "dB"));
        }

        /// <summary>
        /// Binds the 80MHz-suffixed properties of the ax object.
        /// </summary>
        private void Initialize80211ax80MHzLimits(ref int index)
        {
            var recordBreak = index;
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.L2UpperLimit80MHz,
                x => wlan80211axSpectralFlatnessLimits.L2UpperLimit80MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.L2LowerLimit80MHz,
                x => wlan80211axSpectralFlatnessLimits.L2LowerLimit80MHz = x, 1, 100, -100, -6.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.L1UpperLimit80MHz,
                x => wlan80211axSpectralFlatnessLimits.L1UpperLimit80MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.L1LowerLimit80MHz,
                x => wlan80211axSpectralFlatnessLimits.L1LowerLimit80MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.U1UpperLimit80MHz,
                x => wlan80211axSpectralFlatnessLimits.U1UpperLimit80MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.U1LowerLimit80MHz,
                x => wlan80211axSpectralFlatnessLimits.U1LowerLimit80MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.U2UpperLimit80MHz,
                x => wlan80211axSpectralFlatnessLimits.U2UpperLimit80MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.U2LowerLimit80MHz,
                x => wlan80211axSpectralFlatnessLimits.U2LowerLimit80MHz = x, 1, 100, -100, -6.0);
            maskLimits80211ax80MHz = new ConfigLimitsStd(wlan80211ax80MHzTabName, WirelessStandard.WLan_AX, LimitBandwidth.EightyMHz);
            for (var i = recordBreak; i < index; ++i)
                maskLimits80211ax80MHz.Add(MeasurementLimits[i]);
        }
        /// <summary>
        /// Sixteen entries reaching ±1012. The labels skip -514 to -510, -11 to +11, and +510 to
        /// +514.
        /// </summary>
        private void Create80211ax160MHzLimits()
        {
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -1012 to -697)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -1012 to -697)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -696 to -515)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -696 to -515)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -509 to -166)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -509 to -166)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -165 to -12)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -165 to -12)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +12 to +165)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +12 to +165)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +166 to +509)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +166 to +509)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +515 to +696)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +515 to +696)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +697 to +1012)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +697 to +1012)", "dB"));
        }

        private void Initialize80211ax160MHzLimits(ref int index)
        {
            var recordBreak = index;
            // The 160 MHz ax group is only created when the option value is at least 20040. If no
            // entries follow the 80 MHz group, this returns with the index unchanged and
            // maskLimits80211ax160MHz stays null.
            if (MeasurementLimits.Count == recordBreak)
            {
                return;
            }
            // Same L4-to-U4 order and the same lower-default pattern as the ac 160 MHz group.
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.L4UpperLimit160MHz,
                x => wlan80211axSpectralFlatnessLimits.L4UpperLimit160MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.L4LowerLimit160MHz,
                x => wlan80211axSpectralFlatnessLimits.L4LowerLimit160MHz = x, 1, 100, -100, -6.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.L3UpperLimit160MHz,
                x => wlan80211axSpectralFlatnessLimits.L3UpperLimit160MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.L3LowerLimit160MHz,
                x => wlan80211axSpectralFlatnessLimits.L3LowerLimit160MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.L2UpperLimit160MHz,
                x => wlan80211axSpectralFlatnessLimits.L2UpperLimit160MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.L2LowerLimit160MHz,
                x => wlan80211axSpectralFlatnessLimits.L2LowerLimit160MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.L1UpperLimit160MHz,
                x => wlan80211axSpectralFlatnessLimits.L1UpperLimit160MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.L1LowerLimit160MHz,
                x => wlan80211axSpectralFlatnessLimits.L1LowerLimit160MHz = x, 1, 100, -100, -6.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.U1UpperLimit160MHz,
                x => wlan80211axSpectralFlatnessLimits.U1UpperLimit160MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.U1LowerLimit160MHz,
                x => wlan80211axSpectralFlatnessLimits.U1LowerLimit160MHz = x, 1, 100, -100, -6.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.U2UpperLimit160MHz,
                x => wlan80211axSpectralFlatnessLimits.U2UpperLimit160MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.U2LowerLimit160MHz,
                x => wlan80211axSpectralFlatnessLimits.U2LowerLimit160MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.U3UpperLimit160MHz,
                x => wlan80211axSpectralFlatnessLimits.U3UpperLimit160MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.U3LowerLimit160MHz,
                x => wlan80211axSpectralFlatnessLimits.U3LowerLimit160MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.U4UpperLimit160MHz,
                x => wlan80211axSpectralFlatnessLimits.U4UpperLimit160MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211axSpectralFlatnessLimits.U4LowerLimit160MHz,
                x => wlan80211axSpectralFlatnessLimits.U4LowerLimit160MHz = x, 1, 100, -100, -6.0);
            // LimitBandwidth.OneSixtyMHz with WLan_AX as the standard.
            maskLimits80211ax160MHz = new ConfigLimitsStd(wlan80211ax160MHzTabName, WirelessStandard.WLan_AX, LimitBandwidth.OneSixtyMHz);
            for (var i = recordBreak; i < index; ++i)
                maskLimits80211ax160MHz.Add(MeasurementLimits[i]);
        }

        /// <summary>
        /// Same labels as ax 20 MHz.
        /// </summary>
        private void Create80211be20MHzLimits()
        {
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -122 to -85)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -122 to -85)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -84 to -2)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -84 to -2)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +2 to +84)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +2 to +84)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +85 to +122)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +85 to +122)", "dB"));
        }

        private void Initialize80211be20MHzLimits(ref int index)
        {
            // Returns without moving the index when the list holds no entries at this position, so
            // a short list does not throw while binding.
            if (MeasurementLimits.Count <= index)
            {
                return;
            }
            // From here the binding matches ax 20 MHz but targets the be object.
            var recordBreak = index;
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.UpperLimitL2,
                x => wlan80211beSpectralFlatnessLimits.UpperLimitL2 = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.LowerLimitL2,
                x => wlan80211beSpectralFlatnessLimits.LowerLimitL2 = x, 1, 100, -100, -6.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.UpperLimitL1,
                x => wlan80211beSpectralFlatnessLimits.UpperLimitL1 = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.LowerLimitL1,
                x => wlan80211beSpectralFlatnessLimits.LowerLimitL1 = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.UpperLimitU1,
                x => wlan80211beSpectralFlatnessLimits.UpperLimitU1 = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.LowerLimitU1,
                x => wlan80211beSpectralFlatnessLimits.LowerLimitU1 = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.UpperLimitU2,
                x => wlan80211beSpectralFlatnessLimits.UpperLimitU2 = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.LowerLimitU2,
                x => wlan80211beSpectralFlatnessLimits.LowerLimitU2 = x, 1, 100, -100, -6.0);
            maskLimits80211be20MHz = new ConfigLimitsStd(wlan80211be20MHzTabName, WirelessStandard.WLan_BE, LimitBandwidth.TwentyMHz);
            for (var i = recordBreak; i < index; ++i)
                maskLimits80211be20MHz.Add(MeasurementLimits[i]);
        }
        /// <summary>
        /// Same labels as ax 40 MHz.
        /// </summary>
        private void Create80211be40MHzLimits()
        {
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -244 to -169)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -244 to -169)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -168 to -3)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -168 to -3)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +3 to +168)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +3 to +168)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +169 to +244)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +169 to +244)", "dB"));
        }

        /// <summary>
        /// Same guard as the be 20 MHz binder.
        /// </summary>
        private void Initialize80211be40MHzLimits(ref int index)
        {
            if (MeasurementLimits.Count <= index)
            {
                return;
            }
            var recordBreak = index;
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.L2UpperLimit40MHz,
                x => wlan80211beSpectralFlatnessLimits.L2UpperLimit40MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.L2LowerLimit40MHz,
                x => wlan80211beSpectralFlatnessLimits.L2LowerLimit40MHz = x, 1, 100, -100, -6.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.L1UpperLimit40MHz,
                x => wlan80211beSpectralFlatnessLimits.L1UpperLimit40MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.L1LowerLimit40MHz,
                x => wlan80211beSpectralFlatnessLimits.L1LowerLimit40MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.U1UpperLimit40MHz,
                x => wlan80211beSpectralFlatnessLimits.U1UpperLimit40MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.U1LowerLimit40MHz,
                x => wlan80211beSpectralFlatnessLimits.U1LowerLimit40MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.U2UpperLimit40MHz,
                x => wlan80211beSpectralFlatnessLimits.U2UpperLimit40MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.U2LowerLimit40MHz,
                x => wlan80211beSpectralFlatnessLimits.U2LowerLimit40MHz = x, 1, 100, -100, -6.0);
            maskLimits80211be40MHz = new ConfigLimitsStd(wlan80211be40MHzTabName, WirelessStandard.WLan_BE, LimitBandwidth.FortyMHz);
            for (var i = recordBreak; i < index; ++i)
                maskLimits80211be40MHz.Add(MeasurementLimits[i]);
        }
        /// <summary>
        /// Same labels as ax 80 MHz.
        /// </summary>
        private void Create80211be80MHzLimits()
        {
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -500 to -345)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -500 to -345)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -344 to -3)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -344 to -3)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +3 to +344)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +3 to +344)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +345 to +500)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +345 to +500)", "dB"));
        }

        /// <summary>
        /// Same guard, then the 80MHz-suffixed properties of the be object.
        /// </summary>
        private void Initialize80211be80MHzLimits(ref int index)
        {
            if (MeasurementLimits.Count <= index)
            {
                return;
            }
            var recordBreak = index;
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.L2UpperLimit80MHz,
                x => wlan80211beSpectralFlatnessLimits.L2UpperLimit80MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.L2LowerLimit80MHz,
                x => wlan80211beSpectralFlatnessLimits.L2LowerLimit80MHz = x, 1, 100, -100, -6.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.L1UpperLimit80MHz,
                x => wlan80211beSpectralFlatnessLimits.L1UpperLimit80MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.L1LowerLimit80MHz,
                x => wlan80211beSpectralFlatnessLimits.L1LowerLimit80MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.U1UpperLimit80MHz,
                x => wlan80211beSpectralFlatnessLimits.U1UpperLimit80MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.U1LowerLimit80MHz,
                x => wlan80211beSpectralFlatnessLimits.U1LowerLimit80MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.U2UpperLimit80MHz,
                x => wlan80211beSpectralFlatnessLimits.U2UpperLimit80MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.U2LowerLimit80MHz,
                x => wlan80211beSpectralFlatnessLimits.U2LowerLimit80MHz = x, 1, 100, -100, -6.0);
            maskLimits80211be80MHz = new ConfigLimitsStd(wlan80211be80MHzTabName, WirelessStandard.WLan_BE, LimitBandwidth.EightyMHz);
            for (var i = recordBreak; i < index; ++i)
                maskLimits80211be80MHz.Add(MeasurementLimits[i]);
        }
        /// <summary>
        /// Six ranges give twelve entries, unlike the sixteen of ax 160 MHz, because the inner
        /// ranges here span -509 to -12 and +12 to +509.
        /// </summary>
        private void Create80211be160MHzLimits()
        {
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -1012 to -697)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -1012 to -697)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -696 to -515)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -696 to -515)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -509 to -12)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -509 to -12)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +12 to +509)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +12 to +509)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +515 to +696)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +515 to +696)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +697 to +1012)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +697 to +1012)", "dB"));
        }

        /// <summary>
        /// Returns without binding when the list ends before this position.
        /// </summary>
        private void Initialize80211be160MHzLimits(ref int index)
        {
            if (MeasurementLimits.Count <= index)
            {
                return;
            }
            var recordBreak = index;
            // Repeats the check just above. The method returns when no entries exist at this
            // position.
            if (MeasurementLimits.Count == recordBreak)
            {
                return;
            }
            // Properties run L3 to L1, then U1 to U3. Lower defaults are -6.0 at L3 and U3, and
            // -4.0 at the four inner ranges.
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.L3UpperLimit160MHz,
                x => wlan80211beSpectralFlatnessLimits.L3UpperLimit160MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.L3LowerLimit160MHz,
                x => wlan80211beSpectralFlatnessLimits.L3LowerLimit160MHz = x, 1, 100, -100, -6.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.L2UpperLimit160MHz,
                x => wlan80211beSpectralFlatnessLimits.L2UpperLimit160MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.L2LowerLimit160MHz,
                x => wlan80211beSpectralFlatnessLimits.L2LowerLimit160MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.L1UpperLimit160MHz,
                x => wlan80211beSpectralFlatnessLimits.L1UpperLimit160MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.L1LowerLimit160MHz,
                x => wlan80211beSpectralFlatnessLimits.L1LowerLimit160MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.U1UpperLimit160MHz,
                x => wlan80211beSpectralFlatnessLimits.U1UpperLimit160MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.U1LowerLimit160MHz,
                x => wlan80211beSpectralFlatnessLimits.U1LowerLimit160MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.U2UpperLimit160MHz,
                x => wlan80211beSpectralFlatnessLimits.U2UpperLimit160MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.U2LowerLimit160MHz,
                x => wlan80211beSpectralFlatnessLimits.U2LowerLimit160MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.U3UpperLimit160MHz,
                x => wlan80211beSpectralFlatnessLimits.U3UpperLimit160MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.U3LowerLimit160MHz,
                x => wlan80211beSpectralFlatnessLimits.U3LowerLimit160MHz = x, 1, 100, -100, -6.0);
            // LimitBandwidth.OneSixtyMHz with WLan_BE as the standard.
            maskLimits80211be160MHz = new ConfigLimitsStd(wlan80211be160MHzTabName, WirelessStandard.WLan_BE, LimitBandwidth.OneSixtyMHz);
            for (var i = recordBreak; i < index; ++i)
                maskLimits80211be160MHz.Add(MeasurementLimits[i]);
        }

        /// <summary>
        /// Ten ranges give twenty entries, reaching ±2036.
        /// </summary>
        private void Create80211be320MHzLimits()
        {
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -2036 to -1539)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -2036 to -1539)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -1533 to -1401)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -1533 to -1401)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -1400 to -1036)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -1400 to -1036)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -1012 to -515)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -1012 to -515)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier -509 to -12)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier -509 to -12)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +12 to +509)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +12 to +509)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +515 to +1012)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +515 to +1012)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +1036 to +1400)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +1036 to +1400)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +1401 to +1533)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +1401 to +1533)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Upper Limit (Subcarrier +1539 to +2036)", "dB"));
            AddLimit(new MeasurementLimit("Spectral Flatness Lower Limit (Subcarrier +1539 to +2036)", "dB"));
        }

        private void Initialize80211be320MHzLimits(ref int index)
        {
            // With no entries past the 160 MHz group, returns and leaves maskLimits80211be320MHz
            // null.
            if (MeasurementLimits.Count <= index)
            {
                return;
            }
            var recordBreak = index;
            if (MeasurementLimits.Count == recordBreak)
            {
                return;
            }
            // Properties run L5 to L1, then U1 to U5. Lower defaults are -6.0 at L5, L4, U4 and
            // U5, and -4.0 for the six middle ranges.
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.L5UpperLimit320MHz,
                x => wlan80211beSpectralFlatnessLimits.L5UpperLimit320MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.L5LowerLimit320MHz,
                x => wlan80211beSpectralFlatnessLimits.L5LowerLimit320MHz = x, 1, 100, -100, -6.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.L4UpperLimit320MHz,
                x => wlan80211beSpectralFlatnessLimits.L4UpperLimit320MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.L4LowerLimit320MHz,
                x => wlan80211beSpectralFlatnessLimits.L4LowerLimit320MHz = x, 1, 100, -100, -6.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.L3UpperLimit320MHz,
                x => wlan80211beSpectralFlatnessLimits.L3UpperLimit320MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.L3LowerLimit320MHz,
                x => wlan80211beSpectralFlatnessLimits.L3LowerLimit320MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.L2UpperLimit320MHz,
                x => wlan80211beSpectralFlatnessLimits.L2UpperLimit320MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.L2LowerLimit320MHz,
                x => wlan80211beSpectralFlatnessLimits.L2LowerLimit320MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.L1UpperLimit320MHz,
                x => wlan80211beSpectralFlatnessLimits.L1UpperLimit320MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.L1LowerLimit320MHz,
                x => wlan80211beSpectralFlatnessLimits.L1LowerLimit320MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.U1UpperLimit320MHz,
                x => wlan80211beSpectralFlatnessLimits.U1UpperLimit320MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.U1LowerLimit320MHz,
                x => wlan80211beSpectralFlatnessLimits.U1LowerLimit320MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.U2UpperLimit320MHz,
                x => wlan80211beSpectralFlatnessLimits.U2UpperLimit320MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.U2LowerLimit320MHz,
                x => wlan80211beSpectralFlatnessLimits.U2LowerLimit320MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.U3UpperLimit320MHz,
                x => wlan80211beSpectralFlatnessLimits.U3UpperLimit320MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.U3LowerLimit320MHz,
                x => wlan80211beSpectralFlatnessLimits.U3LowerLimit320MHz = x, 1, 100, -100, -4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.U4UpperLimit320MHz,
                x => wlan80211beSpectralFlatnessLimits.U4UpperLimit320MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.U4LowerLimit320MHz,
                x => wlan80211beSpectralFlatnessLimits.U4LowerLimit320MHz = x, 1, 100, -100, -6.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.U5UpperLimit320MHz,
                x => wlan80211beSpectralFlatnessLimits.U5UpperLimit320MHz = x, 1, 100, -100, 4.0);
            MeasurementLimits[index++].Initialize(1.0, () => wlan80211beSpectralFlatnessLimits.U5LowerLimit320MHz,
                x => wlan80211beSpectralFlatnessLimits.U5LowerLimit320MHz = x, 1, 100, -100, -6.0);
            // LimitBandwidth.ThreeTwentyMHz marks the only 320 MHz tab.
            maskLimits80211be320MHz = new ConfigLimitsStd(wlan80211be320MHzTabName, WirelessStandard.WLan_BE, LimitBandwidth.ThreeTwentyMHz);
            for (var i = recordBreak; i < index; ++i)
                maskLimits80211be320MHz.Add(MeasurementLimits[i]);
        }

        /// <summary>
        /// A mask is required only when the matching option is on and the segment's standard calls
        /// for it. The a, g and n masks share one option.
        /// </summary>
        private bool MaskRequired(WirelessStandard maskStandard)
        {
            // Each case checks the option flag first, then the segment's Standard. Any standard
            // not listed returns false.
            bool returnValue = false;
            switch (maskStandard)
            {
                case WirelessStandard.WLan_A:
                case WirelessStandard.WLan_G:
                    // a and g share the Wlan80211agbnTxMeasurementsOptionOn flag with n.
                    if (Segment.Mt8870xOptions.Wlan80211agbnTxMeasurementsOptionOn)
                    {
                        // An 802.11ag segment requires every standard whose option is on, so all
                        // of those groups are built for it.
                        if (Segment.Standard == maskStandard || Segment.Standard == WirelessStandard.WLan_Ofdm_Auto)
                        {
                            returnValue = true;
                        }
                    }
                    break;
                case WirelessStandard.WLan_P:
                    // p has its own option flag and accepts only p or Ofdm_Auto segments.
                    if (Segment.Mt8870xOptions.Wlan80211pTxMeasurementsOptionOn)
                    {
                        if (Segment.Standard == maskStandard ||
                            Segment.Standard == WirelessStandard.WLan_Ofdm_Auto)
                        {
                            returnValue = true;
                        }
                    }
                    break;
                case WirelessStandard.WLan_N:
                    // n also accepts the four MIMO standards listed in SegmentIsMimo, but not
                    // 80+80 standards.
                    if (Segment.Mt8870xOptions.Wlan80211agbnTxMeasurementsOptionOn)
                    {
                        // MIMO segments also carry the n groups. 80+80 segments additionally carry
                        // the ac groups, as shown in MaskRequired for ac.
                        if (Segment.Standard == maskStandard || Segment.Standard == WirelessStandard.WLan_Ofdm_Auto ||
                            SegmentIsMimo())
                        {
                            returnValue = true;
                        }
                    }
                    break;
                case WirelessStandard.WLan_AC:
                    // ac accepts its own standard, Ofdm_Auto, the MIMO list and the 80+80 list.
                    if (Segment.Mt8870xOptions.Wlan80211acTxMeasurementsOptionOn)
                    {
                        if (Segment.Standard == maskStandard || Segment.Standard == WirelessStandard.WLan_Ofdm_Auto ||
                            SegmentIsMimo() || SegmentIs80_80())
                        {
                            returnValue = true;
                        }
                    }
                    break;
                case WirelessStandard.WLan_AX:
                    // ax accepts only its own standard and Ofdm_Auto, so MIMO and 80+80 segments
                    // get no ax groups.
                    if (Segment.Mt8870xOptions.Wlan80211axTxMeasurementsOptionOn)
                    {
                        if (Segment.Standard == maskStandard ||
                            Segment.Standard == WirelessStandard.WLan_Ofdm_Auto)
                        {
                            returnValue = true;
                        }
                    }
                    break;
                case WirelessStandard.WLan_BE:
                    // The first be block accepts a be segment or Ofdm_Auto.
                    if (Segment.Mt8870xOptions.Wlan80211beTxMeasurementsOptionOn)
                    {
                        if (Segment.Standard == maskStandard ||
                            Segment.Standard == WirelessStandard.WLan_Ofdm_Auto)
                        {
                            returnValue = true;
                        }
                    }
                    // The second check also accepts 802.11axg segments. Either test alone turns
                    // the be mask on.
                    if (Segment.Mt8870xOptions.Wlan80211beTxMeasurementsOptionOn)
                    {
                        // The Standard == maskStandard test repeats the first block, so only
                        // Ofdm_Auto_320MHz is new here. Example: an Ofdm_Auto_320MHz segment with
                        // the be option on gets be groups but no a, g, n, ac, ax or p groups,
                        // because those cases do not accept it.
                        if (Segment.Standard == maskStandard ||
                            Segment.Standard == WirelessStandard.WLan_Ofdm_Auto_320MHz)
                        {
                            returnValue = true;
                        }
                    }
                    break;
            }
            return returnValue;
        }

        /// <summary>
        /// Used by MaskRequired for n and ac, and by GetCurrentTabName.
        /// </summary>
        private bool SegmentIsMimo()
        {
            // Only these ax MIMO variants count as MIMO for mask selection.
            return Segment.Standard == WirelessStandard.WLan_Composite_Mimo ||
                         Segment.Standard == WirelessStandard.WLan_Sequential_Mimo ||
                         Segment.Standard == WirelessStandard.WLan_True_Mimo_M ||
                         Segment.Standard == WirelessStandard.WLan_True_Mimo_S;
        }

        /// <summary>
        /// Used by MaskRequired for ac, by SpectralFlatnessMaskLimitsConfig to trim the ac tabs,
        /// and by GetCurrentTabName.
        /// </summary>
        private bool SegmentIs80_80()
        {
            // All standards that use an 80+80 MHz layout, including the MIMO Type1 and Type2
            // variants.
            return Segment.Standard == WirelessStandard.Wlan_Seq_80_80_Siso ||
                         Segment.Standard == WirelessStandard.Wlan_Concurrent_80_80_Siso_M ||
                         Segment.Standard == WirelessStandard.Wlan_Concurrent_80_80_Siso_S ||
                         Segment.Standard == WirelessStandard.Wlan_Seq_80_80_True_Mimo_M ||
                         Segment.Standard == WirelessStandard.Wlan_Seq_80_80_True_Mimo_S ||
                         Segment.Standard == WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_M ||
                         Segment.Standard == WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_S;
        }

        /// <summary>
        /// Chooses the initial tab from Segment.CurrentStandard, not Segment.Standard, plus the
        /// PPDU type on the matching config interface.
        /// </summary>
        private string GetCurrentTabName()
        {
            // Example: a WLan_Composite_Mimo segment whose CurrentStandard is WLan_AX returns the
            // n 20 MHz tab. With CurrentStandard WLan_N it falls through to the switch, since the
            // MIMO standards are not in the 80+80 list.
            var returnValue = string.Empty;
            // MIMO segments not currently on n or ac open the n 20 MHz tab.
            if (SegmentIsMimo() && Segment.CurrentStandard != WirelessStandard.WLan_N &&
                Segment.CurrentStandard != WirelessStandard.WLan_AC)
                return wlan80211n20MHzTabName;
            // Any 80+80 segment opens the ac 80 MHz tab before the standard is examined.
            if (SegmentIs80_80())
                return wlan80211ac80MHzTabName;
            // Example: an Ofdm_Auto segment whose CurrentStandard is WLan_AC and whose PPDU type
            // is 80 MHz opens the ac 80 MHz tab.
            switch (Segment.CurrentStandard)
            {
                case WirelessStandard.WLan_G:
                    returnValue = wlan80211gTabName;
                    break;
                case WirelessStandard.WLan_A:
                    returnValue = wlan80211aTabName;
                    break;
                // With the p option off, the tab name stays empty.
                case WirelessStandard.WLan_P:
                    if (Segment.Mt8870xOptions.Wlan80211pTxMeasurementsOptionOn)
                    {
                        returnValue = wlan80211pTabName;
                    }
                    break;
                case WirelessStandard.WLan_N:
                    // Reads nPpduType and nMcsIndex through the segment viewed as
                    // IWlan80211nConfig.
                    var segmentn = Segment as IWlan80211nConfig;
                    if (segmentn.nPpduType == Wlan80211nPpduType.Ppdu20MHz)
                    {
                        returnValue = wlan80211n20MHzTabName;
                    }
                    else if (segmentn.nPpduType == Wlan80211nPpduType.Ppdu40MHzDuplex && segmentn.nMcsIndex == Wlan80211nMcsIndex.Mcs32)
                    {
                        returnValue = wlan80211n40MHzDuplicateTabName;
                    }
                    else
                    {
                        // Example: a 40 MHz duplex PPDU with an MCS index other than 32 lands here
                        // and opens the ordinary n 40 MHz tab, as does any PPDU type other than 20
                        // MHz.
                        returnValue = wlan80211n40MHzTabName;
                    }
                    break;
                // An ac PPDU type outside the four listed leaves the tab name empty.
                case WirelessStandard.WLan_AC:
                    // Reads acPpduType through the segment viewed as IWlan80211acConfig.
                    var segmentac = Segment as IWlan80211acConfig;
                    if (segmentac.acPpduType == Wlan80211acPpduType.Ppdu20MHz)
                    {
                        returnValue = wlan80211ac20MHzTabName;
                    }
                    else if (segmentac.acPpduType == Wlan80211acPpduType.Ppdu40MHz)
                    {
                        returnValue = wlan80211ac40MHzTabName;
                    }
                    else if (segmentac.acPpduType == Wlan80211acPpduType.Ppdu80MHz)
                    {
                        returnValue = wlan80211ac80MHzTabName;
                    }
                    else if (segmentac.acPpduType == Wlan80211acPpduType.Ppdu160MHz)
                    {
                        returnValue = wlan80211ac160MHzTabName;
                    }
                    break;
                case WirelessStandard.WLan_AX:
                    // An ax PPDU type other than 20, 40, 80 or 160 MHz leaves the name empty.
                    var segmentax = Segment as IWlan80211axConfig;
                    if (segmentax.axPpduType == Wlan80211axPpduType.Ppdu20MHz)
                    {
                        returnValue = wlan80211ax20MHzTabName;
                    }
                    else if (segmentax.axPpduType == Wlan80211axPpduType.Ppdu40MHz)
                    {
                        returnValue = wlan80211ax40MHzTabName;
                    }
                    else if (segmentax.axPpduType == Wlan80211axPpduType.Ppdu80MHz)
                    {
                        returnValue = wlan80211ax80MHzTabName;
                    }
                    else if (segmentax.axPpduType == Wlan80211axPpduType.Ppdu160MHz)
                    {
                        returnValue = wlan80211ax160MHzTabName;
                    }
                    break;
                case WirelessStandard.WLan_BE:
                    // be adds a 320 MHz case to the four bandwidths of ax. Any other PPDU type
                    // leaves the name empty.
                    var segmentbe = Segment as IWlan80211beConfig;
                    if (segmentbe.bePpduType == Wlan80211bePpduType.Ppdu20MHz)
                    {
                        returnValue = wlan80211be20MHzTabName;

                    }
                    else if (segmentbe.bePpduType == Wlan80211bePpduType.Ppdu40MHz)
                    {
                        returnValue = wlan80211be40MHzTabName;

                    }
                    else if (segmentbe.bePpduType == Wlan80211bePpduType.Ppdu80MHz)
                    {
                        returnValue = wlan80211be80MHzTabName;
                    }
                    else if (segmentbe.bePpduType == Wlan80211bePpduType.Ppdu160MHz)
                    {
                        returnValue = wlan80211be160MHzTabName;
                    }
                    else if (segmentbe.bePpduType == Wlan80211bePpduType.Ppdu320MHz)
                    {
                        returnValue = wlan80211be320MHzTabName;
                    }
                    break;
            }
            // An empty result reaches SpectralFlatnessMaskLimitsConfig as InitialTabName
            // unchanged.
            return returnValue;
        }

        /// <summary>
        /// Indexes for SpectralFlatnessLimits.
        /// </summary>
        public enum MaskPoint
        {
            /// <summary>
            /// L4
            /// </summary>
            L4,

            /// <summary>
            /// L3
            /// </summary>
            L3,

            /// <summary>
            /// L2
            /// </summary>
            L2,

            /// <summary>
            /// L1
            /// </summary>
            L1,

            /// <summary>
            /// U1
            /// </summary>
            U1,

            /// <summary>
            /// U2
            /// </summary>
            U2,

            /// <summary>
            /// U3
            /// </summary>
            U3,

            /// <summary>
            /// U4
            /// </summary>
            U4
        }
    }
}
