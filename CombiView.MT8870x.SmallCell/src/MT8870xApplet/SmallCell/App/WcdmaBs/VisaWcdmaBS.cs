/*
 * Static helpers that drive a WCDMA base-station measurement application on an instrument through
 * VisaMain, using text commands and queries. InitialApplication connects and starts the
 * application. ApplySettings pushes the panel's settings in a fixed order, stores each write's
 * success in the matching *State property on the panel, and stops at the first failed write. Most
 * Get* readers send one query and map the reply back to panel values, returning a fixed fallback
 * when the query fails. When VisaMain.IsDebugConnect is set, some readers replace the reply with
 * random text shaped like a real reply, so the parsing code still runs.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.Common;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SmallCell.App.WcdmaBs
{
    /// <summary>
    /// VISAアクセスクラス
    /// </summary>
    partial class VisaWcdmaBs
    {
        /// <summary>
        /// アプリケーション起動
        /// （※ muxrekと同じ、アプリによっては必要、ただしフォルダ名は下位層で管理）
        /// </summary>
        /// <param name="rsname">
        /// VISA_ID
        /// </param>
        /// <param name="app">
        /// VISA under layer application name
        /// </param>
        /// <param name="std">
        /// VISA under layer standard name
        /// </param>
        /// <returns>
        /// bool
        /// </returns>
        public static bool InitialApplication(string rsname, string app, string std)
        {
            // The initial true is always overwritten by the Connect result.
            bool ret = true;

            // The application is initialised only after a successful connect, so false means
            // either step failed.
            ret = VisaMain.Connect(rsname);
            if(ret)
            {
                // ApplicationInitialize
                ret = VisaMain.InitApplication_SmallCell(app, std);
            }

            return ret;
        }

        public static bool VisaAppleteWrite(string cmd)
        {
            bool ret = true;
            
            // Passes the command through unchanged and reports VisaMain.Write's success flag.
            ret = VisaMain.Write(cmd);

            return ret;
        }

        /// <summary>
        /// Get semgraph data
        /// </summary>
        /// <returns></returns>
        public static List<Point> GetDataOfSemGraph()
        {
            List<Point> semValues = new List<Point>();
            // The buffer size passed is ONE_DATA_SIZEMAX per value times 2561 values, matching the
            // count requested in the query.
            List<double> yList = VisaMain.QueryDoubleArray("XMFN? 0,2561", VisaMain.ONE_DATA_SIZEMAX * 2561);
            // RemoveNonMeasureData fills semValues from yList through the ref parameter, and the
            // filled list is what the caller receives.
            VisaMain.RemoveNonMeasureData(yList, ref semValues);

            return semValues;
        }

        /// <summary>
        /// Get input-output port
        /// </summary>
        /// <param name="input"></param>
        /// <param name="output"></param>
        /// <returns></returns>
        public static bool GetPort(out int input, out int output, out string output_str)
        {
            // Delegates directly, so the out values are whatever VisaMain.GetPort produces.
            return VisaMain.GetPort(out input, out output, out output_str);
        }

        /// <summary>
        /// データ(型double)の配列を取得
        /// List<double>
        /// ViewModel向けのPoint型リストに変換
        /// </summary>
        /// <param name="yList"></param>
        /// <returns></returns>
        private static List<Point> _CreatePointList(List<double> yList)
        {
            // The X coordinate is the index from 0 and Y is the value, e.g. [-10.5, -12] gives
            // (0,-10.5),(1,-12); an empty list gives an empty result.
            List<Point> semValues = new List<Point>();
            int i = 0;
            foreach (var y in yList)
            {
                double y2 = (double)y;
                semValues.Add(new Point(i++, y2));
            }

            return semValues;
        }
        /// <summary>
        /// Unify The Device Configuration Screen Setting 
        /// </summary>
        /// <param name="p">Device Configuration Screen</param>
        /// <returns></returns>
        public static bool ApplySettings(PanelWcdmaBs p)
        {
            bool result = true;
            string inPort = "";
            string outPort = "";

            // MU887000A and MU887001A use the four-port SegPort00 control, and MU887002A uses the
            // twelve-port SegPort control with several outputs; any other model skips port setup
            // and starts at the frequency write.
            if (p.MODEL_NUMBER == "MU887000A" ||
                p.MODEL_NUMBER == "MU887001A")
            {
                // An unrecognised input selection falls back to PORT1, while an unrecognised
                // output falls back to PORT2 below.
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort00.InputPort))
                {
                    case "Port 1": inPort = "PORT1"; break;
                    case "Port 2": inPort = "PORT2"; break;
                    case "Port 3": inPort = "PORT3"; break;
                    case "Port 4": inPort = "PORT4"; break;
                    default: inPort = "PORT1"; break;
                }
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort00.OutputPort))
                {
                    case "Port 1": outPort = "PORT1"; break;
                    case "Port 2": outPort = "PORT2"; break;
                    case "Port 3": outPort = "PORT3"; break;
                    case "Port 4": outPort = "PORT4"; break;
                    default: outPort = "PORT2"; break;
                }
                //設定変更をする
                result = VisaMain.Write("PORT " + inPort + "," + outPort);
                p.SegPort00.InputPortState = result;
                p.SegPort00.OutputPortState = result;
                if (result == false)
                {
                    return result;
                }
            }
            else if (p.MODEL_NUMBER == "MU887002A")
            {
                //入出力ポートの更新
                //──入力ポート
                switch (ExSpecificAnalysisControl.SelectedName(p.SegPort.InputPort))
                {
                    case "Port 1": inPort = "PORT1"; break;
                    case "Port 2": inPort = "PORT2"; break;
                    case "Port 3": inPort = "PORT3"; break;
                    case "Port 4": inPort = "PORT4"; break;
                    case "Port 5": inPort = "PORT5"; break;
                    case "Port 6": inPort = "PORT6"; break;
                    case "Port 7": inPort = "PORT7"; break;
                    case "Port 8": inPort = "PORT8"; break;
                    case "Port 9": inPort = "PORT9"; break;
                    case "Port 10": inPort = "PORT10"; break;
                    case "Port 11": inPort = "PORT11"; break;
                    case "Port 12": inPort = "PORT12"; break;
                    case "Off": inPort = "OFF"; break;
                    default: inPort = "PORT1"; break;
                }

                //──出力ポート
                //ApplyClicked
                if (p.SegPort.IsLoadClicked_apply)
                {
                    p.SegPort.IsLoadClicked_apply = false;
                    p.SegPort.updateCounter++;
                    // Each checked port is appended with a leading comma, e.g. ports 2 and 5 give
                    // ",PORT2,PORT5".
                    outPort = "";
                    if (p.SegPort.port1) outPort = outPort + ",PORT1";
                    if (p.SegPort.port2) outPort = outPort + ",PORT2";
                    if (p.SegPort.port3) outPort = outPort + ",PORT3";
                    if (p.SegPort.port4) outPort = outPort + ",PORT4";
                    if (p.SegPort.port5) outPort = outPort + ",PORT5";
                    if (p.SegPort.port6) outPort = outPort + ",PORT6";
                    if (p.SegPort.port7) outPort = outPort + ",PORT7";
                    if (p.SegPort.port8) outPort = outPort + ",PORT8";
                    if (p.SegPort.port9) outPort = outPort + ",PORT9";
                    if (p.SegPort.port10) outPort = outPort + ",PORT10";
                    if (p.SegPort.port11) outPort = outPort + ",PORT11";
                    if (p.SegPort.port12) outPort = outPort + ",PORT12";
                    //ポートが選択されていない場合、出力をOFFにする
                    if (outPort == "")
                    {
                        outPort = ",OFF";
                        p.SegPort.OutputPortForm.Set_OutputPort(ref outPort);
                        result = VisaMain.Write("PORT " + inPort + ",OFF");
                    }
                    else
                    {
                        // The form keeps the comma-prefixed list; dropping the first character
                        // then gives e.g. "PORT PORT1,PORT2,PORT5".
                        p.SegPort.OutputPortForm.Set_OutputPort(ref outPort);
                        outPort = outPort.Substring(1);
                        result = VisaMain.Write("PORT " + inPort + "," + outPort);
                    }
                }
                else
                {
                    //Load出力ポートの状態の初期化
                    if (p.SegPort.updateCounter == 0)
                    {
                        int input;
                        int output;
                        string output_str;
                        //機器から出力ポートの状態を取得
                        VisaMain.GetPort(out input, out output, out output_str);
                        // An empty output_str means a single numeric output: 13 is sent as OFF,
                        // otherwise the number is prefixed, e.g. 3 gives "PORT PORT1,PORT3".
                        if (output_str == "")
                        {
                            if (output == 13)
                            {
                                result = VisaMain.Write("PORT " + inPort + ",OFF");
                            }
                            else
                            {
                                result = VisaMain.Write("PORT " + inPort + ",PORT" + output);
                            }
                        }
                        else
                        {
                            // A non-empty output_str is sent as returned, after the input port.
                            result = VisaMain.Write("PORT " + inPort + "," + output_str);
                        }
                    }
                    else
                    {
                        // After at least one Apply click, the list stored by Set_OutputPort is
                        // reused; it must be non-empty here, since Substring(1) on an empty or
                        // null string throws.
                        string port = null;
                        p.SegPort.OutputPortForm.Get_OutputPort(out port);
                        port = port.Substring(1);
                        result = VisaMain.Write("PORT " + inPort + "," + port);
                    }
                }
                // As in the four-port branch, one command sets both, so both flags share the
                // result.
                p.SegPort.InputPortState = result;
                p.SegPort.OutputPortState = result;

                if (result == false)
                {
                    return result;
                }
            }

            //周波数設定を送る
            result = VisaMain.Write("FREQ " + p.Frequency.ToString() + "MHZ");
            p.FrequencyState = result;
            if (result == false)
            {
                return result;
            }

            //トリガー設定
            result = VisaMain.Write(VisaWcdmaBs.CmdTrigger(ExSpecificAnalysisControl.SelectedValue2Text(p.Trigger)));
            p.TriggerState = result;
            if (result == false)
            {
                return result;
            }

            //トリガーEdge設定
            result = VisaMain.Write(VisaWcdmaBs.CmdTriggerEdge(ExSpecificAnalysisControl.SelectedValue2Text(p.TriggerEdge)));
            p.TriggerEdgeState = result;
            if (result == false)
            {
                return result;
            }

            //トリガ遅延設定
            result = VisaMain.Write("TRGDLY " + p.TriggerDelay.ToString());
            p.TriggerDelayState = result;
            if (result == false)
            {
                return result;
            }

            //入力レベル設定
            result = VisaMain.Write("INPUTLVL " + p.InputLevel.ToString());
            p.InputLevelState = result;
            if (result == false)
            {
                return result;
            }

            //CH Detection
            result = VisaMain.Write("CHDET " + StringResources.CHDetectionDict[ExSpecificAnalysisControl.SelectedValue2Text(p.CHDetection)]);
            p.CHDetectionState = result;
            if (result == false)
            {
                return result;
            }

            //DTX Setup
            result = VisaMain.Write("DTXSETUP_MOD " + p.DTXSetup.ToString().ToUpper());
            p.DTXSetupState = result;
            if (result == false)
            {
                return result;
            }

            //PICH Channelization Code
            result = VisaMain.Write("PICHNO_MOD " + p.PICHChannelizationCode.ToString());
            p.PICHChannelizationCodeState = result;
            if (result == false)
            {
                return result;
            }

            //PICH Timing Offset
            result = VisaMain.Write("PICHTIMINGOFS_MOD " + p.PICHTimingOffset.ToString());
            p.PICHTimingOffsetState = result;
            if (result == false)
            {
                return result;
            }

            //Scrambling Code Sync
            result = VisaMain.Write(VisaWcdmaBs.CmdScramblingCodeSync(ExSpecificAnalysisControl.SelectedValue2Text(p.ScramblingCodeSync)));
            p.ScramblingCodeSyncState = result;
            if (result == false)
            {
                return result;
            }

            //User Defined Scrambling Code
            //（USERを指定した場合のみ、Scrambling Codeの項目が際と設定されます）
            result = VisaMain.Write("SCRCODE #H" + ((Ar2TextBox)p.ScramblingCode).Text);
            p.ScramblingCodeState = result;

            return result;
        }

        /// <summary>
        /// トリガーコマンド文字列の戻り値を取得
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private static string CmdTrigger(string s)
        {
            // Only the exact text "Free Run" gives FREE; any other text gives EXT.
            string prefix = "TRG ";

            if (s.Equals("Free Run"))
            {
                return prefix + "FREE";
            }
            else
            {
                return prefix + "EXT";
            }
        }

        /// <summary>
        /// トリガーEdgeコマンド文字列の戻り値を取得
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private static string CmdTriggerEdge(string s)
        {
            // Only the exact text "Rise" gives RISE; any other text, including "FALL" from
            // GetTriggerEdge, gives FALL.
            string prefix = "TRGEDGE ";

            if (s.Equals("Rise"))
            {
                return prefix + "RISE";
            }
            else
            {
                return prefix + "FALL";
            }
        }

        /// <summary>
        /// Scrambling Code Syncコマンド文字列の戻り値を取得
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private static string CmdScramblingCodeSync(string s)
        {
            // Only "Auto" gives AUTO; "User Define" and any other text give USER.
            string prefix = "SCRSYNC ";

            if (s.Equals("Auto"))
            {
                return prefix + "AUTO";
            }
            else
            {
                return prefix + "USER";
            }
        }

        /// <summary>
        /// 機器に現在設定されている値を取得
        /// </summary>
        /// <returns></returns>
        public static string GetModelNumber()
        {
            return VisaMain.GetModelNumber();
        }

        /// <summary>
        /// A failed query gives 0; the reply is parsed with the invariant culture so a '.' decimal
        /// point reads correctly in any locale, and a non-numeric reply makes Parse throw.
        /// </summary>
        public static double GetFrequency()
        {
            bool result = true;
            string Query_Result = "";

            result = VisaMain.Query("FREQ?", out Query_Result);

            if (result == false)
            {
                return 0;
            }

            return Double.Parse(Query_Result, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns the same display texts that CmdTrigger accepts, with "Free Run" when the query
        /// fails and "External" for any reply other than FREE.
        /// </summary>
        public static string GetTrigger()
        {
            bool result = true;
            string Query_Result = "";

            result = VisaMain.Query("TRG?", out Query_Result);

            if (result == false)
            {
                return "Free Run";
            }

            if (Query_Result == "FREE")
            {
                return "Free Run";
            }
            else
            {
                return "External";
            }
        }

        /// <summary>
        /// Returns "Rise" on a failed query or a RISE reply, otherwise "FALL"; CmdTriggerEdge maps
        /// that back to FALL, so the value round-trips.
        /// </summary>
        public static string GetTriggerEdge()
        {
            bool result = true;
            string Query_Result = "";

            result = VisaMain.Query("TRGEDGE?", out Query_Result);

            if (result == false)
            {
                return "Rise";
            }

            if (Query_Result == "RISE")
            {
                return "Rise";
            }
            else
            {
                return "FALL";
            }
        }

        /// <summary>
        /// A failed query gives 0; int.Parse uses the current culture and throws on a non-integer
        /// reply.
        /// </summary>
        public static int GetTriggerDelay()
        {
            bool result = true;
            string Query_Result = "";

            result = VisaMain.Query("TRGDLY?", out Query_Result);

            if (result == false)
            {
                return 0;
            }

            return int.Parse(Query_Result);
        }

        public static double GetInputLevel()
        {
            bool result = true;
            string Query_Result = "";

            result = VisaMain.Query("INPUTLVL?", out Query_Result);

            if (result == false)
            {
                return 0;
            }

            return Double.Parse(Query_Result, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A reverse lookup that returns the first key whose value equals the reply; a failed query
        /// or a reply matching no value gives "Auto".
        /// </summary>
        public static string GetCHDetection()
        {
            bool result = true;
            string Query_Result = "";

            result = VisaMain.Query("CHDET?", out Query_Result);

            if (result == false)
            {
                return "Auto";
            }

            // Values are compared case-sensitively with Equals, so the reply must match the
            // dictionary token exactly.
            foreach (KeyValuePair<string, string> keyvalue in StringResources.CHDetectionDict)
            {
                if (Query_Result.Equals(keyvalue.Value))
                {
                    return keyvalue.Key;
                }
            }

            return "Auto";
        }

        /// <summary>
        /// A failed query gives On; any reply other than exactly "ON" gives Off.
        /// </summary>
        public static OnOffSelector GetDTXSetup()
        {
            bool result = true;
            string Query_Result = "";

            result = VisaMain.Query("DTXSETUP_MOD?", out Query_Result);

            if (result == false)
            {
                return OnOffSelector.On;
            }

            if (Query_Result == "ON")
            {
                return OnOffSelector.On;
            }
            else
            {
                return OnOffSelector.Off;
            }
        }

        /// <summary>
        /// A failed query gives 16; otherwise the reply must be an integer or Int32.Parse throws.
        /// </summary>
        public static int GetPICHChannelizationCode()
        {
            bool result = true;
            string Query_Result = "";

            result = VisaMain.Query("PICHNO_MOD?", out Query_Result);

            if (result == false)
            {
                return 16;
            }

            return Int32.Parse(Query_Result);
        }

        /// <summary>
        /// A failed query gives 120; otherwise the reply is parsed as an integer as above.
        /// </summary>
        public static int GetPICHTimingOffset()
        {
            bool result = true;
            string Query_Result = "";

            result = VisaMain.Query("PICHTIMINGOFS_MOD?", out Query_Result);

            if (result == false)
            {
                return 120;
            }

            return Int32.Parse(Query_Result);
        }

        /// <summary>
        /// Any reply other than AUTO becomes "User Define", which CmdScramblingCodeSync turns back
        /// into USER.
        /// </summary>
        public static string GetScramblingCodeSync()
        {
            bool result = true;
            string Query_Result = "";

            result = VisaMain.Query("SCRSYNC?", out Query_Result);

            if (result == false)
            {
                return "Auto";
            }

            if (Query_Result == "AUTO")
            {
                return "Auto";
            }
            else
            {
                return "User Define";
            }
        }

        /// <summary>
        /// A failed query gives an empty string rather than a number.
        /// </summary>
        public static string GetScramblingCode()
        {
            bool result = true;
            string Query_Result = "";

            result = VisaMain.Query("SCRCODE?", out Query_Result);

            if (result == false)
            {
                return "";
            }

            if (VisaMain.IsDebugConnect)
            {
                // debug
                Random r = new Random();
                // The debug reply is a random decimal from 0 to 0x1FFE, matching the decimal form
                // the parse below expects.
                Query_Result = string.Format("{0}", r.Next(0x1fff));
            }

            // The decimal reply is shown as upper-case hex, e.g. "419" gives "1A3", which
            // ApplySettings sends back with "#H".
            return string.Format("{0:X}", Int32.Parse(Query_Result));
        }

        /// <summary>
        /// Copies the display keys in the dictionary's enumeration order, so the list order follows
        /// CHDetectionDict.
        /// </summary>
        public static string[] GetCHDetectionKeys()
        {
            List<string> ret = new List<string>(StringResources.CHDetectionDict.Keys.Count);
            foreach (var s in StringResources.CHDetectionDict.Keys)
            {
                ret.Add(s);
            }

            return ret.ToArray();
        }

        /// <summary>
        /// Each flag is upper-cased and paired with its number, e.g. s1 "On" and n1 5 give
        /// "ALLMEASITEMS ON,5,..."; a null flag string throws on ToUpper.
        /// </summary>
        public static bool SetAllMeasItems(
            string s1,
            int n1,
            string s2,
            int n2,
            string s3,
            int n3,
            string s4,
            int n4
            )
        {
            bool result = true;
            string cmdAllMeasItems = "ALLMEASITEMS {0},{1},{2},{3},{4},{5},{6},{7}";
            string query = string.Format(cmdAllMeasItems,
                s1.ToUpper(),
                n1,
                s2.ToUpper(),
                n2,
                s3.ToUpper(),
                n3,
                s4.ToUpper(),
                n4);

            result = VisaMain.Write(query);

            return result;
        }

        /// <summary>
        /// The reply must hold eight comma-separated fields, alternating flag and integer; fewer
        /// fields throw IndexOutOfRangeException, and on a failed query the ref values are left
        /// unchanged.
        /// </summary>
        public static bool GetAllMeasItems(
            ref OnOffSelector s1,
            ref int n1,
            ref OnOffSelector s2,
            ref int n2,
            ref OnOffSelector s3,
            ref int n3,
            ref OnOffSelector s4,
            ref int n4
            )
        {
            bool result = true;
            string query_result;
            
            result = VisaMain.Query("ALLMEASITEMS?", out query_result);

            if (result == false)
            {
                return result;
            }

            if (VisaMain.IsDebugConnect)
            {
                string[] onOffDebug = new string[] { "ON", "OFF" };
                Random r = new Random();
                string d = "";
                // Debug data has four flag/number pairs, with m from 0 to 254 and the flag taken
                // from m's parity, e.g. m 7 gives "OFF,7,".
                for (int i = 0; i < 4; i++)
                {
                    int m = r.Next(0xff);

                    d += onOffDebug[m%2] + "," + m + ",";
                }
                // Drops the trailing comma so Split yields exactly eight fields.
                d = d.Remove(d.Length - 1, 1);
                query_result = d;
            }

            string[] ss = query_result.Split(',');
            // Flags are trimmed before comparison; int.Parse already accepts surrounding spaces,
            // so the number fields need no trim.
            s1 = ss[0].Trim() == "ON" ? OnOffSelector.On : OnOffSelector.Off;
            n1 = int.Parse(ss[1]);
            s2 = ss[2].Trim() == "ON" ? OnOffSelector.On : OnOffSelector.Off;
            n2 = int.Parse(ss[3]);
            s3 = ss[4].Trim() == "ON" ? OnOffSelector.On : OnOffSelector.Off;
            n3 = int.Parse(ss[5]);
            s4 = ss[6].Trim() == "ON" ? OnOffSelector.On : OnOffSelector.Off;
            n4 = int.Parse(ss[7]);

            return result;
        }

        /// <summary>
        /// A failed query gives a MeasurementResult built with its parameterless constructor;
        /// otherwise the raw reply is handed to the string constructor to parse.
        /// </summary>
        public static MeasurementResult GetAllMeasurementResult()
        {
            string query_result;
            bool result = VisaMain.Query("ALLMEAS?", out query_result);

            if(result == false)
            {
                return new MeasurementResult();
            }

            if (VisaMain.IsDebugConnect)
            {
                string[] onOffDebug = new string[] { "ON", "OFF" };
                string[] passFailDebug = new string[] { "PASS", "FAIL" };
                string d = "";
                Random r = new Random();
                string data;
                string Measurement_Result = "";
                // The first group's flag is kept in data and reused for the fifth group, so groups
                // one and five are both on or both off.
                Measurement_Result = onOffDebug[r.Next(2)];
                data = Measurement_Result;
                d = d + Measurement_Result + ",";
                if (Measurement_Result == "ON")
                {
                    // Each group sends its flag and, only when ON, a fixed count of values: 27, 3,
                    // 20 plus a PASS/FAIL token, 12, and finally 14.
                    for (int i = 0; i < 27; ++i)
                    {
                        d = d + r.NextDouble() * 10 + ",";
                    }
                }
                Measurement_Result = onOffDebug[r.Next(2)];
                d = d + Measurement_Result + ",";
                if (Measurement_Result == "ON")
                {
                    for (int i = 0; i < 3; ++i)
                    {
                        d = d + r.NextDouble() * 10 + ",";
                    }
                }
                Measurement_Result = onOffDebug[r.Next(2)];
                d = d + Measurement_Result + ",";
                if (Measurement_Result == "ON")
                {
                    for (int i = 0; i < 20; ++i)
                    {
                        d = d + r.NextDouble() * 10 + ",";
                    }
                    d = d + passFailDebug[r.Next(2)] + ",";
                }
                Measurement_Result = onOffDebug[r.Next(2)];
                d = d + Measurement_Result + ",";
                if (Measurement_Result == "ON")
                {
                    for (int i = 0; i < 12; ++i)
                    {
                        d = d + r.NextDouble() * 10 + ",";
                    }
                }
                d = d + data + ",";
                if (data == "ON")
                {
                    for (int i = 0; i < 14; ++i)
                    {
                        d = d + r.NextDouble() * 10 + ",";
                    }
                }
                // Removes the comma left after the last field, so the text matches a reply with no
                // trailing separator.
                d = d.Remove(d.Length - 1, 1);

                query_result = d;
            }

            return new MeasurementResult(query_result);
        }
    }
}
