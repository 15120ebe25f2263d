/*
 * Binds the WLAN spectrum measurement's limit table to the per-standard spectral-mask limit
 * objects and groups the entries into tabs. InitializeLimits first computes the expected table
 * sizes. It then walks one running index through MeasurementLimits, visiting every standard the
 * mask requires in a fixed order. Each Initialize method binds the entries at its positions to
 * getter and setter lambdas over a standard-specific limits object. It then collects the same
 * positions into a per-tab ConfigLimitsStd group. Entries are addressed only by position, so the
 * order in which entries are added to the table must match the order in which they are bound.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public partial class WlanSpectrumGraphicalMeasurement : SegmentMeasurement
    {
        #region Private Methods
        /// <summary>
        /// Uses one shared index for all standards, so a group's position depends on every required
        /// standard before it. For example, with only 802.11b and 802.11g required, the IEEE group
        /// uses positions 0–3, ARIB uses 4–7 and 802.11g starts at 8.
        /// </summary>
        private void InitializeLimits()
        {
            // Must run before the 802.11p branch, which compares the table size against the counts
            // this call sets.
            SetExpectedNumberOfLimits();

            // Counting starts at the first table entry, so the table must hold the groups in the
            // order visited below.
            int limitIndex = 0;

            if (MaskRequired(WirelessStandard.WLan_B))
            {
                // IEEE comes before ARIB, and each advances the index by four.
                Initialize80211bIeeeLimits(ref limitIndex);
                Initialize80211bAribLimits(ref limitIndex);
            }

            if (MaskRequired(WirelessStandard.WLan_G))
            {
                Initialize80211g20MHzLimits(ref limitIndex);
            }

            if (MaskRequired(WirelessStandard.WLan_A))
            {
                Initialize80211a20MHzLimits(ref limitIndex);
            }

            if (MaskRequired(WirelessStandard.WLan_N))
            {
                // 802.11n 20 and 40MHz            
                Initialize80211n20MHzLimits(ref limitIndex);
                Initialize80211n40MHzLimits(ref limitIndex);
            }

            if (MaskRequired(WirelessStandard.WLan_AC))
            {
                // 802.11ac 20, 40, 80, and 160MHz
                Initialize80211ac20MHzLimits(ref limitIndex);
                Initialize80211ac40MHzLimits(ref limitIndex);
                Initialize80211ac80MHzLimits(ref limitIndex);
                Initialize80211ac160MHzLimits(ref limitIndex);
            }

            if (MaskRequired(WirelessStandard.WLan_AX))
            {
                // 802.11ax 20, 40, 80, and 160MHz
                Initialize80211ax20MHzLimits(ref limitIndex);
                Initialize80211ax40MHzLimits(ref limitIndex);
                Initialize80211ax80MHzLimits(ref limitIndex);
                var TBOption = WlanSTATSRWVERS.OptionCheckTB_160MHz();
                // The 160 MHz group is bound only when the option check returns at least 20040.
                // Otherwise limitIndex stays where the 80 MHz group left it, and later groups
                // start there.
                if (TBOption >= 20040)
                {
                    Initialize80211ax160MHzLimits(ref limitIndex);
                }
            }

            if (MaskRequired(WirelessStandard.WLan_BE))
            {
                // 802.11be 20, 40, 80, and 160MHz
                Initialize80211be20MHzLimits(ref limitIndex);
                Initialize80211be40MHzLimits(ref limitIndex);
                Initialize80211be80MHzLimits(ref limitIndex);
                
                // Repeats the same option check for 802.11be, so the 160 MHz group is skipped on
                // the same condition.
                var TBOption = WlanSTATSRWVERS.OptionCheckTB_160MHz();
                if (TBOption >= 20040)
                {
                    Initialize80211be160MHzLimits(ref limitIndex);
                }
            }

            if (MaskRequired(WirelessStandard.WLan_P))
            {
                // 802.11p 5, 10, and 20MHz
                if (!CheckLimitsExitsFor(WirelessStandard.WLan_P))
                {
                    // Base 802.11p entries are added only while the table is shorter than the
                    // count that includes them. A table that already reached that count but lacks
                    // the power-class entries gets only the four rounds below.
                    if (MeasurementLimits.Count < expectedNumberOfLimitsWith80211p)
                    {
                        Create80211p5MHzLimits();
                        Create80211p10MHzLimits();
                        Create80211p20MHzLimits();
                    }

                    // Create power class limits.
                    Create80211pPowerClass5MHzLimits();
                    // Each of the four identical rounds appends a 5, 10 and 20 MHz set. The rounds
                    // are consumed in order by the class A, B, C and D initializers further down,
                    // so the round count and order must stay in step with them.
                    Create80211pPowerClass10MHzLimits();
                    Create80211pPowerClass20MHzLimits();

                    Create80211pPowerClass5MHzLimits();
                    Create80211pPowerClass10MHzLimits();
                    Create80211pPowerClass20MHzLimits();

                    Create80211pPowerClass5MHzLimits();
                    Create80211pPowerClass10MHzLimits();
                    Create80211pPowerClass20MHzLimits();

                    Create80211pPowerClass5MHzLimits();
                    Create80211pPowerClass10MHzLimits();
                    Create80211pPowerClass20MHzLimits();
                }

                // Runs whether or not entries were created above, so rebinding an already complete
                // table reuses the existing 802.11p entries in place.
                Initialize80211p5MHzLimits(ref limitIndex);
                Initialize80211p10MHzLimits(ref limitIndex);
                Initialize80211p20MHzLimits(ref limitIndex);

                // Initialize power class limits.
                Initialize80211pPowerClassA5MHzLimits(ref limitIndex);
                Initialize80211pPowerClassA10MHzLimits(ref limitIndex);
                Initialize80211pPowerClassA20MHzLimits(ref limitIndex);

                Initialize80211pPowerClassB5MHzLimits(ref limitIndex);
                Initialize80211pPowerClassB10MHzLimits(ref limitIndex);
                Initialize80211pPowerClassB20MHzLimits(ref limitIndex);

                Initialize80211pPowerClassC5MHzLimits(ref limitIndex);
                Initialize80211pPowerClassC10MHzLimits(ref limitIndex);
                Initialize80211pPowerClassC20MHzLimits(ref limitIndex);

                Initialize80211pPowerClassD5MHzLimits(ref limitIndex);
                Initialize80211pPowerClassD10MHzLimits(ref limitIndex);
                Initialize80211pPowerClassD20MHzLimits(ref limitIndex);
            }
        }

        /// <summary>
        /// Reports whether the table already holds the entries for a standard. Any standard it does
        /// not handle makes it throw rather than return false.
        /// </summary>
        private bool CheckLimitsExitsFor(WirelessStandard standard)
        {
            bool result = false;

            switch (standard)
            {
                case WirelessStandard.WLan_A:
                case WirelessStandard.WLan_B:
                case WirelessStandard.WLan_G:
                case WirelessStandard.WLan_N:
                case WirelessStandard.WLan_AC:
                case WirelessStandard.WLan_AX:
                case WirelessStandard.WLan_BE:
                    // These standards always report true, so no entries are created for them here.
                    result = true;
                    break;

                case WirelessStandard.WLan_P:
                    // 802.11p counts as present only once the table is at least as long as the
                    // total including the power classes. For example, with 802.11b and 802.11p
                    // required, that total is 74.
                    result = MeasurementLimits.Count >= expectedNumberOfLimitsWith80211pPowerClasses;
                    break;

                default:
                    // Throws InvalidOperationException, so adding a new standard to the mask
                    // requires adding a case here.
                    throw new System.InvalidOperationException("Unsupported standard.");
            }

            return result;
        }

        /// <summary>
        /// Adds up the table sizes for the standards the mask requires. It calls MaskRequired
        /// again, so the answers must match those seen by InitializeLimits.
        /// </summary>
        private void SetExpectedNumberOfLimits()
        {
            // Assigns rather than adds, which resets any total left over from an earlier call.
            expectedNumberOfLimits = MaskRequired(WirelessStandard.WLan_B) ? 8 : 0;
            
            expectedNumberOfLimits += MaskRequired(WirelessStandard.WLan_G) ? 6 : 0;
            expectedNumberOfLimits += MaskRequired(WirelessStandard.WLan_A) ? 6 : 0;
            expectedNumberOfLimits += MaskRequired(WirelessStandard.WLan_N) ? 12 : 0;
            expectedNumberOfLimits += MaskRequired(WirelessStandard.WLan_AC) ? 24 : 0;
            expectedNumberOfLimits += MaskRequired(WirelessStandard.WLan_AX) ? 24 : 0;
            expectedNumberOfLimits += MaskRequired(WirelessStandard.WLan_BE) ? 24 : 0;

            if (MaskRequired(WirelessStandard.WLan_P))
            {
                // The 802.11p base groups add 18 entries. This running total is what the creation
                // check in InitializeLimits compares against.
                expectedNumberOfLimits += 18;
                // For example, with 802.11b and 802.11g required, 8 + 6 + 18 gives 32 here. The 48
                // power-class entries then make the full total 80.
                expectedNumberOfLimitsWith80211p = expectedNumberOfLimits;

                // Power class limits for the 4 power classes.
                expectedNumberOfLimits += 48;
                expectedNumberOfLimitsWith80211pPowerClasses = expectedNumberOfLimits;
            }
            else
            {
                // Without 802.11p both thresholds are zero, so neither 802.11p check has a stale
                // value to compare against.
                expectedNumberOfLimitsWith80211p = 0;
                expectedNumberOfLimitsWith80211pPowerClasses = 0;
            }
        }

        /// <summary>
        /// Create Wlan 802.11b Mask Mode IEEE limits
        /// </summary>
        private void Create80211bIeeeLimits()
        {
            // Four dBr entries at −22, −11, +11 and +22 MHz. Initialize80211bIeeeLimits binds them
            // positionally to L2, L1, U1 and U2, in that order.
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-22 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-11 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+11 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+22 MHz)", "dBr"));
        }

        /// <summary>
        /// Initializes the limits starting at the provided index and adds them to the limit table.
        /// </summary>
        /// <param name="index">Index of the first limit to be initialized.</param>
        private void Initialize80211bIeeeLimits(ref int index)
        {
            // Saves the start position so the grouping pass below can revisit the same four
            // entries.
            int limitIndex = index;

            // The lambdas read the wlan80211bIeeeLimits field each time they run, so they follow
            // whatever object the field holds at that moment. The setter returns the value it
            // stored. The last argument is −50 for the outer pair and −30 for the inner pair,
            // mirroring the offsets.
            MeasurementLimits[index++].Initialize(
                1.0,
                () => { return wlan80211bIeeeLimits.UpperLimit20MHzMaskL2; },
                (double x) => { return wlan80211bIeeeLimits.UpperLimit20MHzMaskL2 = x; },
                1,
                0.0,
                -100.0,
                -50.0);

            MeasurementLimits[index++].Initialize(
                1.0,
                () => { return wlan80211bIeeeLimits.UpperLimit20MHzMaskL1; },
                (double x) => { return wlan80211bIeeeLimits.UpperLimit20MHzMaskL1 = x; },
                1,
                0.0,
                -100.0,
                -30.0);

            MeasurementLimits[index++].Initialize(
                1.0,
                () => { return wlan80211bIeeeLimits.UpperLimit20MHzMaskU1; },
                (double x) => { return wlan80211bIeeeLimits.UpperLimit20MHzMaskU1 = x; },
                1,
                0.0,
                -100.0,
                -30.0);

            MeasurementLimits[index++].Initialize(
                1.0,
                () => { return wlan80211bIeeeLimits.UpperLimit20MHzMaskU2; },
                (double x) => { return wlan80211bIeeeLimits.UpperLimit20MHzMaskU2 = x; },
                1,
                0.0,
                -100.0,
                -50.0);

            // Rewinds to the saved start. The index is advanced twice over the same four
            // positions, so the caller's index ends exactly four past where it began. For example,
            // a start of 0 reaches 4, is rewound to 0, and ends at 4.
            index = limitIndex;

            // Creates a new group on every call, replacing any group already held in the field.
            // The group is tied to the IEEE mask mode and the IEEE tab name.
            maskLimits80211bIeee = new ConfigLimitsStd80211bMaskMode(this.wlan80211bIeeeTabName, WlanDsssSpectralProfileMaskMode.Ieee);
            maskLimits80211bIeee.Add(MeasurementLimits[index++]);
            maskLimits80211bIeee.Add(MeasurementLimits[index++]);
            maskLimits80211bIeee.Add(MeasurementLimits[index++]);
            maskLimits80211bIeee.Add(MeasurementLimits[index++]);
        }

        /// <summary>
        /// Create Wlan 802.11b Mask Mode ARIB limits
        /// </summary>
        private void Create80211bAribLimits()
        {
            // ARIB entries use dBm rather than the dBr of the IEEE set and sit at ±13 and ±26 MHz.
            // They are bound in the order L2, L1, U1, U2.
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-26 MHz)", "dBm"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-13 MHz)", "dBm"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+13 MHz)", "dBm"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+26 MHz)", "dBm"));
        }

        /// <summary>
        /// Follows the same two-pass pattern as the IEEE binding, using the ARIB limits object. It
        /// leaves the index four past its start.
        /// </summary>
        private void Initialize80211bAribLimits(ref int index)
        {
            int limitIndex = index;

            // The last argument is −26 for the outer pair and −16 for the inner pair, mirroring
            // the ±26 and ±13 MHz labels.
            MeasurementLimits[index++].Initialize(
                1.0,
                () => { return wlan80211bAribLimits.UpperLimit20MHzMaskL2; },
                (double x) => { return wlan80211bAribLimits.UpperLimit20MHzMaskL2 = x; },
                1,
                0.0,
                -100.0,
                -26.0);

            MeasurementLimits[index++].Initialize(
                1.0,
                () => { return wlan80211bAribLimits.UpperLimit20MHzMaskL1; },
                (double x) => { return wlan80211bAribLimits.UpperLimit20MHzMaskL1 = x; },
                1,
                0.0,
                -100.0,
                -16.0);

            MeasurementLimits[index++].Initialize(
                1.0,
                () => { return wlan80211bAribLimits.UpperLimit20MHzMaskU1; },
                (double x) => { return wlan80211bAribLimits.UpperLimit20MHzMaskU1 = x; },
                1,
                0.0,
                -100.0,
                -16.0);

            MeasurementLimits[index++].Initialize(
                1.0,
                () => { return wlan80211bAribLimits.UpperLimit20MHzMaskU2; },
                (double x) => { return wlan80211bAribLimits.UpperLimit20MHzMaskU2 = x; },
                1,
                0.0,
                -100.0,
                -26.0);

            // Rewinds so the grouping pass collects the four entries just bound.
            index = limitIndex;

            // The ARIB group uses the AribStd33 mask mode and its own tab name, separate from the
            // IEEE group built before it.
            maskLimits80211bArib = new ConfigLimitsStd80211bMaskMode(this.wlan80211bAribTabName, WlanDsssSpectralProfileMaskMode.AribStd33);
            maskLimits80211bArib.Add(MeasurementLimits[index++]);
            maskLimits80211bArib.Add(MeasurementLimits[index++]);
            maskLimits80211bArib.Add(MeasurementLimits[index++]);
            maskLimits80211bArib.Add(MeasurementLimits[index++]);
        }

        /// <summary>
        /// Create Wlan 802.11g 20 MHz Mask Mode limits
        /// </summary>
        private void Create80211g20MHzLimits()
        {
            // Six dBr entries, symmetric about the carrier at ±11, ±20 and ±30 MHz. They are bound
            // in the order L3, L2, L1, U1, U2, U3.
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-30 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-20 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-11 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+11 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+20 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+30 MHz)", "dBr"));
        }

        /// <summary>
        /// Initializes the limits starting at the provided index and adds them to the limit table.
        /// </summary>
        /// <param name="index">Index of the first limit to be initialized.</param>
        private void Initialize80211g20MHzLimits(ref int index)
        {
            // Saves the start. This method leaves the index six past it.
            int limitIndex = index;

            // The cast runs on every get and set, so wlan80211gLimits must hold a
            // WlanOfdm20MHzSpectralMaskLimits at those times. Otherwise the call throws
            // InvalidCastException. The last arguments run −40, −28, −20, −20, −28, −40, mirroring
            // the six offsets.
            MeasurementLimits[index++].Initialize(
                1.0,
                () => { return ((WlanOfdm20MHzSpectralMaskLimits)wlan80211gLimits).UpperLimit20MHzMaskL3; },
                (double x) => { return ((WlanOfdm20MHzSpectralMaskLimits)wlan80211gLimits).UpperLimit20MHzMaskL3 = x; },
                1,
                0.0,
                -100.0,
                -40.0);

            MeasurementLimits[index++].Initialize(
                1.0,
                () => { return ((WlanOfdm20MHzSpectralMaskLimits)wlan80211gLimits).UpperLimit20MHzMaskL2; },
                (double x) => { return ((WlanOfdm20MHzSpectralMaskLimits)wlan80211gLimits).UpperLimit20MHzMaskL2 = x; },
                1,
                0.0,
                -100.0,
                -28.0);

            MeasurementLimits[index++].Initialize(
                1.0,
                () => { return ((WlanOfdm20MHzSpectralMaskLimits)wlan80211gLimits).UpperLimit20MHzMaskL1; },
                (double x) => { return ((WlanOfdm20MHzSpectralMaskLimits)wlan80211gLimits).UpperLimit20MHzMaskL1 = x; },
                1,
                0.0,
                -100.0,
                -20.0);

            MeasurementLimits[index++].Initialize(
                1.0,
                () => { return ((WlanOfdm20MHzSpectralMaskLimits)wlan80211gLimits).UpperLimit20MHzMaskU1; },
                (double x) => { return ((WlanOfdm20MHzSpectralMaskLimits)wlan80211gLimits).UpperLimit20MHzMaskU1 = x; },
                1,
                0.0,
                -100.0,
                -20.0);


            MeasurementLimits[index++].Initialize(
                1.0,
                () => { return ((WlanOfdm20MHzSpectralMaskLimits)wlan80211gLimits).UpperLimit20MHzMaskU2; },
                (double x) => { return ((WlanOfdm20MHzSpectralMaskLimits)wlan80211gLimits).UpperLimit20MHzMaskU2 = x; },
                1,
                0.0,
                -100.0,
                -28.0);

            MeasurementLimits[index++].Initialize(
                1.0,
                () => { return ((WlanOfdm20MHzSpectralMaskLimits)wlan80211gLimits).UpperLimit20MHzMaskU3; },
                (double x) => { return ((WlanOfdm20MHzSpectralMaskLimits)wlan80211gLimits).UpperLimit20MHzMaskU3 = x; },
                1,
                0.0,
                -100.0,
                -40.0);

            // Rewinds so the grouping pass revisits the same six positions.
            index = limitIndex;

            // Unlike the 802.11b groups, this group is keyed by standard and bandwidth rather than
            // by a mask mode.
            this.maskLimits80211g20MHz = new ConfigLimitsStd(this.wlan80211g20MHzTabName, WirelessStandard.WLan_G, LimitBandwidth.TwentyMHz);
            this.maskLimits80211g20MHz.Add(MeasurementLimits[index++]);
            this.maskLimits80211g20MHz.Add(MeasurementLimits[index++]);
            this.maskLimits80211g20MHz.Add(MeasurementLimits[index++]);
            this.maskLimits80211g20MHz.Add(MeasurementLimits[index++]);
            this.maskLimits80211g20MHz.Add(MeasurementLimits[index++]);
            this.maskLimits80211g20MHz.Add(MeasurementLimits[index++]);
        }

        /// <summary>
        /// Create Wlan 802.11a 20 MHz Mask Mode limits
        /// </summary>
        private void Create80211a20MHzLimits()
        {
            // Same six labels, units and order as the 802.11g 20 MHz set. The two differ only in
            // the limits object and tab they are bound to.
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-30 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-20 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-11 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+11 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+20 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+30 MHz)", "dBr"));
        }

        /// <summary>
        /// Initializes the limits starting at the provided index and adds them to the limit table.
        /// </summary>
        /// <param name="index">Index of the first limit to be initialized.</param>
        private void Initialize80211a20MHzLimits(ref int index)
        {
            // Saves the start. As with 802.11g, the index ends six past it.
            int limitIndex = index;

            // Casts wlan80211aLimits on every access, with the same type requirement and mirrored
            // last arguments as the 802.11g binding.
            MeasurementLimits[index++].Initialize(
                1.0,
                () => { return ((WlanOfdm20MHzSpectralMaskLimits)wlan80211aLimits).UpperLimit20MHzMaskL3; },
                (double x) => { return ((WlanOfdm20MHzSpectralMaskLimits)wlan80211aLimits).UpperLimit20MHzMaskL3 = x; },
                1,
                0.0,
                -100.0,
                -40.0);

            MeasurementLimits[index++].Initialize(
                1.0,
                () => { return ((WlanOfdm20MHzSpectralMaskLimits)wlan80211aLimits).UpperLimit20MHzMaskL2; },
                (double x) => { return ((WlanOfdm20MHzSpectralMaskLimits)wlan80211aLimits).UpperLimit20MHzMaskL2 = x; },
                1,
                0.0,
                -100.0,
                -28.0);

            MeasurementLimits[index++].Initialize(
                1.0,
                () => { return ((WlanOfdm20MHzSpectralMaskLimits)wlan80211aLimits).UpperLimit20MHzMaskL1; },
                (double x) => { return ((WlanOfdm20MHzSpectralMaskLimits)wlan80211aLimits).UpperLimit20MHzMaskL1 = x; },
                1,
                0.0,
                -100.0,
                -20.0);

            MeasurementLimits[index++].Initialize(
                1.0,
                () => { return ((WlanOfdm20MHzSpectralMaskLimits)wlan80211aLimits).UpperLimit20MHzMaskU1; },
                (double x) => { return ((WlanOfdm20MHzSpectralMaskLimits)wlan80211aLimits).UpperLimit20MHzMaskU1 = x; },
                1,
                0.0,
                -100.0,
                -20.0);

            MeasurementLimits[index++].Initialize(
                1.0,
                () => { return ((WlanOfdm20MHzSpectralMaskLimits)wlan80211aLimits).UpperLimit20MHzMaskU2; },
                (double x) => { return ((WlanOfdm20MHzSpectralMaskLimits)wlan80211aLimits).UpperLimit20MHzMaskU2 = x; },
                1,
                0.0,
                -100.0,
                -28.0);

            MeasurementLimits[index++].Initialize(
                1.0,
                () => { return ((WlanOfdm20MHzSpectralMaskLimits)wlan80211aLimits).UpperLimit20MHzMaskU3; },
                (double x) => { return ((WlanOfdm20MHzSpectralMaskLimits)wlan80211aLimits).UpperLimit20MHzMaskU3 = x; },
                1,
                0.0,
                -100.0,
                -40.0);

            // Rewinds so the 802.11a group collects the six entries just bound.
            index = limitIndex;

            // Replaces any earlier 802.11a 20 MHz group. It is keyed by WLan_A and the 20 MHz
            // bandwidth.
            maskLimits80211a20MHz = new ConfigLimitsStd(this.wlan80211a20MHzTabName, WirelessStandard.WLan_A, LimitBandwidth.TwentyMHz);
            maskLimits80211a20MHz.Add(MeasurementLimits[index++]);
            maskLimits80211a20MHz.Add(MeasurementLimits[index++]);
            maskLimits80211a20MHz.Add(MeasurementLimits[index++]);
            maskLimits80211a20MHz.Add(MeasurementLimits[index++]);
            maskLimits80211a20MHz.Add(MeasurementLimits[index++]);
            maskLimits80211a20MHz.Add(MeasurementLimits[index++]);
        }
  
        /// <summary>
        /// Create Wlan 802.11n 20 MHz Mask Mode limits
        /// </summary>
        private void Create80211n20MHzLimits()
        {
            // Same six labels and order as the 802.11a and 802.11g 20 MHz sets, so any positional
            // binding of these entries follows the L3 to U3 pattern.
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-30 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-20 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (-11 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+11 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+20 MHz)", "dBr"));
            AddLimit(new MeasurementLimit("Spectral Profile Upper Limit (+30 MHz)", "dBr"));
        }
        #endregion
    }
}
