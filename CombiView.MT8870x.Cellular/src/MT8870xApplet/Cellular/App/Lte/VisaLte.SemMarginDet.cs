/*
 * Reads spectrum emission mask margin results from the instrument and writes them into
 * FundamentalResult objects that the caller supplies. Each method sends one query through
 * VisaMain.QueryDoubleArray and gets back a flat list of doubles laid out as frequency/margin
 * pairs: the even index holds the frequency and the odd index after it holds the margin. The lower
 * query carries an SCC1 argument. The two upper methods send the same command with no argument and
 * differ only in reading nine or twelve pairs. The methods keep no state of their own, so each
 * call stands alone and updates the passed objects in place through SetResults.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
   using System.Collections.Generic;



   using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
   using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;


   internal partial class VisaLte
   {
      #region static

      //SEM margin det :             

      //Lower
      public static void GetFDM_SEM_MarginLower_Det_SCC1(FundamentalResult MarginLower_Det1, FundamentalResult MarginLower_Det2, FundamentalResult MarginLower_Det3, FundamentalResult MarginLower_Det4, FundamentalResult MarginLower_Det5, FundamentalResult MarginLower_Det6, FundamentalResult MarginLower_Det7, FundamentalResult MarginLower_Det8, FundamentalResult MarginLower_Det9,
                                                         FundamentalResult MarginFreqLower_Det1, FundamentalResult MarginFreqLower_Det2, FundamentalResult MarginFreqLower_Det3, FundamentalResult MarginFreqLower_Det4, FundamentalResult MarginFreqLower_Det5, FundamentalResult MarginFreqLower_Det6, FundamentalResult MarginFreqLower_Det7, FundamentalResult MarginFreqLower_Det8, FundamentalResult MarginFreqLower_Det9)
      {
         List<double> responseList = new List<double>();
         // The query and its argument are joined with a space, giving "SEMMARGIN_DET_LOWER? SCC1".
         // The reply must hold at least 18 values. A shorter list makes the List indexer throw
         // ArgumentOutOfRangeException partway through, after the earlier results have already
         // been set.
         responseList = VisaMain.QueryDoubleArray("SEMMARGIN_DET_LOWER? " + "SCC1");
         // Pair k (1-based) keeps its margin at index 2k-1. For example, Det1 reads index 1, Det5
         // reads index 9 and Det9 reads index 17.
         MarginLower_Det1.SetResults(responseList[1]);
         MarginLower_Det2.SetResults(responseList[3]);
         MarginLower_Det3.SetResults(responseList[5]);
         MarginLower_Det4.SetResults(responseList[7]);
         MarginLower_Det5.SetResults(responseList[9]);
         MarginLower_Det6.SetResults(responseList[11]);
         MarginLower_Det7.SetResults(responseList[13]);
         MarginLower_Det8.SetResults(responseList[15]);
         MarginLower_Det9.SetResults(responseList[17]);
         // Frequencies sit at the even index 2k-2 of each pair, so Det1 reads 0 and Det9 reads 16.
         // Setting them after the margins changes nothing, because the whole reply is already in
         // memory.
         MarginFreqLower_Det1.SetResults(responseList[0]);
         MarginFreqLower_Det2.SetResults(responseList[2]);
         MarginFreqLower_Det3.SetResults(responseList[4]);
         MarginFreqLower_Det4.SetResults(responseList[6]);
         MarginFreqLower_Det5.SetResults(responseList[8]);
         MarginFreqLower_Det6.SetResults(responseList[10]);
         MarginFreqLower_Det7.SetResults(responseList[12]);
         MarginFreqLower_Det8.SetResults(responseList[14]);
         MarginFreqLower_Det9.SetResults(responseList[16]);
      }

      //Upper
      public static void GetFDM_SEM_MarginUpper_Det(FundamentalResult MarginUpper_Det1, FundamentalResult MarginUpper_Det2, FundamentalResult MarginUpper_Det3, FundamentalResult MarginUpper_Det4, FundamentalResult MarginUpper_Det5, FundamentalResult MarginUpper_Det6, FundamentalResult MarginUpper_Det7, FundamentalResult MarginUpper_Det8, FundamentalResult MarginUpper_Det9,
                                                        FundamentalResult MarginFreqUpper_Det1, FundamentalResult MarginFreqUpper_Det2, FundamentalResult MarginFreqUpper_Det3, FundamentalResult MarginFreqUpper_Det4, FundamentalResult MarginFreqUpper_Det5, FundamentalResult MarginFreqUpper_Det6, FundamentalResult MarginFreqUpper_Det7, FundamentalResult MarginFreqUpper_Det8, FundamentalResult MarginFreqUpper_Det9)
      {
         List<double> responseList = new List<double>();
         // The upper query takes no argument, unlike the lower one. It also needs at least 18
         // values, and a shorter reply throws partway just as the lower method does.
         responseList = VisaMain.QueryDoubleArray("SEMMARGIN_DET_UPPER?");
         // The layout is the same as the lower reply, with the margin at the odd index of each
         // pair: Det1 at 1 through Det9 at 17.
         MarginUpper_Det1.SetResults(responseList[1]);
         MarginUpper_Det2.SetResults(responseList[3]);
         MarginUpper_Det3.SetResults(responseList[5]);
         MarginUpper_Det4.SetResults(responseList[7]);
         MarginUpper_Det5.SetResults(responseList[9]);
         MarginUpper_Det6.SetResults(responseList[11]);
         MarginUpper_Det7.SetResults(responseList[13]);
         MarginUpper_Det8.SetResults(responseList[15]);
         MarginUpper_Det9.SetResults(responseList[17]);
         // The frequency for each detection comes from the even slot just before its margin. For
         // example, Det4 reads index 6 and its margin sits at 7.
         MarginFreqUpper_Det1.SetResults(responseList[0]);
         MarginFreqUpper_Det2.SetResults(responseList[2]);
         MarginFreqUpper_Det3.SetResults(responseList[4]);
         MarginFreqUpper_Det4.SetResults(responseList[6]);
         MarginFreqUpper_Det5.SetResults(responseList[8]);
         MarginFreqUpper_Det6.SetResults(responseList[10]);
         MarginFreqUpper_Det7.SetResults(responseList[12]);
         MarginFreqUpper_Det8.SetResults(responseList[14]);
         // Any values after index 17 are ignored here. A reply meant for the twelve-pair method
         // therefore loses its last three pairs without any error.
         MarginFreqUpper_Det9.SetResults(responseList[16]);
      }

      //Upper for CA cont channel
      public static void GetFDM_SEM_MarginUpper_Det_ContCC(FundamentalResult MarginUpper_Det1, FundamentalResult MarginUpper_Det2, FundamentalResult MarginUpper_Det3, FundamentalResult MarginUpper_Det4, FundamentalResult MarginUpper_Det5, FundamentalResult MarginUpper_Det6, FundamentalResult MarginUpper_Det7, FundamentalResult MarginUpper_Det8, FundamentalResult MarginUpper_Det9,
                                                        FundamentalResult MarginUpper_Det10, FundamentalResult MarginUpper_Det11, FundamentalResult MarginUpper_Det12,
                                                        FundamentalResult MarginFreqUpper_Det1, FundamentalResult MarginFreqUpper_Det2, FundamentalResult MarginFreqUpper_Det3, FundamentalResult MarginFreqUpper_Det4, FundamentalResult MarginFreqUpper_Det5, FundamentalResult MarginFreqUpper_Det6, FundamentalResult MarginFreqUpper_Det7, FundamentalResult MarginFreqUpper_Det8, FundamentalResult MarginFreqUpper_Det9,
                                                        FundamentalResult MarginFreqUpper_Det10, FundamentalResult MarginFreqUpper_Det11, FundamentalResult MarginFreqUpper_Det12)
      {
         List<double> responseList = new List<double>();
         // This sends the same command as GetFDM_SEM_MarginUpper_Det but expects at least 24
         // values, which is twelve pairs. Fewer values throw at the first missing index, and the
         // results set before that point stay in place.
         responseList = VisaMain.QueryDoubleArray("SEMMARGIN_DET_UPPER?");
         MarginUpper_Det1.SetResults(responseList[1]);
         MarginUpper_Det2.SetResults(responseList[3]);
         MarginUpper_Det3.SetResults(responseList[5]);
         MarginUpper_Det4.SetResults(responseList[7]);
         MarginUpper_Det5.SetResults(responseList[9]);
         MarginUpper_Det6.SetResults(responseList[11]);
         MarginUpper_Det7.SetResults(responseList[13]);
         MarginUpper_Det8.SetResults(responseList[15]);
         MarginUpper_Det9.SetResults(responseList[17]);
         // Detections 10 to 12 continue the same interleaving past the ninth pair. Det10's margin
         // is at 19 and Det12's is at 23, the last element this method reads.
         MarginUpper_Det10.SetResults(responseList[19]);
         MarginUpper_Det11.SetResults(responseList[21]);
         MarginUpper_Det12.SetResults(responseList[23]);
         MarginFreqUpper_Det1.SetResults(responseList[0]);
         MarginFreqUpper_Det2.SetResults(responseList[2]);
         MarginFreqUpper_Det3.SetResults(responseList[4]);
         MarginFreqUpper_Det4.SetResults(responseList[6]);
         MarginFreqUpper_Det5.SetResults(responseList[8]);
         MarginFreqUpper_Det6.SetResults(responseList[10]);
         MarginFreqUpper_Det7.SetResults(responseList[12]);
         MarginFreqUpper_Det8.SetResults(responseList[14]);
         MarginFreqUpper_Det9.SetResults(responseList[16]);
         // The extra frequencies follow the even-index rule, so Det10 reads 18, Det11 reads 20 and
         // Det12 reads 22.
         MarginFreqUpper_Det10.SetResults(responseList[18]);
         MarginFreqUpper_Det11.SetResults(responseList[20]);
         MarginFreqUpper_Det12.SetResults(responseList[22]);
      }
      #endregion
   }
}
