/*
 * Reads lower-side SEM margin results from the instrument with one VISA query and hands them to
 * the FundamentalResult objects the caller passes in. Each of the three static methods sends its
 * query through VisaMain.QueryDoubleArray and reads the reply as a flat list of interleaved pairs.
 * In each pair, the even index goes to a MarginFreqLower_DetN object and the odd index goes to the
 * matching MarginLower_DetN object. The plain and ContCC variants send the same query text but
 * read nine and twelve pairs. The PCC variant adds a PCC argument to the query and reads nine
 * pairs. The methods keep no state of their own between calls.
 */
using System.Collections.Generic;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    partial class VisaLte
    {
        /// <summary>
        /// Get Frequency Deviation SEM Margin Lower(det) Result From 8870C
        /// </summary>
        /// <param name="MarginLower_Det1"></param>
        /// <param name="MarginLower_Det2"></param>
        /// <param name="MarginLower_Det3"></param>
        /// <param name="MarginLower_Det4"></param>
        /// <param name="MarginLower_Det5"></param>
        /// <param name="MarginLower_Det6"></param>
        /// <param name="MarginLower_Det7"></param>
        /// <param name="MarginLower_Det8"></param>
        /// <param name="MarginLower_Det9"></param>

        public static void GetFDM_SEM_MarginLower_Det(
                                               FundamentalResult MarginLower_Det1,
                                              FundamentalResult MarginLower_Det2,
                                              FundamentalResult MarginLower_Det3,
                                              FundamentalResult MarginLower_Det4,
                                              FundamentalResult MarginLower_Det5,
                                              FundamentalResult MarginLower_Det6,
                                              FundamentalResult MarginLower_Det7,
                                              FundamentalResult MarginLower_Det8,
                                              FundamentalResult MarginLower_Det9,
                                              FundamentalResult MarginFreqLower_Det1,
                                              FundamentalResult MarginFreqLower_Det2,
                                              FundamentalResult MarginFreqLower_Det3,
                                              FundamentalResult MarginFreqLower_Det4,
                                              FundamentalResult MarginFreqLower_Det5,
                                              FundamentalResult MarginFreqLower_Det6,
                                              FundamentalResult MarginFreqLower_Det7,
                                              FundamentalResult MarginFreqLower_Det8,
                                              FundamentalResult MarginFreqLower_Det9)
        {
            // The reply is indexed at fixed positions without checking its length, so it must hold
            // at least 18 values. A shorter list makes the List indexer throw
            // ArgumentOutOfRangeException partway through the assignments below, leaving some
            // result objects updated and others not.
            List<double> resultlist = new List<double>();
            // The reply is treated as a flat list in which detector N occupies positions 2N-2 and
            // 2N-1. For example, detector 4 uses indices 6 and 7. Values past index 17 are never
            // read by this method.
            resultlist = VisaMain.QueryDoubleArray("SEMMARGIN_DET_LOWER?");

            // Odd indices carry the margin values: detector N reads index 2N-1, so Det1 takes
            // index 1 and Det9 takes index 17. Only the first argument of SetResults carries data.
            // The five other numeric slots get NaN, followed by null and two empty strings, the
            // same for every detector.
            MarginLower_Det1.SetResults(resultlist[1], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginLower_Det2.SetResults(resultlist[3], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginLower_Det3.SetResults(resultlist[5], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginLower_Det4.SetResults(resultlist[7], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginLower_Det5.SetResults(resultlist[9], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginLower_Det6.SetResults(resultlist[11], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginLower_Det7.SetResults(resultlist[13], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginLower_Det8.SetResults(resultlist[15], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginLower_Det9.SetResults(resultlist[17], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");

            // Even indices carry the value paired with each margin: detector N reads index 2N-2,
            // so Det1 takes index 0 and Det9 takes index 16. These run only after all margin
            // assignments. With a 10-value reply, MarginLower_Det1 to Det5 are set from indices 1
            // to 9, the Det6 read of index 11 throws, and no MarginFreqLower object is touched.
            MarginFreqLower_Det1.SetResults(resultlist[0], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginFreqLower_Det2.SetResults(resultlist[2], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginFreqLower_Det3.SetResults(resultlist[4], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginFreqLower_Det4.SetResults(resultlist[6], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginFreqLower_Det5.SetResults(resultlist[8], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginFreqLower_Det6.SetResults(resultlist[10], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginFreqLower_Det7.SetResults(resultlist[12], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginFreqLower_Det8.SetResults(resultlist[14], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            // Index 16 is the last even position read; together with index 17 above, it closes the
            // nine-pair layout.
            MarginFreqLower_Det9.SetResults(resultlist[16], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
        }

        /// <summary>
        /// Uses the same query text and interleaved layout as GetFDM_SEM_MarginLower_Det, extended
        /// to twelve detector pairs, so the reply must hold at least 24 values. With exactly 18
        /// values, margin detectors 1 to 9 are filled, the read of index 19 for Det10 throws, and
        /// no frequency entries are set.
        /// </summary>
        public static void GetFDM_SEM_MarginLower_Det_ContCC(
                                                FundamentalResult MarginLower_Det1,
                                              FundamentalResult MarginLower_Det2,
                                              FundamentalResult MarginLower_Det3,
                                              FundamentalResult MarginLower_Det4,
                                              FundamentalResult MarginLower_Det5,
                                              FundamentalResult MarginLower_Det6,
                                              FundamentalResult MarginLower_Det7,
                                              FundamentalResult MarginLower_Det8,
                                              FundamentalResult MarginLower_Det9,
                                              FundamentalResult MarginLower_Det10,
                                              FundamentalResult MarginLower_Det11,
                                              FundamentalResult MarginLower_Det12,

                                              FundamentalResult MarginFreqLower_Det1,
                                              FundamentalResult MarginFreqLower_Det2,
                                              FundamentalResult MarginFreqLower_Det3,
                                              FundamentalResult MarginFreqLower_Det4,
                                              FundamentalResult MarginFreqLower_Det5,
                                              FundamentalResult MarginFreqLower_Det6,
                                              FundamentalResult MarginFreqLower_Det7,
                                              FundamentalResult MarginFreqLower_Det8,
                                              FundamentalResult MarginFreqLower_Det9,
                                              FundamentalResult MarginFreqLower_Det10,
                                              FundamentalResult MarginFreqLower_Det11,
                                              FundamentalResult MarginFreqLower_Det12)
        {
            List<double> resultlist = new List<double>();
            // No carrier argument is appended, so this shares its query with the nine-pair method.
            // The two methods differ only in how many entries they consume from the reply.
            resultlist = VisaMain.QueryDoubleArray("SEMMARGIN_DET_LOWER?");

            MarginLower_Det1.SetResults(resultlist[1], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginLower_Det2.SetResults(resultlist[3], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginLower_Det3.SetResults(resultlist[5], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginLower_Det4.SetResults(resultlist[7], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginLower_Det5.SetResults(resultlist[9], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginLower_Det6.SetResults(resultlist[11], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginLower_Det7.SetResults(resultlist[13], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginLower_Det8.SetResults(resultlist[15], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginLower_Det9.SetResults(resultlist[17], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            // Detectors 10 to 12 continue the odd-index sequence: 2×10-1 = 19, then 21 and 23.
            MarginLower_Det10.SetResults(resultlist[19], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginLower_Det11.SetResults(resultlist[21], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginLower_Det12.SetResults(resultlist[23], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");

            // Frequency entries again take the even positions, running from index 0 for Det1 to
            // index 22 for Det12. As in the nine-pair method, they are written only after every
            // margin entry has been read successfully.
            MarginFreqLower_Det1.SetResults(resultlist[0], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginFreqLower_Det2.SetResults(resultlist[2], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginFreqLower_Det3.SetResults(resultlist[4], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginFreqLower_Det4.SetResults(resultlist[6], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginFreqLower_Det5.SetResults(resultlist[8], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginFreqLower_Det6.SetResults(resultlist[10], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginFreqLower_Det7.SetResults(resultlist[12], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginFreqLower_Det8.SetResults(resultlist[14], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginFreqLower_Det9.SetResults(resultlist[16], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginFreqLower_Det10.SetResults(resultlist[18], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginFreqLower_Det11.SetResults(resultlist[20], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            // Index 22 is the last even position used and index 23, read above, is the highest
            // index overall. This is why the reply needs at least 24 entries.
            MarginFreqLower_Det12.SetResults(resultlist[22], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");

        }

        /// <summary>
        /// Uses the same index mapping as GetFDM_SEM_MarginLower_Det: nine pairs, at least 18
        /// values, margin at 2N-1 and frequency at 2N-2. Only the query differs, carrying a PCC
        /// argument after the command.
        /// </summary>
        public static void GetFDM_SEM_MarginLower_Det_PCC(
                                               FundamentalResult MarginLower_Det1,
                                              FundamentalResult MarginLower_Det2,
                                              FundamentalResult MarginLower_Det3,
                                              FundamentalResult MarginLower_Det4,
                                              FundamentalResult MarginLower_Det5,
                                              FundamentalResult MarginLower_Det6,
                                              FundamentalResult MarginLower_Det7,
                                              FundamentalResult MarginLower_Det8,
                                              FundamentalResult MarginLower_Det9,
                                              FundamentalResult MarginFreqLower_Det1,
                                              FundamentalResult MarginFreqLower_Det2,
                                              FundamentalResult MarginFreqLower_Det3,
                                              FundamentalResult MarginFreqLower_Det4,
                                              FundamentalResult MarginFreqLower_Det5,
                                              FundamentalResult MarginFreqLower_Det6,
                                              FundamentalResult MarginFreqLower_Det7,
                                              FundamentalResult MarginFreqLower_Det8,
                                              FundamentalResult MarginFreqLower_Det9)
        {
            List<double> resultlist = new List<double>();
            // The argument follows the command after a single space inside the query string. The
            // reply is parsed with the same fixed offsets as the query without the argument, so
            // both replies must share one layout for the detector numbering to line up.
            resultlist = VisaMain.QueryDoubleArray("SEMMARGIN_DET_LOWER? PCC");

            // Margin values for the PCC query are read from odd positions, Det1 at index 1 through
            // Det9 at index 17. A reply shorter than 18 values throws here or in the lines below,
            // before any frequency result is written.
            MarginLower_Det1.SetResults(resultlist[1], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginLower_Det2.SetResults(resultlist[3], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginLower_Det3.SetResults(resultlist[5], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginLower_Det4.SetResults(resultlist[7], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginLower_Det5.SetResults(resultlist[9], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginLower_Det6.SetResults(resultlist[11], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginLower_Det7.SetResults(resultlist[13], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginLower_Det8.SetResults(resultlist[15], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginLower_Det9.SetResults(resultlist[17], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");

            // Frequency values for the PCC query come from even positions, indices 0 to 16. They
            // are written after all nine margin values, in the same order as the other two
            // methods.
            MarginFreqLower_Det1.SetResults(resultlist[0], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginFreqLower_Det2.SetResults(resultlist[2], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginFreqLower_Det3.SetResults(resultlist[4], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginFreqLower_Det4.SetResults(resultlist[6], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginFreqLower_Det5.SetResults(resultlist[8], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginFreqLower_Det6.SetResults(resultlist[10], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginFreqLower_Det7.SetResults(resultlist[12], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginFreqLower_Det8.SetResults(resultlist[14], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            MarginFreqLower_Det9.SetResults(resultlist[16], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
        }
   }
}
