/*
 * Wraps the instrument's text command set for the C2k cellular measurement: connecting and
 * starting the application, pushing panel settings to the instrument, and reading settings, scalar
 * results and graph traces back. Every method is static and hands its I/O to VisaMain, so all of
 * them share the session that VisaMain holds. InitialApplication opens that session by connecting
 * first. Readers send a query ending in '?' and convert the reply. ApplySettings walks a fixed
 * chain of set commands and stores each command's success in a matching State property of the
 * panel. Graph readers pass an expected point count so the reply buffer is sized to it.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.C2k
{
    /// <summary>
    /// Declared without an access modifier, so it is internal to its assembly, and it has only
    /// static members and no fields. Callers never create an instance; they call the methods
    /// directly, and every method uses the one VisaMain session.
    /// </summary>
    class VisaC2k
    {
        // InitialApplicationメソッド作成 
        public static bool InitialApplication(string rsname, string app, string std)
        {
            // Bool値用変数
            bool b = true;

            // Connect
            b = VisaMain.Connect(rsname);

            // The application is started only when Connect succeeded. The method returns false if
            // either the connect or the start fails, and it does not say which step failed.
            if (b)
            {
                //Initial Application
                b = VisaMain.InitApplication_Cellular(app, std);
            }

            // The initial true is always overwritten by Connect's result, so the value returned
            // comes from the last step that ran.
            return b;
        }

        //--------------------------------------------
        // GetPort()
        //--------------------------------------------
        public static bool GetPort(out int input, out int output, out string output_str)
        {
            // Passes the three out values straight through from VisaMain.GetPort. ApplySettings
            // reads the same values in its first apply for the multi-port model.
            return VisaMain.GetPort(out input, out output, out output_str);
        }

        //--------------------------------------------
        // GetBandClass()
        //--------------------------------------------
        public static int GetBandClass()
        {
            // QueryInt turns the reply into an int. Any failure handling belongs to VisaMain,
            // since this method adds no check of its own.
            int Type = VisaMain.QueryInt("BANDCLASS?");
            return Type;
        }

        //--------------------------------------------
        // GetBand()
        //--------------------------------------------
        public static int GetBand()
        {
            // Like GetBandClass, this returns whatever QueryInt yields, with no failure path of
            // its own.
            int band = VisaMain.QueryInt("BAND?");
            return band;
        }

        //--------------------------------------------
        // GetChannel()
        //--------------------------------------------
        public static int GetChannel()
        {
            // The channel read here is the value that ApplySettings writes with the CHAN command.
            int chan = VisaMain.QueryInt("CHAN?");
            return chan;
        }

        //--------------------------------------------
        // GetInputLevel()
        //--------------------------------------------
        public static double GetInputLevel()
        {
            // The initial values are placeholders. Query overwrites str through its out parameter,
            // and b is replaced by Query's result.
            bool b = true;
            string str = "";


            b = VisaMain.Query("ILVL?", out str);

            // A failed query returns -1. That value is also a valid dBm-style number, so callers
            // cannot tell it apart from a real reading of -1.
            if (!b)
            {
                return -1;
            }

            // The invariant culture makes a reply such as "-10.5" parse with '.' as the decimal
            // mark on any OS locale. A non-numeric reply makes Double.Parse throw FormatException,
            // and that exception reaches the caller.
            return Double.Parse(str, CultureInfo.InvariantCulture);
        }

        //--------------------------------------------
        // GetDataRate()
        //--------------------------------------------
        public static int GetDataRate()
        {
            // Returns the data rate as an int from QueryInt. ApplySettings, in contrast, writes
            // the rate using the control's selected value.
            int Speed = VisaMain.QueryInt("DATARATE?");
            return Speed;
        }

        //--------------------------------------------
        // GetInputFrequency()
        //--------------------------------------------
        public static double GetInputFrequency()
        {
            // This follows the same pattern as GetInputLevel: -1 on a failed query, a
            // FormatException on an unparsable reply.
            bool b = true;
            string str = "";


            // The reply is read without a unit. ApplySettings writes this setting with an explicit
            // "MHZ" suffix.
            b = VisaMain.Query("TXFREQ?", out str);

            if (!b)
            {
                return -1;
            }

            // Parsed with the invariant culture, so '.' is always the decimal mark.
            return Double.Parse(str, CultureInfo.InvariantCulture);
        }

        //--------------------------------------------
        // GetLongSpanCodeSearch()
        //--------------------------------------------
        public static string GetLongSpanCodeSearch()
        {
            // Query's success flag is ignored. The caller receives whatever text Query left in its
            // out parameter, with no -1 style signal of failure.
            string Search = "";
            VisaMain.Query("LSCODESEARCH?", out Search);
            return Search;
        }

        //--------------------------------------------
        // GetRadioConfiguration()
        //--------------------------------------------
        public static string GetRadioConfiguration()
        {
            // As with GetLongSpanCodeSearch, the raw reply text is returned and the result of
            // Query is discarded.
            string Conf = "";
            VisaMain.Query("RC?", out Conf);
            return Conf;
        }

        //--------------------------------------------
        // GetFDM_SEM()
        //--------------------------------------------
        public static void GetFDM_SEM(
            FundamentalResult PeakLower_F1,
            FundamentalResult PeakLower_F2,
            FundamentalResult PeakLower_F3,
            FundamentalResult PeakLower_F4,
            FundamentalResult PeakLower_F5,
            FundamentalResult PeakFreqLower_F1,
            FundamentalResult PeakFreqLower_F2,
            FundamentalResult PeakFreqLower_F3,
            FundamentalResult PeakFreqLower_F4,
            FundamentalResult PeakFreqLower_F5,
            FundamentalResult PeakUpper_F1,
            FundamentalResult PeakUpper_F2,
            FundamentalResult PeakUpper_F3,
            FundamentalResult PeakUpper_F4,
            FundamentalResult PeakUpper_F5,
            FundamentalResult PeakFreqUpper_F1,
            FundamentalResult PeakFreqUpper_F2,
            FundamentalResult PeakFreqUpper_F3,
            FundamentalResult PeakFreqUpper_F4,
            FundamentalResult PeakFreqUpper_F5,
            FundamentalResult MarginLower_F1,
            FundamentalResult MarginLower_F2,
            FundamentalResult MarginLower_F3,
            FundamentalResult MarginLower_F4,
            FundamentalResult MarginLower_F5,
            FundamentalResult MarginFreqLower_F1,
            FundamentalResult MarginFreqLower_F2,
            FundamentalResult MarginFreqLower_F3,
            FundamentalResult MarginFreqLower_F4,
            FundamentalResult MarginFreqLower_F5,
            FundamentalResult MarginUpper_F1,
            FundamentalResult MarginUpper_F2,
            FundamentalResult MarginUpper_F3,
            FundamentalResult MarginUpper_F4,
            FundamentalResult MarginUpper_F5,
            FundamentalResult MarginFreqUpper_F1,
            FundamentalResult MarginFreqUpper_F2,
            FundamentalResult MarginFreqUpper_F3,
            FundamentalResult MarginFreqUpper_F4,
            FundamentalResult MarginFreqUpper_F5)
        {
            // Any exception, including a reply shorter than 11 values, is passed on to the caller,
            // which reports the failed measurement.
            try
            {
                // Sends four queries, in the order upper level, lower level, upper margin, lower
                // margin. Each reply is read the same way: odd indices 1, 3, 5, 7, 9 hold the
                // frequency for F1 to F5, even indices 2 to 10 hold the matching value, and index
                // 0 is never read. For example, F3 takes its frequency from results[5] and its
                // value from results[6]. Only the first argument of SetResults carries data; the
                // rest are NaN, null or empty.
                List<double> results = new List<double>();
                results = VisaMain.QueryDoubleArray("SEMLVL_UPPER?");
                PeakUpper_F1.SetResults(results[2], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                PeakUpper_F2.SetResults(results[4], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                PeakUpper_F3.SetResults(results[6], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                PeakUpper_F4.SetResults(results[8], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                PeakUpper_F5.SetResults(results[10], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                PeakFreqUpper_F1.SetResults(results[1], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                PeakFreqUpper_F2.SetResults(results[3], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                PeakFreqUpper_F3.SetResults(results[5], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                PeakFreqUpper_F4.SetResults(results[7], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                PeakFreqUpper_F5.SetResults(results[9], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");

                // The fresh list is replaced at once by the query result, so it has no effect on
                // the values read. The objects for the upper set have already been filled, so if
                // this query throws, those upper results stay set while the lower ones keep their
                // earlier values.
                results = new List<double>();
                results = VisaMain.QueryDoubleArray("SEMLVL_LOWER?");
                PeakLower_F1.SetResults(results[2], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                PeakLower_F2.SetResults(results[4], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                PeakLower_F3.SetResults(results[6], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                PeakLower_F4.SetResults(results[8], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                PeakLower_F5.SetResults(results[10], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                PeakFreqLower_F1.SetResults(results[1], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                PeakFreqLower_F2.SetResults(results[3], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                PeakFreqLower_F3.SetResults(results[5], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                PeakFreqLower_F4.SetResults(results[7], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                PeakFreqLower_F5.SetResults(results[9], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");

                // The margin queries fill the Margin and MarginFreq objects. They use the same
                // index pairing as the level queries above.
                results = new List<double>();
                results = VisaMain.QueryDoubleArray("SEMMARGIN_UPPER?");
                MarginUpper_F1.SetResults(results[2], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                MarginUpper_F2.SetResults(results[4], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                MarginUpper_F3.SetResults(results[6], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                MarginUpper_F4.SetResults(results[8], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                MarginUpper_F5.SetResults(results[10], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                MarginFreqUpper_F1.SetResults(results[1], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                MarginFreqUpper_F2.SetResults(results[3], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                MarginFreqUpper_F3.SetResults(results[5], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                MarginFreqUpper_F4.SetResults(results[7], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                MarginFreqUpper_F5.SetResults(results[9], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");

                // This is the last of the four queries. All 40 result objects are set only when
                // every reply holds at least 11 values.
                results = new List<double>();
                results = VisaMain.QueryDoubleArray("SEMMARGIN_LOWER?");
                MarginLower_F1.SetResults(results[2], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                MarginLower_F2.SetResults(results[4], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                MarginLower_F3.SetResults(results[6], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                MarginLower_F4.SetResults(results[8], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                MarginLower_F5.SetResults(results[10], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                MarginFreqLower_F1.SetResults(results[1], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                MarginFreqLower_F2.SetResults(results[3], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                MarginFreqLower_F3.SetResults(results[5], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                MarginFreqLower_F4.SetResults(results[7], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
                MarginFreqLower_F5.SetResults(results[9], double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, null, "", "");
            }
            catch (System.Exception)
            {
                // The rethrow keeps the original stack trace. Because of it, the try/catch has no
                // effect on results that were already set.
                throw;
            }

        }

        //--------------------------------------------
        // ApplySettings()
        //--------------------------------------------
        public static bool ApplySettings(PanelC2k p)
        {
            // Builds commands only from the panel's current values and sends them in a fixed
            // order: ports (for the listed models only), band class, channel, TX frequency, input
            // level, long span code search, RC, trigger source, the optional trigger details, data
            // rate, and band. Each write's success is stored in the matching State property. The
            // first failure stops the chain and returns false, so the State properties of later
            // settings keep their previous values.
            bool b = true;
            string port1 = "";
            string port2 = "";

            // Change by 2014/11/05 for CMD_XX0 --start
            // myから分かる情報だけでcommandを組み立てる。
            // check boxの動きは全てglobal変数で記憶するのでここではやらない。

            if ((p.MODEL_NUMBER == "MU887000A") || (p.MODEL_NUMBER == "MU887001A"))
            {
                // These two model numbers allow a choice from four ports. An unrecognised
                // selection falls back to PORT1 for input and PORT2 for output, so the PORT
                // command always has two arguments.
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort00.InputPort))
                {
                    case "Port 1":
                        port1 = "PORT1";
                        break;
                    case "Port 2":
                        port1 = "PORT2";
                        break;
                    case "Port 3":
                        port1 = "PORT3";
                        break;
                    case "Port 4":
                        port1 = "PORT4";
                        break;
                    default:
                        port1 = "PORT1";
                        break;
                }
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort00.OutputPort))
                {
                    case "Port 1":
                        port2 = "PORT1";
                        break;
                    case "Port 2":
                        port2 = "PORT2";
                        break;
                    case "Port 3":
                        port2 = "PORT3";
                        break;
                    case "Port 4":
                        port2 = "PORT4";
                        break;
                    default:
                        port2 = "PORT2";
                        break;
                }
                // Sends, for example, "PORT PORT3,PORT1" when input is Port 3 and output is Port
                // 1. One write sets both ports, so both State flags get the same result.
                b = VisaMain.Write("PORT " + port1 + "," + port2);
                p.SegPort00.InputPortState = b;
                p.SegPort00.OutputPortState = b;
                if (!b)
                {
                    return b;
                }
            }

            // This model allows input Port 1 to 12 or Off. Its output can be several ports at
            // once, and the output list is chosen in one of three ways, described on the branches
            // below.
            if (p.MODEL_NUMBER == "MU887002A")
            {
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort.InputPort))
                {
                    case "Port 1":
                        port1 = "PORT1";
                        break;
                    case "Port 2":
                        port1 = "PORT2";
                        break;
                    case "Port 3":
                        port1 = "PORT3";
                        break;
                    case "Port 4":
                        port1 = "PORT4";
                        break;
                    case "Port 5":
                        port1 = "PORT5";
                        break;
                    case "Port 6":
                        port1 = "PORT6";
                        break;
                    case "Port 7":
                        port1 = "PORT7";
                        break;
                    case "Port 8":
                        port1 = "PORT8";
                        break;
                    case "Port 9":
                        port1 = "PORT9";
                        break;
                    case "Port 10":
                        port1 = "PORT10";
                        break;
                    case "Port 11":
                        port1 = "PORT11";
                        break;
                    case "Port 12":
                        port1 = "PORT12";
                        break;
                    case "Off":
                        port1 = "OFF";
                        break;
                    default:
                        port1 = "PORT1";
                        break;
                }
                // This branch runs after the output port form was loaded. The flag is cleared so
                // it fires only once, and updateCounter is raised so that later applies use the
                // stored list instead of asking the instrument.
                if (p.SegPort.IsLoadClicked_apply)
                {
                    p.SegPort.IsLoadClicked_apply = false;
                    p.SegPort.updateCounter++;
                    port2 = "";
                    // Each ticked port appends ",PORTn" in ascending order. For example, ticks on
                    // ports 2 and 5 give ",PORT2,PORT5".
                    if (p.SegPort.port1) { port2 += ",PORT1"; }
                    if (p.SegPort.port2) { port2 += ",PORT2"; }
                    if (p.SegPort.port3) { port2 += ",PORT3"; }
                    if (p.SegPort.port4) { port2 += ",PORT4"; }
                    if (p.SegPort.port5) { port2 += ",PORT5"; }
                    if (p.SegPort.port6) { port2 += ",PORT6"; }
                    if (p.SegPort.port7) { port2 += ",PORT7"; }
                    if (p.SegPort.port8) { port2 += ",PORT8"; }
                    if (p.SegPort.port9) { port2 += ",PORT9"; }
                    if (p.SegPort.port10) { port2 += ",PORT10"; }
                    if (p.SegPort.port11) { port2 += ",PORT11"; }
                    if (p.SegPort.port12) { port2 += ",PORT12"; }
                    if (port2 == "")
                    {
                        // Stores the empty list on the form, so the stored-list branch below also
                        // sends OFF on later applies.
                        p.SegPort.OutputPortForm.Set_OutputPort(ref port2);
                        b = VisaMain.Write("PORT " + port1 + ",OFF");
                    }
                    else
                    {
                        // The list is stored with its leading comma before it is trimmed. For the
                        // example ",PORT2,PORT5" with input Port 1, this sends "PORT
                        // PORT1,PORT2,PORT5".
                        p.SegPort.OutputPortForm.Set_OutputPort(ref port2);
                        port2 = port2.Substring(1);
                        b = VisaMain.Write("PORT " + port1 + "," + port2);
                    }
                }
                else if (p.SegPort.updateCounter == 0)
                {
                    // When nothing has been loaded yet, the current output setting is read back
                    // from the instrument and sent again with the new input port. The success flag
                    // returned by GetPort is not checked.
                    int inputport; int outputport; string outputport_string;
                    VisaMain.GetPort(out inputport, out outputport, out outputport_string);
                    // An empty string means the instrument reported a single numeric port. A port
                    // number of 13 is sent as OFF, and any other number n is sent as "PORTn". For
                    // example, 4 with input Port 2 gives "PORT PORT2,PORT4".
                    if (outputport_string == "")
                    {
                        if (outputport == 13)
                        {
                            b = VisaMain.Write("PORT " + port1 + ",OFF");
                        }
                        else
                        {
                            b = VisaMain.Write("PORT " + port1 + ",PORT" + outputport);
                        }
                    }
                    else
                    {
                        b = VisaMain.Write("PORT " + port1 + "," + outputport_string);
                    }
                }
                else
                {
                    // In later applies, the list saved by the load branch is taken from the form
                    // rather than from the checkbox flags.
                    p.SegPort.OutputPortForm.Get_OutputPort(out port2);
                    // Like the branch above, a stored list begins with a comma. An empty stored
                    // list means no output port was ticked and is sent as OFF.
                    port2 = string.IsNullOrEmpty(port2) ? "OFF" : port2.Substring(1);
                    b = VisaMain.Write("PORT " + port1 + "," + port2);
                }
                // Both flags reflect the one PORT write, whichever of the three branches sent it.
                p.SegPort.InputPortState = b;
                p.SegPort.OutputPortState = b;
                if (!b)
                {
                    return b;
                }
            }
            // Change by 2014/11/05 for CMD_XX0 --end

            b = VisaMain.Write("BANDCLASS " + ExSpecificAnalysisControl.SelectedName(p.BandClass));
            // The band class text is the control's selected name, sent exactly as shown. A failure
            // here skips every later write.
            p.BandClassState = b;

            if (b)
            {
                // Chg 2010/09/10 for TDMAへ接続したらｲﾝｼﾞｹｰﾀが消す対応
                b = VisaMain.Write("CHAN " + p.Channel.ToString());
                // The channel value is formatted with the current culture by ToString. Each nested
                // block below runs only if the previous write succeeded.
                p.ChannelState = b;
                if (b)
                {
                    // The frequency is sent with an explicit MHZ unit. For example, a value of
                    // 824.7 gives "TXFREQ 824.7MHZ" when the culture uses '.' as the decimal mark.
                    b = VisaMain.Write("TXFREQ " + p.InputFrequencyRev.ToString() + "MHZ");
                    p.InputFrequencyRevState = b;
                    if (b)
                    {
                        // Input level is written before the code search and RC settings. A failure
                        // here leaves every later setting untouched.
                        b = VisaMain.Write("ILVL " + p.InputLevel.ToString());
                        p.InputLevelState = b;

                        if (b)
                        {
                            // Long span code search and RC are both sent as the selected item's
                            // name, like the band class.
                            b = VisaMain.Write("LSCODESEARCH " + ExSpecificAnalysisControl.SelectedName(p.LongSpanCodeSearch));
                            p.LongSpanCodeSearchState = b;
                            if (b)
                            {
                                b = VisaMain.Write("RC " + ExSpecificAnalysisControl.SelectedName(p.RadioConfiguration));
                                p.RadioConfigurationState = b;

                                if (b)
                                {
                                    // The trigger source is written before its details. Its
                                    // selected name decides whether the level, delay and timeout
                                    // are sent at all.
                                    b = VisaMain.Write("FMEAS_TRGSRC " + ExSpecificAnalysisControl.SelectedName(p.TrgSource));
                                    p.TrgSourceState = b;
                                    if (b)
                                    {
                                        // Only the "PWR" source sends the level, delay and
                                        // timeout. Each of these returns as soon as it fails, so
                                        // for example a rejected delay leaves the timeout unsent
                                        // and its State unchanged.
                                        if (ExSpecificAnalysisControl.SelectedName(p.TrgSource) == "PWR")
                                        {
                                            b = VisaMain.Write("FMEAS_TRGLVL " + p.TrgLevel.ToString());
                                            p.TrgLevelState = b;
                                            if (!b)
                                            {
                                                return b;
                                            }

                                            b = VisaMain.Write("FMEAS_TRGDLY " + p.TrgDelay.ToString());
                                            p.TrgDelayState = b;
                                            if (!b)
                                            {
                                                return b;
                                            }

                                            b = VisaMain.Write("FMEAS_TRGTOUT " + p.TrgTimeout.ToString());
                                            p.TrgTimeoutState = b;
                                            if (!b)
                                            {
                                                return b;
                                            }
                                        }
                                        // Unlike the other selectors, the data rate is sent using
                                        // the control's selected value rather than its name. Its
                                        // result is stored in BandState, and the BAND write then
                                        // overwrites that property.
                                        b = VisaMain.Write("DataRate " + ExSpecificAnalysisControl.SelectedValue(p.DataRate));
                                        p.BandState = b;

                                        if (b)
                                        {
                                            // BAND is the final write. When the chain reaches this
                                            // point, its result decides the return value.
                                            b = VisaMain.Write("BAND " + ExSpecificAnalysisControl.SelectedName(p.Band));
                                            p.BandState = b;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Returns true only when every write that was attempted succeeded. Which commands were
            // attempted depends on the model number and the trigger source.
            return b;
        }
        #region for IF Menu
        //--------------------------------------------
        // GetDataOfCdpGraph()
        // GetDataOfGraphOBW()
        // GetTrgSource()
        // GetTrgLevel()
        // GetTrgDelay()
        // GetTrgTimeout()
        // GetDataOfSemGraph()
        // GetModelNumber()
        //--------------------------------------------
        public static List<Point> GetDataOfCdpGraph(bool isTypeI, String strwl)
        {
            // Int32.Parse throws if the text is not an integer. The parsed number is used both in
            // the query and to size the reply buffer, for example 256 gives a buffer of 256 times
            // ONE_DATA_SIZEMAX.
            int wl = Int32.Parse(strwl);
            string strQuery = "";
            // The flag only chooses the first argument of the trace query, 5 or 6. Everything else
            // in the query is the same.
            if (isTypeI)
            {
                // for type I band class
                strQuery = "WAVEFMEAS? 5, 0, " + wl + ", " + wl;
            }
            else
            {
                // for type II band class
                strQuery = "WAVEFMEAS? 6, 0, " + wl + ", " + wl;
            }
            List<double> results = VisaMain.QueryDoubleArray(strQuery, wl * VisaMain.ONE_DATA_SIZEMAX);
            List<System.Windows.Point> received_pts = new List<System.Windows.Point>();
            // RemoveNonMeasureData turns the raw values into the point list. The list is filled
            // through the ref parameter and then returned.
            VisaMain.RemoveNonMeasureData(results, ref received_pts);
            return received_pts;
        }

        public static List<Point> GetDataOfGraphObw()
        {
            List<Point> received_pts = new List<Point>();
            List<double> results = new List<double>();
            // The point count 621 is fixed, and the buffer size is derived from that same count.
            results = VisaMain.QueryDoubleArray("WAVEFMEAS? 1, 0, 621", 621 * VisaMain.ONE_DATA_SIZEMAX);
            VisaMain.RemoveNonMeasureData(results, ref received_pts);
            return received_pts;
        }

        public static string GetTrgSource()
        {
            string Source = "";
            // Returns the raw reply text and ignores Query's success flag, as the other string
            // getters do.
            VisaMain.Query("FMEAS_TRGSRC?", out Source);
            return Source;
        }

        public static double GetTrgLevel()
        {
            // The trigger level, delay and timeout getters read back the values that ApplySettings
            // writes only when the source is PWR.
            return VisaMain.QueryDouble("FMEAS_TRGLVL?");
        }

        public static double GetTrgDelay()
        {
            return VisaMain.QueryDouble("FMEAS_TRGDLY?");
        }

        public static int GetTrgTimeout()
        {
            // The timeout is read as an int, while level and delay are read as doubles.
            return VisaMain.QueryInt("FMEAS_TRGTOUT?");
        }

        public static List<Point> GetDataOfSemGraph(string RB)
        {
            List<Point> received_pts = new List<Point>();
            List<double> results = new List<double>();

            int nTypeSpectrumRB = 0;
            // The resolution bandwidth label selects the trace type: "30kHz" gives 2, "1MHz" gives
            // 3 and "1.23MHz" gives 4. Any other label falls back to 2, the same as 30kHz.
            switch (RB)
            {
                case "30kHz":
                    nTypeSpectrumRB = 2;
                    break;
                case "1MHz":
                    nTypeSpectrumRB = 3;
                    break;
                case "1.23MHz":
                    nTypeSpectrumRB = 4;
                    break;
                default:
                    nTypeSpectrumRB = 2;
                    break;
            }
            // Every resolution bandwidth asks for the same fixed count of 1893 points, and the
            // buffer is sized from that count.
            results = VisaMain.QueryDoubleArray(
                            "WAVEFMEAS? " + nTypeSpectrumRB + ", 0, 1893", 1893 * VisaMain.ONE_DATA_SIZEMAX);
            VisaMain.RemoveNonMeasureData(results, ref received_pts);
            return received_pts;
        }

        //--------------------------------------------
        // GetModelNumber of port
        //--------------------------------------------
        public static string GetModelNumber()
        {
            // Passes on the model number string from VisaMain. ApplySettings compares the panel's
            // MODEL_NUMBER with such strings to choose how the ports are set.
            string strRt = "";

            strRt = VisaMain.GetModelNumber();

            return strRt;
        }
        #endregion
    }
}
