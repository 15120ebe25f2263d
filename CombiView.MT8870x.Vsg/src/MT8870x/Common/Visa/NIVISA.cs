/*
 * Drives a VISA session to one instrument, sending commands and reading text or binary replies.
 * Open picks a session type from the resource prefix, clears the device, enables the termination
 * character, sets the timeout and sends two setup commands. Write and both Query overloads then
 * take the same lock. The first query reply after each Open fixes which line ending (CRLF, LF or
 * none) is added to commands and stripped from replies; until then CRLF is used. In simulation
 * mode no I/O happens: writes and queries may show a message box, and queries answer "1".
 */
using System;
using System.Threading;
using System.Windows.Forms;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CvException;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using visa32cs;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa
{
    public class NIVISA
    {
        /// <summary>
        /// Recorded by Open; only IsTcpip reads it.
        /// </summary>
        private enum eSessionType
        {
            Serial,
            MessageBased,
            TCPIP,
            Socket
        }

        private const string _TmCharCrlf = "\r\n";
        private const string _TmCharLf = "\n";
        /// <summary>
        /// One session object for the lifetime of the instance; Close disposes it, but the field
        /// keeps referring to it.
        /// </summary>
        private readonly visa32 visa = new visa32();
        private readonly object _LockObj = new object();
        /// <summary>
        /// Backing field for Instatnce, created on first access; the public constructor still
        /// allows separate instances.
        /// </summary>
        private static NIVISA My;
        private bool _SimulationFlg;
        private bool _SuppressMessageBox = false;
        /// <summary>
        /// Static, so it affects every instance: Open then skips the log and message box, and a
        /// query turns a VISA error into a plain false.
        /// </summary>
        public static bool IsTry = false;
        private eSessionType SessionType;
        /// <summary>
        /// Milliseconds that Write sleeps after each command while still holding the lock; the
        /// constructor sets 0, which disables the pause.
        /// </summary>
        protected int SendEndWaitms;
        private string _TmCharNone = "";
        /// <summary>
        /// CRLF is the default until _InitTerminationChar sees the first reply of a session.
        /// </summary>
        private string _TerminationString = _TmCharCrlf;
        /// <summary>
        /// Cleared by Open so that each new session detects its terminator again.
        /// </summary>
        private bool _IsInitTerminationChar;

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

        public static NIVISA Instatnce
        {
            get
            {
                if (My == null) My = new NIVISA();

                return My;
            }
        }

        public NIVISA()
        {
            SendEndWaitms = 0;
        }

        public string[] FindResource(string expr)
        {
            return visa.FindResources(expr).ToArray();
        }

        public string TerminationString
        {
            get { return _TerminationString; }
        }

        /// <summary>
        /// Runs once per session: the first reply passed in fixes the terminator for every later
        /// Write, Query and binary read. E.g. a first reply "1\n" selects LF, so later commands end
        /// in "\n" and replies lose one trailing "\n".
        /// </summary>
        private void _InitTerminationChar(string res)
        {
            if (_IsInitTerminationChar)
            {
                return;
            }
            _IsInitTerminationChar = true;

            // CRLF is tested first because a reply ending in "\r\n" also ends in "\n" and would
            // otherwise be taken as LF.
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
        /// Open the connection to the passed resource.
        /// </summary>
        /// <param name = "ResourceName">Resource that is used to open the connection</param>
        /// <exception cref = "System.DllNotFoundException">A required native library could not be found.</exception>
        /// <exception cref = "System.Exception">Error connecting to ResourceName.</exception>
        /// <returns></returns>
        public bool Open(string ResourceName)
        {
            var returnValue = true;
            _IsInitTerminationChar = false;

            if (!_SimulationFlg)
            {
                try
                {
                    // All four branches make the same Open call and differ only in the SessionType
                    // recorded. ToUpper makes the prefix and SOCKET checks case-insensitive.
                    if (ResourceName.ToUpper().StartsWith("TCPIP"))
                    {
                        // Determine which connection was used by inspecting the passed ResourceName string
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

                    // Clears the device before configuration so that the setup commands start from
                    // an idle state.
                    visa.Clear();

                    TerminationCharacterEnabled = true;

                    // Set before the setup writes, so they and all later I/O use this value until
                    // TimeOut is changed.
                    visa.Timeout = 15000;

                    // A failed setup write makes Open return false at once, skipping the debug
                    // lines below; the session is left open.
                    returnValue = Write("*CLS;*ESE 49");
                    if (!returnValue)
                    {
                        return returnValue;
                    }

                    returnValue = Write("SYST:LANG NAT");
                    if (!returnValue)
                    {
                        return returnValue;
                    }
                }
                catch (DllNotFoundException)
                {
                    // Rethrown unchanged so that a missing native library is not reported as a
                    // connection error.
                    throw;
                }
                catch (Exception ex)
                {
                    string msg = "Connection error has occurred. ResourceName:{0}";
                    msg = string.Format(msg, ResourceName);
                    if (!IsTry)
                    {
                        CvLog.ErrorLog(msg + "\n" + ex.Message);
                        if (!SuppressMessageBox)
                        {
                            ErrMsgBox.Show(msg);
                        }
                    }
                    // The new exception carries ex.InnerException, not ex itself, so ex.Message
                    // appears only in the error log, and only when IsTry is off.
                    throw new Exception(msg, ex.InnerException);
                }
            }
            // Reached both after a successful open and in simulation mode.
            CvLog.DebugLog("\n--------------------------------------------------");
            CvLog.DebugLog("o", "ResourceName:" + ResourceName);
            return true;
        }

        /// <summary>
        /// Before any Open, SessionType holds its default first value, Serial, so this reports
        /// false.
        /// </summary>
        public bool IsTcpip
        {
            get { return (SessionType == eSessionType.Socket || SessionType == eSessionType.TCPIP); }
        }

        /// <summary>
        /// Returns the session's Address as reported, whether or not the session is TCP/IP.
        /// </summary>
        public string GetIpAddress()
        {
            var Response = "";
            Response = visa.Address;
            return Response;
        }

        /// <summary>
        /// Closes connection to the instrument.
        /// </summary>
        public virtual void Close()
        {
            // The field is readonly and set at construction, so the dispose also runs in
            // simulation mode.
            if (visa != null)
            {
                visa.Dispose();
            }
        }

        /// <summary>
        /// Clear the bus of the instrument.
        /// </summary>
        public virtual void Clear()
        {
            if ((!_SimulationFlg) && visa != null)
            {
                visa.Clear();
            }
        }

        /// <summary>
        /// Gets/Sets the enable status of the termination character.
        /// </summary>
        public bool TerminationCharacterEnabled
        {
            // In simulation mode this reports true without touching the session.
            get
            {
                var Response = true;
                if (!_SimulationFlg)
                {
                    Response = visa.TerminationCharacterEnabled;
                }
                return Response;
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
        /// Write the command to the instrument.
        /// </summary>
        /// <param name = "Command">Command to be written</param>
        /// <returns></returns>
        public virtual bool Write(string Command)
        {
            // Always appends TerminationString, whether or not TerminationCharacterEnabled is set,
            // unlike the queries. A nonzero status or a Visa32Exception gives false; any other
            // exception propagates once the lock is released. The command is logged even when the
            // write fails.
            var returnValue = true;
            if (!_SimulationFlg)
            {
                var obj = _LockObj;
                // Shares _LockObj with both queries, so a write and a query never interleave on
                // the session; the finally block always releases it.
                Monitor.Enter(obj);
                try
                {
                    var msg = Command + TerminationString;
                    var e = visa.Write(msg);

                    if (e != 0)
                    {
                        returnValue = false;
                    }

                    // The sleep happens inside the lock, so other threads also wait for it to end.
                    if (SendEndWaitms > 0)
                    {
                        Thread.Sleep(SendEndWaitms);
                    }
                }
                catch (Visa32Exception)
                {
                    returnValue = false;
                }
                finally
                {
                    Monitor.Exit(obj);
                }
            }
            else
            {
                if (!SuppressMessageBox) MessageBox.Show(@"Write = " + Command, AppletConf.MbCaption);
            }

            CvLog.DebugLog("W", "Cmd:" + Command);
            return returnValue;
        }

        /// <summary>
        /// Returns true only when the status reply has both bits of mask 48 clear. E.g. "1" gives 1
        /// &amp; 48 = 0, so true; "32" gives 32, so false. A non-numeric reply, or the null left by
        /// a failed query, fails TryParse and gives false.
        /// </summary>
        public bool SendCheck()
        {
            var Res = "";
            var intRes = 0;

            Query("*ESR?", out Res);
            if (!int.TryParse(Res, out intRes))
            {
                return false;
            }
            var Resultant = intRes & 48;

            if (Resultant != 0)
            {
                return false;
            }

            return true;
        }

        private void _SysErrMsg(string cmd, Exception e)
        {
            var msg = "Command:" + cmd + "\n" + e.Message;
            CvLog.ErrorLog(msg);
            CvLog.ErrorLog(e.StackTrace);

            if (!SuppressMessageBox)
            {
                ErrMsgBox.Show(msg);
            }
        }

        private void _SysErrMsg(string cmd, int countToRead, Exception e)
        {
            var msg = "Command:" + cmd + ", ReadCount:" + countToRead;

            msg = msg + "\n" + e.Message;
            CvLog.ErrorLog(msg);
            CvLog.ErrorLog(e.StackTrace);

            if (!SuppressMessageBox)
            {
                ErrMsgBox.Show(msg);
            }
        }

        /// <summary>
        /// Always throws. Two status codes become specific exception types and any other code is
        /// rethrown; the queries catch the result so they can log it.
        /// </summary>
        private void _VisaErrorProc(string command, Visa32Exception e)
        {
            switch (e.ErrorCode)
            {
                case 0xBFFF0015: //CvVisaTimeoutException
                    throw new CvVisaTimeoutException("cmd:[{0}],message:{1},Timeout", new[] { command, e.Message });
                case 0xBFFF00A6: // CvVisaSystemError
                    throw new CvVisaSystemError("cmd:[{0}],message:{1},Connection Lost", new[] { command, e.Message });
                default:
                    throw e;
            }
        }

        /// <summary>
        /// A nonzero status gives false, yet the response is still processed and returned.
        /// Visa32Exceptions pass through _VisaErrorProc and are caught again, so callers get false
        /// plus a log entry and message box rather than an exception; with IsTry set, false comes
        /// silently. Response stays null when the query throws.
        /// </summary>
        public virtual bool Query(string Command, out string Response)
        {
            CvLog.DebugLog("Q", "Cmd:" + Command);
            var returnValue = true;
            Response = null;
            if (!_SimulationFlg)
            {
                var obj = _LockObj;
                Monitor.Enter(obj);
                try
                {
                    // Adds the terminator only when it is enabled; before the session's first
                    // reply, that terminator is the CRLF default.
                    var msg = AddTerminationCharacter(Command);
                    var e = visa.Query(msg, out Response);

                    if (e != 0)
                    {
                        returnValue = false;
                    }
                    // Must run before the strip below, which uses the terminator just detected.
                    // E.g. a first reply "ABC\r\n" selects CRLF and is then returned as "ABC".
                    _InitTerminationChar(Response);
                    Response = RemoveTerminationCharacter(Response);
                }
                catch (Visa32Exception ex)
                {
                    if (IsTry)
                    {
                        returnValue = false;
                    }
                    else
                    {
                        try
                        {
                            _VisaErrorProc(Command, ex);
                        }
                        catch (Exception ex2)
                        {
                            _SysErrMsg(Command, ex2);
                            returnValue = false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (!IsTry)
                    {
                        _SysErrMsg(Command, ex);
                    }
                    returnValue = false;
                }
                finally
                {
                    Monitor.Exit(obj);
                }
            }
            else
            {
                if (!SuppressMessageBox) MessageBox.Show(@"Query = " + Command, AppletConf.MbCaption);
                // The fixed answer "1" lets SendCheck pass in simulation, since 1 & 48 = 0.
                Response = "1";
            }
            CvLog.DebugLog("Q", "Res:" + Response);
            return returnValue;
        }

        /// <summary>
        /// Unlike the other overload, its generic catch logs even when IsTry is set.
        /// </summary>
        public virtual bool Query(string Command, int CountToRead, out string Response)
        {
            CvLog.DebugLog("Q", "Cmd:" + Command);
            var returnValue = true;
            Response = null;
            if (!_SimulationFlg)
            {
                var obj = _LockObj;
                Monitor.Enter(obj);
                try
                {
                    string msg = AddTerminationCharacter(Command);
                    // This overload gets no status code, so failure is signalled only by an
                    // exception.
                    Response = visa.Query(msg, CountToRead);
                    _InitTerminationChar(Response);
                    Response = RemoveTerminationCharacter(Response);
                }
                catch (Visa32Exception e)
                {
                    if (IsTry)
                    {
                        returnValue = false;
                    }
                    else
                    {
                        try
                        {
                            _VisaErrorProc(Command, e);
                        }
                        catch (Exception ex)
                        {
                            _SysErrMsg(Command, CountToRead, ex);
                            returnValue = false;
                        }
                    }
                }
                catch (Exception e)
                {
                    _SysErrMsg(Command, CountToRead, e);
                    returnValue = false;
                }
                finally
                {
                    Monitor.Exit(obj);
                }
            }
            else
            {
                if (!SuppressMessageBox) MessageBox.Show(@"Query = " + Command, AppletConf.MbCaption);
                Response = "1";
            }
            CvLog.DebugLog("Q", "Res:" + Response);
            return returnValue;
        }

        /// <summary>
        /// Gets/Sets the size of time-out for response when an operation is done.
        /// </summary>
        public int TimeOut
        {
            get
            {
                var Response = 0;
                // Reads the session even in simulation mode; a stored value above int.MaxValue
                // comes back negative after the cast.
                Response = (int)visa.Timeout;
                return Response;
            }
            // A negative value wraps in the unsigned cast, e.g. -1 becomes 4294967295.
            set { visa.Timeout = (uint)value; }
        }

        private string AddTerminationCharacter(string cmd)
        {
            if (TerminationCharacterEnabled)
            {
                cmd += TerminationString;
            }
            return cmd;
        }

        private string RemoveTerminationCharacter(string res)
        {
            // Strips a single trailing terminator. E.g. with LF selected, "OK\n" becomes "OK";
            // with CRLF selected, a reply ending only in "\n" is returned unchanged.
            if (TerminationCharacterEnabled && res.EndsWith(TerminationString))
            {
                var i = res.Length - TerminationString.Length;
                res = res.Remove(i, TerminationString.Length);
            }
            return res;
        }

        /// <summary>
        /// Parses a definite-length block: "#", one digit giving how many length digits follow,
        /// then the length, then the data and a terminator. E.g. "#3128" reads the three digits
        /// "128" and then 128 bytes. This read takes no lock and works without regard to simulation
        /// mode. A malformed header throws after partial reads, leaving the rest of the reply
        /// unread.
        /// </summary>
        public byte[] ReadBinaryResponse()
        {
            var response = visa.ReadString(1);
            if (response == "#")
            {
                var sizeOfInt = visa.ReadString(1);
                var numOfChars = 0;
                // TryParse avoids invalid input.
                var result1 = Int32.TryParse(sizeOfInt, out numOfChars);
                if (result1)
                {
                    var numOfBytes = visa.ReadString(numOfChars);
                    var numOfBytesOut = 0;
                    var result2 = Int32.TryParse(numOfBytes, out numOfBytesOut);
                    if (result2)
                    {
                        // Only the exact header "#10" counts as an empty block and returns null. A
                        // longer zero length such as "#200" goes on to read zero bytes.
                        if (numOfChars == 1 && numOfBytesOut == 0)
                        {
                            //Clear the termination char
                            ReadTermForBinaryRead();
                            return null;
                        }
                        var waveformData = visa.ReadByteArray(numOfBytesOut);

                        // Clear out CRLF
                        ReadTermForBinaryRead();

                        return waveformData;
                    }
                    throw new Exception(
                        string.Format(
                            "Failed to decode binary header. Could not convert {0} to number of bytes.",
                            numOfBytes));
                }
                throw new Exception(
                    string.Format(
                        "Failed to decode binary header. Could not convert {0} to number of characters.",
                        sizeOfInt));
            }
            throw new Exception("Failed to decode binary header. # character not found.");
        }

        /// <summary>
        /// Consumes the terminator that follows the block. Its length follows the terminator
        /// detected by the session's first query, or the CRLF default if no query has run yet.
        /// Nothing is read when no terminator was detected.
        /// </summary>
        private void ReadTermForBinaryRead()
        {
            if (_TerminationString == _TmCharCrlf)
            {
                visa.ReadString(2);
            }
            else if (_TerminationString == _TmCharLf)
            {
                visa.ReadString(1);
            }
        }
    }
}
