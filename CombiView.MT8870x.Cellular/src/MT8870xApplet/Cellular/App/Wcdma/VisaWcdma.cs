/*
 * Drives a WCDMA measurement through the static VisaMain helper. InitialApplication connects and
 * selects the cellular application, and ApplySettings turns a PanelWcdma into a sequence of text
 * commands. The Get parameter methods read single settings back, while the GetFDM methods and
 * graph readers turn replies into FundamentalResult values and point lists. No method here keeps
 * state of its own: every call acts on whatever session VisaMain holds, and only
 * InitialApplication calls VisaMain.Connect. Result readers pick fixed positions out of each
 * numeric reply, so each reply must hold more values than the highest index read.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Wcdma
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;

    /// <summary>
    /// Holds only static methods and no fields, so nothing is shared between calls except the
    /// VisaMain session.
    /// </summary>
    internal class VisaWcdma
    {
        /// <summary>
        /// Returns true only when both steps succeed. InitApplication_Cellular receives app and std
        /// unchanged and is called only after Connect with rsname succeeds; if Connect fails, false
        /// is returned and no application is selected.
        /// </summary>
        public static bool InitialApplication(string rsname, string app, string std)
        {
            bool isSucceeded = true;
            isSucceeded = VisaMain.Connect(rsname);

            if (isSucceeded)
            {
                isSucceeded = VisaMain.InitApplication_Cellular(app, std);
            }

            return isSucceeded;
        }

        public static List<Point> GetDataOfSemGraph()
        {
            List<Point> points = new List<Point>();
            // The count 2561 appears twice: in the query text and, multiplied by
            // VisaMain.ONE_DATA_SIZEMAX, as the second argument. Change both together if the range
            // changes, so the size passed matches the amount asked for.
            List<double> yList = VisaMain.QueryDoubleArray("WAVEFMEAS? 2, 0, 2561", (2561 * VisaMain.ONE_DATA_SIZEMAX));

            // RemoveNonMeasureData fills points through ref from the raw values; the list created
            // above is the one returned, so the caller gets an empty list if nothing is added to
            // it.
            VisaMain.RemoveNonMeasureData(yList, ref points);
            return points;
        }

        /// <summary>
        /// Passes straight through to VisaMain.GetPort; ApplySettings also calls VisaMain.GetPort
        /// directly when it has no stored output list.
        /// </summary>
        public static bool GetPort(out int input, out int output, out string output_str)
        {
            return VisaMain.GetPort(out input, out output, out output_str);
        }

        /// <summary>
        /// Pairs two replies point by point: values from the WAVEFMEAS? 3 query become X and values
        /// from the WAVEFMEAS? 4 query become Y at the same index.
        /// </summary>
        public static List<Point> GetDataOfIQGraph()
        {
            List<Point> points = new List<Point>();
            // Both queries ask for 2560 values, with the buffer size scaled the same way as in the
            // other graph readers.
            List<double> xList = VisaMain.QueryDoubleArray("WAVEFMEAS? 3, 0, 2560", (2560 * VisaMain.ONE_DATA_SIZEMAX));
            List<double> yList = VisaMain.QueryDoubleArray("WAVEFMEAS? 4, 0, 2560", (2560 * VisaMain.ONE_DATA_SIZEMAX));
            
            // The loop length follows xList.Count, so yList must hold at least as many values or
            // the indexer throws ArgumentOutOfRangeException; any extra Y values are ignored.
            for( int i = 0; i < xList.Count; ++i)
                points.Add(new Point(xList[i], yList[i]));
            
            return points;
        }
        
        /// <summary>
        /// Uses each value's position as X, counting from 0, and keeps every value in order. For
        /// example [-1.5, 0.2, 3.0] gives (0, -1.5), (1, 0.2), (2, 3.0); an empty list gives an
        /// empty result. Within this class only GetDataOfMagnitudeErrorGraph calls it.
        /// </summary>
        private static List<Point> _CreatePointList(List<double> yList)
        {
            List<Point> points = new List<Point>();
            int i = 0;
            foreach (double y in yList)
            {
                // i++ hands the current index to the point and then advances, so the first point
                // gets X 0.
                points.Add(new Point((i++), y));
            }
            return points;
        }

        /// <summary>
        /// Reads WAVEFMEAS? 6 over 2560 values and builds the points through RemoveNonMeasureData,
        /// the same steps as the SEM graph reader with a different query and range.
        /// </summary>
        public static List<Point> GetDataOfGraphEvm()
        {
            List<double> yList = VisaMain.QueryDoubleArray("WAVEFMEAS? 6, 0, 2560", (2560 * VisaMain.ONE_DATA_SIZEMAX));
            List<Point> points = new List<Point>();
            VisaMain.RemoveNonMeasureData(yList, ref points);
            return points;
        }

        /// <summary>
        /// Same steps as GetDataOfGraphEvm, with WAVEFMEAS? 7 instead of 6.
        /// </summary>
        public static List<Point> GetDataOfPhaseErrorGraph()
        {
            List<double> yList = VisaMain.QueryDoubleArray("WAVEFMEAS? 7, 0, 2560", (2560 * VisaMain.ONE_DATA_SIZEMAX));
            List<Point> points = new List<Point>();
            VisaMain.RemoveNonMeasureData(yList, ref points);
            return points;
        }

        /// <summary>
        /// Unlike the EVM and phase-error readers, this one passes the raw values to
        /// _CreatePointList instead of RemoveNonMeasureData, so the X values are plain indices 0 to
        /// n-1 and no value is dropped.
        /// </summary>
        public static List<Point> GetDataOfMagnitudeErrorGraph()
        {
            List<double> yList = VisaMain.QueryDoubleArray("WAVEFMEAS? 9, 0, 2560", (2560 * VisaMain.ONE_DATA_SIZEMAX));
            return _CreatePointList(yList);
        }
        
        /// <summary>
        /// The only reader here that catches exceptions. Any exception from the query or from
        /// RemoveNonMeasureData is shown in a message box with its text and is not rethrown, so the
        /// caller still gets a list, empty if the query itself threw. Its range is 1291 values, not
        /// the 2560 or 2561 used by the other readers.
        /// </summary>
        public static List<Point> GetDataOfObwGraph()
        {
            List<Point> points = new List<Point>();
            try
            {
                List<double> yList = VisaMain.QueryDoubleArray("WAVEFMEAS? 1, 0, 1291", (1291 * VisaMain.ONE_DATA_SIZEMAX));
                VisaMain.RemoveNonMeasureData(yList, ref points);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return points; 
        }

        /// <summary>
        /// Sends the panel's settings in a fixed order: the PORT command chosen by model, then
        /// ULCHAN, DLCHAN, ULFREQ, ILVL, ULCONFIG, BAND, SCRCODE, LSCODESEARCH, SEM_TEMPLATE 1 to 5
        /// and SEM_LLIMIT. Each write's outcome is stored in the matching State property of the
        /// panel, so the panel records which setting was rejected. A model number other than the
        /// three handled below skips the port step entirely.
        /// </summary>
        public static bool ApplySettings(PanelWcdma p)
        {
            // Starts true so that a model outside both port branches still runs the rest of the
            // chain.
            bool isSucceeded = true;
            string inputport = "";
            string outputport = "";
            // These two models use SegPort00 with four ports for each direction. A selection
            // outside "Port 1" to "Port 4" falls back to PORT1 for input and PORT2 for output. For
            // example, input "Port 3" and output "Port 1" send "PORT PORT3,PORT1".
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort00.InputPort))
                {
                    case "Port 1":
                        inputport = "PORT1";
                        break;
                    case "Port 2":
                        inputport = "PORT2";
                        break;
                    case "Port 3":
                        inputport = "PORT3";
                        break;
                    case "Port 4":
                        inputport = "PORT4";
                        break;
                    default:
                        inputport = "PORT1";
                        break;
                }

                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort00.OutputPort))
                {
                    case "Port 1":
                        outputport = "PORT1";
                        break;
                    case "Port 2":
                        outputport = "PORT2";
                        break;
                    case "Port 3":
                        outputport = "PORT3";
                        break;
                    case "Port 4":
                        outputport = "PORT4";
                        break;
                    default:
                        outputport = "PORT2";
                        break;
                }
                // Input and output go in one PORT command, so both state flags take the same
                // result.
                isSucceeded = VisaMain.Write("PORT " + inputport + "," + outputport);
                p.SegPort00.InputPortState = isSucceeded;
                p.SegPort00.OutputPortState = isSucceeded;
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                int iport;
                int oport;
                string oport_str;
                string output;
                // MU887002A uses SegPort instead: input may be any of twelve ports or "Off", with
                // PORT1 as the fallback, and the outputs are a set of ticked ports rather than one
                // choice.
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort.InputPort))
                {
                    case "Port 1":
                        inputport = "PORT1";
                        break;
                    case "Port 2":
                        inputport = "PORT2";
                        break;
                    case "Port 3":
                        inputport = "PORT3";
                        break;
                    case "Port 4":
                        inputport = "PORT4";
                        break;
                    case "Port 5":
                        inputport = "PORT5";
                        break;
                    case "Port 6":
                        inputport = "PORT6";
                        break;
                    case "Port 7":
                        inputport = "PORT7";
                        break;
                    case "Port 8":
                        inputport = "PORT8";
                        break;
                    case "Port 9":
                        inputport = "PORT9";
                        break;
                    case "Port 10":
                        inputport = "PORT10";
                        break;
                    case "Port 11":
                        inputport = "PORT11";
                        break;
                    case "Port 12":
                        inputport = "PORT12";
                        break;
                    case "Off":
                        inputport = "OFF";
                        break;
                    default:
                        inputport = "PORT1";
                        break;
                }
                // IsLoadClicked_apply marks a fresh output selection. It is cleared and
                // updateCounter is raised here, so later calls without a new selection take the
                // else path and reuse the list stored below instead of rebuilding it.
                if (p.SegPort.IsLoadClicked_apply)
                {
                    p.SegPort.IsLoadClicked_apply = false;
                    p.SegPort.updateCounter++;
                    string port = "";
                    // Each ticked port adds ",PORTn" in order 1 to 12, so a non-empty list always
                    // starts with a comma. For example, ticking ports 2 and 5 gives
                    // ",PORT2,PORT5".
                    if (p.SegPort.port1)
                    {
                        port = port + ",PORT1";
                    }
                    if (p.SegPort.port2)
                    {
                        port = port + ",PORT2";
                    }
                    if (p.SegPort.port3)
                    {
                        port = port + ",PORT3";
                    }
                    if (p.SegPort.port4)
                    {
                        port = port + ",PORT4";
                    }
                    if (p.SegPort.port5)
                    {
                        port = port + ",PORT5";
                    }
                    if (p.SegPort.port6)
                    {
                        port = port + ",PORT6";
                    }
                    if (p.SegPort.port7)
                    {
                        port = port + ",PORT7";
                    }
                    if (p.SegPort.port8)
                    {
                        port = port + ",PORT8";
                    }
                    if (p.SegPort.port9)
                    {
                        port = port + ",PORT9";
                    }
                    if (p.SegPort.port10)
                    {
                        port = port + ",PORT10";
                    }
                    if (p.SegPort.port11)
                    {
                        port = port + ",PORT11";
                    }
                    if (p.SegPort.port12)
                    {
                        port = port + ",PORT12";
                    }
                    if (!(port == ""))
                    {
                        // Because port is passed by ref, the command is built from whatever
                        // Set_OutputPort leaves in it. With ports 2 and 5 ticked and input PORT1,
                        // the command sent is "PORT PORT1,PORT2,PORT5".
                        p.SegPort.OutputPortForm.Set_OutputPort(ref port);
                        port = port.Substring(1);
                        isSucceeded = VisaMain.Write("PORT " + inputport + "," + port);
                    }
                    else
                    {
                        // With nothing ticked the empty list is still stored, and OFF is sent as
                        // the output.
                        p.SegPort.OutputPortForm.Set_OutputPort(ref port);
                        isSucceeded = VisaMain.Write("PORT " + inputport + ",OFF");
                    }
                }
                else
                {
                    // updateCounter stays 0 until a selection has been applied through the branch
                    // above, so until then the output ports are read back from the instrument and
                    // resent together with the new input.
                    if (p.SegPort.updateCounter == 0)
                    {
                        // GetPort's bool result is not checked; the out values are used as they
                        // come back.
                        VisaMain.GetPort(out iport, out oport, out oport_str);
                        // A non-empty oport_str is sent as it stands. Otherwise the numeric oport
                        // is used: 13 becomes OFF and any other number n becomes PORTn, so oport 4
                        // with input PORT2 sends "PORT PORT2,PORT4".
                        if(oport_str==""){
                            if (oport != 13)
                            {
                                isSucceeded = VisaMain.Write("PORT " + inputport + ",PORT" + oport);
                            }
                            else
                            {
                                isSucceeded = VisaMain.Write("PORT " + inputport + ",OFF");
                            }
                        }
                        else
                        {
                            isSucceeded = VisaMain.Write("PORT " + inputport + "," + oport_str);
                        }
                    }
                    else
                    {
                        // The stored list is expected to start with a comma, as it did when
                        // Set_OutputPort was called; Substring(1) strips that comma. An empty
                        // list, stored when no port was ticked, is sent as OFF.
                        p.SegPort.OutputPortForm.Get_OutputPort(out output);
                        output = string.IsNullOrEmpty(output) ? "OFF" : output.Substring(1);
                        isSucceeded = VisaMain.Write("PORT " + inputport + "," + output);
                    }
                }
                // As in the other branch, one PORT command decides both flags.
                p.SegPort.InputPortState = isSucceeded;
                p.SegPort.OutputPortState = isSucceeded;
            }

            // From here each write runs only if the one before it succeeded, with one exception at
            // ULCONFIG below, and each stores its outcome in its own State property. After the
            // first stopping failure no further command is sent, and later State properties keep
            // their previous values.
            if (isSucceeded)
            {
                // Channel numbers are sent with their default ToString, for example "ULCHAN 9612".
                isSucceeded = VisaMain.Write("ULCHAN " + p.UplinkChannel.ToString());
                p.UplinkChannelState = isSucceeded;
                if (isSucceeded)
                {
                    isSucceeded = VisaMain.Write("DLCHAN " + p.DownlinkChannel.ToString());
                    p.DownlinkChannelState = isSucceeded;
                    if (isSucceeded)
                    {
                        if (isSucceeded)
                        {
                            // The frequency gets an MHZ suffix, so a Frequency of 1950 is sent as
                            // "ULFREQ 1950MHZ".
                            isSucceeded = VisaMain.Write("ULFREQ " + p.Frequency.ToString() + "MHZ");
                            p.FrequencyState = isSucceeded;
                            if (isSucceeded)
                            {
                                // ILVL's outcome is kept only in InputLevelState. isSucceeded is
                                // overwritten by the ULCONFIG write, which is sent whatever ILVL
                                // returned, so a failed ILVL alone does not stop the chain.
                                isSucceeded = VisaMain.Write("ILVL " + p.InputLevel.ToString());
                                p.InputLevelState = isSucceeded;
                                // UL configuration and band send the selected item's name from
                                // ExSpecificAnalysisControl.SelectedName as the command argument,
                                // so the names in those controls are what the instrument receives.
                                isSucceeded = VisaMain.Write("ULCONFIG " + ExSpecificAnalysisControl.SelectedName(p.ULConfiguration));
                                p.ULConfigurationState = isSucceeded;
                                if (isSucceeded)
                                {
                                    isSucceeded = VisaMain.Write("BAND " + ExSpecificAnalysisControl.SelectedName(p.Band));
                                    p.BandState = isSucceeded;
                                    if (isSucceeded)
                                    {
                                            // ScramblingCode is appended as it stands, with no
                                            // formatting step, while LongSpanCodeSearch goes
                                            // through ToString.
                                            isSucceeded = VisaMain.Write("SCRCODE " + p.ScramblingCode);
                                            p.ScramblingCodeState = isSucceeded;
                                            if (isSucceeded)
                                            {
                                                isSucceeded = VisaMain.Write("LSCODESEARCH " + p.LongSpanCodeSearch.ToString());
                                                p.LongSpanCodeSearchState = isSucceeded;
                                                if (isSucceeded)
                                                {
                                                    // The five SEM_TEMPLATE values go out in order 1 to
                                                    // 5. Each is formatted with the invariant culture,
                                                    // so a value such as -35.5 is sent as "SEM_TEMPLATE
                                                    // 1, -35.5" with a decimal point under any locale.
                                                    isSucceeded = VisaMain.Write("SEM_TEMPLATE 1, " + p.SegSem.Rbw2d5MHzto30k.ToString(CultureInfo.InvariantCulture));
                                                    p.SegSem.Rbw2d5MHzto30kState = isSucceeded;
                                                    if (isSucceeded)
                                                    {
                                                        isSucceeded = VisaMain.Write("SEM_TEMPLATE 2, " + p.SegSem.Rbw3d5MHzto30k.ToString(CultureInfo.InvariantCulture));
                                                        p.SegSem.Rbw3d5MHzto30kState = isSucceeded;
                                                        if (isSucceeded)
                                                        {
                                                            isSucceeded = VisaMain.Write("SEM_TEMPLATE 3, " + p.SegSem.Rbw3d5MHzto1M.ToString(CultureInfo.InvariantCulture));
                                                            p.SegSem.Rbw3d5MHzto1MState = isSucceeded;
                                                            if (isSucceeded)
                                                            {
                                                                isSucceeded = VisaMain.Write("SEM_TEMPLATE 4, " + p.SegSem.Rbw7d5MHzto1M.ToString(CultureInfo.InvariantCulture));
                                                                p.SegSem.Rbw7d5MHzto1MState = isSucceeded;
                                                                if (isSucceeded)
                                                                {
                                                                    isSucceeded = VisaMain.Write("SEM_TEMPLATE 5, " + p.SegSem.Rbw8d5MHzto1M.ToString(CultureInfo.InvariantCulture));
                                                                    p.SegSem.Rbw8d5MHzto1MState = isSucceeded;
                                                                    if (isSucceeded)
                                                                    {
                                                                        // SEM_LLIMIT is the last command; it runs only when
                                                                        // every SEM template write succeeded.
                                                                        isSucceeded = VisaMain.Write("SEM_LLIMIT " + p.SegSem.MaskTemplateLowerLimit.ToString(CultureInfo.InvariantCulture));
                                                                        p.SegSem.MaskTemplateLowerLimitState = isSucceeded;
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
            // Returns the outcome of the last command attempted. False means that command failed,
            // and its State property shows which one; a true result does not cover ILVL, whose
            // failure shows only in InputLevelState.
            return isSucceeded;
        }

        // ========================================
        // Get Fundamental Results
        // ========================================
        public static bool GetFDM_PowerMeasurement(FundamentalResult fmTxPwr, FundamentalResult fmFilterPwr)
        {
            // Always returns true; neither query's outcome is checked. Each reply must hold at
            // least three values, which go into the second to fourth SetResults arguments, with
            // NaN in the other numeric slots and null for the last.
            bool isSucceeded = true;
            
            // Get the "Tx Power" results.
            List<double> doubles = VisaMain.QueryDoubleArray("TXPWR? TTL");
            fmTxPwr.SetResults(double.NaN, doubles[0], doubles[1], doubles[2], double.NaN, double.NaN, null);

            // Get the "Filter Power" results.
            doubles = VisaMain.QueryDoubleArray("FILTPWR? TTL");
            fmFilterPwr.SetResults(double.NaN, doubles[0], doubles[1], doubles[2], double.NaN, double.NaN, null);

            return isSucceeded;
        }

        /// <summary>
        /// Returns the ULFREQ? query's outcome; if it fails, nothing is set and CFERR? is not sent.
        /// </summary>
        public static bool GetFDM_FrequencyError(FundamentalResult CF, FundamentalResult CFError_ppm, FundamentalResult CFError_Hz)
        {
            bool isSucceeded = true;
            string result;

            // Get the "Center Frequency" results.
            isSucceeded = VisaMain.Query("ULFREQ?", out result);
            if (isSucceeded == true)
            {
                // double.Parse throws FormatException if the reply is not a number; there is no
                // catch here, so the exception reaches the caller.
                double dCenterFrequency = double.Parse(result, CultureInfo.InvariantCulture);
                CF.SetResults(dCenterFrequency);

                // Get the "Frequency Error" results.
                List<double> doubles = new List<double>();
                // CFERR? TTL must return six values interleaved by unit: even indices go to the
                // ppm result and odd ones to the Hz result. For example [p0, h0, p1, h1, p2, h2]
                // fills ppm with p0, p1, p2 and Hz with h0, h1, h2.
                doubles = VisaMain.QueryDoubleArray("CFERR? TTL");
                CFError_ppm.SetResults(double.NaN, doubles[0], doubles[2], doubles[4], double.NaN, double.NaN, null);
                CFError_Hz.SetResults(double.NaN, doubles[1], doubles[3], doubles[5], double.NaN, double.NaN, null);
            }

            return isSucceeded;
        }

        /// <summary>
        /// Runs four scalar queries in a chain: OBW?, then OBWFREQ? UPPER, LOWER and CENTER, each
        /// sent only if the one before succeeded. The return value is the last query's outcome.
        /// Results stored before a failure keep their new values, and the later ones are left
        /// untouched.
        /// </summary>
        public static bool GetFDM_OBW(FundamentalResult OBW, FundamentalResult Upper, FundamentalResult Lower, FundamentalResult Centerhalf)
        {
            bool isSucceeded = true;
            string result;

            // Get the "OBW".
            isSucceeded = VisaMain.Query("OBW?", out result);
            if (isSucceeded == true)
            {
                // double.Parse uses the invariant culture, so a reply with a decimal point reads
                // the same under a comma-decimal locale.
                double dResult = double.Parse(result, CultureInfo.InvariantCulture);
                // Each result is stored as soon as it is parsed, before the next query is sent.
                OBW.SetResults(dResult);

            // Get the "OBW Frequency-Upper" results.
            isSucceeded = VisaMain.Query("OBWFREQ? UPPER", out result);
                if (isSucceeded == true)
                {
                    dResult = double.Parse(result, CultureInfo.InvariantCulture);
                    Upper.SetResults(dResult);

                    // Get the "OBW Frequency-Lower" results.
                    isSucceeded = VisaMain.Query("OBWFREQ? LOWER", out result);
                    if (isSucceeded == true)
                    {
                        dResult = double.Parse(result, CultureInfo.InvariantCulture);
                        Lower.SetResults(dResult);

                        // Get the "OBW Frequency-Center" results.
                        isSucceeded = VisaMain.Query("OBWFREQ? CENTER", out result);
                        if (isSucceeded == true)
                        {
                            dResult = double.Parse(result, CultureInfo.InvariantCulture);
                            Centerhalf.SetResults(dResult);
                        }
                    }
                }
            }

            return isSucceeded;
        }

        /// <summary>
        /// SEM? decides the verdict held in Template, and only when that query succeeds are the
        /// four detail arrays read. Each array reply is read at indices 1 to 8 and must hold at
        /// least nine values; index 0 is not used. Odd indices go to the Freq results and even
        /// indices to the Peak or Margin results, paired as (1,2), (3,4), (5,6), (7,8) for the
        /// first to fourth entries. The return value reflects SEM? only; the array queries are not
        /// checked.
        /// </summary>
        public static bool GetFDM_SEM(FundamentalResult Template,
                                        FundamentalResult PeakLower_F1, FundamentalResult PeakLower_F2, FundamentalResult PeakLower_F3, FundamentalResult PeakLower_F4,
                                        FundamentalResult PeakFreqLower_F1, FundamentalResult PeakFreqLower_F2, FundamentalResult PeakFreqLower_F3, FundamentalResult PeakFreqLower_F4,
                                        FundamentalResult PeakUpper_F1, FundamentalResult PeakUpper_F2, FundamentalResult PeakUpper_F3, FundamentalResult PeakUpper_F4,
                                        FundamentalResult PeakFreqUpper_F1, FundamentalResult PeakFreqUpper_F2, FundamentalResult PeakFreqUpper_F3, FundamentalResult PeakFreqUpper_F4,
                                        FundamentalResult MarginLower_L1, FundamentalResult MarginLower_L2, FundamentalResult MarginLower_L3, FundamentalResult MarginLower_L4,
                                        FundamentalResult MarginFreqLower_F1, FundamentalResult MarginFreqLower_F2, FundamentalResult MarginFreqLower_F3, FundamentalResult MarginFreqLower_F4,
                                        FundamentalResult MarginUpper_F1, FundamentalResult MarginUpper_F2, FundamentalResult MarginUpper_F3, FundamentalResult MarginUpper_F4,
                                        FundamentalResult MarginFreqUpper_F1, FundamentalResult MarginFreqUpper_F2, FundamentalResult MarginFreqUpper_F3, FundamentalResult MarginFreqUpper_F4
                                       )
        {
            bool isSucceeded = true;
            List<double> DoubleList;
            string result;
            bool    PassFail;

            // Get "SEM Result".
            isSucceeded = VisaMain.Query("SEM?", out result);
            if (isSucceeded == true)
            {
                // A reply of "-" clears Template through ResetAll instead of storing a verdict.
                if (result == "-")
                {
                    Template.ResetAll();
                }
                else
                {
                    // Only the exact text "PASS" counts as a pass; any other reply, including
                    // lower-case text, is stored as false.
                    PassFail =  (result == "PASS") ? true : false ;
                    Template.SetResults(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, PassFail);
                }

                // Pick up details of Peak level
                DoubleList = new List<double>();
                // For a reply [a0, a1, a2, ...], PeakFreqUpper_F1 gets a1 and PeakUpper_F1 gets
                // a2; the same pairing holds for the lower peaks and both margin arrays.
                DoubleList = VisaMain.QueryDoubleArray("SEMLVL_UPPER?");
                PeakUpper_F1.SetResults(DoubleList[2]);
                PeakUpper_F2.SetResults(DoubleList[4]);
                PeakUpper_F3.SetResults(DoubleList[6]);
                PeakUpper_F4.SetResults(DoubleList[8]);
                PeakFreqUpper_F1.SetResults(DoubleList[1]);
                PeakFreqUpper_F2.SetResults(DoubleList[3]);
                PeakFreqUpper_F3.SetResults(DoubleList[5]);
                PeakFreqUpper_F4.SetResults(DoubleList[7]);

                DoubleList = new List<double>();
                DoubleList = VisaMain.QueryDoubleArray("SEMLVL_LOWER?");
                PeakLower_F1.SetResults(DoubleList[2]);
                PeakLower_F2.SetResults(DoubleList[4]);
                PeakLower_F3.SetResults(DoubleList[6]);
                PeakLower_F4.SetResults(DoubleList[8]);
                PeakFreqLower_F1.SetResults(DoubleList[1]);
                PeakFreqLower_F2.SetResults(DoubleList[3]);
                PeakFreqLower_F3.SetResults(DoubleList[5]);
                PeakFreqLower_F4.SetResults(DoubleList[7]);

                // Pick up details of Mask Margin
                DoubleList = VisaMain.QueryDoubleArray("SEMMARGIN_UPPER?");
                MarginUpper_F1.SetResults(DoubleList[2]);
                MarginUpper_F2.SetResults(DoubleList[4]);
                MarginUpper_F3.SetResults(DoubleList[6]);
                MarginUpper_F4.SetResults(DoubleList[8]);
                MarginFreqUpper_F1.SetResults(DoubleList[1]);
                MarginFreqUpper_F2.SetResults(DoubleList[3]);
                MarginFreqUpper_F3.SetResults(DoubleList[5]);
                MarginFreqUpper_F4.SetResults(DoubleList[7]);

                DoubleList = VisaMain.QueryDoubleArray("SEMMARGIN_LOWER?");
                // Lower margins use the six-argument SetResults overload with the value first and
                // NaN after it, while the other detail results use the one-argument overload.
                MarginLower_L1.SetResults(DoubleList[2],    double.NaN, double.NaN, double.NaN,  double.NaN,  double.NaN );
                MarginLower_L2.SetResults(DoubleList[4],    double.NaN, double.NaN, double.NaN,  double.NaN,  double.NaN );
                MarginLower_L3.SetResults(DoubleList[6],    double.NaN, double.NaN, double.NaN,  double.NaN,  double.NaN );
                MarginLower_L4.SetResults(DoubleList[8],    double.NaN, double.NaN, double.NaN,  double.NaN,  double.NaN );
                MarginFreqLower_F1.SetResults(DoubleList[1],double.NaN, double.NaN, double.NaN,  double.NaN,  double.NaN );
                MarginFreqLower_F2.SetResults(DoubleList[3],double.NaN, double.NaN, double.NaN,  double.NaN,  double.NaN );
                MarginFreqLower_F3.SetResults(DoubleList[5],double.NaN, double.NaN, double.NaN,  double.NaN,  double.NaN );
                MarginFreqLower_F4.SetResults(DoubleList[7],double.NaN, double.NaN, double.NaN,  double.NaN,  double.NaN );
            }

            return isSucceeded;
        }
        
        /// <summary>
        /// Returns nothing and checks no query outcome. ACLR? TTL must return twelve values in
        /// three groups of four, one group per SetResults slot, ordered M2, M1, P1, P2 within each
        /// group. So M1 takes indices 1, 5 and 9, and P2 takes 3, 7 and 11.
        /// </summary>
        public static void GetFDM_ACLR(FundamentalResult M2, FundamentalResult M1, FundamentalResult P1, FundamentalResult P2)
        {
            List<double> doubles = new List<double>();

            doubles = VisaMain.QueryDoubleArray("ACLR? TTL");
            M2.SetResults(double.NaN, doubles[ 0], doubles[ 4], doubles[ 8], double.NaN, double.NaN, null);
            M1.SetResults(double.NaN, doubles[ 1], doubles[ 5], doubles[ 9], double.NaN, double.NaN, null);
            P1.SetResults(double.NaN, doubles[ 2], doubles[ 6], doubles[10], double.NaN, double.NaN, null);
            P2.SetResults(double.NaN, doubles[ 3], doubles[ 7], doubles[11], double.NaN, double.NaN, null);
        }

        /// <summary>
        /// Sends eight TTL queries in turn and fills one result from each, always from the first
        /// three values of the reply. It returns true in every case, because no query outcome is
        /// checked. A reply with fewer than three values makes the indexer throw.
        /// </summary>
        public static bool GetFDM_ModulationAnalysis(FundamentalResult EVM, FundamentalResult PeakError, FundamentalResult PhaseError, FundamentalResult MagnitudeError, FundamentalResult OriginOffset, FundamentalResult IQimbalance, FundamentalResult TimingError, FundamentalResult PowerRatio)
        {
            bool isSucceeded = true;

            List<double> doubles = new List<double>();
            doubles = VisaMain.QueryDoubleArray("EVM? TTL");
            EVM.SetResults(double.NaN, doubles[0], doubles[1], doubles[2], double.NaN, double.NaN, null);

            doubles = new List<double>();
            doubles = VisaMain.QueryDoubleArray("PEVM? TTL");
            PeakError.SetResults(double.NaN, doubles[0], doubles[1], doubles[2], double.NaN, double.NaN, null);

            doubles = new List<double>();
            doubles = VisaMain.QueryDoubleArray("PHASEERR? TTL");
            PhaseError.SetResults(double.NaN, doubles[0], doubles[1], doubles[2], double.NaN, double.NaN, null);

            doubles = new List<double>();
            doubles = VisaMain.QueryDoubleArray("MAGERR? TTL");
            MagnitudeError.SetResults(double.NaN, doubles[0], doubles[1], doubles[2], double.NaN, double.NaN, null);

            doubles = new List<double>();
            doubles = VisaMain.QueryDoubleArray("ORGNOFS? TTL");
            OriginOffset.SetResults(double.NaN, doubles[0], doubles[1], doubles[2], double.NaN, double.NaN, null);

            doubles = new List<double>();
            doubles = VisaMain.QueryDoubleArray("IQIMB? TTL");
            IQimbalance.SetResults(double.NaN, doubles[0], doubles[1], doubles[2], double.NaN, double.NaN, null);

            doubles = new List<double>();
            doubles = VisaMain.QueryDoubleArray("TERR? TTL");
            TimingError.SetResults(double.NaN, doubles[0], doubles[1], doubles[2], double.NaN, double.NaN, null);

            doubles = new List<double>();
            doubles = VisaMain.QueryDoubleArray("PWRRATIO? TTL");
            PowerRatio.SetResults(double.NaN, doubles[0], doubles[1], doubles[2], double.NaN, double.NaN, null);

            return isSucceeded;
        }

        /// <summary>
        /// Uses the same three-value layout as the modulation results, for PCDE? TTL; always
        /// returns true.
        /// </summary>
        public static bool GetFDM_PeakDomainError(FundamentalResult PeakCodeDomainError)
        {
            bool isSucceeded = true;

            List<double> doubles = new List<double>();
            doubles = VisaMain.QueryDoubleArray("PCDE? TTL");
            PeakCodeDomainError.SetResults(double.NaN, doubles[0], doubles[1], doubles[2], double.NaN, double.NaN, null);

            return isSucceeded;
        }

        /// <summary>
        /// Stores the first value of the PDISC? reply. isSucceeded never changes from true, so the
        /// value is always set and true is always returned.
        /// </summary>
        public static bool GetFDM_Pd_Phasediscontinuity(FundamentalResult Phasediscontinuity)
        {
            bool isSucceeded = true;
            List<double> doubles = new List<double>();
            doubles = VisaMain.QueryDoubleArray("PDISC?");
            if (isSucceeded == true)
            {
                Phasediscontinuity.SetResults(doubles[0]);
            }
            return isSucceeded;
        }

        /// <summary>
        /// PDISC_CFERR? is read at index 1 for ppm and index 2 for Hz; index 0 is not used. A reply
        /// shorter than three values leaves both results unchanged but still returns true.
        /// </summary>
        public static bool GetFDM_Pd_FrequencyError(FundamentalResult FrequencyError_ppm, FundamentalResult FrequencyError_Hz)
        {
            bool isSucceeded = true;
            List<double> doubles = new List<double>();
            doubles = VisaMain.QueryDoubleArray("PDISC_CFERR?");
            if (isSucceeded == true)
            {
                if (3 <= doubles.Count)
                {
                    FrequencyError_ppm.SetResults(doubles[1]);
                    FrequencyError_Hz.SetResults(doubles[2]);
                }
            }
            return isSucceeded;
        }

        /// <summary>
        /// Takes the value at index 1 of PDISC_EVM?, so the reply needs at least two values; always
        /// returns true.
        /// </summary>
        public static bool GetFDM_Pd_EVM(FundamentalResult EVM)
        {
            bool isSucceeded = true;
            List<double> doubles = new List<double>();
            doubles = VisaMain.QueryDoubleArray("PDISC_EVM?");
                EVM.SetResults(doubles[1]);
            return isSucceeded;
        }

        /// <summary>
        /// The RCDE readers share one shape. A TTL array query fills RCDE from its first three
        /// values. Then two scalar AVG queries follow, the second sent only if the first succeeded,
        /// and each value is stored as the second SetResults argument. The return value is the
        /// outcome of the last scalar query sent; the array query is not checked. This one uses the
        /// DPCCH command prefix.
        /// </summary>
        public static bool GetFDM_RCDE_DPCCH(FundamentalResult RCDE, FundamentalResult CDPRatio, FundamentalResult ECDP)
        {
            bool isSucceeded = true;

            string result;
            double dResult;
            // Get the "RCDE" results.
            List<double> doubles = new List<double>();
            doubles = VisaMain.QueryDoubleArray("DPCCHRCDE? TTL");
            RCDE.SetResults(double.NaN, doubles[0], doubles[1], doubles[2], double.NaN, double.NaN, null);

            // Get the "Composite DPCH Power Ratio" results.
            isSucceeded = VisaMain.Query("DPCCHCDP? AVG", out result);
            if (isSucceeded == true)
            {
                // double.Parse throws FormatException on a non-numeric reply, and nothing here
                // catches it.
                dResult = double.Parse(result, CultureInfo.InvariantCulture);
                CDPRatio.SetResults(double.NaN, dResult,double.NaN, double.NaN, double.NaN, double.NaN, null);

                // Get the "E-DPCH CDP" results.
                isSucceeded = VisaMain.Query("DPCCHECDP? AVG", out result);
                if (isSucceeded == true)
                {
                    dResult = double.Parse(result, CultureInfo.InvariantCulture);
                    ECDP.SetResults(double.NaN, dResult, double.NaN, double.NaN, double.NaN, double.NaN, null);
                }
            }

            return isSucceeded;
        }

        /// <summary>
        /// Same steps as GetFDM_RCDE_DPCCH, with the DPDCH command prefix.
        /// </summary>
        public static bool GetFDM_RCDE_DPDCH(FundamentalResult RCDE, FundamentalResult CDPRatio, FundamentalResult ECDP)
        {
            bool isSucceeded = true;

            string result;
            double dResult;
            // Get the "RCDE" results.
            List<double> doubles = new List<double>();
            doubles = VisaMain.QueryDoubleArray("DPDCHRCDE? TTL");
            RCDE.SetResults(double.NaN, doubles[0], doubles[1], doubles[2], double.NaN, double.NaN, null);

            // Get the "Composite DPCH Power Ratio" results.
            isSucceeded = VisaMain.Query("DPDCHCDP? AVG", out result);
            if (isSucceeded == true)
            {
                dResult = double.Parse(result, CultureInfo.InvariantCulture);
                CDPRatio.SetResults(double.NaN, dResult, double.NaN, double.NaN, double.NaN, double.NaN, null);

                // Get the "E-DPCH CDP" results.
                isSucceeded = VisaMain.Query("DPDCHECDP? AVG", out result);
                if (isSucceeded == true)
                {
                    dResult = double.Parse(result, CultureInfo.InvariantCulture);
                    ECDP.SetResults(double.NaN, dResult, double.NaN, double.NaN, double.NaN, double.NaN, null);
                }
            }

            return isSucceeded;
        }

        /// <summary>
        /// Same steps as GetFDM_RCDE_DPCCH, with the HSDPCCH command prefix.
        /// </summary>
        public static bool GetFDM_RCDE_HSDPCCH(FundamentalResult RCDE, FundamentalResult CDPRatio, FundamentalResult ECDP)
        {
            bool isSucceeded = true;

            string result;
            double dResult;
            // Get the "RCDE" results.
            List<double> doubles = new List<double>();
            doubles = VisaMain.QueryDoubleArray("HSDPCCHRCDE? TTL");
            RCDE.SetResults(double.NaN, doubles[0], doubles[1], doubles[2], double.NaN, double.NaN, null);

            // Get the "Composite DPCH Power Ratio" results.
            isSucceeded = VisaMain.Query("HSDPCCHCDP? AVG", out result);
            if (isSucceeded == true)
            {
                dResult = double.Parse(result, CultureInfo.InvariantCulture);
                CDPRatio.SetResults(double.NaN, dResult, double.NaN, double.NaN, double.NaN, double.NaN, null);

                // Get the "E-DPCH CDP" results.
                isSucceeded = VisaMain.Query("HSDPCCHECDP? AVG", out result);
                if (isSucceeded == true)
                {
                    dResult = double.Parse(result, CultureInfo.InvariantCulture);
                    ECDP.SetResults(double.NaN, dResult, double.NaN, double.NaN, double.NaN, double.NaN, null);
                }
            }

            return isSucceeded;
        }

        /// <summary>
        /// Same steps as GetFDM_RCDE_DPCCH, with the EDPCCH command prefix.
        /// </summary>
        public static bool GetFDM_RCDE_EDPCCH(FundamentalResult RCDE, FundamentalResult CDPRatio, FundamentalResult ECDP)
        {
            bool isSucceeded = true;

            string result;
            double dResult;
            // Get the "RCDE" results.
            List<double> doubles = new List<double>();
            doubles = VisaMain.QueryDoubleArray("EDPCCHRCDE? TTL");
            RCDE.SetResults(double.NaN, doubles[0], doubles[1], doubles[2], double.NaN, double.NaN, null);

            // Get the "Composite DPCH Power Ratio" results.
            isSucceeded = VisaMain.Query("EDPCCHCDP? AVG", out result);
            if (isSucceeded == true)
            {
                dResult = double.Parse(result, CultureInfo.InvariantCulture);
                CDPRatio.SetResults(double.NaN, dResult, double.NaN, double.NaN, double.NaN, double.NaN, null);

                // Get the "E-DPCH CDP" results.
                isSucceeded = VisaMain.Query("EDPCCHECDP? AVG", out result);
                if (isSucceeded == true)
                {
                    dResult = double.Parse(result, CultureInfo.InvariantCulture);
                    ECDP.SetResults(double.NaN, dResult, double.NaN, double.NaN, double.NaN, double.NaN, null);
                }
            }

            return isSucceeded;
        }

        /// <summary>
        /// Same steps again with the EDPDCH commands, whose first argument is 1 here.
        /// GetFDM_RCDE_EDPDCH2 to 4 pass 2, 3 and 4 in the same place, as in "EDPDCHCDP? 2, AVG".
        /// </summary>
        public static bool GetFDM_RCDE_EDPDCH1(FundamentalResult RCDE, FundamentalResult CDPRatio, FundamentalResult ECDP)
        {
            bool isSucceeded = true;

            string result;
            double dResult;

            // Get the "RCDE" results.
            List<double> doubles = new List<double>();
            doubles = VisaMain.QueryDoubleArray("EDPDCHRCDE? 1, TTL");
            RCDE.SetResults(double.NaN, doubles[0], doubles[1], doubles[2], double.NaN, double.NaN, null);

            // Get the "Composite DPCH Power Ratio" results.
            isSucceeded = VisaMain.Query("EDPDCHCDP? 1, AVG", out result);
            if (isSucceeded == true)
            {
                dResult = double.Parse(result, CultureInfo.InvariantCulture);
                CDPRatio.SetResults(double.NaN, dResult, double.NaN, double.NaN, double.NaN, double.NaN, null);

                // Get the "E-DPCH CDP" results.
                isSucceeded = VisaMain.Query("EDPDCHECDP? 1, AVG", out result);
                if (isSucceeded == true)
                {
                    dResult = double.Parse(result, CultureInfo.InvariantCulture);
                    ECDP.SetResults(double.NaN, dResult, double.NaN, double.NaN, double.NaN, double.NaN, null);
                }
            }

            return isSucceeded;
        }

        /// <summary>
        /// As GetFDM_RCDE_EDPDCH1, with 2 as the first command argument.
        /// </summary>
        public static bool GetFDM_RCDE_EDPDCH2(FundamentalResult RCDE, FundamentalResult CDPRatio, FundamentalResult ECDP)
        {
            bool isSucceeded = true;

            string result;
            double dResult;
            
            // Get the "RCDE" results.
            List<double> doubles = new List<double>();
            doubles = VisaMain.QueryDoubleArray("EDPDCHRCDE? 2, TTL");
            RCDE.SetResults(double.NaN, doubles[0], doubles[1], doubles[2], double.NaN, double.NaN, null);

            // Get the "Composite DPCH Power Ratio" results.
            isSucceeded = VisaMain.Query("EDPDCHCDP? 2, AVG", out result);
            if (isSucceeded == true)
            {
                dResult = double.Parse(result, CultureInfo.InvariantCulture);
                CDPRatio.SetResults(double.NaN, dResult, double.NaN, double.NaN, double.NaN, double.NaN, null);

                // Get the "E-DPCH CDP" results.
                isSucceeded = VisaMain.Query("EDPDCHECDP? 2, AVG", out result);
                if (isSucceeded == true)
                {
                    dResult = double.Parse(result, CultureInfo.InvariantCulture);
                    ECDP.SetResults(double.NaN, dResult, double.NaN, double.NaN, double.NaN, double.NaN, null);
                }
            }

            return isSucceeded;
        }

        /// <summary>
        /// As GetFDM_RCDE_EDPDCH1, with 3 as the first command argument.
        /// </summary>
        public static bool GetFDM_RCDE_EDPDCH3(FundamentalResult RCDE, FundamentalResult CDPRatio, FundamentalResult ECDP)
        {
            bool isSucceeded = true;

            string result;
            double dResult;
            
            // Get the "RCDE" results.
            List<double> doubles = new List<double>();
            doubles = VisaMain.QueryDoubleArray("EDPDCHRCDE? 3, TTL");
            RCDE.SetResults(double.NaN, doubles[0], doubles[1], doubles[2], double.NaN, double.NaN, null);

            // Get the "Composite DPCH Power Ratio" results.
            isSucceeded = VisaMain.Query("EDPDCHCDP? 3, AVG", out result);
            if (isSucceeded == true)
            {
                dResult = double.Parse(result, CultureInfo.InvariantCulture);
                CDPRatio.SetResults(double.NaN, dResult, double.NaN, double.NaN, double.NaN, double.NaN, null);

                // Get the "E-DPCH CDP" results.
                isSucceeded = VisaMain.Query("EDPDCHECDP? 3, AVG", out result);
                if (isSucceeded == true)
                {
                    dResult = double.Parse(result, CultureInfo.InvariantCulture);
                    ECDP.SetResults(double.NaN, dResult, double.NaN, double.NaN, double.NaN, double.NaN, null);
                }
            }

            return isSucceeded;
        }

        /// <summary>
        /// As GetFDM_RCDE_EDPDCH1, with 4 as the first command argument.
        /// </summary>
        public static bool GetFDM_RCDE_EDPDCH4(FundamentalResult RCDE, FundamentalResult CDPRatio, FundamentalResult ECDP)
        {
            bool isSucceeded = true;

            string result;
            double dResult;
            
            // Get the "RCDE" results.
            List<double> doubles = new List<double>();
            doubles = VisaMain.QueryDoubleArray("EDPDCHRCDE? 4, TTL");
            RCDE.SetResults(double.NaN, doubles[0], doubles[1], doubles[2], double.NaN, double.NaN, null);

            // Get the "Composite DPCH Power Ratio" results.
            isSucceeded = VisaMain.Query("EDPDCHCDP? 4, AVG", out result);
            if (isSucceeded == true)
            {
                dResult = double.Parse(result, CultureInfo.InvariantCulture);
                CDPRatio.SetResults(double.NaN, dResult, double.NaN, double.NaN, double.NaN, double.NaN, null);

                // Get the "E-DPCH CDP" results.
                isSucceeded = VisaMain.Query("EDPDCHECDP? 4, AVG", out result);
                if (isSucceeded == true)
                {
                    dResult = double.Parse(result, CultureInfo.InvariantCulture);
                    ECDP.SetResults(double.NaN, dResult, double.NaN, double.NaN, double.NaN, double.NaN, null);
                }
            }

            return isSucceeded;
        }

        // ========================================
        // Get Parameters.
        // ========================================
        public static int GetULChannel()
        {
            bool isSucceeded = true;
            string result = "";
            isSucceeded = VisaMain.Query("ULCHAN?", out result);
            if(!isSucceeded)
                return -1;

            return int.Parse(result);
        }

        public static int GetDLChannel()
        {
            bool isSucceeded = true;
            string result = "";
            isSucceeded = VisaMain.Query("DLCHAN?", out result);
            if(!isSucceeded)
                return -1;

            return int.Parse(result);
        }

        /// <summary>
        /// Returns -1 when ILVL? fails, the same value a reply of "-1" would give, so callers
        /// cannot tell the two apart. The reply is parsed with the invariant culture.
        /// </summary>
        public static double GetInputLevel()
        {
            bool isSucceeded = true;
            string result = "";
            isSucceeded = VisaMain.Query("ILVL?", out result);
            if(!isSucceeded)
                return -1;

            return double.Parse(result, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Same steps as GetInputLevel, for ULFREQ?, the query GetFDM_FrequencyError also sends.
        /// </summary>
        public static double GetFrequency()
        {
            bool isSucceeded = true;
            string result = "";
            isSucceeded = VisaMain.Query("ULFREQ?", out result);
            if(!isSucceeded)
                return -1;

            return double.Parse(result, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The string getters return the reply as it stands, or an empty string when the query
        /// fails; GetBand, GetScramblingCode and GetLongSpanCodeSearch follow the same steps.
        /// </summary>
        public static string GetULConfiglation()
        {
            bool isSucceeded = true;
            string result = "";
            isSucceeded = VisaMain.Query("ULCONFIG?", out result);
            if(!isSucceeded)
                return "";

            return result;
        }

        public static string GetBand()
        {
            bool isSucceeded = true;
            string result = "";
            isSucceeded = VisaMain.Query("BAND?", out result);
            if(!isSucceeded)
                return "";

            return result;
        }

        /// <summary>
        /// The query's success is ignored. OnOff takes the first comma-separated field, and cnt is
        /// the count parsed from the second field. For example, "ON,10" gives OnOff "ON" and cnt
        /// 10.
        /// </summary>
        public static void GetAverage(out string OnOff, out int cnt)
        {
            string result = "";
            VisaMain.Query("PWR_SET?", out result);
            // A reply without a comma makes secs[1] throw IndexOutOfRangeException, and a
            // non-integer second field makes int.Parse throw FormatException; fields after the
            // second are ignored.
            string[] secs = result.Split(',');
            OnOff = secs[0];
            cnt = int.Parse(secs[1]);
        }

        public static string GetScramblingCode()
        {
            bool isSucceeded = true;
            string result = "";
            isSucceeded = VisaMain.Query("SCRCODE?", out result);
            if(!isSucceeded)
                return "";

            return result;
        }

        public static string GetLongSpanCodeSearch()
        {
            bool isSucceeded = true;
            string result = "";
            isSucceeded = VisaMain.Query("LSCODESEARCH?", out result);
            if(!isSucceeded)
                return "";

            return result;
        }

        /// <summary>
        /// Passes through to VisaMain.GetModelNumber. ApplySettings picks its port branch by
        /// comparing p.MODEL_NUMBER with "MU887000A", "MU887001A" and "MU887002A".
        /// </summary>
        public static string GetModelNumber()
        {
            return VisaMain.GetModelNumber();
        }

    } // class
} // namespace
