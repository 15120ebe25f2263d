/*
 * Reads spectrum emission mask (SEM) results from the instrument through VisaMain text queries and
 * copies them into result objects the caller supplies. The list-based methods fetch a level array
 * and a margin array for the lower side, then for the upper side. Each array is unpacked as pairs
 * per frequency range, into a lower block starting at index 0 and an upper block starting at a
 * fixed offset. The judge methods turn a one-word reply into a pass/fail verdict, and the peak
 * methods split one level array across separate power and frequency results. Variants differ only
 * in the PCC or SCC1 suffix on the query and in the upper-block offset, and all methods are static
 * with no shared state.
 */
using System;
using System.Collections.Generic;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    partial class VisaLte
    {
        #region === SEM Measurement ===
        /// <summary>
        /// Fills the caller's list from the SEM queries that carry no carrier suffix. The list must
        /// hold at least 6 + freq_range_cnt entries, and each of the four replies must hold at
        /// least 2 * freq_range_cnt values, or the List indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public static bool GetFDM_Sem(List<SpectrumEmissionMaskMHzResult> LteSpectrumEmissionMaskResultTest, Int32 freq_range_cnt)
        {
            bool returnresult = true; ;
            List<Double> data1 = new List<Double>();
            List<Double> data2 = new List<Double>();
            Int32 loop;
            Int32 count;

            // Each reply holds one pair per frequency range. Index 2k is passed as the third
            // SetResultsMHz argument. Index 2k+1 supplies the first argument from the level array
            // and the second from the margin array, so the margin array's even entries are never
            // read.
            data1 = VisaMain.QueryDoubleArray("SEMLVL_LOWER?");
            data2 = VisaMain.QueryDoubleArray("SEMMARGIN_LOWER?");

            //Set lower results(0-5).
            for (loop = 0; loop < freq_range_cnt; loop++)
            {
                // Worked example: for loop = 2 the call reads data1[5], data2[5] and data1[4] and
                // writes entry 2.
                LteSpectrumEmissionMaskResultTest[loop].SetResultsMHz(data1[loop*2+1], data2[loop*2+1], data1[loop*2]);
            }

            //Query upper results
            data1.Clear();
            data2.Clear();
            data1 = VisaMain.QueryDoubleArray("SEMLVL_UPPER?");
            data2 = VisaMain.QueryDoubleArray("SEMMARGIN_UPPER?");

            //Set upper results(6-11).
            count = 6;
            // The upper block begins at index 6, so the two blocks stay apart only while
            // freq_range_cnt is at most 6. With freq_range_cnt = 4, the lower ranges fill entries
            // 0-3 and the upper ranges 6-9, and entries 4 and 5 keep whatever they held before.
            for (loop = 0; loop < freq_range_cnt; loop++)
            {
                // count advances in step with loop, so this always writes index 6 + loop.
                LteSpectrumEmissionMaskResultTest[count].SetResultsMHz(data1[loop * 2 + 1], data2[loop * 2 + 1], data1[loop*2]);
                count++;
            }

            // returnresult is never reassigned, so the method returns true whenever it does not
            // throw.
            return returnresult;
        }


        //PCC SEM
        public static bool GetFDM_SEM_Judge_PCC(FundamentalResult Judge)
        {
            bool returnresult = true;
            string data = "";

            // Query reports success through its return value and the reply text through data. The
            // reply is interpreted only when the query succeeded.
            returnresult = VisaMain.Query("SEM? PCC", out data);

            if (returnresult == true)
            {
                // A reply of exactly "-" clears the judge result instead of recording a verdict.
                if (data == "-")
                {
                    Judge.ResetAll();
                }
                else
                {
                    bool Pass;

                    // Only the exact text "PASS" counts as a pass. Any other reply, including
                    // different case or surrounding whitespace, records a fail.
                    Pass = (data == "PASS" ? true : false);
                    // Only the verdict is stored, and all six numeric slots are set to NaN.
                    Judge.SetResults(Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, Pass);

                }
            }

            // Returns the Query outcome. When it is false, Judge has not been changed by this
            // call.
            return returnresult;
        }

        /// <summary>
        /// Uses the same unpacking as GetFDM_Sem, but every query carries the PCC suffix. The list
        /// needs at least 6 + freq_range_cnt entries, and each reply needs at least 2 *
        /// freq_range_cnt values.
        /// </summary>
        public static bool GetFDM_Sem_PCC(List<SpectrumEmissionMaskMHzResult> LteSpectrumEmissionMaskResultTest, Int32 freq_range_cnt)
        {
            bool returnresult = true;
            List<Double> data1 = new List<Double>();
            List<Double> data2 = new List<Double>();
            Int32 loop;
            Int32 count;

            data1 = VisaMain.QueryDoubleArray("SEMLVL_LOWER? PCC");
            data2 = VisaMain.QueryDoubleArray("SEMMARGIN_LOWER? PCC");

            //SEM PCC.Lower.
            for (loop = 0; loop < freq_range_cnt; loop++)
            {
                LteSpectrumEmissionMaskResultTest[loop].SetResultsMHz(data1[loop * 2 + 1], data2[loop * 2 + 1], data1[loop * 2]);
            }

            //Query upper results
            data1.Clear();
            data2.Clear();
            data1 = VisaMain.QueryDoubleArray("SEMLVL_UPPER? PCC");
            data2 = VisaMain.QueryDoubleArray("SEMMARGIN_UPPER? PCC");

            // Upper results start at index 6, the same offset as the unqualified variant.
            count = 6;

            //Set upper results
            for (loop = 0; loop < freq_range_cnt; loop++)
            {
                LteSpectrumEmissionMaskResultTest[count].SetResultsMHz(data1[loop * 2 + 1], data2[loop * 2 + 1], data1[loop * 2]);
                count++;
            }

            // Always true when no exception is thrown.
            return returnresult;
        }



        /// <summary>
        /// Works like the PCC judge except that the query targets SCC1. The "-" reply, the exact
        /// "PASS" match and the untouched Judge on query failure all behave the same way.
        /// </summary>
        public static bool GetFDM_SEM_Judge_SCC1(FundamentalResult Judge)
        {
            bool returnresult = true;
            string data = "";

            returnresult = VisaMain.Query("SEM? SCC1", out data);

            if (returnresult == true)
            {
                if (data == "-")
                {
                    Judge.ResetAll();
                }
                else
                {
                    bool Pass;

                    Pass = (data == "PASS" ? true : false);
                    Judge.SetResults(Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, Pass);

                }
            }

            return returnresult;
        }

        /// <summary>
        /// SCC1 counterpart of GetFDM_Sem_PCC, with the same offset of 6 and the same size
        /// requirements.
        /// </summary>
        public static bool GetFDM_Sem_SCC1(List<SpectrumEmissionMaskMHzResult> LteSpectrumEmissionMaskResultTest, Int32 freq_range_cnt)
        {
            bool returnresult = true;
            List<Double> data1 = new List<Double>();
            List<Double> data2 = new List<Double>();
            Int32 loop;
            Int32 count;

            data1 = VisaMain.QueryDoubleArray("SEMLVL_LOWER? SCC1");
            data2 = VisaMain.QueryDoubleArray("SEMMARGIN_LOWER? SCC1");

            //SEM SCC.Lower.
            for (loop = 0; loop < freq_range_cnt; loop++)
            {
                LteSpectrumEmissionMaskResultTest[loop].SetResultsMHz(data1[loop * 2 + 1], data2[loop * 2 + 1], data1[loop * 2]);
            }

            //Query upper results
            data1.Clear();
            data2.Clear();
            data1 = VisaMain.QueryDoubleArray("SEMLVL_UPPER? SCC1");
            data2 = VisaMain.QueryDoubleArray("SEMMARGIN_UPPER? SCC1");

            count = 6;

            //Set upper results
            for (loop = 0; loop < freq_range_cnt; loop++)
            {
                // Worked example: with freq_range_cnt = 3, the upper ranges land in entries 6, 7
                // and 8.
                LteSpectrumEmissionMaskResultTest[count].SetResultsMHz(data1[loop * 2 + 1], data2[loop * 2 + 1], data1[loop * 2]);
                count++;
            }

            return returnresult;
        }


        //SEM Detail
        public static bool GetFDM_SemDetail(List<SpectrumEmissionMaskMHzResult> LteSpectrumEmissionMaskDetailResultTest, Int32 freq_range_cnt)
        {
            // The detail variant reads the _DET_ queries and places the upper block at index 12.
            // The list needs at least 12 + freq_range_cnt entries, and the blocks stay separate
            // only while freq_range_cnt is 12 or less. The method returns true whenever it does
            // not throw.
            bool returnresult = true;
            List<Double> data1 = new List<Double>();
            List<Double> data2 = new List<Double>();
            Int32 loop;
            Int32 count;

            data1 = VisaMain.QueryDoubleArray("SEMLVL_DET_LOWER?");
            data2 = VisaMain.QueryDoubleArray("SEMMARGIN_DET_LOWER?");

            //Set lower results(0-11).
            for (loop = 0; loop < freq_range_cnt; loop++)
            {
                // Uses the same pair layout as the summary queries: the even index goes to the
                // third argument, and the odd index supplies level and margin.
                LteSpectrumEmissionMaskDetailResultTest[loop].SetResultsMHz(data1[loop * 2 + 1], data2[loop * 2 + 1], data1[loop * 2]);
            }

            //Query upper results
            data1.Clear();
            data2.Clear();
            data1 = VisaMain.QueryDoubleArray("SEMLVL_DET_UPPER?");
            data2 = VisaMain.QueryDoubleArray("SEMMARGIN_DET_UPPER?");

            // Worked example: freq_range_cnt = 5 puts the lower ranges at 0-4 and the upper ranges
            // at 12-16.
            count = 12;

            //Set upper results
            for (loop = 0; loop < freq_range_cnt; loop++)
            {
                LteSpectrumEmissionMaskDetailResultTest[count].SetResultsMHz(data1[loop * 2 + 1], data2[loop * 2 + 1], data1[loop * 2]);
                count++;
            }

            return returnresult;
        }


        //PCC SEM Detail
        public static bool GetFDM_SemDetailPCC(List<SpectrumEmissionMaskMHzResult> LteSpectrumEmissionMaskDetailResultTest, Int32 freq_range_cnt)
        {
            // PCC detail results come from the _DET_ queries with the PCC suffix. Unlike the
            // unqualified detail method, the upper block begins at index 9.
            bool returnresult = true;
            List<Double> data1 = new List<Double>();
            List<Double> data2 = new List<Double>();
            Int32 loop;
            Int32 count;

            data1 = VisaMain.QueryDoubleArray("SEMLVL_DET_LOWER? PCC");
            data2 = VisaMain.QueryDoubleArray("SEMMARGIN_DET_LOWER? PCC");

            //SEM Detail PCC.Lower.
            for (loop = 0; loop < freq_range_cnt; loop++)
            {
                LteSpectrumEmissionMaskDetailResultTest[loop].SetResultsMHz(data1[loop * 2 + 1], data2[loop * 2 + 1], data1[loop * 2]);
            }

            //Query upper results
            data1.Clear();
            data2.Clear();
            data1 = VisaMain.QueryDoubleArray("SEMLVL_DET_UPPER? PCC");
            data2 = VisaMain.QueryDoubleArray("SEMMARGIN_DET_UPPER? PCC");

            // With an offset of 9, the lower and upper blocks stay separate only while
            // freq_range_cnt is 9 or less. With freq_range_cnt = 4, the upper ranges go to entries
            // 9-12, so the list needs at least 13 entries.
            count = 9;

            //Set upper results
            for (loop = 0; loop < freq_range_cnt; loop++)
            {
                LteSpectrumEmissionMaskDetailResultTest[count].SetResultsMHz(data1[loop * 2 + 1], data2[loop * 2 + 1], data1[loop * 2]);
                count++;
            }

            return returnresult;
        }


        /// <summary>
        /// SCC1 detail counterpart of GetFDM_SemDetailPCC. It shares the upper offset of 9 and
        /// needs at least 9 + freq_range_cnt entries in the list.
        /// </summary>
        public static bool GetFDM_SemDetailSCC1(List<SpectrumEmissionMaskMHzResult> LteSpectrumEmissionMaskDetailResultTest, Int32 freq_range_cnt)
        {
            bool returnresult = true;
            List<Double> data1 = new List<Double>();
            List<Double> data2 = new List<Double>();
            Int32 loop;
            Int32 count;

            // Each of the four SCC1 detail replies must hold at least 2 * freq_range_cnt values.
            data1 = VisaMain.QueryDoubleArray("SEMLVL_DET_LOWER? SCC1");
            data2 = VisaMain.QueryDoubleArray("SEMMARGIN_DET_LOWER? SCC1");

            //SEM Detail SCC.Lower.
            for (loop = 0; loop < freq_range_cnt; loop++)
            {
                LteSpectrumEmissionMaskDetailResultTest[loop].SetResultsMHz(data1[loop * 2 + 1], data2[loop * 2 + 1], data1[loop * 2]);
            }

            //Query upper results
            data1.Clear();
            data2.Clear();
            data1 = VisaMain.QueryDoubleArray("SEMLVL_DET_UPPER? SCC1");
            data2 = VisaMain.QueryDoubleArray("SEMMARGIN_DET_UPPER? SCC1");

            count = 9;

            //Set upper results
            for (loop = 0; loop < freq_range_cnt; loop++)
            {
                // Worked example: with freq_range_cnt = 2, the upper ranges go to entries 9 and
                // 10.
                LteSpectrumEmissionMaskDetailResultTest[count].SetResultsMHz(data1[loop * 2 + 1], data2[loop * 2 + 1], data1[loop * 2]);
                count++;
            }

            // Always true when no exception is thrown.
            return returnresult;
        }


        // =================================
        // SEM PeakLowerPower and FreqBlkCnt
        // =================================
        public static void GetFDM_SEM_PeakLower(FundamentalResult PeakLower1, FundamentalResult PeakLower2,
                                                FundamentalResult PeakLower3, FundamentalResult PeakLower4,
                                                FundamentalResult PeakFreqLower_F1, FundamentalResult PeakFreqLower_F2,
                                                FundamentalResult PeakFreqLower_F3, FundamentalResult PeakFreqLower_F4)
        {
            // Reads only the lower level array with no carrier suffix, and no margins are queried.
            // The reply must contain at least 8 values, or the indexer throws. The method has no
            // return value.
            List<Double> PeakLowerPower = new List<Double>();

            PeakLowerPower = VisaMain.QueryDoubleArray("SEMLVL_LOWER?");

            // Odd indices 1, 3, 5 and 7 go to the four PeakLower results. Each is set with one
            // value and five NaN slots.
            PeakLower1.SetResults(PeakLowerPower[1], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakLower2.SetResults(PeakLowerPower[3], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakLower3.SetResults(PeakLowerPower[5], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakLower4.SetResults(PeakLowerPower[7], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            // Even indices 0, 2, 4 and 6 go to the PeakFreqLower results. These are the same
            // entries the list-based methods pass as the third SetResultsMHz argument.
            PeakFreqLower_F1.SetResults(PeakLowerPower[0], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakFreqLower_F2.SetResults(PeakLowerPower[2], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakFreqLower_F3.SetResults(PeakLowerPower[4], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakFreqLower_F4.SetResults(PeakLowerPower[6], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
        }


        // =================================
        // SEM PeakLowerPower and FreqBlkCnt
        // ContCC
        // =================================
        public static void GetFDM_SEM_PeakLower_ContCC(FundamentalResult PeakLower1, FundamentalResult PeakLower2,
                                                       FundamentalResult PeakLower3, FundamentalResult PeakLower4,
                                                       FundamentalResult PeakLower5, FundamentalResult PeakLower6,
                                                       FundamentalResult PeakFreqLower_F1, FundamentalResult PeakFreqLower_F2,
                                                       FundamentalResult PeakFreqLower_F3, FundamentalResult PeakFreqLower_F4,
                                                       FundamentalResult PeakFreqLower_F5, FundamentalResult PeakFreqLower_F6)
                                                
        {
            // Six-pair form of GetFDM_SEM_PeakLower, using the same query with no suffix. The
            // reply must hold at least 12 values.
            List<Double> PeakLowerPower = new List<Double>();

            PeakLowerPower = VisaMain.QueryDoubleArray("SEMLVL_LOWER?");

            PeakLower1.SetResults(PeakLowerPower[1], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakLower2.SetResults(PeakLowerPower[3], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakLower3.SetResults(PeakLowerPower[5], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakLower4.SetResults(PeakLowerPower[7], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            // Pairs five and six follow the same rule: power comes from indices 9 and 11, and
            // frequency from indices 8 and 10.
            PeakLower5.SetResults(PeakLowerPower[9], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakLower6.SetResults(PeakLowerPower[11], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakFreqLower_F1.SetResults(PeakLowerPower[0], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakFreqLower_F2.SetResults(PeakLowerPower[2], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakFreqLower_F3.SetResults(PeakLowerPower[4], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakFreqLower_F4.SetResults(PeakLowerPower[6], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakFreqLower_F5.SetResults(PeakLowerPower[8], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakFreqLower_F6.SetResults(PeakLowerPower[10], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
        }

        
        // ====================================
        // SEM PeakLowerPower and FreqBlkCnt PCC
        // ====================================
        public static void GetFDM_SEM_PeakLower_PCC(FundamentalResult PeakLower1, FundamentalResult PeakLower2,
                                                    FundamentalResult PeakLower3, FundamentalResult PeakLower4,
                                                    FundamentalResult PeakFreqLower_F1, FundamentalResult PeakFreqLower_F2,
                                                    FundamentalResult PeakFreqLower_F3, FundamentalResult PeakFreqLower_F4)
        {
            // PCC version of GetFDM_SEM_PeakLower. The PCC-qualified reply must contain at least 8
            // values.
            List<Double> PeakLowerPower = new List<Double>();

            PeakLowerPower = VisaMain.QueryDoubleArray("SEMLVL_LOWER? PCC");

            PeakLower1.SetResults(PeakLowerPower[1], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakLower2.SetResults(PeakLowerPower[3], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakLower3.SetResults(PeakLowerPower[5], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakLower4.SetResults(PeakLowerPower[7], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakFreqLower_F1.SetResults(PeakLowerPower[0], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakFreqLower_F2.SetResults(PeakLowerPower[2], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakFreqLower_F3.SetResults(PeakLowerPower[4], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakFreqLower_F4.SetResults(PeakLowerPower[6], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
        }

        
        // ====================================
        // SEM PeakLowerPower and FreqBlkCnt SCC1
        // ====================================
        public static void GetFDM_SEM_PeakLower_SCC1(FundamentalResult PeakLower1, FundamentalResult PeakLower2,
                                                    FundamentalResult PeakLower3, FundamentalResult PeakLower4,
                                                    FundamentalResult PeakFreqLower_F1, FundamentalResult PeakFreqLower_F2,
                                                    FundamentalResult PeakFreqLower_F3, FundamentalResult PeakFreqLower_F4)
        {
            // SCC1 version of GetFDM_SEM_PeakLower, with the same index mapping and the same
            // minimum of 8 values.
            List<Double> PeakLowerPower = new List<Double>();

            PeakLowerPower = VisaMain.QueryDoubleArray("SEMLVL_LOWER? SCC1");

            PeakLower1.SetResults(PeakLowerPower[1], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakLower2.SetResults(PeakLowerPower[3], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakLower3.SetResults(PeakLowerPower[5], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakLower4.SetResults(PeakLowerPower[7], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakFreqLower_F1.SetResults(PeakLowerPower[0], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakFreqLower_F2.SetResults(PeakLowerPower[2], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakFreqLower_F3.SetResults(PeakLowerPower[4], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakFreqLower_F4.SetResults(PeakLowerPower[6], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
        }




        // =================================
        // SEM PeakUpperPower and FreqBlkCnt
        // =================================
        public static void GetFDM_SEM_PeakUpper(FundamentalResult PeakUpper1, FundamentalResult PeakUpper2,
                                                FundamentalResult PeakUpper3, FundamentalResult PeakUpper4,
                                                FundamentalResult PeakFreqUpper_F1, FundamentalResult PeakFreqUpper_F2,
                                                FundamentalResult PeakFreqUpper_F3, FundamentalResult PeakFreqUpper_F4)
        {
            // Upper-side counterpart of GetFDM_SEM_PeakLower, reading SEMLVL_UPPER? with no
            // carrier suffix. The reply must hold at least 8 values.
            List<Double> PeakUpperPower = new List<Double>();

            PeakUpperPower = VisaMain.QueryDoubleArray("SEMLVL_UPPER?");

            // Power results take the odd indices 1, 3, 5 and 7.
            PeakUpper1.SetResults(PeakUpperPower[1], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakUpper2.SetResults(PeakUpperPower[3], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakUpper3.SetResults(PeakUpperPower[5], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakUpper4.SetResults(PeakUpperPower[7], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            // Frequency results take the even indices 0, 2, 4 and 6.
            PeakFreqUpper_F1.SetResults(PeakUpperPower[0], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakFreqUpper_F2.SetResults(PeakUpperPower[2], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakFreqUpper_F3.SetResults(PeakUpperPower[4], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
            PeakFreqUpper_F4.SetResults(PeakUpperPower[6], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN);
        }

        #endregion
    }
}
