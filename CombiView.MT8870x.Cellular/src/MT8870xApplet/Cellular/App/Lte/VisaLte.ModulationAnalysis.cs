/*
 * Reads LTE modulation-analysis results from the instrument through VisaMain and stores them in
 * caller-supplied FundamentalResult objects. Each method sends one or more query strings, indexes
 * into the returned list of doubles, and passes the values to fixed positional slots of
 * SetResults, filling the unused slots with NaN, null and empty strings. Most methods come in
 * pairs: the plain form queries with TTL, and the _SCC1 or _PCC form sends the same query with the
 * carrier added. Methods share no state beyond VisaMain, so they can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    partial class VisaLte
    {

        /// <summary>
        /// Fills TxPwr from "TXPWR? TTL" and ChPwr from "CHPWR? TTL". The first three values of
        /// each reply go into the second, third and fourth SetResults slots. The method always
        /// returns true, and it does not check the reply length: a reply with fewer than three
        /// values makes the List indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public static Boolean GetFDM_PowerMeasurement(FundamentalResult TxPwr, FundamentalResult ChPwr)
        {

            Boolean bRV = true;
            List<double> result = new List<double>();

            result = VisaMain.QueryDoubleArray("TXPWR? TTL");
            // For example, a reply of [a, b, c] becomes SetResults(NaN, a, b, c, NaN, NaN, null,
            // "", ""), so the first slot and the judgement slot stay empty. The other TTL results
            // in this class use the same layout.
            TxPwr.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            result = new List<double>();

            result = VisaMain.QueryDoubleArray("CHPWR? TTL");
            ChPwr.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            return bRV;

        }

        /// <summary>
        /// Same steps and slot layout as GetFDM_PowerMeasurement, but ",PCC" is added after TTL in
        /// both queries.
        /// </summary>
        public static Boolean GetFDM_PowerMeasurement_PCC(FundamentalResult TxPwr, FundamentalResult ChPwr)
        {

            Boolean bRV = true;
            List<double> result = new List<double>();

            result = VisaMain.QueryDoubleArray("TXPWR? TTL,PCC");
            TxPwr.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            result = new List<double>();

            result = VisaMain.QueryDoubleArray("CHPWR? TTL,PCC");
            ChPwr.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            return bRV;

        }

        /// <summary>
        /// Same as the PCC form, with ",SCC1" added after TTL in both queries.
        /// </summary>
        public static Boolean GetFDM_PowerMeasurement_SCC1(FundamentalResult TxPwr, FundamentalResult ChPwr)
        {

            Boolean bRV = true;
            List<double> result = new List<double>();

            result = VisaMain.QueryDoubleArray("TXPWR? TTL,SCC1");
            TxPwr.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            result = new List<double>();

            result = VisaMain.QueryDoubleArray("CHPWR? TTL,SCC1");
            ChPwr.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            return bRV;

        }

        /// <summary>
        /// Unlike the other methods, this one returns the outcome of the "CFREQ?" query. If that
        /// query fails, it returns false at once: none of the five results are touched and the two
        /// remaining queries are not sent. A true return reflects only that first query.
        /// </summary>
        public static Boolean GetFDM_FrequencyError(FundamentalResult CF, FundamentalResult FErroWorst_Hz, FundamentalResult FErroWorst_ppm, FundamentalResult FError_Hz, FundamentalResult FError_ppm)
        {

            Boolean bRV = true;
            String sValue = "";

            bRV = VisaMain.Query("CFREQ?", out sValue);

            if (bRV)
            {
                // The reply is parsed with the invariant culture, so a reply like "1950.0E+6"
                // reads the same under any locale.
                double value = Double.Parse(sValue, CultureInfo.InvariantCulture);
                // The single carrier-frequency value goes into the first slot, not the
                // second-to-fourth slots used by the TTL arrays.
                CF.SetResults(value, Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", "");


                List<double> result = new List<double>();

                result = VisaMain.QueryDoubleArray("CFERR_WORST?");
                // The reply lists ppm at index 0 and Hz at index 1. The method signature lists the
                // Hz result before the ppm result, so callers must pass the arguments in signature
                // order.
                FErroWorst_ppm.SetResults(result[0], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", "");
                FErroWorst_Hz.SetResults(result[1], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", "");

                result = new List<double>();

                result = VisaMain.QueryDoubleArray("CFERR? TTL");
                // The "CFERR? TTL" reply interleaves the two units, so it needs at least six
                // values. Even indices 0, 2 and 4 go to the ppm result, and odd indices 1, 3 and 5
                // go to the Hz result. For example, [p0, h0, p1, h1, p2, h2] stores p0, p1, p2 and
                // h0, h1, h2.
                FError_ppm.SetResults(Double.NaN, result[0], result[2], result[4], Double.NaN, Double.NaN, null, "", "");
                FError_Hz.SetResults(Double.NaN, result[1], result[3], result[5], Double.NaN, Double.NaN, null, "", "");

            }

            return bRV;

        }

        /// <summary>
        /// Same steps as GetFDM_FrequencyError. "CFREQ?" and "CFERR_WORST?" take " SCC1" directly
        /// after the command, while "CFERR?" takes ",SCC1" after TTL.
        /// </summary>
        public static Boolean GetFDM_FrequencyError_SCC1(FundamentalResult CF, FundamentalResult FErroWorst_Hz, FundamentalResult FErroWorst_ppm, FundamentalResult FError_Hz, FundamentalResult FError_ppm)
        {

            Boolean bRV = true;
            String sValue = "";

            bRV = VisaMain.Query("CFREQ? SCC1", out sValue);

            if (bRV)
            {
                // A reply that reports success but is not a number makes Double.Parse throw
                // FormatException instead of returning false.
                double value = Double.Parse(sValue, CultureInfo.InvariantCulture);
                CF.SetResults(value, Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", "");


                List<double> result = new List<double>();

                result = VisaMain.QueryDoubleArray("CFERR_WORST? SCC1");
                FErroWorst_ppm.SetResults(result[0], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", "");
                FErroWorst_Hz.SetResults(result[1], Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", "");

                result = new List<double>();

                result = VisaMain.QueryDoubleArray("CFERR? TTL,SCC1");
                FError_ppm.SetResults(Double.NaN, result[0], result[2], result[4], Double.NaN, Double.NaN, null, "", "");
                FError_Hz.SetResults(Double.NaN, result[1], result[3], result[5], Double.NaN, Double.NaN, null, "", "");

            }

            return bRV;

        }

        /// <summary>
        /// Sends three separate queries. Each fills one result with the first three reply values in
        /// the usual second-to-fourth slot layout. Always returns true.
        /// </summary>
        public static Boolean GetFDM_EVM(FundamentalResult EVM, FundamentalResult PEVM, FundamentalResult REVM)
        {

            Boolean bRV = true;
            List<double> result = new List<double>();

            result = VisaMain.QueryDoubleArray("EVM? TTL");
            EVM.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            result = new List<double>();

            result = VisaMain.QueryDoubleArray("PEVM? TTL");
            PEVM.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            result = new List<double>();

            result = VisaMain.QueryDoubleArray("RSEVM? TTL");
            REVM.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            return bRV;

        }

        /// <summary>
        /// The SCC1 form of GetFDM_EVM: ",SCC1" is added after TTL in each of the three queries.
        /// </summary>
        public static Boolean GetFDM_EVM_SCC1(FundamentalResult EVM, FundamentalResult PEVM, FundamentalResult REVM)
        {

            Boolean bRV = true;
            List<double> result = new List<double>();

            result = VisaMain.QueryDoubleArray("EVM? TTL,SCC1");
            EVM.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            result = new List<double>();

            result = VisaMain.QueryDoubleArray("PEVM? TTL,SCC1");
            PEVM.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            result = new List<double>();

            result = VisaMain.QueryDoubleArray("RSEVM? TTL,SCC1");
            REVM.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            return bRV;

        }

        /// <summary>
        /// One query fills PhaseErr with the usual three-value layout; the method returns true
        /// whatever the reply.
        /// </summary>
        public static Boolean GetFDM_PhaseError(FundamentalResult PhaseErr)
        {

            Boolean bRV = true;
            List<double> result = new List<double>();

            result = VisaMain.QueryDoubleArray("PHASEERR? TTL");
            PhaseErr.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            return bRV;

        }

        /// <summary>
        /// The SCC1 form of GetFDM_PhaseError.
        /// </summary>
        public static Boolean GetFDM_PhaseError_SCC1(FundamentalResult PhaseErr)
        {

            Boolean bRV = true;
            List<double> result = new List<double>();

            result = VisaMain.QueryDoubleArray("PHASEERR? TTL,SCC1");
            PhaseErr.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            return bRV;

        }

        /// <summary>
        /// One query fills MagErr with the usual three-value layout. Always returns true.
        /// </summary>
        public static Boolean GetFDM_MagnitudeError(FundamentalResult MagErr)
        {

            Boolean bRV = true;
            List<double> result = new List<double>();

            result = VisaMain.QueryDoubleArray("MAGERR? TTL");
            MagErr.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            return bRV;

        }

        /// <summary>
        /// The SCC1 form of GetFDM_MagnitudeError.
        /// </summary>
        public static Boolean GetFDM_MagnitudeError_SCC1(FundamentalResult MagErr)
        {

            Boolean bRV = true;
            List<double> result = new List<double>();

            result = VisaMain.QueryDoubleArray("MAGERR? TTL,SCC1");
            MagErr.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            return bRV;

        }

        /// <summary>
        /// One query fills Rho with the usual three-value layout. Always returns true.
        /// </summary>
        public static Boolean GetFDM_Rho(FundamentalResult Rho)
        {

            Boolean bRV = true;
            List<double> result = new List<double>();

            result = VisaMain.QueryDoubleArray("RHO? TTL");
            Rho.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            return bRV;

        }

        /// <summary>
        /// The SCC1 form of GetFDM_Rho.
        /// </summary>
        public static Boolean GetFDM_Rho_SCC1(FundamentalResult Rho)
        {

            Boolean bRV = true;
            List<double> result = new List<double>();

            result = VisaMain.QueryDoubleArray("RHO? TTL,SCC1");
            Rho.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            return bRV;

        }

        /// <summary>
        /// One query fills CL with the usual three-value layout. Always returns true.
        /// </summary>
        public static Boolean GetFDM_Carrierleakage(FundamentalResult CL)
        {

            Boolean bRV = true;
            List<double> result = new List<double>();

            result = VisaMain.QueryDoubleArray("CARRLEAK? TTL");
            CL.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            return bRV;

        }

        /// <summary>
        /// The SCC1 form of GetFDM_Carrierleakage.
        /// </summary>
        public static Boolean GetFDM_Carrierleakage_SCC1(FundamentalResult CL)
        {

            Boolean bRV = true;
            List<double> result = new List<double>();

            result = VisaMain.QueryDoubleArray("CARRLEAK? TTL,SCC1");
            CL.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            return bRV;

        }

        /// <summary>
        /// One query fills IQimBarance with the usual three-value layout. Always returns true.
        /// </summary>
        public static Boolean GetFDM_IQImbarance(FundamentalResult IQimBarance)
        {

            Boolean bRV = true;
            List<double> result = new List<double>();

            result = VisaMain.QueryDoubleArray("IQIMB? TTL");
            IQimBarance.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            return bRV;

        }

        /// <summary>
        /// The SCC1 form of GetFDM_IQImbarance.
        /// </summary>
        public static Boolean GetFDM_IQImbarance_SCC1(FundamentalResult IQimBarance)
        {

            Boolean bRV = true;
            List<double> result = new List<double>();

            result = VisaMain.QueryDoubleArray("IQIMB? TTL,SCC1");
            IQimBarance.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            return bRV;

        }

        /// <summary>
        /// Runs eight queries in sequence. Three array queries fill General, IQImage and CL in the
        /// three-value layout. Four scalar queries fill the three worst-limit results and Margin. A
        /// final text query sets Judgement. The method returns true whatever the replies are.
        /// </summary>
        public static Boolean GetFDM_InBandEmissions(FundamentalResult General, FundamentalResult IQImage, FundamentalResult CL, FundamentalResult LimitWorstGeneral, FundamentalResult LimitWorstIqImage, FundamentalResult LimitWorstCL, FundamentalResult Margin, FundamentalResult Judgement)
        {

            Boolean bRV = true;
            List<double> result = new List<double>();

            result = VisaMain.QueryDoubleArray("INBANDE_GEN? TTL");
            General.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            result = new List<double>();

            result = VisaMain.QueryDoubleArray("INBANDE_IMG? TTL");
            IQImage.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            result = new List<double>();

            result = VisaMain.QueryDoubleArray("INBANDE_LEAK? TTL");
            CL.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            // Each scalar from QueryDouble is stored in the first slot, as with the carrier
            // frequency, leaving the three-value slots as NaN.
            double dValue = VisaMain.QueryDouble("INBANDE_GENUL?");
            LimitWorstGeneral.SetResults(dValue, Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", "");

            dValue = VisaMain.QueryDouble("INBANDE_IMGUL?");
            LimitWorstIqImage.SetResults(dValue, Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", "");

            dValue = VisaMain.QueryDouble("INBANDE_LEAKUL?");
            LimitWorstCL.SetResults(dValue, Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", "");

            dValue = VisaMain.QueryDouble("INBANDE_MARG?");
            Margin.SetResults(dValue, Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", "");

            String sValue = "";
            // The return value of Query is ignored, so the judgement depends only on the text left
            // in sValue.
            VisaMain.Query("INBANDEPASS?", out sValue);

            // A reply of exactly "-" clears Judgement with ResetAll instead of storing a pass or
            // fail.
            if (sValue == "-")
            {
                Judgement.ResetAll();
            }
            else
            {
                // The comparison is exact and case-sensitive. Only the text "PASS" gives true;
                // "FAIL", "pass" or "PASS" with trailing whitespace all give false. The result is
                // stored in the judgement slot with every numeric slot set to NaN.
                Boolean bValue = sValue == "PASS" ? true : false;
                Judgement.SetResults(Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, bValue, "", "");
            }

            return bRV;

        }

        /// <summary>
        /// The SCC1 form of GetFDM_InBandEmissions. The array queries take ",SCC1" after TTL, while
        /// the four scalar queries and the pass query take " SCC1" with no TTL.
        /// </summary>
        public static Boolean GetFDM_InBandEmissions_SCC1(FundamentalResult General, FundamentalResult IQImage, FundamentalResult CL, FundamentalResult LimitWorstGeneral, FundamentalResult LimitWorstIqImage, FundamentalResult LimitWorstCL, FundamentalResult Margin, FundamentalResult Judgement)
        {

            Boolean bRV = true;
            List<double> result = new List<double>();

            result = VisaMain.QueryDoubleArray("INBANDE_GEN? TTL,SCC1");
            General.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            result = new List<double>();

            result = VisaMain.QueryDoubleArray("INBANDE_IMG? TTL,SCC1");
            IQImage.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            result = new List<double>();

            result = VisaMain.QueryDoubleArray("INBANDE_LEAK? TTL,SCC1");
            CL.SetResults(Double.NaN, result[0], result[1], result[2], Double.NaN, Double.NaN, null, "", "");

            double dValue = VisaMain.QueryDouble("INBANDE_GENUL? SCC1");
            LimitWorstGeneral.SetResults(dValue, Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", "");

            dValue = VisaMain.QueryDouble("INBANDE_IMGUL? SCC1");
            LimitWorstIqImage.SetResults(dValue, Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", "");

            dValue = VisaMain.QueryDouble("INBANDE_LEAKUL? SCC1");
            LimitWorstCL.SetResults(dValue, Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", "");

            dValue = VisaMain.QueryDouble("INBANDE_MARG? SCC1");
            Margin.SetResults(dValue, Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, null, "", "");

            String sValue = "";
            VisaMain.Query("INBANDEPASS? SCC1", out sValue);

            // The judgement is handled as in GetFDM_InBandEmissions: "-" resets Judgement, exactly
            // "PASS" stores true, and any other text stores false.
            if (sValue == "-")
            {
                Judgement.ResetAll();
            }
            else
            {
                Boolean bValue = sValue == "PASS" ? true : false;
                Judgement.SetResults(Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, Double.NaN, bValue, "", "");
            }

            return bRV;

        }

    }
}
