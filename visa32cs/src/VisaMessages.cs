/*
 * Wraps the native VISA library (visa32.dll) in a class that opens one instrument session, writes
 * commands, reads replies and manages session attributes and service-request events. A static
 * resource manager session is opened on first need and shared by every instance. Each instance
 * keeps its own session handle in _instrument, which Open fills and CloseInstrument clears. Most
 * native calls have their status checked right after the call: a few named success or warning
 * codes are accepted, and any other non-zero status becomes a Visa32Exception carrying the code.
 * The event and handler hooks are empty here and are filled in by subclasses such as gpib; Dispose
 * runs them in a fixed order before closing the session.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace visa32cs
{
    /// <summary>
    /// One instance can be opened again and again: Open first disposes any session it holds and
    /// then clears the disposed flag.
    /// </summary>
    public class visa32 : IDisposable
    {
        // viSetAttribute VI_ATTR_TMO_VALUE
        [CLSCompliant(false)]protected const uint VI_ATTR_TMO_VALUE = 0x3FFF001A;
        // viSetAttribute VI_ATTR_TERMCHAR_EN
        [CLSCompliant(false)]protected const uint VI_ATTR_TERMCHAR_EN = 0x3FFF0038;
        // viSetAttribute VI_ATTR_TERMCHAR
        [CLSCompliant(false)]protected const uint VI_ATTR_TERMCHAR    = 0x3FFF0018;
        // viOpenDefaultRM Return
        [CLSCompliant(false)]protected const uint VI_ERROR_RSRC_NFOUND= 0xBFFF0011;
        // Warning
        [CLSCompliant(false)]protected const uint VI_SUCCESS_TERM_CHAR = 0x3FFF0005;
        /// <summary>
        /// These codes and VI_SUCCESS_TERM_CHAR above are non-negative success or warning statuses.
        /// Each call accepts only the ones it compares against explicitly, so any other non-zero
        /// status, even a success code, still throws.
        /// </summary>
        [CLSCompliant(false)]protected const uint VI_SUCCESS_MAX_CNT   = 0x3FFF0006;
        [CLSCompliant(false)]protected const uint VI_WARN_CONFIG_NLOADED=0x3FFF0077;
        [CLSCompliant(false)]protected const uint VI_WARN_NSUP_ATTR_STATE =0x3FFF0084;
        [CLSCompliant(false)]protected const uint VI_SUCCESS_EVENT_EN = 0x3FFF0002;
        [CLSCompliant(false)]protected const uint VI_SUCCESS_EVENT_DIS = 0x3FFF0003;
        [CLSCompliant(false)]protected const uint VI_SUCCESS_QUEUE_EMPTY= 0x3FFF0004;

        /// <summary>
        /// Boolean attribute values as sent to viSetAttribute and read back from viGetAttribute.
        /// </summary>
        [CLSCompliant(false)]protected const uint VI_TRUE     = 1;
        [CLSCompliant(false)]protected const uint VI_FALSE    = 0;

        /// <summary>
        /// Default for OpenTimeout, which Open passes to viOpen.
        /// </summary>
        protected const int VI_TMO = 0;   // varaible length timeout

        [CLSCompliant(false)]
        public virtual uint DefaultBufferSize
        {
            get { return _defaultBufferSize; }
            set{
                // The buffer is reallocated only when the size really changes. It is the chunk
                // buffer that Read uses, so the size sets how many bytes each viRead inside a Read
                // can return.
                if (_defaultBufferSize != value)
                {
                    _defaultBufferSize = value;
                    _buffer = new byte[_defaultBufferSize];
                }
            }
        }
        [CLSCompliant(false)]
        public virtual uint Timeout
        {
            get{
                uint ret=0;
                UIntPtr ptr = UIntPtr.Zero;
                // The attribute value arrives in a pointer-sized slot and is narrowed to 32 bits.
                // Any non-zero status, warnings included, throws.
                int viret = viGetAttribute(_instrument.ToUInt32(), VI_ATTR_TMO_VALUE, ref ptr);
                if (viret != 0)
                {
                    throw new Visa32Exception("viGetAttribute Error. ret=0x" +viret.ToString("X") + ". VI_ATTR_TMO_VALUE", (uint)viret);
                }
                ret = ptr.ToUInt32();
                 return ret;
            }
            set{
                // Only VI_WARN_NSUP_ATTR_STATE is tolerated on set, so the setter returns quietly
                // when the session reports that state as unsupported. Every other non-zero status
                // throws.
                int viret = viSetAttribute((_instrument ).ToUInt32(), VI_ATTR_TMO_VALUE, value);
                if (viret != 0)
                {
                    // VI_WARN_NSUP_ATTR_STATE
                    if (viret != (int)visa32.VI_WARN_NSUP_ATTR_STATE)
                    {
                        throw new Visa32Exception("viSetAttribute Error. ret=0x" + viret.ToString("X") + ". " + value, (uint)viret);
                    }
                }
            }

        }
        public virtual bool TerminationCharacterEnabled
        {
            get
            {
                uint val = VI_TRUE;
                UIntPtr ptr = UIntPtr.Zero;
                int ret = viGetAttribute(_instrument.ToUInt32(), VI_ATTR_TERMCHAR_EN, ref ptr);
                if (ret != 0)
                {
                    throw new Visa32Exception("viGetAttribute Error. ret=0x" + ret.ToString("X") + ". VI_ATTR_TERMCHAR_EN", (uint)ret);
                }
                val = ptr.ToUInt32();
                // Only a value exactly equal to VI_TRUE reads as true; any other value, not just
                // VI_FALSE, reads as false.
                if (val == VI_TRUE)
                {
                    return true;
                }
                return false;
            }
            set
            {
                uint val = VI_TRUE;
                if (!value) val = VI_FALSE;
                int ret = viSetAttribute(_instrument.ToUInt32(), VI_ATTR_TERMCHAR_EN, val);
                if (ret != 0)
                {
                    // VI_WARN_NSUP_ATTR_STATE
                    if (ret != (int)visa32.VI_WARN_NSUP_ATTR_STATE)
                    {
                        throw new Visa32Exception("viSetAttribute Error. ret=0x" + ret.ToString("X") + ". VI_ATTR_TERMCHAR_EN", (uint)ret);
                    }
                }
            }
        }
        public virtual byte TerminationCharacter
        {
            get
            {
                UIntPtr ptr = UIntPtr.Zero;
                int ret = viGetAttribute(_instrument.ToUInt32(), VI_ATTR_TERMCHAR, ref ptr);
                if (ret != 0)
                {
                    throw new Visa32Exception("viGetAttribute Error. ret=0x" + ret.ToString("X") + ". VI_ATTR_TERMCHAR", (uint)ret);
                }
                uint checkval = (uint)ptr.ToUInt32();
                // Only the low byte is kept; a returned 0x10A would yield 0x0A.
                return (byte)checkval;
            }
            set
            {
                // The byte is widened to UInt32 for the native call.
                int ret = viSetAttribute(_instrument.ToUInt32(), VI_ATTR_TERMCHAR, value);
                if (ret != 0)
                {
                    // VI_WARN_NSUP_ATTR_STATE
                    if (ret != (int)visa32.VI_WARN_NSUP_ATTR_STATE)
                    {
                        throw new Visa32Exception("viSetAttribute Error. ret=0x" + ret.ToString("X") + ". VI_ATTR_TERMCHAR", (uint)ret);
                    }
                }
            }
        }
        /// <summary>
        /// get target minimum address
        /// for now, support only "TCPIP" or "GPIB".
        /// NG: "TCPIP0::192.168.2.20::inst0::INSTR"
        /// OK: "192.168.2.20"
        /// </summary>
        public virtual string Address
        {
            // Stays null until Open parses a TCPIP or GPIB resource string. For any other string
            // it keeps whatever a previous Open set.
            get { return _address; }
        }

        /// <summary>
        /// Callback function is called by CallbackContext
        /// </summary>
        public virtual Boolean SynchronizeCallbacks
        {
            // When true, ServiceHandler calls the subscriber inside the callback itself; when
            // false it queues the subscriber with BeginInvoke and returns at once.
            get { return _syncCallbacks; }
            set { _syncCallbacks = value; }
        }
        
        /// <summary>
        /// Timeout to open insrument
        /// </summary>
        [CLSCompliant(false)]
        public uint OpenTimeout { get; set; }

        /// <summary>
        /// Service request event
        /// </summary>
        [CLSCompliant(false)]
        public virtual event Visa32EventHandler ServiceRequest
        {
            add
            {
                // InstallHandler runs first, so if it fails the exception is thrown before the
                // delegate is stored. The assignment replaces any earlier subscriber, so only the
                // most recent handler is kept.
                InstallHandler();
                _serviceRequest = value;
            }
            remove
            {
                // Removal ignores which delegate is passed: it uninstalls the native handler and
                // drops the stored subscriber, whatever it was.
                UninstallHandler();
                _serviceRequest = null;
            }
        }
        
        public visa32()
        {
            _buffer = new byte[_defaultBufferSize];
            Random rand = new Random();
            // The random user handle lies in 0 to Int32.MaxValue - 1 and is fixed for the life of
            // the object. It is passed as a UIntPtr when the handler is installed and uninstalled.
            _userhandle = (uint)rand.Next(0, Int32.MaxValue);
            _puserhandle = new UIntPtr(_userhandle);
            rand = null;
            OpenTimeout = VI_TMO;
        }

        ~visa32()
        {
            // Runs the same cleanup as Dispose if the object was never disposed.
            Dispose(false);
        }

#region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            // Finalize
            GC.SuppressFinalize(this);
        }
#endregion
        
        /// <summary>
        /// Open device.
        /// This function must be overloaded.
        /// </summary>
        /// <param name="resource">Instrument resource string. ex)[192.168.2.20 or TCPIP0::192.168.2.20::inst0::INSTR or GPIB::20::INSTR]</param>
        public virtual void Open(string resource)
        {
            // Closing any session this object already holds lets Open be called again on the same
            // instance. The disposed flag is then cleared so that a later Dispose closes the new
            // session.
            Dispose(true);
            
            _disposed = false;
            // The resource manager is static, so only the first Open in the process opens it;
            // OpenResourceManager repeats the same zero check.
            if( _resourceManager == UIntPtr.Zero )
            {
                OpenResourceManager();
            }
            // On success viOpen writes the new session handle into _instrument.
            int ret = viOpen(_resourceManager.ToUInt32(), resource, 0, OpenTimeout, ref _instrument);
            if (ret != 0)
            {
                throw new Visa32Exception("viOpen Error. ret=0x" + ret.ToString("X") + ". " + resource, (uint)ret);
            }
            
            // Enable termination character.
            TerminationCharacterEnabled = true;
            // get minimum value of address
            if (resource.ToUpper().StartsWith("TCPIP") || resource.ToUpper().StartsWith("GPIB")) {
                string addr = resource.Replace("::", ":");
                string[] tmpSplit = addr.Split(new char[] {':'});
                _address = tmpSplit[1];
            }
        }
        
        /// <summary>
        /// Write string message to instrument
        /// </summary>
        /// <param name="cmd">string message</param>
        public virtual int Write(string cmd)
        {
            uint cnt = 0; 
            byte[] b = Encoding.ASCII.GetBytes(cmd);
            // The length passed is cmd.Length. ASCII encoding gives one byte per character, so it
            // equals b.Length. No terminator is appended, so cmd must carry any that the
            // instrument expects.
            int ret = viWrite(_instrument.ToUInt32(), b, (uint)cmd.Length, ref cnt);
            if (ret != 0)
            {
                throw new Visa32Exception("Write viWrite Error. ret=0x" + ret.ToString("X") + ". " , (uint)ret);
            }
            // Any non-zero status has already thrown, so the return value is always 0.
            return ret;
        }
        public virtual int Write(byte[] data)
        {
            uint cnt = 0;
            // The whole array is sent as given; the count written back by viWrite is not checked.
            int ret = viWrite(_instrument.ToUInt32(), data, (uint)(data.Length), ref cnt);
            if (ret != 0)
            {
                throw new Visa32Exception("Write viWrite Error. ret=0x" + ret.ToString("X") + ". ", (uint)ret);
            }
            return ret;
        }
        /// <summary>
        /// Write string message to the instrument.
        /// And read result from the instrument.
        /// </summary>
        /// <param name="cmd">string message</param>
        /// <returns>string instrument responce</returns>
        public virtual int Query(string cmd, out string result)
        {
            result = "";
            // Write and Read both throw on failure, so errors reach the caller as Visa32Exception;
            // the status returned is Read's.
            int ret = 0;
            uint cnt = 0;

            // Write
            ret = Write(cmd);
            if (ret != 0)
            {
                // Write Error
                return ret;
            }
            // Read
            ret = Read(out result, out cnt);
            return ret;
        }
        /// <summary>
        /// Write string message to the instrument.
        /// And read result from the instrument.
        /// </summary>
        /// <param name="cmd">string message</param>
        /// <returns>string instrument responce.</returns>
        public virtual string Query(string cmd)
        {
            // Status values are ignored here; any failure surfaces as an exception from Write or
            // Read.
            string result = "";
            uint cnt = 0;
            // Write
            Write(cmd);
            // Read
            Read(out result, out cnt);
            return result;
        }
        public virtual string Query(string cmd, int CountToRead)
        {
            string result = "";
            int ret = Write(cmd);
            if (ret != 0)
            {
                return result;
            }
            // Unlike the other overloads, this does a single viRead of at most CountToRead bytes
            // through ReadString, with no chunk loop, so a longer response is left for a later
            // read.
            result = this.ReadString(CountToRead);
            return result;
        }
        /// <summary>
        /// Read string message from the instrument.
        /// </summary>
        /// <param name="result">Read result.</param>
        /// <returns>Status code</returns>
        [CLSCompliant(false)]
        public virtual int Read(out string result, out uint count)
        {
            int ret = 0;
            // The lock guards the shared _buffer for the whole chunk loop, so two Read calls on
            // one instance do not interleave their chunks.
            lock (this._syncObj)
            {
                count = 0;
                // The status returned is always 0, because _readstring throws on every other
                // outcome.
                ret = _readstring(ref _instrument, ref _buffer, out result, out count);
            }
            return ret;
        }
        /// <summary>
        /// read string function used by Read() function.
        /// </summary>
        /// <param name="inst">instrument</param>
        /// <param name="buff">read buffer</param>
        /// <param name="result">instrument ans</param>
        /// <returns>status code.</returns>
        private static int _readstring(ref UIntPtr inst, ref byte[] buff, out string result, out uint count)
        {
            // Reads a whole response in buffer-sized chunks. VI_SUCCESS_MAX_CNT means the buffer
            // filled before the read ended, so the loop reads again, and status 0 ends it. A
            // response that fits in the first chunk returns at once without the StringBuilder. For
            // example, with the 1024-byte default buffer and a 2500-byte reply the chunks are 1024
            // (MAX_CNT), 1024 (MAX_CNT) and 452 (0), so count is 2500.
            int ret = 0;
            uint readedSize = 0;
            count = 0;
            StringBuilder sb = new StringBuilder(0x100);
            bool first = true;
            do
            {
                ret = viRead(inst.ToUInt32(), buff, (uint)buff.Length, ref readedSize);
                // Ending on the termination character is folded into plain success.
                if (ret == (int)visa32.VI_SUCCESS_TERM_CHAR)
                {
                    ret = 0;
                }
                // Any other status, including other success codes, throws.
                if (ret != 0 && ret != (int)visa32.VI_SUCCESS_MAX_CNT)
                {
                    throw new Visa32Exception("Read viRead Error. ret=0x" + ret.ToString("X") + ". ", (uint)ret);
                }
                else if( ret == 0 )
                {
                    if( first )
                    {
                        count = readedSize;
                        result = Encoding.ASCII.GetString(buff, 0, (int)readedSize);
                        return ret;
                    }
                }
                first = false;
                count += readedSize;
                sb.Append(Encoding.ASCII.GetString(buff, 0, (int)readedSize));
            } while (ret == (int)visa32.VI_SUCCESS_MAX_CNT);
            // Each byte decodes to one ASCII character, so count equals the builder's length and
            // the whole text is returned.
            result = sb.ToString(0, (int)count);

            return ret;
        }
        
        /// <summary>
        /// ReadString with selected count.
        /// </summary>
        /// <param name="countToRead">read size.</param>
        /// <returns>read string</returns>
        public virtual string ReadString(int countToRead)
        {
            string result = "";
            // Reads once into a fresh array of countToRead bytes. Stopping at the termination
            // character and stopping at the count both count as success, and only the bytes
            // actually read are decoded. A negative count makes this allocation throw
            // OverflowException.
            byte[] b = new byte[countToRead];
            uint readedSize = 0;
            int ret = viRead(_instrument.ToUInt32(), b, (uint)(countToRead), ref readedSize);
            if (ret == (int)visa32.VI_SUCCESS_TERM_CHAR || ret == (int)visa32.VI_SUCCESS_MAX_CNT)
            {
                ret = 0;
            }
            if (ret != 0)
            {
                throw new Visa32Exception("viRead Error. ret=0x" + ret.ToString("X") + ". " , (uint)ret);
            }
            result = Encoding.ASCII.GetString(b, 0, (int)readedSize);
            return result;  //result may be ""
        }

        /// <summary>
        /// ReadByteArray with selected count.
        /// </summary>
        /// <param name="countToRead">read size.</param>
        /// <returns>read bytes</returns>
        public virtual byte[] ReadByteArray(int countToRead)
        {
            byte[] b = new byte[countToRead];
            uint readedSize = 0;
            // Disabling the termination character lets binary data that contains that byte value
            // be read up to the full count. The previous setting is read first and restored on
            // both the error path and the success path. Each property access is a native attribute
            // call that can itself throw.
            bool preTerminationCharEn = this.TerminationCharacterEnabled;
            this.TerminationCharacterEnabled = false;
            int ret = viRead(_instrument.ToUInt32(), b, (uint)(countToRead), ref readedSize);
            if (ret == (int)visa32.VI_SUCCESS_TERM_CHAR || ret == (int)visa32.VI_SUCCESS_MAX_CNT)
            {
                ret = 0;
            }
            if (ret != 0)
            {
                this.TerminationCharacterEnabled = preTerminationCharEn;
                throw new Visa32Exception("viRead Error. ret=0x" + ret.ToString("X") + ". ", (uint)ret);
            }
            this.TerminationCharacterEnabled = preTerminationCharEn;
            // The whole array is returned even if fewer bytes arrived. The unread tail stays zero,
            // and readedSize is not reported.
            return b;
        }

        /// <summary>
        /// Read Status Byte
        /// </summary>
        /// <returns>status byte register</returns>
        public virtual Visa32StatusByteFlags ReadStatusByte()
        {
            ushort stb=0;
            // viReadSTB fills a 16-bit value that is cast straight to the flags enum. Bits
            // combine: 0x50, for example, holds RequestingService (0x40) and MessageAvailable
            // (0x10).
            int err = viReadSTB(_instrument.ToUInt32(), ref stb);
            if (err != 0)
            {
                throw new Visa32Exception("viReadSTB Error. ret=0x" + err.ToString("X") + ". ", (uint)err);
            }
            return (Visa32StatusByteFlags)stb;
        }

        /// <summary>
        /// Clear current read buffer.
        /// </summary>
        public virtual int Clear()
        {
            // Any non-zero status throws, so a returned value is always 0.
            int ret = viClear(_instrument.ToUInt32());
            if (ret != 0)
            {
                throw new Visa32Exception("viClear Error. ret=0x" + ret.ToString("X") + ". ", (uint)ret);
            }
            return ret;
        }
        /// <summary>
        /// Search instrument.
        /// </summary>
        /// <param name="expr">Search expression</param>
        /// <returns>device list.</returns>
        public virtual List<string> FindResources(string expr)
        {
            // When nothing matches, VI_ERROR_RSRC_NFOUND is not thrown and the list is filled only
            // if retcnt is non-zero, so the caller gets an empty list rather than an exception.
            List<string> lstr = new List<string>();
            uint retcnt = 0;
            uint findList = 0;
            // Each resource description is read into this fixed 256-byte buffer.
            byte[] instrDesc = new byte[0x100];
            int err = 0;
            // Makes sure the static resource manager exists; it does nothing if one is already
            // open.
            OpenResourceManager();
            err=viFindRsrc(_resourceManager.ToUInt32(), expr, ref findList, ref retcnt, instrDesc);
            if (err != 0)
            {
                // unchecked is needed because the constant exceeds Int32.MaxValue; the cast gives
                // the matching negative status.
                if (err != unchecked((int)visa32.VI_ERROR_RSRC_NFOUND) )
                {
                    throw new Visa32Exception("viFindRsrc(" + expr + ") Error. ret=" + err.ToString("X"), (uint)err);
                }
            }
            if (retcnt != 0)
            {
                // First read data
                string ans = Encoding.ASCII.GetString(instrDesc);
                // Trimming NUL characters drops the unused part of the buffer after the name.
                ans = ans.Trim('\x00');
                lstr.Add(ans);
                // Second or more
                for (int i = 0; i < retcnt - 1; i++)
                {
                    // The buffer is zeroed before each viFindNext so that a shorter name does not
                    // keep the tail of the previous one. retcnt is at least 1 here, so retcnt - 1
                    // does not wrap. For example, retcnt 3 gives one name from viFindRsrc and two
                    // from viFindNext.
                    Array.Clear(instrDesc, 0, instrDesc.Length);
                    err = viFindNext(findList, instrDesc);
                    if ( err != 0)
                    {
                        // The find list is closed before throwing, and after the loop on success.
                        visa32.viClose(findList);
                        throw new Visa32Exception("viFindNext(" + expr + ") Error. ret=" + err.ToString("X"), (uint)err);
                    }
                    ans = Encoding.ASCII.GetString(instrDesc);
                    ans = ans.Trim('\x00');
                    lstr.Add(ans);
                }
                visa32.viClose(findList);
            }
            return lstr;
        }
        /// <summary>
        /// Enable Event
        /// </summary>
        /// <param name="type">Event</param>
        /// <param name="mecha">Mechanism</param>
        [CLSCompliant(false)]
        public virtual void EnableEvent(Visa32EventType type, Visa32MechanismType mecha)
        {
        }
        /// <summary>
        /// Disable Event
        /// </summary>
        /// <param name="type">Event</param>
        /// <param name="mecha">Mechanism</param>
        [CLSCompliant(false)]
        public virtual void DisableEvent(Visa32EventType type, Visa32MechanismType mecha)
        {
        }
        /// <summary>
        /// Discard Event
        /// </summary>
        /// <param name="type">Event</param>
        [CLSCompliant(false)]
        public virtual void DiscardEvent(Visa32EventType type)
        {
        }
        /// <summary>
        /// Cleanup runs in a fixed order: disable service-request events, remove the subscriber
        /// (which uninstalls the native handler), then close the session. Each step's
        /// Visa32Exception is only printed to the debug output, so a failed step does not stop the
        /// later ones, and the object counts as disposed afterwards. The shared resource manager is
        /// not closed here; CloseResourceManager does that.
        /// </summary>
        protected virtual void Dispose(Boolean disposing)
        {
            if (!_disposed)
            {
                try
                {
                    this.DisableEvent(Visa32EventType.ServiceRequest, Visa32MechanismType.ALL);
                }
                catch (Visa32Exception e1)
                {
                    System.Diagnostics.Debug.Print(e1.ToString());
                }
                if (_serviceRequest != null)
                {
                    try
                    {
                        // Goes through the remove accessor, which calls UninstallHandler and
                        // clears _serviceRequest.
                        this.ServiceRequest -= _serviceRequest;
                    }
                    catch (Visa32Exception e1)
                    {
                        System.Diagnostics.Debug.Print(e1.ToString());
                    }
                }
                try
                {
                    this.CloseInstrument();
                }
                catch (Visa32Exception e1)
                {
                    System.Diagnostics.Debug.Print(e1.ToString());
                }
                _disposed = true;
            }
        }

        /// <summary>
        /// Install Callback Function
        /// </summary>
        protected virtual void InstallHandler()
        {
        }

        /// <summary>
        /// Uninstall Callback Function
        /// </summary>
        protected virtual void UninstallHandler()
        {
            
        }
        /// <summary>
        /// Target of the native callback, wrapped by ViHndlr. The callback's event type is passed
        /// on in Visa32EventArgs, and the method returns 0 whether or not there is a subscriber.
        /// </summary>
        [CLSCompliant(false)]
        protected int ServiceHandler(uint inst, uint eventType, uint evt, ref uint userHandle)
        {
            if (_serviceRequest != null)
            {
                if (this.SynchronizeCallbacks)
                {
                    _serviceRequest(this, new Visa32EventArgs((Visa32EventType)eventType));
                }
                else
                {
                    // BeginInvoke queues the subscriber on a thread-pool thread, so the callback
                    // returns without waiting for it.
                    _serviceRequest.BeginInvoke(this, new Visa32EventArgs((Visa32EventType)eventType), null, null);
                }
            }
            return 0;
        }
        /// <summary>
        /// Static and shared by all instances, so it opens the default resource manager only once.
        /// VI_WARN_CONFIG_NLOADED is accepted as success, and the handle is kept as viOpenDefaultRM
        /// wrote it.
        /// </summary>
        public static void OpenResourceManager()
        {
            if (_resourceManager == UIntPtr.Zero)
            {
                int errID = viOpenDefaultRM(ref _resourceManager);
                if (errID != 0)
                {
                    if (errID != (int)visa32.VI_WARN_CONFIG_NLOADED)
                    {
                        throw new Visa32Exception("viOpenDefaultRM Error. ret=" + errID.ToString(), (uint)errID);
                    }
                }
            }
        }
        /// <summary>
        /// Close instrument
        /// </summary>
        private void CloseInstrument()
        {
            int err=0;
            
            // A zero handle means nothing is open, so repeated calls do nothing. The handle is
            // cleared only after viClose succeeds; on failure it is kept and the exception
            // propagates, and Dispose catches it.
            if (_instrument != UIntPtr.Zero)
            {
                err = viClose(_instrument.ToUInt32());
                if (err != 0)
                {
                    throw new Visa32Exception("viClose(instrument) Error. ret=0x" + err.ToString("X"), (uint)err);
                }
                _instrument = UIntPtr.Zero;
            }
        }
        /// <summary>
        /// Closes the static resource manager shared by every instance. Afterwards the next Open or
        /// FindResources opens a new one.
        /// </summary>
        public static void CloseResourceManager()
        {
            int err = 0;

            if (_resourceManager != UIntPtr.Zero)
            {
                err = viClose(_resourceManager.ToUInt32());
                if (err != 0)
                {
                    throw new Visa32Exception("viClose(resourceManager) Error. ret=0x" + err.ToString("X"), (uint)err);
                }
                _resourceManager = UIntPtr.Zero;
            }
        }

        /// <summary>
        /// Managed form of the native event handler signature; ServiceHandler matches it.
        /// </summary>
        [CLSCompliant(false)]
        protected delegate int ViHndlr(uint inst, uint eventType, uint evt, ref uint userHandle);

        /// <summary>
        /// Random value from the constructor, passed as the user handle when the handler is
        /// installed and uninstalled.
        /// </summary>
        [CLSCompliant(false)]
        protected UInt32 _userhandle;
        protected UIntPtr _puserhandle;
        /// <summary>
        /// Holding the delegate in a field keeps it alive while native code can still call it, and
        /// lets uninstall pass the same instance.
        /// </summary>
        [CLSCompliant(false)]
        protected ViHndlr _hndr;

        /// <summary>
        /// Holds at most the single subscriber set by the ServiceRequest add accessor.
        /// </summary>
        [CLSCompliant(false)]
        protected event Visa32EventHandler _serviceRequest;
        


        /// <summary>
        /// Session handle of the open instrument; zero means no session is open.
        /// </summary>
        [CLSCompliant(false)]
        protected UIntPtr _instrument = UIntPtr.Zero;
        /// <summary>
        /// Static, so one resource manager session is shared by every instance.
        /// </summary>
        private static UIntPtr _resourceManager = UIntPtr.Zero;

        // device address
        private string _address;
        /// <summary>
        /// 1024 bytes, the chunk size of each viRead in Read.
        /// </summary>
        private UInt32 _defaultBufferSize = 0x400;
        private bool _disposed;
        private object _syncObj = new object();
        /// <summary>
        /// Callbacks run synchronously by default.
        /// </summary>
        private bool _syncCallbacks = true;
        private byte[] _buffer;

        #region DLL Imports
        /// <summary>
        /// Handles are passed as UInt32, through ToUInt32 on the stored UIntPtr values.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("visa32.dll")]
        private static extern int viOpenDefaultRM(ref UIntPtr resManager);

        [System.Runtime.InteropServices.DllImport("visa32.dll")]
        private static extern int viOpen(UInt32 resManager, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPStr)] string name, UInt32 mode, uint timeout, ref UIntPtr inst);
        [System.Runtime.InteropServices.DllImport("visa32.dll")]
        private static extern int viWrite(UInt32 inst, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] byte[] cmd, UInt32 size, ref UInt32 count);
        [System.Runtime.InteropServices.DllImport("visa32.dll")]
        private static extern int viRead(UInt32 inst, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)]byte[] res, UInt32 resSize, ref UInt32 count);

        [System.Runtime.InteropServices.DllImport("visa32.dll")]
        private static extern int viClose(UInt32 inst);

        [System.Runtime.InteropServices.DllImport("visa32.dll")]
        private static extern int viSetAttribute(UInt32 inst, UInt32 attrName, UInt32 attrValue);

        [System.Runtime.InteropServices.DllImport("visa32.dll")]
        private static extern int viGetAttribute(UInt32 inst, UInt32 attrName, ref UIntPtr attrValue);
        
        [System.Runtime.InteropServices.DllImport("visa32.dll")]
        private static extern int viClear(UInt32 inst);

        [System.Runtime.InteropServices.DllImport("visa32.dll")]
        private static extern int viFindRsrc(uint resManager, string expr, ref uint findList, ref uint retcnt, byte[] instrDesc);

        [System.Runtime.InteropServices.DllImport("visa32.dll")]
        private static extern int viFindNext(uint findList, byte[] desc);
        [System.Runtime.InteropServices.DllImport("visa32.dll")]
        [CLSCompliant(false)]
        protected static extern int viEnableEvent(uint inst, uint eventType, ushort mechanism, uint context);
        [System.Runtime.InteropServices.DllImport("visa32.dll")]
        [CLSCompliant(false)]
        protected static extern int viDisableEvent(uint vi, uint eventType, ushort mechanism);
        [System.Runtime.InteropServices.DllImport("visa32.dll")]
        [CLSCompliant(false)]
        protected static extern int viDiscardEvents(uint vi, uint eventType, ushort mechanism);

        [System.Runtime.InteropServices.DllImport("visa32.dll")]
        [CLSCompliant(false)]
        protected static extern int viInstallHandler(uint inst, uint eventType, ViHndlr handler, UIntPtr userHandle);
        [System.Runtime.InteropServices.DllImport("visa32.dll")]
        [CLSCompliant(false)]
        protected static extern int viUninstallHandler(uint inst, uint eventType, ViHndlr handler, UIntPtr userHandle);
        [System.Runtime.InteropServices.DllImport("visa32.dll")]
        private static extern int viReadAsync(uint inst, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray)] byte[] buf, uint cnt, ref uint jobId);
        [System.Runtime.InteropServices.DllImport("visa32.dll")]
        private static extern int viReadSTB(uint inst, ref UInt16 status);
        #endregion
    }

    /// <summary>
    /// ErrorCode holds the VISA status read as unsigned, so it can be compared with
    /// Visa32StatusCode. A status of -1073807339, for example, becomes 0xBFFF0015, ErrorTimeout.
    /// </summary>
    [CLSCompliant(false)]
    public class Visa32Exception : System.Exception
    {
        /// <summary>
        /// Error Code
        /// </summary>
        public uint ErrorCode { get; set; }
        /// <summary>
        /// initialize class.
        /// </summary>
        /// <param name="message">message</param>
        /// <param name="err">visa error.</param>
        public Visa32Exception(string message, uint err)
            : base(message)
        {
            this.ErrorCode = err;
        }
        public Visa32Exception(string message, uint err, System.Exception inner)
            : base(message, inner)
        {
            this.ErrorCode = err;
        }
    }
    // define error status
    [CLSCompliant(false)]
    public enum Visa32StatusCode : uint
    {
        /// <summary>
        /// Negative VISA error statuses in unsigned form, as stored in Visa32Exception.ErrorCode.
        /// </summary>
        ErrorIo = 0xBFFF003E,
        ErrorTimeout = 0xBFFF0015,
        ErrorConnectionLost = 0xBFFF00A6,
        ErrorResourceNotFound = 0xBFFF0011,
        ErrorInputProtocolViolation = 0xBFFF0037,
    }

    [CLSCompliant(false)]
    public delegate void Visa32EventHandler(object sender, Visa32EventArgs e);
    
    #region Instrument status byte codes type
    /// <summary>
    /// Bit values of the status byte returned by ReadStatusByte; one status byte may hold several
    /// at once.
    /// </summary>
    public enum Visa32StatusByteFlags : short
    {
        RequestingService = 0x40, /* bit 6 (the Master Status Bit) */
        MessageAvailable = 0x10, /* bit 4 */
        EventStatusRegister = 0x20, /* bit 5 */
    }
    #endregion

    #region Event type
    /// <summary>
    /// Carries the event type reported by the native callback to ServiceRequest subscribers.
    /// </summary>
    [CLSCompliant(false)]
    public class Visa32EventArgs : EventArgs
    {
        public Visa32EventType EventType
        {
            get { return _eventType; }
        }
        // event
        private Visa32EventType _eventType = Visa32EventType.ServiceRequest; 
        public Visa32EventArgs(Visa32EventType type)
        {
            this._eventType = type;
        }
    }

    /// <summary>
    /// ServiceRequest is the event type that gpib installs its handler for and that Dispose
    /// disables.
    /// </summary>
    [CLSCompliant(false)]
    public enum Visa32EventType : uint
    {
        AllEnabledEvents = 0x3FFF7FFF,
        ServiceRequest = 0x3FFF200B /* Service Request Event */
    }
    
    [CLSCompliant(false)]
    public enum Visa32MechanismType : UInt16
    {
        Handler = 0x0002,
        Queue = 0x0001,
        ALL = 0xffff /* Valid on viEnableEvent and viDisableEvent */,
        ANY = 0x0000 /* Valid on viEnableEvent and viDisableEvent and viDiscardEvents */,
    }
    #endregion

    
    public enum eVisaInterface
    {
        GPIB = 0,
        TCP = 1
    }
}
