/*
 * Reads spectrum-emission-mask peak results for nine detectors from the instrument and stores them
 * in caller-supplied result objects. Each method sends one query through VisaMain.QueryDoubleArray
 * and gets back a flat list of doubles. It then splits that list into interleaved pairs: each even
 * index goes to a frequency result and the following odd index to a level result. The two
 * lower-side methods differ only in the PCC or SCC1 suffix on their query, and the upper-side
 * method sends its query with no suffix. No state is kept between calls, so the methods can be
 * called in any order.
 */
using System;
using System.Collections.Generic;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    partial class VisaLte
    {

        /// <summary>
        /// Fills nine level results and nine frequency results from one PCC lower-side query; every
        /// argument must be non-null, since each one has SetResults called on it unconditionally.
        /// </summary>
        public static void GetFDM_SEM_PeakLower_Det_PCC(FundamentalResult PeakLower_Det1, FundamentalResult PeakLower_Det2, FundamentalResult PeakLower_Det3, FundamentalResult PeakLower_Det4, FundamentalResult PeakLower_Det5, FundamentalResult PeakLower_Det6, FundamentalResult PeakLower_Det7, FundamentalResult PeakLower_Det8, FundamentalResult PeakLower_Det9, FundamentalResult PeakFreqLower_Det1, FundamentalResult PeakFreqLower_Det2, FundamentalResult PeakFreqLower_Det3, FundamentalResult PeakFreqLower_Det4, FundamentalResult PeakFreqLower_Det5, FundamentalResult PeakFreqLower_Det6, FundamentalResult PeakFreqLower_Det7, FundamentalResult PeakFreqLower_Det8, FundamentalResult PeakFreqLower_Det9)
        {
            List<Double> TempList = new List<Double>();
            // The reply must hold at least 18 values: with fewer, the List indexer throws
            // ArgumentOutOfRangeException partway through, and results already set before the
            // throw keep their new values.
            TempList = VisaMain.QueryDoubleArray("SEMLVL_DET_LOWER? PCC");

            // Levels sit at odd indices, so detector n reads index 2n−1; for example, Det4 reads
            // TempList[7] and Det9 reads TempList[17], the last value used.
            PeakLower_Det1.SetResults(TempList[1]);
            PeakLower_Det2.SetResults(TempList[3]);
            PeakLower_Det3.SetResults(TempList[5]);
            PeakLower_Det4.SetResults(TempList[7]);
            PeakLower_Det5.SetResults(TempList[9]);
            PeakLower_Det6.SetResults(TempList[11]);
            PeakLower_Det7.SetResults(TempList[13]);
            PeakLower_Det8.SetResults(TempList[15]);
            PeakLower_Det9.SetResults(TempList[17]);

            // Frequencies sit at the even index just before each level, 2n−2; for example, Det4
            // reads TempList[6], pairing it with the level at index 7. Values beyond index 17 are
            // ignored.
            PeakFreqLower_Det1.SetResults(TempList[0]);
            PeakFreqLower_Det2.SetResults(TempList[2]);
            PeakFreqLower_Det3.SetResults(TempList[4]);
            PeakFreqLower_Det4.SetResults(TempList[6]);
            PeakFreqLower_Det5.SetResults(TempList[8]);
            PeakFreqLower_Det6.SetResults(TempList[10]);
            PeakFreqLower_Det7.SetResults(TempList[12]);
            PeakFreqLower_Det8.SetResults(TempList[14]);
            PeakFreqLower_Det9.SetResults(TempList[16]);
        }

        /// <summary>
        /// Same index layout and argument rules as the PCC method; only the query suffix differs,
        /// so changes to the pairing must be made in all three methods.
        /// </summary>
        public static void GetFDM_SEM_PeakLower_Det_SCC1(FundamentalResult PeakLower_Det1, FundamentalResult PeakLower_Det2, FundamentalResult PeakLower_Det3, FundamentalResult PeakLower_Det4, FundamentalResult PeakLower_Det5, FundamentalResult PeakLower_Det6, FundamentalResult PeakLower_Det7, FundamentalResult PeakLower_Det8, FundamentalResult PeakLower_Det9, FundamentalResult PeakFreqLower_Det1, FundamentalResult PeakFreqLower_Det2, FundamentalResult PeakFreqLower_Det3, FundamentalResult PeakFreqLower_Det4, FundamentalResult PeakFreqLower_Det5, FundamentalResult PeakFreqLower_Det6, FundamentalResult PeakFreqLower_Det7, FundamentalResult PeakFreqLower_Det8, FundamentalResult PeakFreqLower_Det9)
        {
            List<Double> TempList = new List<Double>();
            // Uses the SCC1 suffix, so it needs its own query, separate from the PCC read.
            TempList = VisaMain.QueryDoubleArray("SEMLVL_DET_LOWER? SCC1");

            PeakLower_Det1.SetResults(TempList[1]);
            PeakLower_Det2.SetResults(TempList[3]);
            PeakLower_Det3.SetResults(TempList[5]);
            PeakLower_Det4.SetResults(TempList[7]);
            PeakLower_Det5.SetResults(TempList[9]);
            PeakLower_Det6.SetResults(TempList[11]);
            PeakLower_Det7.SetResults(TempList[13]);
            PeakLower_Det8.SetResults(TempList[15]);
            PeakLower_Det9.SetResults(TempList[17]);

            PeakFreqLower_Det1.SetResults(TempList[0]);
            PeakFreqLower_Det2.SetResults(TempList[2]);
            PeakFreqLower_Det3.SetResults(TempList[4]);
            PeakFreqLower_Det4.SetResults(TempList[6]);
            PeakFreqLower_Det5.SetResults(TempList[8]);
            PeakFreqLower_Det6.SetResults(TempList[10]);
            PeakFreqLower_Det7.SetResults(TempList[12]);
            PeakFreqLower_Det8.SetResults(TempList[14]);
            PeakFreqLower_Det9.SetResults(TempList[16]);
        }

        /// <summary>
        /// Upper-side counterpart of the lower methods, with the same 18-value, odd-level,
        /// even-frequency layout.
        /// </summary>
        public static void GetFDM_SEM_PeakUpper_Det(FundamentalResult PeakUpper_Det1, FundamentalResult PeakUpper_Det2, FundamentalResult PeakUpper_Det3, FundamentalResult PeakUpper_Det4, FundamentalResult PeakUpper_Det5, FundamentalResult PeakUpper_Det6, FundamentalResult PeakUpper_Det7, FundamentalResult PeakUpper_Det8, FundamentalResult PeakUpper_Det9, FundamentalResult PeakFreqUpper_Det1, FundamentalResult PeakFreqUpper_Det2, FundamentalResult PeakFreqUpper_Det3, FundamentalResult PeakFreqUpper_Det4, FundamentalResult PeakFreqUpper_Det5, FundamentalResult PeakFreqUpper_Det6, FundamentalResult PeakFreqUpper_Det7, FundamentalResult PeakFreqUpper_Det8, FundamentalResult PeakFreqUpper_Det9)
        {
            List<Double> TempList = new List<Double>();
            // Unlike the lower queries, this one carries no suffix, so this method has no separate
            // SCC1 variant.
            TempList = VisaMain.QueryDoubleArray("SEMLVL_DET_UPPER?");

            PeakUpper_Det1.SetResults(TempList[1]);
            PeakUpper_Det2.SetResults(TempList[3]);
            PeakUpper_Det3.SetResults(TempList[5]);
            PeakUpper_Det4.SetResults(TempList[7]);
            PeakUpper_Det5.SetResults(TempList[9]);
            PeakUpper_Det6.SetResults(TempList[11]);
            PeakUpper_Det7.SetResults(TempList[13]);
            PeakUpper_Det8.SetResults(TempList[15]);
            PeakUpper_Det9.SetResults(TempList[17]);

            // Even indices 0 through 16 map to frequency detectors 1 through 9, mirroring the
            // lower-side methods.
            PeakFreqUpper_Det1.SetResults(TempList[0]);
            PeakFreqUpper_Det2.SetResults(TempList[2]);
            PeakFreqUpper_Det3.SetResults(TempList[4]);
            PeakFreqUpper_Det4.SetResults(TempList[6]);
            PeakFreqUpper_Det5.SetResults(TempList[8]);
            PeakFreqUpper_Det6.SetResults(TempList[10]);
            PeakFreqUpper_Det7.SetResults(TempList[12]);
            PeakFreqUpper_Det8.SetResults(TempList[14]);
            PeakFreqUpper_Det9.SetResults(TempList[16]);
        }
    }
}
