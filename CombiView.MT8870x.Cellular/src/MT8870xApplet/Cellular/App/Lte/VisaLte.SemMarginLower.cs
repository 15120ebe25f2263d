/*
 * Pulls spectrum emission mask results from the instrument and copies them into FundamentalResult
 * objects passed in by the caller. Each method sends one query string through
 * VisaMain.QueryDoubleArray and gets back a flat list of doubles. It reads that list as
 * consecutive pairs: the even index holds a frequency and the next odd index holds the matching
 * level or margin, so segment k (counting from 1) has its value at index 2k-1 and its frequency at
 * 2k-2. Only the first SetResults argument carries data, and the other five are always NaN. The
 * methods share no state and can run in any order, but each overwrites whatever its result objects
 * held before.
 */
using System.Collections.Generic;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using System.Windows.Documents;
using System.Windows.Forms;
using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    partial class VisaLte
    {
        #region PeakUpper FDM SEM Measurement
        /// <summary>
        /// Reads six pairs from the plain upper-level query, so the reply must hold at least 12
        /// numbers, and anything past index 11 is ignored. For example, a reply of [f1, L1, f2, L2,
        /// ...] gives PeakUpper1 = L1 and PeakFreqUpper_F1 = f1.
        /// </summary>
        public static void GetFDM_SEM_PeakUpper_ContCC(
          FundamentalResult PeakUpper1,
          FundamentalResult PeakUpper2,
          FundamentalResult PeakUpper3,
          FundamentalResult PeakUpper4,
          FundamentalResult PeakUpper5,
          FundamentalResult PeakUpper6,
          FundamentalResult PeakFreqUpper_F1,
          FundamentalResult PeakFreqUpper_F2,
          FundamentalResult PeakFreqUpper_F3,
          FundamentalResult PeakFreqUpper_F4,
          FundamentalResult PeakFreqUpper_F5,
          FundamentalResult PeakFreqUpper_F6)
        {
            List<double> measures = new List<double>();
            // The list created on the line above is replaced by whatever the query returns, and
            // only the returned list is indexed below.
            measures = VisaMain.QueryDoubleArray("SEMLVL_UPPER?");

            //Event Result
            PeakUpper1.SetResults(measures[1], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            // Values are written in index order, so a short reply throws
            // ArgumentOutOfRangeException partway through. With nine numbers, PeakUpper1 to
            // PeakUpper4 are set from indices 1, 3, 5 and 7, then index 9 fails, and PeakUpper5,
            // PeakUpper6 and every frequency result keep their old contents.
            PeakUpper2.SetResults(measures[3], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            PeakUpper3.SetResults(measures[5], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            PeakUpper4.SetResults(measures[7], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            PeakUpper5.SetResults(measures[9], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            PeakUpper6.SetResults(measures[11], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);

            // Frequencies are written only after all six levels succeed, so a frequency result is
            // never updated unless every level was.
            PeakFreqUpper_F1.SetResults(measures[0], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            PeakFreqUpper_F2.SetResults(measures[2], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            PeakFreqUpper_F3.SetResults(measures[4], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            PeakFreqUpper_F4.SetResults(measures[6], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            PeakFreqUpper_F5.SetResults(measures[8], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            PeakFreqUpper_F6.SetResults(measures[10], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);

        }
        // PCC
        public static void GetFDM_SEM_PeakUpper_PCC(
          FundamentalResult PeakUpper1,
          FundamentalResult PeakUpper2,
          FundamentalResult PeakUpper3,
          FundamentalResult PeakUpper4,
          FundamentalResult PeakFreqUpper_F1,
          FundamentalResult PeakFreqUpper_F2,
          FundamentalResult PeakFreqUpper_F3,
          FundamentalResult PeakFreqUpper_F4)
        {
            List<double> measures = new List<double>();
            // Uses the same pairing as the six-pair version, but the query carries the PCC
            // argument and only four pairs are read, so at least eight numbers are needed.
            measures = VisaMain.QueryDoubleArray("SEMLVL_UPPER? PCC");
            //Event Result
            PeakUpper1.SetResults(measures[1], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            // Levels use indices 1, 3, 5 and 7, and frequencies use 0, 2, 4 and 6. A reply of
            // seven numbers updates PeakUpper1 to PeakUpper3 and then throws at index 7.
            PeakUpper2.SetResults(measures[3], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            PeakUpper3.SetResults(measures[5], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            PeakUpper4.SetResults(measures[7], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            PeakFreqUpper_F1.SetResults(measures[0], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            PeakFreqUpper_F2.SetResults(measures[2], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            PeakFreqUpper_F3.SetResults(measures[4], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            PeakFreqUpper_F4.SetResults(measures[6], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
        }
        // SCC1
        public static void GetFDM_SEM_PeakUpper_SCC1(
          FundamentalResult PeakUpper1,
          FundamentalResult PeakUpper2,
          FundamentalResult PeakUpper3,
          FundamentalResult PeakUpper4,
          FundamentalResult PeakFreqUpper_F1,
          FundamentalResult PeakFreqUpper_F2,
          FundamentalResult PeakFreqUpper_F3,
          FundamentalResult PeakFreqUpper_F4)
        {
            List<double> measures = new List<double>();
            // Matches the PCC method except for the SCC1 argument in the query, and both read the
            // same index layout.
            measures = VisaMain.QueryDoubleArray("SEMLVL_UPPER? SCC1");
            //Event Result
            PeakUpper1.SetResults(measures[1], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            PeakUpper2.SetResults(measures[3], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            PeakUpper3.SetResults(measures[5], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            PeakUpper4.SetResults(measures[7], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            PeakFreqUpper_F1.SetResults(measures[0], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            PeakFreqUpper_F2.SetResults(measures[2], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            PeakFreqUpper_F3.SetResults(measures[4], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            PeakFreqUpper_F4.SetResults(measures[6], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
        }
        #endregion
        #region MarginLower FDM SEM Measurement
        /// <summary>
        /// Reads four margin pairs from the lower-margin query with no carrier argument, so it
        /// needs at least eight numbers.
        /// </summary>
        public static void GetFDM_SEM_MarginLower(
          FundamentalResult MarginLower1,
          FundamentalResult MarginLower2,
          FundamentalResult MarginLower3,
          FundamentalResult MarginLower4,
          FundamentalResult MarginFreqLower_F1,
          FundamentalResult MarginFreqLower_F2,
          FundamentalResult MarginFreqLower_F3,
          FundamentalResult MarginFreqLower_F4)
        {
            List<double> measures = new List<double>();
            // This is the same query string the ContCC method sends, so both read the same reply
            // and differ only in how many pairs they consume.
            measures = VisaMain.QueryDoubleArray("SEMMARGIN_LOWER?");

            //Event Result
            MarginLower1.SetResults(measures[1], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginLower2.SetResults(measures[3], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginLower3.SetResults(measures[5], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginLower4.SetResults(measures[7], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            // The frequency results come after the four margins, so if the reply is shorter than
            // eight numbers, none of them is reached.
            MarginFreqLower_F1.SetResults(measures[0], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginFreqLower_F2.SetResults(measures[2], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginFreqLower_F3.SetResults(measures[4], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginFreqLower_F4.SetResults(measures[6], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
        }
        // Cont CC 
        public static void GetFDM_SEM_MarginLower_ContCC(
          FundamentalResult MarginLower1,
          FundamentalResult MarginLower2,
          FundamentalResult MarginLower3,
          FundamentalResult MarginLower4,
          FundamentalResult MarginLower5,
          FundamentalResult MarginLower6,
          FundamentalResult MarginFreqLower_F1,
          FundamentalResult MarginFreqLower_F2,
          FundamentalResult MarginFreqLower_F3,
          FundamentalResult MarginFreqLower_F4,
          FundamentalResult MarginFreqLower_F5,
          FundamentalResult MarginFreqLower_F6)
        {
            List<double> measures = new List<double>();
            // Consumes six pairs from the reply, indices 0 through 11, where the four-pair method
            // stops at index 7.
            measures = VisaMain.QueryDoubleArray("SEMMARGIN_LOWER?");

            //Event Result
            MarginLower1.SetResults(measures[1], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginLower2.SetResults(measures[3], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginLower3.SetResults(measures[5], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginLower4.SetResults(measures[7], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            // Margins five and six need indices 9 and 11. A reply of exactly eight numbers is
            // enough for the four-pair method but throws here, after MarginLower1 to MarginLower4
            // have already been set.
            MarginLower5.SetResults(measures[9], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginLower6.SetResults(measures[11], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);

            // Each frequency sits one index below its margin; for example, MarginFreqLower_F6 at
            // index 10 pairs with MarginLower6 at index 11.
            MarginFreqLower_F1.SetResults(measures[0], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginFreqLower_F2.SetResults(measures[2], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginFreqLower_F3.SetResults(measures[4], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginFreqLower_F4.SetResults(measures[6], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginFreqLower_F5.SetResults(measures[8], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginFreqLower_F6.SetResults(measures[10], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);

        }
        // PCC
        public static void GetFDM_SEM_MarginLower_PCC(
          FundamentalResult MarginLower1,
          FundamentalResult MarginLower2,
          FundamentalResult MarginLower3,
          FundamentalResult MarginLower4,
          FundamentalResult MarginFreqLower_F1,
          FundamentalResult MarginFreqLower_F2,
          FundamentalResult MarginFreqLower_F3,
          FundamentalResult MarginFreqLower_F4)
        {
            List<double> measures = new List<double>();
            // The PCC argument selects the reply for that carrier, and the index layout matches
            // the other four-pair methods.
            measures = VisaMain.QueryDoubleArray("SEMMARGIN_LOWER? PCC");

            //Event Result
            MarginLower1.SetResults(measures[1], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginLower2.SetResults(measures[3], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginLower3.SetResults(measures[5], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginLower4.SetResults(measures[7], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);

            // Reached only if all four margins were read, so a short reply leaves every frequency
            // result unchanged.
            MarginFreqLower_F1.SetResults(measures[0], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginFreqLower_F2.SetResults(measures[2], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginFreqLower_F3.SetResults(measures[4], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginFreqLower_F4.SetResults(measures[6], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
        }
        // SCC1
        public static void GetFDM_SEM_MarginLower_SCC1(
          FundamentalResult MarginLower1,
          FundamentalResult MarginLower2,
          FundamentalResult MarginLower3,
          FundamentalResult MarginLower4,
          FundamentalResult MarginFreqLower_F1,
          FundamentalResult MarginFreqLower_F2,
          FundamentalResult MarginFreqLower_F3,
          FundamentalResult MarginFreqLower_F4)
        {
            List<double> measures = new List<double>();
            // Same as the PCC method except for the SCC1 argument.
            measures = VisaMain.QueryDoubleArray("SEMMARGIN_LOWER? SCC1");

            //Event Result
            MarginLower1.SetResults(measures[1], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginLower2.SetResults(measures[3], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginLower3.SetResults(measures[5], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginLower4.SetResults(measures[7], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);

            // Frequencies at indices 0, 2, 4 and 6 pair with the margins at 1, 3, 5 and 7 set
            // above.
            MarginFreqLower_F1.SetResults(measures[0], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginFreqLower_F2.SetResults(measures[2], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginFreqLower_F3.SetResults(measures[4], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginFreqLower_F4.SetResults(measures[6], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
        }
        #endregion
        #region MarginUpper FDM SEM Measurement
        /// <summary>
        /// Upper-side counterpart of the plain lower-margin method: it reads four pairs from the
        /// upper-margin query and needs at least eight numbers.
        /// </summary>
        public static void GetFDM_SEM_MarginUpper(
          FundamentalResult MarginUpper1,
          FundamentalResult MarginUpper2,
          FundamentalResult MarginUpper3,
          FundamentalResult MarginUpper4,
          FundamentalResult MarginFreqUpper_F1,
          FundamentalResult MarginFreqUpper_F2,
          FundamentalResult MarginFreqUpper_F3,
          FundamentalResult MarginFreqUpper_F4)
        {
            List<double> measures = new List<double>();
            // No carrier argument is passed. If the query returned null, the first indexing below
            // would throw NullReferenceException before any result is written.
            measures = VisaMain.QueryDoubleArray("SEMMARGIN_UPPER?");

            //Event Result
            MarginUpper1.SetResults(measures[1], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginUpper2.SetResults(measures[3], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginUpper3.SetResults(measures[5], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginUpper4.SetResults(measures[7], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            // As in the other methods, frequencies are written after the margins, with
            // MarginFreqUpper_F4 taken from index 6 next to MarginUpper4 at index 7.
            MarginFreqUpper_F1.SetResults(measures[0], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginFreqUpper_F2.SetResults(measures[2], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginFreqUpper_F3.SetResults(measures[4], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
            MarginFreqUpper_F4.SetResults(measures[6], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN);
        }

        #endregion

    }
}
