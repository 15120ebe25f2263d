/*
 * Finds measurement instruments reachable through VISA over GPIB and TCP/IP, opens a session to
 * each one, and turns the ones whose identification reply matches a model pattern into mainframe
 * identities with module identities as children. Each Discover overload first replaces the shared
 * foundResources list. It then fills that list through EnumerateResources, EnumerateVXI11Resources
 * or AddResource. Last, CollateSpecificModels opens every collected resource with GetSession and
 * queries it through the driver. A resource that cannot be opened comes back as a
 * NoDeviceFoundSession instance rather than null, so callers test its type. Any method that
 * reaches AddResource relies on a Discover overload having created foundResources first.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Text.RegularExpressions;
using System.Threading;

using Rendalor.SELNOVAN.Extensions;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.Instrument;

using visa32cs;
using System.Reflection;
using System.Xml;

namespace Rendalor.SELNOVAN.Mt8870x.Discovery
{
    public partial class InstrumentDiscovery
    {
        /// <summary>
        /// VISA find patterns, where "?*" matches one or more characters: every INSTR address on
        /// GPIB board 0, then raw socket and INSTR resources on any TCPIP board.
        /// </summary>
        private const string GPIBResources = @"GPIB0::?*::INSTR";
        private const string TcpipSOCKETResources = @"TCPIP?::?*::SOCKET";
        private const string TcpipINSTRResources = @"TCPIP?::?*::INSTR";

        /// <summary>
        /// Protected so that instances come from Create or from a subclass.
        /// </summary>
        protected InstrumentDiscovery()
        {
        }

        public static InstrumentDiscovery Create()
        {
            return new InstrumentDiscovery();
        }

        /// <summary>
        /// Searches GPIB and registered TCPIP resources only; no VXI-11 broadcast runs because no
        /// network card is given.
        /// </summary>
        public virtual IEnumerable<Identity> Discover(string modelRegularExpression)
        {
            return Discover(modelRegularExpression, false, null);
        }

        [CLSCompliant(false)]
        public virtual IEnumerable<Identity> Discover(string modelRegularExpression, VXI_11_DiscoveryLib.InterfaceInfo networkCard)
        {
            return Discover(modelRegularExpression, true, networkCard);
        }
        [CLSCompliant(false)]
        public virtual IEnumerable<Identity> Discover(string modelRegularExpression, bool discoverVxi11Resources, VXI_11_DiscoveryLib.InterfaceInfo networkCard)
        {
            // GPIB and registered TCPIP searches are always switched on in this overload.
            return Discover(modelRegularExpression, true, true, discoverVxi11Resources, networkCard);
        }

        [CLSCompliant(false)]
        public virtual IEnumerable<Identity> Discover(string modelRegularExpression, bool discoverGpibResources, bool discoverRegisteredVxi11Resources, bool discoverVxi11Resources, VXI_11_DiscoveryLib.InterfaceInfo networkCard)
        {
            // A new list on every call drops results from any earlier call. The order below
            // (VXI-11, TCPIP socket, TCPIP INSTR, GPIB) fixes the order of the results, because
            // AddResource keeps only the first copy of a string.
            foundResources = new Collection<string>();
            // A true flag with a null card skips the broadcast silently.
            if (discoverVxi11Resources && networkCard != null)
            {
                EnumerateVXI11Resources(networkCard);
            }

            if (discoverRegisteredVxi11Resources)
            {
                EnumerateResources(TcpipSOCKETResources);
                EnumerateResources(TcpipINSTRResources);
            }

            if (discoverGpibResources)
            {
                EnumerateResources(GPIBResources);
            }

            // Returns a filled collection, so all device I/O happens inside this call and not
            // while the result is enumerated.
            return CollateSpecificModels(modelRegularExpression);
        }

        /// <summary>
        /// Returns true with the port read from the XML file. On any failure it returns false, for
        /// example when the file is missing, the PORT node is absent (node is null, so InnerText
        /// throws) or the text is not numeric.
        /// </summary>
        public Boolean ReadPortSetting(out int portSetting)
        {
            Boolean bRet = false;
            // The default is still handed out on failure because the out parameter must be
            // assigned.
            int portOpen = 56001;
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load("C:\\TEMP\\PortSetting.xml");
                XmlNode node = doc.DocumentElement.SelectSingleNode("/PortSettingXml/PORT");
                portOpen = Convert.ToInt32(node.InnerText);
                bRet = true;
            }
            catch
            {
                bRet = false;
            }

            portSetting = portOpen;
            return bRet;
        }

        /// <summary>
        /// Builds resource strings straight from the given addresses, with no VISA search. For
        /// address A and a file port of 56001 the resource is "TCPIP::A::56001::SOCKET". Without a
        /// readable file it is "TCPIP::A::INSTR". An empty list gives an empty result.
        /// </summary>
        public virtual IEnumerable<Identity> Discover(string modelRegularExpression, IList<string> knownIpAddresses)
        {
            foundResources = new Collection<string>();

            int  portSetting;
            string ipResourceString = "";
            foreach (string ipAddress in knownIpAddresses)
            {
                ipResourceString = "";
                // The file is read again for every address, so all addresses get the same form
                // unless the file changes between reads.
                if (ReadPortSetting(out portSetting) == true)
                    ipResourceString = string.Format("TCPIP::{0}::{1}::SOCKET", ipAddress, portSetting);
                else
                    ipResourceString = string.Format("TCPIP::{0}::INSTR", ipAddress);
                AddResource(ipResourceString);
            }

            return CollateSpecificModels(modelRegularExpression);
        }

        /// <summary>
        /// Opens a session for an identity and hands it to the caller, who should release it with
        /// DisposeSession. For a mainframe identity (its model contains the checked text), it tries
        /// each child module's resource in order and returns the first session that opens.
        /// </summary>
        public virtual visa32 GetSession(Identity identity)
        {
            if (identity.Model.Contains("MT8870"))
            {
                if (identity.Children == null || identity.Children.Count == 0)
                {
                    // A mainframe without modules has no resource of its own to open, so this is
                    // reported as an error instead of returning a no-device session.
                    throw new InvalidOperationException(string.Format("The {0} {1} ({2}) has no modules.", identity.Company, identity.Model, identity.Serial));
                }

                // Starting with the marker means a mainframe whose children all fail to open still
                // returns a NoDeviceFoundSession, never null.
                visa32 deviceClass = new NoDeviceFoundSession();
                foreach (Identity module in identity.Children)
                {
                    deviceClass = GetSession(module.Resource);
                    if (!(deviceClass is NoDeviceFoundSession))
                    {
                        break;
                    }   
                }

                return deviceClass;
            }

            return GetSession(identity.Resource);
        }

        public virtual void DisposeSession(visa32 session)
        {
            if (session != null)
            {
                session.Dispose();
            }
        }

        /// <summary>
        /// An ArgumentException that wraps a Visa32Exception is passed to the Visa32Exception
        /// overload, so a not-found error lets enumeration continue. Any other ArgumentException is
        /// rethrown directly.
        /// </summary>
        private static void ContinueIfResourceNotFoundOrThrow(ArgumentException ex)
        {
            var visa32Ex = ex.InnerException as Visa32Exception;
            if (visa32Ex != null)
            {
                ContinueIfResourceNotFoundOrThrow(visa32Ex);
                return;
            }

            throw ex;
        }

        private static void ContinueIfResourceNotFoundOrThrow(Visa32Exception ex)
        {
            // Only these two codes count as an empty search result, so enumeration of the other
            // patterns continues. Every other code propagates to the Discover caller.
            if (ex.ErrorCode == 0xBFFF0011 || ex.ErrorCode == 0xBFFF0015)
            {
                return;
            }

            throw ex;
        }

        /// <summary>
        /// Unwraps a TargetInvocationException only when its inner ArgumentException itself wraps a
        /// Visa32Exception, and checks that code. For any other shape the method returns without
        /// throwing, and GetSession then treats the resource as having no device.
        /// </summary>
        private static void ThrowExceptionIfNotMissingResource(TargetInvocationException ex)
        {
            var argumentException = ex.InnerException as ArgumentException;
            if (argumentException != null)
            {
                var visa32Ex = argumentException.InnerException as Visa32Exception;
                if (visa32Ex != null)
                {
                    ThrowExceptionIfNotMissingResource(visa32Ex);
                }
            }
        }

        private static void ThrowExceptionIfNotMissingResource(Visa32Exception ex)
        {
            // Opening a session accepts four codes as a missing device, two more than the
            // enumeration search accepts.
            if (
                ex.ErrorCode != 0xBFFF0011 &&
                ex.ErrorCode != 0xBFFF0015 &&
                ex.ErrorCode != 0xBFFF003E &&
                ex.ErrorCode != 0xBFFF0037)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Runs on every session that GetSession opens. The device clear comes first, so the
        /// settings apply to a cleared session: a 5000 ms timeout, termination-character reads and
        /// a 500000-byte buffer. AddIdentityIfItMatchesModel later lowers the timeout to 2000 ms.
        /// </summary>
        private static void ConfigureInstrumentAndSession(visa32 session)
        {
            ClearSession(session);

            session.Timeout = 5000;
            session.TerminationCharacterEnabled = true;
            session.DefaultBufferSize = 500000;
        }

        private static void ClearSession(visa32 session)
        {
            // A failed clear is ignored, so a device that rejects it can still be used. The 100 ms
            // pause gives the device time after the clear.
            try
            {
                session.Clear();

                Thread.Sleep(100);
            }
            catch { }
        }


        /// <summary>
        /// The pattern is compiled before any session opens. An invalid pattern therefore throws
        /// ArgumentException, and a null one throws ArgumentNullException, with no device touched.
        /// In the result a mainframe comes before its first module.
        /// </summary>
        private IEnumerable<Identity> CollateSpecificModels(string modelRegularExpression)
        {
            Collection<Identity> identities = new Collection<Identity>();
            Regex regExpression = new Regex(modelRegularExpression);

            foreach (string resource in foundResources)
            {
                AddIdentityIfItMatchesModel(identities, regExpression, resource);
            }

            return identities;
        }

        /// <summary>
        /// Opens one resource, and if its identification reply matches the pattern, reads mainframe
        /// and module details through the driver. It adds or links the mainframe and module
        /// identities in the list. The session is always disposed.
        /// </summary>
        private void AddIdentityIfItMatchesModel(Collection<Identity> identities, Regex regExpression, string resource)
        {
            var session = GetSession(resource);
            if (session is NoDeviceFoundSession)
            {
                return;
            }

            try
            {
                // A shorter timeout than the 5000 ms set during configuration keeps non-responding
                // devices from holding up discovery.
                session.Timeout = 2000;
                session.WriteWithEOL("*SRE 32");
                var idn = session.QueryWithEOL("*IDN?");
                // When the reply contains the module model text, the query is repeated with
                // argument 1. That second reply is used both for matching and for the mainframe
                // identity.
                if (idn.Contains("MU8870"))
                    idn = session.QueryWithEOL("*IDN? 1");
                if (!regExpression.IsMatch(idn))
                {
                    // This early return still passes through finally, so the session is disposed.
                    return;
                }

                Mt8870x.Driver.Mt8870x driver = Mt8870x.Driver.Mt8870x.Create(session);

                // The current language is remembered so it can be put back after the reads; the
                // reads below run in SCPI.
                RemoteLanguageMode currentLang = driver.System.Language;
                if (currentLang == RemoteLanguageMode.Native)   //Local is value "0" and Remote is value "1"
                {
                    driver.System.Language = RemoteLanguageMode.SCPI;
                }
               
                
                //So if String include "TCPIP" at left end, fix to "TCPIP::192.168.1.100::56001::SOCKET" and left that.

                Regex regTest = new Regex("^TCPIP[0-9]*::");
                // A TCPIP INSTR resource is stored in socket form, using the port the instrument
                // reports. For example "TCPIP0::host::inst0::INSTR" with port P matches
                // "::inst0::INSTR" and becomes "TCPIP0::host::P::SOCKET". "TCPIP::host::INSTR"
                // matches "::INSTR" alone and becomes "TCPIP::host::P::SOCKET".
                if (regTest.IsMatch(resource) == true)
                {
                    if (resource.EndsWith("::INSTR"))
                    {
                        regTest = new Regex(@"(::inst[0-9]*)?::INSTR$");
                        string regTestStr = regTest.Match(resource).Value;
                        int  portSetting = driver.System.Communicate.Net.PortSetting;
                        resource = resource.Replace(regTestStr, string.Format("::{0}::SOCKET", portSetting));
                    }
                }               

                MainframeInfo mainframeInfo = driver.System.MainframeInfo;
                SystemInfo moduleInfo = driver.System.SystemInfo;

                // The mainframe identity gets no resource, so it keeps the
                // "NoVISAResourceAllocated" value. GetSession(Identity) reaches the device through
                // its children instead.
                MT8870xIdentity mainframeId = MT8870xIdentity.Create(idn, mainframeInfo);

                // Builds an identification-style string for the module as company, model number,
                // device id, version and slot, separated by commas, and passes it to
                // MU887000xIdentity.Create.
                string modIdentity = mainframeId.Company;
                modIdentity = modIdentity + "," + moduleInfo.ModelNumber;
                modIdentity = modIdentity + "," + driver.System.DeviceId;
                modIdentity = modIdentity + "," + driver.System.Version;
                modIdentity = modIdentity + "," + driver.System.Slot;

                int  slotNumber = driver.System.Slot;
                Mt8870x.Driver.Types.InstrumentInformation.WaveformInfo waveformInfo = driver.GetWaveformInfo();
                MU887000xIdentity modId = MU887000xIdentity.Create(modIdentity, resource, moduleInfo, waveformInfo, slotNumber);

                // Uses Identity equality, so a module reached through two different resources is
                // added only once.
                if (!identities.Contains(modId))
                {
                    // An equal mainframe already in the list receives the module as a child.
                    // Otherwise the new mainframe takes it and is added first. Mainframes and
                    // modules both sit flat in the list, with parent and child links between them.
                    if (identities.Contains(mainframeId))
                    {
                        Identity mainframeIdentity = identities[identities.IndexOf(mainframeId)];
                        mainframeIdentity.AddChild(modId);
                        modId.Parent = mainframeIdentity;
                    }
                    else
                    {
                        mainframeId.AddChild(modId);
                        modId.Parent = mainframeId;
                        identities.Add(mainframeId);
                    }

                    identities.Add(modId);
                }

                // Puts back Native only when the device was in Native before; a device that was in
                // SCPI is left in SCPI.
                if (currentLang == RemoteLanguageMode.Native)
                {
                    driver.System.Language = RemoteLanguageMode.Native;
                }

                driver.Dispose();
            }
            catch
            {
                return;
            }
            finally
            {
                DisposeSession(session);
            }
        }

        /// <summary>
        /// Resources collected by the current Discover call and read by CollateSpecificModels. It
        /// is null until a Discover overload runs, holds no duplicates because of AddResource, and
        /// keeps the order of insertion.
        /// </summary>
        Collection<string> foundResources;
        private void EnumerateResources(string expression)
        {
            // An unopened session used only to run the VISA search.
            visa32 session = new visa32();
            try
            {
                // A null list is treated as no matches. The two not-found codes are ignored, while
                // other failures propagate.
                List<string> instruments = session.FindResources(expression);
                if (instruments != null)
                {
                    foreach (var instrument in instruments)
                    {
                        AddResource(instrument);
                    }
                }
            }
            catch (Visa32Exception ex)
            {
                ContinueIfResourceNotFoundOrThrow(ex);
            }
            catch(ArgumentException ex)
            {
                ContinueIfResourceNotFoundOrThrow(ex);
            }
        }

        /// <summary>
        /// Returns the value the instrument reports for its TRX count, or 0 when the device cannot
        /// be opened, the reply lacks the checked model text, or any query or parse fails.
        /// </summary>
        public int GetTrxNumber(string resource)
        {           

            // Turns a socket resource on port 56001 back into INSTR form, so
            // "TCPIP::host::56001::SOCKET" becomes "TCPIP::host::INSTR". With any other port the
            // string is opened unchanged.
            String  sTemp = resource.Replace("56001::SOCKET", "INSTR");
            int  iTRXnum = 0;

            visa32 session = GetSession(sTemp);
            if (session is NoDeviceFoundSession)
            {
                return 0;
            }

            try
            {
                Mt8870x.Driver.Mt8870x driver = Mt8870x.Driver.Mt8870x.Create(session);

                RemoteLanguageMode currentLang = driver.System.Language;
                if (currentLang == RemoteLanguageMode.Native)   //Local is value "0" and Remote is value "1"
                {
                    driver.System.Language = RemoteLanguageMode.SCPI;
                }

                try
                {
                    session.WriteWithEOL("*SRE 32");
                    var idn = session.QueryWithEOL("*IDN?");
                    if (idn.Contains("MU887002A"))//TRX1
                    {
                        try
                        {
                            // Int32.Parse with default styles accepts leading and trailing white
                            // space, so a reply such as "2\n" parses to 2; text that is not
                            // numeric leaves the result at 0.
                            iTRXnum = Int32.Parse(session.Query(":SYST:INF:MAIN:TRX?"));
                        }
                        catch
                        {
                            iTRXnum = 0;
                        }                                  
                    }

                }
                catch
                {
                    iTRXnum = 0;
                }

                if (currentLang == RemoteLanguageMode.Native)
                {
                    driver.System.Language = RemoteLanguageMode.Native;
                }

                driver.Dispose();
            }
            catch
            {
                iTRXnum = 0;
            }

            // Runs after every path inside, so the session is released whether or not the count
            // was read.
            DisposeSession(session);

            return iTRXnum;
        }


        /// <summary>
        /// Asks the instrument at the given resource for the IP address of the slot after its own,
        /// and adds that address as an INSTR resource. It relies on foundResources having been
        /// created by a Discover overload; every failure is absorbed and adds nothing.
        /// </summary>
        private void GetTRX2IPAddress(string TRX1resource)
        {
            visa32 session = GetSession(TRX1resource);
            if (session is NoDeviceFoundSession)
            {
                return;
            }

            try
            {
                Mt8870x.Driver.Mt8870x driver = Mt8870x.Driver.Mt8870x.Create(session);

                RemoteLanguageMode currentLang = driver.System.Language;
                if (currentLang == RemoteLanguageMode.Native)   //Local is value "0" and Remote is value "1"
                {
                    driver.System.Language = RemoteLanguageMode.SCPI;
                }
                try
                {
                    session.WriteWithEOL("*SRE 32");
                    var idn = session.QueryWithEOL("*IDN?");
                    if (idn.Contains("MU887002A"))//TRX1
                    {
                        try
                        {
                            int iSlotNum = Int32.Parse(session.Query(":SYST:INF:SLOT?"));

                            // The assignment inside the call raises the slot by one, so a reported
                            // slot 1 queries slot 2.
                            string query = string.Format(":SYST:COMM:NET:IPVF:CURR:IPAD? {0}", iSlotNum = iSlotNum + 1);

                            try
                            {
                                string responseString = session.Query(query);
                                // The address is the second comma-separated field with CR and LF
                                // removed, so "x,addr\r\n" gives "addr". A reply with no comma
                                // throws IndexOutOfRangeException, which is caught, and nothing is
                                // added.
                                string[] tempStr = responseString.Split(',');

                                string sAddress = tempStr[1].ToString().Replace("\n", "").Replace("\r", "");

                                string ipResourceString = string.Format("TCPIP::{0}::INSTR", sAddress);
                                AddResource(ipResourceString);
                            }
                            catch
                            {  //do nothing
                            }
                        }
                        catch
                        {  //do nothing
                        }                                  
                    }

                }
                catch
                {  //do nothing
                }

                if (currentLang == RemoteLanguageMode.Native)
                {
                    driver.System.Language = RemoteLanguageMode.Native;
                }

                driver.Dispose();
            }
            catch
            {   //do nothing
            }

            DisposeSession(session);
        }

        private void AddResource(string resource)
        {
            // List.Contains compares strings exactly and case-sensitively, so "TCPIP0::a::INSTR"
            // and "TCPIP::a::INSTR" are both kept as separate resources.
            if (!foundResources.Contains(resource))
            {
                foundResources.Add(resource);
            }
        }
        /// <summary>
        /// Chooses the session class by prefix: resources starting with "TCPIP" get visa32, and
        /// everything else gets gpib. It opens and configures the session. Missing-device errors
        /// yield a NoDeviceFoundSession, and other errors propagate to the caller.
        /// </summary>
        private visa32 GetSession(string resource)
        {
            visa32 deviceClass;
            if (resource.StartsWith("TCPIP"))
            {
                deviceClass = new visa32();
            }
            else
            {
                deviceClass = new gpib();
            }

            try
            {
                deviceClass.Open(resource);
                if (resource.EndsWith("::INSTR"))
                {
                    // INSTR resources get a 100 ms pause after opening, before the device clear in
                    // configuration.
                    Thread.Sleep(100);
                }
                ConfigureInstrumentAndSession(deviceClass);
            }
            catch (Visa32Exception ex)
            {
                ThrowExceptionIfNotMissingResource(ex);
                deviceClass = new NoDeviceFoundSession();
            }
            catch (TargetInvocationException tEx)
            {
                ThrowExceptionIfNotMissingResource(tEx);
                deviceClass = new NoDeviceFoundSession();
            }

            return deviceClass;
        }
    }

    /// <summary>
    /// Marker session that stands in for a resource that could not be opened; callers detect it
    /// with "is" checks. Its text reads return "NO DEVICE FOUND", writes return 0, Dispose does
    /// nothing and most other members throw NotImplementedException. Members declared without
    /// override hide the base members, so they apply only when called through a
    /// NoDeviceFoundSession reference.
    /// </summary>
    internal class NoDeviceFoundSession : visa32
    {
        public void AssertTrigger()
        {
            throw new NotImplementedException();
        }

        public IAsyncResult BeginRead(int count, AsyncCallback callback, object state)
        {
            throw new NotImplementedException();
        }

        public IAsyncResult BeginRead(int count)
        {
            throw new NotImplementedException();
        }

        public IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
        {
            throw new NotImplementedException();
        }

        public IAsyncResult BeginWrite(byte[] buffer, int offset, int count)
        {
            throw new NotImplementedException();
        }

        public IAsyncResult BeginWrite(string buffer, AsyncCallback callback, object state)
        {
            throw new NotImplementedException();
        }

        public IAsyncResult BeginWrite(string buffer)
        {
            throw new NotImplementedException();
        }

        public override int Clear()
        {
            throw new NotImplementedException();
        }

        public override uint DefaultBufferSize
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public override void DisableEvent(Visa32EventType eventToDisable, Visa32MechanismType mechanism)
        {
            throw new NotImplementedException();
        }

        public override void DiscardEvent(Visa32EventType eventToDiscard)
        {
            throw new NotImplementedException();
        }

        public override void EnableEvent(Visa32EventType eventToEnable, Visa32MechanismType mechanism)
        {
            throw new NotImplementedException();
        }

        public byte[] EndReadByteArray(IAsyncResult asyncResult)
        {
            throw new NotImplementedException();
        }

        public string EndReadString(IAsyncResult asyncResult)
        {
            throw new NotImplementedException();
        }

        public void EndWrite(IAsyncResult asyncResult)
        {
            throw new NotImplementedException();
        }

        public byte[] Query(byte[] dataToWrite, int countToRead)
        {
            throw new NotImplementedException();
        }

        public byte[] Query(byte[] dataToWrite)
        {
            throw new NotImplementedException();
        }

        public override string Query(string dataToWrite, int countToRead)
        {
            // Returns fixed text instead of throwing, so a caller that parses the reply as a
            // number fails on the parse rather than on the query.
            return "NO DEVICE FOUND";
        }

        public override string Query(string dataToWrite)
        {
            return "NO DEVICE FOUND";
        }

        public override byte[] ReadByteArray(int countToRead)
        {
            throw new NotImplementedException();
        }

        public byte[] ReadByteArray()
        {
            throw new NotImplementedException();
        }

        public override Visa32StatusByteFlags ReadStatusByte()
        {
            throw new NotImplementedException();
        }

        public override string ReadString(int countToRead)
        {
            return "NO DEVICE FOUND";
        }

        public string ReadString()
        {
            return "NO DEVICE FOUND";
        }

        public void ReadToFile(string fileName, int countToRead)
        {
            throw new NotImplementedException();
        }

        public void ReadToFile(string fileName)
        {
            throw new NotImplementedException();
        }

        public bool ReadToFileAppends
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public bool SendEndEnabled
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public void Terminate(IAsyncResult asyncResult)
        {
            throw new NotImplementedException();
        }

        public void Terminate()
        {
            throw new NotImplementedException();
        }

        public override byte TerminationCharacter
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public override bool TerminationCharacterEnabled
        {
            get
            {
                throw new NotImplementedException();
            }
            set
            {
                throw new NotImplementedException();
            }
        }

        public Visa32EventArgs WaitOnEvent(Visa32EventType eventToWaitOn, int timeout)
        {
            throw new NotImplementedException();
        }

        public Visa32EventArgs WaitOnEvent(Visa32EventType eventToWaitOn)
        {
            throw new NotImplementedException();
        }

        public override int Write(byte[] data)
        {
            return 0;
        }

        public override int Write(string data)
        {
            return 0;
        }

        public void WriteFromFile(string fileName, int countToWrite)
        {
            throw new NotImplementedException();
        }

        public void WriteFromFile(string fileName)
        {
            throw new NotImplementedException();
        }

        public object GetService(Type serviceType)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Nothing was opened, so there is nothing to release, and DisposeSession can be called on
        /// this session without effect.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
        }
    }

    /// <summary>
    /// Mainframe identity that also holds the MainframeInfo read from the device. Every constructor
    /// path ends with MT8870xModuleComparer as the child comparer, so child modules are compared by
    /// slot number. Constructors without a resource use "NoVISAResourceAllocated".
    /// </summary>
    [Serializable]
    public class MT8870xIdentity : Identity
    {
        protected MT8870xIdentity(string company, string model, string serial, string version, MainframeInfo mainframeInfo, InstrumentType type)
            : base(company, model, serial, version, type, new MT8870xModuleComparer())
        {
            this.mainframeInfo = mainframeInfo;
        }

        protected MT8870xIdentity(string company, string model, string serial, string version, MainframeInfo mainframeInfo)
            : this(company, model, serial, version, mainframeInfo, InstrumentType.Real)
        {
        }

        private MT8870xIdentity(string idnString, MainframeInfo mainframeInfo)
            : this(idnString, "NoVISAResourceAllocated", mainframeInfo, InstrumentType.Real)
        {
        }

        private MT8870xIdentity(string idnString, string resourceString, MainframeInfo mainframeInfo)
            : this(idnString, resourceString, mainframeInfo, InstrumentType.Real)
        {
        }

        private MT8870xIdentity(string idnString, MainframeInfo mainframeInfo, InstrumentType type)
            : this(idnString, "NoVISAResourceAllocated", mainframeInfo, type)
        {
        }

        /// <summary>
        /// The comparer is set here because this path does not go through the base constructor that
        /// takes one.
        /// </summary>
        private MT8870xIdentity(string idnString, string resourceString, MainframeInfo mainframeInfo, InstrumentType type)
        {
            CreateProperties(idnString, type);
            Resource = resourceString;
            this.mainframeInfo = mainframeInfo;
            this.ChildComparer = new MT8870xModuleComparer();
        }

        private MainframeInfo mainframeInfo;
        public MainframeInfo MainframeInfo { get { return mainframeInfo; } private set { mainframeInfo = value; } }



        /// <summary>
        /// Checks the identity string with ThrowExceptionIfIDNResponseEmpty before anything is
        /// built; this is the path discovery uses.
        /// </summary>
        public static MT8870xIdentity Create(string idnString, MainframeInfo mainframeInfo)
        {
            ThrowExceptionIfIDNResponseEmpty(idnString);

            return new MT8870xIdentity(idnString, mainframeInfo);
        }

        public static MT8870xIdentity Create(string idnString, string resource, MainframeInfo mainframeInfo)
        {
            ThrowExceptionIfIDNResponseEmpty(idnString);
            ThrowExceptionIfVISAResourceEmpty(resource);

            return new MT8870xIdentity(idnString, resource, mainframeInfo);
        }

        /// <summary>
        /// Simulated and dummy mainframes get an empty MainframeInfo, because no device is read.
        /// </summary>
        public static MT8870xIdentity CreateSimulated(string idnString)
        {
            ThrowExceptionIfIDNResponseEmpty(idnString);

            return new MT8870xIdentity(idnString, new MainframeInfo(), InstrumentType.Simulated);
        }

        public static MT8870xIdentity CreateDummy(string idnString)
        {
            ThrowExceptionIfIDNResponseEmpty(idnString);

            return new MT8870xIdentity(idnString, "NoVISAResourceAllocated", new MainframeInfo(), InstrumentType.Dummy);
        }
    }

    /// <summary>
    /// Orders module identities by mainframe slot, so slot 2 compared with slot 1 gives a positive
    /// result. Any argument that is not a MU887000xIdentity, null included, throws
    /// ArgumentNullException.
    /// </summary>
    [Serializable]
    public class MT8870xModuleComparer : Comparer<Identity>
    {
        public override int Compare(Identity x, Identity y)
        {
            MU887000xIdentity idOne = x as MU887000xIdentity;
            MU887000xIdentity idTwo = y as MU887000xIdentity;

            if (idOne == null)
            {
                throw new ArgumentNullException("x", @"Identity must be a MU887000xIdentity.");
            }

            if (idTwo == null)
            {
                throw new ArgumentNullException("y", @"Identity must be a MU887000xIdentity.");
            }

            return idOne.MainframeSlotNumber.CompareTo(idTwo.MainframeSlotNumber);
        }
    }

    /// <summary>
    /// Module identity carrying the module's SystemInfo, WaveformInfo and its slot in the
    /// mainframe, which MT8870xModuleComparer uses for ordering.
    /// </summary>
    [Serializable]
    public class MU887000xIdentity : Identity
    {
        protected MU887000xIdentity(string company, string model, string serial, string version, SystemInfo moduleSystemInfo, Mt8870x.Driver.Types.InstrumentInformation.WaveformInfo moduleWaveformInfo, int slotNumber, InstrumentType type)
            : base(company, model, serial, version, type)
        {
            this.moduleSystemInfo = moduleSystemInfo;
            this.moduleWaveformInfo = moduleWaveformInfo;
            this.slotNumber = slotNumber;
        }

        protected MU887000xIdentity(string company, string model, string serial, string version, SystemInfo moduleSystemInfo, Mt8870x.Driver.Types.InstrumentInformation.WaveformInfo moduleWaveformInfo, int slotNumber)
            : this(company, model, serial, version, moduleSystemInfo, moduleWaveformInfo, slotNumber, InstrumentType.Real)
        {
        }

        private MU887000xIdentity(string idnString, SystemInfo moduleSystemInfo, Mt8870x.Driver.Types.InstrumentInformation.WaveformInfo moduleWaveformInfo, int slotNumber)
            : this(idnString, "NoVISAResourceAllocated", moduleSystemInfo, moduleWaveformInfo, slotNumber, InstrumentType.Real)
        {
        }

        private MU887000xIdentity(string idnString, string resourceString, SystemInfo moduleSystemInfo, Mt8870x.Driver.Types.InstrumentInformation.WaveformInfo moduleWaveformInfo, int slotNumber)
            : this(idnString, resourceString, moduleSystemInfo, moduleWaveformInfo, slotNumber, InstrumentType.Real)
        {
        }

        private MU887000xIdentity(string idnString, SystemInfo moduleSystemInfo, Mt8870x.Driver.Types.InstrumentInformation.WaveformInfo moduleWaveformInfo, int slotNumber, InstrumentType type)
            : this(idnString, "NoVISAResourceAllocated", moduleSystemInfo, moduleWaveformInfo, slotNumber, type)
        {
        }

        private MU887000xIdentity(string idnString, string resourceString, SystemInfo moduleSystemInfo, Mt8870x.Driver.Types.InstrumentInformation.WaveformInfo moduleWaveformInfo, int slotNumber, InstrumentType type)
        {
            CreateProperties(idnString, type);
            Resource = resourceString;
            this.moduleSystemInfo = moduleSystemInfo;
            this.moduleWaveformInfo = moduleWaveformInfo;
            this.slotNumber = slotNumber;
        }

        private SystemInfo moduleSystemInfo;
        public SystemInfo SystemInfo { get { return moduleSystemInfo; } private set { moduleSystemInfo = value; } }

        private Mt8870x.Driver.Types.InstrumentInformation.WaveformInfo moduleWaveformInfo;
        public Mt8870x.Driver.Types.InstrumentInformation.WaveformInfo WaveformInfo { get { return moduleWaveformInfo; } private set { moduleWaveformInfo = value; } }

        private int slotNumber;
        public int MainframeSlotNumber { get { return slotNumber; } private set { slotNumber = value; } }

        public static MU887000xIdentity Create(string idnString, SystemInfo moduleSystemInfo, Mt8870x.Driver.Types.InstrumentInformation.WaveformInfo moduleWaveformInfo, int slotNumber)
        {
            ThrowExceptionIfIDNResponseEmpty(idnString);

            return new MU887000xIdentity(idnString, moduleSystemInfo, moduleWaveformInfo, slotNumber);
        }

        /// <summary>
        /// The discovery path: both the identity string and the resource are checked before
        /// construction.
        /// </summary>
        public static MU887000xIdentity Create(string idnString, string resource, SystemInfo moduleSystemInfo, Mt8870x.Driver.Types.InstrumentInformation.WaveformInfo moduleWaveformInfo, int slotNumber)
        {
            ThrowExceptionIfIDNResponseEmpty(idnString);
            ThrowExceptionIfVISAResourceEmpty(resource);

            return new MU887000xIdentity(idnString, resource, moduleSystemInfo, moduleWaveformInfo, slotNumber);
        }

        public static MU887000xIdentity CreateSimulated(string idnString)
        {
            ThrowExceptionIfIDNResponseEmpty(idnString);

            // A simulated module is placed in slot 1; the dummy below uses slot 0.
            return new MU887000xIdentity(idnString, new SystemInfo(), new Mt8870x.Driver.Types.InstrumentInformation.WaveformInfo(), 1, InstrumentType.Simulated);
        }


        public static MU887000xIdentity CreateDummy(string idnString)
        {
            ThrowExceptionIfIDNResponseEmpty(idnString);

            return new MU887000xIdentity(idnString, "NoVISAResourceAllocated", new SystemInfo(), new Mt8870x.Driver.Types.InstrumentInformation.WaveformInfo(), 0, InstrumentType.Dummy);
        }
    }
}
