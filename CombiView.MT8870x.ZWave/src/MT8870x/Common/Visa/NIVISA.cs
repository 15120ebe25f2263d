/*
 * Drives one instrument session through the visa32 wrapper. Open picks a session kind from the
 * resource name prefix and resets the device, and Write and both Query overloads send commands and
 * return success flags. ReadBinaryResponse decodes a length-prefixed binary block. The termination
 * string starts as CR LF, and the first query response of each session replaces it; sending,
 * stripping and binary reads all use that shared value. With SimulationFlg set, no instrument is
 * touched: commands appear in message boxes and queries answer "1". The static IsTry flag silences
 * error reports for all instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using visa32cs;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
using System.Diagnostics;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using System.Threading;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa
{
    public class NIVISA
    {
        private visa32 visa = new visa32();
        /// <summary>
        /// 終端文字
        /// </summary>
        private const string _TmCharCrlf = "\r\n";
        private const string _TmCharLf = "\n";
        private string _TmCharNone = "";
        /// <summary>
        /// Stays CR LF until the first query response of a session shows the ending the instrument
        /// really uses.
        /// </summary>
        private string _TerminationString = _TmCharCrlf;

        public string[] FindResource(string expr)
        {
            return visa.FindResources(expr).ToArray();
        }
        public string TerminationString
        {
            get { return _TerminationString; }
        }
        /// <summary>
        /// Runs once per session, because Open clears the flag and the first response sets it. CR
        /// LF is tested before LF because a CR LF ending also ends with LF. A response with neither
        /// ending switches to no termination, so later commands are sent bare.
        /// </summary>
        private void _InitTerminationChar(string res)
        {
            if (_IsInitTerminationChar) return;
            _IsInitTerminationChar = true;

            if (res.EndsWith(_TmCharCrlf))
            {
                _TerminationString = _TmCharCrlf;
                return;
            }
            if (res.EndsWith(_TmCharLf))
            {
                _TerminationString = _TmCharLf;
                return;
            }
            _TerminationString = _TmCharNone;
        }
        /// <summary>
        /// 本体との通信を開始します。
        /// </summary>
        /// <param name="ResourceName">カードリソース。</param>
        public bool Open(string ResourceName)
        {

            bool ret = true;
            // Makes termination detection run again on the first query of this session.
            _IsInitTerminationChar = false;
            if (!_SimulationFlg)
            {
                string msg;
                try
                {
                    // ToUpper makes the prefix test case-insensitive. Every branch opens the
                    // resource the same way; only the recorded session kind differs, and IsTcpip
                    // reads it.
                    if (ResourceName.ToUpper().StartsWith("TCPIP"))
                    {
                        if (ResourceName.ToUpper().Contains("SOCKET"))
                        {
                            visa.Open(ResourceName);
                            SessionType = eSessionType.Socket;
                        }
                        else
                        {
                            visa.Open(ResourceName);
                            SessionType = eSessionType.TCPIP;
                        }
                    }
                    else if (ResourceName.ToUpper().StartsWith("ASRL"))
                    {
                        visa.Open(ResourceName);
                        SessionType = eSessionType.Serial;
                    }
                    else
                    {
                        visa.Open(ResourceName);
                        SessionType = eSessionType.MessageBased;
                    }

                    // The device clear and the 15 000 ms timeout are set before the first command.
                    // *ESE 49 (binary 110001) sets bits 0, 4 and 5, which include the two bits
                    // SendCheck tests in *ESR?.
                    visa.Clear();
                    visa.TerminationCharacterEnabled = true;
                    visa.Timeout = 15000;
                    ret = Write("*CLS;*ESE 49");
                    // A failed setup write returns false without logging the session start; Write
                    // itself does not throw on a non-zero VISA status.
                    if (ret == false) return ret;
                    ret = Write("SYST:LANG NAT");
                    if (ret == false) return ret;
                }
                catch (DllNotFoundException)
                {
                    // A missing VISA library is passed on unchanged rather than reported as a
                    // connection error.
                    throw;
                }
                catch (Exception e)
                {
                    msg = "Connection error has occurred. ResourceName:{0}";
                    msg = string.Format(msg, ResourceName);
                    // IsTry suppresses the log entry and the message box, but a new exception with
                    // the resource-name message is thrown in every case.
                    if (!IsTry)
                    {
                        CvLog.ErrorLog(msg + "\n" + e.Message);
                        if (!SuppressMessageBox)
                        {
                            ErrMsgBox.Show(msg);
                        }
                    }
                    throw new Exception(msg, e.InnerException);
                }
            }
            // Also reached in simulation, so the log shows a session start even without hardware.
            CvLog.DebugLog("\n--------------------------------------------------");
            CvLog.DebugLog("o", "ResourceName:" + ResourceName);
            return true;
        }

        public bool IsTcpip
        {
            get
            {
                // True for both socket and plain TCP/IP sessions; in simulation it reflects
                // whatever an earlier Open recorded, and Serial is the field's default.
                return SessionType == eSessionType.Socket || SessionType == eSessionType.TCPIP;
            }
        }

        public string GetIpAddress()
        {
            string ipaddress = "";

            ipaddress = visa.Address;
            return ipaddress;
        }

        /// <summary>
        /// 本体との通信を終了します。
        /// </summary>
        public virtual void Close()
        {
            if (visa != null)
            {
                visa.Dispose();
            }
        }

        public virtual void Clear()
        {
            // Does nothing in simulation, so callers need no separate check.
            if (_SimulationFlg) return;
            if (visa == null) return;
            visa.Clear();
        }

        public bool TerminationCharacterEnabled
        {
            get
            {
                // In simulation the property reports true and ignores assignments.
                bool ret = true;
                if (!_SimulationFlg)
                {
                    ret = visa.TerminationCharacterEnabled;
                }
                return ret;
            }
            set
            {
                if (!_SimulationFlg)
                {
                    visa.TerminationCharacterEnabled = value;
                }
            }
        }

        /// <summary>
        /// 本体へコマンドを送信をします。
        /// </summary>
        /// <param name="Command">送信するコマンド。</param>
        public virtual bool Write(string Command)
        {
            bool ret = true;
            if (!_SimulationFlg)
            {
                object Ob = new object();
                Monitor.Enter(Ob);
                try
                {
                    // Always appends TerminationString, whatever TerminationCharacterEnabled says,
                    // while Query appends it only when enabled; before the first query of a
                    // session this is CR LF.
                    string sendCommand = Command + TerminationString;
                    int status = visa.Write(sendCommand);
                    // A non-zero VISA status makes the result false, but the optional pause and
                    // the log entry still happen.
                    if (status != 0)
                    {
                        ret = false;
                    }
                    // The constructor sets SendEndWaitms to 0, so there is no pause unless a
                    // derived class changes it.
                    if (SendEndWaitms > 0)
                    {
                        System.Threading.Thread.Sleep(SendEndWaitms);
                    }
                }
                catch (Visa32Exception)
                {
                    //VisaユーザーガイドのStatusがExceptionされることがある。
                    ret = false; //E8408Aの*CLS以外で発生するので、CVではisTryで判定しない

                }
                finally
                {
                    Monitor.Exit(Ob);
                }
            } //Write コマンドReturn 通信成功
            else
            {
                if (SuppressMessageBox == false)
                {
                    System.Windows.Forms.MessageBox.Show("Write = " + Command, Config.AppletConf.MbCaption);
                }
            }
            // Logged on every path, including failed writes and simulation.
            CvLog.DebugLog("W", "Cmd:" + Command);
            return ret;
        }

        /// <summary>
        /// Windowsﾒｯｾｰｼﾞを許可するかどうか
        /// </summary>
        public bool SuppressMessageBox
        {
            get { return _SuppressMessageBox; }
            set { _SuppressMessageBox = value; }
        }
        private bool _SuppressMessageBox = false;
        /// <summary>
        /// channel-1:*ESR? コマンドの返り値の処理
        /// </summary>
        public bool SendCheck()
        {
            string esr = "";
            int iESR = 0;

            // The Query result flag is ignored; only whether the reply parses matters, and a null
            // or non-numeric reply counts as a failure.
            Query("*ESR?", out esr);
            if (int.TryParse(esr, out iESR) == false)
                return false;

            //215001	Query interrupted 
            //215003	Query UNTERMINATED  
            int ErrBit = iESR & 0x30;
            // Masks bits 4 and 5 (0x30 = 48). For example, an *ESR? answer of 33 (0x21) gives
            // 0x20, so the result is false; an answer of 1 gives 0, so the result is true. The
            // simulated reply "1" always passes.
            if (ErrBit != 0)
            {
                return false;
            }
            return true;
        }
        private void _SysErrMsg(string cmd, Exception e)
        {
            string msg = "Command:" + cmd + "\n" + e.Message;
            CvLog.ErrorLog(msg);
            CvLog.ErrorLog(e.StackTrace);
            if (!SuppressMessageBox)
            {
                ErrMsgBox.Show(msg);
            }
        }
        private void _SysErrMsg(string cmd, int countToRead, Exception e)
        {
            string msg = "Command:" + cmd + ", ReadCount:" + countToRead;
            msg = msg + "\n" + e.Message;
            CvLog.ErrorLog(msg);
            CvLog.ErrorLog(e.StackTrace);
            if (!SuppressMessageBox)
            {
                ErrMsgBox.Show(msg);
            }
        }
        private void _VisaErrorProc(string command, Visa32Exception e)
        {
            // Always throws. The two listed status codes become the timeout and connection-lost
            // exceptions named in their messages, and any other code is rethrown as it is. Callers
            // catch the exception and turn it into a report plus a false result.
            switch (e.ErrorCode)
            {
                case 0xBFFF0015:
                    throw new CvVisaTimeoutException("cmd:[{0}],message:{1},Timeout", new string[] { command, e.Message });
                case 0xBFFF00A6:
                    throw new CvVisaSystemError("cmd:[{0}],message:{1},Connection Lost", new string[] { command, e.Message });
                default:
                    throw (e);
            }
        }
        public virtual bool Query(string Command, out string Response)
        {
            // The command is logged before sending, so it appears even when the query later fails.
            CvLog.DebugLog("Q", "Cmd:" + Command);

            bool ret = true;
            Response = null;
            if (!_SimulationFlg)
            {
                object Ob = new object();
                Monitor.Enter(Ob);
                try
                {
                    string sendCommand = AddTerminationCharacter(Command);
                    // The response is kept and processed even on a non-zero status; that status
                    // only makes the result false.
                    int status = visa.Query(sendCommand, out Response);
                    if (status != 0)
                    {
                        ret = false;
                    }
                    // The first response of the session fixes the termination string before
                    // stripping, so even the first reply is stripped with the detected ending.
                    _InitTerminationChar(Response);
                    Response = RemoveTerminationCharacter(Response);
                }
                catch (Visa32Exception e)
                {
                    // With IsTry set, VISA failures just return false. Otherwise they pass through
                    // _VisaErrorProc and are reported, so no Visa32Exception reaches the caller.
                    if (IsTry) { ret = false; }
                    else
                    {
                        try
                        {
                            _VisaErrorProc(Command, e);
                        }
                        catch (Exception err1)
                        {
                            _SysErrMsg(Command, err1);
                            ret = false;
                        }
                    }
                }
                catch (Exception err)
                {
                    // Any other failure returns false and is reported unless IsTry is set.
                    if (!IsTry)
                        _SysErrMsg(Command, err);
                    ret = false;
                }
                finally
                {
                    Monitor.Exit(Ob);
                }
            }
            else
            {
                if (SuppressMessageBox == false)
                {
                     System.Windows.Forms.MessageBox.Show("Query = " + Command, Config.AppletConf.MbCaption);
                }
                // The fixed simulated answer, which SendCheck parses as 1 and lets pass.
                Response = "1";
            }
            CvLog.DebugLog("Q", "Res:" + Response);
            return ret;
        }

        /// <summary>
        /// 測定データの取得
        /// </summary>
        /// <param name="Command"></param>
        /// <param name="CountToRead"></param>
        /// <param name="Response"></param>
        /// <returns></returns>
        public virtual bool Query(string Command, int CountToRead, out string Response)
        {
            CvLog.DebugLog("Q", "Cmd:" + Command);

            bool ret = true;
            Response = null;
            if (!_SimulationFlg)
            {
                try
                {
                    string sendCommand = AddTerminationCharacter(Command);
                    // Reads at most CountToRead characters. This overload gets no status code, so
                    // only exceptions make the result false.
                    Response = visa.Query(sendCommand, CountToRead);
                    _InitTerminationChar(Response);
                    Response = RemoveTerminationCharacter(Response);
                }
                catch (Visa32Exception e)
                {
                    if (IsTry) { ret = false; }
                    else
                    {
                        try
                        {
                            _VisaErrorProc(Command, e);
                        }
                        catch (Exception err1)
                        {
                            _SysErrMsg(Command, CountToRead, err1);
                            ret = false;
                        }
                    }
                }
                catch (Exception err)
                {
                    // Unlike the other overload, this report is shown even when IsTry is set.
                    _SysErrMsg(Command, CountToRead, err);
                    ret = false;
                }
            }
            else
            {
                if (SuppressMessageBox == false)
                {
                     System.Windows.Forms.MessageBox.Show("Query = " + Command, Config.AppletConf.MbCaption);
                }
                Response = "1";
            }
            CvLog.DebugLog("Q", "Res:" + Response);
            return ret;
        }

        private enum eSessionType
        {
            Serial = 0,
            MessageBased = 1,
            TCPIP = 2,
            Socket = 3
        }
        public int TimeOut
        {
            get
            {
                int nTimeOut = 0;
                // Casts the wrapper's unsigned millisecond value to int and back; simulation does
                // not skip this property.
                nTimeOut = (int)visa.Timeout;
                return nTimeOut;
            }
            set
            {
                visa.Timeout = (uint)value;
            }
        }

        private bool _SimulationFlg = false;
        public bool SimulationFlg
        {
            get { return _SimulationFlg; }
            set { _SimulationFlg = value; }
        }
        /// <summary>
        /// Created on the first access to Instatnce and shared after that; the public constructor
        /// still allows separate instances.
        /// </summary>
        private static NIVISA My = null;
        public static NIVISA Instatnce
        {
            get
            {
                if (My == null)
                {
                    My = new NIVISA();
                }
                return My;
            }
        }
        public NIVISA()
        {
            this.SendEndWaitms = 0;
        }

        private NIVISA.eSessionType SessionType;
        /// <summary>
        /// A pause in milliseconds, applied after each Write that reaches the instrument without an
        /// exception.
        /// </summary>
        protected int SendEndWaitms;

        /// <summary>
        /// コマンドの送信要求が失敗してもエラー表示しない。そのままreturnする。
        /// </summary>
        public static bool IsTry = false;
        private string AddTerminationCharacter(string cmd)
        {
            // Depends on both the enabled flag and the detected string; when no termination was
            // detected it adds nothing.
            if (TerminationCharacterEnabled)
            {
                cmd += TerminationString;
            }
            return cmd;
        }

        private string RemoveTerminationCharacter(string res)
        {
            if (TerminationCharacterEnabled)
            {
                // Removes only one trailing occurrence. For example, with CR LF the reply "1\r\n"
                // has length 3, range is 3 - 2 = 1, and "1" remains. With an empty termination
                // string nothing is removed.
                if (res.EndsWith(TerminationString))
                {
                    int range = res.Length - TerminationString.Length;
                    res = res.Remove(range, TerminationString.Length);
                }
            }
            return res;
        }

        /// <summary>
        /// Obtains binary formatted response data.
        /// </summary>
        /// <returns></returns>
        public byte[] ReadBinaryResponse()
        {
            // Read all response data contained in the message buffer  including the format header
            string h = visa.ReadString(1);

            // check that the header indicates a # character as first byte  
            if ("#" != h)
            {
                // Only reads, so the command that requests the block must already have been sent,
                // for example with Write. A different first byte means the reply is not a binary
                // block, and that byte is not put back.
                throw new Exception("Failed to decode binary header. # character not found.");
            }

            // read the next byte indicating the number of characters in the block size
            string numCharsStr = visa.ReadString(1);
            // A definite-length block is '#', one digit n, then n digits giving the byte count;
            // for example "#3512" is followed by 512 data bytes.
            int numChars = 0;

            if (false == int.TryParse(numCharsStr, out numChars))
            {
                throw new Exception(string.Format("Failed to decode binary header. Could not convert {0} to number of characters.", numCharsStr));
            }

            // read the next 'x' bytes indicating the number of characters in the block size
            string numBytesStr = visa.ReadString(numChars);
            int numBytes = 0;

            if (false == int.TryParse(numBytesStr, out numBytes))
            {
                throw new Exception(string.Format("Failed to decode binary header. Could not convert {0} to number of bytes.", numBytesStr));
            }

            byte[] response;
            // "#10" announces zero bytes, so only the trailing terminator is consumed and null is
            // returned instead of an empty array.
            if (numChars == 1 && numBytes == 0)
            {
                ReadTermForBinaryRead();
                return null;
            }
            else
            {
                // read the rest of the message
                response = visa.ReadByteArray(numBytes);
                // clear up the end of buffer marker  
                ReadTermForBinaryRead();
            }

            return response;

        }

        private void ReadTermForBinaryRead()
        {
            // Consumes the terminator after the block: two characters for CR LF, one for LF and
            // none when no termination was detected, so the next read starts at a new reply.
            if (this._TerminationString == _TmCharCrlf)
            {
                visa.ReadString(2);
            }
            else if (this._TerminationString == _TmCharLf)
            {
                visa.ReadString(1);
            }
        }

        /// <summary>
        /// Open clears this flag, and the first query response sets it through
        /// _InitTerminationChar.
        /// </summary>
        private bool _IsInitTerminationChar = false;
    }
}
