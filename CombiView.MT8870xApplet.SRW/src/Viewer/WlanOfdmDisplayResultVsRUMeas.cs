/*
 * Builds and refreshes the numeric result rows that show EVM, power and IQ imbalance per resource
 * unit (RU) for an 802.11ax, 802.11be or auto-identified OFDM segment. The constructor and each
 * later refresh run UpdateResults, which clears the rows and, when the viewer is enabled, lets
 * AddResults choose between the full per-RU row set from AddRUResults and a single placeholder row
 * from AddEmptyResults. Refreshes come from two paths: a change of the Enabled property, and
 * UpdateNumericResults, which marshals the rebuild onto the dispatcher captured at construction.
 * Rows hold lambdas over the measurement, so their values are read when the rows are evaluated,
 * not when they are built.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Displays results vs RU from a WlanOfdmDisplayResultVsRUMeasurement.
    /// </summary>
    public class WlanOfdmDisplayResultVsRUMeas : BaseSegmentMeasurement
    {
        /// <summary>
        /// The 802.11ax EVM limit set, assigned in AddRUResults and read lazily by the limit
        /// lambdas of the ax branch and both auto-identify branches; because the lambdas read this
        /// field rather than a local, they see whatever set the most recent rebuild stored here.
        /// </summary>
        [NonSerialized]
        private Wlan80211axEvmLimits mt8870xSrwEvmLimits;
        /// <summary>
        /// The 802.11be EVM limit set, read only by the limit lambdas of the BE branch and assigned
        /// there just before the loop that creates them.
        /// </summary>
        [NonSerialized]
        private Wlan80211beEvmLimits mt8870xSrwEvmLimits2;
        [NonSerialized]
        private WlanOfdmDisplayResultVsRUMeasurement wlanOfdmDisplayResultVsRUMeasurement;
        /// <summary>
        /// Dispatcher of the thread that ran the constructor; UpdateNumericResults sends every
        /// rebuild to it, so rows are always cleared and added on that one thread.
        /// </summary>
        private System.Windows.Threading.Dispatcher dispatcher;
        /// <summary>
        /// Makes Dispose idempotent: the handler is detached and the base disposed only on the
        /// first call.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Number of RUs to build rows for in each result group; every path that reaches
        /// AddRUResults first overwrites it with PowerRUResult.NumberOfRUs, so that count, not this
        /// initial value, decides how many rows are built.
        /// </summary>
        private int RUNum = 74;

        /// <summary>
        /// Creates an instance of WlanOfdmDisplayResultVsRUMeas.
        /// </summary>
        /// <param name="wlanOfdmDisplayResultVsRUMeasurement">The underlying
        /// measurement this viewer is associated with.</param>
        public WlanOfdmDisplayResultVsRUMeas(WlanOfdmDisplayResultVsRUMeasurement wlanOfdmDisplayResultVsRUMeasurement)
            : base("Display Result v RU", wlanOfdmDisplayResultVsRUMeasurement)
        {
            // Enabled is copied before the handler below is attached, so ViewerPropertyChanged
            // cannot run for this assignment; the explicit UpdateResults at the end of the
            // constructor builds the initial rows instead.
            Enabled = wlanOfdmDisplayResultVsRUMeasurement.Enabled;
            this.wlanOfdmDisplayResultVsRUMeasurement = wlanOfdmDisplayResultVsRUMeasurement;

            PropertyChanged += ViewerPropertyChanged;

            // CurrentDispatcher belongs to the calling thread, so whichever thread constructs the
            // viewer is the thread that later rebuilds are sent to.
            dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;

            UpdateResults();
        }

        /// <summary>
        /// Frees allocated resources.
        /// </summary>
        /// <param name="disposing">Indicates if called explicitly.</param>
        protected override void Dispose(bool disposing)
        {
            // Guarded so a second Dispose call neither detaches again nor disposes the base twice.
            if (!disposed)
            {
                // The handler is detached before the base is disposed, so a later Enabled change
                // can no longer trigger a rebuild of this viewer's rows.
                PropertyChanged -= ViewerPropertyChanged;
                base.Dispose(disposing);

                disposed = true;
            }
        }

        /// <summary>
        /// Updates numeric results.
        /// </summary>
        protected override void UpdateNumericResults()
        {
            // Dispatcher.Invoke blocks until the delegate has run, and Send is the highest
            // priority, so the rows are cleared and rebuilt on the dispatcher thread before the
            // base refresh below works on them.
            dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Send, new Action(() => { UpdateResults(); }));

            base.UpdateNumericResults();
        }

        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of Enabled rebuilds the rows; every other property change leaves them
            // untouched.
            if (e.PropertyName == "Enabled")
            {
                UpdateResults();
            }
        }

        private void UpdateResults()
        {
            // Clearing first keeps rows from accumulating across rebuilds; a disabled viewer ends
            // up with no rows at all.
            ClearNumericResults();

            if (Enabled)
            {
                AddResults();
            }
        }

        private void AddResults()
        {
            // ruResults is true only when per-RU power data exists with at least one RU; for
            // example NumberOfRUs of 4 sets RUNum to 4 and allows the RU rows, while a null
            // PowerRUResult or a count of 0 leads to the placeholder row in every branch below.
            bool ruResults = false;
            if( wlanOfdmDisplayResultVsRUMeasurement.PowerRUResult != null && wlanOfdmDisplayResultVsRUMeasurement.PowerRUResult.NumberOfRUs > 0)
            {
                ruResults = true;
                RUNum = wlanOfdmDisplayResultVsRUMeasurement.PowerRUResult.NumberOfRUs;
            }

            // For 802.11ax, RU rows appear only when the configured PPDU format is MU; SU or other
            // formats always get the placeholder.
            if (wlanOfdmDisplayResultVsRUMeasurement.Segment.Standard == WirelessStandard.WLan_AX)
            {
                // The as cast expects a segment reporting WLan_AX to implement IWlan80211axConfig,
                // because config is dereferenced with no null check.
                IWlan80211axConfig config = wlanOfdmDisplayResultVsRUMeasurement.Segment as IWlan80211axConfig;

                if (config.axPpduFormat == Wlan80211axPpduFormat.PpduTypeMU)
                {
                    if(ruResults)
                        AddRUResults();
                    else
                        AddEmptyResults();
                }
                else
                {
                    AddEmptyResults();
                }
            }
            else if ( wlanOfdmDisplayResultVsRUMeasurement.Segment.Standard == WirelessStandard.WLan_BE)
            {
                // 802.11be has no PPDU format check, so the presence of RU data alone decides
                // between RU rows and the placeholder.
                if (ruResults)
                    AddRUResults();
                else
                    AddEmptyResults();
            }
            else if (wlanOfdmDisplayResultVsRUMeasurement.Segment.Standard == WirelessStandard.WLan_Ofdm_Auto)
            {
                // The auto-identified segment reports its detected PPDU format as a string, and
                // only an exact, case-sensitive match with "MU" allows RU rows.
                WlanOfdmAutoIdentifySegment config = wlanOfdmDisplayResultVsRUMeasurement.Segment as WlanOfdmAutoIdentifySegment;

                if (config.PpduFormat == "MU")
                {
                    if (ruResults)
                        AddRUResults();
                    else
                        AddEmptyResults();
                }
                else
                {
                    AddEmptyResults();
                }
            }
            else if (wlanOfdmDisplayResultVsRUMeasurement.Segment.Standard == WirelessStandard.WLan_Ofdm_Auto_320MHz)
            {
                // Same rule as the auto-identify branch above, but the segment is cast to the 320
                // MHz auto-identify type, which must match the reported standard because config is
                // not null-checked.
                WlanOfdmAutoIdentify320MHzSegment config = wlanOfdmDisplayResultVsRUMeasurement.Segment as WlanOfdmAutoIdentify320MHzSegment;

                if (config.PpduFormat == "MU")
                {
                    if (ruResults)
                        AddRUResults();
                    else
                        AddEmptyResults();
                }
                else
                {
                    AddEmptyResults();
                }
            }
            else
            {
                // Any other standard, such as a non-RU WLAN standard, gets only the placeholder
                // row.
                AddEmptyResults();
            }
        }

        private void AddRUResults()
        {
            // One limit getter per RU, filled by whichever standard branch runs; each entry is
            // handed to its EVM row as soon as it is set, and the array's 74 slots bound how many
            // RUs the EVM loops can index.
            Func<Double>[] evmLimitArr = new Func<Double>[74];
            string mcsValueStr;
            int evmIndex1 = 0;
            int powerIndex = 0;
            int imbalanceIndex1 = 0;

            // The overall EVM row is added first, whatever the standard, with its pass state from
            // OfdmEvmPassedAllRU and two decimal places.
            Add(new BaseNumericResult("EVM(dB) All RU", null, 1d, null, null,
                () => wlanOfdmDisplayResultVsRUMeasurement.EvmResult.OfdmEvmPassedAllRU,
                null, "{0:F2}"));
            // Loaded for every standard, because the ax branch and both auto-identify branches
            // read their limits from this 802.11ax set.
            mt8870xSrwEvmLimits = wlanOfdmDisplayResultVsRUMeasurement.Mt8870xSrw.Config.SRWireless.Wlan80211ax.EvmLimits;

            if( wlanOfdmDisplayResultVsRUMeasurement.Segment.Standard == WirelessStandard.WLan_AX)
            {
                // The MCS of each RU comes from the ax MU configuration and is indexed in step
                // with the RU rows.
                Wlan80211axMUMcsIndexResult mcsResult = wlanOfdmDisplayResultVsRUMeasurement.Mt8870xSrw.Config.SRWireless.Wlan80211ax.MU.MUMcsIndexResult();
                for (evmIndex1 = 0; evmIndex1 < RUNum; evmIndex1++)
                {
                    // Each RU's MCS picks a getter that reads the matching upper limit when the
                    // row is evaluated; for example an RU at Mcs7 gets a getter returning
                    // UpperLimitMcs7, and any unmatched value stores null, so that row has no
                    // limit.
                    switch (mcsResult.MUMcsIndex[evmIndex1])
                    {
                        case Wlan80211axMUMcsIndex.Mcs0: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs0; };
                            break;
                        case Wlan80211axMUMcsIndex.Mcs1: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs1; };
                            break;
                        case Wlan80211axMUMcsIndex.Mcs2: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs2; };
                            break;
                        case Wlan80211axMUMcsIndex.Mcs3: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs3; };
                            break;
                        case Wlan80211axMUMcsIndex.Mcs4: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs4; };
                            break;
                        case Wlan80211axMUMcsIndex.Mcs5: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs5; };
                            break;
                        case Wlan80211axMUMcsIndex.Mcs6: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs6; };
                            break;
                        case Wlan80211axMUMcsIndex.Mcs7: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs7; };
                            break;
                        case Wlan80211axMUMcsIndex.Mcs8: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs8; };
                            break;
                        case Wlan80211axMUMcsIndex.Mcs9: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs9; };
                            break;
                        case Wlan80211axMUMcsIndex.Mcs10: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs10; };
                            break;
                        case Wlan80211axMUMcsIndex.Mcs11: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs11; };
                            break;
                        case Wlan80211axMUMcsIndex.Mcs12: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs12; };
                            break;
                        case Wlan80211axMUMcsIndex.Mcs13: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs13; };
                            break;
                        default: evmLimitArr[evmIndex1] = null;
                            break;
                    }
                    // EVM rows are built only when per-RU EVM data exists at build time; the
                    // lambdas then read EvmRUResult again each time they are evaluated.
                    if (wlanOfdmDisplayResultVsRUMeasurement.EvmRUResult != null)
                    {
                        // ruIndex is a new variable on each pass, so each lambda keeps its own RU
                        // index; capturing evmIndex1, which is declared outside the loop, would
                        // leave every row reading its final value, RUNum. evmLimitArr[evmIndex1]
                        // is read immediately and needs no copy.
                        int ruIndex = evmIndex1;
                        // Labels count from 1, so ruIndex 0 becomes "EVM(dB) #1"; average, maximum
                        // and minimum come from the same RU index, pass state comes from
                        // OfdmEvmPassedOfRU, and values show one decimal place.
                        Add(new BaseNumericResult(string.Format("EVM(dB) #{0}", ruIndex + 1), null,
                           () => wlanOfdmDisplayResultVsRUMeasurement.EvmRUResult.EvmAvgdB[ruIndex],
                           () => wlanOfdmDisplayResultVsRUMeasurement.EvmRUResult.EvmMaxdB[ruIndex],
                           () => wlanOfdmDisplayResultVsRUMeasurement.EvmRUResult.EvmMindB[ruIndex],
                           1d,
                           evmLimitArr[evmIndex1],
                           null,
                           () => wlanOfdmDisplayResultVsRUMeasurement.EvmResult.OfdmEvmPassedOfRU[ruIndex],
                           null,
                           "{0:F1}"));
                    }
                }
                evmIndex1 = 0;
            }
            else if ( wlanOfdmDisplayResultVsRUMeasurement.Segment.Standard == WirelessStandard.WLan_BE)
            {
                // The BE branch switches to the 802.11be limit set, so its lambdas read
                // mt8870xSrwEvmLimits2, not the ax set loaded above.
                mt8870xSrwEvmLimits2 = wlanOfdmDisplayResultVsRUMeasurement.Mt8870xSrw.Config.SRWireless.Wlan80211be.EvmLimits;
                // MCS per RU comes from the be configuration's MU2 result instead of the ax MU
                // result.
                Wlan80211beMUMcsIndexResult mcsResult = wlanOfdmDisplayResultVsRUMeasurement.Mt8870xSrw.Config.SRWireless.Wlan80211be.MU2.MUMcsIndexResult();
                for (evmIndex1 = 0; evmIndex1 < RUNum; evmIndex1++)
                {
                    // Same mapping as the ax branch, over the be MCS enum; an unmatched value
                    // again leaves that RU's row without a limit.
                    switch (mcsResult.MUMcsIndex[evmIndex1])
                    {
                        case Wlan80211beMUMcsIndex.Mcs0: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits2.UpperLimitMcs0; };
                            break;
                        case Wlan80211beMUMcsIndex.Mcs1: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits2.UpperLimitMcs1; };
                            break;
                        case Wlan80211beMUMcsIndex.Mcs2: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits2.UpperLimitMcs2; };
                            break;
                        case Wlan80211beMUMcsIndex.Mcs3: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits2.UpperLimitMcs3; };
                            break;
                        case Wlan80211beMUMcsIndex.Mcs4: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits2.UpperLimitMcs4; };
                            break;
                        case Wlan80211beMUMcsIndex.Mcs5: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits2.UpperLimitMcs5; };
                            break;
                        case Wlan80211beMUMcsIndex.Mcs6: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits2.UpperLimitMcs6; };
                            break;
                        case Wlan80211beMUMcsIndex.Mcs7: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits2.UpperLimitMcs7; };
                            break;
                        case Wlan80211beMUMcsIndex.Mcs8: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits2.UpperLimitMcs8; };
                            break;
                        case Wlan80211beMUMcsIndex.Mcs9: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits2.UpperLimitMcs9; };
                            break;
                        case Wlan80211beMUMcsIndex.Mcs10: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits2.UpperLimitMcs10; };
                            break;
                        case Wlan80211beMUMcsIndex.Mcs11: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits2.UpperLimitMcs11; };
                            break;
                        case Wlan80211beMUMcsIndex.Mcs12: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits2.UpperLimitMcs12; };
                            break;
                        case Wlan80211beMUMcsIndex.Mcs13: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits2.UpperLimitMcs13; };
                            break;
                        default: evmLimitArr[evmIndex1] = null;
                            break;
                    }
                    if (wlanOfdmDisplayResultVsRUMeasurement.EvmRUResult != null)
                    {
                        // Per-iteration copy for the lambdas, for the same reason as in the ax
                        // branch.
                        int ruIndex = evmIndex1;
                        Add(new BaseNumericResult(string.Format("EVM(dB) #{0}", ruIndex + 1), null,
                           () => wlanOfdmDisplayResultVsRUMeasurement.EvmRUResult.EvmAvgdB[ruIndex],
                           () => wlanOfdmDisplayResultVsRUMeasurement.EvmRUResult.EvmMaxdB[ruIndex],
                           () => wlanOfdmDisplayResultVsRUMeasurement.EvmRUResult.EvmMindB[ruIndex],
                           1d,
                           evmLimitArr[evmIndex1],
                           null,
                           () => wlanOfdmDisplayResultVsRUMeasurement.EvmResult.OfdmEvmPassedOfRU[ruIndex],
                           null,
                           "{0:F1}"));
                    }
                }
                evmIndex1 = 0;
            }
            else if (wlanOfdmDisplayResultVsRUMeasurement.Segment.Standard == WirelessStandard.WLan_Ofdm_Auto)
            {
                // Auto-identified segments carry their own per-user fields, so the MCS is not
                // taken from the ax or be MU configuration.
                WlanOfdmAutoIdentifySegment config = wlanOfdmDisplayResultVsRUMeasurement.Segment as WlanOfdmAutoIdentifySegment;

                for (evmIndex1 = 0; evmIndex1 < RUNum; evmIndex1++)
                {
                    // The MCS for the RU is read as a string from the auto-identified user fields,
                    // one entry per RU index.
                    mcsValueStr = config.AutoIdStandardUserFields.McsIndexUF[evmIndex1];
                    // Strings "0" to "13" map to the 802.11ax limits; any other string, for
                    // example "14", falls back to the MCS 0 limit instead of null, so every
                    // auto-identified RU row carries a limit.
                    switch (mcsValueStr)
                    {
                        case "0": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs0; };
                            break;
                        case "1": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs1; };
                            break;
                        case "2": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs2; };
                            break;
                        case "3": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs3; };
                            break;
                        case "4": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs4; };
                            break;
                        case "5": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs5; };
                            break;
                        case "6": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs6; };
                            break;
                        case "7": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs7; };
                            break;
                        case "8": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs8; };
                            break;
                        case "9": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs9; };
                            break;
                        case "10": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs10; };
                            break;
                        case "11": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs11; };
                            break;
                        case "12": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs12; };
                            break;
                        case "13": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs13; };
                            break;
                        default: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs0; };
                            break;
                    }
                    if (wlanOfdmDisplayResultVsRUMeasurement.EvmRUResult != null)
                    {
                        int ruIndex = evmIndex1;
                        Add(new BaseNumericResult(string.Format("EVM(dB) #{0}", ruIndex + 1), null,
                           () => wlanOfdmDisplayResultVsRUMeasurement.EvmRUResult.EvmAvgdB[ruIndex],
                           () => wlanOfdmDisplayResultVsRUMeasurement.EvmRUResult.EvmMaxdB[ruIndex],
                           () => wlanOfdmDisplayResultVsRUMeasurement.EvmRUResult.EvmMindB[ruIndex],
                           1d,
                           evmLimitArr[evmIndex1],
                           null,
                           () => wlanOfdmDisplayResultVsRUMeasurement.EvmResult.OfdmEvmPassedOfRU[ruIndex],
                           null,
                           "{0:F1}"));
                    }
                }
                evmIndex1 = 0;
            }
            else if (wlanOfdmDisplayResultVsRUMeasurement.Segment.Standard == WirelessStandard.WLan_Ofdm_Auto_320MHz)
            {
                // The 320 MHz auto-identify segment supplies its own user fields, read the same
                // way as in the branch above.
                WlanOfdmAutoIdentify320MHzSegment config = wlanOfdmDisplayResultVsRUMeasurement.Segment as WlanOfdmAutoIdentify320MHzSegment;

                for (evmIndex1 = 0; evmIndex1 < RUNum; evmIndex1++)
                {
                    mcsValueStr = config.AutoIdStandardUserFields.McsIndexUF[evmIndex1];
                    // Same string mapping and MCS 0 fallback as the non-320 MHz branch, still
                    // reading the 802.11ax limit set.
                    switch (mcsValueStr)
                    {
                        case "0": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs0; };
                            break;
                        case "1": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs1; };
                            break;
                        case "2": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs2; };
                            break;
                        case "3": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs3; };
                            break;
                        case "4": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs4; };
                            break;
                        case "5": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs5; };
                            break;
                        case "6": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs6; };
                            break;
                        case "7": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs7; };
                            break;
                        case "8": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs8; };
                            break;
                        case "9": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs9; };
                            break;
                        case "10": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs10; };
                            break;
                        case "11": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs11; };
                            break;
                        case "12": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs12; };
                            break;
                        case "13": evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs13; };
                            break;
                        default: evmLimitArr[evmIndex1] = () => { return mt8870xSrwEvmLimits.UpperLimitMcs0; };
                            break;
                    }
                    if (wlanOfdmDisplayResultVsRUMeasurement.EvmRUResult != null)
                    {
                        int ruIndex = evmIndex1;
                        Add(new BaseNumericResult(string.Format("EVM(dB) #{0}", ruIndex + 1), null,
                           () => wlanOfdmDisplayResultVsRUMeasurement.EvmRUResult.EvmAvgdB[ruIndex],
                           () => wlanOfdmDisplayResultVsRUMeasurement.EvmRUResult.EvmMaxdB[ruIndex],
                           () => wlanOfdmDisplayResultVsRUMeasurement.EvmRUResult.EvmMindB[ruIndex],
                           1d,
                           evmLimitArr[evmIndex1],
                           null,
                           () => wlanOfdmDisplayResultVsRUMeasurement.EvmResult.OfdmEvmPassedOfRU[ruIndex],
                           null,
                           "{0:F1}"));
                    }
                }
                evmIndex1 = 0;
            }

            // Power rows follow all EVM rows, one per RU, for every standard that reaches this
            // method; for RUNum of 4 they are "Power(dBm) #1" to "Power(dBm) #4", with no limit or
            // pass state.
            for (powerIndex = 0; powerIndex < RUNum; powerIndex++)
            {
                if (wlanOfdmDisplayResultVsRUMeasurement.PowerRUResult != null)
                {
                    // Per-iteration copy so each power row's lambdas read their own RU index.
                    int ruIndex = powerIndex;
                    Add(new BaseNumericResult(string.Format("Power(dBm) #{0}", ruIndex + 1), null,
                        () => wlanOfdmDisplayResultVsRUMeasurement.PowerRUResult.PowerAvgdB[ruIndex],
                        () => wlanOfdmDisplayResultVsRUMeasurement.PowerRUResult.PowerMaxdB[ruIndex],
                        () => wlanOfdmDisplayResultVsRUMeasurement.PowerRUResult.PowerMindB[ruIndex],
                        1d, null, null, null, null, "{0:F1}"));
                }
            }
            powerIndex = 0;

            // Imbalance rows are interleaved two per RU, amplitude then phase; for 2 RUs the order
            // is Amplitude #1, Phase #1, Amplitude #2, Phase #2.
            for (imbalanceIndex1 = 0; imbalanceIndex1 < RUNum; imbalanceIndex1++)
            {
                if (wlanOfdmDisplayResultVsRUMeasurement.IqImbalanceRUResult != null)
                {
                    // One copy serves both rows of this RU, so the amplitude and phase rows always
                    // read the same index.
                    int ruIndex = imbalanceIndex1;
                    Add(new BaseNumericResult(string.Format("Amplitude Imbalance(dB) #{0}", ruIndex + 1), null,
                        () => wlanOfdmDisplayResultVsRUMeasurement.IqImbalanceRUResult.AmpAvgdB[ruIndex],
                        () => wlanOfdmDisplayResultVsRUMeasurement.IqImbalanceRUResult.AmpMaxdB[ruIndex],
                        () => wlanOfdmDisplayResultVsRUMeasurement.IqImbalanceRUResult.AmpMindB[ruIndex],
                        1d, null, null, null, null, "{0:F1}"));

                    // The phase row is built the same way as the amplitude row, with average,
                    // maximum and minimum read from the same RU index and one decimal place.
                    Add(new BaseNumericResult(string.Format("Phase Imbalance(degrees) #{0}", ruIndex + 1), null,
                        () => wlanOfdmDisplayResultVsRUMeasurement.IqImbalanceRUResult.PhaseAvgdB[ruIndex],
                        () => wlanOfdmDisplayResultVsRUMeasurement.IqImbalanceRUResult.PhaseMaxdB[ruIndex],
                        () => wlanOfdmDisplayResultVsRUMeasurement.IqImbalanceRUResult.PhaseMindB[ruIndex],
                        1d, null, null, null, null, "{0:F1}"));
                }
            }
            imbalanceIndex1 = 0;
        }

        /// <summary>
        /// The single placeholder row, labelled as average power, is built with null value
        /// arguments and two decimal places; it is what a viewer shows when there is no RU data,
        /// the PPDU format is not MU, or the standard has no RU branch.
        /// </summary>
        private void AddEmptyResults()
        {
            Add(new BaseNumericResult("Average Power (dBm)", null, 1d, null, null, null, null, "{0:F2}"));
        }
    }
}
