/*
 * Builds and binds the spectral-mask upper limits for 802.11ax at 80 and 160 MHz and for 802.11be
 * at 20, 40 and 80 MHz, as part of WlanSpectrumGraphicalMeasurement. Each Create method registers
 * six labelled MeasurementLimit objects through AddLimit, running from the outermost lower offset
 * to the outermost upper one. Each Initialize method takes a position in MeasurementLimits by ref
 * and binds six consecutive entries to getter and setter closures over wlan80211axLimits or
 * wlan80211beLimits. It then rewinds and groups the same six entries into a new ConfigLimitsStd
 * tagged with a tab name, standard and bandwidth. An Initialize call that gets past its guard
 * leaves the ref index six past where it started, so a caller chaining several calls walks the
 * list block by block.
 */
using System;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    #region WlanSpectrumGraphicalMeasurement

    /// <summary>
    ///     The WlanSpectrumGraphicalMeasurement class is for Spectrum measurement
    /// </summary>
    public partial class WlanSpectrumGraphicalMeasurement : SegmentMeasurement
    {
        #region Public Methods and Operators

        /// <summary>
        ///     Initialize the 80211ax limit values
        /// </summary>
        /// <param name="index">The index</param>
        private void Initialize80211ax80MHzLimits(ref int index)
        {
            // The start position is saved so that the grouping pass below can revisit exactly the
            // six entries bound here. This method has no guard, so entries index through index+5
            // must already exist in MeasurementLimits.
            var i = index;

            //Spectral Profile Upper Limit (-100 MHz)(dBr)
            MeasurementLimits[index++].Initialize(1,
                () => wlan80211axLimits.UpperLimit80MHzMaskL3,
                x => wlan80211axLimits.UpperLimit80MHzMaskL3 = x, 1, 0, -100, -40);

            //Spectral Profile Upper Limit (-60.5 MHz)(dBr)
            MeasurementLimits[index++].Initialize(1,
                () => wlan80211axLimits.UpperLimit80MHzMaskL2,
                x => wlan80211axLimits.UpperLimit80MHzMaskL2 = x, 1, 0, -100, -28);
            
            //Spectral Profile Upper Limit (-40.5 MHz)(dBr)
            MeasurementLimits[index++].Initialize(1,
                () => wlan80211axLimits.UpperLimit80MHzMaskL1,
                x => wlan80211axLimits.UpperLimit80MHzMaskL1 = x, 1, 0, -100, -20);

            //Spectral Profile Upper Limit (+40.5 MHz)(dBr)
            MeasurementLimits[index++].Initialize(1,
                () => wlan80211axLimits.UpperLimit80MHzMaskU1,
                x => wlan80211axLimits.UpperLimit80MHzMaskU1 = x, 1, 0, -100, -20);

            //Spectral Profile Upper Limit (+60.5 MHz)(dBr)
            MeasurementLimits[index++].Initialize(1,
                () => wlan80211axLimits.UpperLimit80MHzMaskU2,
                x => wlan80211axLimits.UpperLimit80MHzMaskU2 = x, 1, 0, -100, -28);
            
            //Spectral Profile Upper Limit (+100 MHz)(dBr)
            MeasurementLimits[index++].Initialize(1,
                () => wlan80211axLimits.UpperLimit80MHzMaskU3,
                x => wlan80211axLimits.UpperLimit80MHzMaskU3 = x, 1, 0, -100, -40);

            // This rewinds to the first of the six entries. After the six Add calls, index again
            // ends at i+6, which is the value the caller sees. For example, a start of 10 becomes
            // 16 after binding, is reset to 10 here, and finishes at 16.
            index = i;

            // Each call builds a fresh ConfigLimitsStd and replaces any earlier
            // maskLimits80211ax80MHz. The group therefore holds only the entries bound in the
            // latest call, under the 80 MHz tab name with WLan_AX and EightyMHz.
            maskLimits80211ax80MHz = new ConfigLimitsStd(wlan80211ax80MHzTabName,WirelessStandard.WLan_AX, LimitBandwidth.EightyMHz);
            // The entries are added in the same order they were bound: L3, L2, L1, U1, U2, U3,
            // that is, the -100 MHz point through the +100 MHz point.
            maskLimits80211ax80MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ax80MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ax80MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ax80MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ax80MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ax80MHz.Add(MeasurementLimits[index++]);
        }

        /// <summary>
        ///     Create the 80211ax160MHz limit values
        /// </summary>
        private void Create80211ax160MHzLimits()
        {
            // The Initialize80211ax160MHzLimits method binds entries by position from its index.
            // The order of these six labels, from -240 MHz to +240 MHz, lines up with the order
            // L3, L2, L1, U1, U2, U3 of the UpperLimit160MHz properties bound there. Both lists
            // must change together.
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-240 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-160 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-80.5 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+80.5 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+160 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+240 MHz)", "dBr"));
        }

        /// <summary>
        ///     Initialize the 80211ax160MHz limit values
        /// </summary>
        /// <param name="index">The index</param>
        private void Initialize80211ax160MHzLimits(ref int index)
        {
            // The start is captured before the guard, so the rewind below returns to it whether or
            // not later steps move index.
            int e = index;
            // Optimize loading by checking for available 
            //  masks prior to recreation
            if (MeasurementLimits.Count == e)
            {
                // This early return happens only when index equals Count exactly. In that case
                // index is left unchanged and maskLimits80211ax160MHz keeps whatever it held
                // before. For example, with Count 12 and index 12, the method returns and index
                // stays 12. With Count 12 and index 6, it binds entries 6 to 11.
                return;
            }

            //Spectral Profile Upper Limit (-240 MHz)(dBr)
            MeasurementLimits[index++].Initialize(1,
                () => wlan80211axLimits.UpperLimit160MHzMaskL3,
                x => wlan80211axLimits.UpperLimit160MHzMaskL3 = x, 1, 0, -100, -40);

            //Spectral Profile Upper Limit (-160 MHz)(dBr)
            MeasurementLimits[index++].Initialize(1,
                () => wlan80211axLimits.UpperLimit160MHzMaskL2,
                x => wlan80211axLimits.UpperLimit160MHzMaskL2 = x, 1, 0, -100, -28);

            //Spectral Profile Upper Limit (-80.5 MHz)(dBr)
            MeasurementLimits[index++].Initialize(1,
                () => wlan80211axLimits.UpperLimit160MHzMaskL1,
                x => wlan80211axLimits.UpperLimit160MHzMaskL1 = x, 1, 0, -100, -20);

            //Spectral Profile Upper Limit (+80.5 MHz)(dBr)
            MeasurementLimits[index++].Initialize(1,
                () => wlan80211axLimits.UpperLimit160MHzMaskU1,
                x => wlan80211axLimits.UpperLimit160MHzMaskU1 = x, 1, 0, -100, -20);

            //Spectral Profile Upper Limit (+160 MHz)(dBr)
            MeasurementLimits[index++].Initialize(1,
                () => wlan80211axLimits.UpperLimit160MHzMaskU2,
                x => wlan80211axLimits.UpperLimit160MHzMaskU2 = x, 1, 0, -100, -28);

            //Spectral Profile Upper Limit (+240 MHz)(dBr)
            MeasurementLimits[index++].Initialize(1,
                () => wlan80211axLimits.UpperLimit160MHzMaskU3,
                x => wlan80211axLimits.UpperLimit160MHzMaskU3 = x, 1, 0, -100, -40);

            // This rewinds to the first bound entry, so the Add calls below leave the caller's
            // index six past its starting value.
            index = e;

            // A fresh ConfigLimitsStd replaces the previous 160 MHz group. It is tagged WLan_AX
            // and OneSixtyMHz under wlan80211ax160MHzTabName, and it receives the six entries
            // bound above, in binding order.
            maskLimits80211ax160MHz = new ConfigLimitsStd(wlan80211ax160MHzTabName,WirelessStandard.WLan_AX, LimitBandwidth.OneSixtyMHz);
            maskLimits80211ax160MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ax160MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ax160MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ax160MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ax160MHz.Add(MeasurementLimits[index++]);
            maskLimits80211ax160MHz.Add(MeasurementLimits[index++]);
        }

        /// <summary>
        ///     Create the 80211be20MHz limit values
        /// </summary>
        private void Create80211be20MHzLimits()
        {
            // These six labels go from -30 MHz to +30 MHz: the outer points sit at 1.5 and 1 times
            // the 20 MHz width, and the inner points at half the width plus 0.5 (10.5). The
            // matching Initialize method binds them by position in the order L3, L2, L1, U1, U2,
            // U3.
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-30 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-20 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-10.5 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+10.5 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+20 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+30 MHz)", "dBr"));
        }

        /// <summary>
        ///     Initialize the 80211be20MHz limit values
        /// </summary>
        /// <param name="index">The index</param>
        private void Initialize80211be20MHzLimits(ref int index)
        {
            // Optimize loading by checking for available 
            //  masks prior to recreation
            if (MeasurementLimits.Count <= index)
            {
                // This returns when index is at or past Count, leaving index and
                // maskLimits80211be20MHz unchanged. The check looks only at the first position;
                // the five positions after it are not tested here.
                return;
            }

            // The start is captured after the guard, because the guard never advances index. Each
            // closure bound below reads or writes the wlan80211beLimits property at the moment it
            // is invoked, rather than holding a copy taken here.
            int e = index;

            //Spectral Profile Upper Limit (-30 MHz)(dBr)
            MeasurementLimits[index++].Initialize(1,
                () => wlan80211beLimits.UpperLimit20MHzMaskL3,
                x => wlan80211beLimits.UpperLimit20MHzMaskL3 = x, 1, 0, -100, -40);

            //Spectral Profile Upper Limit (-20 MHz)(dBr)
            MeasurementLimits[index++].Initialize(1,
                () => wlan80211beLimits.UpperLimit20MHzMaskL2,
                x => wlan80211beLimits.UpperLimit20MHzMaskL2 = x, 1, 0, -100, -28);

            //Spectral Profile Upper Limit (-10.5 MHz)(dBr)
            MeasurementLimits[index++].Initialize(1,
                () => wlan80211beLimits.UpperLimit20MHzMaskL1,
                x => wlan80211beLimits.UpperLimit20MHzMaskL1 = x, 1, 0, -100, -20);

            //Spectral Profile Upper Limit (+10.5 MHz)(dBr)
            MeasurementLimits[index++].Initialize(1,
                () => wlan80211beLimits.UpperLimit20MHzMaskU1,
                x => wlan80211beLimits.UpperLimit20MHzMaskU1 = x, 1, 0, -100, -20);

            //Spectral Profile Upper Limit (+20 MHz)(dBr)
            MeasurementLimits[index++].Initialize(1,
                () => wlan80211beLimits.UpperLimit20MHzMaskU2,
                x => wlan80211beLimits.UpperLimit20MHzMaskU2 = x, 1, 0, -100, -28);

            //Spectral Profile Upper Limit (+30 MHz)(dBr)
            MeasurementLimits[index++].Initialize(1,
                () => wlan80211beLimits.UpperLimit20MHzMaskU3,
                x => wlan80211beLimits.UpperLimit20MHzMaskU3 = x, 1, 0, -100, -40);
            
            // This rewinds so the grouping pass reuses the same six entries. The ref index then
            // ends at e+6.
            index = e;

            // A fresh ConfigLimitsStd replaces the previous 20 MHz group. It is tagged WLan_BE and
            // TwentyMHz under wlan80211be20MHzTabName.
            maskLimits80211be20MHz = new ConfigLimitsStd(wlan80211be20MHzTabName,WirelessStandard.WLan_BE, LimitBandwidth.TwentyMHz);
            maskLimits80211be20MHz.Add(MeasurementLimits[index++]);
            maskLimits80211be20MHz.Add(MeasurementLimits[index++]);
            maskLimits80211be20MHz.Add(MeasurementLimits[index++]);
            maskLimits80211be20MHz.Add(MeasurementLimits[index++]);
            maskLimits80211be20MHz.Add(MeasurementLimits[index++]);
            maskLimits80211be20MHz.Add(MeasurementLimits[index++]);
        }

        /// <summary>
        ///     Create the 80211be40MHz limit values
        /// </summary>
        private void Create80211be40MHzLimits()
        {
            // These six labels go from -60 MHz to +60 MHz: the outer points are at 60 and 40 (1.5
            // and 1 times 40 MHz), and the inner points at 20.5 (half of 40 plus 0.5). Their order
            // must match the L3 to U3 order of the UpperLimit40MHz properties bound by
            // Initialize80211be40MHzLimits.
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-60 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-40 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-20.5 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+20.5 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+40 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+60 MHz)", "dBr"));
        }

        /// <summary>
        ///     Initialize the 80211be40MHz limit values
        /// </summary>
        /// <param name="index">The index</param>
        private void Initialize80211be40MHzLimits(ref int index)
        {
            // Optimize loading by checking for available 
            //  masks prior to recreation
            if (MeasurementLimits.Count <= index)
            {
                // This returns with index unchanged when index is at or past Count. In that case
                // no closures are bound and maskLimits80211be40MHz is not rebuilt.
                return;
            }

            // The first entry of the block is remembered so that the ConfigLimitsStd built below
            // groups the same six entries that are bound here.
            int e = index;

            //Spectral Profile Upper Limit (-60 MHz)(dBr)
            MeasurementLimits[index++].Initialize(1,
                () => wlan80211beLimits.UpperLimit40MHzMaskL3,
                x => wlan80211beLimits.UpperLimit40MHzMaskL3 = x, 1, 0, -100, -40);

            //Spectral Profile Upper Limit (-40 MHz)(dBr)
            MeasurementLimits[index++].Initialize(1,
                () => wlan80211beLimits.UpperLimit40MHzMaskL2,
                x => wlan80211beLimits.UpperLimit40MHzMaskL2 = x, 1, 0, -100, -28);
            
            //Spectral Profile Upper Limit (-20.5 MHz)(dBr)
            MeasurementLimits[index++].Initialize(1,
                () => wlan80211beLimits.UpperLimit40MHzMaskL1,
                x => wlan80211beLimits.UpperLimit40MHzMaskL1 = x, 1, 0, -100, -20);

            //Spectral Profile Upper Limit (+20.5 MHz)(dBr)
            MeasurementLimits[index++].Initialize(1,
                () => wlan80211beLimits.UpperLimit40MHzMaskU1,
                x => wlan80211beLimits.UpperLimit40MHzMaskU1 = x, 1, 0, -100, -20);

            //Spectral Profile Upper Limit (+40 MHz)(dBr)
            MeasurementLimits[index++].Initialize(1,
                () => wlan80211beLimits.UpperLimit40MHzMaskU2,
                x => wlan80211beLimits.UpperLimit40MHzMaskU2 = x, 1, 0, -100, -28);

            //Spectral Profile Upper Limit (+60 MHz)(dBr)
            MeasurementLimits[index++].Initialize(1,
                () => wlan80211beLimits.UpperLimit40MHzMaskU3,
                x => wlan80211beLimits.UpperLimit40MHzMaskU3 = x, 1, 0, -100, -40);

            // This rewinds for the grouping pass. The ref index finishes six past the value that
            // passed the guard.
            index = e;

            // A fresh ConfigLimitsStd replaces the previous 40 MHz group. It is tagged WLan_BE and
            // FortyMHz under wlan80211be40MHzTabName, and it is filled in binding order.
            maskLimits80211be40MHz = new ConfigLimitsStd(wlan80211be40MHzTabName,WirelessStandard.WLan_BE, LimitBandwidth.FortyMHz);
            maskLimits80211be40MHz.Add(MeasurementLimits[index++]);
            maskLimits80211be40MHz.Add(MeasurementLimits[index++]);
            maskLimits80211be40MHz.Add(MeasurementLimits[index++]);
            maskLimits80211be40MHz.Add(MeasurementLimits[index++]);
            maskLimits80211be40MHz.Add(MeasurementLimits[index++]);
            maskLimits80211be40MHz.Add(MeasurementLimits[index++]);
        }

        /// <summary>
        ///     Create the 80211be80MHz limit values
        /// </summary>
        private void Create80211be80MHzLimits()
        {
            // These six labels run from -120 MHz to +120 MHz: 1.5 and 1 times the 80 MHz width on
            // the outside, and 40.5 on the inside. They follow the same lower-to-upper order as
            // the other Create methods here.
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-120 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-80 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-40.5 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+40.5 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+80 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+120 MHz)", "dBr"));
        }
        #endregion
    }

    #endregion
}
