/*
 * Runs a text command session with a measuring instrument for the GSM measurement screen, through
 * the static VisaMain helper. It opens the session, pushes panel settings, reads single settings
 * back, and fetches scalar results and graph traces. InitialApplication must succeed first, since
 * every later method sends commands over the connection it opens. Scalar result readers fill
 * FundamentalResult objects passed in by the caller and share the static DisplaySlot, which picks
 * the slot they query. Graph readers take the slot as an argument instead and return lists of
 * points. ApplySettings sends the panel's values one command at a time and records on the panel
 * whether each one was accepted.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Gsm
{
    /// <summary>
    /// Holds no instance state; every member is static, so all callers share one DisplaySlot and
    /// the single connection kept by VisaMain.
    /// </summary>
    class VisaGsm
    {
        /// <summary>
        /// Slot number appended to the result queries of every GetFDM_ method except
        /// GetFDM_SpectrumFlatness. It is static and public, so a change made by any caller affects
        /// every later query; it starts at 0.
        /// </summary>
        static public int DisplaySlot = 0;

        /// <summary>
        /// Runs three steps in order and stops at the first one that returns false: connect to the
        /// resource named rsname, start the application with app and std, then send GRAPHVIEW ON.
        /// The result is true only if all three succeed; after a failed connect the later steps are
        /// never tried.
        /// </summary>
        static public bool InitialApplication(String rsname, String app, String std)
        {
            bool bSts = true;

            bSts = VisaMain.Connect(rsname);
            if (bSts == true)
            {
                bSts = VisaMain.InitApplication_Cellular(app, std);
                if (bSts == true)
                {
                    // Sent only after the application has started, so graph output is switched on
                    // in the same application the later WAVEFMEAS? queries read from.
                    bSts = VisaMain.Write("GRAPHVIEW ON");
                }
            }

            return bSts;
        }



        /// <summary>
        /// Passes straight through to VisaMain.GetPort; ApplySettings calls the same VisaMain
        /// method directly when it needs the current ports.
        /// </summary>
        static public bool GetPort(out int input, out int output, out string output_str)
        {
            return VisaMain.GetPort(out input, out output, out output_str);
        }

        /// <summary>
        /// Returns the IQ constellation points for one slot. It queries two traces, one per axis,
        /// and pairs entries with the same index into Point objects. MeasureObject sets the point
        /// count: 148 for "8PSK", and 883 for "GMSK", "CONT" and any other value.
        /// </summary>
        static public List<Point> GetDataOfIQGraph(String MeasureObject, int slot)
        {
            int number = 0;
            switch (MeasureObject)
            {
                case "8PSK":
                    number = 148;
                    break;

                case "GMSK":
                case "CONT":
                    number = 883;
                    break;

                default:
                    number = 883;
                    break;

            }
            // Trace 4 gives the x values and trace 5 the y values. Both ask for number entries
            // starting at index 0, and the receive buffer size is the count times
            // VisaMain.ONE_DATA_SIZEMAX.
            var dataX = VisaMain.QueryDoubleArray("WAVEFMEAS? 4, 0, " + number + ", " + slot, number * VisaMain.ONE_DATA_SIZEMAX);
            var dataY = VisaMain.QueryDoubleArray("WAVEFMEAS? 5, 0, " + number + ", " + slot, number * VisaMain.ONE_DATA_SIZEMAX);

            // For 8PSK the first three and the last three entries are skipped; other objects keep
            // every entry.
            int SearchStart = 0;
            if (MeasureObject == "8PSK")
            {
                SearchStart = 3;
            }

            var Value = new List<Point>();
            // The loop bound comes from dataX only, while dataY is read with the same counter, so
            // dataY must hold at least as many entries or the indexer throws. Example: 148 entries
            // for 8PSK give indices 3 through 144, which is 142 points; with SearchStart 0 every
            // entry is kept.
            for (int cnt = SearchStart; cnt < dataX.Count - SearchStart; cnt++)
            {
                Value.Add(new Point(dataX[cnt], dataY[cnt]));
            }

            return Value;
        }

        /// <summary>
        /// Fetches the EVM trace for one slot in the chosen statistic: trace 12 for "AVG" and any
        /// unrecognised value, 13 for "MAX", 14 for "MIN". VisaMain.RemoveNonMeasureData then turns
        /// the raw values into points.
        /// </summary>
        static public List<Point> GetDataOfGraphEvm(String type, int slot)
        {
            List<Point> tmp = new List<Point>();
            var ary = new List<double>();

            String cmd = "";
            // The end index is fixed at 145 for every statistic; only the trace number changes.
            int endWithSlot = 145;
            switch (type)
            {
                case "AVG":
                    cmd = "WAVEFMEAS? 12, {0}, {1}, ";
                    break;
                case "MAX":
                    cmd = "WAVEFMEAS? 13, {0}, {1}, ";
                    break;
                case "MIN":
                    cmd = "WAVEFMEAS? 14, {0}, {1}, ";
                    break;

                default:
                    cmd = "WAVEFMEAS? 12, {0}, {1}, ";
                    break;
            }

            // The placeholders become start 0 and end 145, giving "WAVEFMEAS? 12, 0, 145, " for
            // AVG; the slot is appended in the next call.
            cmd = String.Format(cmd, 0, endWithSlot);
            // The buffer size is the span 145 - 0 times the maximum size of one value.
            ary = VisaMain.QueryDoubleArray(cmd + slot, (endWithSlot - 0) * VisaMain.ONE_DATA_SIZEMAX);

            // tmp is passed by reference and is what the method returns, so every point it ends up
            // holding comes from RemoveNonMeasureData.
            VisaMain.RemoveNonMeasureData(ary, ref tmp);

            return tmp;
        }

        /// <summary>
        /// Returns the phase error trace (6 for AVG, 7 for MAX, 8 for MIN) as points. Each x is the
        /// sample index scaled by g and each y is the reading. "8PSK" requests 148 values with an x
        /// step of 1.0; every other object requests 883 values with an x step of 0.167. Equals is
        /// called on MeasureObject, so a null value throws.
        /// </summary>
        static public List<Point> GetDataOfPhaseErrorGraph(String MeasureObject, String type, int Slot)
        {
            int endWithSlot = 883;
            // g is the x step between successive readings; the count and the step are chosen
            // together from MeasureObject.
            double g = 0.167;
            if (MeasureObject.Equals("8PSK"))
            {
                endWithSlot = 148;
                g = 1.0;
            }

            string cmd = "";
            switch (type)
            {
                case "AVG":
                    cmd = "WAVEFMEAS? 6, 0, ";
                    break;
                case "MAX":
                    cmd = "WAVEFMEAS? 7, 0, ";
                    break;
                case "MIN":
                    cmd = "WAVEFMEAS? 8, 0, ";
                    break;
                default:
                    break;
            }

            // The request is the statistic prefix, then the count, then the slot; for example
            // "WAVEFMEAS? 6, 0, 883, 2" asks for AVG in slot 2.
            List<double> A = VisaMain.QueryDoubleArray(cmd + endWithSlot + ", " + Slot, endWithSlot * VisaMain.ONE_DATA_SIZEMAX);
            List<Point> Value = new List<Point>();

            int cnt = 0;

            foreach (double Item in A)
            {
                double tmpWithARemove = (double)Item;

                long innerRemove = 999990;
                // Scaling by 1000 and truncating to long gives an integer that can be compared
                // exactly. Any reading from about 999.990 up to just under 999.991 becomes 999990
                // and is dropped.
                long tmpWithBRemove = (long)(1000 * tmpWithARemove);

                if (innerRemove != tmpWithBRemove)//has it data
                {
                    Value.Add(new Point(g * cnt, tmpWithARemove));
                }

                // cnt advances for dropped readings too, so later points keep their x position.
                // With GMSK, if index 1 is dropped, index 2 still lands at x = 0.334.
                cnt += 1;
            }


            return Value;
        }

        /// <summary>
        /// Builds the magnitude error trace the same way as GetDataOfPhaseErrorGraph. It uses
        /// traces 9 (AVG), 10 (MAX) and 11 (MIN), counts of 883 or 148, and x steps of 0.167 or
        /// 1.0.
        /// </summary>
        static public List<Point> GetDataOfMagnitudeErroGraph(String MeasureObject, String type, int Slot)
        {
            int number = 883;

            // cnt is 0 while the command is built, so it supplies the start index 0; the same
            // variable then counts readings in the loop below.
            int cnt = 0;
            double g = 0.167;
            if (MeasureObject.Equals("8PSK"))
            {
                number = 148;
                g = 1.0;
            }
            String cmd = "";
            switch (type)
            {
                case "AVG":
                    cmd = "WAVEFMEAS? 9, " + cnt + ", ";
                    break;
                case "MAX":
                    cmd = "WAVEFMEAS? 10, " + cnt + ", ";
                    break;
                case "MIN":
                    cmd = "WAVEFMEAS? 11, " + cnt + ", ";
                    break;
                default:
                    break;
            }


            // For AVG in slot 1 with a GMSK object this sends "WAVEFMEAS? 9, 0, 883, 1".
            var ary = VisaMain.QueryDoubleArray(cmd + number + ", " + Slot, number * VisaMain.ONE_DATA_SIZEMAX);
            var Value = new List<Point>();
            foreach (double arg in ary)
            {
                double tmpWithAryRemove = (double)(arg);
                // x comes from the index before it advances. The first reading sits at 0, and the
                // fourth at 3 × 0.167 = 0.501 for GMSK or at 3.0 for 8PSK.
                double tmpWithoutEx = (double)(g * cnt);

                long innerCopRemove = 999990;
                long tmpWithMilRemove = (long)(1000 * tmpWithAryRemove);

                // Same drop rule as the phase error graph: a reading whose value times 1000
                // truncates to 999990 is left out, and cnt still advances.
                if (innerCopRemove != tmpWithMilRemove)
                {
                    Value.Add(new Point(tmpWithoutEx, tmpWithAryRemove));
                }

                cnt += 1;
            }
            return Value;
        }

        /// <summary>
        /// Fetches the transmit power trace (1 for "AVG" and unrecognised values, 2 for "MAX", 3
        /// for "MIN") and converts it to points. The query starts at -216, asks for 10433 values
        /// and takes no slot argument.
        /// </summary>
        static public List<Point> GetDataOfTxPowerGraph(String type)
        {
            List<Point> tmp = new List<Point>();
            var ary = new List<double>();
            string cmd = "";
            switch (type)
            {
                case "AVG":
                    cmd = "WAVEFMEAS? 1, -216, 10433";
                    break;
                case "MAX":
                    cmd = "WAVEFMEAS? 2, -216, 10433";
                    break;
                case "MIN":
                    cmd = "WAVEFMEAS? 3, -216, 10433";
                    break;
                default:
                    cmd = "WAVEFMEAS? 1, -216, 10433";
                    break;
            }
            // The buffer is sized for the 10433 requested values times ONE_DATA_SIZEMAX. This
            // command is complete as written and has nothing appended, unlike the other graph
            // queries.
            ary = VisaMain.QueryDoubleArray(cmd, 10433 * VisaMain.ONE_DATA_SIZEMAX);

            int loopNum = 0;
            foreach (double arg in ary)
            {
                double item_arg = (double)(arg);
                // x = -27 + 0.125 × index, and the post-increment moves the index on after it is
                // used. Since -216 × 0.125 = -27, x equals (index - 216) × 0.125: index 0 gives
                // -27, index 216 gives 0, and the last index, 10432, gives 1277.
                double item_a = (-27) + (0.125 * (loopNum++));

                long noData = 999990;
                long scaled = (long)(1000 * item_arg);

                // A reading whose value times 1000 truncates to 999990 is skipped. loopNum has
                // already advanced, so the remaining points stay evenly spaced in x.
                if (noData != scaled) tmp.Add(new Point(item_a, item_arg));
            }
            return tmp;
        }


        /// <summary>
        /// Reads the transmit power and channel power results for DisplaySlot. Each reply must hold
        /// at least three values, which go into the second, third and fourth SetResults arguments,
        /// the positions GetFDM_SpectrumFlatness fills with Avg, Max and Min. The other numeric
        /// arguments get NaN.
        /// </summary>
        static public bool GetFDM_PowerMeasurement(FundamentalResult TxPwr, FundamentalResult ChPwr)
        {
            bool bSts = true;

            var Item = new List<double>();
            // The empty list created above is replaced by the query result. A reply with fewer
            // than three values makes the indexing below throw ArgumentOutOfRangeException.
            Item = VisaMain.QueryDoubleArray("TXPWR? TTL, " + DisplaySlot);
            TxPwr.SetResults(double.NaN, Item[0], Item[1], Item[2], double.NaN, double.NaN, null, "", "");

            var str = new List<double>();
            str = VisaMain.QueryDoubleArray("CHPWR? TTL, " + DisplaySlot);
            ChPwr.SetResults(double.NaN, str[0], str[1], str[2], double.NaN, double.NaN, null, "", "");

            // bSts never changes here, so the method returns true whenever it returns normally.
            return bSts;
        }

        /// <summary>
        /// Reads the carrier frequency and frequency error results for DisplaySlot. The other two
        /// queries are sent only when the CFREQ? query succeeds. Otherwise false is returned and
        /// all five results keep their earlier values.
        /// </summary>
        static public bool GetFDM_FrequencyError(FundamentalResult CF, FundamentalResult FErroWorst_Hz, FundamentalResult FErroWorst_ppm, FundamentalResult FError_Hz, FundamentalResult FError_ppm)
        {
            //CFREQ?
            bool bSts = true;

            string Read;

            // The carrier frequency reply is read as text and parsed as a single number, not as a
            // list.
            bSts = VisaMain.Query("CFREQ? " + DisplaySlot, out Read);
            if (bSts == true)
            {
                // double.Parse throws when the reply is not numeric. It uses the invariant
                // culture's decimal separator.
                var Value = double.Parse(Read, CultureInfo.InvariantCulture);
                CF.SetResults(Value, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");

                // The worst-case reply needs two values: index 0 goes to the ppm result and index
                // 1 to the Hz result, the reverse of the parameter order.
                var Item = VisaMain.QueryDoubleArray("CFERR_WORST? " + DisplaySlot);
                FErroWorst_ppm.SetResults(Item[0], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                FErroWorst_Hz.SetResults(Item[1], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");

                var Crrier = new List<double>();
                // This reply needs six values that alternate between ppm and Hz. Indices 0, 2 and
                // 4 fill the three statistic slots of the ppm result; indices 1, 3 and 5 fill
                // those of the Hz result.
                Crrier = VisaMain.QueryDoubleArray("CFERR? TTL, " + DisplaySlot);
                FError_ppm.SetResults(double.NaN, Crrier[0], Crrier[2], Crrier[4], double.NaN, double.NaN, null, "", "");
                FError_Hz.SetResults(double.NaN, Crrier[1], Crrier[3], Crrier[5], double.NaN, double.NaN, null, "", "");
            }


            return bSts;
        }

        /// <summary>
        /// Reads EVM, PEVM and RSEVM for DisplaySlot in that order, and each reply needs three
        /// values for the statistic slots. There is no early exit, and the method returns true
        /// whenever it returns normally.
        /// </summary>
        static public bool GetFDM_EVM(FundamentalResult EVM, FundamentalResult PEVM, FundamentalResult REVM)
        {
            bool bSts = true;

            var Value = new List<double>();
            Value = VisaMain.QueryDoubleArray("EVM? TTL, " + DisplaySlot);
            EVM.SetResults(double.NaN, Value[0], Value[1], Value[2], double.NaN, double.NaN, null, "", "");

            var Item = new List<double>();
            Item = VisaMain.QueryDoubleArray("PEVM? TTL, " + DisplaySlot);
            PEVM.SetResults(double.NaN, Item[0], Item[1], Item[2], double.NaN, double.NaN, null, "", "");

            var Reading = new List<double>();
            Reading = VisaMain.QueryDoubleArray("RSEVM? TTL, " + DisplaySlot);
            REVM.SetResults(double.NaN, Reading[0], Reading[1], Reading[2], double.NaN, double.NaN, null, "", "");

            return bSts;
        }

        /// <summary>
        /// The single-result readers from here through GetFDM_IQImbarance share one pattern. Each
        /// sends "&lt;name&gt;? TTL, " plus DisplaySlot, copies values 0 to 2 into the statistic
        /// slots, sets the other numeric slots to NaN and returns true.
        /// </summary>
        static public bool GetFDM_PhaseError(FundamentalResult PhaseErr)
        {
            bool bSts = true;

            var V = new List<double>();
            V = VisaMain.QueryDoubleArray("PHASEERR? TTL, " + DisplaySlot);
            PhaseErr.SetResults(double.NaN, V[0], V[1], V[2], double.NaN, double.NaN, null, "", "");

            return bSts;
        }

        static public bool GetFDM_MagnitudeError(FundamentalResult MagErr)
        {
            bool bSts = true;

            var V = new List<double>();
            V = VisaMain.QueryDoubleArray("MAGERR? TTL, " + DisplaySlot);
            MagErr.SetResults(double.NaN, V[0], V[1], V[2], double.NaN, double.NaN, null, "", "");

            return bSts;
        }

        static public bool GetFDM_Rho(FundamentalResult Rho)
        {
            bool bSts = true;

            var V = new List<double>();
            V = VisaMain.QueryDoubleArray("RHO? TTL, " + DisplaySlot);
            Rho.SetResults(double.NaN, V[0], V[1], V[2], double.NaN, double.NaN, null, "", "");

            return bSts;
        }


        static public bool GetFDM_Carrierleakage(FundamentalResult CL)
        {
            bool bSts = true;

            var V = new List<double>();
            V = VisaMain.QueryDoubleArray("CARRLEAK? TTL, " + DisplaySlot);
            CL.SetResults(double.NaN, V[0], V[1], V[2], double.NaN, double.NaN, null, "", "");

            return bSts;
        }

        static public bool GetFDM_IQImbarance(FundamentalResult IQimBarance)
        {
            bool bSts = true;

            var V = new List<double>();
            V = VisaMain.QueryDoubleArray("IQIMB? TTL, " + DisplaySlot);
            IQimBarance.SetResults(double.NaN, V[0], V[1], V[2], double.NaN, double.NaN, null, "", "");

            return bSts;
        }
        /// <summary>
        /// Sends three queries in order, for the general, image and leakage results. Each reply
        /// needs three values, and a short reply makes the indexing throw before the later queries
        /// are sent.
        /// </summary>
        static public bool GetFDM_InBandEmissions(FundamentalResult General, FundamentalResult IQImage, FundamentalResult CL)
        {
            bool bSts = true;
            var V = new List<double>();
            V = VisaMain.QueryDoubleArray("INBANDE_GEN? TTL, " + DisplaySlot);
            General.SetResults(double.NaN, V[0], V[1], V[2], double.NaN, double.NaN, null, "", "");

            var Image = new List<double>();
            Image = VisaMain.QueryDoubleArray("INBANDE_IMG? TTL, " + DisplaySlot);
            IQImage.SetResults(double.NaN, Image[0], Image[1], Image[2], double.NaN, double.NaN, null, "", "");

            var Leakage = new List<double>();
            Leakage = VisaMain.QueryDoubleArray("INBANDE_LEAK? TTL, " + DisplaySlot);
            CL.SetResults(double.NaN, Leakage[0], Leakage[1], Leakage[2], double.NaN, double.NaN, null, "", "");

            return bSts;
        }

        /// <summary>
        /// Reads the ten spectrum flatness results with 26 queries that each return one value. Each
        /// of the eight range results takes three queries (AVG, MAX, MIN), and each of the two
        /// worst-case results (SPECFLAT1? and SPECFLAT2?) takes one. The chain stops at the first
        /// query that returns false, and that false is returned. Results finished before that point
        /// keep their new values; the rest are left untouched. None of these queries carries
        /// DisplaySlot.
        /// </summary>
        static public bool GetFDM_SpectrumFlatness(FundamentalResult _3MHzR1P, FundamentalResult _3MHzR1M,
            FundamentalResult _3MHzWorst, FundamentalResult _3MHzR2P, FundamentalResult _3MHzR2M, FundamentalResult _3MHzLtWorst,
            FundamentalResult _3MHzRP1, FundamentalResult _3MHzRP2, FundamentalResult RP12, FundamentalResult RP21)
        {
            bool bSts = true;

            string Read;

            bSts = VisaMain.Query("SPECFLAT1_P? AVG", out Read);

            if (bSts == true)
            {
                // The three locals are reused for every result. A result is written only after all
                // of its own queries succeed, so it never mixes values from two results.
                double Avg, Max, Min;
                // A parse exception escapes the method rather than becoming a false return, and no
                // later query is sent.
                Avg = double.Parse(Read, CultureInfo.InvariantCulture);

                bSts = VisaMain.Query("SPECFLAT1_P? MAX", out Read);

                if (bSts == true)
                {
                    Max = double.Parse(Read, CultureInfo.InvariantCulture);

                    bSts = VisaMain.Query("SPECFLAT1_P? MIN", out Read);

                    if (bSts == true)
                    {
                        Min = double.Parse(Read, CultureInfo.InvariantCulture);
                        _3MHzR1P.SetResults(double.NaN, Avg, Max, Min, double.NaN, double.NaN, null, "", "");

                        bSts = VisaMain.Query("SPECFLAT1_M? AVG", out Read);

                        if (bSts == true)
                        {
                            Avg = double.Parse(Read, CultureInfo.InvariantCulture);

                            bSts = VisaMain.Query("SPECFLAT1_M? MAX", out Read);

                            if (bSts == true)
                            {
                                Max = double.Parse(Read, CultureInfo.InvariantCulture);

                                bSts = VisaMain.Query("SPECFLAT1_M? MIN", out Read);

                                if (bSts == true)
                                {
                                    Min = double.Parse(Read, CultureInfo.InvariantCulture);
                                    _3MHzR1M.SetResults(double.NaN, Avg, Max, Min, double.NaN, double.NaN, null, "", "");

                                    bSts = VisaMain.Query("SPECFLAT1?", out Read);
                                    if (bSts == true)
                                    {
                                        Avg = double.Parse(Read, CultureInfo.InvariantCulture);
                                        // The worst-case value goes into the first SetResults
                                        // argument, as GetFDM_FrequencyError does for the carrier
                                        // frequency; the statistic slots get NaN.
                                        _3MHzWorst.SetResults(Avg, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");

                                        bSts = VisaMain.Query("SPECFLAT2_P? AVG", out Read);

                                        if (bSts == true)
                                        {
                                            Avg = double.Parse(Read, CultureInfo.InvariantCulture);

                                            bSts = VisaMain.Query("SPECFLAT2_P? MAX", out Read);

                                            if (bSts == true)
                                            {
                                                Max = double.Parse(Read, CultureInfo.InvariantCulture);

                                                bSts = VisaMain.Query("SPECFLAT2_P? MIN", out Read);

                                                if (bSts == true)
                                                {
                                                    Min = double.Parse(Read, CultureInfo.InvariantCulture);
                                                    _3MHzR2P.SetResults(double.NaN, Avg, Max, Min, double.NaN, double.NaN, null, "", "");

                                                    bSts = VisaMain.Query("SPECFLAT2_M? AVG", out Read);

                                                    if (bSts == true)
                                                    {
                                                        Avg = double.Parse(Read, CultureInfo.InvariantCulture);

                                                        bSts = VisaMain.Query("SPECFLAT2_M? MAX", out Read);

                                                        if (bSts == true)
                                                        {
                                                            Max = double.Parse(Read, CultureInfo.InvariantCulture);

                                                            bSts = VisaMain.Query("SPECFLAT2_M? MIN", out Read);

                                                            if (bSts == true)
                                                            {
                                                                Min = double.Parse(Read, CultureInfo.InvariantCulture);
                                                                _3MHzR2M.SetResults(double.NaN, Avg, Max, Min, double.NaN, double.NaN, null, "", "");

                                                                bSts = VisaMain.Query("SPECFLAT2?", out Read);

                                                                if (bSts == true)
                                                                {
                                                                    Avg = double.Parse(Read, CultureInfo.InvariantCulture);
                                                                    _3MHzLtWorst.SetResults(Avg, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                                                                    bSts = VisaMain.Query("SPECFLAT_RP1? AVG", out Read);

                                                                    if (bSts == true)
                                                                    {
                                                                        Avg = double.Parse(Read, CultureInfo.InvariantCulture);

                                                                        bSts = VisaMain.Query("SPECFLAT_RP1? MAX", out Read);

                                                                        if (bSts == true)
                                                                        {
                                                                            Max = double.Parse(Read, CultureInfo.InvariantCulture);

                                                                            bSts = VisaMain.Query("SPECFLAT_RP1? MIN", out Read);

                                                                            if (bSts == true)
                                                                            {
                                                                                Min = double.Parse(Read, CultureInfo.InvariantCulture);
                                                                                _3MHzRP1.SetResults(double.NaN, Avg, Max, Min, double.NaN, double.NaN, null, "", "");
                                                                                bSts = VisaMain.Query("SPECFLAT_RP2? AVG", out Read);

                                                                                if (bSts == true)
                                                                                {
                                                                                    Avg = double.Parse(Read, CultureInfo.InvariantCulture);

                                                                                    bSts = VisaMain.Query("SPECFLAT_RP2? MAX", out Read);

                                                                                    if (bSts == true)
                                                                                    {
                                                                                        Max = double.Parse(Read, CultureInfo.InvariantCulture);

                                                                                        bSts = VisaMain.Query("SPECFLAT_RP2? MIN", out Read);

                                                                                        if (bSts == true)
                                                                                        {
                                                                                            Min = double.Parse(Read, CultureInfo.InvariantCulture);
                                                                                            _3MHzRP2.SetResults(double.NaN, Avg, Max, Min, double.NaN, double.NaN, null, "", "");
                                                                                            bSts = VisaMain.Query("SPECFLAT_RP12? AVG", out Read);

                                                                                            if (bSts == true)
                                                                                            {
                                                                                                Avg = double.Parse(Read, CultureInfo.InvariantCulture);

                                                                                                bSts = VisaMain.Query("SPECFLAT_RP12? MAX", out Read);

                                                                                                if (bSts == true)
                                                                                                {
                                                                                                    Max = double.Parse(Read, CultureInfo.InvariantCulture);

                                                                                                    bSts = VisaMain.Query("SPECFLAT_RP12? MIN", out Read);

                                                                                                    if (bSts == true)
                                                                                                    {
                                                                                                        Min = double.Parse(Read, CultureInfo.InvariantCulture);
                                                                                                        RP12.SetResults(double.NaN, Avg, Max, Min, double.NaN, double.NaN, null, "", "");
                                                                                                        bSts = VisaMain.Query("SPECFLAT_RP21? AVG", out Read);

                                                                                                        if (bSts == true)
                                                                                                        {
                                                                                                            Avg = double.Parse(Read, CultureInfo.InvariantCulture);

                                                                                                            bSts = VisaMain.Query("SPECFLAT_RP21? MAX", out Read);

                                                                                                            if (bSts == true)
                                                                                                            {
                                                                                                                Max = double.Parse(Read, CultureInfo.InvariantCulture);

                                                                                                                bSts = VisaMain.Query("SPECFLAT_RP21? MIN", out Read);

                                                                                                                if (bSts == true)
                                                                                                                {
                                                                                                                    Min = double.Parse(Read, CultureInfo.InvariantCulture);
                                                                                                                    RP21.SetResults(double.NaN, Avg, Max, Min, double.NaN, double.NaN, null, "", "");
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

            // true here means all 26 queries succeeded and all ten results were written.
            return bSts;
        }

        /// <summary>
        /// Reads six adjacent channel leakage results for DisplaySlot with three queries, one per
        /// statistic. Each reply must hold at least six values, and column i of the three replies
        /// goes to one result. The method returns no status.
        /// </summary>
        static public void GetFDM_ACLR(FundamentalResult EUTRA_LOW, FundamentalResult EUTRA_UP, FundamentalResult UTRA_ACLR2_LOW,
            FundamentalResult UTRA_ACLR1_LOW, FundamentalResult UTRA_ACLR1_UP, FundamentalResult UTRA_ACLR2_UP)
        {
            var Avg = VisaMain.QueryDoubleArray("ACLR? AVG, " + DisplaySlot);
            var Max = VisaMain.QueryDoubleArray("ACLR? MAX, " + DisplaySlot);
            var Min = VisaMain.QueryDoubleArray("ACLR? MIN, " + DisplaySlot);

            EUTRA_LOW.SetResults(double.NaN, Avg[0], Max[0], Min[0], double.NaN, double.NaN, null, "", "");
            EUTRA_UP.SetResults(double.NaN, Avg[1], Max[1], Min[1], double.NaN, double.NaN, null, "", "");
            // Index 2 goes to UTRA_ACLR2_LOW and index 3 to UTRA_ACLR1_LOW, so the reply order
            // differs from the parameter order.
            UTRA_ACLR2_LOW.SetResults(double.NaN, Avg[2], Max[2], Min[2], double.NaN, double.NaN, null, "", "");
            UTRA_ACLR1_LOW.SetResults(double.NaN, Avg[3], Max[3], Min[3], double.NaN, double.NaN, null, "", "");
            UTRA_ACLR1_UP.SetResults(double.NaN, Avg[4], Max[4], Min[4], double.NaN, double.NaN, null, "", "");
            UTRA_ACLR2_UP.SetResults(double.NaN, Avg[5], Max[5], Min[5], double.NaN, double.NaN, null, "", "");
        }

        /// <summary>
        /// Sends the panel's settings to the instrument and stores each command's success in the
        /// matching State property of p. The port commands depend on p.MODEL_NUMBER, and the
        /// fifteen commands after them go out in a fixed order. The method returns false at the
        /// first write that fails; later settings are not sent and their State flags are left
        /// unchanged.
        /// </summary>
        static public bool ApplySettings(PanelGsm p)
        {
            bool bSts = true;

            String input = "";
            String output = "";

            // Models MU887000A and MU887001A pick one input port and one output port from
            // SegPort00. MU887002A uses SegPort with up to twelve ports. Any other model sends no
            // PORT command at all.
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                // Maps the selected name "Port N" to the command token PORTN. An unrecognised name
                // falls back to PORT1 for the input and, below, to PORT2 for the output.
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort00.InputPort))
                {
                    case "Port 1":
                        input = "PORT1";
                        break;
                    case "Port 2":
                        input = "PORT2";
                        break;
                    case "Port 3":
                        input = "PORT3";
                        break;
                    case "Port 4":
                        input = "PORT4";
                        break;
                    default:
                        input = "PORT1";
                        break;
                }
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort00.OutputPort))
                {
                    case "Port 1":
                        output = "PORT1";
                        break;
                    case "Port 2":
                        output = "PORT2";
                        break;
                    case "Port 3":
                        output = "PORT3";
                        break;
                    case "Port 4":
                        output = "PORT4";
                        break;
                    default:
                        output = "PORT2";
                        break;
                }
                // Both ports go in one command, for example "PORT PORT1,PORT2", so the input and
                // output states are set from the same result.
                bSts = VisaMain.Write("PORT " + input + "," + output);

                p.SegPort00.InputPortState = bSts;
                p.SegPort00.OutputPortState = bSts;
                if (bSts == false)
                {
                    return bSts;
                }
            }
            else if (p.MODEL_NUMBER == "MU887002A")//MU887003A needn't it
            {
                // The input accepts Port 1 to Port 12 or Off; any other name falls back to PORT1.
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort.InputPort))
                {
                    case "Port 1":
                        input = "PORT1";
                        break;
                    case "Port 2":
                        input = "PORT2";
                        break;
                    case "Port 3":
                        input = "PORT3";
                        break;
                    case "Port 4":
                        input = "PORT4";
                        break;
                    case "Port 5":
                        input = "PORT5";
                        break;
                    case "Port 6":
                        input = "PORT6";
                        break;
                    case "Port 7":
                        input = "PORT7";
                        break;
                    case "Port 8":
                        input = "PORT8";
                        break;
                    case "Port 9":
                        input = "PORT9";
                        break;
                    case "Port 10":
                        input = "PORT10";
                        break;
                    case "Port 11":
                        input = "PORT11";
                        break;
                    case "Port 12":
                        input = "PORT12";
                        break;
                    case "Off":
                        input = "OFF";
                        break;
                    default:
                        input = "PORT1";
                        break;
                }

                // The output port list comes from one of three sources. After a load/apply click
                // it is built fresh from the check boxes. While updateCounter is 0 it is read from
                // the instrument. Otherwise it is the list an earlier apply stored on
                // OutputPortForm.
                if (p.SegPort.IsLoadClicked_apply)
                {
                    // Clearing the flag and raising updateCounter means later calls without a new
                    // click take the stored-list branch instead of reading the check boxes or the
                    // instrument.
                    p.SegPort.IsLoadClicked_apply = false;
                    p.SegPort.updateCounter++;

                    // Each ticked port adds itself with a leading comma; for example ports 2 and 5
                    // give ",PORT2,PORT5".
                    output = "";
                    if (p.SegPort.port1) output += ",PORT1";
                    if (p.SegPort.port2) output += ",PORT2";
                    if (p.SegPort.port3) output += ",PORT3";
                    if (p.SegPort.port4) output += ",PORT4";
                    if (p.SegPort.port5) output += ",PORT5";
                    if (p.SegPort.port6) output += ",PORT6";
                    if (p.SegPort.port7) output += ",PORT7";
                    if (p.SegPort.port8) output += ",PORT8";
                    if (p.SegPort.port9) output += ",PORT9";
                    if (p.SegPort.port10) output += ",PORT10";
                    if (p.SegPort.port11) output += ",PORT11";
                    if (p.SegPort.port12) output += ",PORT12";

                    // When nothing is ticked, an empty string is stored on the form and the output
                    // is sent as OFF.
                    if (output == "")
                    {
                        // The form stores the list with its leading comma intact, which is the
                        // form the stored-list branch later expects.
                        p.SegPort.OutputPortForm.Set_OutputPort(ref output);
                        bSts = VisaMain.Write("PORT " + input + ",OFF");
                    }
                    else
                    {
                        p.SegPort.OutputPortForm.Set_OutputPort(ref output);
                        // Drops the leading comma, so with input PORT1 the example sends "PORT
                        // PORT1,PORT2,PORT5".
                        output = output.Substring(1);
                        bSts = VisaMain.Write("PORT " + input + "," + output);
                    }
                }
                else if (p.SegPort.updateCounter == 0)
                {
                    int int_input, int_output;
                    String str;
                    // The current ports are read back and resent together with the newly chosen
                    // input; the success flag of GetPort is not checked.
                    VisaMain.GetPort(out int_input, out int_output, out str);
                    // A non-empty str is sent unchanged as the output part. With an empty str the
                    // numeric output port decides; for example 3 gives "PORT PORT1,PORT3".
                    if (str == "")
                    {
                        if (int_output == 13)//mean that it is off
                        {
                            bSts = VisaMain.Write("PORT " + input + ",OFF");
                        }
                        else
                        {
                            bSts = VisaMain.Write("PORT " + input + ",PORT" + int_output);
                        }
                    }
                    else
                    {
                        bSts = VisaMain.Write("PORT " + input + "," + str);
                    }
                }
                else
                {
                    // The stored output must start with a separator character, since Substring(1)
                    // removes the first character. An empty value, stored when no port was
                    // ticked, is sent as OFF.
                    p.SegPort.OutputPortForm.Get_OutputPort(out output);
                    output = string.IsNullOrEmpty(output) ? "OFF" : output.Substring(1);
                    bSts = VisaMain.Write("PORT " + input + "," + output);
                }

                // All three branches reach this point, so both port states reflect whichever PORT
                // write ran.
                p.SegPort.InputPortState = bSts;
                p.SegPort.OutputPortState = bSts;
                if (bSts == false)
                {
                    return bSts;
                }
            }



            // Each setting follows the same pattern: write the command, record its success on p,
            // and return false if it failed. For list controls, the name returned by
            // ExSpecificAnalysisControl.SelectedName is sent as it is.
            bSts = VisaMain.Write("SYSCMB " + ExSpecificAnalysisControl.SelectedName(p.SystemCombination));
            p.SystemCombinationState = bSts;
            if (bSts == false) return bSts;

            bSts = VisaMain.Write("CHAN " + p.TCHChannel);
            p.TCHChannelState = bSts;
            if (bSts == false) return bSts;

            bSts = VisaMain.Write("FMEAS_TRGLVL " + p.TriggerLevel);
            p.TriggerLevelState = bSts;
            if (bSts == false) return bSts;

            bSts = VisaMain.Write("BAND " + ExSpecificAnalysisControl.SelectedName(p.MeasurementBand));
            p.MeasurementBandState = bSts;
            if (bSts == false) return bSts;

            bSts = VisaMain.Write("PCL " + p.ExpectedPCL);
            p.ExpectedPCLState = bSts;
            if (bSts == false) return bSts;

            bSts = VisaMain.Write("ASLOTS " + ExSpecificAnalysisControl.SelectedName(p.ActiveSlot));
            p.ActiveSlotState = bSts;
            if (bSts == false) return bSts;

            bSts = VisaMain.Write("TSLOT " + ExSpecificAnalysisControl.SelectedName(p.TCHSlot));
            p.TCHSlotState = bSts;
            if (bSts == false) return bSts;

            bSts = VisaMain.Write("RBWFLT " + ExSpecificAnalysisControl.SelectedName(p.RBWFilter));
            p.RBWFilterState = bSts;
            if (bSts == false) return bSts;

            // The frequency gets the unit suffix MHZ; for example 890 is sent as "ULFREQ 890MHZ".
            // The other numeric settings are sent without a unit.
            bSts = VisaMain.Write("ULFREQ " + p.Frequency + "MHZ");
            p.FrequencyState = bSts;
            if (bSts == false) return bSts;

            bSts = VisaMain.Write("ILVL " + p.InputLevel);
            p.InputLevelState = bSts;
            if (bSts == false) return bSts;

            bSts = VisaMain.Write("TSC " + ExSpecificAnalysisControl.SelectedName(p.ULTraningSeq));
            p.ULTraningSeqState = bSts;
            if (bSts == false) return bSts;

            bSts = VisaMain.Write("TRGTOUT " + p.TriggerTimeout);
            p.TriggerTimeoutState = bSts;
            if (bSts == false) return bSts;

            bSts = VisaMain.Write("MEASTRG " + ExSpecificAnalysisControl.SelectedName(p.MeasurementTrigger));
            p.MeasurementTriggerState = bSts;
            if (bSts == false) return bSts;

            bSts = VisaMain.Write("MEASSEL " + ExSpecificAnalysisControl.SelectedName(p.MeasurementSelect));
            p.MeasurementSelectState = bSts;
            if (bSts == false) return bSts;

            // The last write has no early exit; its result is returned directly.
            bSts = VisaMain.Write("MEASOBJ " + ExSpecificAnalysisControl.SelectedName(p.MeasuringObject));
            p.MeasuringObjectState = bSts;

            return bSts;
        }

        /// <summary>
        /// The readers from here on each send one query. Integer and double settings go through
        /// QueryInt and QueryDouble; text settings go through Query.
        /// </summary>
        static public int GetTriggerLevel()
        {
            return VisaMain.QueryInt("FMEAS_TRGLVL?");
        }

        static public string GetMeasurementBand()
        {
            string Result = "";
            // The success flag of Query is discarded, so the caller gets whatever Query left in
            // Result and cannot tell a failed query from an empty answer.
            VisaMain.Query("BAND?", out Result);
            return Result;
        }

        static public int GetExpectedPCL()
        {
            return VisaMain.QueryInt("PCL?");
        }

        static public int GetActiveSlot()
        {
            return VisaMain.QueryInt("ASLOTS?");
        }

        static public int GetTCHSlot()
        {
            return VisaMain.QueryInt("TSLOT?");
        }

        static public string GetRBWFilter()
        {
            string Result = "";
            VisaMain.Query("RBWFLT?", out Result);
            return Result;
        }

        static public int GetTCHChannel()
        {
            return VisaMain.QueryInt("CHAN?");
        }

        static public string GetSystemCombination()
        {
            string Result = "";
            VisaMain.Query("SYSCMB?", out Result);
            return Result;
        }

        /// <summary>
        /// Reads back as a double the input level that ApplySettings writes with ILVL.
        /// </summary>
        static public double GetInputLevel()
        {
            return VisaMain.QueryDouble("ILVL?");
        }

        /// <summary>
        /// Reads back the value ApplySettings writes with ULFREQ; this query carries no unit.
        /// </summary>
        static public double GetFrequency()
        {
            return VisaMain.QueryDouble("ULFREQ?");
        }

        static public int GetTriggerTimeout()
        {
            return VisaMain.QueryInt("TRGTOUT?");
        }

        static public string GetULTraningSeq()
        {
            string Result = "";
            VisaMain.Query("TSC?", out Result);
            return Result;
        }

        static public string GetMeasurementTrigger()
        {
            string Result = "";
            VisaMain.Query("MEASTRG?", out Result);
            return Result;
        }

        static public string GetMeasurementSelect()
        {
            string Result = "";
            VisaMain.Query("MEASSEL?", out Result);
            return Result;
        }

        static public string GetMeasuringObject()
        {
            string Result = "";
            VisaMain.Query("MEASOBJ?", out Result);
            return Result;
        }

        /// <summary>
        /// Passes through to VisaMain.GetModelNumber. ApplySettings compares p.MODEL_NUMBER against
        /// model strings to choose its port commands.
        /// </summary>
        public static string GetModelNumber()
        {
            return VisaMain.GetModelNumber();
        }
    }
}
