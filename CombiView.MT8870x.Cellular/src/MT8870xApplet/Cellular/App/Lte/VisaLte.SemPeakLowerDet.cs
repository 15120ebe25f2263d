/*
 * Reads spectrum-emission results from the instrument over the VISA session and copies them into
 * result objects supplied by the caller. Each method sends one query through
 * VisaMain.QueryDoubleArray and gets back a flat list of doubles laid out as consecutive pairs. It
 * then hands each element to a FundamentalResult with SetResults. Within a pair the even index is
 * read as the frequency and the following odd index as the margin or peak level, so pair k
 * (counting from 1) sits at indexes 2k-2 and 2k-1. The methods keep no state of their own and can
 * be called in any order.
 */
using System.Collections.Generic;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    internal partial class VisaLte
    {
        /// <summary>
        /// Fills six margins and their six frequencies from one upper-margin reply sent with no
        /// qualifier. The reply must hold at least twelve doubles: indexes 0 to 11 are read and
        /// anything after them is ignored. With fewer elements the list indexer throws
        /// ArgumentOutOfRangeException, and any result assigned before the failing index keeps its
        /// new value.
        /// </summary>
        public static void GetFDM_SEM_MarginUpper_ContCC(FundamentalResult MarginUpper1, FundamentalResult MarginUpper2,
            FundamentalResult MarginUpper3, FundamentalResult MarginUpper4, FundamentalResult MarginUpper5,
            FundamentalResult MarginUpper6, FundamentalResult MarginFreqUpper_F1, FundamentalResult MarginFreqUpper_F2,
            FundamentalResult MarginFreqUpper_F3, FundamentalResult MarginFreqUpper_F4, FundamentalResult MarginFreqUpper_F5,
            FundamentalResult MarginFreqUpper_F6)
        {
            List<double> tempListDouble = new List<double>();
            tempListDouble = VisaMain.QueryDoubleArray("SEMMARGIN_UPPER?");

            // Margins come from odd indexes, so MarginUpper1 takes [1] and MarginUpper6 takes
            // [11].
            MarginUpper1.SetResults(tempListDouble[1]);
            MarginUpper2.SetResults(tempListDouble[3]);
            MarginUpper3.SetResults(tempListDouble[5]);
            MarginUpper4.SetResults(tempListDouble[7]);
            MarginUpper5.SetResults(tempListDouble[9]);
            MarginUpper6.SetResults(tempListDouble[11]);
            // Frequencies come from even indexes, and each belongs to the margin right after it;
            // for example [10] pairs with the margin at [11].
            MarginFreqUpper_F1.SetResults(tempListDouble[0]);
            MarginFreqUpper_F2.SetResults(tempListDouble[2]);
            MarginFreqUpper_F3.SetResults(tempListDouble[4]);
            MarginFreqUpper_F4.SetResults(tempListDouble[6]);
            MarginFreqUpper_F5.SetResults(tempListDouble[8]);
            MarginFreqUpper_F6.SetResults(tempListDouble[10]);
        }

        /// <summary>
        /// Uses the same pair layout as the method above, but the query carries the PCC qualifier
        /// and only four pairs (indexes 0 to 7) are read, so a reply of eight doubles is enough.
        /// </summary>
        public static void GetFDM_SEM_MarginUpper_PCC(FundamentalResult MarginUpper1, FundamentalResult MarginUpper2,
            FundamentalResult MarginUpper3, FundamentalResult MarginUpper4, FundamentalResult MarginFreqUpper_F1,
            FundamentalResult MarginFreqUpper_F2, FundamentalResult MarginFreqUpper_F3, FundamentalResult MarginFreqUpper_F4)
        {
            List<double> tempListDouble = new List<double>();
            tempListDouble = VisaMain.QueryDoubleArray("SEMMARGIN_UPPER? PCC");
            MarginUpper1.SetResults(tempListDouble[1]);
            MarginUpper2.SetResults(tempListDouble[3]);
            MarginUpper3.SetResults(tempListDouble[5]);
            MarginUpper4.SetResults(tempListDouble[7]);
            MarginFreqUpper_F1.SetResults(tempListDouble[0]);
            MarginFreqUpper_F2.SetResults(tempListDouble[2]);
            MarginFreqUpper_F3.SetResults(tempListDouble[4]);
            MarginFreqUpper_F4.SetResults(tempListDouble[6]);
        }
        /// <summary>
        /// Identical to the PCC variant except for the SCC1 qualifier on the query; its four pairs
        /// map to the same indexes 0 to 7.
        /// </summary>
        public static void GetFDM_SEM_MarginUpper_SCC1(FundamentalResult MarginUpper1, FundamentalResult MarginUpper2, FundamentalResult MarginUpper3, FundamentalResult MarginUpper4, FundamentalResult MarginFreqUpper_F1, FundamentalResult MarginFreqUpper_F2, FundamentalResult MarginFreqUpper_F3, FundamentalResult MarginFreqUpper_F4)
        {
            List<double> tempListDouble = new List<double>();

            tempListDouble = VisaMain.QueryDoubleArray("SEMMARGIN_UPPER? SCC1");
            MarginUpper1.SetResults(tempListDouble[1]);
            MarginUpper2.SetResults(tempListDouble[3]);
            MarginUpper3.SetResults(tempListDouble[5]);
            MarginUpper4.SetResults(tempListDouble[7]);
            MarginFreqUpper_F1.SetResults(tempListDouble[0]);
            MarginFreqUpper_F2.SetResults(tempListDouble[2]);
            MarginFreqUpper_F3.SetResults(tempListDouble[4]);
            MarginFreqUpper_F4.SetResults(tempListDouble[6]);
        }

        /// <summary>
        /// Reads nine level/frequency pairs from the lower detection query at indexes 0 to 17, so
        /// the reply needs at least eighteen doubles.
        /// </summary>
        public static void GetFDM_SEM_PeakLower_Det(FundamentalResult PeakLower_Det1, FundamentalResult PeakLower_Det2,
            FundamentalResult PeakLower_Det3, FundamentalResult PeakLower_Det4, FundamentalResult PeakLower_Det5,
            FundamentalResult PeakLower_Det6, FundamentalResult PeakLower_Det7, FundamentalResult PeakLower_Det8,
            FundamentalResult PeakLower_Det9, FundamentalResult PeakFreqLower_Det1, FundamentalResult PeakFreqLower_Det2,
            FundamentalResult PeakFreqLower_Det3, FundamentalResult PeakFreqLower_Det4, FundamentalResult PeakFreqLower_Det5,
            FundamentalResult PeakFreqLower_Det6, FundamentalResult PeakFreqLower_Det7, FundamentalResult PeakFreqLower_Det8,
            FundamentalResult PeakFreqLower_Det9)
        {
            List<double> tempListDouble = new List<double>();
            // The ContCC variant below sends the same query string and differs only in how many
            // pairs it consumes, so any trailing pairs beyond the ninth are left unread here.
            tempListDouble = VisaMain.QueryDoubleArray("SEMLVL_DET_LOWER?");
            // Detection levels sit at odd indexes: Det k reads index 2k-1, so Det1 reads [1] and
            // Det9 reads [17].
            PeakLower_Det1.SetResults(tempListDouble[1]);
            PeakLower_Det2.SetResults(tempListDouble[3]);
            PeakLower_Det3.SetResults(tempListDouble[5]);
            PeakLower_Det4.SetResults(tempListDouble[7]);
            PeakLower_Det5.SetResults(tempListDouble[9]);
            PeakLower_Det6.SetResults(tempListDouble[11]);
            PeakLower_Det7.SetResults(tempListDouble[13]);
            PeakLower_Det8.SetResults(tempListDouble[15]);
            PeakLower_Det9.SetResults(tempListDouble[17]);
            // Detection frequencies sit at even indexes 2k-2, so Det1 reads [0] and Det4 reads
            // [6].
            PeakFreqLower_Det1.SetResults(tempListDouble[0]);
            PeakFreqLower_Det2.SetResults(tempListDouble[2]);
            PeakFreqLower_Det3.SetResults(tempListDouble[4]);
            PeakFreqLower_Det4.SetResults(tempListDouble[6]);
            PeakFreqLower_Det5.SetResults(tempListDouble[8]);
            PeakFreqLower_Det6.SetResults(tempListDouble[10]);
            PeakFreqLower_Det7.SetResults(tempListDouble[12]);
            PeakFreqLower_Det8.SetResults(tempListDouble[14]);
            PeakFreqLower_Det9.SetResults(tempListDouble[16]);
        }

        /// <summary>
        /// Extends the lower detection read to twelve pairs, which needs at least twenty-four
        /// doubles in the reply. The first nine pairs land on the same indexes as in
        /// GetFDM_SEM_PeakLower_Det, so the two methods give the same values for Det1 to Det9 from
        /// the same reply.
        /// </summary>
        public static void GetFDM_SEM_PeakLower_Det_ContCC(FundamentalResult PeakLower_Det1, FundamentalResult PeakLower_Det2,
            FundamentalResult PeakLower_Det3, FundamentalResult PeakLower_Det4, FundamentalResult PeakLower_Det5,
            FundamentalResult PeakLower_Det6, FundamentalResult PeakLower_Det7, FundamentalResult PeakLower_Det8,
            FundamentalResult PeakLower_Det9, FundamentalResult PeakLower_Det10, FundamentalResult PeakLower_Det11,
            FundamentalResult PeakLower_Det12, FundamentalResult PeakFreqLower_Det1, FundamentalResult PeakFreqLower_Det2,
            FundamentalResult PeakFreqLower_Det3, FundamentalResult PeakFreqLower_Det4, FundamentalResult PeakFreqLower_Det5,
            FundamentalResult PeakFreqLower_Det6, FundamentalResult PeakFreqLower_Det7, FundamentalResult PeakFreqLower_Det8,
            FundamentalResult PeakFreqLower_Det9, FundamentalResult PeakFreqLower_Det10, FundamentalResult PeakFreqLower_Det11,
            FundamentalResult PeakFreqLower_Det12)
        {
            List<double> tempListDouble = new List<double>();
            tempListDouble = VisaMain.QueryDoubleArray("SEMLVL_DET_LOWER?");
            PeakLower_Det1.SetResults(tempListDouble[1]);
            PeakLower_Det2.SetResults(tempListDouble[3]);
            PeakLower_Det3.SetResults(tempListDouble[5]);
            PeakLower_Det4.SetResults(tempListDouble[7]);
            PeakLower_Det5.SetResults(tempListDouble[9]);
            PeakLower_Det6.SetResults(tempListDouble[11]);
            PeakLower_Det7.SetResults(tempListDouble[13]);
            PeakLower_Det8.SetResults(tempListDouble[15]);
            PeakLower_Det9.SetResults(tempListDouble[17]);
            // The three extra levels continue the odd-index pattern: Det10 reads [19], Det11 reads
            // [21] and Det12 reads [23], the last element the reply must contain.
            PeakLower_Det10.SetResults(tempListDouble[19]);
            PeakLower_Det11.SetResults(tempListDouble[21]);
            PeakLower_Det12.SetResults(tempListDouble[23]);
            PeakFreqLower_Det1.SetResults(tempListDouble[0]);
            PeakFreqLower_Det2.SetResults(tempListDouble[2]);
            PeakFreqLower_Det3.SetResults(tempListDouble[4]);
            PeakFreqLower_Det4.SetResults(tempListDouble[6]);
            PeakFreqLower_Det5.SetResults(tempListDouble[8]);
            PeakFreqLower_Det6.SetResults(tempListDouble[10]);
            PeakFreqLower_Det7.SetResults(tempListDouble[12]);
            PeakFreqLower_Det8.SetResults(tempListDouble[14]);
            PeakFreqLower_Det9.SetResults(tempListDouble[16]);
            // The frequencies for the extra pairs continue the even-index pattern at [18], [20]
            // and [22].
            PeakFreqLower_Det10.SetResults(tempListDouble[18]);
            PeakFreqLower_Det11.SetResults(tempListDouble[20]);
            PeakFreqLower_Det12.SetResults(tempListDouble[22]);
        }
    }
}
