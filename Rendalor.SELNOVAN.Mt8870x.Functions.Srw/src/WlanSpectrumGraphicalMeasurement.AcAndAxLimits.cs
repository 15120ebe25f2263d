/*
 * Sets up spectral-mask upper limits in dBr for 802.11ac and 802.11ax bandwidths and groups them
 * into per-standard, per-bandwidth limit sets. Each Create method hands six labelled
 * MeasurementLimit objects to AddLimit, ordered from the farthest lower offset to the farthest
 * upper offset. Each Initialize method walks a running index through MeasurementLimits and binds
 * six consecutive entries to the L3, L2, L1, U1, U2 and U3 mask properties through getter and
 * setter delegates. It then collects the same six entries into a ConfigLimitsStd stored in a
 * maskLimits field. The index is shared through ref, so the Initialize calls must run in the same
 * order and on the same blocks as the limits they bind.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.Mt8870x.Driver;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// Supporting class for WLAN Spectrum Graphical Measurements
    /// </summary>
    public partial class WlanSpectrumGraphicalMeasurement : SegmentMeasurement
    {
        #region 802.11ac
        /// <summary>
        /// Binds the six entries starting at index to the 80 MHz mask properties and then groups
        /// them. Each delegate casts wlan80211acLimits to WlanOfdm80MHzSpectralMaskLimits when it
        /// runs, not here. A value of another type only fails with InvalidCastException once a
        /// limit is read or written.
        /// </summary>
        private void Initialize80211ac80MHzLimits(ref int index)
        {
            // Saved so the grouping pass below can revisit the same six entries. For example,
            // entry with index 12 initializes 12 to 17, rewinds to 12, adds 12 to 17, and leaves
            // index at 18.
            int tempIndex = index;

            // The delegates capture this and read the wlan80211acLimits field on every call.
            // Assigning a new object to that field later redirects all six limits without calling
            // this method again. The last argument runs -40, -28, -20, -20, -28, -40, mirrored
            // around the carrier.
            MeasurementLimits[index++].Initialize(1, () => ((WlanOfdm80MHzSpectralMaskLimits)wlan80211acLimits).UpperLimit80MHzMaskL3, (x) => ((WlanOfdm80MHzSpectralMaskLimits)wlan80211acLimits).UpperLimit80MHzMaskL3 = x, 1, 0, -100, -40);
            MeasurementLimits[index++].Initialize(1, () => ((WlanOfdm80MHzSpectralMaskLimits)wlan80211acLimits).UpperLimit80MHzMaskL2, (x) => ((WlanOfdm80MHzSpectralMaskLimits)wlan80211acLimits).UpperLimit80MHzMaskL2 = x, 1, 0, -100, -28);
            MeasurementLimits[index++].Initialize(1, () => ((WlanOfdm80MHzSpectralMaskLimits)wlan80211acLimits).UpperLimit80MHzMaskL1, (x) => ((WlanOfdm80MHzSpectralMaskLimits)wlan80211acLimits).UpperLimit80MHzMaskL1 = x, 1, 0, -100, -20);
            MeasurementLimits[index++].Initialize(1, () => ((WlanOfdm80MHzSpectralMaskLimits)wlan80211acLimits).UpperLimit80MHzMaskU1, (x) => ((WlanOfdm80MHzSpectralMaskLimits)wlan80211acLimits).UpperLimit80MHzMaskU1 = x, 1, 0, -100, -20);
            MeasurementLimits[index++].Initialize(1, () => ((WlanOfdm80MHzSpectralMaskLimits)wlan80211acLimits).UpperLimit80MHzMaskU2, (x) => ((WlanOfdm80MHzSpectralMaskLimits)wlan80211acLimits).UpperLimit80MHzMaskU2 = x, 1, 0, -100, -28);
            MeasurementLimits[index++].Initialize(1, () => ((WlanOfdm80MHzSpectralMaskLimits)wlan80211acLimits).UpperLimit80MHzMaskU3, (x) => ((WlanOfdm80MHzSpectralMaskLimits)wlan80211acLimits).UpperLimit80MHzMaskU3 = x, 1, 0, -100, -40);

            // Rewinding is what keeps the caller's index moving past this block only once. Without
            // it, the Add calls would pick up the next six, unrelated entries and push index
            // twelve places.
            index = tempIndex;
            // Replaces any earlier set in this field. Initializing twice would leave the old
            // ConfigLimitsStd unreferenced here, while the shared MeasurementLimit objects are
            // re-bound in place.
            maskLimits80211ac80MHz = new ConfigLimitsStd(wlan80211ac80MHzTabName, WirelessStandard.WLan_AC, LimitBandwidth.EightyMHz);
            maskLimits80211ac80MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ac80MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ac80MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ac80MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ac80MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ac80MHz.Add(MeasurementLimits[index++]);
        }

        /// <summary>
        /// Appends outermost-lower first and outermost-upper last. That is the same order in which
        /// Initialize80211ac160MHzLimits binds L3, L2, L1, U1, U2, U3 to consecutive entries, so
        /// -240 MHz pairs with L3 and +240 MHz with U3. Reordering these calls would silently
        /// attach labels to the wrong mask property.
        /// </summary>
        private void Create80211ac160MHzLimits()
        {
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-240 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-160 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-81 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+81 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+160 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+240 MHz)", "dBr"));
        }

        /// <summary>
        /// Same scheme as the 80 MHz method, but it casts the same wlan80211acLimits field to
        /// WlanOfdm160MHzSpectralMaskLimits. Only the set whose type matches the object held at
        /// call time can read or write without a cast failure.
        /// </summary>
        private void Initialize80211ac160MHzLimits(ref int index)
        {
            int tempIndex = index;

            MeasurementLimits[index++].Initialize(1, () => ((WlanOfdm160MHzSpectralMaskLimits)wlan80211acLimits).UpperLimit160MHzMaskL3, (x) => ((WlanOfdm160MHzSpectralMaskLimits)wlan80211acLimits).UpperLimit160MHzMaskL3 = x, 1, 0, -100, -40);
            MeasurementLimits[index++].Initialize(1, () => ((WlanOfdm160MHzSpectralMaskLimits)wlan80211acLimits).UpperLimit160MHzMaskL2, (x) => ((WlanOfdm160MHzSpectralMaskLimits)wlan80211acLimits).UpperLimit160MHzMaskL2 = x, 1, 0, -100, -28);
            MeasurementLimits[index++].Initialize(1, () => ((WlanOfdm160MHzSpectralMaskLimits)wlan80211acLimits).UpperLimit160MHzMaskL1, (x) => ((WlanOfdm160MHzSpectralMaskLimits)wlan80211acLimits).UpperLimit160MHzMaskL1 = x, 1, 0, -100, -20);
            MeasurementLimits[index++].Initialize(1, () => ((WlanOfdm160MHzSpectralMaskLimits)wlan80211acLimits).UpperLimit160MHzMaskU1, (x) => ((WlanOfdm160MHzSpectralMaskLimits)wlan80211acLimits).UpperLimit160MHzMaskU1 = x, 1, 0, -100, -20);
            MeasurementLimits[index++].Initialize(1, () => ((WlanOfdm160MHzSpectralMaskLimits)wlan80211acLimits).UpperLimit160MHzMaskU2, (x) => ((WlanOfdm160MHzSpectralMaskLimits)wlan80211acLimits).UpperLimit160MHzMaskU2 = x, 1, 0, -100, -28);
            MeasurementLimits[index++].Initialize(1, () => ((WlanOfdm160MHzSpectralMaskLimits)wlan80211acLimits).UpperLimit160MHzMaskU3, (x) => ((WlanOfdm160MHzSpectralMaskLimits)wlan80211acLimits).UpperLimit160MHzMaskU3 = x, 1, 0, -100, -40);

            // Back to the first of the six 160 MHz entries, so the set holds exactly the limits
            // bound above. On return, index is six past its entry value.
            index = tempIndex;
            maskLimits80211ac160MHz = new ConfigLimitsStd(wlan80211ac160MHzTabName, WirelessStandard.WLan_AC, LimitBandwidth.OneSixtyMHz);
            maskLimits80211ac160MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ac160MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ac160MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ac160MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ac160MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ac160MHz.Add(MeasurementLimits[index++]);
        }
        #endregion

        #region 802.11ax
        /// <summary>
        /// The 20 MHz offsets are ±10.5, ±20 and ±30 MHz, listed lower-to-upper to match the L3 to
        /// U3 binding order in Initialize80211ax20MHzLimits.
        /// </summary>
        private void Create80211ax20MHzLimits()
        {
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-30 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-20 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-10.5 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+10.5 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+20 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+30 MHz)", "dBr"));
        }

        /// <summary>
        /// Binds six consecutive entries to WlanOfdm20MHzSpectralMaskLimits properties of
        /// wlan80211axLimits, then groups them under WirelessStandard.WLan_AX and
        /// LimitBandwidth.TwentyMHz. The index passed in must point at the first limit added by
        /// Create80211ax20MHzLimits.
        /// </summary>
        private void Initialize80211ax20MHzLimits(ref int index)
        {
            int tempIndex = index;

            // The cast sits inside each lambda and is re-evaluated on every get or set. A change
            // of the wlan80211axLimits object between calls takes effect immediately.
            MeasurementLimits[index++].Initialize(1, () => ((WlanOfdm20MHzSpectralMaskLimits)wlan80211axLimits).UpperLimit20MHzMaskL3, (x) => ((WlanOfdm20MHzSpectralMaskLimits)wlan80211axLimits).UpperLimit20MHzMaskL3 = x, 1, 0, -100, -40);
            MeasurementLimits[index++].Initialize(1, () => ((WlanOfdm20MHzSpectralMaskLimits)wlan80211axLimits).UpperLimit20MHzMaskL2, (x) => ((WlanOfdm20MHzSpectralMaskLimits)wlan80211axLimits).UpperLimit20MHzMaskL2 = x, 1, 0, -100, -28);
            MeasurementLimits[index++].Initialize(1, () => ((WlanOfdm20MHzSpectralMaskLimits)wlan80211axLimits).UpperLimit20MHzMaskL1, (x) => ((WlanOfdm20MHzSpectralMaskLimits)wlan80211axLimits).UpperLimit20MHzMaskL1 = x, 1, 0, -100, -20);
            MeasurementLimits[index++].Initialize(1, () => ((WlanOfdm20MHzSpectralMaskLimits)wlan80211axLimits).UpperLimit20MHzMaskU1, (x) => ((WlanOfdm20MHzSpectralMaskLimits)wlan80211axLimits).UpperLimit20MHzMaskU1 = x, 1, 0, -100, -20);
            MeasurementLimits[index++].Initialize(1, () => ((WlanOfdm20MHzSpectralMaskLimits)wlan80211axLimits).UpperLimit20MHzMaskU2, (x) => ((WlanOfdm20MHzSpectralMaskLimits)wlan80211axLimits).UpperLimit20MHzMaskU2 = x, 1, 0, -100, -28);
            MeasurementLimits[index++].Initialize(1, () => ((WlanOfdm20MHzSpectralMaskLimits)wlan80211axLimits).UpperLimit20MHzMaskU3, (x) => ((WlanOfdm20MHzSpectralMaskLimits)wlan80211axLimits).UpperLimit20MHzMaskU3 = x, 1, 0, -100, -40);

            // Rewinding lets the Add calls reuse the exact entries just initialized, and ends with
            // index advanced by six in total.
            index = tempIndex;
            maskLimits80211ax20MHz = new ConfigLimitsStd(wlan80211ax20MHzTabName, WirelessStandard.WLan_AX, LimitBandwidth.TwentyMHz);
            maskLimits80211ax20MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ax20MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ax20MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ax20MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ax20MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ax20MHz.Add(MeasurementLimits[index++]);
        }

        /// <summary>
        /// The offsets are ±20.5, ±40 and ±60 MHz, with lower offsets first so that position pairs
        /// each label with L3, L2, L1, U1, U2, U3 in Initialize80211ax40MHzLimits.
        /// </summary>
        private void Create80211ax40MHzLimits()
        {
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-60 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-40 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-20.5 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+20.5 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+40 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+60 MHz)", "dBr"));
        }

        /// <summary>
        /// Same two-pass pattern as the other Initialize methods, casting wlan80211axLimits to
        /// WlanOfdm40MHzSpectralMaskLimits. The 20 MHz and 40 MHz sets share that one field, so
        /// only the set matching its current type can be used.
        /// </summary>
        private void Initialize80211ax40MHzLimits(ref int index)
        {
            int tempIndex = index;

            // The numeric arguments match the 20 MHz ax block, so both bandwidths start from the
            // same per-row values.
            MeasurementLimits[index++].Initialize(1, () => ((WlanOfdm40MHzSpectralMaskLimits)wlan80211axLimits).UpperLimit40MHzMaskL3, (x) => ((WlanOfdm40MHzSpectralMaskLimits)wlan80211axLimits).UpperLimit40MHzMaskL3 = x, 1, 0, -100, -40);
            MeasurementLimits[index++].Initialize(1, () => ((WlanOfdm40MHzSpectralMaskLimits)wlan80211axLimits).UpperLimit40MHzMaskL2, (x) => ((WlanOfdm40MHzSpectralMaskLimits)wlan80211axLimits).UpperLimit40MHzMaskL2 = x, 1, 0, -100, -28);
            MeasurementLimits[index++].Initialize(1, () => ((WlanOfdm40MHzSpectralMaskLimits)wlan80211axLimits).UpperLimit40MHzMaskL1, (x) => ((WlanOfdm40MHzSpectralMaskLimits)wlan80211axLimits).UpperLimit40MHzMaskL1 = x, 1, 0, -100, -20);
            MeasurementLimits[index++].Initialize(1, () => ((WlanOfdm40MHzSpectralMaskLimits)wlan80211axLimits).UpperLimit40MHzMaskU1, (x) => ((WlanOfdm40MHzSpectralMaskLimits)wlan80211axLimits).UpperLimit40MHzMaskU1 = x, 1, 0, -100, -20);
            MeasurementLimits[index++].Initialize(1, () => ((WlanOfdm40MHzSpectralMaskLimits)wlan80211axLimits).UpperLimit40MHzMaskU2, (x) => ((WlanOfdm40MHzSpectralMaskLimits)wlan80211axLimits).UpperLimit40MHzMaskU2 = x, 1, 0, -100, -28);
            MeasurementLimits[index++].Initialize(1, () => ((WlanOfdm40MHzSpectralMaskLimits)wlan80211axLimits).UpperLimit40MHzMaskU3, (x) => ((WlanOfdm40MHzSpectralMaskLimits)wlan80211axLimits).UpperLimit40MHzMaskU3 = x, 1, 0, -100, -40);

            // Reset to the first 40 MHz entry before grouping. Skipping this would add the six
            // entries that follow the block instead.
            index = tempIndex;
            maskLimits80211ax40MHz = new ConfigLimitsStd(wlan80211ax40MHzTabName, WirelessStandard.WLan_AX, LimitBandwidth.FortyMHz);
            maskLimits80211ax40MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ax40MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ax40MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ax40MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ax40MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ax40MHz.Add(MeasurementLimits[index++]);
        }

        /// <summary>
        /// Adds six more labelled limits after the 40 MHz block in the same lower-to-upper order.
        /// The offsets are ±40.5, ±80 and ±120 MHz.
        /// </summary>
        private void Create80211ax80MHzLimits()
        {
            // The unit string "dBr" is shared by every limit in this file.
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-120 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-80 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-40.5 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+40.5 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+80 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+120 MHz)", "dBr"));
        }
        #endregion
    }
}
