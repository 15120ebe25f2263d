/*
 * Translates an NB-IoT test panel to and from text commands sent on the shared VisaMain instrument
 * connection. InitialApplication opens that connection, and every other method sends on whatever
 * connection VisaMain holds. ApplySettings first sets the RF ports in a way that depends on the
 * panel's model number. It then writes the signal, channel, RMC, cell, trigger and measurement
 * settings one after another, stops at the first failed write, and records each segment's success
 * on the panel. The Get readers each send one query and return the reply text, map it back to a
 * panel label, or turn ON into an OnOffSelector. The GetFDM_ methods load numeric results into
 * caller-supplied FundamentalResult objects, and the GetDataOf methods fetch waveform arrays for
 * graphs as lists of points.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NBiot
{
    /// <summary>
    /// Static wrapper over VisaMain holding the NB-IoT command set. Each method builds one or more
    /// text commands, sends them on the shared connection, and maps the replies into panel values
    /// or FundamentalResult objects. The methods keep no state of their own between calls.
    /// </summary>
    class VisaNBiot
    {
        //Common
        public static bool InitialApplication(string rsname, string app, string std)
        {
            // retStat starts true and is combined with each step using &=, so it ends true only
            // when both the connection and the application setup report success. Once it is false,
            // no later &= can make it true again.
            bool retStat = true;

            retStat &= VisaMain.Connect(rsname);
            // The application is set up only after a successful connect. When Connect returns
            // false, InitApplication_Cellular is never called, and the false from Connect is what
            // the caller gets back.
            if (retStat)
            {
                retStat &= VisaMain.InitApplication_Cellular(app, std);
            }
            return retStat;
        }

        public static bool GetPort(out int input, out int output, out string output_str)
        {
            // This is a plain pass-through. The three out values and the return value come
            // straight from VisaMain.GetPort with no mapping. GetNbIotPort makes the same call but
            // returns an empty string in place of this boolean.
            return VisaMain.GetPort(out input, out output, out output_str);
        }

        //Graph(SEM)
        public static List<Point> GetDataOfSemGraphGen(string CmdParam)
        {
            List<Point> LstPoint = new List<Point>();

            // The command is built by joining strings. With an empty CmdParam it reads "WAVEFMEAS?
            // 19,7,1921". CmdParam is appended straight after 1921 with no separator, so a
            // non-empty value must bring its own leading comma or space.
            int ResultID1 = 7;
            int ArrayNum1 = 1921;
            // The second argument grows with the point count: 1921 times
            // VisaMain.ONE_DATA_SIZEMAX. ArrayNum1 feeds both the command text and this size, so
            // changing the one number keeps the two in step.
            List<Double> LstResult1 = VisaMain.QueryDoubleArray(
               "WAVEFMEAS? 19," + ResultID1 + "," + ArrayNum1 + CmdParam, ArrayNum1 * VisaMain.ONE_DATA_SIZEMAX);

            // Leaves only the points that RemoveNonMeasureData keeps, so the result can hold fewer
            // than 1921 points.
            VisaMain.RemoveNonMeasureData(LstResult1, ref LstPoint);

            return LstPoint;
        }

        /// <summary>
        /// Guard-band mask graph. The number of points depends on the coexisting LTE bandwidth,
        /// from 1121 at 1.4 MHz up to 9025 at 20 MHz. The result ID is the same in every case.
        /// </summary>
        public static List<Point> GetDataOfSemGraphGB(string ChBandWidth, string CmdParam)
        {
            List<Point> LstPoint = new List<Point>();

            // Both variables start at 0, but every switch branch, including default, assigns both
            // of them before the query is built, so the zero values never reach the command.
            int ResultID1 = 0;
            int ArrayNum1 = 0;

            // Matching is exact and case-sensitive against the panel label. Text such as "5MHZ" or
            // "5 MHz" matches no case and falls to the default size.
            switch (ChBandWidth)
            {
                case "1.4MHz":
                    ResultID1 = 7;
                    ArrayNum1 = 1121;
                    break;
                case "3MHz":
                    ResultID1 = 7;
                    ArrayNum1 = 2241;
                    break;
                case "5MHz":
                    ResultID1 = 7;
                    ArrayNum1 = 3681;
                    break;
                case "10MHz":
                    ResultID1 = 7;
                    ArrayNum1 = 5473;
                    break;
                case "15MHz":
                    ResultID1 = 7;
                    ArrayNum1 = 7233;
                    break;
                case "20MHz":
                    ResultID1 = 7;
                    ArrayNum1 = 9025;
                    break;
                // An unknown bandwidth text uses the 5 MHz size, which matches the default used by
                // ApplySettings and GetNbCoexistingBwt.
                default:
                    ResultID1 = 7;
                    ArrayNum1 = 3681;    //5MHz
                    break;
            }

            // For example, ChBandWidth "10MHz" with an empty CmdParam sends "WAVEFMEAS?
            // 20,7,5473", and the size argument is 5473 times ONE_DATA_SIZEMAX. As in the general
            // mask graph, CmdParam needs its own separator.
            List<Double> LstResult1 = VisaMain.QueryDoubleArray(
                   "WAVEFMEAS? 20," + ResultID1 + "," + ArrayNum1 + CmdParam, ArrayNum1 * VisaMain.ONE_DATA_SIZEMAX);

            // As in GetDataOfSemGraphGen, RemoveNonMeasureData decides which values become points,
            // so the list that comes back can hold fewer than ArrayNum1 points.
            VisaMain.RemoveNonMeasureData(LstResult1, ref LstPoint);

            return LstPoint;
        }

        //Graph(IQ)
        public static List<Point> GetDataOfIQGraph(string SubcarSpacing, int SymbolPosition)
        {
            // LoopCount is used twice: as the value count written into the command and as the
            // multiplier for the size argument. 3.75kHz gives 48, while 15kHz and any other text
            // give 12.
            int LoopCount = 0;
            switch (SubcarSpacing)
            {
                case "3.75kHz":
                    LoopCount = 48;
                    break;
                case "15kHz":
                    LoopCount = 12;
                    break;
                default:
                    LoopCount = 12;
                    break;
            }

            List<double> lstResultI = VisaMain.QueryDoubleArray("WAVEFMEAS? 3,0," + LoopCount.ToString() + ", " + SymbolPosition.ToString(), LoopCount * VisaMain.ONE_DATA_SIZEMAX);
            List<double> lstResultQ = VisaMain.QueryDoubleArray("WAVEFMEAS? 4,0," + LoopCount.ToString() + ", " + SymbolPosition.ToString(), LoopCount * VisaMain.ONE_DATA_SIZEMAX);

            List<Point> lstGraphDatas = new List<Point>();
            for (int i = 0; i < lstResultI.Count; i++)
            {
                lstGraphDatas.Add(new Point(lstResultI[i], lstResultQ[i]));
            }
            return lstGraphDatas;
        }

        //Graph(EVM)
        public static List<Point> GetDataOfGraphEvm(string SubcarSpacing, string GraphType, int SymbolPosition)
        {
            List<Point> LstPoint = new List<Point>();

            // This uses the same spacing rule as the IQ graph: 48 values for 3.75kHz and 12 for
            // 15kHz or any unrecognised text. The same count goes into the command and the size
            // argument.
            int LoopCount = 0;
            switch (SubcarSpacing)
            {
                case "3.75kHz":
                    LoopCount = 48;
                    break;
                case "15kHz":
                    LoopCount = 12;
                    break;
                default:
                    LoopCount = 12;
                    break;
            }

            string value = "";
            // GraphType picks the first command field: AVG gives 5, and MAX gives 6. Any other
            // text, including lower-case "avg", falls back to the AVG value, so an unknown type
            // quietly shows the average curve.
            switch (GraphType)
            {
                case "AVG":
                    value = "5";
                    break;
                case "MAX":
                    value = "6";
                    break;
                default:
                    value = "5";
                    break;
            }

            // For example, 15kHz, MAX and symbol 3 build "WAVEFMEAS? 6, 0, 12, 3". This layout
            // puts a space after every comma, unlike the IQ query. Only the first field differs
            // between the EVM, phase error and magnitude error readers.
            List<Double> LstResult = VisaMain.QueryDoubleArray("WAVEFMEAS? " + value + ", 0, "
                        + LoopCount.ToString() + ", " + SymbolPosition.ToString(), LoopCount * VisaMain.ONE_DATA_SIZEMAX);

            // The points are whatever RemoveNonMeasureData keeps from the reply, so the list can
            // be shorter than LoopCount. It is empty when nothing passes.
            VisaMain.RemoveNonMeasureData(LstResult, ref LstPoint);
            return LstPoint;
        }

        //Graph(PhaseError)
        public static List<Point> GetDataOfPhaseErrorGraph(string SubcarSpacing, string GraphType, int SymbolPosition)
        {
            List<Point> LstPoint = new List<Point>();

            // The spacing rule is the same as the EVM graph: 3.75kHz gives 48, and anything else
            // gives 12.
            int LoopCount = 0;
            switch (SubcarSpacing)
            {
                case "3.75kHz":
                    LoopCount = 48;
                    break;
                case "15kHz":
                    LoopCount = 12;
                    break;
                default:
                    LoopCount = 12;
                    break;
            }

            string value = "";
            // Phase error uses 7 for AVG and 8 for MAX. Unknown text falls back to the AVG value,
            // as in the EVM reader.
            switch (GraphType)
            {
                case "AVG":
                    value = "7";
                    break;
                case "MAX":
                    value = "8";
                    break;
                default:
                    value = "7";
                    break;
            }

            // For example, 3.75kHz, AVG and symbol 0 send "WAVEFMEAS? 7, 0, 48, 0", with a size of
            // 48 times ONE_DATA_SIZEMAX.
            List<Double> LstResult = VisaMain.QueryDoubleArray("WAVEFMEAS? " + value + ", 0, "
                        + LoopCount.ToString() + ", " + SymbolPosition.ToString(), LoopCount * VisaMain.ONE_DATA_SIZEMAX);

            VisaMain.RemoveNonMeasureData(LstResult, ref LstPoint);
            return LstPoint;
        }

        //Graph(MagnitudeError)
        public static List<Point> GetDataOfMagnitudeErroGraph(string SubcarSpacing, string GraphType, int SymbolPosition)
        {
            List<Point> LstPoint = new List<Point>();

            // The same 48-or-12 count rule applies here as in the two readers above.
            int LoopCount = 0;
            switch (SubcarSpacing)
            {
                case "3.75kHz":
                    LoopCount = 48;
                    break;
                case "15kHz":
                    LoopCount = 12;
                    break;
                default:
                    LoopCount = 12;
                    break;
            }

            string value = "";
            // Magnitude error uses 9 for AVG and 10 for MAX, with AVG as the fallback. Apart from
            // these two IDs, the command and the filtering match the EVM and phase error readers.
            switch (GraphType)
            {
                case "AVG":
                    value = "9";
                    break;
                case "MAX":
                    value = "10";
                    break;
                default:
                    value = "9";
                    break;
            }

            // For example, 15kHz, MAX and symbol 1 send "WAVEFMEAS? 10, 0, 12, 1".
            List<Double> LstResult = VisaMain.QueryDoubleArray("WAVEFMEAS? " + value + ", 0, "
                        + LoopCount.ToString() + ", " + SymbolPosition.ToString(), LoopCount * VisaMain.ONE_DATA_SIZEMAX);

            VisaMain.RemoveNonMeasureData(LstResult, ref LstPoint);
            return LstPoint;
        }

        //Graph(In-band Emission)
        public static List<Point> GetDataOfBandEmissionsGraph(string SubcarSpacing, string GraphType, string Unit)
        {
            List<Point> LstPoint = new List<Point>();

            // The spacing sets the value count in the same way as in the modulation graphs, but
            // this reader takes no symbol position.
            int LoopCount = 0;
            switch (SubcarSpacing)
            {
                case "3.75kHz":
                    LoopCount = 48;
                    break;
                case "15kHz":
                    LoopCount = 12;
                    break;
                default:
                    LoopCount = 12;
                    break;
            }

            // If neither pair of values matches, value stays empty and the query is sent with no
            // result ID.
            string value = "";
            // Both parts must match exactly. GraphType picks AVG or MAX, and Unit picks dB or dBc,
            // giving IDs 11 to 14 in the order AVG dB, MAX dB, AVG dBc, MAX dBc. Unlike the other
            // graph readers, there is no fallback branch.
            if ((GraphType == "AVG") && (Unit == "dB"))
            {
                value = "11";
            }
            else if ((GraphType == "MAX") && (Unit == "dB"))
            {
                value = "12";
            }
            else if ((GraphType == "AVG") && (Unit == "dBc"))
            {
                value = "13";
            }
            else if ((GraphType == "MAX") && (Unit == "dBc"))
            {
                value = "14";
            }

            // The command ends after the count, with no symbol position field. For example, MAX
            // with dBc at 3.75kHz sends "WAVEFMEAS? 14, 0, 48".
            List<Double> LstResult = VisaMain.QueryDoubleArray("WAVEFMEAS? " + value + ", 0, "
                        + LoopCount.ToString(), LoopCount * VisaMain.ONE_DATA_SIZEMAX);

            VisaMain.RemoveNonMeasureData(LstResult, ref LstPoint);
            return LstPoint;
        }

        //Graph(OBW)
        public static List<Point> GetDataOfObwGraph(string CmdParam)
        {
            List<Point> LstPoint = new List<Point>();
            // The one number 273 serves as both the third command field and the size multiplier,
            // as ArrayNum1 does in the mask graphs, so the two cannot drift apart.
            int ResultID1 = 273;

            List<Double> LstResult1 = VisaMain.QueryDoubleArray(
                  "WAVEFMEAS? 1, 3, " + ResultID1 + CmdParam, ResultID1 * VisaMain.ONE_DATA_SIZEMAX);
            // CmdParam is appended straight after 273 with no separator, so a non-empty value must
            // start with its own comma or space. The resulting points are filtered by
            // RemoveNonMeasureData like the other graphs.
            VisaMain.RemoveNonMeasureData(LstResult1, ref LstPoint);

            return LstPoint;
        }

        //Power Measurement
        public static bool GetFDM_PowerMeasurement(FundamentalResult TxPwr, FundamentalResult ChPwr)
        {
            // retStat is set here and not changed later in this method, so every normal return is
            // true. The results themselves are written into the two objects passed in.
            bool retStat = true;
            List<double> lstPwr = new List<double>();

            //===TX_PWR
            lstPwr = VisaMain.QueryDoubleArray("POWER? TTL");
            // Indexes 0, 1 and 2 of the TTL reply fill the second to fourth SetResults arguments.
            // The first and the last two numeric slots stay NaN, and the judgement slot is null. A
            // reply with fewer than three values throws when indexed.
            TxPwr.SetResults(double.NaN, lstPwr[0], lstPwr[1], lstPwr[2], double.NaN, double.NaN, null, "", "");

            //===CH_PWR
            lstPwr = new List<double>();
            lstPwr = VisaMain.QueryDoubleArray("CHPWR? TTL");
            // CHPWR uses the same three-value layout and the same SetResults slots as the POWER
            // query above, so the two results line up column by column on the panel.
            ChPwr.SetResults(double.NaN, lstPwr[0], lstPwr[1], lstPwr[2], double.NaN, double.NaN, null, "", "");


            return retStat;
        }

        //Modulation Analysis
        public static bool GetFDM_ModulationAnalysis(FundamentalResult CarFreq, FundamentalResult CarFreqErrHz, FundamentalResult CarFreqErrPpm,
                                                     FundamentalResult Evm, FundamentalResult RefEvm, FundamentalResult PeakEvm, FundamentalResult PhaseErr, FundamentalResult MagErr,
                                                     FundamentalResult Rho, FundamentalResult CarLeak, FundamentalResult IqImbPer, FundamentalResult IqImbDb)
        {
            // Only the CARRF query feeds retStat. The array queries inside the block do not change
            // it, so a true return means the carrier frequency query succeeded.
            bool retStat = true;
            string strResult = "";
            double dResult = 0;

            //===CAR_FREQ
            retStat &= VisaMain.Query("CARRF? AVG", out strResult);
            // When CARRF fails, none of the other eleven results is touched, and each keeps
            // whatever it held before this call. The caller gets false.
            if (retStat)
            {
                // The reply is parsed with the invariant culture, so a dot is the decimal
                // separator whatever the system locale. A non-numeric reply makes double.Parse
                // throw FormatException instead of returning false.
                dResult = double.Parse(strResult, CultureInfo.InvariantCulture);

                // A single scalar goes into the first SetResults slot, while the array results
                // below use slots two to four. This matches the scalar results in the OBW and
                // in-band limit readers.
                CarFreq.SetResults(dResult, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");

                //===CFERR_PPM
                List<double> lstCFerrPpm = new List<double>();
                // CFERR returns ppm and Hz values interleaved: even indexes 0, 2 and 4 are ppm,
                // odd indexes 1, 3 and 5 are Hz, so six values are needed.
                lstCFerrPpm = VisaMain.QueryDoubleArray("CFERR? TTL");
                CarFreqErrPpm.SetResults(double.NaN, lstCFerrPpm[0], lstCFerrPpm[2], lstCFerrPpm[4], double.NaN, double.NaN, null, "", "");
                CarFreqErrHz.SetResults(double.NaN, lstCFerrPpm[1], lstCFerrPpm[3], lstCFerrPpm[5], double.NaN, double.NaN, null, "", "");

                //===EVM
                List<double> lstEvm = new List<double>();
                // EVM and each TTL query after it use indexes 0, 1 and 2 in order, so each reply
                // needs at least three values for the indexing to succeed.
                lstEvm = VisaMain.QueryDoubleArray("EVM? TTL");
                Evm.SetResults(double.NaN, lstEvm[0], lstEvm[1], lstEvm[2], double.NaN, double.NaN, null, "", "");

                //===RSEVM
                List<double> lstRsEvm = new List<double>();
                lstRsEvm = VisaMain.QueryDoubleArray("RSEVM? TTL");
                // The reference signal EVM uses the same three-slot layout as EVM, so the two
                // appear side by side with matching columns.
                RefEvm.SetResults(double.NaN, lstRsEvm[0], lstRsEvm[1], lstRsEvm[2], double.NaN, double.NaN, null, "", "");

                //===PVECTERR
                List<double> lstPvectErr = new List<double>();
                lstPvectErr = VisaMain.QueryDoubleArray("PVECTERR? TTL");
                // The peak error vector reply is mapped in the same way, with index 0 to slot two,
                // 1 to slot three and 2 to slot four.
                PeakEvm.SetResults(double.NaN, lstPvectErr[0], lstPvectErr[1], lstPvectErr[2], double.NaN, double.NaN, null, "", "");

                //===PHASEERR
                List<double> lstPhaseErr = new List<double>();
                lstPhaseErr = VisaMain.QueryDoubleArray("PHASEERR? TTL");
                PhaseErr.SetResults(double.NaN, lstPhaseErr[0], lstPhaseErr[1], lstPhaseErr[2], double.NaN, double.NaN, null, "", "");

                //===MAGNITUDEERR
                List<double> lstMagtdErr = new List<double>();
                lstMagtdErr = VisaMain.QueryDoubleArray("MAGTDERR? TTL");
                // The magnitude error reply uses the MAGTDERR keyword, while the result parameter
                // is MagErr. The order of the three values is the same as for phase error.
                MagErr.SetResults(double.NaN, lstMagtdErr[0], lstMagtdErr[1], lstMagtdErr[2], double.NaN, double.NaN, null, "", "");

                //===RHO
                List<double> lstRho = new List<double>();
                lstRho = VisaMain.QueryDoubleArray("RHO? TTL");
                Rho.SetResults(double.NaN, lstRho[0], lstRho[1], lstRho[2], double.NaN, double.NaN, null, "", "");

                //===CARRLEAK
                List<double> LstCarrLeak = new List<double>();
                LstCarrLeak = VisaMain.QueryDoubleArray("CARRLEAK? TTL");
                // This carrier leakage result is separate from the CarLeak parameter of
                // GetFDM_InBandEmissions2. That one is filled from INBANDE_LEAK, this one from
                // CARRLEAK.
                CarLeak.SetResults(double.NaN, LstCarrLeak[0], LstCarrLeak[1], LstCarrLeak[2], double.NaN, double.NaN, null, "", "");

                //===IQIMB_PER
                List<double> LstIqImbPer = new List<double>();
                LstIqImbPer = VisaMain.QueryDoubleArray("IQIMB_PER? TTL");
                // IQ imbalance is read twice from two different queries, once into IqImbPer and
                // once into IqImbDb. Each uses the usual three-value layout.
                IqImbPer.SetResults(double.NaN, LstIqImbPer[0], LstIqImbPer[1], LstIqImbPer[2], double.NaN, double.NaN, null, "", "");

                //===IQIMB_DB
                List<double> LstIqImbDb = new List<double>();
                LstIqImbDb = VisaMain.QueryDoubleArray("IQIMB_DB? TTL");
                IqImbDb.SetResults(double.NaN, LstIqImbDb[0], LstIqImbDb[1], LstIqImbDb[2], double.NaN, double.NaN, null, "", "");

            }

            return retStat;
        }

        //In-band Emission
        public static bool GetFDM_InBandEmissions2(FundamentalResult General, FundamentalResult IqImage, FundamentalResult CarLeak,
                                                   FundamentalResult LimitWorstGeneral, FundamentalResult LimitWorstIqImage, FundamentalResult LimitWorstCarLeak,
                                                   FundamentalResult InBandEmissionMar, FundamentalResult InBandJudgment)
        {
            // retStat is only changed by the four chained scalar queries further down. The three
            // TTL arrays read first are not checked and always update their results before any of
            // those queries runs.
            bool retStat = true;
            string strResult = "";
            double dResult;

            //===GEN
            List<double> lstGen = new List<double>();
            lstGen = VisaMain.QueryDoubleArray("INBANDE_GEN? TTL");
            // As with the other TTL queries, indexes 0 to 2 fill slots two to four, so each reply
            // must hold at least three values.
            General.SetResults(double.NaN, lstGen[0], lstGen[1], lstGen[2], double.NaN, double.NaN, null, "", "");

            //===IMG
            List<double> lstImg = new List<double>();
            lstImg = VisaMain.QueryDoubleArray("INBANDE_IMG? TTL");
            IqImage.SetResults(double.NaN, lstImg[0], lstImg[1], lstImg[2], double.NaN, double.NaN, null, "", "");

            //===LEAK
            List<double> lstLeak = new List<double>();
            lstLeak = VisaMain.QueryDoubleArray("INBANDE_LEAK? TTL");
            CarLeak.SetResults(double.NaN, lstLeak[0], lstLeak[1], lstLeak[2], double.NaN, double.NaN, null, "", "");

            //===GENUL
            retStat &= VisaMain.Query("INBANDE_GENUL?", out strResult);
            // Each limit and margin query runs only when the one before it succeeded. At the first
            // failure, the remaining limit, margin and judgement results keep their previous
            // values, and false is returned.
            if (retStat)
            {
                // Invariant-culture parsing means a dot separates decimals. A reply that is not a
                // number throws FormatException.
                dResult = double.Parse(strResult, CultureInfo.InvariantCulture);
                LimitWorstGeneral.SetResults(dResult, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");

                //===IMGUL
                retStat &= VisaMain.Query("INBANDE_IMGUL?", out strResult);
                if (retStat)
                {
                    dResult = double.Parse(strResult, CultureInfo.InvariantCulture);
                    // The IQ image limit follows the same single-value pattern as the general
                    // limit above, stored in the first SetResults slot.
                    LimitWorstIqImage.SetResults(dResult, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");

                    //===LEAKUL
                    retStat &= VisaMain.Query("INBANDE_LEAKUL?", out strResult);
                    if (retStat)
                    {
                        dResult = double.Parse(strResult, CultureInfo.InvariantCulture);
                        // The carrier leakage limit is the third of the chained scalar values. The
                        // margin query after it runs only if this one succeeded.
                        LimitWorstCarLeak.SetResults(dResult, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");

                        //===MARG
                        retStat &= VisaMain.Query("INBANDE_MARG?", out strResult);
                        if (retStat)
                        {
                            dResult = double.Parse(strResult, CultureInfo.InvariantCulture);
                            // The margin is one value in the first slot, like the three limits. It
                            // is the last step that can make this method return false.
                            InBandEmissionMar.SetResults(dResult, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");

                            //===INBANDEPASS?
                            VisaMain.Query("INBANDEPASS?", out strResult);
                            // "-" means the instrument has no judgement, so the result is cleared,
                            // not set to fail. Any reply other than "PASS" counts as fail.
                            if (strResult == "-")
                            {
                                InBandJudgment.ResetAll();
                            }
                            else
                            {
                                bool bResult = (strResult == "PASS") ? true : false;
                                // The pass flag goes into the seventh SetResults argument, and
                                // every numeric slot is NaN. This is the same form as the mask
                                // judgements.
                                InBandJudgment.SetResults(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, bResult, "", "");
                            }
                        }
                    }
                }
            }

            // The returned value reflects the four chained scalar queries. The INBANDEPASS query
            // is not combined into retStat.
            return retStat;
        }

        //ACLR
        public static bool GetFDM_ACLR2(FundamentalResult Gsr_M300, FundamentalResult Gsr_P300, FundamentalResult Utra_M26, FundamentalResult Utra_P26)
        {
            // retStat is not changed in this method, so it returns true whenever it does not throw
            // on a short reply.
            bool retStat = true;

            List<double> lstAclr = new List<double>();
            // The reply holds twelve values in three blocks of four. Result i takes indexes i, i+4
            // and i+8, so Utra_M26 gets 2, 6 and 10. A reply with fewer than twelve values throws
            // when indexed.
            lstAclr = VisaMain.QueryDoubleArray("ACLR? TTL");

            // Within each block the order is Gsr_M300, Gsr_P300, Utra_M26, Utra_P26, which is the
            // order of these four calls. Reordering the calls without changing the indexes would
            // swap the panel rows.
            Gsr_M300.SetResults(double.NaN, lstAclr[0], lstAclr[4], lstAclr[8], double.NaN, double.NaN, null, "", "");
            Gsr_P300.SetResults(double.NaN, lstAclr[1], lstAclr[5], lstAclr[9], double.NaN, double.NaN, null, "", "");
            Utra_M26.SetResults(double.NaN, lstAclr[2], lstAclr[6], lstAclr[10], double.NaN, double.NaN, null, "", "");
            Utra_P26.SetResults(double.NaN, lstAclr[3], lstAclr[7], lstAclr[11], double.NaN, double.NaN, null, "", "");

            return retStat;
        }

        //OBW
        public static bool GetFDM_OBW2(FundamentalResult ObwHz, FundamentalResult UpperFreq, FundamentalResult LowerFreq, FundamentalResult Center)
        {
            // The four OBW queries are chained. Each runs only after the one before it succeeded,
            // so a failure leaves the later results unchanged and returns false.
            bool retStat = true;
            string strResult = "";
            double dResult;

            //===OBW
            retStat &= VisaMain.Query("OBW?", out strResult);
            if (retStat)
            {
                // The width and the three frequencies are each parsed with the invariant culture.
                // A non-numeric reply throws FormatException.
                dResult = double.Parse(strResult, CultureInfo.InvariantCulture);
                ObwHz.SetResults(dResult, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");

                //===OBWFREQ:UPPER
                retStat &= VisaMain.Query("OBWFREQ? UPPER", out strResult);
                if (retStat)
                {
                    // UPPER, LOWER and CENTER are the same OBWFREQ query with a different keyword.
                    // Each gives one scalar stored in the first slot.
                    dResult = double.Parse(strResult, CultureInfo.InvariantCulture);
                    UpperFreq.SetResults(dResult, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");

                    //===OBWFREQ:LOWER
                    retStat &= VisaMain.Query("OBWFREQ? LOWER", out strResult);
                    if (retStat)
                    {
                        dResult = double.Parse(strResult, CultureInfo.InvariantCulture);
                        LowerFreq.SetResults(dResult, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");

                        //===OBWFREQ:CENTER
                        retStat &= VisaMain.Query("OBWFREQ? CENTER", out strResult);
                        if (retStat)
                        {
                            dResult = double.Parse(strResult, CultureInfo.InvariantCulture);
                            // Center is the last link in the chain. When its query succeeds,
                            // retStat is still true and the method returns true.
                            Center.SetResults(dResult, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                        }
                    }
                }
            }

            return retStat;
        }

        //SEM
        public static bool GetFDM_SemGen(
                                            FundamentalResult OffFreqF1Low, FundamentalResult PeakLevelF1Low, FundamentalResult TempMargF1Low,
                                            FundamentalResult OffFreqF2Low, FundamentalResult PeakLevelF2Low, FundamentalResult TempMargF2Low,
                                            FundamentalResult OffFreqF3Low, FundamentalResult PeakLevelF3Low, FundamentalResult TempMargF3Low,
                                            FundamentalResult OffFreqF4Low, FundamentalResult PeakLevelF4Low, FundamentalResult TempMargF4Low,
                                            FundamentalResult OffFreqF5Low, FundamentalResult PeakLevelF5Low, FundamentalResult TempMargF5Low,
                                            FundamentalResult OffFreqF1Up, FundamentalResult PeakLevelF1Up, FundamentalResult TempMargF1Up,
                                            FundamentalResult OffFreqF2Up, FundamentalResult PeakLevelF2Up, FundamentalResult TempMargF2Up,
                                            FundamentalResult OffFreqF3Up, FundamentalResult PeakLevelF3Up, FundamentalResult TempMargF3Up,
                                            FundamentalResult OffFreqF4Up, FundamentalResult PeakLevelF4Up, FundamentalResult TempMargF4Up,
                                            FundamentalResult OffFreqF5Up, FundamentalResult PeakLevelF5Up, FundamentalResult TempMargF5Up,
                                            FundamentalResult Judgement
                                        )
        {
            // retStat keeps its starting value here. The two array queries and the judgement query
            // are not combined into it, so the return is true unless an index throws.
            bool retStat = true;
            string strResult = "";

            //===TTL_WORST_SEM_LV?
            List<double> lstWorstSemLv = new List<double>();
            // The level reply is read as one pair per segment: the even index is the peak level
            // and the odd index is the offset frequency. There are five low segments, then five up
            // segments, so 20 values are needed. For example, F3Up takes offset 15 and level 14.
            lstWorstSemLv = VisaMain.QueryDoubleArray("TTL_WORST_SEM_LV?");

            OffFreqF1Low.SetResults(lstWorstSemLv[1], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            PeakLevelF1Low.SetResults(lstWorstSemLv[0], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            OffFreqF2Low.SetResults(lstWorstSemLv[3], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            PeakLevelF2Low.SetResults(lstWorstSemLv[2], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            OffFreqF3Low.SetResults(lstWorstSemLv[5], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            PeakLevelF3Low.SetResults(lstWorstSemLv[4], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            OffFreqF4Low.SetResults(lstWorstSemLv[7], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            PeakLevelF4Low.SetResults(lstWorstSemLv[6], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            OffFreqF5Low.SetResults(lstWorstSemLv[9], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            PeakLevelF5Low.SetResults(lstWorstSemLv[8], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");

            // The up side starts at index 10, straight after the five low pairs. Its five pairs
            // end at index 19.
            OffFreqF1Up.SetResults(lstWorstSemLv[11], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            PeakLevelF1Up.SetResults(lstWorstSemLv[10], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            OffFreqF2Up.SetResults(lstWorstSemLv[13], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            PeakLevelF2Up.SetResults(lstWorstSemLv[12], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            OffFreqF3Up.SetResults(lstWorstSemLv[15], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            PeakLevelF3Up.SetResults(lstWorstSemLv[14], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            OffFreqF4Up.SetResults(lstWorstSemLv[17], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            PeakLevelF4Up.SetResults(lstWorstSemLv[16], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            OffFreqF5Up.SetResults(lstWorstSemLv[19], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            PeakLevelF5Up.SetResults(lstWorstSemLv[18], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");


            //===TTL_WORST_SEM?
            List<double> lstWorstSem = new List<double>();
            // Only the even indexes of the margin reply are read, one for each segment in the same
            // low-then-up order.
            lstWorstSem = VisaMain.QueryDoubleArray("TTL_WORST_SEM?");

            // The margin for low segment k comes from index 2(k-1), so F5Low reads 8. The up side
            // continues at 10, so F5Up reads 18, and the reply needs at least 19 values.
            TempMargF1Low.SetResults(lstWorstSem[0], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            TempMargF2Low.SetResults(lstWorstSem[2], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            TempMargF3Low.SetResults(lstWorstSem[4], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            TempMargF4Low.SetResults(lstWorstSem[6], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            TempMargF5Low.SetResults(lstWorstSem[8], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");

            TempMargF1Up.SetResults(lstWorstSem[10], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            TempMargF2Up.SetResults(lstWorstSem[12], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            TempMargF3Up.SetResults(lstWorstSem[14], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            TempMargF4Up.SetResults(lstWorstSem[16], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            TempMargF5Up.SetResults(lstWorstSem[18], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");


            //===SEMPASS?
            VisaMain.Query("SEMPASS? GEN", out strResult);
            // A "-" reply clears the judgement; any other reply except "PASS" counts as fail.
            if (strResult == "-")
            {
                // ResetAll clears the whole judgement result instead of writing a value into it.
                Judgement.ResetAll();
            }
            else
            {
                // The comparison is exact, so "pass" in lower case or "PASS" with trailing
                // characters counts as fail.
                bool bResult = (strResult == "PASS") ? true : false;
                Judgement.SetResults(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, bResult, "", "");
            }

            return retStat;
        }

        /// <summary>
        /// Guard-band version of the mask results. It has four segments per side, so it reads 16
        /// level values and even margin indexes up to 14.
        /// </summary>
        public static bool GetFDM_SemGB(
                                 FundamentalResult OffFreqF1Low, FundamentalResult PeakLevelF1Low, FundamentalResult TempMargF1Low,
                                 FundamentalResult OffFreqF2Low, FundamentalResult PeakLevelF2Low, FundamentalResult TempMargF2Low,
                                 FundamentalResult OffFreqF3Low, FundamentalResult PeakLevelF3Low, FundamentalResult TempMargF3Low,
                                 FundamentalResult OffFreqF4Low, FundamentalResult PeakLevelF4Low, FundamentalResult TempMargF4Low,
                                 FundamentalResult OffFreqF1Up, FundamentalResult PeakLevelF1Up, FundamentalResult TempMargF1Up,
                                 FundamentalResult OffFreqF2Up, FundamentalResult PeakLevelF2Up, FundamentalResult TempMargF2Up,
                                 FundamentalResult OffFreqF3Up, FundamentalResult PeakLevelF3Up, FundamentalResult TempMargF3Up,
                                 FundamentalResult OffFreqF4Up, FundamentalResult PeakLevelF4Up, FundamentalResult TempMargF4Up,
                                 FundamentalResult Judgement
                             )
        {
            bool retStat = true;
            string strResult = "";

            //===TTL_WORST_SEM_GB_LV?
            List<double> lstWorstSemLv = new List<double>();
            // The pair layout is the same as in the general mask, cut to four segments: low pairs
            // use indexes 0 to 7 and up pairs use 8 to 15. For example, F2Up takes level 10 and
            // offset 11.
            lstWorstSemLv = VisaMain.QueryDoubleArray("TTL_WORST_SEM_GB_LV?");

            OffFreqF1Low.SetResults(lstWorstSemLv[1], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            PeakLevelF1Low.SetResults(lstWorstSemLv[0], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            OffFreqF2Low.SetResults(lstWorstSemLv[3], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            PeakLevelF2Low.SetResults(lstWorstSemLv[2], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            OffFreqF3Low.SetResults(lstWorstSemLv[5], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            PeakLevelF3Low.SetResults(lstWorstSemLv[4], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            OffFreqF4Low.SetResults(lstWorstSemLv[7], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            PeakLevelF4Low.SetResults(lstWorstSemLv[6], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");

            OffFreqF1Up.SetResults(lstWorstSemLv[9], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            PeakLevelF1Up.SetResults(lstWorstSemLv[8], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            OffFreqF2Up.SetResults(lstWorstSemLv[11], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            PeakLevelF2Up.SetResults(lstWorstSemLv[10], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            OffFreqF3Up.SetResults(lstWorstSemLv[13], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            PeakLevelF3Up.SetResults(lstWorstSemLv[12], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            OffFreqF4Up.SetResults(lstWorstSemLv[15], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            PeakLevelF4Up.SetResults(lstWorstSemLv[14], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");

            //===TTL_WORST_SEM_GB?
            List<double> lstWorstSem = new List<double>();
            lstWorstSem = VisaMain.QueryDoubleArray("TTL_WORST_SEM_GB?");

            // Margins again use even indexes, with the up side starting at 8 instead of 10, so
            // F4Up reads 14.
            TempMargF1Low.SetResults(lstWorstSem[0], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            TempMargF2Low.SetResults(lstWorstSem[2], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            TempMargF3Low.SetResults(lstWorstSem[4], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            TempMargF4Low.SetResults(lstWorstSem[6], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");

            TempMargF1Up.SetResults(lstWorstSem[8], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            TempMargF2Up.SetResults(lstWorstSem[10], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            TempMargF3Up.SetResults(lstWorstSem[12], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            TempMargF4Up.SetResults(lstWorstSem[14], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");


            //===SEMPASS?
            VisaMain.Query("SEMPASS? GB", out strResult);
            // The judgement is read with the GB keyword instead of GEN and then handled as in
            // GetFDM_SemGen: "-" clears the result, and only an exact "PASS" sets true.
            if (strResult == "-")
            {
                Judgement.ResetAll();
            }
            else
            {
                bool bResult = (strResult == "PASS") ? true : false;
                Judgement.SetResults(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, bResult, "", "");
            }
            return retStat;
        }


        //Apply
        public static bool ApplySettings(PanelNBiot p)
        {
            // retStat gathers every write result with &=, so once it turns false it stays false.
            // The State flags set after that failure all record false.
            bool retStat = true;
            // strCmd is reused. It first holds the input port keyword, then the keyword for each
            // switch-mapped setting in the chain. Each switch overwrites it before the write that
            // uses it.
            string strCmd = "";

            // The port command depends on the model. The first two models use a single input and a
            // single output port from 1 to 4. MU887002A allows input ports 1 to 12 or Off, and
            // several output ports at once. For any other model no PORT command is sent and the
            // method goes straight to the signal settings.
            if ((p.MODEL_NUMBER == "MU887000A") || (p.MODEL_NUMBER == "MU887001A"))
            {
                // An unrecognised input label maps to PORT1.
                switch (p.SegPort00.InputPort.SelectedName())
                {
                    case "Port 1":
                        strCmd = "PORT1";
                        break;
                    case "Port 2":
                        strCmd = "PORT2";
                        break;
                    case "Port 3":
                        strCmd = "PORT3";
                        break;
                    case "Port 4":
                        strCmd = "PORT4";
                        break;
                    default:
                        strCmd = "PORT1";
                        break;
                }
                string strCmd2 = "";
                // An unrecognised output label maps to PORT2, so the fallback pair is "PORT
                // PORT1,PORT2". For example, Port 3 in and Port 1 out sends "PORT PORT3,PORT1".
                switch (p.SegPort00.OutputPort.SelectedName())
                {
                    case "Port 1":
                        strCmd2 = "PORT1";
                        break;
                    case "Port 2":
                        strCmd2 = "PORT2";
                        break;
                    case "Port 3":
                        strCmd2 = "PORT3";
                        break;
                    case "Port 4":
                        strCmd2 = "PORT4";
                        break;
                    default:
                        strCmd2 = "PORT2";
                        break;
                }
                // Both port states show the same result because one write sets input and output
                // together.
                retStat &= VisaMain.Write("PORT " + strCmd + "," + strCmd2);
                p.SegPort00.InputPortState = retStat;
                p.SegPort00.OutputPortState = retStat;
                // A failed port write stops the apply before any signal setting is sent, so no
                // later segment is marked as applied.
                if (!retStat)
                {
                    return (retStat);
                }
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                // This input list has twelve numbered ports plus Off, and an unrecognised label
                // maps to PORT1. Choosing Off sends the input side as OFF, for example "PORT OFF,"
                // followed by the output part.
                switch (p.SegPort.NbInputPort.SelectedName())
                {
                    case "Port 1":
                        strCmd = "PORT1";
                        break;
                    case "Port 2":
                        strCmd = "PORT2";
                        break;
                    case "Port 3":
                        strCmd = "PORT3";
                        break;
                    case "Port 4":
                        strCmd = "PORT4";
                        break;
                    case "Port 5":
                        strCmd = "PORT5";
                        break;
                    case "Port 6":
                        strCmd = "PORT6";
                        break;
                    case "Port 7":
                        strCmd = "PORT7";
                        break;
                    case "Port 8":
                        strCmd = "PORT8";
                        break;
                    case "Port 9":
                        strCmd = "PORT9";
                        break;
                    case "Port 10":
                        strCmd = "PORT10";
                        break;
                    case "Port 11":
                        strCmd = "PORT11";
                        break;
                    case "Port 12":
                        strCmd = "PORT12";
                        break;
                    case "Off":
                        strCmd = "OFF";
                        break;
                    default:
                        strCmd = "PORT1";
                        break;
                }
                // A Load click takes priority over the other two paths. The flag is cleared here
                // so it fires once per click, and updateCounter moves off zero so later applies
                // use the stored output-port form instead of reading the instrument back.
                if (p.SegPort.IsLoadClicked_apply)
                {
                    p.SegPort.IsLoadClicked_apply = false;
                    p.SegPort.updateCounter++;
                    string strCmd2 = "";
                    // Every selected port is appended with a leading comma, for example
                    // ",PORT1,PORT3". The first comma is cut off before the string is sent.
                    if (p.SegPort.port1)
                    {
                        strCmd2 += ",PORT1";
                    }
                    if (p.SegPort.port2)
                    {
                        strCmd2 += ",PORT2";
                    }
                    if (p.SegPort.port3)
                    {
                        strCmd2 += ",PORT3";
                    }
                    if (p.SegPort.port4)
                    {
                        strCmd2 += ",PORT4";
                    }
                    if (p.SegPort.port5)
                    {
                        strCmd2 += ",PORT5";
                    }
                    if (p.SegPort.port6)
                    {
                        strCmd2 += ",PORT6";
                    }
                    if (p.SegPort.port7)
                    {
                        strCmd2 += ",PORT7";
                    }
                    if (p.SegPort.port8)
                    {
                        strCmd2 += ",PORT8";
                    }
                    if (p.SegPort.port9)
                    {
                        strCmd2 += ",PORT9";
                    }
                    if (p.SegPort.port10)
                    {
                        strCmd2 += ",PORT10";
                    }
                    if (p.SegPort.port11)
                    {
                        strCmd2 += ",PORT11";
                    }
                    if (p.SegPort.port12)
                    {
                        strCmd2 += ",PORT12";
                    }
                    // No output port is ticked, so the output side is sent as OFF. Taking
                    // Substring(1) of an empty string would throw.
                    if (strCmd2 == "")
                    {
                        // The empty string is still passed to Set_OutputPort before the write, so
                        // the output-port form is given the empty selection as well.
                        p.SegPort.OutputPortForm.Set_OutputPort(ref strCmd2);
                        retStat &= VisaMain.Write("PORT " + strCmd + ",OFF");
                    }
                    else
                    {
                        // Set_OutputPort takes the list by ref, so it can store or change it
                        // before the leading comma is stripped. The Substring(1) below relies on
                        // the string still starting with that comma.
                        p.SegPort.OutputPortForm.Set_OutputPort(ref strCmd2);
                        strCmd2 = strCmd2.Substring(1);
                        // For example, with ports 2 and 5 ticked and input Port 1, the list
                        // ",PORT2,PORT5" is trimmed, and the write is "PORT PORT1,PORT2,PORT5".
                        retStat &= VisaMain.Write("PORT " + strCmd + "," + strCmd2);
                    }
                }
                else if (p.SegPort.updateCounter == 0)
                {
                    // No Load click and no earlier update: this re-sends the output side the
                    // instrument already holds, so a changed input port does not disturb the
                    // current output selection.
                    VisaMain.GetPort(out int temp1, out int port2, out string port2_str);
                    // An empty port2_str means the output is a single numbered port. In that case
                    // the code treats the value 13 as "no output" and sends OFF; any other number
                    // becomes "PORT<n>", for example 3 gives "PORT3".
                    if (port2_str == "")
                    {
                        if (port2 == 13)
                        {
                            retStat &= VisaMain.Write("PORT " + strCmd + ",OFF");
                        }
                        else
                        {
                            // For example, input Port 4 with port2 equal to 7 and an empty
                            // port2_str sends "PORT PORT4,PORT7".
                            retStat &= VisaMain.Write("PORT " + strCmd + ",PORT" + port2);
                        }
                    }
                    else
                    {
                        // A non-empty port2_str is sent as the instrument returned it, after the
                        // input port and a comma.
                        retStat &= VisaMain.Write("PORT " + strCmd + "," + port2_str);
                    }
                }
                else
                {
                    // Later applies with no new Load click resend the selection kept in the
                    // output-port form. Substring(1) assumes Get_OutputPort returns a string that
                    // starts with a comma; an empty string sends the output side as OFF.
                    string _powerDetectorStr = "";
                    p.SegPort.OutputPortForm.Get_OutputPort(out _powerDetectorStr);
                    // For example, a stored ",PORT3,PORT9" becomes "PORT3,PORT9", so with input
                    // Port 1 the write is "PORT PORT1,PORT3,PORT9".
                    _powerDetectorStr = string.IsNullOrEmpty(_powerDetectorStr) ? "OFF" : _powerDetectorStr.Substring(1);
                    retStat &= VisaMain.Write("PORT " + strCmd + "," + _powerDetectorStr);
                }
                // All three output paths set both port states from the same retStat. A failure
                // returns before any signal setting is written.
                p.SegPort.NbInputPortState = retStat;
                p.SegPort.NbOutputPortState = retStat;
                if (!retStat)
                {
                    return (retStat);
                }
            }
            // Each setting is written only if every earlier write worked. After the first failure,
            // that segment's State flag is false and all later segments keep their previous State
            // values. The order of the writes is the order in which the instrument receives them,
            // so moving a block changes what the instrument sees first.
            retStat &= VisaMain.Write("GROUPHOP " + p.SegNbIotGen.NbGroupHopping);
            // Group hopping is written through the string form of NbGroupHopping with no mapping.
            // GetNbGroupHopping treats only an exact "ON" reply as On.
            p.SegNbIotGen.NbGroupHoppingState = retStat;
            if (retStat)
            {
                // The panel labels map to STANDALONE, GUARDBAND or INBAND. Unknown text sends
                // STANDALONE, which is the same fallback GetNbOpeMode uses when reading back.
                switch (p.SegNbIotGen.NbOperationMode.SelectedName())
                {
                    case "Stand-alone":
                        strCmd = "STANDALONE";
                        break;
                    case "Guard-Band":
                        strCmd = "GUARDBAND";
                        break;
                    case "In-Band":
                        strCmd = "INBAND";
                        break;
                    default:
                        strCmd = "STANDALONE";
                        break;
                }
                retStat &= VisaMain.Write("NBOPEMODE " + strCmd);
                p.SegNbIotGen.NbOperationModeState = retStat;
                if (retStat)
                {
                    // The instrument keyword differs from the panel label only in the case of HZ,
                    // so "1.4MHz" becomes "1.4MHZ". Unknown text sends 5MHZ, which matches the 5
                    // MHz size used by GetDataOfSemGraphGB's default.
                    switch (p.SegNbIotGen.CoexistingBw.SelectedName())
                    {
                        case "1.4MHz":
                            strCmd = "1.4MHZ";
                            break;
                        case "3MHz":
                            strCmd = "3MHZ";
                            break;
                        case "5MHz":
                            strCmd = "5MHZ";
                            break;
                        case "10MHz":
                            strCmd = "10MHZ";
                            break;
                        case "15MHz":
                            strCmd = "15MHZ";
                            break;
                        case "20MHz":
                            strCmd = "20MHZ";
                            break;
                        default:
                            strCmd = "5MHZ";
                            break;
                    }
                    retStat &= VisaMain.Write("COEXBANDWIDTH " + strCmd);
                    p.SegNbIotGen.CoexistingBwState = retStat;
                    if (retStat)
                    {
                        // The frame structure label is sent exactly as shown on the panel, with no
                        // mapping. GetNbFrameType likewise returns the reply unmapped.
                        retStat &= VisaMain.Write("FRAMETYPE " + p.SegNbIotGen.NbFrameStructure.SelectedName());
                        p.SegNbIotGen.NbFrameStructureState = retStat;
                        if (retStat)
                        {
                            // Duplex mode is always sent as HALF; no panel value is read for it.
                            retStat &= VisaMain.Write("DUPLEXMODE HALF");
                            p.SegNbIotGen.DuplexModeState = retStat;
                            if (retStat)
                            {
                                // The channel writes come before the ULFREQ and DLFREQ writes
                                // further down the chain. Moving either block changes which of the
                                // two the instrument receives last.
                                retStat &= VisaMain.Write("ULCHAN " + p.SegUplinkFreqLevel.UlChannel);
                                p.SegUplinkFreqLevel.UlChannelState = retStat;
                                if (retStat)
                                {
                                    retStat &= VisaMain.Write("DLCHAN " + p.SegDownlinkFreqLevel.DlChannel);
                                    p.SegDownlinkFreqLevel.DlChannelState = retStat;
                                    if (retStat)
                                    {
                                        // LVL carries the downlink output switch. GetDlOutput
                                        // reads it back and treats only an exact "ON" as On.
                                        retStat &= VisaMain.Write("LVL " + p.SegDownlinkFreqLevel.DlOutput);
                                        p.SegDownlinkFreqLevel.DlOutputState = retStat;
                                        if (retStat)
                                        {
                                            // MOD carries the downlink modulation switch.
                                            // GetDlModulation reads it back with the same exact
                                            // "ON" comparison.
                                            retStat &= VisaMain.Write("MOD " + p.SegDownlinkFreqLevel.DlModulation);
                                            p.SegDownlinkFreqLevel.DlModulationState = retStat;
                                            if (retStat)
                                            {
                                                // The panel holds frequencies in MHz and the
                                                // instrument is sent Hz. For example, 1850.5 becomes
                                                // "1850500000". ToString uses the current culture,
                                                // so the decimal separator follows the system
                                                // settings.
                                                retStat &= VisaMain.Write("ULFREQ " + (p.SegUplinkFreqLevel.UlFrequency * 1000000).ToString());
                                                p.SegUplinkFreqLevel.UlFrequencyState = retStat;
                                                if (retStat)
                                                {
                                                    // Same MHz to Hz scaling as the uplink frequency
                                                    // above.
                                                    retStat &= VisaMain.Write("DLFREQ " + (p.SegDownlinkFreqLevel.DlFrequency * 1000000).ToString());
                                                    p.SegDownlinkFreqLevel.DlFrequencyState = retStat;
                                                    if (retStat)
                                                    {
                                                        // ILVL takes the uplink level and OLVL the downlink
                                                        // level, each in its panel string form. GetUlLevel
                                                        // and GetDlLevel query the same two keywords.
                                                        retStat &= VisaMain.Write("ILVL " + p.SegUplinkFreqLevel.UlLevel);
                                                        p.SegUplinkFreqLevel.UlLevelState = retStat;
                                                        if (retStat)
                                                        {
                                                            retStat &= VisaMain.Write("OLVL " + p.SegDownlinkFreqLevel.DlLevel);
                                                            p.SegDownlinkFreqLevel.DlLevelState = retStat;
                                                            if (retStat)
                                                            {
                                                                // Channel coding and the NPUSCH format are sent as
                                                                // their selected panel labels, and their readers
                                                                // return the reply text unmapped.
                                                                retStat &= VisaMain.Write("CHCODING " + p.SegSignal.ChannelCoding.SelectedName());
                                                                p.SegSignal.ChannelCodingState = retStat;
                                                                if (retStat)
                                                                {
                                                                    retStat &= VisaMain.Write("NPUSCH " + p.SegSignal.NpuschFormat.SelectedName());
                                                                    p.SegSignal.NpuschFormatState = retStat;
                                                                    if (retStat)
                                                                    {
                                                                        // 3.75kHz maps to 3.75KHZ and 15kHz maps to 15KHZ.
                                                                        // Unknown text sends 3.75KHZ, which is the same
                                                                        // fallback as GetSubcarrierSpacing. The graph
                                                                        // readers instead use the count of 12 for unknown
                                                                        // spacing text.
                                                                        switch (p.SegUlRmc.SubcarrierSpacing.SelectedName())
                                                                        {
                                                                            case "3.75kHz":
                                                                                strCmd = "3.75KHZ";
                                                                                break;
                                                                            case "15kHz":
                                                                                strCmd = "15KHZ";
                                                                                break;
                                                                            default:
                                                                                strCmd = "3.75KHZ";
                                                                                break;
                                                                        }
                                                                        retStat &= VisaMain.Write("ULSC_SPACE " + strCmd);
                                                                        p.SegUlRmc.SubcarrierSpacingState = retStat;
                                                                        if (retStat)
                                                                        {
                                                                            // The number of subcarriers and the number of
                                                                            // resource units are sent as selected labels, while
                                                                            // the starting subcarrier is sent through its string
                                                                            // form.
                                                                            retStat &= VisaMain.Write("ULRMC_SC " + p.SegUlRmc.NoOfSubcarrier.SelectedName());
                                                                            p.SegUlRmc.NoOfSubcarrierState = retStat;
                                                                            if (retStat)
                                                                            {
                                                                                retStat &= VisaMain.Write("ULSC_START " + p.SegUlRmc.StartingSubcarrier);
                                                                                p.SegUlRmc.StartingSubcarrierState = retStat;
                                                                                if (retStat)
                                                                                {
                                                                                    retStat &= VisaMain.Write("ULRMC_RU " + p.SegUlRmc.NoOfResourceUnits.SelectedName());
                                                                                    p.SegUlRmc.NoOfResourceUnitsState = retStat;
                                                                                    if (retStat)
                                                                                    {
                                                                                        retStat &= VisaMain.Write("ULRMC_MOD " + p.SegUlRmc.UlRmcModulation.SelectedName());
                                                                                        // The value comes from UlRmcModulation, but its
                                                                                        // result is stored in ModulationState.
                                                                                        p.SegUlRmc.ModulationState = retStat;
                                                                                        if (retStat)
                                                                                        {
                                                                                            retStat &= VisaMain.Write("ULICSHIFT " + p.SegUlRmc.CyclicShiftIndex);
                                                                                            p.SegUlRmc.CyclicShiftIndexState = retStat;
                                                                                            if (retStat)
                                                                                            {
                                                                                                // The cell ID is sent as an integer through ToInt,
                                                                                                // unlike the other numeric fields, which are sent
                                                                                                // through their own string form.
                                                                                                retStat &= VisaMain.Write("NCELLID " + p.SegBaseStationIdentity.NCellId.ToInt());
                                                                                                p.SegBaseStationIdentity.NCellIdState = retStat;
                                                                                                if (retStat)
                                                                                                {
                                                                                                    // Delta SS is sent through its string form, right
                                                                                                    // after the cell ID. GetDeltaSs reads it back as raw
                                                                                                    // text.
                                                                                                    retStat &= VisaMain.Write("DELTASS " + p.SegBaseStationIdentity.DeltaSs);
                                                                                                    p.SegBaseStationIdentity.DeltaSsState = retStat;
                                                                                                    if (retStat)
                                                                                                    {
                                                                                                        // Free Run maps to FREE and Rise Config maps to
                                                                                                        // RISE_CONFIG. Unknown text sends FREE, which
                                                                                                        // matches the Free Run fallback in
                                                                                                        // GetNbTriggerSource.
                                                                                                        switch (p.SegTrigger.NbTriggerSource.SelectedName())
                                                                                                        {
                                                                                                            case "Free Run":
                                                                                                                strCmd = "FREE";
                                                                                                                break;
                                                                                                            case "Rise Config":
                                                                                                                strCmd = "RISE_CONFIG";
                                                                                                                break;
                                                                                                            default:
                                                                                                                strCmd = "FREE";
                                                                                                                break;
                                                                                                        }
                                                                                                        retStat &= VisaMain.Write("TRGSRC " + strCmd);
                                                                                                        p.SegTrigger.NbTriggerSourceState = retStat;
                                                                                                        if (retStat)
                                                                                                        {
                                                                                                            // The trigger level and the timeout are sent as
                                                                                                            // their selected labels. Their readers return the
                                                                                                            // replies unmapped.
                                                                                                            retStat &= VisaMain.Write("TRGLVL " + p.SegTrigger.NbTriggerLevel.SelectedName());
                                                                                                            p.SegTrigger.NbTriggerLevelState = retStat;
                                                                                                            if (retStat)
                                                                                                            {
                                                                                                                // The trigger delay is formatted with ToFmString,
                                                                                                                // not with the default string form.
                                                                                                                retStat &= VisaMain.Write("TRGDLY " + p.SegTrigger.NbTriggerDelay.ToFmString());
                                                                                                                p.SegTrigger.NbTriggerDelayState = retStat;
                                                                                                                if (retStat)
                                                                                                                {
                                                                                                                    retStat &= VisaMain.Write("TRGTOUT " + p.SegTrigger.NbTriggerTimeout.SelectedName());
                                                                                                                    p.SegTrigger.NbTriggerTimeoutState = retStat;
                                                                                                                    if (retStat)
                                                                                                                    {
                                                                                                                        // Each measurement is sent as "<enable>,<average
                                                                                                                        // count>" in one command, so the enable flag and the
                                                                                                                        // count share one success state.
                                                                                                                        retStat &= VisaMain.Write("PWR_SET " + p.SegMeasurement.PowerMeas + "," + p.SegMeasurement.PowerMeasAvg);
                                                                                                                        p.SegMeasurement.PowerMeasState = retStat;
                                                                                                                        p.SegMeasurement.PowerMeasAvgState = retStat;
                                                                                                                        if (retStat)
                                                                                                                        {
                                                                                                                            // The measurement settings go in this order: power,
                                                                                                                            // modulation, ACLR, OBW, then SEM. The GetMeas
                                                                                                                            // readers query each with the matching _SET?
                                                                                                                            // command.
                                                                                                                            retStat &= VisaMain.Write("MOD_SET " + p.SegMeasurement.ModAnalysis + "," + p.SegMeasurement.ModAnalysisAvg);
                                                                                                                            p.SegMeasurement.ModAnalysisState = retStat;
                                                                                                                            p.SegMeasurement.ModAnalysisAvgState = retStat;
                                                                                                                            if (retStat)
                                                                                                                            {
                                                                                                                                retStat &= VisaMain.Write("ACLR_SET " + p.SegMeasurement.AclrMeas + "," + p.SegMeasurement.AclrMeasAvg);
                                                                                                                                p.SegMeasurement.AclrMeasState = retStat;
                                                                                                                                p.SegMeasurement.AclrMeasAvgState = retStat;
                                                                                                                                if (retStat)
                                                                                                                                {
                                                                                                                                    retStat &= VisaMain.Write("OBW_SET " + p.SegMeasurement.ObwMeas + "," + p.SegMeasurement.ObwMeasAvg);
                                                                                                                                    p.SegMeasurement.ObwMeasState = retStat;
                                                                                                                                    p.SegMeasurement.ObwMeasAvgState = retStat;
                                                                                                                                    if (retStat)
                                                                                                                                    {
                                                                                                                                        // This is the last setting in the chain. When it
                                                                                                                                        // succeeds, retStat stays true and is returned.
                                                                                                                                        retStat &= VisaMain.Write("SEM_SET " + p.SegMeasurement.SemMeas + "," + p.SegMeasurement.SemMeasAvg);
                                                                                                                                        p.SegMeasurement.SemMeasState = retStat;
                                                                                                                                        p.SegMeasurement.SemMeasAvgState = retStat;
                                                                                                                                    }
                                                                                                                                }
                                                                                                                            }
                                                                                                                        }
                                                                                                                    }
                                                                                                                }
                                                                                                            }
                                                                                                        }
                                                                                                    }
                                                                                                }
                                                                                            }
                                                                                        }
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
            }
            // The result is true only if every write attempted in the port block and in the
            // settings chain succeeded. For a model matching no port branch, only the chain
            // counts.
            return retStat;
        }


        /// <summary>
        /// Returns an empty string in every case; callers read the port values from the out
        /// parameters, which come straight from VisaMain.GetPort.
        /// </summary>
        public static string GetNbIotPort(out int input, out int output, out string output_str)
        {
            string retStat = "";
            // The boolean returned by VisaMain.GetPort is not kept. Callers see only the three out
            // values.
            VisaMain.GetPort(out input, out output, out output_str);

            return retStat;
        }

        /// <summary>
        /// Any reply other than "ON", including a failed query, is shown as Off.
        /// </summary>
        public static OnOffSelector GetNbGroupHopping()
        {
            string retStr = "";

            VisaMain.Query("GROUPHOP?", out retStr);

            // The comparison is exact and case-sensitive.
            if (retStr == "ON")
                return OnOffSelector.On;
            else
                return OnOffSelector.Off;
        }
        /// <summary>
        /// Maps the instrument keywords back to the panel labels used by ApplySettings. An unknown
        /// reply shows as Stand-alone.
        /// </summary>
        public static string GetNbOpeMode()
        {
            string retStr = "";
            string retStr2 = "";

            // The three keywords matched below are the ones ApplySettings writes for NBOPEMODE, so
            // a value set from the panel reads back as the same label.
            VisaMain.Query("NBOPEMODE?", out retStr);

            switch (retStr)
            {
                case "STANDALONE":
                    retStr2 = "Stand-alone";
                    break;
                case "GUARDBAND":
                    retStr2 = "Guard-Band";
                    break;
                case "INBAND":
                    retStr2 = "In-Band";
                    break;
                default:
                    retStr2 = "Stand-alone";
                    break;
            }
            return retStr2;
        }

        /// <summary>
        /// Reverse of the COEXBANDWIDTH mapping in ApplySettings. An unknown reply shows as 5MHz.
        /// </summary>
        public static string GetNbCoexistingBwt()
        {
            string retStr = "";
            string retStr2 = "";

            // A reply with different case or spacing, such as "5MHz", matches no case and shows as
            // the 5MHz fallback.
            VisaMain.Query("COEXBANDWIDTH?", out retStr);
            switch (retStr)
            {
                case "1.4MHZ":
                    retStr2 = "1.4MHz";
                    break;
                case "3MHZ":
                    retStr2 = "3MHz";
                    break;
                case "5MHZ":
                    retStr2 = "5MHz";
                    break;
                case "10MHZ":
                    retStr2 = "10MHz";
                    break;
                case "15MHZ":
                    retStr2 = "15MHz";
                    break;
                case "20MHZ":
                    retStr2 = "20MHz";
                    break;
                default:
                    retStr2 = "5MHz";
                    break;
            }
            return retStr2;
        }

        public static string GetNbFrameType()
        {
            string retStr = "";
            // The reply text is returned as is. ApplySettings also writes FRAMETYPE with the panel
            // label unchanged.
            VisaMain.Query("FRAMETYPE?", out retStr);
            return retStr;
        }

        /// <summary>
        /// Returns the fixed text "Half Duplex" whatever the instrument answers. ApplySettings only
        /// ever sends DUPLEXMODE HALF, so the panel shows the one mode this class sets.
        /// </summary>
        public static string GetNbDublexMode()
        {
            string retStr = "";
            // The query is still sent, but its reply is overwritten on the next line.
            VisaMain.Query("DUPLEXMODE?", out retStr);
            retStr = "Half Duplex";
            return retStr;
        }

        public static string GetNbOpeBand()
        {
            string retStr = "";
            // BAND? has no matching write in ApplySettings, and the reply is returned unmapped.
            VisaMain.Query("BAND?", out retStr);
            return retStr;
        }

        public static string GetUlChannel()
        {
            string retStr = "";
            VisaMain.Query("ULCHAN?", out retStr);
            return retStr;
        }

        public static string GetUlFreqOffset()
        {
            string retStr = "";
            // ULFREQOFS? has no matching write in ApplySettings, and the reply is returned as
            // text.
            VisaMain.Query("ULFREQOFS?", out retStr);
            return retStr;
        }

        public static string GetUlFrequency()
        {
            string retStr = "";
            // The reply is returned as text and is not converted back to MHz, although
            // ApplySettings writes ULFREQ in Hz from a MHz panel value.
            VisaMain.Query("ULFREQ?", out retStr);
            return retStr;
        }

        public static string GetUlLevel()
        {
            string retStr = "";
            // ILVL? reads back the value ApplySettings writes from UlLevel.
            VisaMain.Query("ILVL?", out retStr);
            return retStr;
        }

        public static string GetDlChannel()
        {
            string retStr = "";
            // DLCHAN? reads back the value written from DlChannel, returned as raw text.
            VisaMain.Query("DLCHAN?", out retStr);
            return retStr;
        }

        public static string GetDlFrequency()
        {
            string retStr = "";
            // As with the uplink frequency, the reply is returned as text without any MHz scaling.
            VisaMain.Query("DLFREQ?", out retStr);
            return retStr;
        }

        public static string GetDlLevel()
        {
            string retStr = "";
            // OLVL? reads back the value written from DlLevel.
            VisaMain.Query("OLVL?", out retStr);
            return retStr;
        }

        /// <summary>
        /// LVL is the downlink output switch. Only "ON" maps to On.
        /// </summary>
        public static OnOffSelector GetDlOutput()
        {
            string retStr = "";
            VisaMain.Query("LVL?", out retStr);
            if (retStr == "ON")
                return OnOffSelector.On;
            else
                return OnOffSelector.Off;
        }

        public static OnOffSelector GetDlModulation()
        {
            string retStr = "";
            // Only an exact "ON" reply maps to On. Any other text gives Off.
            VisaMain.Query("MOD?", out retStr);
            if (retStr == "ON")
                return OnOffSelector.On;
            else
                return OnOffSelector.Off;
        }

        public static string GetChannelCoding()
        {
            string retStr = "";
            // CHCODING? is returned unmapped, like the label ApplySettings sends.
            VisaMain.Query("CHCODING?", out retStr);
            return retStr;
        }

        public static string GetNpuschFormat()
        {
            string retStr = "";
            VisaMain.Query("NPUSCH?", out retStr);
            return retStr;
        }

        /// <summary>
        /// Reverse of the ULSC_SPACE mapping. An unknown reply shows as 3.75kHz.
        /// </summary>
        public static string GetSubcarrierSpacing()
        {
            string retStr = "";
            string retStr2 = "";

            // Only the two exact upper-case keywords are recognised. Any other reply shows as
            // 3.75kHz.
            VisaMain.Query("ULSC_SPACE?", out retStr);

            switch (retStr)
            {
                case "3.75KHZ":
                    retStr2 = "3.75kHz";
                    break;
                case "15KHZ":
                    retStr2 = "15kHz";
                    break;
                default:
                    retStr2 = "3.75kHz";
                    break;
            }
            return retStr2;
        }

        public static string GetNoOfSubcarrier()
        {
            string retStr = "";

            VisaMain.Query("ULRMC_SC?", out retStr);
            return retStr;
        }

        public static string GetStartingSubcarrier()
        {
            string retStr = "";

            VisaMain.Query("ULSC_START?", out retStr);
            return retStr;
        }

        public static string GetNoOfResourceUnits()
        {
            string retStr = "";

            VisaMain.Query("ULRMC_RU?", out retStr);
            return retStr;
        }

        public static string GetModulation()
        {
            string retStr = "";

            VisaMain.Query("ULRMC_MOD?", out retStr);
            return retStr;
        }

        public static string GetCyclicShiftIndex()
        {
            string retStr = "";

            VisaMain.Query("ULICSHIFT?", out retStr);
            return retStr;
        }

        public static string GetNCellId()
        {
            string retStr = "";

            // The reply is returned as text, while ApplySettings writes NCELLID through ToInt.
            VisaMain.Query("NCELLID?", out retStr);
            return retStr;
        }

        public static string GetDeltaSs()
        {
            string retStr = "";

            VisaMain.Query("DELTASS?", out retStr);
            return retStr;
        }

        /// <summary>
        /// Reverse of the TRGSRC mapping. An unknown reply shows as Free Run.
        /// </summary>
        public static string GetNbTriggerSource()
        {
            string retStr = "";
            string retStr2 = "";

            // Only FREE and RISE_CONFIG are recognised. Any other reply shows as Free Run.
            VisaMain.Query("TRGSRC?", out retStr);

            switch (retStr)
            {
                case "FREE":
                    retStr2 = "Free Run";
                    break;
                case "RISE_CONFIG":
                    retStr2 = "Rise Config";
                    break;
                default:
                    retStr2 = "Free Run";
                    break;
            }
            return retStr2;
        }

        public static string GetNbTriggerLevel()
        {
            string retStr = "";

            VisaMain.Query("TRGLVL?", out retStr);
            return retStr;
        }

        public static string GetNbTriggerDelay()
        {
            string retStr = "";

            // The reply is returned unconverted, while ApplySettings writes TRGDLY through
            // ToFmString.
            VisaMain.Query("TRGDLY?", out retStr);
            return retStr;
        }

        public static string GetNbTriggerTimeout()
        {
            string retStr = "";

            VisaMain.Query("TRGTOUT?", out retStr);
            return retStr;
        }

        /// <summary>
        /// Reads the "&lt;enable&gt;,&lt;count&gt;" pair that PWR_SET writes, using
        /// VisaMain.ReadMeasuretSettings.
        /// </summary>
        public static void GetMeasPwrInfo(out OnOffSelector MeasEnable, out int AvgCount)
        {
            MeasureSettings ret = VisaMain.ReadMeasuretSettings("PWR_SET?");
            MeasEnable = ret.OnOff;
            AvgCount = ret.Count;
        }

        public static void GetMeasModInfo(out OnOffSelector MeasEnable, out int AvgCount)
        {
            // This is the same read as GetMeasPwrInfo, but for the MOD_SET pair written from
            // ModAnalysis and ModAnalysisAvg.
            MeasureSettings ret = VisaMain.ReadMeasuretSettings("MOD_SET?");
            MeasEnable = ret.OnOff;
            AvgCount = ret.Count;
        }

        public static void GetMeasAclrInfo(out OnOffSelector MeasEnable, out int AvgCount)
        {
            // ACLR_SET? reads back the pair written from AclrMeas and AclrMeasAvg.
            MeasureSettings ret = VisaMain.ReadMeasuretSettings("ACLR_SET?");
            MeasEnable = ret.OnOff;
            AvgCount = ret.Count;
        }

        public static void GetMeasObwInfo(out OnOffSelector MeasEnable, out int AvgCount)
        {
            // OBW_SET? reads back the pair written from ObwMeas and ObwMeasAvg.
            MeasureSettings ret = VisaMain.ReadMeasuretSettings("OBW_SET?");
            MeasEnable = ret.OnOff;
            AvgCount = ret.Count;
        }

        public static void GetMeasSemInfo(out OnOffSelector MeasEnable, out int AvgCount)
        {
            // SEM_SET? reads back the pair written from SemMeas and SemMeasAvg.
            MeasureSettings ret = VisaMain.ReadMeasuretSettings("SEM_SET?");
            MeasEnable = ret.OnOff;
            AvgCount = ret.Count;
        }

        /// <summary>
        /// The reply to *ESR? is read and then discarded.
        /// </summary>
        public static void GetStatusESR()
        {
            string retStr = "";
            // *ESR? is the common query for the standard event status register, which a read also
            // clears. Since the reply is not kept, the only effect of this call is on the
            // instrument's register.
            VisaMain.Query("*ESR?", out retStr);
        }

        public static void SetLang(string lang)
        {
            // The boolean returned by Write is not passed back, so the caller cannot tell whether
            // the language command was accepted.
            VisaMain.Write("SYST:LANG " + lang);
        }
        public static String GetModelNumber()
        {
            // The model number is passed through from VisaMain unchanged.
            return VisaMain.GetModelNumber();
        }
    }
}
