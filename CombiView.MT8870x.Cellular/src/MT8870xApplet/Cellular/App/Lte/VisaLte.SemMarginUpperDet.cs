/*
 * Reads upper-margin detection results from the instrument and stores them into caller-supplied
 * FundamentalResult objects. Each method sends one query, gets back a flat list of doubles and
 * splits it into two sets of nine results. The two methods differ only in the PCC or SCC1 argument
 * of the query string. Nothing is shared between calls, so they can run in any order.
 */
using System.Collections.Generic;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    internal partial class VisaLte
    {
        /// <summary>
        /// Fills nine margin results and nine frequency results for PCC from a single query reply.
        /// The reply holds pairs in Det1..Det9 order, with the frequency first and the margin
        /// second in each pair. Every parameter is written through SetResults, and nothing is
        /// returned.
        /// </summary>
        public static void GetFDM_SEM_MarginUpper_Det_PCC(FundamentalResult MarginUpper_Det1, 
                                                                FundamentalResult MarginUpper_Det2, 
                                                                FundamentalResult MarginUpper_Det3, 
                                                                FundamentalResult MarginUpper_Det4, 
                                                                FundamentalResult MarginUpper_Det5, 
                                                                FundamentalResult MarginUpper_Det6, 
                                                                FundamentalResult MarginUpper_Det7, 
                                                                FundamentalResult MarginUpper_Det8, 
                                                                FundamentalResult MarginUpper_Det9, 
                                                                FundamentalResult MarginFreqUpper_Det1, 
                                                                FundamentalResult MarginFreqUpper_Det2, 
                                                                FundamentalResult MarginFreqUpper_Det3, 
                                                                FundamentalResult MarginFreqUpper_Det4, 
                                                                FundamentalResult MarginFreqUpper_Det5, 
                                                                FundamentalResult MarginFreqUpper_Det6, 
                                                                FundamentalResult MarginFreqUpper_Det7, 
                                                                FundamentalResult MarginFreqUpper_Det8, 
                                                                FundamentalResult MarginFreqUpper_Det9)
        {
            var strCmd = new List<double>();
            // The reply must hold at least 18 values, at indices 0 through 17, for the indexing
            // below to succeed. With a shorter list, the List indexer throws
            // ArgumentOutOfRangeException. That happens after any results with lower indices have
            // already been set, so a short reply can leave results partly updated.
            strCmd = VisaMain.QueryDoubleArray("SEMMARGIN_DET_UPPER? PCC");

            // Margins sit at the odd indices 2n-1 for detector n. For example, Det1 reads index 1,
            // Det5 reads index 9 and Det9 reads index 17, the last index read.
            MarginUpper_Det1.SetResults(strCmd[1]);
            MarginUpper_Det2.SetResults(strCmd[3]);
            MarginUpper_Det3.SetResults(strCmd[5]);
            MarginUpper_Det4.SetResults(strCmd[7]);
            MarginUpper_Det5.SetResults(strCmd[9]);
            MarginUpper_Det6.SetResults(strCmd[11]);
            MarginUpper_Det7.SetResults(strCmd[13]);
            MarginUpper_Det8.SetResults(strCmd[15]);
            MarginUpper_Det9.SetResults(strCmd[17]);

            // Frequencies sit at the even indices 2n-2. So Det1 reads index 0 and Det9 reads index
            // 16, each directly before its matching margin in the reply.
            MarginFreqUpper_Det1.SetResults(strCmd[0]);
            MarginFreqUpper_Det2.SetResults(strCmd[2]);
            MarginFreqUpper_Det3.SetResults(strCmd[4]);
            MarginFreqUpper_Det4.SetResults(strCmd[6]);
            MarginFreqUpper_Det5.SetResults(strCmd[8]);
            MarginFreqUpper_Det6.SetResults(strCmd[10]);
            MarginFreqUpper_Det7.SetResults(strCmd[12]);
            MarginFreqUpper_Det8.SetResults(strCmd[14]);
            MarginFreqUpper_Det9.SetResults(strCmd[16]);
        }

        /// <summary>
        /// Same index layout and 18-value requirement as the PCC method, but it targets SCC1. A
        /// change to the pairing order must be made in both methods to keep them consistent.
        /// </summary>
        public static void GetFDM_SEM_MarginUpper_Det_SCC1(FundamentalResult MarginUpper_Det1,
                                                                FundamentalResult MarginUpper_Det2,
                                                                FundamentalResult MarginUpper_Det3,
                                                                FundamentalResult MarginUpper_Det4,
                                                                FundamentalResult MarginUpper_Det5,
                                                                FundamentalResult MarginUpper_Det6,
                                                                FundamentalResult MarginUpper_Det7,
                                                                FundamentalResult MarginUpper_Det8,
                                                                FundamentalResult MarginUpper_Det9,
                                                                FundamentalResult MarginFreqUpper_Det1,
                                                                FundamentalResult MarginFreqUpper_Det2,
                                                                FundamentalResult MarginFreqUpper_Det3,
                                                                FundamentalResult MarginFreqUpper_Det4,
                                                                FundamentalResult MarginFreqUpper_Det5,
                                                                FundamentalResult MarginFreqUpper_Det6,
                                                                FundamentalResult MarginFreqUpper_Det7,
                                                                FundamentalResult MarginFreqUpper_Det8,
                                                                FundamentalResult MarginFreqUpper_Det9)
        {
            var strCmd = new List<double>();
            // Only the trailing argument differs from the PCC query, and the reply is read with
            // the same interleaved layout.
            strCmd = VisaMain.QueryDoubleArray("SEMMARGIN_DET_UPPER? SCC1");

            MarginUpper_Det1.SetResults(strCmd[1]);
            MarginUpper_Det2.SetResults(strCmd[3]);
            MarginUpper_Det3.SetResults(strCmd[5]);
            MarginUpper_Det4.SetResults(strCmd[7]);
            MarginUpper_Det5.SetResults(strCmd[9]);
            MarginUpper_Det6.SetResults(strCmd[11]);
            MarginUpper_Det7.SetResults(strCmd[13]);
            MarginUpper_Det8.SetResults(strCmd[15]);
            MarginUpper_Det9.SetResults(strCmd[17]);

            // Even indices again carry frequencies here. For example, Det4 gets index 6, paired
            // with its margin at index 7.
            MarginFreqUpper_Det1.SetResults(strCmd[0]);
            MarginFreqUpper_Det2.SetResults(strCmd[2]);
            MarginFreqUpper_Det3.SetResults(strCmd[4]);
            MarginFreqUpper_Det4.SetResults(strCmd[6]);
            MarginFreqUpper_Det5.SetResults(strCmd[8]);
            MarginFreqUpper_Det6.SetResults(strCmd[10]);
            MarginFreqUpper_Det7.SetResults(strCmd[12]);
            MarginFreqUpper_Det8.SetResults(strCmd[14]);
            MarginFreqUpper_Det9.SetResults(strCmd[16]);
        }
    }
}
