/*
 * Reads LTE FDM transmitter measurements from the instrument through VisaMain text queries and
 * writes the parsed values into FundamentalResult objects supplied by the caller. Each method
 * sends fixed query strings, parses the replies, and stores them with SetResults or clears a
 * judgement with ResetAll. In the spectrum-flatness and OBW methods, a false result from a scalar
 * Query skips every later step and that false is returned. Array queries are not gated this way.
 * Variants of a method differ only in the PCC or SCC1 suffix added to each query string. Results a
 * method never reaches keep whatever they held before the call.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    internal partial class VisaLte
    {
        /// <summary>
        /// Fills ten flatness results and a judgement, in a fixed order gated by two scalar
        /// queries. The range-1 arrays are read first. The SPECFLAT1? scalar must succeed before
        /// the range-2 arrays are read, and SPECFLAT2? must succeed before the ripple arrays and
        /// the pass/fail text are read. The returned flag is true when both gating queries
        /// succeeded, because the code goes on only when the flag is true.
        /// </summary>
        public static bool GetFDM_SpectrumFlatness(FundamentalResult _3MHzR1P,
        FundamentalResult _3MHzR1M,
        FundamentalResult _3MHzWorst,
        FundamentalResult _3MHzR2P,
        FundamentalResult _3MHzR2M,
        FundamentalResult _3MHzLtWorst,
        FundamentalResult _3MHzRP1,
        FundamentalResult _3MHzRP2,
        FundamentalResult RP12,
        FundamentalResult RP21,
        FundamentalResult Judgement)
        {
            bool bError = true;
            string str = "";
            double val;

            List<Double> doubleResultList = new List<double>();
            // QueryDoubleArray must return at least three values, or indexing throws. The first
            // SetResults slot gets NaN and the three values fill the remaining slots in reply
            // order.
            doubleResultList = VisaMain.QueryDoubleArray("SPECFLAT1_P? TTL");
            _3MHzR1P.SetResults(double.NaN, doubleResultList[0], doubleResultList[1], doubleResultList[2]);

            doubleResultList = new List<double>();
            doubleResultList = VisaMain.QueryDoubleArray("SPECFLAT1_M? TTL");
            _3MHzR1M.SetResults(double.NaN, doubleResultList[0], doubleResultList[1], doubleResultList[2]);

            // If this query returns false, _3MHzWorst and every result after it are left
            // unchanged, and the method returns false without reading the remaining arrays.
            bError = VisaMain.Query("SPECFLAT1?", out str);
            if (bError == true)
            {
                // double.Parse uses the invariant culture and throws on a non-numeric reply, so a
                // successful query with an unparsable string raises rather than returning false.
                val = double.Parse(str, CultureInfo.InvariantCulture);
                // Uses the single-value SetResults overload, unlike the array results above, which
                // fill four slots.
                _3MHzWorst.SetResults(val);

                doubleResultList = new List<double>();
                doubleResultList = VisaMain.QueryDoubleArray("SPECFLAT2_P? TTL");
                _3MHzR2P.SetResults(double.NaN, doubleResultList[0], doubleResultList[1], doubleResultList[2]);

                doubleResultList = new List<double>();
                doubleResultList = VisaMain.QueryDoubleArray("SPECFLAT2_M? TTL");
                _3MHzR2M.SetResults(double.NaN, doubleResultList[0], doubleResultList[1], doubleResultList[2]);

                // This is the second gate. A false result here leaves _3MHzLtWorst, the four
                // ripple results and Judgement untouched, although the range-1 and range-2 results
                // were already updated.
                bError = VisaMain.Query("SPECFLAT2?", out str);
                if (bError == true)
                {
                    val = double.Parse(str, CultureInfo.InvariantCulture);
                    _3MHzLtWorst.SetResults(val);

                    doubleResultList = new List<double>();
                    doubleResultList = VisaMain.QueryDoubleArray("SPECFLAT_RP1? TTL");
                    // The four ripple arrays follow the same three-value layout as the range
                    // arrays, so each reply also needs at least three elements.
                    _3MHzRP1.SetResults(double.NaN, doubleResultList[0], doubleResultList[1], doubleResultList[2]);

                    doubleResultList = new List<double>();
                    doubleResultList = VisaMain.QueryDoubleArray("SPECFLAT_RP2? TTL");
                    _3MHzRP2.SetResults(double.NaN, doubleResultList[0], doubleResultList[1], doubleResultList[2]);


                    doubleResultList = new List<double>();
                    doubleResultList = VisaMain.QueryDoubleArray("SPECFLAT_RP12? TTL");
                    RP12.SetResults(double.NaN, doubleResultList[0], doubleResultList[1], doubleResultList[2]);

                    doubleResultList = new List<double>();
                    doubleResultList = VisaMain.QueryDoubleArray("SPECFLAT_RP21? TTL");
                    RP21.SetResults(double.NaN, doubleResultList[0], doubleResultList[1], doubleResultList[2]);

                    // The bool returned by this Query is not assigned. The method's return value
                    // therefore depends only on SPECFLAT1? and SPECFLAT2?, and the judgement is
                    // taken from whatever text ends up in str.
                    VisaMain.Query("SPECFLATPPPASS?", out str);
                    // A reply of "-" clears Judgement instead of recording a verdict. The
                    // comparison is exact and case-sensitive: "PASS" gives passed = true, while
                    // "FAIL", "pass" or any other text gives passed = false.
                    if (str == "-")
                    {
                        Judgement.ResetAll();
                    }
                    else
                    {
                        bool bResult = (str == "PASS");
                        Judgement.SetResults(passed: bResult);
                    }
                }
            }
            return bError;

        }

        /// <summary>
        /// Same sequence, gating and result mapping as GetFDM_SpectrumFlatness, with SCC1 added to
        /// every query. Queries that already carry the TTL parameter get ",SCC1". Bare scalar
        /// queries get " SCC1" after a space.
        /// </summary>
        public static bool GetFDM_SpectrumFlatness_SCC1(FundamentalResult _3MHzR1P,
        FundamentalResult _3MHzR1M,
        FundamentalResult _3MHzWorst,
        FundamentalResult _3MHzR2P,
        FundamentalResult _3MHzR2M,
        FundamentalResult _3MHzLtWorst,
        FundamentalResult _3MHzRP1,
        FundamentalResult _3MHzRP2,
        FundamentalResult RP12,
        FundamentalResult RP21,
        FundamentalResult Judgement)
        {
            bool bError = true;
            string str = "";
            double val;

            List<Double> doubleResultList = new List<double>();
            doubleResultList = VisaMain.QueryDoubleArray("SPECFLAT1_P? TTL,SCC1");
            _3MHzR1P.SetResults(double.NaN, doubleResultList[0], doubleResultList[1], doubleResultList[2]);

            doubleResultList = new List<double>();
            doubleResultList = VisaMain.QueryDoubleArray("SPECFLAT1_M? TTL,SCC1");
            _3MHzR1M.SetResults(double.NaN, doubleResultList[0], doubleResultList[1], doubleResultList[2]);

            // Gates the rest of the SCC1 sequence exactly like the unsuffixed SPECFLAT1? query.
            bError = VisaMain.Query("SPECFLAT1? SCC1", out str);
            if (bError == true)
            {
                val = double.Parse(str, CultureInfo.InvariantCulture);
                _3MHzWorst.SetResults(val);

                doubleResultList = new List<double>();
                doubleResultList = VisaMain.QueryDoubleArray("SPECFLAT2_P? TTL,SCC1");
                _3MHzR2P.SetResults(double.NaN, doubleResultList[0], doubleResultList[1], doubleResultList[2]);

                doubleResultList = new List<double>();
                doubleResultList = VisaMain.QueryDoubleArray("SPECFLAT2_M? TTL,SCC1");
                _3MHzR2M.SetResults(double.NaN, doubleResultList[0], doubleResultList[1], doubleResultList[2]);

                bError = VisaMain.Query("SPECFLAT2? SCC1", out str);
                if (bError == true)
                {
                    val = double.Parse(str, CultureInfo.InvariantCulture);
                    _3MHzLtWorst.SetResults(val);

                    doubleResultList = new List<double>();
                    doubleResultList = VisaMain.QueryDoubleArray("SPECFLAT_RP1? TTL,SCC1");
                    _3MHzRP1.SetResults(double.NaN, doubleResultList[0], doubleResultList[1], doubleResultList[2]);

                    doubleResultList = new List<double>();
                    doubleResultList = VisaMain.QueryDoubleArray("SPECFLAT_RP2? TTL,SCC1");
                    _3MHzRP2.SetResults(double.NaN, doubleResultList[0], doubleResultList[1], doubleResultList[2]);


                    doubleResultList = new List<double>();
                    doubleResultList = VisaMain.QueryDoubleArray("SPECFLAT_RP12? TTL,SCC1");
                    RP12.SetResults(double.NaN, doubleResultList[0], doubleResultList[1], doubleResultList[2]);

                    doubleResultList = new List<double>();
                    doubleResultList = VisaMain.QueryDoubleArray("SPECFLAT_RP21? TTL,SCC1");
                    RP21.SetResults(double.NaN, doubleResultList[0], doubleResultList[1], doubleResultList[2]);

                    // The return value is ignored here as well, so only the two gating queries
                    // decide what the method returns.
                    VisaMain.Query("SPECFLATPPPASS? SCC1", out str);
                    if (str == "-")
                    {
                        Judgement.ResetAll();
                    }
                    else
                    {
                        bool bResult = (str == "PASS");
                        Judgement.SetResults(passed: bResult);
                    }
                }
            }
            return bError;

        }

        /// <summary>
        /// One array query supplies all six ACLR results. The reply is read as three blocks of six
        /// values, and result i (counting from 0 in parameter order) gets elements i, i+6 and i+12.
        /// For example, UTRA_ACLR1_LOW is i = 3 and gets elements 3, 9 and 15. The reply needs at
        /// least 18 values. No success flag is returned, so a short reply surfaces only as an index
        /// exception.
        /// </summary>
        public static void GetFDM_ACLR(FundamentalResult EUTRA_LOW, 
                                        FundamentalResult EUTRA_UP, 
                                        FundamentalResult UTRA_ACLR2_LOW,
                                        FundamentalResult UTRA_ACLR1_LOW,
                                        FundamentalResult UTRA_ACLR1_UP,
                                        FundamentalResult UTRA_ACLR2_UP)
        {
            List<Double> doubleResultList = new List<double>();

            // The highest index read is 17, taken by UTRA_ACLR2_UP as i = 5 plus 12.
            doubleResultList = VisaMain.QueryDoubleArray("ACLR? TTL");
            EUTRA_LOW.SetResults(double.NaN, doubleResultList[0], doubleResultList[6], doubleResultList[12]);
            EUTRA_UP.SetResults(double.NaN, doubleResultList[1], doubleResultList[7], doubleResultList[13]);
            UTRA_ACLR2_LOW.SetResults(double.NaN, doubleResultList[2], doubleResultList[8], doubleResultList[14]);
            UTRA_ACLR1_LOW.SetResults(double.NaN, doubleResultList[3], doubleResultList[9], doubleResultList[15]);
            UTRA_ACLR1_UP.SetResults(double.NaN, doubleResultList[4], doubleResultList[10], doubleResultList[16]);
            UTRA_ACLR2_UP.SetResults(double.NaN, doubleResultList[5], doubleResultList[11], doubleResultList[17]);

        }

        /// <summary>
        /// Same 18-value, three-block mapping as GetFDM_ACLR, but queried with the PCC parameter
        /// added after TTL.
        /// </summary>
        public static void GetFDM_ACLR_PCC(FundamentalResult EUTRA_LOW,
                                FundamentalResult EUTRA_UP,
                                FundamentalResult UTRA_ACLR2_LOW,
                                FundamentalResult UTRA_ACLR1_LOW,
                                FundamentalResult UTRA_ACLR1_UP,
                                FundamentalResult UTRA_ACLR2_UP)
        {
            List<Double> doubleResultList = new List<double>();

            doubleResultList = VisaMain.QueryDoubleArray("ACLR? TTL,PCC");
            EUTRA_LOW.SetResults(double.NaN, doubleResultList[0], doubleResultList[6], doubleResultList[12]);
            EUTRA_UP.SetResults(double.NaN, doubleResultList[1], doubleResultList[7], doubleResultList[13]);
            UTRA_ACLR2_LOW.SetResults(double.NaN, doubleResultList[2], doubleResultList[8], doubleResultList[14]);
            UTRA_ACLR1_LOW.SetResults(double.NaN, doubleResultList[3], doubleResultList[9], doubleResultList[15]);
            UTRA_ACLR1_UP.SetResults(double.NaN, doubleResultList[4], doubleResultList[10], doubleResultList[16]);
            UTRA_ACLR2_UP.SetResults(double.NaN, doubleResultList[5], doubleResultList[11], doubleResultList[17]);

        }

        /// <summary>
        /// Same 18-value, three-block mapping as GetFDM_ACLR, but queried with the SCC1 parameter
        /// added after TTL.
        /// </summary>
        public static void GetFDM_ACLR_SCC1(FundamentalResult EUTRA_LOW,
                                FundamentalResult EUTRA_UP,
                                FundamentalResult UTRA_ACLR2_LOW,
                                FundamentalResult UTRA_ACLR1_LOW,
                                FundamentalResult UTRA_ACLR1_UP,
                                FundamentalResult UTRA_ACLR2_UP)
        {
            List<Double> doubleResultList = new List<double>();

            doubleResultList = VisaMain.QueryDoubleArray("ACLR? TTL,SCC1");
            EUTRA_LOW.SetResults(double.NaN, doubleResultList[0], doubleResultList[6], doubleResultList[12]);
            EUTRA_UP.SetResults(double.NaN, doubleResultList[1], doubleResultList[7], doubleResultList[13]);
            UTRA_ACLR2_LOW.SetResults(double.NaN, doubleResultList[2], doubleResultList[8], doubleResultList[14]);
            UTRA_ACLR1_LOW.SetResults(double.NaN, doubleResultList[3], doubleResultList[9], doubleResultList[15]);
            UTRA_ACLR1_UP.SetResults(double.NaN, doubleResultList[4], doubleResultList[10], doubleResultList[16]);
            UTRA_ACLR2_UP.SetResults(double.NaN, doubleResultList[5], doubleResultList[11], doubleResultList[17]);

        }

        /// <summary>
        /// Reads four scalar OBW values through a chain of four queries. Each value is parsed and
        /// stored before the next query is sent. The first failed query stops the chain and makes
        /// the method return false. For example, if "OBWFREQ? LOWER" fails, OBW and Upper are
        /// already updated, Lower and Center keep their old values, and the result is false.
        /// </summary>
        public static bool GetFDM_OBW(FundamentalResult OBW,
                                                FundamentalResult Upper,
                                                FundamentalResult Lower,
                                                FundamentalResult Center)
        {
            string str = "";
            double val;
            bool bError = true;

            // bError is set before it is read, so its initial true value has no effect. It goes on
            // to hold the result of the most recent query.
            bError = VisaMain.Query("OBW?", out str);
            if (bError == true)
            {
                val = double.Parse(str, CultureInfo.InvariantCulture);
                OBW.SetResults(val);

                // OBWFREQ? is sent three times with the argument UPPER, LOWER or CENTER, and each
                // reply fills its own result.
                bError = VisaMain.Query("OBWFREQ? UPPER", out str);
                if (bError == true)
                {
                    val = double.Parse(str, CultureInfo.InvariantCulture);
                    Upper.SetResults(val);

                    bError = VisaMain.Query("OBWFREQ? LOWER", out str);
                    if (bError == true)
                    {
                        val = double.Parse(str, CultureInfo.InvariantCulture);
                        Lower.SetResults(val);

                        // Center is reached only if all three earlier queries succeeded. In that
                        // case the method returns this query's result.
                        bError = VisaMain.Query("OBWFREQ? CENTER", out str);
                        if (bError == true)
                        {
                            val = double.Parse(str, CultureInfo.InvariantCulture);
                            Center.SetResults(val);
                        }
                    }

                }
            }

            // True only when all four queries succeeded. Otherwise the value is false from the
            // first query that failed.
            return bError;

        }

        /// <summary>
        /// Same four-step chain as GetFDM_OBW. The bare OBW? query gets " PCC" after a space, and
        /// each OBWFREQ? argument gets ",PCC".
        /// </summary>
        public static bool GetFDM_OBW_PCC(FundamentalResult OBW,
                                FundamentalResult Upper,
                                FundamentalResult Lower,
                                FundamentalResult Center)
        {
            string str = "";
            double val;
            bool bError = true;

            // A false result here leaves all four results untouched.
            bError = VisaMain.Query("OBW? PCC", out str);
            if (bError == true)
            {
                val = double.Parse(str, CultureInfo.InvariantCulture);
                OBW.SetResults(val);

                bError = VisaMain.Query("OBWFREQ? UPPER,PCC", out str);
                if (bError == true)
                {
                    val = double.Parse(str, CultureInfo.InvariantCulture);
                    Upper.SetResults(val);

                    bError = VisaMain.Query("OBWFREQ? LOWER,PCC", out str);
                    if (bError == true)
                    {
                        val = double.Parse(str, CultureInfo.InvariantCulture);
                        Lower.SetResults(val);

                        bError = VisaMain.Query("OBWFREQ? CENTER,PCC", out str);
                        if (bError == true)
                        {
                            val = double.Parse(str, CultureInfo.InvariantCulture);
                            Center.SetResults(val);
                        }
                    }

                }
            }

            return bError;

        }

        /// <summary>
        /// Same four-step chain as GetFDM_OBW, using the SCC1 carrier suffix in the same spacing
        /// and comma pattern as the PCC variant.
        /// </summary>
        public static bool GetFDM_OBW_SCC1(FundamentalResult OBW,
                                FundamentalResult Upper,
                                FundamentalResult Lower,
                                FundamentalResult Center)
        {
            string str = "";
            double val;
            bool bError = true;

            // A false result here leaves all four results untouched.
            bError = VisaMain.Query("OBW? SCC1", out str);
            if (bError == true)
            {
                val = double.Parse(str, CultureInfo.InvariantCulture);
                OBW.SetResults(val);

                bError = VisaMain.Query("OBWFREQ? UPPER,SCC1", out str);
                if (bError == true)
                {
                    val = double.Parse(str, CultureInfo.InvariantCulture);
                    Upper.SetResults(val);

                    bError = VisaMain.Query("OBWFREQ? LOWER,SCC1", out str);
                    if (bError == true)
                    {
                        val = double.Parse(str, CultureInfo.InvariantCulture);
                        Lower.SetResults(val);

                        bError = VisaMain.Query("OBWFREQ? CENTER,SCC1", out str);
                        if (bError == true)
                        {
                            val = double.Parse(str, CultureInfo.InvariantCulture);
                            Center.SetResults(val);
                        }
                    }

                }
            }

            return bError;

        }

        /// <summary>
        /// Sends one SEM? query and maps the text reply onto Judge. A reply of "-" clears Judge,
        /// and other text sets passed to whether it equals "PASS" exactly. If the query fails,
        /// Judge is not touched and false is returned. Unlike the other measurements in this file,
        /// the method has no PCC or SCC1 variant.
        /// </summary>
        public static bool GetFDM_SEM_Judge(FundamentalResult Judge)
        {
            string str = "";
            bool bError = true;

            bError = VisaMain.Query("SEM?", out str);
            if (bError == true)
            {
                // The "-" check comes before the PASS comparison, so a "-" reply resets the result
                // instead of recording it as a failure.
                if (str == "-")
                {
                    Judge.ResetAll();
                }
                else
                {
                    bool bResult = (str == "PASS");
                    Judge.SetResults(passed: bResult);
                }
            }

            return bError;

        }
    }
}
