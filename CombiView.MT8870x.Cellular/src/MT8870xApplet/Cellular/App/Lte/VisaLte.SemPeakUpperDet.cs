/*
 * Reads upper-side peak detection results from the instrument and copies them into
 * FundamentalResult objects supplied by the caller. Each method sends one query through
 * VisaMain.QueryDoubleArray and receives a flat list of doubles. It reads that list as consecutive
 * pairs: the even index feeds a PeakFreqUpper result, and the odd index after it feeds the
 * matching PeakUpper result. The methods differ only in the query argument and in how many pairs
 * they use: twelve for the query with no suffix, and nine each for the PCC and SCC1 queries. They
 * keep no state and need no call order among themselves.
 */
using System.Collections.Generic;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    partial class VisaLte
    {
        /// <summary>
        /// Fills twelve level/frequency pairs, so the reply must hold at least 24 values (indices 0
        /// to 23); any values past index 23 are ignored.
        /// </summary>
        public static void GetFDM_SEM_PeakUpper_Det_ContCC(FundamentalResult PeakUpper_Det1,
            FundamentalResult PeakUpper_Det2,
            FundamentalResult PeakUpper_Det3,
            FundamentalResult PeakUpper_Det4,
            FundamentalResult PeakUpper_Det5,
            FundamentalResult PeakUpper_Det6,
            FundamentalResult PeakUpper_Det7,
            FundamentalResult PeakUpper_Det8,
            FundamentalResult PeakUpper_Det9,
            FundamentalResult PeakUpper_Det10,
            FundamentalResult PeakUpper_Det11,
            FundamentalResult PeakUpper_Det12,
            FundamentalResult PeakFreqUpper_Det1,
            FundamentalResult PeakFreqUpper_Det2,
            FundamentalResult PeakFreqUpper_Det3,
            FundamentalResult PeakFreqUpper_Det4,
            FundamentalResult PeakFreqUpper_Det5,
            FundamentalResult PeakFreqUpper_Det6,
            FundamentalResult PeakFreqUpper_Det7,
            FundamentalResult PeakFreqUpper_Det8,
            FundamentalResult PeakFreqUpper_Det9,
            FundamentalResult PeakFreqUpper_Det10,
            FundamentalResult PeakFreqUpper_Det11,
            FundamentalResult PeakFreqUpper_Det12)

        {
            List<double> buf = new List<double>();
            // The reply replaces the empty list created above. Indexing below assumes the reply is
            // long enough, and the List indexer throws ArgumentOutOfRangeException on a shorter
            // one.
            buf = VisaMain.QueryDoubleArray("SEMLVL_DET_UPPER?");

            // Levels sit at odd indices: detector k reads buf[2k - 1], so Det1 takes buf[1] and
            // Det12 takes buf[23]. Every frequency index is below the highest level index, so a
            // reply that is too short always throws in this block. Some levels may already be set
            // by then, but no frequency is written.
            PeakUpper_Det1.SetResults(buf[1]);
            PeakUpper_Det2.SetResults(buf[3]);
            PeakUpper_Det3.SetResults(buf[5]);
            PeakUpper_Det4.SetResults(buf[7]);
            PeakUpper_Det5.SetResults(buf[9]);
            PeakUpper_Det6.SetResults(buf[11]);
            PeakUpper_Det7.SetResults(buf[13]);
            PeakUpper_Det8.SetResults(buf[15]);
            PeakUpper_Det9.SetResults(buf[17]);
            PeakUpper_Det10.SetResults(buf[19]);
            PeakUpper_Det11.SetResults(buf[21]);
            PeakUpper_Det12.SetResults(buf[23]);

            // Each frequency sits at the even index just before its level: detector k reads
            // buf[2(k - 1)], so Det3 takes buf[4] and pairs with the level from buf[5].
            PeakFreqUpper_Det1.SetResults(buf[0]);
            PeakFreqUpper_Det2.SetResults(buf[2]);
            PeakFreqUpper_Det3.SetResults(buf[4]);
            PeakFreqUpper_Det4.SetResults(buf[6]);
            PeakFreqUpper_Det5.SetResults(buf[8]);
            PeakFreqUpper_Det6.SetResults(buf[10]);
            PeakFreqUpper_Det7.SetResults(buf[12]);
            PeakFreqUpper_Det8.SetResults(buf[14]);
            PeakFreqUpper_Det9.SetResults(buf[16]);
            PeakFreqUpper_Det10.SetResults(buf[18]);
            PeakFreqUpper_Det11.SetResults(buf[20]);
            PeakFreqUpper_Det12.SetResults(buf[22]);
        }

        /// <summary>
        /// Uses the same pairing as the twelve-detector method, but for the PCC query and only nine
        /// pairs. The reply therefore needs at least 18 values (indices 0 to 17).
        /// </summary>
        public static void GetFDM_SEM_PeakUpper_Det_PCC(FundamentalResult PeakUpper_Det1,
            FundamentalResult PeakUpper_Det2,
            FundamentalResult PeakUpper_Det3,
            FundamentalResult PeakUpper_Det4,
            FundamentalResult PeakUpper_Det5,
            FundamentalResult PeakUpper_Det6,
            FundamentalResult PeakUpper_Det7,
            FundamentalResult PeakUpper_Det8,
            FundamentalResult PeakUpper_Det9,
            FundamentalResult PeakFreqUpper_Det1,
            FundamentalResult PeakFreqUpper_Det2,
            FundamentalResult PeakFreqUpper_Det3,
            FundamentalResult PeakFreqUpper_Det4,
            FundamentalResult PeakFreqUpper_Det5,
            FundamentalResult PeakFreqUpper_Det6,
            FundamentalResult PeakFreqUpper_Det7,
            FundamentalResult PeakFreqUpper_Det8,
            FundamentalResult PeakFreqUpper_Det9)

        {
            List<double> buf = new List<double>();
            // A reply with fewer than 18 values throws while the levels are being set, because the
            // highest index read, 17, is a level.
            buf = VisaMain.QueryDoubleArray("SEMLVL_DET_UPPER? PCC");

            // Detector k takes its level from buf[2k - 1], so Det9 ends at buf[17].
            PeakUpper_Det1.SetResults(buf[1]);
            PeakUpper_Det2.SetResults(buf[3]);
            PeakUpper_Det3.SetResults(buf[5]);
            PeakUpper_Det4.SetResults(buf[7]);
            PeakUpper_Det5.SetResults(buf[9]);
            PeakUpper_Det6.SetResults(buf[11]);
            PeakUpper_Det7.SetResults(buf[13]);
            PeakUpper_Det8.SetResults(buf[15]);
            PeakUpper_Det9.SetResults(buf[17]);

            // Detector k takes its frequency from buf[2(k - 1)], so Det9 takes buf[16].
            PeakFreqUpper_Det1.SetResults(buf[0]);
            PeakFreqUpper_Det2.SetResults(buf[2]);
            PeakFreqUpper_Det3.SetResults(buf[4]);
            PeakFreqUpper_Det4.SetResults(buf[6]);
            PeakFreqUpper_Det5.SetResults(buf[8]);
            PeakFreqUpper_Det6.SetResults(buf[10]);
            PeakFreqUpper_Det7.SetResults(buf[12]);
            PeakFreqUpper_Det8.SetResults(buf[14]);
            PeakFreqUpper_Det9.SetResults(buf[16]);
        }


        /// <summary>
        /// Matches the PCC method except that the query argument is SCC1; it uses nine pairs at
        /// indices 0 to 17.
        /// </summary>
        public static void GetFDM_SEM_PeakUpper_Det_SCC1(FundamentalResult PeakUpper_Det1,
            FundamentalResult PeakUpper_Det2,
            FundamentalResult PeakUpper_Det3,
            FundamentalResult PeakUpper_Det4,
            FundamentalResult PeakUpper_Det5,
            FundamentalResult PeakUpper_Det6,
            FundamentalResult PeakUpper_Det7,
            FundamentalResult PeakUpper_Det8,
            FundamentalResult PeakUpper_Det9,
            FundamentalResult PeakFreqUpper_Det1,
            FundamentalResult PeakFreqUpper_Det2,
            FundamentalResult PeakFreqUpper_Det3,
            FundamentalResult PeakFreqUpper_Det4,
            FundamentalResult PeakFreqUpper_Det5,
            FundamentalResult PeakFreqUpper_Det6,
            FundamentalResult PeakFreqUpper_Det7,
            FundamentalResult PeakFreqUpper_Det8,
            FundamentalResult PeakFreqUpper_Det9)

        {
            List<double> buf = new List<double>();
            // As with the PCC query, a reply with fewer than 18 values fails in the level block
            // before any frequency is written.
            buf = VisaMain.QueryDoubleArray("SEMLVL_DET_UPPER? SCC1");

            // Odd indices 1 to 17 hold the nine levels.
            PeakUpper_Det1.SetResults(buf[1]);
            PeakUpper_Det2.SetResults(buf[3]);
            PeakUpper_Det3.SetResults(buf[5]);
            PeakUpper_Det4.SetResults(buf[7]);
            PeakUpper_Det5.SetResults(buf[9]);
            PeakUpper_Det6.SetResults(buf[11]);
            PeakUpper_Det7.SetResults(buf[13]);
            PeakUpper_Det8.SetResults(buf[15]);
            PeakUpper_Det9.SetResults(buf[17]);

            // Even indices 0 to 16 hold the nine frequencies, each paired with the level one index
            // above it.
            PeakFreqUpper_Det1.SetResults(buf[0]);
            PeakFreqUpper_Det2.SetResults(buf[2]);
            PeakFreqUpper_Det3.SetResults(buf[4]);
            PeakFreqUpper_Det4.SetResults(buf[6]);
            PeakFreqUpper_Det5.SetResults(buf[8]);
            PeakFreqUpper_Det6.SetResults(buf[10]);
            PeakFreqUpper_Det7.SetResults(buf[12]);
            PeakFreqUpper_Det8.SetResults(buf[14]);
            PeakFreqUpper_Det9.SetResults(buf[16]);
        }
    }
}
