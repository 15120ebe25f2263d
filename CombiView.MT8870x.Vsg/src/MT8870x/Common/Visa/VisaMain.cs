/*
 * Wraps the shared NIVISA.Instatnce connection in static helpers that send instrument commands,
 * read text or binary replies and turn them into numbers, lists, points and port numbers. Every
 * checked Write and Query sends its failures through _ErrorCheck, which reads the instrument's
 * error list into shared static lists, and then _DispErrMsg, which logs and optionally shows the
 * last error and empties those lists. The stored SystemLanguage decides which error query is used,
 * so it must match the language actually set on the instrument. Connect sets it to NATIVE, and
 * ExecuteAdhocMode switches it for a while and then restores it. With IsDebugConnect on, commands
 * are only traced and queries return random data, so the class runs with no instrument attached.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa
{
    /// <summary>
    /// Has only static members, so the connection flag, language, error lists, error code and debug
    /// random source are shared across the whole process, and every caller sees and changes the
    /// same values.
    /// </summary>
    public class VisaMain
    {
        /// <summary>
        /// Language the instrument is switched to. SCPI and NATIVE lead to different SYST:LANG
        /// commands in SystemLanguage and to different error-query syntax in _ErrorCheck.
        /// </summary>
        public enum eLanguage
        {
            SCPI,
            NATIVE,
        }

        /// <summary>
        /// Composite format string used by SetMode; {0} receives the mode text, so mode X becomes
        /// ":SOUR:GPRF:GEN:MODE X".
        /// </summary>
        public static readonly string ModeCommand = ":SOUR:GPRF:GEN:MODE {0}";
        /// <summary>
        /// Used only by QueryBinary's debug path as the number of float values per requested item,
        /// so a command ending in ",50" asks for 50 * 24 = 1200 values before thinning.
        /// </summary>
        public static readonly int ONE_DATA_SIZEMAX = 24;
        public static readonly string ZeroWaveformPrefix = "ZERO";
        /// <summary>
        /// Backing field for IsDebugConnect. Many methods check it first and bypass
        /// NIVISA.Instatnce completely when it is set.
        /// </summary>
        private static bool _IsDebugConnect = false;
        /// <summary>
        /// Set by InitApplication_SmallCell before its SYS command is sent, so it holds the new
        /// standard even when that write fails.
        /// </summary>
        public static string SmallCellStd
        {
            get;
            set;
        }

        /// <summary>
        /// Only stores the flag on NIVISA.Instatnce; _DispErrMsg reads it to decide whether to pop
        /// up ErrMsgBox after logging.
        /// </summary>
        public static void SetSuppressMessageBox(bool suppress)
        {
            NIVISA.Instatnce.SuppressMessageBox = suppress;
        }

        /// <summary>
        /// In debug mode this returns a fixed 10 without touching NIVISA, so the value does not
        /// reflect any earlier SetTimeout.
        /// </summary>
        public static int GetTimeout()
        {
            if (_IsDebugConnect)
            {
                return 10;
            }
            return NIVISA.Instatnce.TimeOut;
        }
        /// <summary>
        /// Ignored in debug mode, so a debug session never changes NIVISA.Instatnce.TimeOut.
        /// </summary>
        public static void SetTimeout(int value)
        {
            if (_IsDebugConnect)
            {
                return;
            }
            NIVISA.Instatnce.TimeOut = value;
        }

        public static bool IsMeasuring { get; set; }

        /// <summary>
        /// Setting true shows the "Start offline." box every time. Connect copies this flag into
        /// NIVISA.Instatnce.SimulationFlg, so change it before connecting.
        /// </summary>
        public static bool IsDebugConnect
        {
            get
            {
                return _IsDebugConnect;
            }
            set
            {
                _IsDebugConnect = value;
                if (_IsDebugConnect)
                {
                    UI.ErrMsgBox.Show("Start offline.");
                }
            }
        }
        /// <summary>
        /// Method form of the IsDebugConnect setter, and it shows the same message box.
        /// </summary>
        public static void SetIsDebugConnect(bool isOffline)
        {
            IsDebugConnect = isOffline;
        }
        /// <summary>
        /// Error codes and messages appended in pairs by _ErrorCheck, matched by index. Only
        /// _DispErrMsg clears them, and only when _ErrorCode is nonzero, so entries from checks
        /// that ended in code 0 stay in the lists.
        /// </summary>
        private static List<long> _ErrCodes = new List<long>();
        private static List<string> _ErrMessages = new List<string>();
        /// <summary>
        /// エラー
        /// </summary>
        private static long _ErrorCode
        {
            get;
            set;
        }

        /// <summary>
        /// True unless the latest code is -220 or -200. Write resets the code before it sends, so
        /// read this right after the call it should describe.
        /// </summary>
        public static bool IsNotParamError
        {
            get
            {
                return (_ErrorCode != VisaMain.ErrParameter && _ErrorCode != VisaMain.ErrExecute);
            }
        }

        /// <summary>
        /// Read-only view of the last error code. Write, WriteOnly and _ErrorCheck reset it to 0,
        /// and _ErrorCheck then sets it to the last code in the instrument's error list.
        /// </summary>
        public static long ErrorCode
        {
            get
            {
                return _ErrorCode;
            }
        }

        /// <summary>
        /// Starts as NATIVE and changes only through the SystemLanguage setter while connected.
        /// </summary>
        private static eLanguage _SystemLanguage = eLanguage.NATIVE;

        public static readonly long ErrParameter = -220; // パラメータに誤りがある。
        public static readonly long ErrExecute = -200;// 実行エラー

        /// <summary>
        /// The getter returns the stored value and does not ask the instrument.
        /// </summary>
        public static eLanguage SystemLanguage
        {
            get
            {
                return _SystemLanguage;
            }
            set
            {
                // While disconnected the new value is thrown away, not just left unsent, so a
                // later getter still returns the old language.
                if (!VisaMain.IsConnect)
                {
                    return;
                }
                bool ret = true;

                // Stored before sending, so an _ErrorCheck run inside the Write below already uses
                // the error query of the new language.
                _SystemLanguage = value;
                if (value == eLanguage.NATIVE)
                {
                    ret = VisaMain.Write("SYST:LANG NAT");
                }
                else
                {
                    ret = VisaMain.Write("SYST:LANG SCPI");
                }
            }
        }

        public static bool IsConnect
        {
            get;
            set;
        }


        private VisaMain()
        {
            // クラスのインスタンスを作成できないようにする。
            // コンストラクタにアクセスレベルprivateを設定します。
            IsConnect = false;
        }

        /// <summary>
        /// Clears IsConnect before closing, so SystemLanguage, ExecuteAdhocMode and the FTP helpers
        /// stop acting even if Close throws.
        /// </summary>
        public static void Disconnect()
        {
            VisaMain.IsConnect = false;
            NIVISA.Instatnce.Close();
        }

        /// <summary>
        /// Sends SYSSEL followed by one space and the name; this is the same first step the
        /// InitApplication methods take.
        /// </summary>
        public static bool SelectApplication(string appName)
        {
            bool ret = true;

            ret = VisaMain.Write("SYSSEL " + appName);
            return ret;
        }

        /// <summary>
        /// Opens rsName with simulation taken from IsDebugConnect. On failure it shows a box and
        /// returns false, and IsConnect keeps its earlier value.
        /// </summary>
        public static bool Connect(string rsName)
        {
            bool ret = true;

            NIVISA.Instatnce.SimulationFlg = false;
            if (_IsDebugConnect)
            {
                NIVISA.Instatnce.SimulationFlg = true;
            }

            ret = NIVISA.Instatnce.Open(rsName);
            if (!ret)
            {
                ErrMsgBox.Show("Measurement Instrument Open Error.Open Error");
                return false;
            }

            // Must come before the language is set, because the SystemLanguage setter does nothing
            // while IsConnect is false.
            VisaMain.IsConnect = true;

            VisaMain.SystemLanguage = eLanguage.NATIVE;// 初期化時に、必ず、NATIVEにすること。

            return true;
        }

        /// <summary>
        /// Stops at the first failing command and throws a plain Exception. Commands after it are
        /// not sent, and those before it stay applied.
        /// </summary>
        public static void Write(List<string> commandList)
        {
            foreach (string cmd in commandList)
            {
                if (!VisaMain.Write(cmd))
                {
                    throw new Exception();
                }
            }
        }

        /// <summary>
        /// Checked write: it resets _ErrorCode, writes, then calls SendCheck. If either step fails,
        /// _ErrorCheck decides the result, so a failure whose error list is empty or ends in code 0
        /// still returns true.
        /// </summary>
        public static bool Write(string cmd)
        {
            _ErrorCode = 0;
            // Debug mode: the command is only traced and always counts as success.
            if (_IsDebugConnect)
            {
                System.Diagnostics.Trace.WriteLine(cmd);
                cmd = "";
                return true;
            }

            bool ret = true;

            ret = NIVISA.Instatnce.Write(cmd);
            if (ret)
            {
                ret = NIVISA.Instatnce.SendCheck();
            }

            if (!ret)
            {
                // On a nonzero last code, _ErrorCheck has already shown that error and cleared the
                // lists. The call below then shows just the command text, because _ErrorCode is
                // still nonzero. If the error query itself failed, _ErrorCode is 0 and nothing is
                // shown.
                ret = _ErrorCheck();
                if (!ret)
                {
                    _DispErrMsg(cmd);
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// Skips entries that ExString.IsEmpty reports as empty and returns false at the first
        /// failing command, leaving later ones unsent. An empty argument list returns true.
        /// </summary>
        public static bool Write(params string[] commandList)
        {
            foreach (string cmd in commandList)
            {
                // 空文字列の場合は、スキップする
                if (ExString.IsEmpty(cmd))
                {
                    continue;
                }

                if (!VisaMain.Write(cmd))
                {
                    return false;
                }
            }
            
            return true;
        }

        /// <summary>
        /// Sends without SendCheck or any error-list check, so the result reflects only
        /// NIVISA.Instatnce.Write.
        /// </summary>
        public static bool WriteOnly(string cmd)
        {
            _ErrorCode = 0;
            if (_IsDebugConnect)
            {
                System.Diagnostics.Trace.WriteLine(cmd);
                cmd = "";
                return true;
            }

            bool ret = true;

            ret = NIVISA.Instatnce.Write(cmd);

            return ret;
        }

        /// <summary>
        /// Parses the reply as an invariant-culture double before ExDouble.ToInt, so exponent forms
        /// such as "1.5E+01" are accepted. Debug mode returns one of 1, 101, ..., 901.
        /// </summary>
        public static int QueryInt(string cmd)
        {
            if (_IsDebugConnect)
            {
                return VisaMain.GetDebugRandomNext(10) * 100 + 1;
            }

            string response;
            if (!VisaMain.Query(cmd, out response))
            {
                // A failed query throws CvVisaException with whatever text was read. A parse
                // failure is logged and thrown again as CvVisaResultFormatException.
                throw new CvVisaException(cmd, response);
            }
            
            try
            {
                return ExDouble.ToInt(double.Parse(response, CultureInfo.InvariantCulture));
            }
            catch (Exception e)
            {
                CvLog.ErrorLog(e);
                throw new CvVisaResultFormatException(cmd, response);
            }
        }

        public static double QueryDouble(string cmd)
        {
            if (_IsDebugConnect)
            {
                return VisaMain.GetDebugRandomNext(10) * 100 + 0.100;
            }

            string response;
            VisaMain.Query(cmd, out response);
            try
            {
                return response.Contains("*") ? double.NaN : ExString.ToDouble(response);
            }
            catch (Exception)
            {
                throw new CvVisaResultFormatException(cmd, response);
            }
        }

        private static List<double> _CreateDoubleArray(string csvLine)
        {
            var ret = new List<double>();
            foreach (string response in csvLine.Split(new char[] { ',' }))
            {
                ret.Add(response.Contains("*") ? double.NaN : ExString.ToDouble(response));
            }
            return ret;
        }

        /// <summary>
        /// Reads consecutive 4-byte floats in the machine's byte order through BitConverter.
        /// Leftover bytes are ignored, so 10 bytes yield 2 values, and null yields an empty list.
        /// </summary>
        public static List<double> _CreateDoubleArrayBinary(byte[] binData)
        {
            var ret = new List<double>();
            if (binData != null)
            {
                for (int i = 0; i < binData.Length / 4; i++)
                {
                    // The cast through Decimal rounds the float to at most 7 significant digits,
                    // so 0.1f becomes exactly 0.1 as a double instead of 0.100000001490116. A NaN
                    // or infinite float makes this cast throw OverflowException.
                    Decimal number = (Decimal)BitConverter.ToSingle(binData, i * 4);
                    ret.Add((double)number);
                }
            }
            return ret;
        }

        /// <summary>
        /// クエリを発行します<para/>
        /// リザルトデータを実数配列で返却します<para/>
        /// データのフォーマットに、<para/>
        /// デフォルト：NR1<para/>
        /// 最終列のみ終了文字なしモード：NR3<para/>
        /// を指定していなければ、FormatResultExceptionの例外があげられます。
        /// </summary>
        public static List<double> QueryDoubleArray(string cmd, int count)
        {
            // Passes count on to the counted Query and splits the CSV reply. This overload has no
            // debug branch of its own; in debug mode the data is the CSV that Query fabricates.
            string response;
            if (!VisaMain.Query(cmd, count, out response))
            {
                throw new CvVisaException(cmd, response);
            }
            
            try
            {
                return _CreateDoubleArray(response);
            }
            catch (Exception)
            {
                throw new CvVisaResultFormatException(cmd, response);
            }
        }

        /// <summary>
        /// No debug branch here: QueryBinary produces its own debug bytes, and this method decodes
        /// them the same way as real ones.
        /// </summary>
        public static List<double> QueryDoubleArrayBinary(string cmd)
        {
            var res = VisaMain.QueryBinary(cmd);

            return _CreateDoubleArrayBinary(res);
        }

        /// <summary>
        /// クエリを発行します<para/>
        /// リザルトデータを実数配列で返却します<para/>
        /// データのフォーマットに、<para/>
        /// デフォルト：NR1<para/>
        /// 最終列のみ終了文字なしモード：NR3<para/>
        /// を指定していなければ、FormatResultExceptionの例外があげられます。
        /// </summary>
        public static List<double> QueryDoubleArray(string cmd)
        {
            // Debug mode fabricates 150 CSV values instead of querying.
            string response = "";
            if (_IsDebugConnect)
            {
                Trace.WriteLine(cmd);
                response = _DbgCreateCsvData(150);
            }
            else if (!VisaMain.Query(cmd, out response))
            {
                throw new CvVisaException(cmd, response);
            }
            
            try
            {
                return _CreateDoubleArray(response);
            }
            catch (Exception e)
            {
                // Logs the command and the raw reply before throwing again, so the text that could
                // not be parsed shows up in the log.
                CvLog.ErrorLog("Cmd:" + cmd + ",res:" + response);
                CvLog.ErrorLog(e.StackTrace);
                throw new CvVisaResultFormatException(cmd, response);
            }
        }

        /// <summary>
        /// クエリを発行します<para/>
        /// リザルトデータを整数配列で返却します<para/>
        /// データのフォーマットに、<para/>
        /// デフォルト：NR1<para/>
        /// 最終列のみ終了文字なしモード：NR3<para/>
        /// を指定していなければ、FormatResultExceptionの例外があげられます。
        /// </summary>
        public static List<int> QueryIntArray(string cmd)
        {
            // Each CSV field is parsed as a double, with '*' giving NaN, and then passed to
            // ExDouble.ToInt. Debug mode uses 20 fabricated values.
            string response = "";
            if (_IsDebugConnect)
            {
                response = _DbgCreateCsvData(20);
            }
            else if (!VisaMain.Query(cmd, out response))
            {
                throw new CvVisaException(cmd, response);
            }
            
            try
            {
                var ret = new List<int>();
                foreach (double value in _CreateDoubleArray(response))
                {
                    ret.Add(ExDouble.ToInt(value));
                }
                return ret;
            }
            catch (Exception)
            {
                throw new CvVisaResultFormatException(cmd, response);
            }
        }

        /// <summary>
        /// クエリを発行し、リザルトデータをBoolean値で返却します。
        /// デフォルト：NR1<para/>
        /// 最終列のみ終了文字なしモード：NR3<para/>
        /// を指定していなければ、FormatResultExceptionの例外があげられます。
        /// </summary>
        public static bool QueryBool(string cmd)
        {
            // Returns true only for an exact, case-sensitive "PASS" reply, so "pass" or "PASS " is
            // false. Debug mode always returns true.
            if (_IsDebugConnect)
            {
                return true;
            }

            string response;
            if (!VisaMain.Query(cmd, out response))
            {
                throw new CvVisaException(cmd, response);
            }

            try
            {
                return response == "PASS";
            }
            catch (Exception)
            {
                throw new CvVisaResultFormatException(cmd, response);
            }
        }

        /// <summary>
        /// Checked query. In debug mode the reply is the negated sum of two draws in 0..9, so it
        /// runs from "0" to "-18"; a sum of 0 prints as "0".
        /// </summary>
        public static bool Query(string cmd, out string response)
        {
            if (_IsDebugConnect)
            {
                System.Diagnostics.Trace.WriteLine(cmd);
                response = (-(GetDebugRandomNext(10) + GetDebugRandomNext(10))).ToString();
                return true;
            }

            bool ret = true;

            // As in Write, a failed read whose error list is empty or ends in code 0 still returns
            // true, and response holds whatever NIVISA put in it.
            ret = NIVISA.Instatnce.Query(cmd, out response);
            if (!ret)
            {
                ret = _ErrorCheck();
                if (!ret)
                {
                    _DispErrMsg(cmd);
                    ret = false;
                }
            }
            return ret;
        }

        /// <summary>
        /// Drops the success flag, so callers get only the response text.
        /// </summary>
        public static string Query(string cmd)
        {
            string response;
            VisaMain.Query(cmd, out response);
            return response;
        }

        public static string Query(string cmd, int readCount)
        {
            string response;
            VisaMain.Query(cmd, readCount, out response);
            return response;
        }

        /// <summary>
        /// Splits without trimming; a reply with no delimiter gives a one-element array.
        /// </summary>
        public static string[] QueryStringArray(string cmd, char delimiter = ',')
        {
            var response = Query(cmd);
            return response.Split(delimiter);
        }

        /// <summary>
        /// クエリを発行します<para/>
        /// データのフォーマットに、<para/>
        /// デフォルト：NR1<para/>
        /// 最終列のみ終了文字なしモード：NR3<para/>
        /// を指定していなければ、FormatResultExceptionの例外があげられます。
        /// </summary>
        public static bool Query(string cmd, int count, out string response)
        {
            // Counted query. The debug branch shrinks counts of 2000 or more by dividing by 2000,
            // so 11534336 from _GetWaveformListByRemoteCommand becomes 5767 fabricated values,
            // while 1999 stays 1999.
            response = "";
            if (_IsDebugConnect)
            {
                Trace.WriteLine(cmd);

                count = count < 2000 ? count : count / 2000;// GCが働かないのでこっそり間引く
                response = _DbgCreateCsvData(count);

                return true;
            }

            bool ret = true;
            string res = "";

            ret = NIVISA.Instatnce.Query(cmd, count, out res);
            response = res;

            res = null;

            if (!ret)
            {
                ret = _ErrorCheck();
                if (!ret)
                {
                    _DispErrMsg(cmd);
                    ret = false;
                }
            }

            return ret;
        }

        /// <summary>
        /// クエリを発行します
        /// 返却値はバイナリデータ
        /// </summary>
        public static byte[] QueryBinary(string cmd)
        {
            // Debug: reads the text after the last comma as an item count, multiplies it by
            // ONE_DATA_SIZEMAX, divides counts of 2000 or more by 2000, and packs that many random
            // floats at 4 bytes each. ",50" gives 1200 floats and 4800 bytes, while ",100" gives
            // 2400, which shrinks to 1 float. With no comma the whole command is parsed.
            if (_IsDebugConnect)
            {
                int i = cmd.LastIndexOf(",") + 1;
                int count = ExString.ToInt(cmd.Substring(i, cmd.Length - i)) * VisaMain.ONE_DATA_SIZEMAX;
                count = count < 2000 ? count : count / 2000;// GCが働かないのでこっそり間引く
                string[] fList = _DbgCreateCsvData(count).Split(new char[] { ',' });

                byte[] bin = new byte[count * 4];
                for (int j = 0; j < count; j++)
                {
                    float data = (float)ExString.ToDouble(fList[j]);
                    BitConverter.GetBytes(data).CopyTo(bin, j*4);
                }
                return bin;
            }

            bool ret = true;
            // The termination character is turned off only for this write and binary read, then
            // turned back on so later text queries use it again.
            NIVISA.Instatnce.TerminationCharacterEnabled = false;
            ret = NIVISA.Instatnce.Write(cmd);

            // The read runs even when the write failed, and its bytes are returned whatever the
            // error check finds.
            byte[] binRes = NIVISA.Instatnce.ReadBinaryResponse();

            NIVISA.Instatnce.TerminationCharacterEnabled = true;

            if (!ret)
            {
                ret = VisaMain._ErrorCheck();
                if (!ret)
                {
                    VisaMain._DispErrMsg(cmd);
                }
            }

            return binRes;
        }

        /// <summary>
        /// Returns true in simulation without querying. Otherwise it reads the whole error list in
        /// the syntax of the stored SystemLanguage and adds codes and messages to the shared lists
        /// by turns.
        /// </summary>
        private static bool _ErrorCheck()
        {
            _ErrorCode = 0;
            if (NIVISA.Instatnce.SimulationFlg)
            {
                return true;
            }

            string response;
            string[] errors;

            string cmd = "";

            if (VisaMain._SystemLanguage == eLanguage.NATIVE)
            {
                cmd = "SYSERRALL?";
            }
            else
            {
                cmd = ":SYSTem:ERRor:ALL?";
            }

            // If the error query itself fails, false is returned with _ErrorCode still 0, so the
            // caller's _DispErrMsg shows nothing.
            if (!NIVISA.Instatnce.Query(cmd, out response))
            {
                return false;
            }

            // Fields alternate code, message: "-220,X,0,Y" adds -220 and 0 to _ErrCodes and X and
            // Y to _ErrMessages. A non-numeric field in a code position throws
            // CvVisaResultFormatException.
            errors = response.Split(new char[] { ',' });

            int count = 0;
            long tempCode;
            foreach (string value in errors)
            {
                if (count++ % 2 == 0)
                {
                    if (long.TryParse(value, out tempCode))
                    {
                        _ErrCodes.Add(tempCode);
                    }
                    else
                    {
                        throw new CvVisaResultFormatException(cmd, response);
                    }
                }
                else
                {
                    _ErrMessages.Add(value);
                }
            }

            // Only the last code decides the result. With codes [-220, 0], _ErrorCode becomes 0
            // and true is returned. With [0, -220] it becomes -220, the error is shown and false
            // is returned.
            if (_ErrCodes.Count > 0)
            {
                _ErrorCode = _ErrCodes[_ErrCodes.Count - 1];
                if (_ErrorCode != 0)
                {
                    _DispErrMsg("");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Does nothing when _ErrorCode is 0, and then the lists are left as they are. Otherwise it
        /// logs the error message and then the command text if one is given, shows each in
        /// ErrMsgBox unless SuppressMessageBox is set, and finally empties both lists.
        /// </summary>
        private static void _DispErrMsg(string cmd = "" )
        {
            int i = 0;
            string errMsg = "";

            if (_ErrorCode == 0)
            {
                return;
            }

            // Each nonzero code overwrites errMsg, so only the last one is reported along with the
            // message at the same index; with codes [-200, -220] only -220 appears.
            for (i = 0; i < _ErrCodes.Count; i++)
            {
                if (_ErrCodes[i] != 0)
                {
                    errMsg = "ErrorCode = " + _ErrCodes[i];
                    if (i < _ErrMessages.Count)
                    {
                        errMsg = errMsg + "\nErrorMsg = " + _ErrMessages[i];
                    }
                }
            }

            if (errMsg.Length > 0)
            {
                CvLog.ErrorLog(errMsg);
                if (!NIVISA.Instatnce.SuppressMessageBox)
                    ErrMsgBox.Show(errMsg);
            }

            if (0 < cmd.Length)
            {
                errMsg = "Command:[" + cmd + "]";
                CvLog.ErrorLog(errMsg);
                // ポップアップだと解析や計測の動作を妨げる場合がある
                if (!NIVISA.Instatnce.SuppressMessageBox)
                    ErrMsgBox.Show(errMsg);
            }

            _ErrCodes.Clear();
            _ErrMessages.Clear();
        }

        // y値のみを収めた配列を作ります。x軸は自動に設定されます。
        public static System.Collections.Generic.List<Point> CPointArray(System.Collections.Generic.List<double> yList)
        {
            // x counts from 0 in list order, so [5.0, 7.0] gives (0, 5) and (1, 7).
            var pList = new System.Collections.Generic.List<Point>();

            int x = 0;
            foreach (double y in yList)
            {
                pList.Add(new Point(x++, y));
            }
            return pList;
        }

        /// <summary>
        /// Sends SYSSEL and then, only if that succeeded, STDSEL with the standard; it returns
        /// false at the first failure.
        /// </summary>
        public static bool InitApplication_Cellular(string appName, string Std)
        {
            bool ret = true;
            string cmd = "";

            // アプリケーションの選択
            cmd = @"SYSSEL " + appName;
            ret = VisaMain.Write(cmd);

            // タスクの選択
            if (ret)
            {
                cmd = @"STDSEL " + Std;
                ret = VisaMain.Write(cmd);
            }

            return ret;
        }

        /// <summary>
        /// Same SYSSEL first step, then it stores Std in SmallCellStd and sends "SYS " plus the
        /// standard instead of STDSEL.
        /// </summary>
        public static bool InitApplication_SmallCell(string appName, string Std)
        {
            bool ret = true;
            string cmd = "";

            // アプリケーションの選択
            cmd = @"SYSSEL " + appName;
            ret = VisaMain.Write(cmd);

            // タスクの選択
            if (ret)
            {
                VisaMain.SmallCellStd = Std;
                cmd = @"SYS " + Std;
                ret = VisaMain.Write(cmd);
            }

            return ret;
        }

        /// <summary>
        /// A failure is reported only by a message box; the method neither returns a flag nor
        /// throws.
        /// </summary>
        public static void SetMode(string mode)
        {
            string cmd = string.Format(ModeCommand, mode);
            if (!VisaMain.Write(cmd))
            {
                ErrMsgBox.Show("Mode setting failed.");
            }
        }

        /// <summary>
        /// Creates one shared Random on first use. Next(count) gives 0 to count - 1, and a negative
        /// count throws ArgumentOutOfRangeException.
        /// </summary>
        public static int GetDebugRandomNext(int count = 100)
        {
            if (_debugRandom == null)
            {
                _debugRandom = new Random();
            }

            return _debugRandom.Next(count);
        }

        private static Random _debugRandom = null;

        /// <summary>
        /// Builds max comma-separated values. Each starts as an integer 0..99, is divided by 50
        /// when a second draw is a multiple of 3 (75 gives 1.5), and is negated when a third draw
        /// is odd. max must be at least 1, because the final Substring(0, Length - 1) throws on an
        /// empty string.
        /// </summary>
        private static string _DbgCreateCsvData(int max)
        {
            string ret = "";
            for (int i = 0; i < max; i++)
            {
                double value = GetDebugRandomNext(100);
                value = (GetDebugRandomNext(100) % 3 == 0) ? value / 50 : value;
                if ((GetDebugRandomNext(100) % 2) == 0)
                {
                    ret += value + ",";
                }
                else
                {
                    ret += (-value) + ",";
                }
            }
            return ret.Substring(0, ret.Length - 1);    // 最後のカンマを削除
        }

        public static bool SetPort(PortSelector input, PortSelector output)
        {
            // Enum values are written with ToString, so the member names are sent as the port
            // text.
            var cmd = string.Format("PORT {0},{1}", input.ToString(), output.ToString());
            return Write(cmd);
        }

        public static bool SetPort(PortSelector input, string output)
        {
            // The output text is inserted verbatim after the comma, with no check.
            var cmd = string.Format("PORT {0},{1}", input.ToString(), output);
            return Write(cmd);
        }

        public static bool SetPort(PortSelector00 input, PortSelector00 output)
        {
            var cmd = string.Format("PORT {0},{1}", input.ToString(), output.ToString());
            return Write(cmd);
        }

        /// <summary>
        /// Parses the PORT? reply as input,output. With two fields, OFF maps to 13; otherwise
        /// "PORT" is removed and the rest is parsed, so "PORT1,OFF" gives 1 and 13. With more than
        /// two fields, output is 14. With one field, as with a debug reply such as "-7", both are
        /// 1. A failed query leaves both at 0 and returns false.
        /// </summary>
        public static bool GetPort(out int input, out int output)
        {
            bool ret = true;
            string response = "";
            input = 0;
            output = 0;
            ret = Query("PORT?", out response);
            if (ret == true)
            {
                //res[0] = INDIRECT
                //res[1] = OUTDIRECT
                string[] res = response.Split(new char[] { ',' });
                // int.Parse throws FormatException when the text left after removing "PORT" is not
                // an integer.
                if (res.Length == 2)
                {
                    //OFFの場合は13をセット
                    if (res[0] == "OFF")
                        input = 13;
                    else
                        input = int.Parse(res[0].Replace("PORT", ""));

                    if (res[1] == "OFF")
                        output = 13;
                    else
                        output = int.Parse(res[1].Replace("PORT", ""));

                }
                //出力がAUXポートの場合
                else if (res.Length > 2)
                {
                    //OFFの場合は13をセット
                    if (res[0] == "OFF")
                        input = 13;
                    else
                        input = int.Parse(res[0].Replace("PORT", ""));

                    output = 14;

                }
                //Queryの失敗の場合
                else
                {
                    input = 1;
                    output = 1;
                }
            }

            return ret;
        }

        /// <summary>
        /// Same parsing as the two-value GetPort, except that with more than two fields output
        /// stays 0 and output_str gets every field after the first, joined again with commas, so
        /// "PORT1,a,b" gives input 1 and output_str "a,b".
        /// </summary>
        public static bool GetPort(out int input, out int output, out string output_str)
        {
            bool ret = true;
            string response = "";
            input = 0;
            output = 0;
            output_str = "";

            ret = Query("PORT?", out response);
            if (ret == true)
            {
                //res[0] = INDIRECT
                //res[1] = OUTDIRECT
                string[] res = response.Split(new char[] { ',' });
                if (res.Length == 2)
                {
                    //OFFの場合は13をセット
                    if (res[0] == "OFF")
                        input = 13;
                    else
                        input = int.Parse(res[0].Replace("PORT", ""));

                    if (res[1] == "OFF")
                        output = 13;
                    else
                        output = int.Parse(res[1].Replace("PORT", ""));

                }
                //出力がAUXポートの場合
                else if (res.Length > 2)
                {
                    //OFFの場合は13をセット
                    if (res[0] == "OFF")
                        input = 13;
                    else
                        input = int.Parse(res[0].Replace("PORT", ""));

                    for (int i = 1; i < res.Length; i++)
                    {
                        output_str += res[i];
                        if (i != res.Length - 1)
                        {
                            output_str += ",";
                        }

                    }

                }
                //Queryの失敗の場合
                else
                {
                    input = 1;
                    output = 1;
                }
            }

            return ret;
        }
        /// <summary>
        /// Same parsing as the three-output GetPort, applied to the SCPI direction query. The error
        /// query run on failure still follows the stored SystemLanguage.
        /// </summary>
        public static bool GetPortSCPI(out int input, out int output, out string output_str)
        {
            bool ret = true;
            string response = "";
            input = 0;
            output = 0;
            output_str = "";

            ret = Query(":ROUTe:PORT:CONNect:DIRection?", out response);
            if (ret == true)
            {
                //res[0] = INDIRECT
                //res[1] = OUTDIRECT
                string[] res = response.Split(new char[] { ',' });
                if (res.Length == 2)
                {
                    //OFFの場合は13をセット
                    if (res[0] == "OFF")
                        input = 13;
                    else
                        input = int.Parse(res[0].Replace("PORT", ""));

                    if (res[1] == "OFF")
                        output = 13;
                    else
                        output = int.Parse(res[1].Replace("PORT", ""));

                }
                //出力がAUXポートの場合
                else if (res.Length > 2)
                {
                    //OFFの場合は13をセット
                    if (res[0] == "OFF")
                        input = 13;
                    else
                        input = int.Parse(res[0].Replace("PORT", ""));

                    for (int i = 1; i < res.Length; i++)
                    {
                        output_str += res[i];
                        if (i != res.Length - 1)
                        {
                            output_str += ",";
                        }

                    }

                }
                //Queryの失敗の場合
                else
                {
                    input = 1;
                    output = 1;
                }
            }

            return ret;
        }

        #region アドホックモード切り替え
        public static void ExecuteModeScpi(Action func)
        {
            ExecuteAdhocMode(eLanguage.SCPI, func);
        }

        public static void ExecuteModeNative(Action func)
        {
            ExecuteAdhocMode(eLanguage.NATIVE, func);
        }
        #endregion

        /// <summary>
        /// Sets the language, runs func and restores the previous language in finally, so the
        /// language is restored even when func throws. When disconnected, func is not run at all.
        /// Each switch sends a SYST:LANG command, even when mode equals the current language.
        /// </summary>
        public static void ExecuteAdhocMode(eLanguage mode, Action func)
        {
            if (!VisaMain.IsConnect)
            {
                return;
            }

            var orgLanguage = SystemLanguage;
            try
            {
                SystemLanguage = mode;
                func();
            }
            finally
            {
                SystemLanguage = orgLanguage;
            }
        }

        /// <summary>
        /// Lists waveforms over FTP only when connected over TCP/IP. Any exception, not only one
        /// from an FTP server that is not running, yields an empty list.
        /// </summary>
        private static List<string> _GetWaveformListByFtp(string dir = "")
        {
            var ret = new List<string>();
            try
            {
                if (IsConnect && NIVISA.Instatnce.IsTcpip)
                {
                    var waveform = new Waveform(NIVISA.Instatnce.GetIpAddress());
                    ret = waveform.FindAll(dir);
                }
            }
            catch
            {
                // FtpServerが起動していない場合に、例外が上がるので、キャッチする。
            }
            return ret;
        }
        /// <summary>
        /// カレントパス取得
        /// </summary>
        /// <returns></returns>
        public static string GetCurrentPath()
        {
            // Returns an empty string when not connected over TCP/IP or when the FTP call throws.
            var ret = "";
            try
            {
                if (IsConnect && NIVISA.Instatnce.IsTcpip)
                {
                    var waveform = new Waveform(NIVISA.Instatnce.GetIpAddress());
                    ret = waveform.GetCurrentPath();
                }
            }
            catch
            {
                // FtpServerが起動していない場合に、例外が上がるので、キャッチする。
            }
            return ret;
        }

        /// <summary>
        /// カレントパス設定
        /// </summary>
        /// <param name="path"></param>
        public static void SetCurrentPath(string path)
        {
            // Does nothing, with no error, when not connected over TCP/IP or when the FTP call
            // throws.
            try
            {
                if (IsConnect && NIVISA.Instatnce.IsTcpip)
                {
                    var waveform = new Waveform(NIVISA.Instatnce.GetIpAddress());
                    waveform.SetCurrentPath(path);
                }
            }
            catch
            {
                // FtpServerが起動していない場合に、例外が上がるので、キャッチする。
            }
        }
        /// <summary>
        /// ルートパス取得
        /// </summary>
        /// <returns></returns>
        public static string GetRootPath()
        {
            // Returns an empty string when not connected over TCP/IP or when the FTP call throws.
            var ret = "";
            try
            {
                if (IsConnect && NIVISA.Instatnce.IsTcpip)
                {
                    var waveform = new Waveform(NIVISA.Instatnce.GetIpAddress());
                    ret = waveform.GetRootPath();
                }
            }
            catch
            {
                // FtpServerが起動していない場合に、例外が上がるので、キャッチする。
            }
            return ret;
        }

        private static List<string> _GetWaveformListByRemoteCommand()
        {
            // The caller's language is saved and restored in finally, because flist? is sent in
            // NATIVE syntax and the setter below switches the instrument.
            var ciBackUp = SystemLanguage;
            try
            {
                SystemLanguage = eLanguage.NATIVE;

                var ret = new List<string>();
                // Read count of 11 MiB (11534336); in debug mode Query divides it down to 5767
                // fabricated values.
                int value = 1024 * 1024 * 11;
                string waveList = Query("flist? 'waveform/*.xml'", value);
                if (ExString.IsEmpty(waveList))
                {
                    // waveformファイルが無いか、何らかのエラーの可能性があるため、早期リターン
                    return ret;
                }

                // Keeps entries that end in .XML in any letter case and are longer than 4
                // characters, sorts them and cuts off the 4-character extension, so
                // "b.xml,a.XML,c.txt" gives ["a", "b"].
                var unsortedList = from w in waveList.Split(new char[] { ',' }).Cast<string>()
                                   where w.ToUpper().EndsWith(".XML")
                                   && 4 < w.Length
                                   orderby w
                                   select w;

                // ファイル拡張子(*.xml)を削って、リストに追加する
                var list = unsortedList.Select(w => w.Substring(0, w.Length - 4));
                ret.AddRange(list);

                return ret;
            }
            finally
            {
                SystemLanguage = ciBackUp;
            }
        }

        /// <summary>
        /// The FTP result is used whenever it has at least one entry. Only an empty FTP result
        /// falls back to the remote-command listing, which ignores dir.
        /// </summary>
        public static List<string> GetWaveformList(string dir = "")
        {
            var retFtp = _GetWaveformListByFtp(dir);
            if (0 < retFtp.Count)
            {
                return retFtp;
            }

            var retScpi = _GetWaveformListByRemoteCommand();
            retFtp.AddRange(retScpi);

            return retFtp;
        }

        public static int GetWaveformCount()
        {
            return QueryInt(":SOURce:GPRF:GENerator:ARB:WAVeform:COUNt?");
        }

        public static bool GetWaveformName(int PackageNo, out string PackageName)
        {
            return Query(@":SOURce:GPRF:GENerator:ARB:WAVeform:NAME? " + PackageNo, out PackageName);
        }

        /// <summary>
        /// Names are queried by 1-based index up to the reported count and sorted before returning,
        /// so list order is not index order.
        /// </summary>
        public static List<string> GetMemoryWaveformList()
        {
            var retList = new List<string>();
            int cnt = GetWaveformCount();
            string name = "";
            for (int i = 1; i <= cnt; i++)
            {
                VisaMain.GetWaveformName(i, out name);
                retList.Add(name);
            }
            retList.Sort();

            return retList;
        }

        public static int GetWaveformGroupNoMax(string PackageName)
        {
            // The package name is wrapped in double quotes in the query, so abc gives ...COUNt?
            // "abc"; GetWaveformGroupNo adds a comma and the index after the quoted name.
            return QueryInt(@":SOURce:GPRF:GENerator:ARB:WAVeform:PATTern:COUNt? """ + PackageName + @"""");
        }

        public static int GetWaveformGroupNo(string PackageName, int index)
        {
            return QueryInt(@":SOURce:GPRF:GENerator:ARB:WAVeform:PATTern? """ + PackageName + @"""," + index);
        }

        public static int GetAWGNPWR()
        {
            return QueryInt(@"AWGNPWR?");
        }

        public static string GetAWGNLevel()
        {
            return Query(@"AWGNLVL?");
        }

        /// <summary>
        /// モデル名取得
        /// </summary>
        /// <returns></returns>
        public static string GetModelNumber()
        {
            // Debug mode returns a fixed model string without querying; otherwise this is the raw
            // SYSINFO? 2 reply.
            if (_IsDebugConnect)
            {
                return "MU887000A";
            }
            return Query(@"SYSINFO? 2");
        }

        /// <summary>
        /// Reads pattern numbers for indices 1..count. Keys are the numbers boxed as int, and
        /// values are "number:name". A number seen again keeps its first entry, so numbers 3, 5, 3
        /// give two entries.
        /// </summary>
        public static System.Collections.Generic.Dictionary<object, object> GetPatternList(string waveform)
        {
            int ptnNo = 0;
            string ptnName = "";
            int cnt = VisaMain.GetWaveformGroupNoMax(waveform);
            var dict = new System.Collections.Generic.Dictionary<object, object>();
            for (int i = 1; i <= cnt; i++)
            {
                ptnNo = VisaMain.GetWaveformGroupNo(waveform, i);
                VisaArb.GetPatternName(waveform, ptnNo, out ptnName);
                if (!dict.ContainsKey(ptnNo))
                {
                    dict.Add(ptnNo, ptnNo + ":" + ptnName);

                }
            }

            return dict;
        }

        // 測定値を削除する
        public static System.Collections.Generic.List<Point> TrimData(System.Collections.Generic.List<double> points)
        {
            // Returns what RemoveNonMeasureData collects into a new list.
            var ret = new System.Collections.Generic.List<Point>();

            RemoveNonMeasureData(points, ref ret);

            return ret;
        }

        // 測定値を削除する
        public static void RemoveNonMeasureData(System.Collections.Generic.List<double> points, ref System.Collections.Generic.List<Point> list)
        {
            // A value is dropped when (long)(value * 1000), truncated toward zero, equals 999990.
            // x is the position in the input and counts dropped values too, so [a, dropped, b]
            // yields (0, a) and (2, b).
            int i = 0;
            long nonMeasureData = 999990L;
            foreach (double point in points)
            {
                long tmppoint = (long)(point * 1000); 
                if (tmppoint != nonMeasureData)
                {
                    list.Add(new Point(i, point));
                }
                i++;
            }
        }

        // 測定値を削除する
        public static void RemoveNonMeasureData2(System.Collections.Generic.List<double> points, ref System.Collections.Generic.List<Point> list)
        {
            // Keeps every value with x = 0, 1, 2, ...; unlike RemoveNonMeasureData, nothing is
            // filtered.
            int i = 0;
            foreach (double point in points)
            {
                
                 list.Add(new Point(i, point));
               
                i++;
            }
        }

        // 指定した番号までのデータを削除する
        public static void RemoveNonMeasureData(System.Collections.Generic.List<double> points, ref System.Collections.Generic.List<Point> list, int MaxCnt)
        {
            // Same filter, but x starts at 1 and the loop stops after MaxCnt inputs. With MaxCnt
            // 3, only x 1 to 3 can appear. The check comes after the increment, so the first input
            // is still examined when MaxCnt is 0 or less.
            int i = 1;
            long nonMeasureData = 999990L;
            foreach (double point in points)
            {
                long tmppoint = (long)(point * 1000);
                if (tmppoint != nonMeasureData)
                {
                    list.Add(new Point(i, point));
                }
                i++;
                if (i > MaxCnt)
                {
                    return;
                }
            }
        }

        /// <summary>
        /// doubleのリストをフィルタリング
        /// </summary>
        /// <param name="points"></param>
        /// <param name="list"></param>
        public static void RemoveNonMeasureDataDouble(System.Collections.Generic.List<double> points, ref System.Collections.Generic.List<double> list)
        {
            // Same filter as RemoveNonMeasureData, but surviving values are appended without
            // positions.
            int i = 0;
            foreach (double point in points)
            {
                long tmppoint = (long)(point * 1000);
                long nonMeasureData = 999990L;
                if (tmppoint != nonMeasureData)
                {
                    list.Add(point);
                }
                i++;
            }
        }


        // 測定値を削除する
        public static void RemoveNonMeasureDataInt(System.Collections.Generic.List<int> points, ref System.Collections.Generic.List<int> list)
        {
            int i = 0;
            foreach (int point in points)
            {
                long tmppoint = point * 1000; 
                long nonMeasureData = 999990L;
                if (tmppoint != nonMeasureData)
                {
                    list.Add(point);
                }
                i++;
            }
        }


        // 初期化
        public static bool InitialApplication(string rsname, string app, string std)
        {
            // Calls Connect and then InitApplication_Cellular, and returns false at the first
            // failing step. If only the application setup fails, the connection stays open.
            bool ret = true;

            ret = VisaMain.Connect(rsname);
            if (ret)
            {
                ret = VisaMain.InitApplication_Cellular(app, std);
            }

            return ret;
        }

        /// <summary>
        /// Expects "onoff,count", such as "ON,10". OnOff comes from the first field through
        /// OnOffEx.ToOnOff, and Count is set only when the second field parses as an int. With
        /// fewer than two fields, both keep their defaults.
        /// </summary>
        public static MeasureSettings ReadMeasuretSettings(string cmd)
        {
            var result = new MeasureSettings();

            string response = VisaMain.Query(cmd);
            var res = response.Split(',');
            if (1 < res.Length)
            {
                result.OnOff = OnOffEx.ToOnOff(res[0]);

                int count;
                if (int.TryParse(res[1], out count))
                {
                    result.Count = count;
                }
            }

            return result;
        }

        public static bool SendMeasureSettings(string cmd, OnOffSelector onOff, int count)
        {
            // Produces "cmd onoff, count" with a space after the comma and the enum member name as
            // text, so cmd X and count 5 give "X ON, 5" when the member is named ON.
            string param = string.Format("{0} {1}, {2}", cmd, onOff.ToString(), count);
            return VisaMain.Write(param);
        }
    }

    /// <summary>
    /// Plain holder for the on/off state and count that ReadMeasuretSettings reads; both Dispose
    /// methods are empty, so disposing releases nothing.
    /// </summary>
    public class MeasureSettings : IDisposable
    {
        #region IDisposable メンバ

        public void Dispose()
        {
        }

        public virtual void Dispose(bool b)
        {
        }

        #endregion

        public OnOffSelector OnOff;
        public int Count;
    }
}
