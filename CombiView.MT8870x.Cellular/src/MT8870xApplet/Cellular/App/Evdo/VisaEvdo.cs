/*
 * Wraps VisaMain calls for the Evdo measurement on the instrument. It opens the connection and
 * starts the application, reads single settings back with query commands, fetches waveform traces
 * and spectrum-emission-mask results into caller objects, and writes a panel's settings to the
 * instrument. All methods are static and keep no state here; connection and I/O state live in
 * VisaMain. ApplySettings writes port routing first, then the other settings in a fixed order, and
 * stops at the first failed write; each write's outcome is stored in the panel's matching State
 * flag.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using System.Windows;
using System.Windows.Controls;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Evdo
{
    /// <summary>
    /// Stateless helper: each member forms a command string, sends it through VisaMain and converts
    /// the reply.
    /// </summary>
    class VisaEvdo
    {
        
        /// <summary>
        /// Connects to rsname and initializes the cellular application with app and std only if the
        /// connect succeeded, so a failed connect returns false without attempting initialization.
        /// </summary>
        public static bool InitialApplication(string rsname, string app, string std)
        {
            bool bRet = true;
            bRet = VisaMain.Connect(rsname);
            if(bRet)
                bRet = VisaMain.InitApplication_Cellular(app, std);
            return bRet;
        }

        public static bool GetPort(out int input,out int output, out string output_str)
        {
            return VisaMain.GetPort(out input,out output, out output_str);
        }
       
        /// <summary>
        /// The bool returned by Query is ignored, so callers get whatever Query left in str and
        /// have no separate failure signal; GetLongSpanCodeSearch and GetProtocolRevision follow
        /// the same pattern.
        /// </summary>
        public static string GetTrgSource()
        {
            string str = "";
            VisaMain.Query("FMEAS_TRGSRC?", out str);
            return str;
        }
        /// <summary>
        /// The trigger getters return the parsed value from VisaMain as is; how a failed query
        /// shows up depends on QueryInt and QueryDouble.
        /// </summary>
        public static int GetTrgLevel()
        {
            return VisaMain.QueryInt("FMEAS_TRGLVL?");
        }
        public static double GetTrgDelay()
        {
            return VisaMain.QueryDouble("FMEAS_TRGDLY?");
        }
        public static int GetTrgTimeout()
        {
            return VisaMain.QueryInt("FMEAS_TRGTOUT?");
        }

       
        
        /// <summary>
        /// Maps the resolution label to a trace type: "30kHz"→2, "1MHz"→3, "1.23MHz"→4, and any
        /// other string, including null, falls back to 2. For "1MHz" the command is "WAVEFMEAS? 3,
        /// 0, 1893", with the reply buffer sized 1893 * ONE_DATA_SIZEMAX.
        /// </summary>
        public static List<Point> GetDataOfSemGraph(String RB)
        {
            List<Point> Data = new List<Point>();
            List<double> Data2 = new List<double>();
            int DataType = 0;
            switch (RB)
            {
                case "30kHz":
                    DataType = 2;
                    break;
                case "1MHz":
                    DataType = 3;
                    break;
                case "1.23MHz":
                    DataType = 4;
                    break;
                default:
                    DataType = 2;
                    break;
            }
            Data2 = VisaMain.QueryDoubleArray("WAVEFMEAS? " + DataType + ", 0, 1893", 1893 * VisaMain.ONE_DATA_SIZEMAX);
            // RemoveNonMeasureData receives the raw doubles and the point list by ref; the
            // returned points are whatever it leaves in Data.
            VisaMain.RemoveNonMeasureData(Data2, ref Data);
            return Data;
        }

        /// <summary>
        /// Sends four queries in this order: upper peak, lower peak, upper margin, lower margin.
        /// Each reply is fanned out to five level and five frequency results. Every reply must hold
        /// at least 11 values. A shorter one makes the list indexer throw
        /// ArgumentOutOfRangeException, which the catch rethrows unchanged; results already set
        /// before the failure keep their new values.
        /// </summary>
        public static void GetFDM_SEM(FundamentalResult PeakLower_F1,FundamentalResult PeakLower_F2,FundamentalResult PeakLower_F3,FundamentalResult PeakLower_F4,FundamentalResult PeakLower_F5,
            FundamentalResult PeakFreqLower_F1, FundamentalResult PeakFreqLower_F2, FundamentalResult PeakFreqLower_F3, FundamentalResult PeakFreqLower_F4, FundamentalResult PeakFreqLower_F5,
            FundamentalResult PeakUpper_F1, FundamentalResult PeakUpper_F2, FundamentalResult PeakUpper_F3, FundamentalResult PeakUpper_F4, FundamentalResult PeakUpper_F5,
            FundamentalResult PeakFreqUpper_F1, FundamentalResult PeakFreqUpper_F2, FundamentalResult PeakFreqUpper_F3, FundamentalResult PeakFreqUpper_F4, FundamentalResult PeakFreqUpper_F5,
            FundamentalResult MarginLower_F1, FundamentalResult MarginLower_F2, FundamentalResult MarginLower_F3, FundamentalResult MarginLower_F4, FundamentalResult MarginLower_F5,
            FundamentalResult MarginFreqLower_F1, FundamentalResult MarginFreqLower_F2, FundamentalResult MarginFreqLower_F3, FundamentalResult MarginFreqLower_F4, FundamentalResult MarginFreqLower_F5,
            FundamentalResult MarginUpper_F1, FundamentalResult MarginUpper_F2, FundamentalResult MarginUpper_F3, FundamentalResult MarginUpper_F4, FundamentalResult MarginUpper_F5,
            FundamentalResult MarginFreqUpper_F1, FundamentalResult MarginFreqUpper_F2, FundamentalResult MarginFreqUpper_F3, FundamentalResult MarginFreqUpper_F4, FundamentalResult MarginFreqUpper_F5)
        {
            try
            {
                List<double> Res = new List<double>();
                Res = VisaMain.QueryDoubleArray("SEMLVL_UPPER?");
                // Layout of each reply: F1..F5 use the pair (2k-1, 2k). The odd index is the
                // frequency and the even index the level or margin, so F3 takes Res[6] as level
                // and Res[5] as frequency; index 0 is never read.
                PeakUpper_F1.SetResults(Res[2]);
                PeakUpper_F2.SetResults(Res[4]);
                PeakUpper_F3.SetResults(Res[6]);
                PeakUpper_F4.SetResults(Res[8]);
                PeakUpper_F5.SetResults(Res[10]);
                PeakFreqUpper_F1.SetResults(Res[1]);
                PeakFreqUpper_F2.SetResults(Res[3]);
                PeakFreqUpper_F3.SetResults(Res[5]);
                PeakFreqUpper_F4.SetResults(Res[7]);
                PeakFreqUpper_F5.SetResults(Res[9]);

                Res = new List<double>();
                Res = VisaMain.QueryDoubleArray("SEMLVL_LOWER?");
                PeakLower_F1.SetResults(Res[2]);
                PeakLower_F2.SetResults(Res[4]);
                PeakLower_F3.SetResults(Res[6]);
                PeakLower_F4.SetResults(Res[8]);
                PeakLower_F5.SetResults(Res[10]);
                PeakFreqLower_F1.SetResults(Res[1]);
                PeakFreqLower_F2.SetResults(Res[3]);
                PeakFreqLower_F3.SetResults(Res[5]);
                PeakFreqLower_F4.SetResults(Res[7]);
                PeakFreqLower_F5.SetResults(Res[9]);

                Res = new List<double>();
                Res = VisaMain.QueryDoubleArray("SEMMARGIN_UPPER?");
                MarginUpper_F1.SetResults(Res[2]);
                MarginUpper_F2.SetResults(Res[4]);
                MarginUpper_F3.SetResults(Res[6]);
                MarginUpper_F4.SetResults(Res[8]);
                MarginUpper_F5.SetResults(Res[10]);
                MarginFreqUpper_F1.SetResults(Res[1]);
                MarginFreqUpper_F2.SetResults(Res[3]);
                MarginFreqUpper_F3.SetResults(Res[5]);
                MarginFreqUpper_F4.SetResults(Res[7]);
                MarginFreqUpper_F5.SetResults(Res[9]);

                Res = new List<double>();
                Res = VisaMain.QueryDoubleArray("SEMMARGIN_LOWER?");
                MarginLower_F1.SetResults(Res[2]);
                MarginLower_F2.SetResults(Res[4]);
                MarginLower_F3.SetResults(Res[6]);
                MarginLower_F4.SetResults(Res[8]);
                MarginLower_F5.SetResults(Res[10]);
                MarginFreqLower_F1.SetResults(Res[1]);
                MarginFreqLower_F2.SetResults(Res[3]);
                MarginFreqLower_F3.SetResults(Res[5]);
                MarginFreqLower_F4.SetResults(Res[7]);
                MarginFreqLower_F5.SetResults(Res[9]);
            }
            catch (Exception)
            { throw; }
        }

        /// <summary>
        /// int.Parse throws on a non-numeric strwl. The parsed count is used as the point count, as
        /// the fourth command argument and for the buffer size. For isTypeI with "64" the command
        /// is "WAVEFMEAS? 5, 0, 64, 64"; otherwise trace type 6 is used.
        /// </summary>
        public static List<Point> GetDataOfCdpGraph(bool isTypeI, string strwl)
        {
            int wl = int.Parse(strwl);
            string moninfo = "";
            if (isTypeI)
            {
                moninfo = "WAVEFMEAS? 5, 0, " + wl + ", " + wl;
            }
            else
            {
                moninfo = "WAVEFMEAS? 6, 0, " + wl + ", " + wl;
            }
            List<double> Data2 = VisaMain.QueryDoubleArray(moninfo, wl * VisaMain.ONE_DATA_SIZEMAX);
            List<Point> Data = new List<Point>();
            VisaMain.RemoveNonMeasureData(Data2, ref Data);
            return Data;
        }
        /// <summary>
        /// Trace type 1 with a fixed 621 points, buffer sized the same way as the other traces.
        /// </summary>
        public static List<Point> GetDataOfGraphObw()
        {
            List<Point> Data = new List<Point>();
            List<double> Data2 = new List<double>();
            Data2 = VisaMain.QueryDoubleArray("WAVEFMEAS? 1, 0, 621", 621 * VisaMain.ONE_DATA_SIZEMAX);
            VisaMain.RemoveNonMeasureData(Data2, ref Data);
            return Data;
        }
        
        
        /// <summary>
        /// Port routing depends on MODEL_NUMBER. MU887000A and MU887001A use SegPort00 with four
        /// ports, and MU887002A uses SegPort with twelve ports plus Off. Any other model skips port
        /// routing and starts with BANDCLASS. Returns false as soon as a write fails.
        /// </summary>
        public static bool ApplySettings(PanelEvdo p)
        {
            var bRet = true;
            var InSt = "";
            var OutSt = "";
            if (p.MODEL_NUMBER == "MU887000A" || p.MODEL_NUMBER == "MU887001A")
            {
                // Unrecognized selections fall back to PORT1 for input and, in the next switch, to
                // PORT2 for output.
                switch (p.SegPort00.InputPort.SelectedName())
                {
                    case "Port 1":
                        InSt = "PORT1";
                        break;
                    case "Port 2":
                        InSt = "PORT2";
                        break;
                    case "Port 3":
                        InSt = "PORT3";
                        break;
                    case "Port 4":
                        InSt = "PORT4";
                        break;
                    default:
                        InSt = "PORT1";
                        break;
                }

                switch (p.SegPort00.OutputPort.SelectedName())
                {
                    case "Port 1":
                        OutSt = "PORT1";
                        break;
                    case "Port 2":
                        OutSt = "PORT2";
                        break;
                    case "Port 3":
                        OutSt = "PORT3";
                        break;
                    case "Port 4":
                        OutSt = "PORT4";
                        break;
                    default:
                        OutSt = "PORT2";
                        break;
                }

                // One "PORT in,out" command sets both directions, so its single result goes to
                // both state flags.
                bRet = VisaMain.Write("PORT " + InSt + "," + OutSt);
                p.SegPort00.InputPortState = bRet;
                p.SegPort00.OutputPortState = bRet;
                if (!bRet) return bRet;
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                // Input accepts Port 1 to Port 12 or Off; any other name falls back to PORT1.
                switch (p.SegPort.InputPort.SelectedName())
                {
                    case "Port 1":
                        InSt = "PORT1";
                        break;
                    case "Port 2":
                        InSt = "PORT2";
                        break;
                    case "Port 3":
                        InSt = "PORT3";
                        break;
                    case "Port 4":
                        InSt = "PORT4";
                        break;
                    case "Port 5":
                        InSt = "PORT5";
                        break;
                    case "Port 6":
                        InSt = "PORT6";
                        break;
                    case "Port 7":
                        InSt = "PORT7";
                        break;
                    case "Port 8":
                        InSt = "PORT8";
                        break;
                    case "Port 9":
                        InSt = "PORT9";
                        break;
                    case "Port 10":
                        InSt = "PORT10";
                        break;
                    case "Port 11":
                        InSt = "PORT11";
                        break;
                    case "Port 12":
                        InSt = "PORT12";
                        break;
                    case "Off":
                        InSt = "OFF";
                        break;
                    default:
                        InSt = "PORT1";
                        break;
                }

                // Picks the output list in one of three ways. A pending load builds it from the
                // twelve port flags. With no load yet (updateCounter 0), it reuses what the
                // instrument reports now. Otherwise it takes the string the output form stored
                // during an earlier load.
                if (p.SegPort.IsLoadClicked_apply)
                {
                    // Clearing the flag and bumping the counter makes later calls take the
                    // stored-string branch rather than the GetPort branch.
                    p.SegPort.IsLoadClicked_apply = false;
                    p.SegPort.updateCounter = p.SegPort.updateCounter +1;

                    // Builds a comma-prefixed list in port order. With port2 and port5 set, st is
                    // ",PORT2,PORT5", and the command becomes "PORT <in>,PORT2,PORT5".
                    var st = "";
                    if (p.SegPort.port1) st = st + ",PORT1";
                    if (p.SegPort.port2) st = st + ",PORT2";
                    if (p.SegPort.port3) st = st + ",PORT3";
                    if (p.SegPort.port4) st = st + ",PORT4";
                    if (p.SegPort.port5) st = st + ",PORT5";
                    if (p.SegPort.port6) st = st + ",PORT6";
                    if (p.SegPort.port7) st = st + ",PORT7";
                    if (p.SegPort.port8) st = st + ",PORT8";
                    if (p.SegPort.port9) st = st + ",PORT9";
                    if (p.SegPort.port10) st = st + ",PORT10";
                    if (p.SegPort.port11) st = st + ",PORT11";
                    if (p.SegPort.port12) st = st + ",PORT12";

                    // With no port flagged, the form stores an empty string, and the last branch
                    // later turns that into OFF.
                    if (st == "")
                    {
                        p.SegPort.OutputPortForm.Set_OutputPort(ref st);
                        bRet = VisaMain.Write("PORT " + InSt + "," + "OFF");
                    }
                    else
                    {
                        // The form keeps the string with its leading comma; the comma is removed
                        // only for the command sent now.
                        p.SegPort.OutputPortForm.Set_OutputPort(ref st);
                        st = st.Substring(1);
                        bRet = VisaMain.Write("PORT " + InSt + "," + st);
                    }
                }
                else if (p.SegPort.updateCounter == 0)
                {
                    int port;
                    int port2;
                    string port_str;
                    // The bool from GetPort is not checked. A non-empty port_str is sent verbatim;
                    // otherwise port2 is a single port number, so port2 = 4 sends ",PORT4".
                    VisaMain.GetPort(out port, out port2 ,out port_str);
                    if (port_str == "")
                    {
                        if (port2 == 13) //Port OFF
                            bRet = VisaMain.Write("PORT " + InSt + "," + "OFF");
                        else
                            bRet = VisaMain.Write("PORT " + InSt + ",PORT" + port2);
                    }
                    else
                    {
                        bRet = VisaMain.Write("PORT " + InSt + "," + port_str);
                    }
                }
                else
                {
                    // Reads back the string saved by the load branch. Null or empty becomes OFF;
                    // otherwise the leading comma is stripped.
                    var st = "";
                    p.SegPort.OutputPortForm.Get_OutputPort(out st);
                    st = string.IsNullOrEmpty(st) ? "OFF" : st.Substring(1);
                    bRet = VisaMain.Write("PORT " + InSt + "," + st);
                }


                p.SegPort.InputPortState = bRet;
                p.SegPort.OutputPortState = bRet;
                if (!bRet) return bRet;
            }

            // Each remaining write sets its own State flag. The first failure returns at once, so
            // later settings are neither written nor have their flags updated.
            bRet = VisaMain.Write("BANDCLASS " + p.BandClass.SelectedName());
            p.BandClassState = bRet;
            if (!bRet) return bRet;

            bRet = VisaMain.Write("CHAN " + p.Channel.ToString());
            p.ChannelState = bRet;
            if (!bRet) return bRet;

            // Appends the MHZ unit suffix to the frequency value.
            bRet = VisaMain.Write("TXFREQ " + p.InputFrequencyRev.ToString() + "MHZ");
            p.InputFrequencyRevState = bRet;
            if (!bRet) return bRet;

            bRet = VisaMain.Write("ILVL " + p.InputLevel.ToString());
            p.InputLevelState = bRet;
            if (!bRet) return bRet;

            bRet = VisaMain.Write("LSCODESEARCH " + p.LongSpanCodeSearch.SelectedName());
            p.LongSpanCodeSearchState = bRet;
            if (!bRet) return bRet;

            bRet = VisaMain.Write("PSIZE " + p.DataChannelPayloadSize.SelectedName());
            p.DataChannelPayloadSizeState = bRet;
            if (!bRet) return bRet;

            bRet = VisaMain.Write("PREV " + p.Protocolrevision.SelectedName());
            p.ProtocolrevisionState = bRet;
            if (!bRet) return bRet;

            bRet = VisaMain.Write("FMEAS_TRGSRC " + p.TrgSource.SelectedName());
            p.TrgSourceState = bRet;
            if (!bRet) return bRet;

            // Level, delay and timeout are written only for the PWR trigger source; with any other
            // source their State flags are left untouched.
            if (p.TrgSource.SelectedName() == "PWR")
            {
                bRet = VisaMain.Write("FMEAS_TRGLVL " + p.TrgLevel.ToString());
                p.TrgLevelState = bRet;
                if (!bRet) return bRet;

                bRet = VisaMain.Write("FMEAS_TRGDLY " + p.TrgDelay.ToString());
                p.TrgDelayState = bRet;
                if (!bRet) return bRet;

                bRet = VisaMain.Write("FMEAS_TRGTOUT " + p.TrgTimeout.ToString());
                p.TrgTimeoutState = bRet;
                if (!bRet) return bRet;
            }

            // BAND is written last, and its result becomes the method's return value.
            bRet = VisaMain.Write("BAND " + p.Band.SelectedName());
            p.BandState = bRet;

            return bRet;
        }
        public static string GetLongSpanCodeSearch()
        {
            string str = "";
            VisaMain.Query("LSCODESEARCH?", out str);
            return str;
        }
        public static string GetProtocolRevision()
        {
            string str = "";
            VisaMain.Query("PREV?", out str);
            return str;
        }        
        /// <summary>
        /// The integer getters return VisaMain's parsed reply directly.
        /// </summary>
        public static int GetDataChannelPayloadSize()
        {
            return VisaMain.QueryInt("PSIZE?");
        }

        public static int GetBandClass()
        {
            return VisaMain.QueryInt("BANDCLASS?");
        }
        public static int GetChannel()
        {
            return VisaMain.QueryInt("CHAN?");
        }
        /// <summary>
        /// Returns -1 when the query fails. The reply is parsed with the invariant culture, so '.'
        /// is the decimal separator whatever the locale. A non-numeric reply makes Double.Parse
        /// throw.
        /// </summary>
        public static double GetInputLevel()
        {
            bool bRet = true;
            string str = "";
            bRet = VisaMain.Query("ILVL?", out str);

            if (!bRet)
            {
                return -1;
            }
            else
            {
                return Double.Parse(str, CultureInfo.InvariantCulture);
            }
        }
        /// <summary>
        /// Same pattern as GetInputLevel for the TXFREQ reply: -1 on query failure,
        /// invariant-culture parse otherwise.
        /// </summary>
        public static double GetInputFrequency()
        {
            bool bRet = true;
            string str = "";
            bRet = VisaMain.Query("TXFREQ?", out str);
            if (!bRet)
            {
                return -1;
            }
            else
            {
                return Double.Parse(str, CultureInfo.InvariantCulture);
            }
        }

        public static int GetBand()
        {
            return VisaMain.QueryInt("BAND?");
        }
        public static string GetModelNumber()
        {
            return VisaMain.GetModelNumber();
        }

        
        
    }
}
