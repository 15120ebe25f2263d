using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.Instrument;
using Rendalor.SELNOVAN.Mt8870x.Discovery;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types.InstrumentInformation;
using Rendalor.SELNOVAN.SRWireless.Common;
using System.Text.RegularExpressions;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.VSG
{
    /// <summary>
    /// Owns one VSG module. It keeps the module settings, mirrors some of them to the instrument
    /// while a CW or continuous transmission runs, builds sequencer setups for packet and list
    /// transmissions, and joins synchronization through the shared VsgSynchronizationManager. It
    /// subscribes to shared objects, so it must be disposed to detach from them.
    /// </summary>
    public class VsgControl : IDisposable
    {
        #region Private fields

        // This is used to turn off RF and indicate to the user. Need to be lower than min Power Level of any module.

        private const double RfOffPowerLevel = -120;

        // The instrument instance for controlling the instrument.
        private Mt8870xSrw mt8870xSrw;

        // PathLossControl of this VSG connection
        private PathLossControl pathLossControl;

        // The synchronization manager.
        private VsgSynchronizationManager synchronizationManager;

        // The VSG that provides the synchronization source, if any.
        private VsgControl synchronizationMaster;

        // Indicates whether this VSG control is set to track settings from the synchronization source.
        private bool isTrackingsynchronizationMaster;

        // The synchronization mode.
        private VsgSyncMode syncMode;

        // Indicates whether the VSG can be fired at a moments notice.
        private bool isArmed;

        // This corresponds to the outputport_str parameter in Routing commands.
        public PortSelector2 vsgControlPortSelector2;

        // This corresponds to the outputport_str parameter in Routing commands.
        public PortSelector00 vsgControlPortSelector00;

        // This is the port that the RF is sent out.
        private TestPort txPort;
        /// <summary>
        /// Comma-separated port list such as "PORT1,PORT3", or "OFF". It is always rebuilt from the
        /// vsgControlCB flags.
        /// </summary>
        private string txPort2;

        // Current state of the RF.
        private VsgOnOff rfState;

        // Current modulation type.
        private VsgModulationType modulation;

        // Current transmission mode.
        private VsgTransmissionMode transmissionMode;

        // Current RF frequency.
        private double frequency;

        // Current power level.
        private double powerLevel;

        // Number of packets to send.
        private int numberOfPackets;

        // Collection of waveforms in Mass Storage
        private Dictionary<string, WaveformFile> waveformFiles;

        // Read-only collection of waveforms in Mass Storage
        private ReadOnlyCollection<WaveformFile> readOnlyWaveformFileCollection;

        // Waveform file that is selected.
        private WaveformFile selectedWaveformFile;

        // The selected pattern group number.
        private int selectedPatternGroupNumber;

        // Collection of waveforms in Arb memory.
        private Dictionary<string, WaveformFile> arbWaveformFiles;

        // The waveform file selected in the Arb memory.
        private WaveformFile currentArbWaveformFile;

        // The index of the currently selected pattern.
        private int currentArbWaveformPatternIndex;

        // Pattern number of currently selected pattern.
        private int currentArbWaveformPatternNumber;

        // The list mode table.
        private ListModeTable listModeTable;

        // The list transmission mode.
        private ListTransmissionMode listTransmissionMode;

        // Last status that has occured when checking if a waveform file can be loaded.
        private WaveformFileLoadingStatus lastLoadingStatus;

        // Zero waveform file name.
        private string zeroFilename;

        // Zero waveform file sample rate.
        private long zeroSampleRate;

        // Version of FPGA installed in the mainframe.
        private Version mainframeFpgaVersion;

        // Indicates whether the initialization of the control has been completed.
        private bool isInitialized;

        // The module slot number.
        private int moduleSlotNumber;

        // The module serial number.
        private string moduleSerialNumber;

        // The module IP address.
        private string moduleIpAddress;

        // Locks guarding the sequencer state.
        private object sequencerRunningLock = new object();
        private object sequenceModeStatusRequestedLock = new object();

        // The serial number of the module in slot 1.
        private string slot1ModuleSerialNumber;

        // The serial number of the module in slot3.
        private string slot3ModuleSerialNumber;

        // Indicates whether the sequencer is running.
        private bool isSequencerRunning;

        // This task is used to monitor the sequencer status when the sequencer has been started.
        private Task waitForSequencerToFinishTask;

        public string moduleName;
        /// <summary>
        /// Per-port selection flags for ports 1 to 12, read by VsgControlCheckbox and written by
        /// TxPort2 and VsgControlCheckbox.
        /// </summary>
        private bool vsgControlCB1 = false;
        private bool vsgControlCB2 = false;
        private bool vsgControlCB3 = false;
        private bool vsgControlCB4 = false;
        private bool vsgControlCB5 = false;
        private bool vsgControlCB6 = false;
        private bool vsgControlCB7 = false;
        private bool vsgControlCB8 = false;
        private bool vsgControlCB9 = false;
        private bool vsgControlCB10 = false;
        private bool vsgControlCB11 = false;
        private bool vsgControlCB12 = false;
        #endregion
        #region Protected fields
        #endregion

        #region Public interface

        #region Events

        // This event signals that a property on the control has changed.
        private PropertyChangedEventHandler propertyChangedEventHandler = delegate { };

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { propertyChangedEventHandler += value; }
            remove { propertyChangedEventHandler -= value; }
        }
        #endregion
        internal VsgControl(Mt8870xSrw mt8870xSrw, VsgSynchronizationManager synchronizationManager,PathLossControl pathLossControl)
        {
            // Initialize VSG control state.
            this.mt8870xSrw = mt8870xSrw;
            this.synchronizationManager = synchronizationManager;
            this.pathLossControl = pathLossControl;
            this.synchronizationManager.CollectionChanged += SynchronizationManagerCollectionChangedHandler;
            this.pathLossControl.PathLossUpdated += PathLossUpdatedHandler;

            // Get access to information about the instrument and the module the HAL is connected to.
            moduleSlotNumber = (((Mt8870xSrw)mt8870xSrw).Identity as MU887000xIdentity).MainframeSlotNumber;
            moduleSerialNumber = mt8870xSrw.Identity.Serial;
            moduleIpAddress = string.Empty;

            // The IP address is extracted only for VISA sessions. For other sessions
            // ModuleIpAddress stays empty.
            if (mt8870xSrw.SessionType().Equals(typeof(visa32cs.visa32)))
            {
                // Takes the first group of four dot-separated 1 to 3 digit numbers in the resource
                // string; the groups are not range checked. No match leaves the address empty.
                Match match = Regex.Match(mt8870xSrw.Identity.Resource, @"\d{1,3}\.\d{1,3}\.\d{1,3}\.\d{1,3}");

                if (match.Success)
                {
                    moduleIpAddress = match.Value;
                }
            }

            // *IDN? is queried once here and moduleName is not refreshed later.
            moduleName = GetModelName2();

            // At least one of the two slot lookups always runs, since a module cannot sit in both
            // slot 1 and slot 3, so Identity.Parent must be present. An empty slot gives an empty
            // serial number.
            if (moduleSlotNumber == 1)
            {
                Slot1ModuleSerialNumber = moduleSerialNumber;
            }
            else
            {
                // Get the serial number of the module in the slot 1 of the instrument.
                Slot1ModuleSerialNumber = GetModuleSerialNumberForSlot(1);
            }

            if (moduleSlotNumber == 3)
            {
                Slot3ModuleSerialNumber = moduleSerialNumber;
            }
            else
            {
                // Get the serial number of the module in the slot 3 of the instrument.
                Slot3ModuleSerialNumber = GetModuleSerialNumberForSlot(3);
            }

            // Get the FPGA version installed on the mainframe if the HAL is connected to the mainframe.
            // Otherwise, set the mainframe FPGA version to 0.0.0.0 to indicate that synchronization is not supported.            
            if (mt8870xSrw.Identity.Type == InstrumentType.Real)
            {
                var fpgaVersion= mt8870xSrw.Identity.Parent.Version.Split('.');

                MainframeFpgaVersion = new Version(int.Parse(fpgaVersion[0]), int.Parse(fpgaVersion[1]), 0, int.Parse(fpgaVersion[2]));
            }
            else
            {
                MainframeFpgaVersion = new Version(0, 0, 0, 0);
            }

            // The control is not initialized yet.
            IsInitialized = false;

            // Create the waveform file collections.
            waveformFiles = new Dictionary<string, WaveformFile>();
            arbWaveformFiles = new Dictionary<string, WaveformFile>();

            // Create and set up the list mode table.
            listModeTable = new ListModeTable();
            listModeTable.RequestWaveformFile += ListModeTableWaveformFileRequestHandler;
            listModeTable.RequestTableEntryValidation += ListModeTableTableEntryValidationRequestHandler;

            ListTransmissionMode = Applet.VSG.ListTransmissionMode.once;

            // Set up handling for the enabling/disabling of settings when other settings chnage.
            this.PropertyChanged += PropertyChangedHandler;

            LastLoadingStatus = WaveformFileLoadingStatus.notLoaded;

        }

        #region VsgControl properties

        // Minimum frequency in MHz.
        public int MinimumFrequency
        {
            get { 
                        // Each read sends *IDN? to the instrument; the configured model is used
                        // only without an instrument session. The limit is 400 MHz for the model
                        // tested and 10 MHz otherwise.
                        string model_name = GetModelName2() ?? CaptureConfig.GetModel();
            
                        if(model_name == "MU887002A") 
                        {
                            return 400;
                        }
                        else
                        {
                            return 10;
                        }
                  }
        }

        // Maximum frequency in MHz.
        public int MaximumFrequency
        {
            get {
                              int max = 3800;
                              string model_name = GetModelName2() ?? CaptureConfig.GetModel();
 
                              // The base upper limit is 3800 MHz, or 6000 MHz for the model
                              // tested.
                              max = model_name == "MU887002A" ? 6000 : 3800;

                                      // Get list of options.
                                      ReadOnlyCollection<HardwareOptionInfo> hardwareOptions = this.mt8870xSrw.System.SystemInfo.HardwareOptions;

                                      // If there are options in the list.
                                      // Look for coverage extension options.
                                      foreach (HardwareOptionInfo hardwareOption in hardwareOptions) {
                                          // Any one of these option numbers raises the limit to
                                          // 6000 MHz, or 7300 MHz for that model. Further options
                                          // do not raise it more.
                                          if (hardwareOption.Number == "001" ||
                                              hardwareOption.Number == "101" ||
                                              hardwareOption.Number == "201" ||
                                              hardwareOption.Number == "007" ||
                                              hardwareOption.Number == "107" ||
                                              hardwareOption.Number == "207" ||
                                              hardwareOption.Number == "307") {
                                              max = model_name == "MU887002A" ? 7300 : 6000;
                                          }
                                      }
                        return max;
                  
            }
        }

        // Minimum number of packets to transmit.
        public static int MinimumNumberOfPackets
        {
            get { return 1; }
        }

        // Maximum number of packets to transmit.
        public static int MaximumNumberOfPackets
        {
            get { return 10000; }
        }

        /// <summary>
        /// Gets whether the control is initialized or not.
        /// </summary>
        public bool IsInitialized
        {
            get { return isInitialized; }
            private set
            {
                if (value != isInitialized)
                {
                    isInitialized = value;
                }
            }
        }

        // Gets the FPGA version installed on the mainframe.
        public Version MainframeFpgaVersion
        {
            get { return mainframeFpgaVersion; }
            private set { mainframeFpgaVersion = value; }
        }

        // Gets the minimum mainframe FPGA version where multi module synchronization is supported.
        public Version MimimumMainframeFpgaVersionForSynchronization
        {
            get { return AppletRequirement.MainframeFpgaHasSynchronizationSupportVersion; }
        }

        // Gets the minimum mainframe FPGA version where 2x2 MIMO synchronization is supported.
        public Version MimimumMainframeFpgaVersionFor2x2Mimo
        {
            get { return AppletRequirement.MainframeFpgaHas2xTMIMO2x2SupportVersion; }
        }

        // Gets whether this VSG can be a synchronization master.
        public bool CanBeSyncMaster
        {
            // Slot 1 can always be master, slot 3 only with 2x2 MIMO support in the FPGA, and
            // other slots never.
            get { return moduleSlotNumber == 1 || ((moduleSlotNumber == 3) && MainframeFpgaAllows2x2Mimo()); }
        }

        /// <summary>
        /// Gets whether this VSG can be synchronized.
        /// </summary>
        public bool CanSyncronize
        {
            get { return MainframeFpgaCanSynchronize(); }
        }

        /// <summary>
        /// Gets whether this VSG has a synchronization master (whether internal or external).
        /// </summary>
        public bool HasSynchronizationMaster
        {
            get { return synchronizationMaster != null; }
        }

        // Gets the module slot number.
        public int ModuleSlotNumber
        {
            get { return moduleSlotNumber; }
        }

        // Gets the module serial number.
        public string ModuleSerialNumber
        {
            get { return moduleSerialNumber; }
        }

        // Gets the module IP address.
        public string ModuleIpAddress
        {
            get { return moduleIpAddress; }
        }

        // Gets the serial number of the module in slot 1.
        public string Slot1ModuleSerialNumber
        {
            get { return slot1ModuleSerialNumber; }
            private set { slot1ModuleSerialNumber = value; }
        }

        // Gets the serial number of the module in slot 3.
        public string Slot3ModuleSerialNumber
        {
            get { return slot3ModuleSerialNumber; }
            private set { slot3ModuleSerialNumber = value; }
        }

        /// <summary>
        /// Gets or sets the synchronization mode.
        /// </summary>
        public VsgSyncMode SyncMode
        {
            get { return syncMode; }
            set
            {
                if (value != syncMode)
                {
                    syncMode = value;
                    OnPropertyChanged("SyncMode");
                }
            }
        }

        /// <summary>
        /// Gets whether the VSG is armed. 
        /// </summary>
        public bool IsArmed
        {
            get { return isArmed; }
            set
            {
                if (value != isArmed)
                {
                    isArmed = value;
                    OnPropertyChanged("IsArmed");
                }
            }
        }

        /// <summary>
        /// Gets or sets the waveform file to use.
        /// </summary>
        public WaveformFile SelectedWaveformFile
        {
            get { return selectedWaveformFile; }
            set
            {
                if (value != selectedWaveformFile)
                {
                    selectedWaveformFile = value;
                    OnPropertyChanged("SelectedWaveformFile");
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected pattern group number.
        /// </summary>
        public int SelectedPatternGroupNumber
        {
            get { return selectedPatternGroupNumber; }
            set
            {
                if (value != selectedPatternGroupNumber)
                {
                    selectedPatternGroupNumber = value;
                    OnPropertyChanged("SelectedPatternGroupNumber");
                }
            }
        }

        /// <summary>
        /// Gets the last status that has occured when checking if a waveform file can be loaded.
        /// </summary>
        public WaveformFileLoadingStatus LastLoadingStatus
        {
            get { return lastLoadingStatus; }
            private set
            {
                if (value != lastLoadingStatus)
                {
                    lastLoadingStatus = value;
                    // Raised under the name "WaveformFileLoadingStatus", not the property name, so
                    // listeners must match that string.
                    OnPropertyChanged("WaveformFileLoadingStatus");
                }
            }
        }

        // Gets or sets the port where the RF signal is sent.
        public TestPort TxPort
        {
            get { return txPort; }
            set
            {
                if (value != txPort)
                {
                    txPort = value;
                    OnPropertyChanged("TxPort");
                }
            }
        }

        // Gets or sets the port where the RF signal is sent.
        public string TxPort2
        {
            get { return txPort2; }
            set
            {
               
                                  // The model is queried from the instrument on every assignment.
                                  // For the model tested, each "PortOne" to "PortTwelve" value
                                  // flips that port's flag, so repeated assignments build a
                                  // multi-port selection, and "Off" reloads the flags from
                                  // vsgControlPortSelector2.Update. Other models select exactly
                                  // one of the first four ports. Values not listed leave the flags
                                  // unchanged.
                                  string model_name = GetModelName2() ?? CaptureConfig.GetModel();
                                                    if (model_name == "MU887002A")
                                                   {
                                                      // value must not be null, or ToString throws
                                                      // NullReferenceException; Initialize catches that
                                                      // case.
                                                      switch (value.ToString())
                                                      {
                                                          case "PortOne":
                                                              vsgControlCB1 = vsgControlCB1 == false ? true:false;
                                                              break;
                                                          case "PortTwo":
                                                              vsgControlCB2 = vsgControlCB2 == false ? true : false;
                                                              break;
                                                          case "PortThree":
                                                              vsgControlCB3 = vsgControlCB3 == false ? true : false;
                                                              break;
                                                          case "PortFour":
                                                              vsgControlCB4 = vsgControlCB4 == false ? true : false;
                                                              break;
                                                          case "PortFive":
                                                              vsgControlCB5 = vsgControlCB5 == false ? true : false;
                                                              break;
                                                          case "PortSix":
                                                              vsgControlCB6 = vsgControlCB6 == false ? true : false;
                                                              break;
                                                          case "PortSeven":
                                                              vsgControlCB7 = vsgControlCB7 == false ? true : false;
                                                              break;
                                                          case "PortEight":
                                                              vsgControlCB8 = vsgControlCB8 == false ? true : false;
                                                              break;
                                                          case "PortNine":
                                                              vsgControlCB9 = vsgControlCB9 == false ? true : false;
                                                              break;
                                                          case "PortTen":
                                                              vsgControlCB10 = vsgControlCB10 == false ? true : false;
                                                              break;
                                                          case "PortEleven":
                                                              vsgControlCB11 = vsgControlCB11 == false ? true : false;
                                                              break;
                                                          case "PortTwelve":
                                                              vsgControlCB12 = vsgControlCB12 == false ? true : false;
                                                              break;
                                                          case "Off":
                                                             VsgControlCheckbox = vsgControlPortSelector2.Update; 
                                                              break;
                                                      }
                                   }
                                                         else
                                                         {
                                                               switch (value.ToString())
                                                               {
                                                                   case "PortOne":
                                                                       vsgControlCB1 = true;
                                                                       vsgControlCB2 = false;
                                                                       vsgControlCB3 = false;
                                                                       vsgControlCB4 = false;

                                                                       break;
                                                                   case "PortTwo":
                                                                       vsgControlCB2 = true;
                                                                       vsgControlCB1 = false;
                                                                       vsgControlCB3 = false;
                                                                       vsgControlCB4 = false;
                                                                       break;
                                                                   case "PortThree":
                                                                       vsgControlCB3 = true;
                                                                       vsgControlCB2 = false;
                                                                       vsgControlCB1 = false;
                                                                       vsgControlCB4 = false;
                                                                       break;
                                                                   case "PortFour":
                                                                       vsgControlCB4 = true;
                                                                       vsgControlCB2 = false;
                                                                       vsgControlCB3 = false;
                                                                       vsgControlCB1 = false;
                                                                       break;
                                                               }
                           }
                                                     // The stored value always comes from the flags,
                                                     // never from value itself, e.g. flags 1 and 3 give
                                                     // "PORT1,PORT3". The change event is raised on every
                                                     // assignment, even when nothing changed, so
                                                     // PropertyChangedHandler may rewrite routing each
                                                     // time.
                                                     txPort2 = VsgControlCheckbox;
                                                    OnPropertyChanged("TxPort2");
                                                    
            }
        }

        // Gets or sets the modulation type.
        public VsgModulationType Modulation
        {
            get { return modulation; }
            set
            {
                if (value != modulation)
                {
                    modulation = value;
                    OnPropertyChanged("Modulation");
                }
            }
        }

        // Gets the current RF State.
        public VsgOnOff RfState
        {
            get { return rfState; }
            private set
            {
                if (value != rfState)
                {
                    rfState = value;
                    OnPropertyChanged("RfState");
                }
            }
        }

        // Gets or sets the transmission mode.
        public VsgTransmissionMode TransmissionMode
        {
            get { return transmissionMode; }
            set
            {
                if (value != transmissionMode)
                {
                    transmissionMode = value;
                    OnPropertyChanged("TransmissionMode");
                }
            }
        }

        // Gets or sets the frequency in MHz.
        public double Frequency
        {
            get { return frequency; }
            set
            {
                if (value != frequency)
                {
                    frequency = value;
                    OnPropertyChanged("Frequency");
                }
            }
        }

        // Gets or sets the power level in dBm. The Power Level setting can set between -130 dBm and 0 dBm.
        public double PowerLevel
        {
            get
            { return powerLevel; }
            set
            {
                if (value != powerLevel)

                {
                    powerLevel = value;
                    OnPropertyChanged("PowerLevel");
                }
            }
        }

        // Minimum power level.
        public double MinimumPowerLevel
        {
            get
            {
                // Recomputed on each read from TxPort2, Frequency, TransmissionMode and path loss,
                // with an *IDN? query each time. A change event is raised only from
                // PathLossUpdatedHandler, not when those inputs change.
                return DetermineMinimumPowerLevel(TxPort2, Frequency);
            }
        }

        // Maximum power level.
        public double MaximumPowerLevel
        {
            get
            {
                return DetermineMaximumPowerLevel(TxPort2, Frequency);
            }
        }

        /// <summary>
        /// Gets if path loss correction is applied.
        /// </summary>
        public bool IsPathLossCorrectionApplied
        {
            get { return pathLossControl.CorrectionIsApplied; }
        }

        // Gets or sets the number of packets (1 to 10000).
        public int NumberOfPackets
        {
            get { return numberOfPackets; }
            set
            {
                if (value != numberOfPackets)
                {
                    numberOfPackets = value;
                    OnPropertyChanged("NumberOfPackets");
                }
            }
        }

        // Rad only collection of waveform files.
        public ReadOnlyCollection<WaveformFile> WaveformFiles
        {
            get
            {
                if (readOnlyWaveformFileCollection == null)
                {
                    // Built once from the dictionary and then cached. Later mass storage reads
                    // replace waveformFiles but not this snapshot until RefreshWaveformFiles runs.
                    readOnlyWaveformFileCollection = new ReadOnlyCollection<WaveformFile>(waveformFiles.Values.ToList());
                }

                return readOnlyWaveformFileCollection;
            }
        }

        // Gets the list mode table.
        public ListModeTable ListModeTable
        {
            get { return listModeTable; }
        }

        // Gets or sets the list mode transmission mode.
        public ListTransmissionMode ListTransmissionMode
        {
            get { return listTransmissionMode; }
            set
            {
                if (value != listTransmissionMode)
                {
                    listTransmissionMode = value;
                    OnPropertyChanged("ListTransmissionMode");
                }
            }
        }

        // Gets or sets the VSG that provides the synchronization source.
        public VsgControl SynchronizationMaster
        {
            get
            {
                return synchronizationMaster;
            }
            set
            {
                if (value != synchronizationMaster)
                {
                    // The old master is detached before the new one is attached, so only one
                    // master at a time feeds SynchronizationMasterPropertyChangedHandler.
                    if (synchronizationMaster != null)
                    {
                        synchronizationMaster.PropertyChanged -= SynchronizationMasterPropertyChangedHandler;
                    }

                    synchronizationMaster = value;

                    if (synchronizationMaster != null)
                    {
                        synchronizationMaster.PropertyChanged += SynchronizationMasterPropertyChangedHandler;
                    }

                    OnPropertyChanged("SynchronizationMaster");
                }
            }
        }

        /// <summary>
        /// Gets or sets if this VSG control tracks settings from the synchronization source.
        /// </summary>
        /// <remarks>Track settings means that modulation type, frequency, number of packets and power level
        /// is kept the same as the source.</remarks>
        public bool IsTrackingsynchronizationMaster
        {
            get { return isTrackingsynchronizationMaster; }
            set
            {
                if (value != isTrackingsynchronizationMaster)
                {
                    isTrackingsynchronizationMaster = value;
                    OnPropertyChanged("IsTrackingsynchronizationMaster");
                }
            }
        }

        /// <summary>
        /// Gets if this VSG control can track settings from the synchronization source.
        /// </summary>
        /// <remarks>Track settings means that modulation type, frequency, number of packets and power level is kept
        /// the same as the source.</remarks>        
        public bool CanTracksynchronizationMaster
        {
            // Tracking is not offered while the master is in list mode.
            get { return SynchronizationMaster != null && SynchronizationMaster.TransmissionMode != VsgTransmissionMode.list; }
        }

        // Gets the frequency in Hz.
        private double FrequencyInHz
        {
            // Frequency is held in MHz, so 2412 MHz gives 2.412e9 Hz.
            get { return Frequency * 1e6; }
        }

        // Gets or sets whether the sequencer is running.
        private bool IsSequencerRunning
        {
            get
            {
                // Locked because the polling task writes this flag while other threads may read
                // it.
                lock (sequencerRunningLock)
                {
                    return isSequencerRunning;
                }
            }
            set
            {
                lock (sequencerRunningLock)
                {
                    if (value != isSequencerRunning)
                    {
                        isSequencerRunning = value;
                    }
                }
            }
        }

        #endregion

        #region VsgControl methods

        // Initializes the hardware by reading the relevant settings and setting the control properties accordingly.
        public void Initialize()
        { 

            // Collect the Mass Storage database

            GetWaveformFilesInMassStorage();

            // Collect the ARB playback database
            GetWaveformFilesInArbMemory();

            // Find out which waveform is currently playing
            GetCurrentArbWaveformInfo();
    

            // Get the current output port of the instrument and use for Tx port.
            PortConfiguration portConfiguration = ((Mt8870xSrw)mt8870xSrw).Routing.PortConfiguration;
            string tx = "";
            tx = portConfiguration.OutputPort_str;

            // The flags are set from the instrument's port string first, then TxPort2 rebuilds its
            // value from those flags.
            VsgControlCheckbox = tx;

            try
            {
                TxPort2 = tx;
            }
            catch (Exception ex)
            {
                MessageBox.Show("<SRW>\nVsgControl.cs\nInitialize()\nOutputPort_str: " + portConfiguration.OutputPort_str + "Exception:\n" + ex);
                // On failure the message box shows the exception and only the enum port is taken
                // from the instrument.
                TxPort = portConfiguration.OutputPort;
            }

            // Get the current RF state of the instrument and use for RF State.
            RfState = (mt8870xSrw.Vsg.Enabled) == true ? VsgOnOff.On : VsgOnOff.Off;

            // Use "none" for Sync. Mode.
            SyncMode = VsgSyncMode.none;

            // Use I/Q for Modulation.
            Modulation = VsgModulationType.arb;

            // Get the current transmission mode of the instrument and use for TransmissionMode.
            TransmissionMode = (mt8870xSrw.Vsg.Mode == VsgMode.Normal) ? VsgTransmissionMode.continuous : VsgTransmissionMode.singleShot;
            

            // Frequency
             Frequency = 2412;
            

            // Number of Packets.
            NumberOfPackets = 5;

            // Use current PowerLevel for Power Level.
            PowerLevel = -10 - pathLossControl.GetOutLoss(Frequency,TxPort2);
            

            // Select the initial waveform file
            if (currentArbWaveformFile != null)
            {
                // WaveformFiles is keyed by RelativeFilePath, so at most one entry matches and
                // SingleOrDefault cannot throw. The Arb selection is shown only if the same file
                // is also in mass storage.
                WaveformFile selectedFile = WaveformFiles.SingleOrDefault(wf => wf.RelativeFilePath == currentArbWaveformFile.RelativeFilePath);

                if (selectedFile != null)
                {
                    // Be careful to change SelectedWaveformFile first because it will reset the SelectedPatternGroupNumber
                    SelectedWaveformFile = selectedFile;
                    SelectedPatternGroupNumber = currentArbWaveformPatternNumber;
                }
            }

            // The control is now initialized
            IsInitialized = true;
        }

        // Refreshes the list of waveform files in mass storage and updates the read-only version.
        public void RefreshWaveformFiles()
        {
            // Get the waveform files
            GetWaveformFilesInMassStorage();

            // This replaces the cached snapshot. Anything still holding the old collection keeps
            // the old list.
            readOnlyWaveformFileCollection = new ReadOnlyCollection<WaveformFile>(waveformFiles.Values.ToList());
        }

        // VSA Running State Change event handling method
        public void VsaRunningStateHasChanged(bool runningState)
        {
            // OPC checking on the shared session is off while the analyser runs and back on when
            // it stops.
            if (runningState)
            {
                ((Mt8870xSrw)this.mt8870xSrw).DisableOpcChecking();
            }
            else
            {
                ((Mt8870xSrw)this.mt8870xSrw).EnableOpcChecking();
            }
        }

        /// <summary>
        /// Starts a transmission using the specified modulation type and transmission mode.
        /// </summary>
        public void StartTransmission()
        {
            // The instrument cannot do a "list mode" transmission using CW modulation thus
            // continuous mode is used for CW transmission.
            if (Modulation == VsgModulationType.cw)
            {
                // CW modulation takes precedence over TransmissionMode.
                StartCWTransmission();
            }
            else
            {
                if (TransmissionMode == VsgTransmissionMode.list)
                {
                    StartListModeTransmission();
                }
                else
                {
                    StartSingleWaveformTransmission();
                }
            }
        }

        // Stops a transmission that is currently running.
        public void StopTransmission()
        {
            EndTransmission();          
        }

        // Clears the synchronization master (both internal and externally sourced).
        public void ClearSynchronizationMaster()
        {
            SynchronizationMaster = null;
        }

        #endregion

        #region Disposable implementation

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or
        /// resetting unmanaged resources.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or
        /// resetting unmanaged resources.
        /// </summary>
        /// <param name="disposing">
        /// True to release both managed and unmanaged resources; false to release
        /// only unmanaged resources.
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Handlers on shared objects are removed first so path loss and manager changes no
                // longer reach a control being torn down.
                synchronizationManager.CollectionChanged -= SynchronizationManagerCollectionChangedHandler;
                pathLossControl.PathLossUpdated -= PathLossUpdatedHandler;

                // Clean up control state as much as possible.
                // Only do it if the control has been completely initialized.
                PropertyChanged -= PropertyChangedHandler;

                if (synchronizationManager.IsRegistered(this))
                {
                    synchronizationManager.UnregisterAsMaster(this);
                }

                // PropertyChangedHandler is already detached, so clearing the master does not run
                // its EndTransmission branch. The explicit stop below does that instead.
                ClearSynchronizationMaster();

                // Stop sucessful transmission before disposing. 
                // Stop a running transmission first.
                if (IsInitialized && RfState == VsgOnOff.On)
                {
                    try
                    {
                        EndTransmission();

                        if (waitForSequencerToFinishTask != null && !waitForSequencerToFinishTask.IsCompleted)
                        {
                            // Blocks until the polling task sees the sequence stop and
                            // HandleSequencerCompletion finishes. Any exception, including one
                            // from the task, is swallowed so disposal completes.
                            waitForSequencerToFinishTask.Wait();
                        }
                    }
                    catch (Exception)
                    {
                        // Empty catch block on purpose
                    }
                }
            }
        }
        #endregion

        #endregion

        #region Private utility methods

        /// <summary>
        /// Maps the output port on the instrument to the corresponding VSG port.
        /// </summary>
        /// <param name="outputPort">The output port on the instrument.</param>
        /// <returns>The corresponding VSG port.</returns>
        private static VsgPort MapTxPort(TestPort outputPort)
        {
            // Rfio1 to Rfio13 map one to one. TestPort.Unknown or any other value throws
            // ArgumentException.
            switch (outputPort)
            {
                case TestPort.PortOne:
                    return VsgPort.Mapping1;
                case TestPort.PortTwo:
                    return VsgPort.Mapping2;
                case TestPort.PortThree:
                    return VsgPort.Mapping3;
                case TestPort.PortFour:
                    return VsgPort.Mapping4;
                case TestPort.PortFive:
                    return VsgPort.Mapping5;
                case TestPort.PortSix:
                    return VsgPort.Mapping6;
                case TestPort.PortSeven:
                    return VsgPort.Mapping7;
                case TestPort.PortEight:
                    return VsgPort.Mapping8;
                case TestPort.PortNine:
                    return VsgPort.Mapping9;
                case TestPort.PortTen:
                    return VsgPort.Mapping10;
                case TestPort.PortEleven:
                    return VsgPort.Mapping11;
                case TestPort.PortTwelve:
                    return VsgPort.Mapping12;
                case TestPort.Off:
                    return VsgPort.Mapping13;
                default:
                    throw new ArgumentException("Illegal test port.", "outputPort");
            }
        }

        // Determines the minimum power level for a port and modulation type.
        private double DetermineMinimumPowerLevel(string txPort2, double frequency)
        {
            double minPowerLevel = 0.0;
            // Path loss shifts the limits only in continuous mode with correction applied. In
            // other modes the raw limits apply.
            double correction = (TransmissionMode == VsgTransmissionMode.continuous) ? 
                                (IsPathLossCorrectionApplied ? pathLossControl.GetOutLoss(frequency, txPort2, false) : 0.0)
                                 : 0.0;

            
               string model_name = GetModelName2() ?? CaptureConfig.GetModel();
               // The model string is compared exactly. An unrecognised model keeps 0 dBm, so the
               // limit becomes 0 minus the correction.
               if (model_name == "MU887002A")
                   minPowerLevel = -130;    
               else if (model_name == "MU887000A")
               {
                   // Exact match only: a multi-port string such as "PORT1,PORT2" equals neither
                   // name and gets the RfOffPowerLevel floor.
                   if (txPort2 == "PORT1" || txPort2 == "PORT2")
                    {   minPowerLevel = -130;
                    }   else minPowerLevel = RfOffPowerLevel;                    // Port1 and 2 is -130 dBm.                      
               }
               else if (model_name == "MU887001A")
               {
                   minPowerLevel = -130;                // Port1 and 2 is -130 dBm.                      
               }

          // Example: a -130 dBm floor with 4 dB out loss in continuous mode gives -134 dBm.
          return minPowerLevel - correction;
        }

        // Determines the maximum power level for a port and modulation type.
        private double DetermineMaximumPowerLevel(string txPort2, double frequency)
        {
            double correction = (TransmissionMode == VsgTransmissionMode.continuous) ?
                                (IsPathLossCorrectionApplied ? pathLossControl.GetOutLoss(frequency, txPort2) : 0.0)
                                 : 0.0;
            double maxPowerLevel = 0.0;
                     string model_name = GetModelName2() ?? CaptureConfig.GetModel();
            
                     if(model_name == "MU887002A")
                     {
                         maxPowerLevel = 0;
                     }
                 
                        else if (model_name == "MU887000A")
                 {
                    if (txPort2 == "PORT1" || txPort2 == "PORT2")
	                    {
		                // 3800 MHz itself still gets the higher limit.
		                if (frequency <= 3800) { maxPowerLevel = -10; }
		                else { maxPowerLevel = -18; }
	                    }
                    else
	                    {
		                if (frequency <= 3800) { maxPowerLevel = 0; }
		                else { maxPowerLevel = -8; }
	                    }
                 }
                 else if (model_name == "MU887001A")
                 {
                    if (frequency <= 3800) { maxPowerLevel = -10; }
                    else { maxPowerLevel = -18; }                  
                 }                
          

            // Example: port 3 at 5000 MHz with 2 dB correction gives -8 - 2 = -10 dBm.
            return maxPowerLevel - correction;
        }

        // Determines the minimum power level for a port and modulation type.
        private double DetermineMinimumPowerLevel0(TestPort txPort, double frequency)
        {
            double minPowerLevel = 0.0;
            // TestPort variant of the limits. GetOutLoss receives the enum name as the port
            // string, e.g. "Rfio1".
            double correction = (TransmissionMode == VsgTransmissionMode.continuous) ?
                                (IsPathLossCorrectionApplied ? pathLossControl.GetOutLoss(frequency, txPort.ToString()) : 0.0)
                                 : 0.0;

            string model_name = GetModelName2() ?? CaptureConfig.GetModel();

            if (model_name == "MU887002A")
                minPowerLevel = -130;
            else if (model_name == "MU887000A")
            {
                if (txPort == TestPort.PortOne || txPort == TestPort.PortTwo )
                { minPowerLevel = -130; }    // Port1 and 2 is -130 dBm.
                else minPowerLevel = RfOffPowerLevel;                    
            }
            else if (model_name == "MU887001A")
            {
                minPowerLevel = -130;                // Port1 and 2 is -130 dBm.                      
            }

            return minPowerLevel - correction;
        }
        private double DetermineMaximumPowerLevel0(TestPort txPort, double frequency)
        {
            double correction = (TransmissionMode == VsgTransmissionMode.continuous) ?
                                (IsPathLossCorrectionApplied ? pathLossControl.GetOutLoss(frequency, txPort.ToString()) : 0.0)
                                 : 0.0;
            double maxPowerLevel = 0.0;
                     string model_name = GetModelName2() ?? CaptureConfig.GetModel();
            
                     if(model_name == "MU887002A")
                     {
                         maxPowerLevel = 0;
                     }
                 
                        else if (model_name == "MU887000A")
                 {
                    if (txPort == TestPort.PortOne || txPort == TestPort.PortTwo )
	                    {
		                if (frequency <= 3800) { maxPowerLevel = -10; }
		                else { maxPowerLevel = -18; }
	                    }
                    else
	                    {
		                if (frequency <= 3800) { maxPowerLevel = 0; }
		                else { maxPowerLevel = -8; }
	                    }
                 }
                 else if (model_name == "MU887001A")
                 {
                    if (frequency <= 3800) { maxPowerLevel = -10; }
                    else { maxPowerLevel = -18; }                  
                 }                
          

            return maxPowerLevel - correction;
        }
        
        // Determines if the mainframe FPGA can support synchronization.
        private bool MainframeFpgaCanSynchronize()
        {
            return MainframeFpgaVersion.CompareTo(MimimumMainframeFpgaVersionForSynchronization) >= 0;
        }

        // Determines if the mainframe FPGA allows 2x2 MIMO.
        private bool MainframeFpgaAllows2x2Mimo()
        {
            return MainframeFpgaVersion.CompareTo(MimimumMainframeFpgaVersionFor2x2Mimo) >= 0;
        }

        /// <summary>
        /// Starts a CW transmission.
        /// </summary>
        /// <remarks>This method will return once the transmission has been started. Use
        /// <see cref="EndTransmission" /> to end it.</remarks>
        private void StartCWTransmission()
        {
            // Select Vector mode
            mt8870xSrw.Vsg.Mode = VsgMode.Normal;

            // Set up the VSG in port.
            SetTxPort();

            // Set the frequency.
            mt8870xSrw.Vsg.RfSettings.Frequency = FrequencyInHz;

            // Set the level.
            mt8870xSrw.Vsg.RfSettings.Level = PowerLevel;

            // Setup up the baseband mode and turn OFF noise.
            mt8870xSrw.Vsg.BaseBandMode = VsgBaseBandMode.Cw;
            mt8870xSrw.Vsg.Arb.NoiseState = VsgOnOff.Off;

            // Turn on the output.
            mt8870xSrw.Vsg.Enabled = true;

            RfState = VsgOnOff.On;
        }

        /// <summary>
        /// Starts a list mode transmission.
        /// </summary>
        /// <remarks>This method will return once the transmission has been started. Use
        /// <see cref="EndTransmission" /> to end it.</remarks>
        private void StartListModeTransmission()
        {
            // Load the waveform files.
            LoadListModeWaveformFiles();

            // On a load failure this returns with RF untouched, and LastLoadingStatus tells the UI
            // why.
            if (LastLoadingStatus != WaveformFileLoadingStatus.loaded)
            {
                return;
            }

            // Select Vector mode
            mt8870xSrw.Vsg.Mode = VsgMode.Normal;

            // Time for some Sequencer action. First reset the sequencer internal memory
            mt8870xSrw.Vsg.Sequence.Reinitialization = true;

            // Set up the VSG in port.
            SetTxPort();

            // Set the baseband mode and noise off
            mt8870xSrw.Vsg.BaseBandMode = VsgBaseBandMode.Cw;

            // Set the frequency.
            mt8870xSrw.Vsg.RfSettings.Frequency = FrequencyInHz;

            // The base level starts at the RF-off floor, corrected for path loss, and each segment
            // carries its own level. With 3 dB loss the base becomes -123 dBm.
            double level = RfOffPowerLevel;

            if (IsPathLossCorrectionApplied)
            {
                level -= pathLossControl.GetOutLoss(Frequency, TxPort2);
            }

            mt8870xSrw.Vsg.RfSettings.Level = level;

            // Turn noise off
            mt8870xSrw.Vsg.Arb.NoiseState = VsgOnOff.Off;

            // Set the DM polarity.
            mt8870xSrw.Vsg.RfSettings.DmPolarity = VsgDmPolarity.Normal;

            // Handle the waveform playback segments first
            int index = 1;

            foreach (ListModeTableEntry entry in ListModeTable)
            {
                // Segments are 1-based and follow table order. List set 1 is the only list set
                // used.
                mt8870xSrw.Vsg.Sequence.Rx.SetEndCondition(tableNumber: 1, segmentNumber: index, rxEndCondition: VsgSequenceRxEndCondition.Snumber);
                mt8870xSrw.Vsg.Sequence.Rx.SetTriggerSource(tableNumber: 1, segmentNumber: index, triggerSource: VsgTriggerSource.WfgEnd);
                mt8870xSrw.Vsg.Sequence.Rx.SetTriggerDelay(tableNumber: 1, segmentNumber: index, triggerDelayMs: 0.0f);
                mt8870xSrw.Vsg.Sequence.Rx.SetRepetitionControl(tableNumber: 1, segmentNumber: index, repetitionControl: VsgSequenceRxRepetitionControl.Nsegment);
                mt8870xSrw.Vsg.Sequence.Rx.SetBaseBandMode(tableNumber: 1, segmentNumber: index, rxBaseBandMode: VsgBaseBandMode.Arb);
                mt8870xSrw.Vsg.Sequence.Rx.SetWaveformChangeTrigger(tableNumber: 1, segmentNumber: index, wctState: VsgOnOff.Off);
                mt8870xSrw.Vsg.Sequence.Rx.SetFrequency(tableNumber: 1, segmentNumber: index, frequencyMHz: entry.Frequency);
                // Entry levels are narrowed to float.
                mt8870xSrw.Vsg.Sequence.Rx.SetLevel(tableNumber: 1, segmentNumber: index, powerdB: (float)entry.PowerLevel);
                mt8870xSrw.Vsg.Sequence.Rx.SetOutputPort(tableNumber: 1, segmentNumber: index, outputPort: entry.TxPort2);

                ++index;
            }

            // If the list is only transmitted once then a zero lux waveform has to played to end the list
            // otherwise the last waveform is just played again and again.
            if (ListTransmissionMode == ListTransmissionMode.once)
            {
                // This closing zero segment at the RF-off level exists only in once mode.
                mt8870xSrw.Vsg.Sequence.Rx.SetEndCondition(tableNumber: 1, segmentNumber: index, rxEndCondition: VsgSequenceRxEndCondition.Trigger);
                mt8870xSrw.Vsg.Sequence.Rx.SetTriggerSource(tableNumber: 1, segmentNumber: index, triggerSource: VsgTriggerSource.WfgEnd);
                mt8870xSrw.Vsg.Sequence.Rx.SetTriggerDelay(tableNumber: 1, segmentNumber: index, triggerDelayMs: 0.0f);
                mt8870xSrw.Vsg.Sequence.Rx.SetRepetitionControl(tableNumber: 1, segmentNumber: index, repetitionControl: VsgSequenceRxRepetitionControl.Loop);
                mt8870xSrw.Vsg.Sequence.Rx.SetBaseBandMode(tableNumber: 1, segmentNumber: index, rxBaseBandMode: VsgBaseBandMode.Arb);
                mt8870xSrw.Vsg.Sequence.Rx.SetWaveformChangeTrigger(tableNumber: 1, segmentNumber: index, wctState: VsgOnOff.Off);
                mt8870xSrw.Vsg.Sequence.Rx.SetFrequency(tableNumber: 1, segmentNumber: index, frequencyMHz: Frequency);
                mt8870xSrw.Vsg.Sequence.Rx.SetLevel(tableNumber: 1, segmentNumber: index, powerdB: -120f);
                mt8870xSrw.Vsg.Sequence.Rx.SetOutputPort(tableNumber: 1, segmentNumber: index, outputPort: TxPort2);
            }

            // With N table entries the loop above leaves index at N + 1. Played once, segment N +
            // 1 is the closing zero segment and the list runs 1 to N + 1. Repeated, it runs 1 to
            // N. For N = 3 that is 1 to 4 or 1 to 3.
            int numberOfSegments = (ListTransmissionMode == ListTransmissionMode.once) ? index : index - 1;

            // Handle the waveform playback segments first
            mt8870xSrw.Vsg.Sequence.Rx.General.SetStartStopSegment(tableNumber: 1, startSegmentNumber: 1, stopSegmentNumber: numberOfSegments);
            VsgSequenceRxGeneralRepetitionMode repetitionMode = (ListTransmissionMode == ListTransmissionMode.once) ?
                                                                VsgSequenceRxGeneralRepetitionMode.Single :
                                                                VsgSequenceRxGeneralRepetitionMode.Continuous;
            mt8870xSrw.Vsg.Sequence.Rx.General.SetRepetition(tableNumber: 1, rxRepetition: repetitionMode);
            mt8870xSrw.Vsg.Sequence.Rx.General.SetGoTo(tableNumber: 1, segmentNumber: 1);

            index = 1;

            // Each table entry takes two waveform patterns: an odd-numbered zero waveform pattern
            // without trigger, then the entry's own pattern with trigger, repeated NumberOfPackets
            // times. For N = 3 entries this writes patterns 1 to 6 and leaves index at 7.
            // zeroFilename must already be set; LoadListModeWaveformFiles sets it through
            // LoadZeroWaveform while loading the first entry.
            foreach (ListModeTableEntry entry in ListModeTable)
            {
                // One pattern is also reserved to play a zero lux waveform
                mt8870xSrw.Vsg.Sequence.Waveform.SetPattern(combinationPatternNumber: 1, patternNumber: index, filename: zeroFilename, index: 1);
                mt8870xSrw.Vsg.Sequence.Waveform.SetEndCondition(combinationPatternNumber: 1, patternNumber: index, endCondition: VsgSequenceWaveformEndCondition.Repeat);
                mt8870xSrw.Vsg.Sequence.Waveform.SetRepeat(combinationPatternNumber: 1, patternNumber: index, repeat: 1);
                mt8870xSrw.Vsg.Sequence.Waveform.SetTrigger(combinationPatternNumber: 1, patternNumber: index, state: false);
                ++index;

                // The entry's pattern is addressed by its group number, not by its zero-based
                // SelectedPatternIndex.
                mt8870xSrw.Vsg.Sequence.Waveform.SetPattern(combinationPatternNumber: 1, patternNumber: index, filename: entry.WaveformFile.RelativeFilePath, index: entry.SelectedWaveformPattern.GroupNumber);


                mt8870xSrw.Vsg.Sequence.Waveform.SetEndCondition(combinationPatternNumber: 1, patternNumber: index, endCondition: VsgSequenceWaveformEndCondition.Repeat);
                mt8870xSrw.Vsg.Sequence.Waveform.SetRepeat(combinationPatternNumber: 1, patternNumber: index, repeat: entry.NumberOfPackets);
                mt8870xSrw.Vsg.Sequence.Waveform.SetTrigger(combinationPatternNumber: 1, patternNumber: index, state: true);
                ++index;
            }

            if (ListTransmissionMode == ListTransmissionMode.once)
            {
                // Played once, the closing zero pattern takes the next number, e.g. 7 for three
                // entries.
                mt8870xSrw.Vsg.Sequence.Waveform.SetPattern(combinationPatternNumber: 1, patternNumber: index, filename: zeroFilename, index: 1);
                mt8870xSrw.Vsg.Sequence.Waveform.SetEndCondition(combinationPatternNumber: 1, patternNumber: index, endCondition: VsgSequenceWaveformEndCondition.Repeat);
                mt8870xSrw.Vsg.Sequence.Waveform.SetRepeat(combinationPatternNumber: 1, patternNumber: index, repeat: 1);
                mt8870xSrw.Vsg.Sequence.Waveform.SetTrigger(combinationPatternNumber: 1, patternNumber: index, state: false);
            }

            // Moves past the closing zero pattern, so the delete below hits the first pattern
            // number not written here: 8 for three entries played once, 7 for three entries
            // repeated.
            index = (ListTransmissionMode == ListTransmissionMode.once) ? index + 1 : index;

            mt8870xSrw.Vsg.Sequence.Waveform.DeletePattern(combinationPatternNumber: 1, patternNumber: index);
            // One combination pattern is used for list set 1.
            mt8870xSrw.Vsg.Sequence.SetCombinationPattern(sequenceTableCount: 1, sequenceTableOrder: new int[] { 1 });

            VsgSequenceCombinationPatternSynchronize syncMode;

            if (MainframeFpgaCanSynchronize())
            {
                switch (SyncMode)
                {
                    case VsgSyncMode.master:
                        // A master in slot 3 needs 2x2 MIMO support in the FPGA. The throw comes
                        // after the sequence is programmed but before the output is enabled.
                        if (ModuleSlotNumber == 3 && !MainframeFpgaAllows2x2Mimo())
                        {
                            throw new InvalidOperationException("Illegal synchronization mode.");
                        }

                        // Slot 3 masters use 2x2 MIMO timing, other masters use normal. Only
                        // slaves are left armed.
                        syncMode = (ModuleSlotNumber == 3) ? VsgSequenceCombinationPatternSynchronize.PairMaster : VsgSequenceCombinationPatternSynchronize.Master;
                        IsArmed = false;
                        break;
                    case VsgSyncMode.intSlave:
                        // SynchronizationMaster must be set here, since reading the slot of a null
                        // master throws. Only a slot 4 slave of a slot 3 master uses the 2x2 slave
                        // mode.
                        syncMode = (ModuleSlotNumber == 4 && SynchronizationMaster.ModuleSlotNumber == 3) ? VsgSequenceCombinationPatternSynchronize.PairInternalSlave : VsgSequenceCombinationPatternSynchronize.InternalSlave;
                        IsArmed = true;
                        break;
                    case VsgSyncMode.extSlave:
                        syncMode = VsgSequenceCombinationPatternSynchronize.ExternalSlave;
                        IsArmed = true;
                        break;
                    default:
                        syncMode = VsgSequenceCombinationPatternSynchronize.Off;
                        IsArmed = false;
                        break;
                }
            }
            else
            {
                syncMode = VsgSequenceCombinationPatternSynchronize.Off;
                IsArmed = false;
            }

            // The sync mode is written before the output is enabled and the sequence runs.
            mt8870xSrw.Vsg.Sequence.CombinationPatternSynchronize = syncMode;
            // Turn on the output and execute the sequence
            mt8870xSrw.Vsg.Enabled = true;
            mt8870xSrw.Vsg.Mode = VsgMode.Sequence;
            try
            {
                mt8870xSrw.Vsg.Sequence.Execute(VsgSequenceExecuteMode.Normal);
            }
            catch (ExecutionErrorException)
            {
                // A failed Execute is tolerated only when every failing segment reports a
                // level-out-of-range warning. In that case the error queue is read and the
                // sequence counts as running.
                if (!IsSequencerLevelOutOfRange())
                {
                    SetVsgToIdle();
                    return;
                }

                // Some errors have to be cleared before other VSG functions work.
                var errors = mt8870xSrw.System.AllErrors;
            }
            catch (Exception)
            {
                // Any other failure is swallowed after returning the VSG to idle. Callers see it
                // only through RfState staying off.
                SetVsgToIdle();
                return;
            }

            RfState = VsgOnOff.On;
            WaitForSequencerToFinish();
        }

        /// <summary>
        /// Checks if an error occurred when playing waveform on the VsaA due to a out of range level issue
        /// when path loss option is applied.
        /// </summary>
        /// <returns></returns>
        private bool IsSequencerLevelOutOfRange()
        {
            VsgSequenceRxError errors = mt8870xSrw.Vsg.Sequence.Rx.Error(1);

            // No segment in error means the failure was not a level problem, so false makes the
            // caller give up.
            if (errors.NumberOfSegmentsInError == 0)
            {
                return false;
            }

            // The result is true only if at least one segment is in error and every status is
            // normal or levelOutOfRangeWarning. The first other code decides false.
            bool allowedErrors = true;
            // Go through each sequence segment that encountered an error.
            // If the error falls outside of the level permisible range then path loss option is being applied.
            // Return true, which means level range is out of range for granted inputs.
            foreach (VsgSequenceRxErrorCode sequenceSegmentErrorCode in errors.SegmentStatus)
            {
                switch (sequenceSegmentErrorCode)
                {
                    case VsgSequenceRxErrorCode.NoError:
                    case VsgSequenceRxErrorCode.LevelOutOfRange:
                        continue;
                }
                allowedErrors = false;
                break;
            }

            if (!allowedErrors)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Resets param and values back to their initial state
        /// </summary>
        private void SetVsgToIdle()
        {
            // The mode goes idle before the output is disabled, in the same order as
            // EndTransmission and HandleSequencerCompletion.
            mt8870xSrw.Vsg.Mode = VsgMode.Idle;
            mt8870xSrw.Vsg.Enabled = false;
            RfState = VsgOnOff.Off;
            IsArmed = false;
        }

        /// <summary>
        /// Loads the waveform files into the Arb memory for list mode.
        /// </summary>
        private void LoadListModeWaveformFiles()
        {
            // Select idle mode to start loading the waveforms
            mt8870xSrw.Vsg.Mode = VsgMode.Idle;

            // Delete all of the waveform files currently in Arb memory
            mt8870xSrw.Vsg.Arb.Waveform.DeleteAll();
            // The Arb lists are reread after DeleteAll so arbWaveformFiles matches the emptied
            // memory before loading starts.
            GetWaveformFilesInArbMemory();
            GetCurrentArbWaveformInfo();

            bool zeroFileLoaded = false;

            // Go through each item in the table and load the corresponding waveform.
            foreach (ListModeTableEntry entry in ListModeTable)
            {
                // This overwrites SelectedWaveformFile and SelectedPatternGroupNumber for every
                // entry and raises their change events. After the loop they hold the last entry
                // processed, not the earlier user choice.
                SelectedWaveformFile = entry.WaveformFile;
                SelectedPatternGroupNumber = entry.SelectedWaveformPattern.GroupNumber;

                if (CanWaveformFileBeLoaded())
                {
                    // Load the waveform
                    LoadWaveformToArbMemory(SelectedWaveformFile.RelativeFilePath);
                }

                // CanWaveformFileBeLoaded can return false and still leave the status at loaded
                // (file status none). Only a status other than loaded stops the list, and later
                // entries then stay unloaded.
                if (LastLoadingStatus != WaveformFileLoadingStatus.loaded)
                {
                    return;
                }

                // The zero waveform rate below is read after this selection.
                mt8870xSrw.Vsg.Arb.Waveform.SelectPattern(SelectedWaveformFile.RelativeFilePath, SelectedPatternGroupNumber);

                // Load the zero waveform once we know all of the waveforms can be loaded so we know the
                // sampling rate of the waveforms.
                if (!zeroFileLoaded)
                {
                    // The first entry fixes zeroFilename and zeroSampleRate, so its pattern has to
                    // be selected before this call.
                    LoadZeroWaveform();
                    zeroFileLoaded = true;
                }
                else
                {
                    // Check that the zero waveform has the same sampling rate as the other zero waveforms
                    string filename;
                    long sampleRate;
                    long samples;
                    GetZeroWaveformFileInformation(out filename, out sampleRate, out samples);

                    // Clamped rates are compared. 1 MHz and 1.5 MHz both clamp to 2,000,000 and
                    // pass. The rate read here belongs to the pattern selected just above.
                    if (zeroSampleRate != sampleRate)
                    {
                        LastLoadingStatus = WaveformFileLoadingStatus.differentSamplingRate;
                        return;
                    }
                }
                // Update the file collections
                GetWaveformFilesInArbMemory();
                GetCurrentArbWaveformInfo();
            }
        }

        /// <summary>
        /// Starts a single waveform transmission.
        /// </summary>
        /// <remarks>This method will return once the transmission has been started. Use
        /// <see cref="EndTransmission" /> to end it.</remarks>
        private void StartSingleWaveformTransmission()
        {
            LoadSelectedWaveform();

            if (LastLoadingStatus != WaveformFileLoadingStatus.loaded)
            {
                return;
            }

            // CW was already handled. Continuous plays straight from Arb, and the other modes go
            // through the sequencer.
            if (TransmissionMode == VsgTransmissionMode.continuous)
            {
                StartContinuousModulatedTransmission();
            }
            else
            {
                // Packet sequences use the zero waveform for patterns 1 and 3, so it is loaded
                // before they are written.
                LoadZeroWaveform();
                StartNumberOfPacketsModulatedTransmission();
            }
        }

        /// <summary>
        /// Starts a continuous transmission.
        /// </summary>
        /// <remarks>This method will return once the transmission has been started. Use
        /// <see cref="EndTransmission" /> to end it.</remarks>
        private void StartContinuousModulatedTransmission()
        {
            // Select Vector mode
            mt8870xSrw.Vsg.Mode = VsgMode.Normal;

            // Set up the TX port.
            SetTxPort();

            // Set the frequency.
            mt8870xSrw.Vsg.RfSettings.Frequency = FrequencyInHz;

            // Set the level.
            mt8870xSrw.Vsg.RfSettings.Level = PowerLevel;

            // Setup up the baseband mode and noise.
            mt8870xSrw.Vsg.BaseBandMode = VsgBaseBandMode.Arb;
            mt8870xSrw.Vsg.Arb.NoiseState = VsgOnOff.Off;
            mt8870xSrw.Vsg.RfSettings.DmPolarity = VsgDmPolarity.Normal;

            // Setup the subsection switch which controls gating of a repeated signal.
            // This is not really needed for continuous transmissions because we want to continue transmitting
            // but if the sync master could be changing then the old master's gating waveform may
            // include an IF-off section that will gate off the transmission, when the waveform is
            // switched out.
            VsgSubsectionSwitch subsectionSwitch = new VsgSubsectionSwitch();
            mt8870xSrw.Vsg.Arb.Waveform.SubsectionSwitch = subsectionSwitch;

            // Select the waveform.
            if (MainframeFpgaCanSynchronize() && SyncMode != VsgSyncMode.none)
            {
                // Set the synchronization mode.
                ArbWaveformSyncMode syncMode;

                // Reached only with synchronization support and a mode other than none.
                switch (SyncMode)
                {
                    case VsgSyncMode.master:
                        if (ModuleSlotNumber == 3 && !MainframeFpgaAllows2x2Mimo())
                        {
                            throw new InvalidOperationException("Illegal synchronization mode.");
                        }

                        syncMode = (ModuleSlotNumber == 3) ? ArbWaveformSyncMode.PairMaster : ArbWaveformSyncMode.Master;
                        IsArmed = false;
                        break;
                    case VsgSyncMode.intSlave:
                        syncMode = (ModuleSlotNumber == 4 && SynchronizationMaster.ModuleSlotNumber == 3) ? ArbWaveformSyncMode.PairIntSlave : ArbWaveformSyncMode.IntSlave;
                        IsArmed = true;
                        break;
                    case VsgSyncMode.extSlave:
                        syncMode = ArbWaveformSyncMode.ExtSlave;
                        IsArmed = true;
                        break;
                    default:
                        // none is excluded above, so any value reaching this case is unknown.
                        throw new InvalidOperationException("Illegal synchronization mode.");
                }
                mt8870xSrw.Vsg.Arb.Waveform.Sync.SelectPattern(syncMode, SelectedWaveformFile.RelativeFilePath, SelectedPatternGroupNumber);
            }
            else
            {
                // Without sync, any earlier sync selection is cancelled before the plain
                // selection.
                mt8870xSrw.Vsg.Arb.Waveform.Sync.Cancel();
                IsArmed = false;
                mt8870xSrw.Vsg.Arb.Waveform.SelectPattern(SelectedWaveformFile.RelativeFilePath, SelectedPatternGroupNumber);
            }

            // Turn on the output.
            mt8870xSrw.Vsg.Enabled = true;

            RfState = VsgOnOff.On;
        }

        /// <summary>
        /// Starts a modulated transmission with a user specified number of packets with an interpacket off time of 2 * waveform time.
        /// </summary>
        /// <remarks>This method will return once the transmission has been started. Use
        /// <see cref="EndTransmission" /> to end it.</remarks>
        private void StartNumberOfPacketsModulatedTransmission()
        {
            // Select idle mode
            mt8870xSrw.Vsg.Mode = VsgMode.Idle;

            // Time for some Sequencer action. First reset the sequencer internal memory
            mt8870xSrw.Vsg.Sequence.Reinitialization = true;

            // Setup up the baseband mode
            mt8870xSrw.Vsg.BaseBandMode = VsgBaseBandMode.Cw;

            // Set the frequency.
            mt8870xSrw.Vsg.RfSettings.Frequency = FrequencyInHz;

            // Same base level rule as list mode: the RF-off floor minus out loss.
            double level = RfOffPowerLevel;

            if (IsPathLossCorrectionApplied)
            {
                level -= pathLossControl.GetOutLoss(Frequency, TxPort2);
            }

            mt8870xSrw.Vsg.RfSettings.Level = level;

            // Set up the VSG in port.
            SetTxPort();

            // Turn noise off (we don't want burst noise).
            mt8870xSrw.Vsg.Arb.NoiseState = VsgOnOff.Off;

            // Set the DM polarity.
            mt8870xSrw.Vsg.RfSettings.DmPolarity = VsgDmPolarity.Normal;

            // First of all lets start with waveform playback (only 25 % duty cycle).
            mt8870xSrw.Vsg.Sequence.Rx.General.SetStartStopSegment(tableNumber: 1, startSegmentNumber: 1, stopSegmentNumber: 2);
            mt8870xSrw.Vsg.Sequence.Rx.General.SetRepetition(tableNumber: 1, rxRepetition: VsgSequenceRxGeneralRepetitionMode.Single);
            mt8870xSrw.Vsg.Sequence.Rx.General.SetGoTo(tableNumber: 1, segmentNumber: 1);

            mt8870xSrw.Vsg.Sequence.Rx.SetEndCondition(tableNumber: 1, segmentNumber: 1, rxEndCondition: VsgSequenceRxEndCondition.Snumber);
            mt8870xSrw.Vsg.Sequence.Rx.SetTriggerSource(tableNumber: 1, segmentNumber: 1, triggerSource: VsgTriggerSource.WfgEnd);
            mt8870xSrw.Vsg.Sequence.Rx.SetTriggerDelay(tableNumber: 1, segmentNumber: 1, triggerDelayMs: 0.0f);
            mt8870xSrw.Vsg.Sequence.Rx.SetRepetitionControl(tableNumber: 1, segmentNumber: 1, repetitionControl: VsgSequenceRxRepetitionControl.Nsegment);
            mt8870xSrw.Vsg.Sequence.Rx.SetBaseBandMode(tableNumber: 1, segmentNumber: 1, rxBaseBandMode: VsgBaseBandMode.Arb);
            mt8870xSrw.Vsg.Sequence.Rx.SetWaveformChangeTrigger(tableNumber: 1, segmentNumber: 1, wctState: VsgOnOff.Off);
            mt8870xSrw.Vsg.Sequence.Rx.SetFrequency(tableNumber: 1, segmentNumber: 1, frequencyMHz: Frequency);
            mt8870xSrw.Vsg.Sequence.Rx.SetLevel(tableNumber: 1, segmentNumber: 1, powerdB: (float)PowerLevel);
            mt8870xSrw.Vsg.Sequence.Rx.SetOutputPort(tableNumber: 1, segmentNumber: 1, outputPort: TxPort2);

            // Then inter packet time (only 25 % duty cycle).
            mt8870xSrw.Vsg.Sequence.Rx.SetEndCondition(tableNumber: 1, segmentNumber: 2, rxEndCondition: VsgSequenceRxEndCondition.Trigger);
            mt8870xSrw.Vsg.Sequence.Rx.SetTriggerSource(tableNumber: 1, segmentNumber: 2, triggerSource: VsgTriggerSource.WfgEnd);
            mt8870xSrw.Vsg.Sequence.Rx.SetTriggerDelay(tableNumber: 1, segmentNumber: 2, triggerDelayMs: 0.0f);
            mt8870xSrw.Vsg.Sequence.Rx.SetRepetitionControl(tableNumber: 1, segmentNumber: 2, repetitionControl: VsgSequenceRxRepetitionControl.Loop);
            mt8870xSrw.Vsg.Sequence.Rx.SetBaseBandMode(tableNumber: 1, segmentNumber: 2, rxBaseBandMode: VsgBaseBandMode.Arb); // Noise through gating does not work
            mt8870xSrw.Vsg.Sequence.Rx.SetWaveformChangeTrigger(tableNumber: 1, segmentNumber: 2, wctState: VsgOnOff.Off);
            mt8870xSrw.Vsg.Sequence.Rx.SetFrequency(tableNumber: 1, segmentNumber: 2, frequencyMHz: Frequency);
            mt8870xSrw.Vsg.Sequence.Rx.SetLevel(tableNumber: 1, segmentNumber: 2, powerdB: -120f);
            mt8870xSrw.Vsg.Sequence.Rx.SetOutputPort(tableNumber: 1, segmentNumber: 2, outputPort: TxPort2);

            // One pattern is also reserved to play a zero lux waveform before starting
            mt8870xSrw.Vsg.Sequence.Waveform.SetPattern(combinationPatternNumber: 1, patternNumber: 1, filename: zeroFilename, index: 1);
            mt8870xSrw.Vsg.Sequence.Waveform.SetEndCondition(combinationPatternNumber: 1, patternNumber: 1, endCondition: VsgSequenceWaveformEndCondition.Repeat);
            mt8870xSrw.Vsg.Sequence.Waveform.SetRepeat(combinationPatternNumber: 1, patternNumber: 1, repeat: 1);
            mt8870xSrw.Vsg.Sequence.Waveform.SetTrigger(combinationPatternNumber: 1, patternNumber: 1, state: false);

            // Pattern 2 is the user's waveform, repeated NumberOfPackets times between the two
            // zero patterns.
            mt8870xSrw.Vsg.Sequence.Waveform.SetPattern(combinationPatternNumber: 1, patternNumber: 2, filename: SelectedWaveformFile.RelativeFilePath, index: SelectedPatternGroupNumber);
            mt8870xSrw.Vsg.Sequence.Waveform.SetEndCondition(combinationPatternNumber: 1, patternNumber: 2, endCondition: VsgSequenceWaveformEndCondition.Repeat);
            mt8870xSrw.Vsg.Sequence.Waveform.SetRepeat(combinationPatternNumber: 1, patternNumber: 2, repeat: NumberOfPackets);
            mt8870xSrw.Vsg.Sequence.Waveform.SetTrigger(combinationPatternNumber: 1, patternNumber: 2, state: true);

            // After transmitting the waveform, make sure that there is a zero lux waveform played to restore all settings.
            mt8870xSrw.Vsg.Sequence.Waveform.SetPattern(combinationPatternNumber: 1, patternNumber: 3, filename: zeroFilename, index: 1);
            mt8870xSrw.Vsg.Sequence.Waveform.SetEndCondition(combinationPatternNumber: 1, patternNumber: 3, endCondition: VsgSequenceWaveformEndCondition.Repeat);
            mt8870xSrw.Vsg.Sequence.Waveform.SetRepeat(combinationPatternNumber: 1, patternNumber: 3, repeat: 1);
            mt8870xSrw.Vsg.Sequence.Waveform.SetTrigger(combinationPatternNumber: 1, patternNumber: 3, state: false);

            // Patterns 1 to 3 are written here, and pattern 4 is deleted.
            mt8870xSrw.Vsg.Sequence.Waveform.DeletePattern(combinationPatternNumber: 1, patternNumber: 4);
            mt8870xSrw.Vsg.Sequence.SetCombinationPattern(sequenceTableCount: 1, sequenceTableOrder: new int[] { 1 });

            VsgSequenceCombinationPatternSynchronize syncMode;

            if (MainframeFpgaCanSynchronize())
            {
                switch (SyncMode)
                {
                    case VsgSyncMode.master:
                        if (ModuleSlotNumber == 3 && !MainframeFpgaAllows2x2Mimo())
                        {
                            throw new InvalidOperationException("Illegal synchronization mode.");
                        }

                        syncMode = (ModuleSlotNumber == 3) ? VsgSequenceCombinationPatternSynchronize.PairMaster : VsgSequenceCombinationPatternSynchronize.Master;
                        IsArmed = false;
                        break;
                    case VsgSyncMode.intSlave:
                        syncMode = (ModuleSlotNumber == 4 && SynchronizationMaster.ModuleSlotNumber == 3) ? VsgSequenceCombinationPatternSynchronize.PairInternalSlave : VsgSequenceCombinationPatternSynchronize.InternalSlave;
                        IsArmed = true;
                        break;
                    case VsgSyncMode.extSlave:
                        syncMode = VsgSequenceCombinationPatternSynchronize.ExternalSlave;
                        IsArmed = true;
                        break;
                    default:
                        syncMode = VsgSequenceCombinationPatternSynchronize.Off;
                        IsArmed = false;
                        break;
                }
            }
            else
            {
                syncMode = VsgSequenceCombinationPatternSynchronize.Off;
                IsArmed = false;
            }

            mt8870xSrw.Vsg.Sequence.CombinationPatternSynchronize = syncMode;
            // Turn on the output and execute the sequence
            mt8870xSrw.Vsg.Enabled = true;
            mt8870xSrw.Vsg.Mode = VsgMode.Sequence;

            try
            {
                mt8870xSrw.Vsg.Sequence.Execute(VsgSequenceExecuteMode.Normal);
            }
            catch (ExecutionErrorException)
            {
                if (!IsSequencerLevelOutOfRange())
                {
                    SetVsgToIdle();
                    return;
                }

                // Some errors have to be cleared before other VSG functions work.
                var errors = mt8870xSrw.System.AllErrors;
            }
            catch (Exception)
            {
                SetVsgToIdle();
                return;
            }

            RfState = VsgOnOff.On;

            WaitForSequencerToFinish();
        }

        // Wait for sequence to complete.
        private void WaitForSequencerToFinish()
        {
            // Polling runs on a pool thread, so both sequencer start methods return while RF is
            // still on. The task is kept so Dispose can wait for it.
            waitForSequencerToFinishTask = Task.Factory.StartNew(() =>
            {
                // Set at the start of the task so the flag reads running during the first 10 ms
                // sleep.
                IsSequencerRunning = true;

                do
                {
                    Thread.Sleep(10);
                    // Status is polled every 10 ms with no time limit. The loop ends only when the
                    // instrument reports the sequence stopped.
                    IsSequencerRunning = mt8870xSrw.Vsg.Sequence.Status;
                } while (IsSequencerRunning);

                // HandleSequencerCompletion, and the RfState and IsArmed change events it raises,
                // run on this pool thread, not on the thread that started the transmission.
                HandleSequencerCompletion();
            }
            );
        }

        // Handle completion of sequence.
        private void HandleSequencerCompletion()
        {
            mt8870xSrw.Vsg.Mode = VsgMode.Idle;

            VsgMode mode = VsgMode.Sequence;

            // The output is switched off only after the instrument reports idle. mode starts at
            // sequence so the loop polls at least once, and there is no time limit.
            while (mode != VsgMode.Idle)
            {
                Thread.Sleep(10);
                mode = mt8870xSrw.Vsg.Mode;
            }

            // Turn off the RF output.
            mt8870xSrw.Vsg.Enabled = false;
            RfState = VsgOnOff.Off;
            IsArmed = false;
        }

        // Loads the current waveform pattern into the Arb memory.
        private void LoadSelectedWaveform()
        {
            // Idle mode is set before Arb memory is touched.
            mt8870xSrw.Vsg.Mode = VsgMode.Idle;

            // If there are no waveforms in the Arb memory, then
            // we just pretend that we had no saved states so the
            // last one is not playing and let's just go ahead with
            // loading the selected waveform.
            if (arbWaveformFiles.Count == 0)
            {
                // With Arb memory empty, the file is checked, loaded and selected.
                if (!CanWaveformFileBeLoaded())
                {
                    return;
                }

                LoadWaveformToArbMemory(SelectedWaveformFile.RelativeFilePath);

                mt8870xSrw.Vsg.Arb.Waveform.SelectPattern(SelectedWaveformFile.RelativeFilePath, SelectedPatternGroupNumber);

                GetWaveformFilesInArbMemory();
                GetCurrentArbWaveformInfo();
                return;
            }

            // Since there are waveforms in the Arb memory let's see if the selected one
            // is still selected.
            if (currentArbWaveformFile == null || currentArbWaveformFile.RelativeFilePath != SelectedWaveformFile.RelativeFilePath)
            {
                // Check if the waveform file is already in Arb and load it if that is the case.
                if (arbWaveformFiles.ContainsKey(SelectedWaveformFile.RelativeFilePath))
                {
                    // The file is already in Arb memory, so it is selected without reloading.
                    mt8870xSrw.Vsg.Arb.Waveform.SelectPattern(SelectedWaveformFile.RelativeFilePath, SelectedPatternGroupNumber);

                    GetCurrentArbWaveformInfo();
                    LastLoadingStatus = WaveformFileLoadingStatus.loaded;
                    return;
                }

                if (!CanWaveformFileBeLoaded())
                {
                    return;
                }

                // If not, let's erase the Arb memory and load waveform.
                mt8870xSrw.Vsg.Arb.Waveform.DeleteAll();

                // Arb memory was cleared just above, so only this user waveform is held.
                // LoadZeroWaveform adds the zero waveform back when a packet transmission needs
                // it.
                LoadWaveformToArbMemory(SelectedWaveformFile.RelativeFilePath);

                mt8870xSrw.Vsg.Arb.Waveform.SelectPattern(SelectedWaveformFile.RelativeFilePath, SelectedPatternGroupNumber);

                GetWaveformFilesInArbMemory();
                GetCurrentArbWaveformInfo();
                return;
            }

            // Same file but a different group only needs reselecting.
            if (currentArbWaveformPatternNumber != SelectedPatternGroupNumber)
            {
                mt8870xSrw.Vsg.Arb.Waveform.SelectPattern(SelectedWaveformFile.RelativeFilePath, SelectedPatternGroupNumber);
                GetCurrentArbWaveformInfo();
            }


            // Reached when the file and group already match the Arb selection.
            LastLoadingStatus = WaveformFileLoadingStatus.loaded;
        }

        // Determines whether the selected waveform file can be loaded and updates the
        // last loading status accordingly.
        private bool CanWaveformFileBeLoaded()
        {
            // SelectedWaveformFile must be set.
            WaveformFileStatus fileStatus = mt8870xSrw.Vsg.Arb.GetLoadFileStatus(SelectedWaveformFile.RelativeFilePath);

            switch (fileStatus)
            {
                // Only reload makes the caller load the file. LastLoadingStatus is left as is
                // here, and LoadWaveformToArbMemory sets it after the load.
                case WaveformFileStatus.CanBeLoaded:
                    {
                        return true;
                    }
                // none is recorded as loaded while returning false, so callers skip the load and
                // carry on as if the file were ready.
                case WaveformFileStatus.AlreadyLoaded:
                    LastLoadingStatus = WaveformFileLoadingStatus.loaded;
                    return false;
                case WaveformFileStatus.RequiresLicense:
                    LastLoadingStatus = WaveformFileLoadingStatus.licenseRequired;
                    return false;
                default:
                    LastLoadingStatus = WaveformFileLoadingStatus.notLoaded;
                    return false;
            }
        }

        // Loads the zero waveform to Arb memory.
        private void LoadZeroWaveform()
        {
            long samples;
            GetZeroWaveformFileInformation(out zeroFilename, out zeroSampleRate, out samples);

            // The check uses arbWaveformFiles as last read, keyed by the names the instrument
            // reports.
            if (arbWaveformFiles.ContainsKey(zeroFilename))
            {
                return;  // The zero waveform is already in memory.
            }

            if (!waveformFiles.ContainsKey(zeroFilename))
            {
                // The zero waveform is not in Mass Storage so we need to create it first.
                CreateZeroWaveformFile(zeroFilename, zeroSampleRate, samples);
                // The mass storage list is reread after creation so later checks see the new file.
                GetWaveformFilesInMassStorage();
            }

            // The Arb list is reread so later calls find the zero waveform already loaded.
            LoadWaveformToArbMemory(zeroFilename);
            GetWaveformFilesInArbMemory();
        }

        // Gets information about the zero waveform file to create/use.
        private void GetZeroWaveformFileInformation(out string filename, out long sampleRate, out long samples)
        {
            sampleRate = (long)mt8870xSrw.Vsg.Arb.Waveform.SamplingRate;

            // The rate is clamped to 2,000,000 to 200,000,000 Hz, so a reported 1 MHz rate is
            // treated as 2 MHz. The cast to long drops fractional Hz.
            if (sampleRate < 2000000)
            {
                sampleRate = 2000000;
            }
            else
            {
                if (sampleRate > 200000000)
                {
                    sampleRate = 200000000;
                }
            }

            // The zero waveform always lasts 0.5 ms: 100000 * rate / 200000000 equals rate *
            // 0.0005. 20 MHz gives 10000 samples, 2 MHz gives 1000 and 200 MHz gives 100000. The
            // largest product, 100000 * 200000000 = 2e13, fits a long. Integer division truncates,
            // e.g. 2,500,001 Hz gives 1250 samples.
            samples = (100000 * sampleRate) / 200000000;

            if (samples < 512)
            {
                samples = 512;
            }

            if (samples > 100000)
            {
                samples = 100000;
            }

            // The name carries rate and length, e.g. 20 MHz gives "ZERO_20000000Hz_10000p".
            // Waveform rates that clamp to the same value share one zero file.
            filename = "ZERO_" + sampleRate + "Hz_" + samples + "p";
        }

        // Creates a zero waveform file.
        private void CreateZeroWaveformFile(string zeroWaveformFileName, long zeroWaveformFileSampleRate, long zeroWaveformFileNumberOfSamples)
        {
            // Make sure there is no file in waveform directory with the same name not as a waveform.
            // Normally this can occur if a zero file had a wrong sample rate or number of samples (filename mismatch).
            string filePath = "\"waveform/" + zeroWaveformFileName + ".*\"";
            // The pattern includes literal double quotes and matches any extension of the zero
            // name.
            FileCatalog fileCatalog = mt8870xSrw.MassMemory.Catalog(filePath);

            if (fileCatalog.Files.Count > 0)
            {
                List<string> filesInWaveformDir = new List<string>();

                foreach (FileInformation fileInfo in fileCatalog.Files)
                {
                    // Only entries directly in the waveform directory, with no further '/', are
                    // deleted.
                    if (!fileInfo.RelativeFilePath.Contains('/'))
                    {
                        filesInWaveformDir.Add(fileInfo.RelativeFilePath);
                    }
                }

                if (filesInWaveformDir.Count > 0)
                {
                    foreach (string badFilePath in filesInWaveformDir)
                    {
                        mt8870xSrw.MassMemory.Delete("waveform/" + badFilePath);
                    }
                }
            }

            // Now create a correct zero file.
            try
            {
                // Vector mode is selected before generating.
                mt8870xSrw.Vsg.Mode = VsgMode.Normal;
                // The casts fit int: the rate is at most 200,000,000 and the sample count at most
                // 100,000.
                mt8870xSrw.Vsg.Arb.Waveform.GenerateZeroWaveform
                (
                    zeroWaveformFileName,
                    (int)zeroWaveformFileSampleRate,
                    (int)zeroWaveformFileNumberOfSamples
                );
            }
            catch (Exception)
            {
                // The original exception is replaced, and only the file name is reported.
                throw new InvalidOperationException(string.Format("Could not create the zero waveform {0}", Path.GetFileNameWithoutExtension(zeroWaveformFileName)));
            }
        }

        // Loads the specified waveform.
        private void LoadWaveformToArbMemory(string waveformFilePath)
        {
            // Initiate the load of the waveform.
            mt8870xSrw.Vsg.Arb.LoadFileAsynchronously(waveformFilePath);

            // Wait for the loading to finish.
            while (mt8870xSrw.Vsg.Arb.File.LoadingStatus == 1)
            {
                // We just have to wait before we go any further.
                System.Threading.Thread.Sleep(100);
            }

            // Any LoadingStatus other than 1 ends the wait and is recorded as loaded. The wait
            // above has no time limit.
            LastLoadingStatus = WaveformFileLoadingStatus.loaded;
        }

        // Ends the current transmission.
        private void EndTransmission()
        {
            // Every mode except continuous goes through the sequencer cancel, including CW when
            // TransmissionMode is not continuous.
            if (TransmissionMode != VsgTransmissionMode.continuous)
            {
                try
                {
                    mt8870xSrw.Vsg.Sequence.Cancel(true);
                }
                catch (ExecutionErrorException)
                {
                    // If not canceled, throw only if the VSG is running. If the VSG is in idle,
                    // the exception is thrown because the sequence is already canceled. Therefore
                    // in this case, the exception can be ignored.
                    if (mt8870xSrw.Vsg.Mode == VsgMode.Sequence)
                    {
                        // An execution error is passed on only while the VSG is still in sequence
                        // mode.
                        throw;
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }

            // Turn off the RF output.
            mt8870xSrw.Vsg.Mode = VsgMode.Idle;
            mt8870xSrw.Vsg.Enabled = false;
            RfState = VsgOnOff.Off;
            // Cancel the burst electronic wire in case there are only PXT and PXS in the waveform (but no actual RF signal).
            if (IsArmed)
            {
                // The sync cancel runs only when armed.
                mt8870xSrw.Vsg.Arb.Waveform.Sync.Cancel();
                IsArmed = false;
            }
        }

        // Set the VSG to the transmission port.
        private void SetTxPort()
        {
            // Get the current port configuration into which the other ports will be stored.
            PortConfiguration portConfiguration = ((Mt8870xSrw)mt8870xSrw).Routing.PortConfiguration;
            // The port string is refreshed from the flags before writing, so routing always
            // follows the flags.
            txPort2 = VsgControlCheckbox;

            // Set the output port.
            portConfiguration.OutputPort = TxPort;
            // Both the enum port and the string port are written. Other fields keep the values
            // just read.
            portConfiguration.OutputPort_str = TxPort2;

            // Write the settings back to the instrument.
            ((Mt8870xSrw)mt8870xSrw).Routing.PortConfiguration = portConfiguration;
        }

        // Gets the waveform files in mass storage.
        private void GetWaveformFilesInMassStorage()
        {
            // Cleared before reading, so if the read throws the dictionary stays empty.
            waveformFiles.Clear();

            WaveformInfo waveformInfo = ((Mt8870xSrw)mt8870xSrw).GetWaveformInfo();

            if (waveformInfo.WaveformFiles.Count == 0)
            {
                return;  // No waveform files in memory.
            }

            foreach (WaveformFileInfo item in waveformInfo.WaveformFiles)
            {
                 WaveformFile waveformFile = new WaveformFile
                                (
                                       item.RelativeFilePath,
                                       item.FileName,
                                       WaveformFileLocation.massMemory,
                                       (Mt8870xSrw)mt8870xSrw
                                );

                // Dictionary.Add throws on a repeated RelativeFilePath.
                waveformFiles.Add(waveformFile.RelativeFilePath, waveformFile);
            }
        }

        // Gets the waveform files in Arb memory.
        private void GetWaveformFilesInArbMemory()
        {
            arbWaveformFiles.Clear();

            int numberOfFilesInMemory = mt8870xSrw.Vsg.Arb.Waveform.Count();

            if (numberOfFilesInMemory == 0)
            {
                return;  // No waveform files in memory.
            }

            // Instrument indices are 1-based, from 1 to Count.
            for (int i = 1; i <= numberOfFilesInMemory; i++)
            {
                string relativeFilePath = mt8870xSrw.Vsg.Arb.Waveform.Name(i);

                // Extract file name from the relativeFilePath by searching for the last "/".
                int lastIndexOfForwardSlash = relativeFilePath.LastIndexOf("/") + 1;
                // With no slash the index is 0 and the whole path is kept. "waveform/abc" gives
                // "abc".
                string fileName = relativeFilePath.Substring(lastIndexOfForwardSlash);

                WaveformFile waveformFile = new WaveformFile
                (
                    relativeFilePath,
                    fileName,
                    WaveformFileLocation.arbMemory,
                    (Mt8870xSrw)mt8870xSrw
                );

                arbWaveformFiles.Add(waveformFile.RelativeFilePath, waveformFile);
            }
        }

        // Gets information about the waveform that is currently selected for ARB playback.
        private void GetCurrentArbWaveformInfo()
        {
            // Get the selected waveform and pattern information from the instrument.

            ArbWaveformPatternInfo arbWaveformPatternInfo = mt8870xSrw.Vsg.Arb.Waveform.SelectedPattern;

            // Check if any waveform is selected
            if (arbWaveformPatternInfo.Filename.ToUpper() == "NO FILE")
            {
                // "NO FILE" is matched case-insensitively, after which the selection fields are
                // reset.
                currentArbWaveformPatternIndex = 0;
                currentArbWaveformPatternNumber = 0;
                currentArbWaveformFile = null;
                LastLoadingStatus = WaveformFileLoadingStatus.notLoaded;
                return;
            }

            // Find the waveform file that is selected.
            currentArbWaveformFile = arbWaveformFiles[arbWaveformPatternInfo.Filename];
            // The selected file must already be in arbWaveformFiles, or the indexer above throws
            // KeyNotFoundException, so callers reread the Arb list first.
            currentArbWaveformPatternNumber = arbWaveformPatternInfo.GroupNumber;

            // Look for the pattern index corresponding to the selected pattern
            for (int i = 0; i < currentArbWaveformFile.NumberOfPatterns; i++)
            {
                if (currentArbWaveformFile.Patterns[i].GroupNumber == arbWaveformPatternInfo.GroupNumber)
                {
                    // The pattern index is 1-based. When no group matches, the previous index is
                    // kept.
                    currentArbWaveformPatternIndex = i + 1;
                    break;
                }
            }

            LastLoadingStatus = WaveformFileLoadingStatus.loaded;
        }

        // Event handling method for the synchronization manager's CollectionChanged event.
        private void SynchronizationManagerCollectionChangedHandler(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Because all VsgControl objects are sorted, we only have to do the following when the sync mode
            // is internal slave.
            if (SyncMode == VsgSyncMode.intSlave)
            {
                GetInternalSlaveSynchronizationMaster();
            }
        }

        // Handles the case whereby the Path Loss options is changed.
        private void PathLossUpdatedHandler(object sender, EventArgs e)
        {
            // if the control has not been initialized yet - simply ignore the event.
            if (!IsInitialized) return;

            // Check power level again.
            if (PowerLevel < MinimumPowerLevel)
            {
                // Clamps a level left outside the new limits. The assignment reaches the
                // instrument only when UpdateAllowed.
                PowerLevel = MinimumPowerLevel;
            }
            else if (PowerLevel > MaximumPowerLevel)
            {
                PowerLevel = MaximumPowerLevel;
            }

            // These three values are derived, so their change events are raised explicitly.
            OnPropertyChanged("MinimumPowerLevel");
            OnPropertyChanged("MaximumPowerLevel");
            OnPropertyChanged("IsPathLossCorrectionApplied");
        }  

        // Method for raising the property changed event.
        private void OnPropertyChanged(string propertyName)
        {
            // Never null: the field starts with an empty delegate, so raising needs no null check
            // even with no subscribers.
            propertyChangedEventHandler(this, new PropertyChangedEventArgs(propertyName));            
        }      

        // Event handling method for the property changed event.
        private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // Instrument writes happen only when UpdateAllowed. Otherwise values are just stored
            // and used at the next start.
            switch (e.PropertyName)
            {
                case "TxPort":
                    if (UpdateAllowed())
                    {
                        SetTxPort();
                    }
                    
                    break;

                case "TxPort2":
                    if (UpdateAllowed())
                    {
                        SetTxPort();
                    }

                    break;

                case "Frequency":
                    if (UpdateAllowed())
                    {
                        mt8870xSrw.Vsg.RfSettings.Frequency = FrequencyInHz;
                    }
                    break;

                case "PowerLevel":
                    if (UpdateAllowed())
                    {
                        mt8870xSrw.Vsg.RfSettings.Level = PowerLevel;
                    }
                    break;

                case "SyncMode":
                    switch (SyncMode)
                    {
                        case VsgSyncMode.master:
                            {
                                // This check runs after SyncMode is already stored and its event
                                // raised, so the new mode stays set when it throws.
                                if (ModuleSlotNumber == 3 && !MainframeFpgaAllows2x2Mimo())
                                {
                                    throw new InvalidOperationException("Illegal synchronization mode.");
                                }

                                // A master registers itself and drops any master of its own.
                                synchronizationManager.RegisterAsMaster(this);
                                ClearSynchronizationMaster();

                                break;
                            }
                        case VsgSyncMode.intSlave:
                            {
                                if (ModuleSlotNumber == 1)
                                {
                                    throw new InvalidOperationException("Illegal synchronization mode.");
                                }

                                if (synchronizationManager.IsRegistered(this))
                                {
                                    synchronizationManager.UnregisterAsMaster(this);
                                }

                                // A slave leaves the manager's master list before looking up its
                                // own master.
                                GetInternalSlaveSynchronizationMaster();
                                break;
                            }
                        case VsgSyncMode.extSlave:
                            {
                                if (synchronizationManager.IsRegistered(this))
                                {
                                    synchronizationManager.UnregisterAsMaster(this);
                                }

                                ClearSynchronizationMaster();
                                break;
                            }
                        default:
                            {
                                if (synchronizationManager.IsRegistered(this))
                                {
                                    synchronizationManager.UnregisterAsMaster(this);
                                }

                                ClearSynchronizationMaster();
                                break;
                            }
                    }          
                    break;

                case "SynchronizationMaster":
                    OnPropertyChanged("HasSynchronizationMaster");

                    // Losing the master while armed ends the waiting transmission.
                    if (IsArmed && SynchronizationMaster == null)
                    {
                        EndTransmission();
                    }
                    break;

                case "IsTrackingsynchronizationMaster":
                    if (IsTrackingsynchronizationMaster)
                    {
                        // TransmissionMode is copied first because UpdateAllowed, which gates the
                        // frequency and level writes, depends on it. SynchronizationMaster must be
                        // set, or this throws.
                        TransmissionMode = SynchronizationMaster.TransmissionMode;
                        Frequency = SynchronizationMaster.Frequency;
                        NumberOfPackets = SynchronizationMaster.NumberOfPackets;
                        PowerLevel = SynchronizationMaster.PowerLevel;
                    }
                    break;
            }
        }

        // Event handling method for the synchronization master's property changed event.
        private void SynchronizationMasterPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // The transmission mode may change between List Mode and the other modes and since
            // setup changes are not allowed while the transmission is running, we have to determine
            // this first so we can reflect this in the user interface.
            if (e.PropertyName == "TransmissionMode")
            {
                // Raised before the tracking check so the UI updates even when not tracking.
                OnPropertyChanged("CanTracksynchronizationMaster");
            }

            if (!IsTrackingsynchronizationMaster)
            {
                return;
            }

            switch (e.PropertyName)
            {
                case "TransmissionMode":
                    if (IsArmed)
                    {
                        EndTransmission();
                    }

                    // A master switching to list mode turns tracking off instead of copying the
                    // mode.
                    if (SynchronizationMaster.TransmissionMode == VsgTransmissionMode.list)
                    {
                        IsTrackingsynchronizationMaster = false;
                    }
                    else
                    {
                        TransmissionMode = SynchronizationMaster.TransmissionMode;
                    }
                    break;
                case "Frequency":
                    // Armed packet transmissions are stopped. In continuous mode the new frequency
                    // reaches the instrument through PropertyChangedHandler.
                    if (IsArmed && TransmissionMode == VsgTransmissionMode.singleShot)
                    {
                        EndTransmission();
                    }

                    Frequency = SynchronizationMaster.Frequency;
                    break;
                case "NumberOfPackets":
                    if (IsArmed)
                    {
                        EndTransmission();
                    }

                    NumberOfPackets = SynchronizationMaster.NumberOfPackets;
                    break;
                case "PowerLevel":
                    if (IsArmed && TransmissionMode == VsgTransmissionMode.singleShot)
                    {
                        EndTransmission();
                    }

                    PowerLevel = SynchronizationMaster.PowerLevel;
                    break;
            }
        }      

        /// <summary>
        /// Gets the internal synchronization master.
        /// </summary>
        private void GetInternalSlaveSynchronizationMaster()
        {
           // Slot 4 follows slot 3 when a module is present there. Otherwise every slave follows
           // slot 1, and with both serial numbers empty the master is cleared.
           if (ModuleSlotNumber == 4 && !string.IsNullOrEmpty(Slot3ModuleSerialNumber))
            {
                SynchronizationMaster = synchronizationManager.GetMasterFor(Slot3ModuleSerialNumber);
            }
            else if (!string.IsNullOrEmpty(Slot1ModuleSerialNumber))
            {
                SynchronizationMaster = synchronizationManager.GetMasterFor(Slot1ModuleSerialNumber);
            }
            else
            {
                ClearSynchronizationMaster();
            }
        }      

        /// <summary>
        /// Gets the serial number of the module in the specified slot.
        /// </summary>
        /// <param name="slotNumber">The module slot number.</param>
        /// <returns>The serial numer of the module in the specified slot or an empty string if no module exist in the specified slot.</returns>
        private string GetModuleSerialNumberForSlot(int slotNumber)
        {
            if (slotNumber < 1 || slotNumber > 4)
            {
                throw new ArgumentException("The slot number must be between 1 and 4.", "slotNumber");
            }

            MU887000xIdentity moduleIdentity = null;

            foreach (Rendalor.SELNOVAN.Instrument.Identity child in mt8870xSrw.Identity.Parent.Children)
            {
                // Every child must be an MU887000xIdentity; any other type gives null here and
                // throws.
                if ((child as MU887000xIdentity).MainframeSlotNumber == slotNumber)
                {
                    moduleIdentity = child as MU887000xIdentity;
                    break;
                }
            }

            if (moduleIdentity != null)
            {
                return moduleIdentity.Serial;
            }
            else
            {
                return string.Empty;
            }
        }

        // Determines if an update of the instrument settings is allowed -- only while the RF is on
        // and a CW or continuous transmission is in progress.
        private bool UpdateAllowed()
        {
            if (RfState == VsgOnOff.Off)
            {
                return false;
            }

            if (Modulation == VsgModulationType.cw)
            {
                return true;
            }

            if (TransmissionMode == VsgTransmissionMode.continuous)
            {
                return true;
            }

            return false;
        }

        // This method handles a request to retrieve the waveform object based on the waveform
        // name in the list mode table entry. The waveform must be registered in order for
        // it to be used for the list mode entry.
        private void ListModeTableWaveformFileRequestHandler(object sender, ListModeTableWaveformFileRequestEventArgs e)
        {
            // The name is the relative file path
            WaveformFile waveformFile = WaveformFiles.SingleOrDefault(w => w.RelativeFilePath == e.WaveformFileName);

            // Names resolve only against the cached WaveformFiles snapshot, so files added since
            // the last RefreshWaveformFiles are not found.
            e.WaveformIsValid = (waveformFile != null);
            e.WaveformFile = waveformFile;

        }

        // Validates the specified list mode table entry.
        private void ListModeTableTableEntryValidationRequestHandler(object sender, ListModeTableEntryValidationRequestArgs e)
        {
            // Invalid by default so every early return reports failure. Only the end sets true.
            e.IsValid = false;

            // Get the current output port of the instrument and use for Tx port.
            PortConfiguration portConfiguration = ((Mt8870xSrw)mt8870xSrw).Routing.PortConfiguration;
            // Assigning TxPort2 raises its change event and may rewrite routing when
            // UpdateAllowed.
            TxPort2 = VsgControlCheckbox;

            ListModeTableEntry entry = e.Entry;

            // Check that the waveform file has been registered with the VsaControl
            if (!WaveformFiles.Contains(entry.WaveformFile))
            {
                e.Message = string.Format("The instrument does not contain the '{0}' waveform.", entry.WaveformFile.RelativeFilePath);
                return;
            }

            // Check that the selected pattern index is within range.
            if (entry.SelectedPatternIndex < 0 || entry.SelectedPatternIndex >= entry.WaveformFile.NumberOfPatterns)
            {
                string rangeText;

                // The pattern index is 0-based: with 4 patterns the valid values are 0 to 3.
                if (entry.WaveformFile.NumberOfPatterns == 1)
                {
                    rangeText = "The waveform only has a single pattern so the value must be 0.";
                }
                else
                {
                    rangeText = string.Format("The value must be between 0 and {0} for the '{1}' waveform.", entry.WaveformFile.NumberOfPatterns - 1, entry.WaveformFile.RelativeFilePath);
                }

                StringBuilder messageBuilder = new StringBuilder();
                messageBuilder.AppendLine("The selected pattern index is invalid.");
                messageBuilder.Append(rangeText);
                e.Message = messageBuilder.ToString();
                return;
            }

            // Check that the test port is valid.
            if (entry.TxPort == TestPort.Off)
            {
                e.Message = "The test port is invalid";
                return;
            }

            // Check that the number of packets are within range.
            if (entry.NumberOfPackets < MinimumNumberOfPackets || entry.NumberOfPackets > MaximumNumberOfPackets)
            {
                StringBuilder messageBuilder = new StringBuilder();
                messageBuilder.AppendLine("The number of packets is invalid.");
                messageBuilder.AppendFormat("The value must be between {0} and {1}.", MinimumNumberOfPackets, MaximumNumberOfPackets);
                e.Message = messageBuilder.ToString();
                return;
            }

            // Check that the frequency is in range.
            if (entry.Frequency < MinimumFrequency || entry.Frequency > MaximumFrequency)
            {
                StringBuilder messageBuilder = new StringBuilder();
                messageBuilder.AppendLine("The frequency is invalid.");
                messageBuilder.AppendFormat("The value must be between {0:F0} MHz and {1:F0} MHz.", MinimumFrequency, MaximumFrequency);
                e.Message = messageBuilder.ToString();
                return;
            }

            // Check that the power level is in range.
            double minimumPowerLevel = DetermineMinimumPowerLevel(entry.TxPort2, entry.Frequency);
            // The limits use the entry's port string and frequency, but the control's current
            // TransmissionMode for the path loss correction.
            double maximumPowerLevel = DetermineMaximumPowerLevel(entry.TxPort2, entry.Frequency);

            if (entry.PowerLevel < minimumPowerLevel || entry.PowerLevel > maximumPowerLevel)
            {
                //Change Test Port name to an int.
               string test2 = "";
                
                //for Multiple port indexes, make sure to strip the strings and adjust the return value "test2".
                if(entry.TxPort2.Length > 6) 
                {
                    // For multi-port strings the numbers are joined with no separator, so
                    // "PORT1,PORT3" is shown as "13". Strings of six characters or fewer name one
                    // port, e.g. "PORT12" becomes "12".
                    string[] txPortIndex = entry.TxPort2.Split(',');
                     for(int i=0;i<txPortIndex.Length;i++) test2 += txPortIndex[i].Replace("PORT","");
                
                }else if(entry.TxPort2=="OFF"){
                    test2 ="OFF";                
                }else{
                    test2 = entry.TxPort2.Replace("PORT", "");
                }     

                    StringBuilder messageBuilder = new StringBuilder();
                messageBuilder.AppendLine("The power level is invalid.");
                messageBuilder.AppendFormat("The value must be between {0:F1} dBm and {1:F1} dBm when using port {2} and a frequency of {3:F0} MHz.", minimumPowerLevel, maximumPowerLevel, test2,entry.Frequency);
                e.Message = messageBuilder.ToString();
                return;
            }            
            e.IsValid = true;
            e.Message = string.Empty;
        }

        //Module Name SMU2 Changing
        public string GetModelName2()
{
    // Sends *IDN? on every call and returns null only without an instrument session.
    string model = null;

    if (mt8870xSrw != null)
    {
        //String in format: Rendalor,“ID”,“Serial”,“yyyymmdd_Application_Ver_x_x_x_x_Ver_x_x_x_x_Ver_x_x_x”
        string idn = mt8870xSrw.Diagnostics.Query("*IDN?");
        // The model is the second comma-separated field, taken as is. A reply with fewer than two
        // fields throws IndexOutOfRangeException.
        string[] fields = idn.Split(',');
        model = fields[1].ToString();
    }

    return model;
}
        #endregion

        /// <summary>
        /// Comma-separated list of the selected ports in ascending order, built from the
        /// vsgControlCB flags. These flags are the only source for TxPort2 and for SetTxPort.
        /// </summary>
        public string VsgControlCheckbox
        {
            get
            {
                string test = "";

                if (vsgControlCB1) {
                    test += ",PORT1";
                }
                if(vsgControlCB2) {
                    test += ",PORT2";
                }
                if(vsgControlCB3) {
                    test += ",PORT3";
                }
                if(vsgControlCB4) {
                    test += ",PORT4";
                }
                if(vsgControlCB5) {
                    test += ",PORT5";
                }
                if (vsgControlCB6) {
                    test += ",PORT6";
                }
                if(vsgControlCB7) {
                    test += ",PORT7";
                }
                if(vsgControlCB8) {
                    test += ",PORT8";
                }
                if(vsgControlCB9) {
                    test += ",PORT9";
                }
                if(vsgControlCB10) {
                    test += ",PORT10";
                }
                if(vsgControlCB11) {
                    test += ",PORT11";
                }
                if(vsgControlCB12) {
                    test += ",PORT12";
                }
                // With no flag set the result is "OFF". Otherwise the leading comma is dropped, so
                // flags 2 and 5 give "PORT2,PORT5".
                if (test == "")
                {
                    test = "OFF";
                }
                else test = test.Substring(1);
                return test;
            }
            set
            {
                // All flags are cleared first, so an assignment replaces the selection rather than
                // adding to it.
                vsgControlCB1 = false;
                vsgControlCB2 = false;
                vsgControlCB3 = false;
                vsgControlCB4 = false;
                vsgControlCB5 = false;
                vsgControlCB6 = false;
                vsgControlCB7 = false;
                vsgControlCB8 = false;
                vsgControlCB9 = false;
                vsgControlCB10 = false;
                vsgControlCB11 = false;
                vsgControlCB12 = false;

                // Strings of six or more characters are split on commas; "PORT10" to "PORT12" also
                // take this path and come out as one token. Tokens must match exactly, so
                // lowercase names or a space after a comma leave that port unselected. A null
                // value throws at Length.
                if (value.Length >= 6)
                {
                    string[] stringValue2 = value.Split(',');

                    foreach (string i in stringValue2)
                    {
                        switch (i)
                        {
                            case "PORT1":
                                vsgControlCB1 = true;
                                break;
                            case "PORT2":
                                vsgControlCB2 = true;
                                break;
                            case "PORT3":
                                vsgControlCB3 = true;
                                break;
                            case "PORT4":
                                vsgControlCB4 = true;
                                break;
                            case "PORT5":
                                vsgControlCB5 = true;
                                break;
                            case "PORT6":
                                vsgControlCB6 = true;
                                break;
                            case "PORT7":
                                vsgControlCB7 = true;
                                break;
                            case "PORT8":
                                vsgControlCB8 = true;
                                break;
                            case "PORT9":
                                vsgControlCB9 = true;
                                break;
                            case "PORT10":
                                vsgControlCB10 = true;
                                break;
                            case "PORT11":
                                vsgControlCB11 = true;
                                break;
                            case "PORT12":
                                vsgControlCB12 = true;
                                break;
                        }
                    }
                }
                else {                
                // Shorter strings name a single port. Anything else, including "OFF", leaves every
                // flag false, and the getter then returns "OFF".
                switch (value)
                {
                    case "PORT1":
                        vsgControlCB1 = true;
                        break;
                    case "PORT2":
                        vsgControlCB2 = true;
                        break;
                    case "PORT3":
                        vsgControlCB3 = true;
                        break;
                    case "PORT4":
                        vsgControlCB4 = true;
                        break;
                    case "PORT5":
                        vsgControlCB5 = true;
                        break;
                    case "PORT6":
                        vsgControlCB6 = true;
                        break;
                    case "PORT7":
                        vsgControlCB7 = true;
                        break;
                    case "PORT8":
                        vsgControlCB8 = true;
                        break;
                    case "PORT9":
                        vsgControlCB9 = true;
                        break;
                    case "PORT10":
                        vsgControlCB10 = true;
                        break;
                    case "PORT11":
                        vsgControlCB11 = true;
                        break;
                    case "PORT12":
                        vsgControlCB12 = true;
                        break;
                    default:
                        break;
                }
            }
            }
        }
    }
}
