/*
 * Builds spectral-profile upper-limit sets for several WLAN bandwidths. The Create methods append
 * six labelled MeasurementLimit objects in dBr. The Initialize methods then bind six consecutive
 * entries, starting at a shared running index, to properties of wlan80211beLimits or
 * wlan80211pLimits through getter and setter lambdas. Each Initialize method then rewinds to its
 * starting slot and adds the same six limits to a mask-limit group tagged with a tab name and
 * bandwidth. The index is passed by ref so consecutive Initialize calls walk MeasurementLimits in
 * the order it was filled. Pairing is purely positional: labels run from the lowest offset to the
 * highest, and bindings run L3, L2, L1, U1, U2, U3.
 */
using System;
using System.Linq;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public partial class WlanSpectrumGraphicalMeasurement : SegmentMeasurement
    {
        #region Methods

        /// <summary>
        /// Binds the six limits starting at index to the 80 MHz mask properties of
        /// wlan80211beLimits and groups them into maskLimits80211be80MHz. On a normal run index
        /// ends six past its entry value. For example, entry index 10 binds slots 10 to 15, rewinds
        /// to 10, adds 10 to 15 to the group, and returns 16 for the next Initialize call.
        /// </summary>
        private void Initialize80211be80MHzLimits(ref int index)
        {
            // When index is at or past the end of MeasurementLimits, nothing is bound. Both index
            // and maskLimits80211be80MHz are left as they were, so a following Initialize call
            // starts from the same slot.
            if (MeasurementLimits.Count <= index)
            {
                return;
            }

            // Remembers the first slot so the grouping pass below can revisit exactly the entries
            // this pass binds.
            int currentIndex = index;

            // Each Initialize call links one list entry to one property through a getter and a
            // setter lambda, so edits to the limit read and write that property. Across the six
            // calls the final argument is symmetric: -40 for L3 and U3, -28 for L2 and U2, and -20
            // for L1 and U1.
            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211beLimits.UpperLimit80MHzMaskL3,
                (x) => wlan80211beLimits.UpperLimit80MHzMaskL3 = x,
                1, 0, -100, -40
                );

            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211beLimits.UpperLimit80MHzMaskL2,
                (x) => wlan80211beLimits.UpperLimit80MHzMaskL2 = x,
                1, 0, -100, -28
                );

            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211beLimits.UpperLimit80MHzMaskL1,
                (x) => wlan80211beLimits.UpperLimit80MHzMaskL1 = x,
                1, 0, -100, -20
                );

            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211beLimits.UpperLimit80MHzMaskU1,
                (x) => wlan80211beLimits.UpperLimit80MHzMaskU1 = x,
                1, 0, -100, -20
                );

            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211beLimits.UpperLimit80MHzMaskU2,
                (x) => wlan80211beLimits.UpperLimit80MHzMaskU2 = x,
                1, 0, -100, -28
                );

            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211beLimits.UpperLimit80MHzMaskU3,
                (x) => wlan80211beLimits.UpperLimit80MHzMaskU3 = x,
                1, 0, -100, -40
                );

            // The binding pass has already moved index six slots ahead. Rewinding here is what
            // makes the grouping pass add those same six entries rather than the next six.
            index = currentIndex;

            // A new group object replaces any earlier one, so repeated calls do not stack limits
            // into an old group. This group is tagged with the BE standard and the eighty-MHz
            // bandwidth.
            maskLimits80211be80MHz = new ConfigLimitsStd(wlan80211be80MHzTabName, WirelessStandard.WLan_BE, LimitBandwidth.EightyMHz);
            maskLimits80211be80MHz.Add(MeasurementLimits[index++]);
            maskLimits80211be80MHz.Add(MeasurementLimits[index++]);
            maskLimits80211be80MHz.Add(MeasurementLimits[index++]);
            maskLimits80211be80MHz.Add(MeasurementLimits[index++]);
            maskLimits80211be80MHz.Add(MeasurementLimits[index++]);
            // After the last Add, index again sits six past its entry value, which matches where
            // the binding pass left it.
            maskLimits80211be80MHz.Add(MeasurementLimits[index++]);
        }

        /// <summary>
        /// Appends the six 160 MHz labels from the lowest offset (-240 MHz) to the highest (+240
        /// MHz). Initialize80211be160MHzLimits depends on this order: it binds the first entry to
        /// L3 and the last to U3.
        /// </summary>
        private void Create80211be160MHzLimits()
        {
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-240 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-160 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-80.5 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+80.5 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+160 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+240 MHz)", "dBr"));
        }

        /// <summary>
        /// Uses the same bind, rewind and group sequence as the 80 MHz method, but reads and writes
        /// the 160 MHz mask properties of wlan80211beLimits and fills maskLimits80211be160MHz.
        /// </summary>
        private void Initialize80211be160MHzLimits(ref int index)
        {
            // Returns before touching index or maskLimits80211be160MHz when no entry exists at
            // index.
            if (MeasurementLimits.Count <= index)
            {
                return;
            }

            int currentIndex = index;

            if (MeasurementLimits.Count == currentIndex)
            {
                return;
            }

            // Positional pairing means this first entry is the one labelled "-240 MHz" when
            // Create80211be160MHzLimits filled these slots. The +240 MHz entry ends up bound to
            // U3.
            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211beLimits.UpperLimit160MHzMaskL3,
                (x) => wlan80211beLimits.UpperLimit160MHzMaskL3 = x,
                1, 0, -100, -40
                );

            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211beLimits.UpperLimit160MHzMaskL2,
                (x) => wlan80211beLimits.UpperLimit160MHzMaskL2 = x,
                1, 0, -100, -28
                );

            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211beLimits.UpperLimit160MHzMaskL1,
                (x) => wlan80211beLimits.UpperLimit160MHzMaskL1 = x,
                1, 0, -100, -20
                );

            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211beLimits.UpperLimit160MHzMaskU1,
                (x) => wlan80211beLimits.UpperLimit160MHzMaskU1 = x,
                1, 0, -100, -20
                );

            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211beLimits.UpperLimit160MHzMaskU2,
                (x) => wlan80211beLimits.UpperLimit160MHzMaskU2 = x,
                1, 0, -100, -28
                );

            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211beLimits.UpperLimit160MHzMaskU3,
                (x) => wlan80211beLimits.UpperLimit160MHzMaskU3 = x,
                1, 0, -100, -40
                );

            // This rewind lets the six Add calls below reach the entries that were just bound.
            index = currentIndex;

            // Tagged with the BE standard and the one-sixty-MHz bandwidth so the group is told
            // apart from the 80 MHz one built above.
            maskLimits80211be160MHz = new ConfigLimitsStd(wlan80211be160MHzTabName, WirelessStandard.WLan_BE, LimitBandwidth.OneSixtyMHz);
            maskLimits80211be160MHz.Add(MeasurementLimits[index++]);
            maskLimits80211be160MHz.Add(MeasurementLimits[index++]);
            maskLimits80211be160MHz.Add(MeasurementLimits[index++]);
            maskLimits80211be160MHz.Add(MeasurementLimits[index++]);
            maskLimits80211be160MHz.Add(MeasurementLimits[index++]);
            maskLimits80211be160MHz.Add(MeasurementLimits[index++]);
        }

        /// <summary>
        /// Appends the 5 MHz labels in ascending offset order, from -7.5 MHz to +7.5 MHz, matching
        /// the L3-to-U3 binding order used by Initialize80211p5MHzLimits.
        /// </summary>
        private void Create80211p5MHzLimits()
        {
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-7.5 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-5 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-2.75 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+2.75 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+5 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+7.5 MHz)", "dBr"));
        }

        /// <summary>
        /// Binds six entries to the 5 MHz mask properties of wlan80211pLimits. Unlike the 802.11be
        /// methods there is no count check, so at least six entries must already exist from index
        /// onward.
        /// </summary>
        private void Initialize80211p5MHzLimits(ref int index)
        {
            int currentIndex = index;
            // With the earlier label order, this binds the "-7.5 MHz" limit to L3. The final
            // arguments repeat the -40, -28, -20 pattern, mirrored between the lower and upper
            // sides.
            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211pLimits.UpperLimit5MHzMaskL3,
                (x) => wlan80211pLimits.UpperLimit5MHzMaskL3 = x,
                1, 0, -100, -40
                );

            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211pLimits.UpperLimit5MHzMaskL2,
                (x) => wlan80211pLimits.UpperLimit5MHzMaskL2 = x,
                1, 0, -100, -28
                );

            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211pLimits.UpperLimit5MHzMaskL1,
                (x) => wlan80211pLimits.UpperLimit5MHzMaskL1 = x,
                1, 0, -100, -20
                );

            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211pLimits.UpperLimit5MHzMaskU1,
                (x) => wlan80211pLimits.UpperLimit5MHzMaskU1 = x,
                1, 0, -100, -20
                );

            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211pLimits.UpperLimit5MHzMaskU2,
                (x) => wlan80211pLimits.UpperLimit5MHzMaskU2 = x,
                1, 0, -100, -28
                );

            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211pLimits.UpperLimit5MHzMaskU3,
                (x) => wlan80211pLimits.UpperLimit5MHzMaskU3 = x,
                1, 0, -100, -40
                );

            // Goes back to the first bound slot so the group receives the same six entries; index
            // finishes six past its entry value.
            index = currentIndex;

            // The 802.11p groups use a power-class constructor instead of a standard tag. This
            // group, like the 10 and 20 MHz groups below, is fixed to power class A.
            maskLimits80211p5MHz = new ConfigLimitsStd80211pPowerClass(wlan80211p5MHzTabName, LimitBandwidth.FiveMHz, Wlan80211pPowerClass.A);
            maskLimits80211p5MHz.Add(MeasurementLimits[index++]);
            maskLimits80211p5MHz.Add(MeasurementLimits[index++]);
            maskLimits80211p5MHz.Add(MeasurementLimits[index++]);
            maskLimits80211p5MHz.Add(MeasurementLimits[index++]);
            maskLimits80211p5MHz.Add(MeasurementLimits[index++]);
            maskLimits80211p5MHz.Add(MeasurementLimits[index++]);
        }

        /// <summary>
        /// Appends the 10 MHz labels in ascending offset order, from -15 MHz to +15 MHz, ready for
        /// positional binding by Initialize80211p10MHzLimits.
        /// </summary>
        private void Create80211p10MHzLimits()
        {
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-15 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-10 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-5.5 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+5.5 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+10 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+15 MHz)", "dBr"));
        }

        /// <summary>
        /// Same pattern as the 5 MHz method, bound to the 10 MHz mask properties of
        /// wlan80211pLimits. It has no bounds check, so six entries must exist from index.
        /// </summary>
        private void Initialize80211p10MHzLimits(ref int index)
        {
            int currentIndex = index;
            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211pLimits.UpperLimit10MHzMaskL3,
                (x) => wlan80211pLimits.UpperLimit10MHzMaskL3 = x,
                1, 0, -100, -40
                );

            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211pLimits.UpperLimit10MHzMaskL2,
                (x) => wlan80211pLimits.UpperLimit10MHzMaskL2 = x,
                1, 0, -100, -28
                );

            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211pLimits.UpperLimit10MHzMaskL1,
                (x) => wlan80211pLimits.UpperLimit10MHzMaskL1 = x,
                1, 0, -100, -20
                );

            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211pLimits.UpperLimit10MHzMaskU1,
                (x) => wlan80211pLimits.UpperLimit10MHzMaskU1 = x,
                1, 0, -100, -20
                );

            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211pLimits.UpperLimit10MHzMaskU2,
                (x) => wlan80211pLimits.UpperLimit10MHzMaskU2 = x,
                1, 0, -100, -28
                );

            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211pLimits.UpperLimit10MHzMaskU3,
                (x) => wlan80211pLimits.UpperLimit10MHzMaskU3 = x,
                1, 0, -100, -40
                );

            // Rewinds so the grouping pass below covers exactly the six entries bound above.
            index = currentIndex;

            // Builds a new ten-MHz, power class A group each time the method runs, replacing the
            // previous maskLimits80211p10MHz.
            maskLimits80211p10MHz = new ConfigLimitsStd80211pPowerClass(wlan80211p10MHzTabName, LimitBandwidth.TenMHz, Wlan80211pPowerClass.A);
            maskLimits80211p10MHz.Add(MeasurementLimits[index++]);
            maskLimits80211p10MHz.Add(MeasurementLimits[index++]);
            maskLimits80211p10MHz.Add(MeasurementLimits[index++]);
            maskLimits80211p10MHz.Add(MeasurementLimits[index++]);
            maskLimits80211p10MHz.Add(MeasurementLimits[index++]);
            maskLimits80211p10MHz.Add(MeasurementLimits[index++]);
        }

        /// <summary>
        /// Appends the 20 MHz labels in ascending offset order, from -30 MHz to +30 MHz. The inner
        /// pair sits at ±11 MHz.
        /// </summary>
        private void Create80211p20MHzLimits()
        {
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-30 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-20 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-11 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+11 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+20 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+30 MHz)", "dBr"));
        }

        /// <summary>
        /// Binds six entries to the 20 MHz mask properties of wlan80211pLimits and groups them into
        /// maskLimits80211p20MHz. Index ends six past its entry value, and six entries must exist
        /// from index.
        /// </summary>
        private void Initialize80211p20MHzLimits(ref int index)
        {
            int currentIndex = index;
            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211pLimits.UpperLimit20MHzMaskL3,
                (x) => wlan80211pLimits.UpperLimit20MHzMaskL3 = x,
                1, 0, -100, -40
                );

            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211pLimits.UpperLimit20MHzMaskL2,
                (x) => wlan80211pLimits.UpperLimit20MHzMaskL2 = x,
                1, 0, -100, -28
                );

            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211pLimits.UpperLimit20MHzMaskL1,
                (x) => wlan80211pLimits.UpperLimit20MHzMaskL1 = x,
                1, 0, -100, -20
                );

            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211pLimits.UpperLimit20MHzMaskU1,
                (x) => wlan80211pLimits.UpperLimit20MHzMaskU1 = x,
                1, 0, -100, -20
                );

            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211pLimits.UpperLimit20MHzMaskU2,
                (x) => wlan80211pLimits.UpperLimit20MHzMaskU2 = x,
                1, 0, -100, -28
                );

            MeasurementLimits[index++].Initialize(
                1,
                () => wlan80211pLimits.UpperLimit20MHzMaskU3,
                (x) => wlan80211pLimits.UpperLimit20MHzMaskU3 = x,
                1, 0, -100, -40
                );

            // Without this rewind the Add calls would read the six slots after the bound ones.
            index = currentIndex;

            // Tagged with the twenty-MHz bandwidth and power class A, like the other 802.11p
            // groups.
            maskLimits80211p20MHz = new ConfigLimitsStd80211pPowerClass(wlan80211p20MHzTabName, LimitBandwidth.TwentyMHz, Wlan80211pPowerClass.A);
            maskLimits80211p20MHz.Add(MeasurementLimits[index++]);
            maskLimits80211p20MHz.Add(MeasurementLimits[index++]);
            maskLimits80211p20MHz.Add(MeasurementLimits[index++]);
            maskLimits80211p20MHz.Add(MeasurementLimits[index++]);
            maskLimits80211p20MHz.Add(MeasurementLimits[index++]);
            // This last Add leaves index at the slot after the 20 MHz block, which is where any
            // later Initialize call would continue.
            maskLimits80211p20MHz.Add(MeasurementLimits[index++]);
        }
        #endregion
    }
}
