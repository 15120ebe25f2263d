/*
 * Wraps a visa32 session so callers can drive an instrument with plain string commands and
 * queries. Open derives a session type from the resource name, clears the device, enables
 * termination characters, sets a 15000 ms timeout and sends two setup commands. Write and both
 * Query overloads run their session calls under one static lock shared by all instances. The first
 * query reply fixes the termination string that later commands append and that replies are trimmed
 * of, and ReadBinaryResponse uses the same string. With SimulationFlg set, Open, Clear, Write and
 * Query leave the device alone: commands only appear in message boxes and queries answer "1".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using MessageBox = System.Windows.Forms.MessageBox;
using visa32cs;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa
{
    /// <summary>
    /// ビザラッパー
    /// </summary>
    /// <remark>
    /// このビザは、C#（Charp）の不慣れな特殊面をできるだけ失くし、
    /// 通常のビザ同様のインクワイア構造での運用ができる
    /// </remark>
    public class NIVISA
    {
        /// <summary>
        /// Session kind recorded by Open from the resource name; only IsTcpip reads it.
        /// </summary>
        private enum eSessionType
        {
            Serial,
            MessageBased,
            TCPIP,
            Socket
        }

        /// <summary>
        /// VISA status codes that _VisaErrorProc turns into the timeout and connection-lost
        /// exceptions; any other code is rethrown unchanged.
        /// </summary>
        private const uint VI_ERROR_TMO = 0xBFFF0015;
        private const uint VI_ERROR_CONN_LOST = 0xBFFF00A6;

        /// <summary>
        /// Static, so every NIVISA instance, including the Instatnce singleton, shares this one
        /// lock for Write and Query.
        /// </summary>
        private static readonly object _VisaLock = new object();

        private visa32 visa = new visa32();
        private bool _SimulationFlg = false;
        private bool _SuppressMessageBox = false;
        private const string _TmCharCrlf = "\r\n";
        private const string _TmCharLf = "\n";
        /// <summary>
        /// Used when the first reply ends with neither CRLF nor LF; appending it adds nothing, and
        /// stripping it removes nothing.
        /// </summary>
        private string _TmCharNone = "";
        private static NIVISA My;
        /// <summary>
        /// Starts as CRLF and changes only in _InitTerminationChar, so writes sent before the first
        /// query reply, such as the setup writes in Open, end with CRLF; a later Open keeps the
        /// last detected value until the next reply.
        /// </summary>
        private string _TerminationString = _TmCharCrlf;
        /// <summary>
        /// Pause in milliseconds after each Write call that returns from the session without
        /// throwing; 0, the constructor default, means no pause.
        /// </summary>
        protected int SendEndWaitms;

        public bool SimulationFlg
        {
            get { return _SimulationFlg; }
            set { _SimulationFlg = value; }
        }
        public bool SuppressMessageBox
        {
            get { return _SuppressMessageBox; }
            set { _SuppressMessageBox = value; }
        }



        /// <summary>
        /// Static, so it affects all instances: when true, Open skips the error log and message
        /// box, and VISA exceptions in either Query become a silent false.
        /// </summary>
        public static bool IsTry = false;
        eSessionType SessionType;
        /// <summary>
        /// コントラクタ
        /// </summary>
        public NIVISA()
        {
            SendEndWaitms = 0;
        }

        /// <summary>
        /// ビザリソースの取得
        /// </summary>
        /// <param name="expr"></param>
        /// <returns></returns>
        public string[] FindResource(string expr)
        {
            // Passes the VISA search expression through and copies the matching resource names
            // into an array.
            return this.visa.FindResources(expr).ToArray();
        }

        public string TerminationString
        {
            get
            {
                return _TerminationString;
            }
        }

        private bool _IsInitTerminationChar;
        /// <summary>
        /// Runs once per Open: the first reply's ending picks the termination string and later
        /// replies are ignored; e.g. a first reply "1\n" selects LF.
        /// </summary>
        private void _InitTerminationChar(string res)
        {
            if (_IsInitTerminationChar)
            {
                return;
            }
            _IsInitTerminationChar = true;
            // CRLF must be tested before LF, because a reply ending in CRLF also ends in LF.
            if (res.EndsWith(_TmCharCrlf))
            {
                _TerminationString = _TmCharCrlf;
            }
            else if (res.EndsWith(_TmCharLf))
            {
                _TerminationString = _TmCharLf;
            }
            else
            {
                _TerminationString = _TmCharNone;
            }
        }

        /// <summary>
        /// 指定の機器へのアクセスを可能にする
        /// </summary>
        /// <param name="ResourceName"></param>
        /// <returns></returns>
        public bool Open(string ResourceName)
        {
            bool ret = true;
            // Cleared so the first query reply after this Open detects the termination string
            // again.
            _IsInitTerminationChar = false;
            if (_SimulationFlg == false)
            {
                try
                {
                    // Resource names are matched case-insensitively: TCPIP names containing SOCKET
                    // become Socket, other TCPIP names TCPIP, ASRL names Serial, and anything else
                    // MessageBased; every branch opens the session the same way.
                    if (ResourceName.ToUpper().StartsWith("TCPIP") == true)
                    {
                        if (ResourceName.ToUpper().Contains("SOCKET") == true)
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
                    else if (ResourceName.ToUpper().StartsWith("ASRL") == true)
                    {
                        visa.Open(ResourceName);
                        SessionType = eSessionType.Serial;
                    }
                    else
                    {
                        visa.Open(ResourceName);
                        SessionType = eSessionType.MessageBased;
                    }

                    // The device is cleared and the timeout set before any setup command is sent,
                    // so those commands already run with the 15000 ms limit.
                    visa.Clear();
                    visa.TerminationCharacterEnabled = true;
                    visa.Timeout = 15000;
                    // 49 = 1 + 16 + 32 sets the *ESE mask; 16 and 32 are the same bits that
                    // SendCheck tests with 48. A false Write returns false at once, skipping the
                    // second command and the connection log.
                    ret = this.Write("*CLS;*ESE 49");
                    if (ret == false)
                    {
                        return ret;
                    }
                    ret = Write("SYST:LANG NAT");
                    if (ret == false)
                    {
                        return ret;
                    }

                }
                catch (DllNotFoundException)
                {
                    // そのまま外にスローする（それがないと、Closeが何度も来る）
                    throw;
                }
                catch (Exception err)
                {
                    string message = "Connection error has occurred. ResourceName:{0}";
                    message = string.Format(message, ResourceName);
                    // With IsTry set the failure is neither logged nor shown, but the new
                    // exception below is still thrown.
                    if (IsTry == false)
                    {
                        CvLog.ErrorLog(message + "\n" + err.Message);
                        if (this._SuppressMessageBox == false)
                        {
                            ErrMsgBox.Show(message);
                        }
                    }
                    // The new exception carries the resource name and the caught exception's
                    // InnerException as its inner exception.
                    throw new System.Exception(message, err.InnerException);
                }
            }
            // Also reached in simulation, where no session is opened and Open returns true.
            CvLog.DebugLog("\n--------------------------------------------------");
            CvLog.DebugLog("o", "ResourceName:" + ResourceName);
            return true;
        }

        public bool IsTcpip
        {
            get
            {
                // Before any Open, SessionType holds its default, Serial, so this returns false.
                return (this.SessionType == eSessionType.Socket ||
                        this.SessionType == eSessionType.TCPIP) ? true : false;
            }
        }

        public string GetIpAddress()
        {
            string ip_address_value = "";
            ip_address_value = this.visa.Address;
            return ip_address_value;
        }

        public static NIVISA Instatnce
        {
            get
            {
                // Creates the shared instance on first access and returns the same object
                // afterwards.
                if (My == null)
                {
                    My = new NIVISA();
                }
                return My;
            }
        }

        /// <summary>
        /// 接続の切断（使わなくて良等）
        /// </summary>
        public virtual void Close()
        {
            // Disposes the session whether or not simulation is on; the field is not reset, so it
            // stays non-null.
            if (this.visa != null)
                this.visa.Dispose();
        }

        /// <summary>
        /// 指定機器のバッファをきれいにする
        /// </summary>
        public virtual void Clear()
        {
            if (_SimulationFlg == false)
            {
                if (this.visa != null)
                    this.visa.Clear();
            }
        }

        /// <summary>
        /// ターミネージョン文字のON（true）OFFの（false）
        /// </summary>
        public bool TerminationCharacterEnabled
        {
            set
            {
                if (_SimulationFlg == false)
                {
                    visa.TerminationCharacterEnabled = value;
                }
            }
            get
            {
                // Reports true in simulation without touching the session.
                bool ret = true;
                if (_SimulationFlg == false)
                {
                    ret = visa.TerminationCharacterEnabled;
                }
                return ret;
            }
        }

        /// <summary>
        /// 何か指令を機器に送る
        /// </summary>
        /// <param name="Command">指令</param>
        /// <returns></returns>
        public virtual bool Write(string Command)
        {
            bool ret = true;
            if (_SimulationFlg == false)
            {
                // ビザを呼び出す場合は、アプレット横断的な排他が必要
                lock (_VisaLock)
                {
                    try
                    {
                        // Write always appends TerminationString, while Query appends it only
                        // while TerminationCharacterEnabled is true.
                        string sendCmd = Command + TerminationString;
                        int lret = visa.Write(sendCmd);
                        // A non-zero status marks failure, but the configured pause still follows.
                        if (lret != 0)
                        {
                            ret = false;
                        }
                        if (SendEndWaitms > 0)
                        {
                            System.Threading.Thread.Sleep(SendEndWaitms);
                        }
                    }
                    catch (Visa32Exception)
                    {
                        // A VISA exception from the write becomes false with no log or message;
                        // other exceptions leave this method.
                        ret = false;
                    }
                }
            }
            else
            {
                // In simulation the command is only shown, unless suppressed, and true is
                // returned.
                if (this._SuppressMessageBox == false)
                {
                    MessageBox.Show("Write = " + Command, AppletConf.MbCaption);
                }
            }

            // Logged in every mode, including after a failed write.
            CvLog.DebugLog("W", "Cmd:" + Command);

            return ret;
        }

        /// <summary>
        /// エラーチェックのクエリを機器に送る
        /// </summary>
        /// <returns></returns>
        public bool SendCheck()
        {
            string resString = "";
            int resInt = 0;
            // Query's return value is not checked; only the reply decides the outcome, and a null
            // or non-numeric reply gives false. In simulation the reply "1" gives 1 & 48 = 0, so
            // true.
            this.Query("*ESR?", out resString);
            if (int.TryParse(resString, out resInt) == false)
            {
                // *ESR?の応答がおかしければ、終了
                return false;
            }
            // 48 = 16 + 32 selects bits 4 and 5 of the IEEE 488.2 standard event status register,
            // execution error and command error; e.g. a reply of 33 gives 33 & 48 = 32, so false.
            int nowStatus = resInt & 48;
            if (nowStatus != 0)
            {
                // 実行エラーがあれば、エラー終了
                return false;
            }
            return true;
        }

        /// <summary>
        /// クエリ送信時のシステムエラー時、
        /// コンソール・ログ・メッセージボックスに出力する。
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="e"></param>
        private void _SysErrMsg(string cmd, Exception e)
        {
            // Logs the command and message, then the stack trace, and shows the message unless
            // SuppressMessageBox is set.
            string msg = "Command:" + cmd + "\n" + e.Message;
            CvLog.ErrorLog(msg);
            CvLog.ErrorLog(e.StackTrace);
            if (this._SuppressMessageBox == false)
            {
                ErrMsgBox.Show(msg);
            }
        }
        private void _SysErrMsg(string cmd, int countToRead, Exception e)
        {
            // Same reporting as the overload above, with the requested read count added to the
            // message.
            string msg = "Command:" + cmd + ", ReadCount:" + countToRead;
            msg = msg + "\n" + e.Message;
            CvLog.ErrorLog(msg);
            CvLog.ErrorLog(e.StackTrace);
            if (this._SuppressMessageBox == false)
            {
                ErrMsgBox.Show(msg);
            }
        }

        private void _VisaErrorProc(string command, Visa32Exception e)
        {
            uint errorCode = e.ErrorCode;
            // Always throws: timeout and connection-lost codes become CvVisaTimeoutException and
            // CvVisaSystemError carrying the command and message, and any other code rethrows the
            // caught exception. Both Query overloads catch the result and report it.
            switch (errorCode)
            {
                case VI_ERROR_TMO:
                    throw new CvVisaTimeoutException("cmd:[{0}],message:{1},Timeout", new string[] { command, e.Message });
                case VI_ERROR_CONN_LOST:
                    throw new CvVisaSystemError("cmd:[{0}],message:{1},Connection Lost", new string[] { command, e.Message });
            }

            throw e;
        }

        /// <summary>
        /// －クエリ－
        /// クエリーと応答
        /// </summary>
        /// <param name="Command">指令文字列</param>
        /// <param name="Response">クエリー結果</param>
        /// <returns>送信の結果</returns>
        public virtual bool Query(string Command, out string Response)
        {
            // Logged before the lock is taken, so the log shows the command even while another
            // call holds the lock.
            CvLog.DebugLog("Q", "Cmd:" + Command);
            bool ret = true;
            // Set to null first so that the out parameter is assigned on every path.
            Response = null;
            if (_SimulationFlg == false)
            {
                // ビザを呼び出す場合は、アプレット横断的な排他が必要
                lock (_VisaLock)
                {
                    try
                    {
                        string sendCmd = AddTerminationCharacter(Command);
                        int lret = visa.Query(sendCmd, out Response);
                        // A non-zero status marks failure, but the reply is still processed,
                        // trimmed and returned.
                        if (lret != 0)
                        {
                            ret = false;
                        }
                        // 初期化処理を実施する。
                        _InitTerminationChar(Response);

                        // Strips one trailing termination string; e.g. with CRLF detected,
                        // "+0.5\r\n" becomes "+0.5", while a reply that ends differently is left
                        // unchanged.
                        Response = RemoveTerminationCharacter(Response);
                    }
                    catch (Visa32Exception visaErr)
                    {
                        // With IsTry set, VISA errors are a silent false; otherwise the mapped
                        // exception from _VisaErrorProc is caught, logged and shown here, so the
                        // method returns false instead of throwing.
                        if (IsTry == true)
                        {
                            ret = false; //Tryは、失敗は自然な流れとして扱う
                        }
                        else
                        {
                            try
                            {
                                _VisaErrorProc(Command, visaErr);
                            }
                            catch (Exception addErr)
                            {
                                _SysErrMsg(Command, addErr);
                                ret = false;
                            }
                        }
                    }
                    catch (Exception er)
                    {
                        // Other exceptions, such as an EndsWith call on a null reply, are reported
                        // unless IsTry is set, and the method returns false in both cases.
                        if (IsTry == false)
                        {
                            _SysErrMsg(Command, er);
                        }
                        ret = false;
                    }
                }
            }
            else
            {
                if (this._SuppressMessageBox == false)
                {
                    MessageBox.Show("Query = " + Command, AppletConf.MbCaption);
                }
                // A simulated query always answers "1" and succeeds.
                Response = "1";
            }

            // The reply is logged even on failure, when it may still be null.
            CvLog.DebugLog("Q", "Res:" + Response);
            return ret;
        }

        /// <summary>
        /// －クエリ－
        /// クエリーと応答
        /// </summary>
        /// <param name="Command">指令文字列</param>
        /// <param name="CountToRead">電文受取量</param>
        /// <param name="Response">クエリー結果</param>
        /// <returns>送信の結果</returns>
        public virtual bool Query(string Command, int CountToRead, out string Response)
        {
            CvLog.DebugLog("Q", "Cmd:" + Command);
            bool ret = true;
            Response = null;
            // This overload also takes _VisaLock, so it is serialised against Write and the
            // other Query.
            if (_SimulationFlg == false)
            {
                lock (_VisaLock)
                {
                try
                {
                    string sendCmd = AddTerminationCharacter(Command);
                    // This session call returns the reply directly and gives no status code, so
                    // ret stays true unless an exception occurs.
                    Response = visa.Query(sendCmd, CountToRead);
                    // 初期化処理を実施する。
                    _InitTerminationChar(Response);

                    Response = RemoveTerminationCharacter(Response);
                }
                // 例外フィルタで判定せず、トライ中なら無視する
                catch (Visa32Exception visaErr)
                {
                    // Same IsTry handling as the other overload, but the report also includes the
                    // read count.
                    if (IsTry == true)
                    {
                        //Tryは、失敗は自然な流れとして扱う
                        ret = false;
                    }
                    else
                    {
                        try
                        {
                            _VisaErrorProc(Command, visaErr);
                        }
                        catch (Exception addErr)
                        {
                            _SysErrMsg(Command, CountToRead, addErr);
                            ret = false;
                        }
                    }
                }
                catch (Exception er)
                {
                    // Unlike the other overload, non-VISA exceptions are reported even when IsTry
                    // is set.
                    _SysErrMsg(Command, CountToRead, er);
                    ret = false;
                }
                }
            }
            else
            {
                if (this._SuppressMessageBox == false)
                {
                    MessageBox.Show("Query = " + Command, AppletConf.MbCaption);
                }
                Response = "1";
            }

            CvLog.DebugLog("Q", "Res:" + Response);
            return ret;
        }

        /// <summary>
        /// タイムアウトの取得
        /// </summary>
        public int TimeOut
        {
            get
            {
                int getTimeOut = 0;
                // Reads and writes the session timeout in milliseconds directly, without checking
                // SimulationFlg.
                getTimeOut = (int)visa.Timeout;
                return getTimeOut;
            }
            set
            {
                visa.Timeout = (uint)value;
            }
        }

        private string AddTerminationCharacter(string cmd)
        {
            // Used only by the Query overloads, so queries follow the current termination setting
            // while Write does not.
            if (this.TerminationCharacterEnabled == true)
            {
                cmd += this.TerminationString;
            }
            return cmd;
        }
        private string RemoveTerminationCharacter(string res)
        {
            if (this.TerminationCharacterEnabled == true)
            {
                // With an empty termination string, EndsWith is true and zero characters are
                // removed, so the reply is unchanged.
                if (res.EndsWith(this.TerminationString))
                {
                    int len = res.Length - this.TerminationString.Length;
                    res = res.Remove(len, this.TerminationString.Length);
                }
            }
            return res;
        }

        /// <summary>
        /// This func decodes header and reads binary block from VISA
        /// </summary>
        /// <returns>Array of bytes decoded from binary response.</returns>
        public byte[] ReadBinaryResponse()
        {
            // Parses an IEEE 488.2 definite-length block: '#', one digit giving how many count
            // digits follow, the count, then that many bytes. E.g. the header "#3512" gives 3
            // digits and a count of 512, so 512 bytes are read before the trailing terminator.
            string startFlag = visa.ReadString(1);
            if (startFlag == "#")
            {
                string firstHeaderNumber = visa.ReadString(1);
                int firstHeaderNumberAsInt = 0;
                if (!Int32.TryParse(firstHeaderNumber, out firstHeaderNumberAsInt))
                {
                    throw new Exception(string.Format("Failed to decode binary header. Could not convert {0} to number of characters.", firstHeaderNumber));
                }
                string byteStr = visa.ReadString(firstHeaderNumberAsInt);
                int byteLen = 0;
                if (!Int32.TryParse(byteStr, out byteLen))
                {
                    throw new Exception(string.Format("Failed to decode binary header. Could not convert {0} to number of bytes.", byteStr));
                }
                // Only the exact header "#10" counts as empty and returns null; a zero count with
                // a longer header, such as "#200", goes to ReadByteArray(0).
                if ((firstHeaderNumberAsInt == 1) && (byteLen == 0))
                {
                    ReadTermForBinaryRead();
                    return null;
                }
                else
                {
                    byte[] returnByteArray = visa.ReadByteArray(byteLen);
                    ReadTermForBinaryRead();
                    return returnByteArray;
                }
            }
            else
            {
                throw new Exception("Failed to decode binary header. # character not found.");
            }
        }

        private void ReadTermForBinaryRead()
        {
            // Consumes the terminator after the block according to the detected termination
            // string: two characters for CRLF, one for LF, and none when no terminator was
            // detected.
            if (_TerminationString == NIVISA._TmCharCrlf)
            {
                visa.ReadString(2);
            }
            else if (_TerminationString == NIVISA._TmCharLf)
            {
                visa.ReadString(1);
            }
        }

    }
}
