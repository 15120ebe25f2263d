using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.VSGControl.Mediators;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using FileTransfer;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.VSGControl
{
  /// <summary>
  /// Interaction logic for VSG_Setting_UI.xaml
  /// </summary>
  public partial class VSG_Setting_UI : Window, IDisposable, IDataErrorInfo
  {
    /// <summary>
    /// Sampling rate of the default zero waveform file.
    /// </summary>
    private const int zeroSamplingRate = 200000000;
    /// <summary>
    /// Number of samples of the default zero waveform file.
    /// </summary>
    private const int zeroSample = 100000;
    /// <summary>
    /// Waveform file listing read from the driver; CreateZeroWaveformFile refreshes it together
    /// with waveformFile.
    /// </summary>
    private InstrumentInformation.WaveformInfo waveformInfo;
    /// <summary>
    /// Relative paths of every waveform file the driver reports; addFileToCmb filters and sorts
    /// this array to fill Waveform_cmb, PerLoadWaveform checks the instrument's current file
    /// against it, and NoLicensedFile replaces it with a copy that has the ZERO files removed.
    /// </summary>
    private string[] waveformFile;
    /// <summary>
    /// True when the session is a GpibSession or the module has the serial checked in
    /// VsgInitialSetupPart2; GetWaveformInfo then shows only the raw version text, and the packet
    /// generator and file manager buttons are disabled at setup.
    /// </summary>
    private bool gpibConn;
    /// <summary>
    /// Text shown by DisplayWaveformFileInfo; GetWaveformInfo fills it through the OrganisedString
    /// setter, which raises a change notification.
    /// </summary>
    private string organisedString;
    /// <summary>
    /// Text of the selected vsgOption_cmb item, one of SISO, MIMO Master, MIMO Int Slave or MIMO
    /// Ext Slave; it is set by vsgOption_cmb_SelectionChanged and Transmission_btn_Click, and
    /// PerConfigure, PerStart, GetMediatorFromList and the MIMO handlers branch on it.
    /// </summary>
    private string vsgControlSelection;
    /// <summary>
    /// Pattern names of wavfile: CountPattern fills it, possibly on a worker thread, and
    /// CountPatternPart2 later strips the quotes and copies it into Pattern_cmb on the UI thread.
    /// </summary>
    private string[] patterns;
    /// <summary>
    /// Set when the file selected on the instrument is not in waveformFile; the next waveform
    /// selection or VsgInitialSetupPart3 clears it instead of starting a reload, and
    /// WaveFormChanged does not mark a file change while it is set.
    /// </summary>
    private bool fileNotFoundBreak;
    /// <summary>
    /// Slot of this module; slot 1 gets the slotConfig list that offers MIMO Master, other slots
    /// get slotConfig2.
    /// </summary>
    private int slotNumber;
    /// <summary>
    /// Serial of this module; it keys this module's entry in the XML settings file and the master
    /// mediator it owns.
    /// </summary>
    private string module;
    private bool masterSlot;
    /// <summary>
    /// Parsed mainframe version; values below 10032 leave only the SISO choice and skip every
    /// CombinationPatternSynchronize write.
    /// </summary>
    private int fpgaVersion;
    /// <summary>
    /// Set by PerLoadWaveform when a load fails; the fallback selection made by
    /// LoadingProblemUIUpdate then reaches Waveform_cmb_SelectionChanged, which clears this flag
    /// and ignores that one change.
    /// </summary>
    private bool fileLoadingProblem;
    /// <summary>
    /// Set by NoLicensedFile when it finds a loadable file; it suppresses the load error box and
    /// makes Waveform_cmb_SelectionChanged ignore the next selection change once.
    /// </summary>
    private bool firstTimeFileLoad;
    /// <summary>
    /// Frequency in MHz; RfSettings writes multiply it by 1e6, while the sequence frequency calls
    /// in PerConfigure receive it in MHz, and ApplyVsgSettingsPart2 skips its write while it is
    /// zero.
    /// </summary>
    private double freq;
    /// <summary>
    /// Packet repeat count written as the repeat of the real waveform slot in PerConfigure; the
    /// entry box limits it to 1 through 10000.
    /// </summary>
    private int pkt;
    /// <summary>
    /// Output level; RunNormalMode, CWMode and ApplyVsgSettingsPart2 skip the level write while it
    /// is exactly zero.
    /// </summary>
    private double pow;
    /// <summary>
    /// Waveform file currently chosen; the load, pattern and configuration calls read this field
    /// rather than the combo box, so it must be updated before they run.
    /// </summary>
    private string wavfile;
    /// <summary>
    /// Name of the file whose load failed, kept only for the error text in LoadingProblemUIUpdate.
    /// </summary>
    private string wavfileCancelled;
    /// <summary>
    /// Set by ApplyFrequencyChanges without tracking; ApplyVsgSettingsPart2 then rewrites the level
    /// together with the new frequency and clears it.
    /// </summary>
    private bool freqChanged;
    /// <summary>
    /// Copy of the list-mode data grid rows in grid order; add and remove rebuild it, it is null
    /// when the grid is empty, and the list-mode PerConfigure takes its segment count from its
    /// length.
    /// </summary>
    private ListModeWavefornInfo[] listModeWavefornInfo;
    /// <summary>
    /// Row count the list will have after the current add or remove, also used as the one-based ID
    /// of an added row.
    /// </summary>
    private int numberOfWaveformInTheList;
    /// <summary>
    /// Driver object for this module; every instrument call in the window goes through it.
    /// </summary>
    private Mt8870xSrw mt8870xSrw;
    private SRWApplet applet;
    /// <summary>
    /// Capture segment of the applet; tracking copies its FrequencyMHz into freq and, with tracking
    /// on, frequency edits are written back into it.
    /// </summary>
    private CaptureSegment captureSegment;
    /// <summary>
    /// Port value cast to VsgPort just before the single-file PerConfigure is called.
    /// </summary>
    private VsgPort portNum;
    /// <summary>
    /// Held around ApplyVsgSettings only while firstTimeRunFlag is true.
    /// </summary>
    private Mutex ApplySettingsMutex;
    /// <summary>
    /// Set by LoadingProblemUIUpdate when no loadable waveform file exists; CompletionChecking then
    /// runs NoLicensedFileFoundFunction instead of counting patterns.
    /// </summary>
    private bool noLicensedFileFound;
    /// <summary>
    /// Pending routing change; ApplyVsgSettingsPart1 calls ConfigureOutputPort and clears it.
    /// </summary>
    private bool flagPort;
    /// <summary>
    /// Pending baseband-mode change queued by ModulationTypeChanged.
    /// </summary>
    private bool flagMod;
    /// <summary>
    /// Pending reload during output, set by WaveFormChanged: ApplyVsgSettingsPart1 stops the
    /// output, loads wavfile and restarts normal mode.
    /// </summary>
    private bool flagWaveFileChanged;
    /// <summary>
    /// Pending packet transmission: ApplyVsgSettingsPart2 builds the sequence with PerConfigure and
    /// starts it with PerStart.
    /// </summary>
    private bool flagPktTransm;
    /// <summary>
    /// Pending continuous transmission, run through RunNormalMode.
    /// </summary>
    private bool flagContTransm;
    /// <summary>
    /// Pending CW transmission, run through CWMode.
    /// </summary>
    private bool flagCwTransm;
    /// <summary>
    /// Pending stop; stopMode picks between StopSequence and ArmAbort.
    /// </summary>
    private bool flagStop;
    /// <summary>
    /// Pending waveform information read, queued when the info button is pressed while the applet
    /// runs.
    /// </summary>
    private bool flagWaveInfo;
    /// <summary>
    /// Pending waveform load; ApplyVsgSettingsPart1 asks the instrument about wavfile and loads it
    /// unless the answer is "0".
    /// </summary>
    private bool flagLoadWaveFile;
    /// <summary>
    /// Pending pattern count; ApplyVsgSettingsPart1 reads the pattern names and schedules
    /// HideLoadingDisplay.
    /// </summary>
    private bool flagPatternCount;
    /// <summary>
    /// Set by WaveFormChanged so the Waveform_cmb_SelectionChanged call that invoked it skips its
    /// own load path; that handler clears it afterwards.
    /// </summary>
    private bool flagWaveFileChangeCont;
    /// <summary>
    /// Output port number from the applet's shared properties; ConfigureOutputPort maps 2, 3 and 4
    /// to test ports and any other value to Off, and PowerMaxSettings uses the lower caps for 1 and
    /// 2.
    /// </summary>
    private int port;
    /// <summary>
    /// 0 for CW and 1 for ARB, matching the modulation_cmb index; ApplyVsgSettingsPart1 writes
    /// baseband mode Arb for 0 and WaveformFile for 1.
    /// </summary>
    private int mod;
    /// <summary>
    /// 1 when the continuous checkbox was checked at stop time, which stops through StopSequence; 0
    /// stops through ArmAbort.
    /// </summary>
    private int stopMode;
    /// <summary>
    /// File name parsed from the instrument's pattern-selection query, the text between the first
    /// pair of double quotes; the literal NO FILE means nothing is selected.
    /// </summary>
    private string mt8870xSelectedWaveformFile;
    /// <summary>
    /// 1 while addFileToCmb rebuilds Waveform_cmb, so the selection changes caused by clearing and
    /// refilling start no load in Waveform_cmb_SelectionChanged or WaveFormChanged.
    /// </summary>
    private int radioChangeFlag;
    /// <summary>
    /// Working document: ReadXMLSettings loads into it and SaveXMLSettings replaces it with a newly
    /// built one; the node fields below are scratch references reused for each Module element being
    /// built.
    /// </summary>
    private XmlDocument xmlDoc;
    private XmlNode rootNode;
    private XmlNode moduleNode;
    private XmlAttribute serialAttribut;
    private XmlNode vsgSyncSettingNode;
    private XmlNode modulationSettingNode;
    private XmlNode waveformTypeSettingNode;
    private XmlNode waveformFileSettingNode;
    private XmlNode patternSettingNode;
    private XmlNode moduleFreqChannelSettingNode;
    private XmlNode moduleFreqNode;
    private XmlNode modulePacketNode;
    private XmlNode modulePowNode;
    private XmlNode moduleTrackNode;
    private XmlNode moduleContNode;
    private XmlNode moduleTrackMasterNode;
    private XmlNode moduleTransmitButtonStateNode;
    private XmlNode moduleWaveInfoButtonStateNode;
    /// <summary>
    /// Full path of the settings file, built in VsgInitialSetup.
    /// </summary>
    private string link;
    /// <summary>
    /// True once ReadXMLSettings has parsed this module's entry on the first run; it decides
    /// whether the saved selections are restored during setup.
    /// </summary>
    private bool existingXmlSettingFile;
    /// <summary>
    /// Mediator list taken from MediatorManager; each entry is cast to
    /// ConcreteMediator&lt;VSGMediator&gt; when iterated, so any other element type would throw.
    /// </summary>
    private Collection<IMediator<VSGMediator>> mediatorList;
    /// <summary>
    /// Mediator this window is linked to, or null; the registration made with iApplet is removed
    /// from it before a new one is made.
    /// </summary>
    private IMediator<VSGMediator> linkedMediator;
    /// <summary>
    /// Participant that registers with linkedMediator and sends or returns the VSGMediator payload;
    /// ArmSettings and the Trigger path read it, so a role selection must have created it first.
    /// </summary>
    private IApplet<VSGMediator> iApplet;
    /// <summary>
    /// Mediator count stored by MediatorSelection and checked by MediatorPropertyChanged.
    /// </summary>
    private int numberOfMediator;
    private bool returnValueFromVsgMediator;

    /// <summary>
    /// Returns the array itself; CreateZeroWaveformFile and NoLicensedFile assign new arrays to the
    /// field, so a caller holding an earlier result does not see those replacements.
    /// </summary>
    public string[] GetWaveformFile()
    {
      return waveformFile;
    }

    /// <summary>
    /// Replaces the list used by addFileToCmb and by the lookups in PerLoadWaveform; the combo
    /// boxes are not refilled here.
    /// </summary>
    public void SetWaveformFile(string[] waveformFile)
    {
      this.waveformFile = waveformFile;
    }

    #region Environment members
    /// <summary>
    /// Selects the SISO Pattern.
    /// </summary>
    private int selectedPattern = 1;
    /// <summary>
    /// Step of the animation shown while a waveform file is being loaded.
    /// </summary>
    private int loadingStringOption = 1;

    /// <summary>
    /// Backing field of Completion; worker threads and the UI thread read and write it, so it is
    /// only touched inside the lock on _locker.
    /// </summary>
    private bool completion = true;
    /// <summary>
    /// True when the loading of the waveform file is complete.
    /// </summary>
    public bool Completion
    {
      get
      {
        lock (_locker)
        {
          return completion;
        }
      }
      set
      {
        lock (_locker)
        {
          completion = value;
        }
      }
    }

    /// <summary>
    /// C#-safe object to lock while changing the value of Completion.
    /// </summary>
    private Object _locker = new Object();

    private bool fileManagerButtonEnabled = true;
    /// <summary>
    /// Raised by OrganisedString, FileManagerButtonEnabled and ReturnValueFromVsgMediator; the
    /// window subscribes StatePropertyChanged in its constructor and MediatorPropertyChanged at the
    /// end of VsgInitialSetupPart3.
    /// </summary>
    public event PropertyChangedEventHandler PropertyChanged;

    protected void OnPropertyChanged(PropertyChangedEventArgs e)
    {
      // Copying the delegate first means an unsubscribe on another thread between the null check
      // and the call cannot lead to a null invocation.
      PropertyChangedEventHandler handler = PropertyChanged;
      if (handler != null)
        handler(this, e); ;
    }

    protected void OnPropertyChanged(string propertyName)
    {
      OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// This property is used by the PacketGeneratorUI to signal the Parent, in this case VSG_Setting_UI, of the organised string created in the 
    /// GenerateWaveformFile().
    /// </summary>
    public string OrganisedString
    {
      get
      {
        return organisedString;
      }
      set
      {
        organisedString = value;
        OnPropertyChanged("OrganisedString");
      }
    }

    public bool FileManagerButtonEnabled
    {
      get
      {
        return fileManagerButtonEnabled;
      }
      set
      {
        fileManagerButtonEnabled = value;
        // The notification name is FileManagerButton, not the property name; StatePropertyChanged
        // matches that exact string to update the button.
        OnPropertyChanged("FileManagerButton");
      }
    }
    /// <summary>
    /// This function is triggered by the StatePropertyChanged.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void StatePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Only the FileManagerButton name touches a control here; every other notification passes
      // through unhandled.
      if (e.PropertyName == "FileManagerButton")
      {
        file_manager_btn.IsEnabled = FileManagerButtonEnabled;
      }
    }

    /// <summary>
    /// True if this VSG is the MIMO master.
    /// </summary>
    public bool MasterSlot
    {
      get
      {
        return masterSlot;
      }
      set
      {
        masterSlot = value;
      }
    }

    /// <summary>
    /// The applet that owns this window.
    /// </summary>
    public SRWApplet Applet
    {
      get
      {
        return applet;
      }
      set
      {
        applet = value;
      }
    }

    /// <summary>
    /// Set when the mediator has returned a value to this VSG.
    /// </summary>
    public bool ReturnValueFromVsgMediator
    {
      get
      {
        return returnValueFromVsgMediator;
      }
      set
      {
        returnValueFromVsgMediator = value;
        // MediatorPropertyChanged handles this notification and sets the value back to false,
        // which raises it a second time that the handler ignores.
        OnPropertyChanged("ReturnValueFromVsgMediator");
      }
    }
    /// <summary>
    /// Combobox items that hold the modulations possible for the applet to run, right now the applet
    /// supports only CW and ARB mod.
    /// </summary>
    private string[] modulation = { "CW", "ARB" };
    /// <summary>
    /// String used to return the response from an operation of loading a waveform in the VSG.
    /// </summary>
    private string loadingProblemResponse = "";
    /// <summary>
    /// Combobox items that hold the possible slot configurations: SISO, MIMO Master, MIMO Ext Slave.
    /// </summary>
    private string[] slotConfig = { "SISO", "MIMO Master", "MIMO Ext Slave" };
    /// <summary>
    /// Combobox items that hold the possible slot configurations for the other slots: SISO, MIMO Int Slave, MIMO Ext Slave.
    /// </summary>
    private string[] slotConfig2 = { "SISO", "MIMO Int Slave", "MIMO Ext Slave" };
    /// <summary>
    /// Combobox items that hold the possible filters for the waveform files.
    /// </summary>
    private string[] waveformFileFilter = new string[] { "ALL", "WLAN 802.11a", "WLAN 802.11b", "WLAN 802.11g", "WLAN 802.11n", "WLAN 802.11ac", "Bluetooth", "Bluetooth LE" };
    /// <summary>
    /// Combobox items that hold the possible channels/frequency for 802.11b/g.
    /// </summary>
    private string[] channelBG = new string[] { "1 (2412 MHz)", "2 (2417 MHz)", "3 (2422 MHz)", "4 (2427 MHz)", "5 (2432 MHz)", "6 (2437 MHz)", "7 (2442 MHz)", "8 (2447 MHz)", "9 (2452 MHz)", "10 (2457 MHz)", "11 (2462 MHz)", "12 (2467 MHz)", "13 (2472 MHz)", "14 (2484 MHz)" };
    /// <summary>
    /// Combobox items that hold the possible channels/frequency for 802.11a.
    /// </summary>
    private string[] channelA = new string[] { "36 (5180 MHz)", "40 (5200 MHz)", "44 (5220 MHz)", "48 (5240 MHz)", "52 (5260 MHz)", "56 (5280 MHz)", "60 (5300 MHz)", "64 (5320 MHz)", "100 (5500 MHz)", "104 (5520 MHz)", "108 (5540 MHz)", "112 (5560 MHz)", "116 (5580 MHz)", "120 (5600 MHz)", "124 (5620 MHz)", "128 (5640 MHz)", "132 (5660 MHz)", "136 (5680 MHz)", "140 (5700 MHz)", "149 (5745 MHz)", "153 (5765 MHz)", "157 (5785 MHz)", "161 (5805 MHz)", "165 (5825 MHz)" };
    /// <summary>
    /// Contains the channels x offset and its respective frequency for 802.11n 2.4 GHz.
    /// </summary>
    private string[] channel2N40 = new string[] { "1, +1 (2422 MHz)", "2, +1 (2427 MHz)", "3, +1 (2432 MHz)", "4, +1 (2437 MHz)", "5, -1 (2422 MHz)", "5, +1 (2442 MHz)", "6, -1 (2427 MHz)", "6, +1 (2447 MHz)", "7, -1 (2432 MHz)", "7, +1 (2452 MHz)", "8, -1 (2437 MHz)", "9, -1 (2442 MHz)", "9, +1 (2462 MHz)", "10, -1 (2447 MHz)", "11, -1 (2452 MHz)", "12, -1 (2457 MHz)", "13, -1 (2462 MHz)" };
    /// <summary>
    /// Contains the channels x offset and its respective frequency for 802.11n 5 GHz.
    /// </summary>
    private string[] channel5N40 = new string[] { "36, +1 (5190 MHz)", "40, -1 (5190 MHz)", "44, +1 (5230 MHz)", "48, -1 (5230 MHz)", "52, +1 (5270 MHz)", "56, -1 (5270 MHz)", "60, +1 (5310 MHz)", "64, -1 (5310 MHz)", "100, +1 (5510 MHz)", "104, -1 (5510 MHz)", "108, +1 (5550 MHz)", "112, -1 (5550 MHz)", "116, +1 (5590 MHz)", "120, -1 (5590 MHz)", "124, +1 (5630 MHz)", "128, -1 (5630 MHz)", "132, +1 (5670 MHz)", "136, -1 (5670 MHz)", "149, +1 (5755 MHz)", "153, -1 (5755 MHz)", "157, +1 (5795 MHz)", "161, -1 (5795 MHz)" };
    /// <summary>
    /// A string list that contains the channels and frequencies of 802.11a/b/g.
    /// </summary>
    private List<string> channelN = new List<string>();
    /// <summary>
    /// A string list that contains the 40 MHz channels and frequencies of 802.11n.
    /// </summary>
    private List<string> channelN2 = new List<string>();
    /// <summary>
    /// A string list that contains all the channels and frequencies for the applet.
    /// </summary>
    private List<string> channelALL = new List<string>();
    /// <summary>
    /// A string list that contains all the channels and frequencies for 802.11n.
    /// </summary>
    private List<string> channelNALL = new List<string>();
    /// <summary>
    /// Name of the zero waveform file.
    /// </summary>
    private string zerofile = "ZERO_200000000Hz_100000p";
    /// <summary>
    /// True until the window has finished its first initialisation.
    /// </summary>
    private bool firstTimeRunFlag = true;
    #endregion
    /// <summary>
    /// This is the object used for getting information from the UI XML Storage file.
    /// </summary>
    private VSGSavedSettings vSGSettings = new VSGSavedSettings();
    /// <summary>
    /// Used to store the settings of every module found in the XML storage file.
    /// </summary>
    private Collection<VSGSavedSettings> vSGSettingsNode = new Collection<VSGSavedSettings>();
    /// <summary>
    /// Object exchanged with the other VSGs through the mediator.
    /// </summary>
    private VSGMediator vSGMediator = new VSGMediator();

    #region Initialisation of the UI
    /// <summary>
    /// Class Constructor.
    /// </summary>
    /// <param name="applet">This is the applet object that owns this window. It contains all the information related to the instrument.</param>  
    public VSG_Setting_UI(SRWApplet applet)
    {
      // InitializeComponent has to run first because every later step touches XAML controls; the
      // packet generator and file manager buttons start hidden.
      InitializeComponent();
      pkt_gen_btn.Visibility = Visibility.Hidden;
      file_manager_btn.Visibility = Visibility.Hidden;
      // The capture segment, the applet and the driver must be in place before the setup stages,
      // which read all three.
      captureSegment = applet.CaptureConfig.CaptureSegment;
      Applet = applet;
      mt8870xSrw = applet.Mt8870xSrw;
      // Subscribed before setup so FileManagerButtonEnabled changes made during setup already
      // reach the button.
      PropertyChanged += new PropertyChangedEventHandler(StatePropertyChanged);
      // The stages depend on each other: the first builds lists and reads saved settings, the
      // second restores selections and the instrument's file, the third starts the first waveform
      // load and lays out the window.
      VsgInitialSetup();
      VsgInitialSetupPart2();
      VsgInitialSetupPart3();
    }
    /// <summary>
    /// This function provides a central point to do all VSG initial setup.
    /// </summary>
    public void VsgInitialSetup()
    {
      // Fresh defaults; ReadXMLSettings replaces this object when it finds an entry for this
      // module.
      vSGSettings = new VSGSavedSettings();
      xmlDoc = new XmlDocument();
      // The settings file sits in a fixed folder under the user's application-data directory,
      // which is created here if missing.
      link = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
      link += @"\Rendalor\CombiView";
      if (!Directory.Exists(link))
      {
        Directory.CreateDirectory(link);
      }
      link += @"\vsgSettings.xml";
      // Defaults go into the entry boxes before ReadXMLSettings so a saved entry for this module
      // can overwrite them.
      Freq_IntNumEntBox.Minimum = 10;
      Freq_IntNumEntBox.Value = 2412;
      freq = Freq_IntNumEntBox.Value.Value;
      Power_DblNumEntBox.Value = -10;
      Power_DblNumEntBox.Minimum = -100;
      Packet_IntNumEntBox.Value = 5;

      // module must be set before ReadXMLSettings, which matches entries by this serial.
      module = mt8870xSrw.Identity.Serial;
      slotNumber = mt8870xSrw.System.Slot;
      VSG_label.Content += ": Module " + module + " (Slot " + slotNumber + ")";
      ReadXMLSettings();
      // The version string has its dots removed before parsing, so "01.00.32" becomes "010032" and
      // parses to 10032, the threshold used throughout the window.
      string fpgaVersionString = mt8870xSrw.Identity.Parent.Version;
      fpgaVersionString = fpgaVersionString.Replace(".", "");
      fpgaVersion = Convert.ToInt32(fpgaVersionString);
      //Tooltip used when multiple vsg options are unavailable
      ToolTip toolTip = ToolTipService.GetToolTip(vsgOption_cmb) as ToolTip;
      toolTip.Visibility = Visibility.Hidden;

      // Older mainframes get a single SISO entry and a locked combo; the module with the serial
      // compared below gets no tooltip and keeps both buttons hidden.
      if (fpgaVersion < 10032)
      {
        vsgOption_cmb.Items.Add("SISO");
        vsgOption_cmb.IsEnabled = false;
        if (!(module.Equals("987654321"))) //SIM doesnt have this option
        {
          toolTip.Content = "VSG MIMO functions are not available because the mainframe FPGA is out of date.\nCurrent mainframe FPGA version:  V" + mt8870xSrw.Identity.Parent.Version + ".\nRequired mainframe FPGA version: V01.00.32 or later.";
          toolTip.Visibility = Visibility.Visible;
        }
        else
        {
          pkt_gen_btn.Visibility = Visibility.Hidden;
          file_manager_btn.Visibility = Visibility.Hidden;
        }
      }
      else
      {
        // Only slot 1 is offered MIMO Master; other slots can be internal or external slaves.
        if (slotNumber != 1)
        {
          vsgOption_cmb.ItemsSource = slotConfig2;
        }
        else
        {
          vsgOption_cmb.ItemsSource = slotConfig;
        }
      }
      // Index 0 is CW; modulation_cmb_SelectionChanged greys out the waveform controls for it.
      modulation_cmb.ItemsSource = modulation;
      modulation_cmb.SelectedIndex = 0;
      // The filter index set below reaches WaveformFilter_cmb_SelectionChanged, which runs
      // SetWaveform and starts no load while firstTimeRunFlag is still true.
      WaveformFilter_cmb.ItemsSource = waveformFileFilter;
      // The array is sized from the driver listing and then filled with each file's relative path.
      waveformFile = new string[mt8870xSrw.GetWaveformInfo().WaveformFiles.Count];
      waveformInfo = mt8870xSrw.GetWaveformInfo();
      for (int i = 0; i < waveformFile.Length; i++)
      {
        waveformFile[i] = waveformInfo.WaveformFiles.ElementAt(i).RelativeFilePath;
      }
      Stop_btn.IsEnabled = false;
      WaveformFilter_cmb.SelectedIndex = applet.VSGSharedProperties.WaveformFileFilterSelection;


      // Limits of the packet count box; ApplyPacketChanges copies its value into pkt.
      Packet_IntNumEntBox.Minimum = 1;
      Packet_IntNumEntBox.Maximum = 10000;

      freq = Freq_IntNumEntBox.Value.Value;
      pkt = Packet_IntNumEntBox.Value.Value;
      pow = Power_DblNumEntBox.Value.Value;
      // channelN holds the 802.11a/b/g channels, channelN2 the 40 MHz 802.11n pairs, channelNALL
      // both, and channelALL everything plus the 79 Bluetooth entries built below.
      channelN.AddRange(channelBG);
      channelN.AddRange(channelA);
      channelN2.AddRange(channel2N40);
      channelN2.AddRange(channel5N40);
      channelNALL.AddRange(channelN);
      channelNALL.AddRange(channelN2);
      channelALL.AddRange(channelBG);
      channelALL.AddRange(channelA);
      channelALL.AddRange(channel2N40);
      channelALL.AddRange(channel5N40);
      // Bluetooth channel k is 2402 + k MHz, so entry 10 reads "10 - BT (2412)"; the parsing
      // elsewhere takes the text after "(" and strips "MHz" and ")", which still yields 2412
      // without a unit.
      string[] btC = new string[79];
      for (int bC = 0; bC <= 78; bC++)
      {
        btC[bC] = bC + " - BT (" + (2402 + bC) + ")";
      }
      channelALL.AddRange(btC);

    }

    /// <summary>
    /// This function provides a central point to do all VSG initial setup.
    /// </summary>
    public void VsgInitialSetupPart2()
    {
      // Asks which file and pattern the instrument has selected; the file name is the text between
      // the first two double quotes, so a reply of "ABC",2 gives ABC.
      mt8870xSelectedWaveformFile = mt8870xSrw.Diagnostics.Query(":SOUR:GPRF:GEN:ARB:WAV:PATT:SEL?");
      mt8870xSelectedWaveformFile = mt8870xSelectedWaveformFile.Split('"')[1];
      // If the instrument holds a real file different from the saved one, the saved file name
      // (when one was saved) and the saved pattern number are replaced by what the instrument
      // reports.
      if (!mt8870xSelectedWaveformFile.Equals(vSGSettings.WaveformFileSetting) && !mt8870xSelectedWaveformFile.Equals("NO FILE"))
      {
        if (!(string.IsNullOrEmpty(vSGSettings.WaveformFileSetting)))
        {
          vSGSettings.WaveformFileSetting = mt8870xSelectedWaveformFile;
        }
        String wfNow = mt8870xSrw.Diagnostics.Query(":SOUR:GPRF:GEN:ARB:WAV:PATT:SEL?");
        // The pattern number is the field after the first comma; in the reply "ABC",2 that is 2.
        int patternNow = Convert.ToInt32(wfNow.Split(',')[1]);
        if (patternNow != vSGSettings.PatternSetting)
        {
          vSGSettings.PatternSetting = patternNow;
        }
      }
      ApplySettingsMutex = new Mutex();
      // Checking the frequency radio reaches Freq_radiobtn_Checked, which sets freq and the power
      // cap before port has been read; PowerMaxSettings runs again further down once port is
      // known.
      Freq_radiobtn.IsChecked = true;
      listMode_cmb.Items.Add("List Mode");
      listMode_cmb.Items.Add("Normal Mode");
      // Placeholder entry; Transmission_btn_Click refuses to arm while this exact text is
      // selected.
      vsgMasterOption_cmb.Items.Add("Master not found");
      vsgMasterOption_cmb.SelectedIndex = 0;
      // When the transmit button already reads Armed, the file chosen at arm time is taken from
      // the applet's shared properties and the slave waits for the master.
      if (Transmission_btn.Content.Equals("Armed"))
      {
        mt8870xSelectedWaveformFile = applet.VSGSharedProperties.VsgSelectedFile;
        applet.CaptureControl.TriggTransmitted = 1;
        TriggerMessage_label.Content = "Trigger VSG output from Master";
      }
      // Run again here because the channel lists were only filled at the end of VsgInitialSetup,
      // after the filter selection there may already have built an empty channel list from
      // channelALL.
      SetWaveform();
      // On the first launch in this applet, ArmAbort puts the generator in Normal mode with MIMO
      // synchronisation off; clearing the flag makes later openings skip it.
      if (applet.VSGSharedProperties.VsgLaunchFirstTime)
      {
        ArmAbort();
        applet.VSGSharedProperties.VsgLaunchFirstTime = false;
      }
      // GPIB sessions, and the module with the serial compared here, get the packet generator and
      // file manager disabled; otherwise only their tooltips are turned off.
      var type = mt8870xSrw.SessionType();
      if (type.Equals(typeof(GpibSession)) || mt8870xSrw.Identity.Serial == "00021")
      {
        gpibConn = true;
        pkt_gen_btn.IsEnabled = false;
        file_manager_btn.IsEnabled = false;
      }
      else
      {
        ToolTipService.SetIsEnabled(pkt_gen_btn, false);
        ToolTipService.SetIsEnabled(file_manager_btn, false);
      }

      port = applet.VSGSharedProperties.VsgPortSelection;
      // Port changes made elsewhere in the applet arrive through VsgPortPropertyChanged.
      applet.VSGSharedProperties.PropertyChanged += new PropertyChangedEventHandler(VsgPortPropertyChanged);
      // Selecting index 0 reaches vsgOption_cmb_SelectionChanged, which sets vsgControlSelection
      // and the button captions that the rest of this stage reads.
      vsgOption_cmb.SelectedIndex = 0;
      // Saved selections are applied only when ReadXMLSettings found this module; each index
      // change runs the matching handler, so the order decides which controls end up enabled.
      if (existingXmlSettingFile)
      {
        vsgOption_cmb.SelectedIndex = vSGSettings.VsgSyncSetting;
        modulation_cmb.SelectedIndex = vSGSettings.ModulationSetting;
        WaveformData_btn.IsEnabled = vSGSettings.WaveInfoButtonEnableState;
        pktCont_checkbox.IsChecked = vSGSettings.ContSetting;
        WaveformFilter_cmb.SelectedIndex = vSGSettings.WaveformTypeSetting;
        tracking_checkbox.IsChecked = vSGSettings.TrackSetting;
        // A false FreqChannelSetting means channel entry was active when the settings were saved.
        if (!vSGSettings.FreqChannelSetting)
        {
          Channel_radiobtn.IsChecked = true;
        }
        if (vSGSettings.TrackMasterSetting)
        {
          trackMaster_checkbox.IsChecked = true;
        }
      }
      else
      {
        tracking_checkbox.IsChecked = applet.VSGSharedProperties.Tracker;
      }
      PowerMaxSettings();
      // Restores the locked state of a running continuous SISO transmission; ReadXMLSettings
      // forces TransmitButtonEnableState to true on the first window opening, so this applies only
      // when the window is reopened after the transmit button was saved as disabled.
      if (vSGSettings.ContSetting && !vSGSettings.TransmitButtonEnableState && vsgControlSelection.Equals("SISO"))
      {
        vsgOption_cmb.IsEnabled = false;
        this.modulation_cmb.IsEnabled = false;
        this.Transmission_btn.IsEnabled = false;
        pktCont_checkbox.IsChecked = true;
        this.pktCont_checkbox.IsEnabled = false;
        this.WaveformFilter_cmb.IsEnabled = false;
        this.Waveform_cmb.IsEnabled = false;
        this.Pattern_cmb.IsEnabled = false;
        this.Stop_btn.IsEnabled = true;
        applet.VSGSharedProperties.ContPlay = true;
        if (!mt8870xSelectedWaveformFile.Equals("NO FILE"))
        {
          // A file missing from the listing cannot be reloaded, so it is added to the combo by
          // name only when it is the saved file and not a ZERO file, and the info button is
          // disabled.
          bool waveformFileFound = false;
          for (int i = 0; i < waveformFile.Length; i++)
          {
            if (waveformFile[i].Equals(mt8870xSelectedWaveformFile))
            {
              waveformFileFound = true;
              break;
            }
          }
          if (!waveformFileFound)
          {
            fileNotFoundBreak = true;
            if (!(mt8870xSelectedWaveformFile.Contains("ZERO")) && (mt8870xSelectedWaveformFile.Equals(vSGSettings.WaveformFileSetting)))
            {
              Waveform_cmb.Items.Add(mt8870xSelectedWaveformFile);
              Waveform_cmb.SelectedValue = mt8870xSelectedWaveformFile;
              WaveformData_btn.IsEnabled = false;
            }
          }
        }
      }
    }
    /// <summary>
    /// This function provides a central point to do all VSG initial setup.
    /// </summary>
    public void VsgInitialSetupPart3()
    {
      // The busy cursor stays until CountPatternPart2, NoLicensedFileFoundFunction or one of the
      // empty-list branches clears it.
      System.Windows.Input.Mouse.OverrideCursor = Cursors.AppStarting;
      if (Waveform_cmb.Items.Count > 0)
      {
        wavfile = Waveform_cmb.SelectedValue.ToString();
      }
      // Matches the state restored by the continuous branch of VsgInitialSetupPart2 with the info
      // button enabled: output is already running, so the patterns are read and normal mode is
      // reapplied synchronously instead of through a loading thread.
      if (!Transmission_btn.IsEnabled && Transmission_btn.Content.Equals("Transmit") && (bool)pktCont_checkbox.IsChecked && WaveformData_btn.IsEnabled)
      {
        if (Waveform_cmb.Items.Count > 0)
        {
          if (fileNotFoundBreak)
          {
            fileNotFoundBreak = false;
          }
          else
          {
            // The instrument is asked about wavfile, and the file is reloaded only when the answer
            // is not "0" and the applet is idle.
            String waveformLoaded = mt8870xSrw.Diagnostics.Query("SOUR:GPRF:GEN:ARB:FILE:LOAD? \"" + wavfile + "\"");
            if (!waveformLoaded.Equals("0") && !applet.VSGSharedProperties.FlagRunning)
            {
              PerLoadWaveform(wavfile);
            }
          }
          CountPattern();
          CountPatternPart2();
          RunNormalMode();
        }
        else
        {
          Mouse.OverrideCursor = null;
          Pattern_cmb.Items.Clear();
          WaveformData_btn.IsEnabled = false;
          Transmission_btn.IsEnabled = false;
          Stop_btn.IsEnabled = false;
        }
        firstTimeRunFlag = false;
      }
      else if (Waveform_cmb.Items.Count > 0)
      {
        // Otherwise the first load runs in the background: Completion is cleared before the
        // checker thread starts so it does not stop at once, and FillPatternCmb starts LoadFile on
        // its own thread unless the applet is running, in which case flagLoadWaveFile leaves the
        // load pending.
        Loading_label.Visibility = Visibility.Visible;
        pkt_gen_btn.IsEnabled = false;
        file_manager_btn.IsEnabled = false;
        Completion = false;
        applet.VSGSharedProperties.FlagWaveform = true;
        VSG_window.IsEnabled = false;
        Thread threadd = new Thread(CompletionChecking);
        if (!applet.VSGSharedProperties.FlagRunning)
        {
          FillPatternCmb();
        }
        else
        {
          flagLoadWaveFile = true;
        }
        threadd.Start();
      }
      // Subscribed only after setup, so notifications raised during the setup stages do not reach
      // MediatorPropertyChanged.
      PropertyChanged += new PropertyChangedEventHandler(MediatorPropertyChanged);
      // With no waveform files only CW can run, so the window is put into a CW-ready state with
      // the sync option locked.
      if (Waveform_cmb.Items.Count == 0)
      {
        vsgOption_cmb.SelectedIndex = 0;
        this.modulation_cmb.SelectedIndex = 0;
        this.modulation_cmb.IsEnabled = true;
        this.Transmission_btn.IsEnabled = true;
        this.Stop_btn.IsEnabled = false;
        this.WaveformData_btn.IsEnabled = false;
        vsgOption_cmb.IsEnabled = false;
        Mouse.OverrideCursor = null;
      }
      else
      {
        if (existingXmlSettingFile)
        {
          // Saved pattern numbers are one-based, as selectedPattern is index + 1;
          // CountPatternPart2 sets the index again from PatternSetting - 1 once the names are
          // loaded on the first run.
          Pattern_cmb.SelectedIndex = vSGSettings.PatternSetting;
        }
        else
        {
          Pattern_cmb.SelectedIndex = 0;
        }
      }
      // The list-mode grid columns bind to the ID, PatternName, Packet, Port, Frequency and Power
      // properties of each ListModeWavefornInfo row.
      DataGridTextColumn idItems = new DataGridTextColumn();
      idItems.Header = "ID";
      idItems.Binding = new System.Windows.Data.Binding("ID");
      this.waveform_dataGrid.Columns.Add(idItems);
      DataGridTextColumn pattern = new DataGridTextColumn();
      pattern.Header = "Pattern";
      pattern.Width = 180;
      pattern.Binding = new System.Windows.Data.Binding("PatternName");
      this.waveform_dataGrid.Columns.Add(pattern);
      DataGridTextColumn packets = new DataGridTextColumn();
      packets.Header = "Packet";
      packets.Binding = new System.Windows.Data.Binding("Packet");
      this.waveform_dataGrid.Columns.Add(packets);
      DataGridTextColumn port = new DataGridTextColumn();
      port.Header = "Port";
      port.Binding = new System.Windows.Data.Binding("Port");
      this.waveform_dataGrid.Columns.Add(port);
      DataGridTextColumn frequency = new DataGridTextColumn();
      frequency.Header = "Frequency";
      frequency.Binding = new System.Windows.Data.Binding("Frequency");
      this.waveform_dataGrid.Columns.Add(frequency);
      DataGridTextColumn power = new DataGridTextColumn();
      power.Header = "Power";
      power.Binding = new System.Windows.Data.Binding("Power");
      this.waveform_dataGrid.Columns.Add(power);
      // List mode is hidden, so the window, its border, grid and rectangle shrink by 176 pixels
      // and the bottom labels and buttons move up by the same amount; a button with a top margin
      // of 500 ends at 324.
      listMode_grpbox.Visibility = Visibility.Hidden;
      listMode_cmb.Visibility = Visibility.Hidden;
      int rectangle1hm = 176;
      var Transmission_btnMargin = Transmission_btn.Margin.Top;
      var close_btnMargin = pkt_gen_btn.Margin.Top;
      this.Height = this.Height - rectangle1hm;
      windowBorder.Height = windowBorder.Height - rectangle1hm;
      windowGrid.Height = windowGrid.Height - rectangle1hm;
      rectangle1.Height = rectangle1.Height - rectangle1hm;
      Transmission_btnMargin = Transmission_btnMargin - rectangle1hm;
      Loading_label.Margin = new Thickness(18, Transmission_btnMargin, 0, 0);
      TriggerMessage_label.Margin = new Thickness(18, Transmission_btnMargin, 0, 0);
      Transmission_btn.Margin = new Thickness(240, Transmission_btnMargin, 0, 0);
      Stop_btn.Margin = new Thickness(355, Transmission_btnMargin, 0, 0);
      close_btnMargin = close_btnMargin - rectangle1hm;
      pkt_gen_btn.Margin = new Thickness(6, close_btnMargin, 0, 0);
      file_manager_btn.Margin = new Thickness(164, close_btnMargin, 0, 0);
      Close_btn.Margin = new Thickness(366, close_btnMargin, 0, 0);
    }
    #endregion
    /// <summary>
    /// This function is used to encapsulate the logic to synchronise with other MT8870xVSG instances in the mainframe.
    /// </summary>
    /// <param name="masterCheck">True, if this function is used to check the condition of the mediator list.</param>
    /// <param name="masterDelete">True if this function is used to remove a given mediator from the list.</param>
    public void MediatorSelection(Boolean masterCheck, Boolean masterDelete)
    {
      // The count is refreshed on every call, even when masterCheck is false and nothing else
      // happens.
      numberOfMediator = MediatorManager.getInstance.MediatorList.Count;
      if (masterCheck)
      {
        // With masterCheck, the list is checked for a mediator keyed by this module's serial: a
        // match is removed when masterDelete is set, and a new mediator is added whenever no entry
        // matches, masterDelete or not.
        Boolean duplicateMedia = false;
        if (numberOfMediator != 0)
        {
          mediatorList = MediatorManager.getInstance.MediatorList;
          foreach (ConcreteMediator<VSGMediator> med in mediatorList)
          {
            if (med.MasterID.Serial.Equals(mt8870xSrw.Identity.Serial.ToString()))
            {
              duplicateMedia = true;
              if (masterDelete)
              {
                // Breaking right after Remove keeps the foreach from moving on over the changed
                // collection, which would throw.
                MediatorManager.getInstance.MediatorList.Remove(med);
                break;
              }
            }
          }
          if (!duplicateMedia)
          {
            IMediator<VSGMediator> test1 = new ConcreteMediator<VSGMediator>(mt8870xSrw.Identity);
            MediatorManager.getInstance.MediatorList.Add(test1);
          }
        }
        else
        {
          // An empty list gets this module as its first master mediator.
          IMediator<VSGMediator> test2 = new ConcreteMediator<VSGMediator>(mt8870xSrw.Identity);
          MediatorManager.getInstance.MediatorList.Add(test2);
        }
      }
    }
    /// <summary>
    /// Reads the xml setting file.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Trap all exceptions until we have dedicated exception objects for each type of error.")]
    public void ReadXMLSettings()
    {
      // Without a settings file nothing changes and existingXmlSettingFile keeps its value.
      if (File.Exists(link))
      {
        // Turning off the resolver stops Load from fetching external DTDs or entities referenced
        // by the file.
        xmlDoc.XmlResolver = null;
        xmlDoc.Load(link);

        XmlNodeList rootSetting = xmlDoc.SelectNodes("ModulesSettings/Module");
        // The collection is rebuilt from the file on every call, so SaveXMLSettings works from the
        // file's current content.
        vSGSettingsNode.Clear(); 
        for (int j = 0; j < rootSetting.Count; j++)
        {
          try
          {
            VSGSavedSettings Node = new VSGSavedSettings();

            // The first attribute of each Module element is taken as its serial.
            Node.ModuleSerial = rootSetting[j].Attributes[0].Value == null ? "" : rootSetting[j].Attributes[0].Value;

            // A missing element or an unparsable value throws into the catch below, which drops
            // that entry and clears existingXmlSettingFile, even if an earlier entry had set it.
            Node.VsgSyncSetting = Convert.ToInt32(rootSetting[j].SelectSingleNode("VSGSync").InnerText);
            Node.ModulationSetting = Convert.ToInt32(rootSetting[j].SelectSingleNode("Modulation").InnerText);
            Node.WaveformTypeSetting = Convert.ToInt32(rootSetting[j].SelectSingleNode("WaveformType").InnerText);
            Node.WaveformFileSetting = rootSetting[j].SelectSingleNode("WaveformFile").InnerText;
            Node.PatternSetting = Convert.ToInt32(rootSetting[j].SelectSingleNode("Pattern").InnerText);
            Node.FreqChannelSetting = Convert.ToBoolean(rootSetting[j].SelectSingleNode("FreqChannelSetting").InnerText);
            Node.FreqSettings = Convert.ToInt32(rootSetting[j].SelectSingleNode("Frequency").InnerText);
            Node.PacketSetting = Convert.ToInt32(rootSetting[j].SelectSingleNode("Packet").InnerText);
            Node.PowSetting = Convert.ToDouble(rootSetting[j].SelectSingleNode("Power").InnerText);
            Node.TrackSetting = Convert.ToBoolean(rootSetting[j].SelectSingleNode("Track").InnerText);
            Node.ContSetting = Convert.ToBoolean(rootSetting[j].SelectSingleNode("Cont").InnerText);
            Node.TrackMasterSetting = Convert.ToBoolean(rootSetting[j].SelectSingleNode("TrackMaster").InnerText);
            Node.TransmitButtonEnableState = Convert.ToBoolean(rootSetting[j].SelectSingleNode("TransmitButtonState").InnerText);
            Node.WaveInfoButtonEnableState = Convert.ToBoolean(rootSetting[j].SelectSingleNode("WaveInfoButtonState").InnerText);
            vSGSettingsNode.Add(Node);
            // Only on the first run does a matching entry fill the entry boxes and become
            // vSGSettings; later calls just refresh vSGSettingsNode.
            if ((vSGSettingsNode[j].ModuleSerial == module) && firstTimeRunFlag)
            {
              Freq_IntNumEntBox.Value = vSGSettingsNode[j].FreqSettings;
              Packet_IntNumEntBox.Value = vSGSettingsNode[j].PacketSetting;
              Power_DblNumEntBox.Value = vSGSettingsNode[j].PowSetting;
              existingXmlSettingFile = true;
              vSGSettings = vSGSettingsNode[j];
              // On the first opening of the window the saved transmit button state is treated as
              // enabled, so a saved running state is not restored then.
              if (applet.VSGSharedProperties.VsgWindowOpenTimes <= 1)
              {
                vSGSettings.TransmitButtonEnableState = true;
              }
            }
          }
          catch
          {
            existingXmlSettingFile = false;
          }
        }
      }
    }
    /// <summary>
    /// Saves all the settings to the xml setting file.
    /// </summary>
    public void SaveXMLSettings()
    {

      // Reads the file again first so entries written by other windows since this one opened are
      // kept.
      ReadXMLSettings();
      // The document is built from scratch: this module's element first, taken from the live
      // controls and fields, then every stored entry whose serial differs from
      // vSGSettings.ModuleSerial.
      xmlDoc = new XmlDocument();
      rootNode = xmlDoc.CreateElement("ModulesSettings");
      xmlDoc.AppendChild(rootNode);

      moduleNode = xmlDoc.CreateElement("Module");
      serialAttribut = xmlDoc.CreateAttribute("Serial");
      serialAttribut.Value = module;
      moduleNode.Attributes.Append(serialAttribut);

      vsgSyncSettingNode = xmlDoc.CreateElement("VSGSync");
      vsgSyncSettingNode.InnerText = vsgOption_cmb.SelectedIndex.ToString();
      modulationSettingNode = xmlDoc.CreateElement("Modulation");
      modulationSettingNode.InnerText = modulation_cmb.SelectedIndex.ToString();
      waveformTypeSettingNode = xmlDoc.CreateElement("WaveformType");
      waveformTypeSettingNode.InnerText = WaveformFilter_cmb.SelectedIndex.ToString();
      waveformFileSettingNode = xmlDoc.CreateElement("WaveformFile");
      // An empty file combo saves an empty file name.
      if (Waveform_cmb.Items.Count > 0)
      {
        waveformFileSettingNode.InnerText = wavfile;
      }
      else
      {
        waveformFileSettingNode.InnerText = "";
      }
      patternSettingNode = xmlDoc.CreateElement("Pattern");
      // selectedPattern is one-based, so the first pattern is saved as 1.
      patternSettingNode.InnerText = selectedPattern.ToString();

      moduleFreqChannelSettingNode = xmlDoc.CreateElement("FreqChannelSetting");
      moduleFreqChannelSettingNode.InnerText = Freq_radiobtn.IsChecked.Value.ToString();
      moduleFreqNode = xmlDoc.CreateElement("Frequency");
      moduleFreqNode.InnerText = freq.ToString();
      modulePacketNode = xmlDoc.CreateElement("Packet");
      modulePacketNode.InnerText = pkt.ToString();
      modulePowNode = xmlDoc.CreateElement("Power");
      modulePowNode.InnerText = pow.ToString();

      moduleTrackNode = xmlDoc.CreateElement("Track");
      moduleTrackNode.InnerText = tracking_checkbox.IsChecked.Value.ToString();
      moduleContNode = xmlDoc.CreateElement("Cont");
      moduleContNode.InnerText = pktCont_checkbox.IsChecked.Value.ToString();
      moduleTrackMasterNode = xmlDoc.CreateElement("TrackMaster");
      moduleTrackMasterNode.InnerText = trackMaster_checkbox.IsChecked.Value.ToString();
      moduleTransmitButtonStateNode = xmlDoc.CreateElement("TransmitButtonState");
      // Enabled states are stored as True or False; a disabled transmit button marks a running
      // transmission for VsgInitialSetupPart2.
      moduleTransmitButtonStateNode.InnerText = this.Transmission_btn.IsEnabled.ToString();
      moduleWaveInfoButtonStateNode = xmlDoc.CreateElement("WaveInfoButtonState");
      moduleWaveInfoButtonStateNode.InnerText = this.WaveformData_btn.IsEnabled.ToString();
      moduleNode.AppendChild(vsgSyncSettingNode);
      moduleNode.AppendChild(modulationSettingNode);
      moduleNode.AppendChild(waveformTypeSettingNode);
      moduleNode.AppendChild(waveformFileSettingNode);
      moduleNode.AppendChild(patternSettingNode);
      moduleNode.AppendChild(moduleFreqChannelSettingNode);
      moduleNode.AppendChild(moduleFreqNode);
      moduleNode.AppendChild(modulePacketNode);
      moduleNode.AppendChild(modulePowNode);
      moduleNode.AppendChild(moduleTrackNode);
      moduleNode.AppendChild(moduleContNode);
      moduleNode.AppendChild(moduleTrackMasterNode);
      moduleNode.AppendChild(moduleTransmitButtonStateNode);
      moduleNode.AppendChild(moduleWaveInfoButtonStateNode);
      rootNode.AppendChild(moduleNode);
      // Each other module's stored values are copied unchanged.
      foreach (VSGSavedSettings Node in vSGSettingsNode)
      {
        if (Node.ModuleSerial != vSGSettings.ModuleSerial)
        {
          moduleNode = xmlDoc.CreateElement("Module");
          serialAttribut = xmlDoc.CreateAttribute("Serial");
          serialAttribut.Value = Node.ModuleSerial;
          moduleNode.Attributes.Append(serialAttribut);

          vsgSyncSettingNode = xmlDoc.CreateElement("VSGSync");
          vsgSyncSettingNode.InnerText = Node.VsgSyncSetting.ToString();
          modulationSettingNode = xmlDoc.CreateElement("Modulation");
          modulationSettingNode.InnerText = Node.ModulationSetting.ToString();
          waveformTypeSettingNode = xmlDoc.CreateElement("WaveformType");
          waveformTypeSettingNode.InnerText = Node.WaveformTypeSetting.ToString();
          waveformFileSettingNode = xmlDoc.CreateElement("WaveformFile");
          waveformFileSettingNode.InnerText = Node.WaveformFileSetting.ToString();
          patternSettingNode = xmlDoc.CreateElement("Pattern");
          patternSettingNode.InnerText = Node.PatternSetting.ToString();
          vsgSyncSettingNode = xmlDoc.CreateElement("VSGSync");
          vsgSyncSettingNode.InnerText = Node.VsgSyncSetting.ToString();

          moduleFreqChannelSettingNode = xmlDoc.CreateElement("FreqChannelSetting");
          moduleFreqChannelSettingNode.InnerText = Node.FreqChannelSetting.ToString();
          moduleFreqNode = xmlDoc.CreateElement("Frequency");
          moduleFreqNode.InnerText = Node.FreqSettings.ToString();
          modulePacketNode = xmlDoc.CreateElement("Packet");
          modulePacketNode.InnerText = Node.PacketSetting.ToString();
          modulePowNode = xmlDoc.CreateElement("Power");
          modulePowNode.InnerText = Node.PowSetting.ToString();

          moduleTrackNode = xmlDoc.CreateElement("Track");
          moduleTrackNode.InnerText = Node.TrackSetting.ToString();
          moduleContNode = xmlDoc.CreateElement("Cont");
          moduleContNode.InnerText = Node.ContSetting.ToString();
          moduleTrackMasterNode = xmlDoc.CreateElement("TrackMaster");
          moduleTrackMasterNode.InnerText = Node.TrackMasterSetting.ToString();
          moduleTransmitButtonStateNode = xmlDoc.CreateElement("TransmitButtonState");
          moduleTransmitButtonStateNode.InnerText = Node.TransmitButtonEnableState.ToString();
          moduleWaveInfoButtonStateNode = xmlDoc.CreateElement("WaveInfoButtonState");
          moduleWaveInfoButtonStateNode.InnerText = Node.WaveInfoButtonEnableState.ToString();
          moduleNode.AppendChild(vsgSyncSettingNode);
          moduleNode.AppendChild(modulationSettingNode);
          moduleNode.AppendChild(waveformTypeSettingNode);
          moduleNode.AppendChild(waveformFileSettingNode);
          moduleNode.AppendChild(patternSettingNode);
          moduleNode.AppendChild(moduleFreqChannelSettingNode);
          moduleNode.AppendChild(moduleFreqNode);
          moduleNode.AppendChild(modulePacketNode);
          moduleNode.AppendChild(modulePowNode);
          moduleNode.AppendChild(moduleTrackNode);
          moduleNode.AppendChild(moduleContNode);
          moduleNode.AppendChild(moduleTrackMasterNode);
          moduleNode.AppendChild(moduleTransmitButtonStateNode);
          moduleNode.AppendChild(moduleWaveInfoButtonStateNode);
          rootNode.AppendChild(moduleNode);
        }
      }
      // After saving, the file is read back and this module's entry is handed to MediatorManager
      // through VSGSettingsNodeUpdate.
      xmlDoc.Save(link);
      ReadXMLSettings();
      for (int i = 0; i < vSGSettingsNode.Count; i++)
      {
        if (vSGSettingsNode[i].ModuleSerial == module)
        {
          vSGSettings = vSGSettingsNode[i];
          MediatorManager.getInstance.VSGSettingsNodeUpdate = vSGSettings;
          break;
        }
      }
    }
    /// <summary>
    /// This function is used when opening the VSG configuration window, if the VSG options are greyed out then it
    /// will set the "SISO" when the configuration window close the vsg options will be back to its previous state.
    /// </summary>
    public void UpdateVSGOptionControl()
    {
      // A running continuous transmission keeps the sync option locked; otherwise it is unlocked.
      if (applet.VSGSharedProperties.ContPlay)
      {
        vsgOption_cmb.IsEnabled = false;
      }
      else
      {
        vsgOption_cmb.IsEnabled = true;
      }
    }
    #region Event Receiver
    /// <summary>
    /// This function is called when the configuration window is being closed, everything related to registration and deregistration
    /// of applets are taken care of in this function.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Trap all exceptions until we have dedicated exception objects for each type of error.")]
    private void Window_Closing(object sender, CancelEventArgs e)
    {
      // A slot 1 master that has completed its first run gives up the master role before saving.
      if ((slotNumber == 1) && !firstTimeRunFlag && MasterSlot)
      {
        MasterSlot = false;
      }
      // Stored entries kept by MediatorManager, when there are any, replace this window's list
      // before saving.
      if (MediatorManager.getInstance.VSGSettingsNode.Count != 0)
      {
        vSGSettingsNode = MediatorManager.getInstance.VSGSettingsNode;
      }
      // A save failure is shown in a message box and not rethrown, so the window still closes.
      try
      {
        SaveXMLSettings();
      }
      catch (Exception ex)
      {
        System.Windows.MessageBox.Show(ex.Message, "Error");
      }
      // The window leaves its linked mediator before closing.
      if ((linkedMediator != null) && linkedMediator.AppletList.Contains(iApplet))
      {
        linkedMediator.UnRegister(iApplet);
      }
      // A master removes its own mediator from MediatorManager.
      if (MasterSlot)
      {
        MediatorSelection(true, true);
      }
      if (Owner != null)
      {
        Owner.Activate();
      }
    }
    #endregion Event Receiver
    #region Dispose
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
      if (disposing)
      {
        // Disposes the mutex and the mt8870xSrw reference obtained from the applet in the
        // constructor.
        ApplySettingsMutex.Dispose();
        mt8870xSrw.Dispose();
      }
    }
    #endregion
    #region Interaction with UI buttons
    #region Radion Button
    /// <summary>
    /// This function is called when the radio button is clicked, it then
    /// switches the UI between the frequency and the channel interaction.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Freq_radiobtn_Checked(object sender, RoutedEventArgs e)
    {
      // Shows the frequency box, hides the channel combo and moves the three checkboxes to the
      // left column.
      Freq_IntNumEntBox.Visibility = Visibility.Visible;
      Frequency_label.Visibility = Visibility.Visible;
      channel_cmb.Visibility = Visibility.Hidden;
      Channel_label.Visibility = Visibility.Hidden;
      tracking_checkbox.Margin = new Thickness(235, 171, 0, 0);
      pktCont_checkbox.Margin = new Thickness(235, 197, 0, 0);
      trackMaster_checkbox.Margin = new Thickness(235, 223, 0, 0);
      // With tracking on, the capture segment's frequency wins; otherwise the box value is taken,
      // the power cap is recomputed for it and a frequency write is flagged.
      if (tracking_checkbox.IsChecked == true)
      {
        applyTracking((int)captureSegment.FrequencyMHz);
      }
      else
      {
        freq = Freq_IntNumEntBox.Value.Value;
        PowerMaxSettings();
        applet.VSGSharedProperties.FlagFreq = true;
      }
    }
    /// <summary>
    /// This function is called when the radio button is clicked, it then
    /// switches the UI between the frequency and the channel interaction.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Channel_radiobtn_Checked(object sender, RoutedEventArgs e)
    {
      Freq_IntNumEntBox.Visibility = Visibility.Hidden;
      Frequency_label.Visibility = Visibility.Hidden;
      channel_cmb.Visibility = Visibility.Visible;
      Channel_label.Visibility = Visibility.Visible;
      tracking_checkbox.Margin = new Thickness(290, 171, 0, 0);
      pktCont_checkbox.Margin = new Thickness(290, 197, 0, 0);
      trackMaster_checkbox.Margin = new Thickness(290, 223, 0, 0);
      //Changes to Wifi or others depending on the Wifi file used
      if (WaveformFilter_cmb.SelectedIndex == 1)
      {
        // Index 1 of the filter is WLAN 802.11a; WaveFormChanged only acts while a transmission
        // runs.
        WaveFormChanged();
      }

      // With tracking on, a channel entry equal to freq is kept; otherwise the selection moves to
      // index 0, or to 1 when 0 is already selected, because only a real index change reaches
      // channel_cmb_SelectionChanged, which writes the channel frequency into the capture segment
      // before applyTracking reads it back.
      if (tracking_checkbox.IsChecked == true)
      {
        for (int i = 0; i < channel_cmb.Items.Count; i++)
        {
          var toSplit = channel_cmb.Items[i].ToString();
          // A channel text such as "36 (5180 MHz)" becomes "5180 MHz)" after the split, "5180 )"
          // after removing MHz and "5180 " after removing ")", which TryParse accepts as 5180.
          var newStr1 = toSplit.Split('(')[1].Replace("MHz", "").Replace(")", "");
          if (Double.TryParse(newStr1, out double persSel))
          {
            if (freq == persSel)
            {
              applyTracking((int)captureSegment.FrequencyMHz);
              return;
            }
          }
        }
        if (channel_cmb.SelectedIndex != 0)
        {
          channel_cmb.SelectedIndex = 0;
        }
        else
        {
          channel_cmb.SelectedIndex = 1;
        }
        applyTracking((int)captureSegment.FrequencyMHz);
      }
      else
      {
        // Without tracking, the selected channel sets freq and the box, and applyTracking then
        // selects that channel again from the box value.
        String newStr2 = channel_cmb.SelectedValue.ToString().Split('(')[1].Replace("MHz", "").Replace(")", "");

        if (Double.TryParse(newStr2, out double persSel))
        {
          freq = persSel;
          Freq_IntNumEntBox.Value = (int)freq;
          PowerMaxSettings();
          applet.VSGSharedProperties.FlagFreq = true;
          applyTracking(Freq_IntNumEntBox.Value.Value);
        }
      }
    }
    #endregion
    #region ComboBox channel
    private void channel_cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Ignored while frequency entry is active or while the combo is empty, as it is while
      // SetWaveform refills it.
      if ((bool)Channel_radiobtn.IsChecked && (channel_cmb.Items.Count > 0))
      {
        String newStr1 = channel_cmb.SelectedValue.ToString().Split('(')[1].Replace("MHz", "").Replace(")", "");

        if (Double.TryParse(newStr1, out double persSel))
        {
          freq = persSel;
          // With tracking on the chosen channel is pushed into the capture segment, so the capture
          // follows the generator.
          if (tracking_checkbox.IsChecked == true)
          {
            captureSegment.FrequencyMHz = freq;
          }
          applet.VSGSharedProperties.FlagFreq = true;
          Freq_IntNumEntBox.Value = (int)freq;
          PowerMaxSettings();
          // A master publishes its frequency so slaves tracking it can follow through
          // MimoTriggerSettings.
          if (MasterSlot)
          {
            SharedPropertiesBetweenVSGs.MasterFreq = Freq_IntNumEntBox.Value.Value;
          }
        }
      }
    }
    #endregion
    #region Numeric Entry Boxes
    #region Power
    /// <summary>
    /// This function handles the possible event of the MouseClick while interacting with the numeric entry box
    /// related to the Power.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Power_DblNumEntBox_MouseMove(object sender, MouseEventArgs e)
    {
      // Runs on every mouse move over the box, so each move can write the level to the instrument
      // while the applet is idle.
      ApplyPowerChanges();
    }
    /// <summary>
    /// This function handles the possible event of the Enter key while interacting with the numeric entry box
    /// related to the Power.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Power_DblNumEntBox_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Enter)
      {
        ApplyPowerChanges();
      }
    }
    /// <summary>
    /// This function handles the possible event of the Lost Focus while interacting with the numeric entry box
    /// related to the Power.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Power_DblNumEntBox_LostFocus(object sender, RoutedEventArgs e)
    {
      ApplyPowerChanges();
    }
    /// <summary>
    /// This function applys the respective changes when interacting with the numeric entry box
    /// related to the Power.
    /// </summary>
    private void ApplyPowerChanges()
    {
      pow = Convert.ToDouble(Power_DblNumEntBox.Value);
      applet.VSGSharedProperties.FlagPow = true;
      if (!applet.VSGSharedProperties.FlagRunning)
      {
        ApplyVsgSettings();
      }
      // Slaves tracking the master pick this value up through MimoTriggerSettings.
      if (MasterSlot)
      {
        SharedPropertiesBetweenVSGs.MasterPow = Power_DblNumEntBox.Value.Value;
      }
    }
    #endregion
    #region Frequency
    /// <summary>
    /// This function handles the possible event of the MouseClick while interacting with the numeric entry box
    /// related to the Frequency.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Freq_IntNumEntBox_MouseMove(object sender, MouseEventArgs e)
    {
      ApplyFrequencyChanges();
    }
    /// <summary>
    /// This function handles the possible event of the Enter key while interacting with the numeric entry box
    /// related to the Frequency.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Freq_IntNumEntBox_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Enter)
      {
        ApplyFrequencyChanges();
      }
    }
    /// <summary>
    /// This function handles the possible event of the Lost Focus while interacting with the numeric entry box
    /// related to the Frequency.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Freq_IntNumEntBox_LostFocus(object sender, RoutedEventArgs e)
    {
      ApplyFrequencyChanges();
    }
    /// <summary>
    /// This function applys the respective changes when interacting with the numeric entry box
    /// related to the Frequency.
    /// </summary>
    private void ApplyFrequencyChanges()
    {
      // A null box value becomes 0, and ApplyVsgSettingsPart2 skips frequency writes while freq is
      // 0.
      freq = Convert.ToDouble(Freq_IntNumEntBox.Value);
      // With tracking on the value goes into the capture segment; without it the power cap is
      // recomputed for the new frequency and freqChanged makes the next apply rewrite the level as
      // well.
      if (tracking_checkbox.IsChecked == true)
      {
        captureSegment.FrequencyMHz = freq;
      }
      else
      {
        PowerMaxSettings();
        freqChanged = true;
      }


      applet.VSGSharedProperties.FlagFreq = true;
      if (!applet.VSGSharedProperties.FlagRunning)
      {
        ApplyVsgSettings();
      }
      if (MasterSlot)
      {
        SharedPropertiesBetweenVSGs.MasterFreq = Freq_IntNumEntBox.Value.Value;
      }
    }
    #endregion
    #region packets
    /// <summary>
    /// This function handles the possible event of the Enter key while interacting with the numeric entry box
    /// related to the Packet.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Packet_IntNumEntBox_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.Key == Key.Enter)
      {
        ApplyPacketChanges();
      }
    }

    /// <summary>
    /// This function handles the possible event of the Lost Focus while interacting with the numeric entry box
    /// related to the Packet.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Packet_IntNumEntBox_LostFocus(object sender, RoutedEventArgs e)
    {
      ApplyPacketChanges();
    }

    /// <summary>
    /// This function handles the possible event of the MouseClick while interacting with the numeric entry box
    /// related to the Packet.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Packet_IntNumEntBox_MouseMove(object sender, MouseEventArgs e)
    {
      ApplyPacketChanges();
    }
    /// <summary>
    /// This function applys the respective changes when interacting with the numeric entry box
    /// related to the Packets.
    /// </summary>
    private void ApplyPacketChanges()
    {
      // Only stored; the count reaches the instrument at the next packet transmission through
      // PerConfigure, and a master also publishes it.
      pkt = Convert.ToInt32(Packet_IntNumEntBox.Value);
      if (MasterSlot)
      {
        SharedPropertiesBetweenVSGs.MasterPacket = Packet_IntNumEntBox.Value.Value;
      }
    }

    private void pktCont_checkbox_Unchecked(object sender, RoutedEventArgs e)
    {
      Packet_IntNumEntBox.IsEnabled = true;
    }

    /// <summary>
    /// The packet count box is enabled only while the continuous checkbox is unchecked.
    /// </summary>
    private void pktCont_checkbox_Checked(object sender, RoutedEventArgs e)
    {
      Packet_IntNumEntBox.IsEnabled = false;
    }

    #endregion
    #endregion
    #region Check boxes
    #region Tracking
    /// <summary>
    /// This function handles the event when the check box is checked in the tracking function.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tracking_checkbox_Checked(object sender, RoutedEventArgs e)
    {

      // The segment reference is refreshed before subscribing so the handler is attached to the
      // applet's current segment.
      SegmentChanged();
      captureSegment.PropertyChanged += CaptureSegmentPropertyChanged;
      applyTracking((int)captureSegment.FrequencyMHz);
      applet.VSGSharedProperties.Tracker = true;
    }
    /// <summary>
    /// This function handles the event when the check box is unchecked in the tracking function.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void tracking_checkbox_Unchecked(object sender, RoutedEventArgs e)
    {
      // Removes the handler from whatever segment captureSegment refers to now.
      captureSegment.PropertyChanged -= CaptureSegmentPropertyChanged;
      applet.VSGSharedProperties.Tracker = false;
    }
    /// <summary>
    /// This function handles the change in the property when the property is the Frequency.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void CaptureSegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Only FrequencyMHz changes matter, and only while tracking is still checked.
      if (e.PropertyName == "FrequencyMHz")
      {
        if (tracking_checkbox.IsChecked == true)
        {
          applyTracking((int)captureSegment.FrequencyMHz);
        }
      }
    }
    /// <summary>
    /// This function is used to apply the tracking for frequency changes.
    /// </summary>
    /// <param name="frequency">Received from the tracking function.</param>
    private void applyTracking(int frequency)
    {
      // In frequency mode the value goes straight into the box; in channel mode the first channel
      // with exactly this frequency is selected and its selection handler sets freq and the power
      // cap, which is why the loop returns early. Without an exact match, for example 2450 MHz
      // against 2447 and 2452, the window switches to frequency entry, whose checked handler calls
      // applyTracking again in frequency mode.
      freq = frequency;
      if ((bool)Freq_radiobtn.IsChecked)
      {
        Freq_IntNumEntBox.Value = (int)freq;
        applet.VSGSharedProperties.FlagFreq = true;
      }
      else
      {
        for (int i = 0; i < channel_cmb.Items.Count; i++)
        {
          var toSplit = channel_cmb.Items[i].ToString();
          var newStr1 = toSplit.Split('(')[1].Replace("MHz", "").Replace(")", "");
          if (Double.TryParse(newStr1, out double persSel))
          {
            if (freq == persSel)
            {
              channel_cmb.SelectedIndex = i;
              return;
            }
          }
        }
        Channel_radiobtn.IsChecked = false;
        Freq_radiobtn.IsChecked = true;
      }
      PowerMaxSettings();
    }
    #endregion
    /// <summary>
    /// Validation of the window is delegated to the capture segment through IDataErrorInfo.
    /// </summary>
    [Rendalor.SELNOVAN.CombiView.UI.DoNotDisplay]
    public string Error
    {
      get
      {
        return captureSegment.Error;
      }
    }
    /// <summary>
    /// Per-property validation messages also come from the capture segment.
    /// </summary>
    [Rendalor.SELNOVAN.CombiView.UI.DoNotDisplay]
    public string this[string propertyName]
    {
      get
      {
        return captureSegment[propertyName];
      }
    }

    #endregion
    #region Button
    #region Transmission Button
    /// <summary>
    /// This function handles the event when the Transmission button is clicked. It differenciates between packet and cont transmissions,
    /// and if this VSG is the master or the slave (depending on the combination pattern selection).
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Transmission_btn_Click(object sender, RoutedEventArgs e)
    {
      // Reads the current port and recomputes the power cap before the parameters are collected.
      CheckPorts();
      //Getting the frequency from the correct configurable items
      if ((bool)Freq_radiobtn.IsChecked)
      {
        // The frequency is taken from whichever entry mode is active; a channel item contributes
        // the number inside its parentheses.
        freq = Convert.ToDouble(Freq_IntNumEntBox.Value);
      }
      else
      {
        var newStr1 = channel_cmb.SelectedValue.ToString().Split('(')[1].Replace("MHz", "").Replace(")", "");
        freq = Convert.ToDouble(newStr1);
      }
      //Getting the rest of the parameters from the UI
      pkt = Convert.ToInt32(Packet_IntNumEntBox.Value);
      pow = Convert.ToDouble(Power_DblNumEntBox.Value);
      // Index 1 is ARB: continuous output locks the controls and queues flagContTransm, packet
      // output queues flagPktTransm and handles the MIMO Arm and Trigger captions, and the else
      // branch queues CW; Transmitted is set to 0, 1 or 2 for these cases and reset to -1 once
      // ApplyVsgSettingsPart2 has acted.
      if (modulation_cmb.SelectedIndex == 1)
      {
        wavfile = Waveform_cmb.SelectedValue.ToString();
        if ((bool)pktCont_checkbox.IsChecked)
        {
          applet.VSGSharedProperties.Transmitted = 0;
          this.modulation_cmb.IsEnabled = false;
          Stop_btn.IsEnabled = true;
          this.Transmission_btn.IsEnabled = false;
          this.pktCont_checkbox.IsEnabled = false;
          vsgOption_cmb.IsEnabled = false;
          flagPktTransm = false;
          flagCwTransm = false;
          flagStop = false;
          flagContTransm = true;
          this.WaveformFilter_cmb.IsEnabled = false;
          this.Waveform_cmb.IsEnabled = false;
          this.Pattern_cmb.IsEnabled = false;
          vsgControlSelection = vsgOption_cmb.SelectedValue.ToString();
          applet.VSGSharedProperties.VsgControlSelection = vsgControlSelection;
          applet.VSGSharedProperties.ContPlay = true;
        }
        else
        {
          applet.VSGSharedProperties.Transmitted = 1;
          Stop_btn.IsEnabled = false;
          flagContTransm = false;
          flagCwTransm = false;
          flagStop = false;
          flagPktTransm = true;
          // A slave arms only against a selected master; with the placeholder selected it shows a
          // message and returns before anything is applied.
          if (Transmission_btn.Content.Equals("Arm"))
          {
            String mSelection = vsgMasterOption_cmb.SelectedValue.ToString();
            if (mSelection.Equals("Master not found"))
            {
              System.Windows.MessageBox.Show("Please choose a Master or setup one if you do not have one");
              return;
            }

            ArmSettings(true);
            applet.VSGSharedProperties.VsgSelectedFile = wavfile;
            TriggerMessage_label.Content = "Trigger VSG output from Master";
          }
          // The master sets MasterTrigger in the shared payload and sends it through
          // linkedMediator; slaves react to it in MediatorPropertyChanged.
          if (Transmission_btn.Content.Equals("Trigger"))
          {
            vSGMediator = iApplet.ReturnObject;
            vSGMediator.MasterTrigger = true;
            iApplet.SendObject(linkedMediator, vSGMediator);
          }

        }
      }
      else
      {
        applet.VSGSharedProperties.Transmitted = 2;
        this.modulation_cmb.IsEnabled = false;
        Stop_btn.IsEnabled = true;
        this.Transmission_btn.IsEnabled = false;
        vsgOption_cmb.IsEnabled = false;
        flagPktTransm = false;
        flagContTransm = false;
        flagStop = false;
        flagCwTransm = true;
      }
      // Applied at once only while the applet is idle; otherwise the queued flags stay set.
      if (!applet.VSGSharedProperties.FlagRunning)
      {
        ApplyVsgSettings();
        applet.CaptureControl.TriggTransmitted = -1;
      }
    }
    #endregion
    #region General Interaction
    /// <summary>
    /// This function handles the event when the stop button is clicked.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>

    private void Stop_btn_Click(object sender, RoutedEventArgs e)
    {
      // Outside the Armed state, Stop ends continuous or CW output: stopMode is chosen from the
      // continuous checkbox and the controls the transmission locked are released, the waveform
      // controls only for ARB.
      if (!(Transmission_btn.Content.Equals("Armed")))
      {
        if (Stop_btn.Content.Equals("Stop"))
        {
          StopContMode();
          if (fpgaVersion >= 10032)
          {
            vsgOption_cmb.IsEnabled = true;
          }
          this.modulation_cmb.IsEnabled = true;
          if (WaveformFilter_cmb.SelectedIndex == 1)
          {
            this.WaveformFilter_cmb.IsEnabled = true;
          }
          this.Transmission_btn.IsEnabled = true;
          Stop_btn.IsEnabled = false;

          if (modulation_cmb.SelectedIndex == 1)
          {
            this.pktCont_checkbox.IsEnabled = true;
            this.WaveformFilter_cmb.IsEnabled = true;
            this.Waveform_cmb.IsEnabled = true;
            this.Pattern_cmb.IsEnabled = true;
          }
          flagStop = true;
          applet.VSGSharedProperties.ContPlay = false;
          // With no waveform files the sync option stays locked, as in VsgInitialSetupPart3.
          if (Waveform_cmb.Items.Count == 0)
          {
            vsgOption_cmb.IsEnabled = false;
          }
        }
      }
      else
      {
        // In the Armed state, Stop disarms the slave and queues ArmAbort through stopMode 0.
        ArmSettings(false);
        TriggerMessage_label.Content = "Click Arm to allow trigger from Master";
        flagStop = true;
        applet.VSGSharedProperties.FlagStop = true;
        stopMode = 0;
      }
      if (!applet.VSGSharedProperties.FlagRunning)
      {
        this.ApplyVsgSettings();
      }
    }
    #endregion
    #region WaveForm
    private void Waveform_cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // A selection change made by LoadingProblemUIUpdate or after NoLicensedFile is consumed here
      // without loading.
      if (fileLoadingProblem || firstTimeFileLoad)
      {
        if (fileLoadingProblem)
        {
          fileLoadingProblem = false;
        }
        if (firstTimeFileLoad)
        {
          firstTimeFileLoad = false;
        }
      }
      else
      {
        applet.VSGSharedProperties.FlagWaveform = true;
        // WaveFormChanged handles a change during running output and sets flagWaveFileChangeCont;
        // otherwise, outside addFileToCmb, the file is loaded through FillPatternCmb while the
        // checker thread animates the label.
        WaveFormChanged();
        if (!flagWaveFileChangeCont && Waveform_cmb.Items.Count > 0 && radioChangeFlag == 0)
        {
          if (fileNotFoundBreak)
          {
            fileNotFoundBreak = false;
          }
          else
          {
            System.Windows.Input.Mouse.OverrideCursor = Cursors.AppStarting;
            Loading_label.Visibility = Visibility.Visible;
            pkt_gen_btn.IsEnabled = false;
            file_manager_btn.IsEnabled = false;
            VSG_window.IsEnabled = false;
            Loading_label.IsEnabled = true;
            Thread threadd = new Thread(CompletionChecking);

            wavfile = Waveform_cmb.SelectedValue.ToString();
            flagLoadWaveFile = true;

            // Completion is cleared before FillPatternCmb and before the checker starts, so the
            // checker keeps waiting until the load sets it.
            Completion = false;
            if (!applet.VSGSharedProperties.FlagRunning)
            {
              FillPatternCmb();
            }

            threadd.Start();


          }
        }
        flagWaveFileChangeCont = false;
      }

    }
    /// <summary>
    /// This function is called by a thread to check if the loading of the file is done. It also displays an animation while the loading is being done.
    /// </summary>
    public void CompletionChecking()
    {
      // Polls every 750 ms on a worker thread; the label is updated on the UI thread through the
      // Dispatcher because controls cannot be touched from this thread.
      while (!Completion)
      {
        Thread.Sleep(750);
        loadingStringOption++;
        Dispatcher.BeginInvoke(
            System.Windows.Threading.DispatcherPriority.Background,
            (Action)(() => LoadingDisplay()));
      }
      // A cancelled load only releases SafeToDispose; otherwise, with the applet idle, the pattern
      // names are read here on the worker thread and the UI part is queued, and with the applet
      // running the count is left to flagPatternCount.
      if (applet.VSGSharedProperties.CancelLoading)
      {
        applet.VSGSharedProperties.SafeToDispose = true;
      }
      else
      {
        if (!applet.VSGSharedProperties.FlagRunning)
        {
          if (!noLicensedFileFound)
          {
            CountPattern();
            Dispatcher.BeginInvoke(
            System.Windows.Threading.DispatcherPriority.Background,
            (Action)(() => HideLoadingDisplay()));
          }
          else
          {
            Dispatcher.BeginInvoke(
            System.Windows.Threading.DispatcherPriority.Background,
            (Action)(() => NoLicensedFileFoundFunction()));
          }
        }
        else
        {
          flagPatternCount = true;
        }
      }
    }
    /// <summary>
    /// This function is used to update the UI parameters if no license is found for a given waveform file.
    /// </summary>
    public void NoLicensedFileFoundFunction()
    {
      VSG_window.IsEnabled = true;
      Loading_label.Visibility = Visibility.Hidden;
      if (!module.Equals("987654321"))
      {
        pkt_gen_btn.IsEnabled = true;
        file_manager_btn.IsEnabled = true;
      }
      applet.VSGSharedProperties.SafeToDispose = true;
      applet.CaptureControl.DisableAllButton = false;
      vsgOption_cmb.SelectedIndex = 0;
      this.modulation_cmb.SelectedIndex = 0;
      this.modulation_cmb.IsEnabled = true;
      this.Transmission_btn.IsEnabled = true;
      this.Stop_btn.IsEnabled = false;
      this.WaveformData_btn.IsEnabled = false;
      vsgOption_cmb.IsEnabled = false;
      Mouse.OverrideCursor = null;
      flagPatternCount = false;
    }
    /// <summary>
    /// This function is used for the animation while the loading label is being displayed.
    /// </summary>
    public void LoadingDisplay()
    {
      // loadingStringOption counts up every 750 ms: 1 shows no dots, 2 one, 3 two, 4 three and
      // resets to 0 so the next tick shows 1 again; any other value leaves the text unchanged.
      switch (loadingStringOption)
      {
        case 1:
          Loading_label.Content = "Loading Waveform File ";
          break;
        case 2:
          Loading_label.Content = "Loading Waveform File .";
          break;
        case 3:
          Loading_label.Content = "Loading Waveform File ..";
          break;

        case 4:
          Loading_label.Content = "Loading Waveform File ...";
          loadingStringOption = 0;
          break;
      }
    }
    /// <summary>
    /// This function is used to end the animation while the loading label is being displayed and re-enable all the buttons.
    /// </summary>
    public void HideLoadingDisplay()
    {
      // Re-enables the window, keeps the sync option locked on older mainframes and fills
      // Pattern_cmb; patterns must already hold the names read by CountPattern.
      VSG_window.IsEnabled = true;
      if (fpgaVersion < 10032)
      {
        vsgOption_cmb.IsEnabled = false;
      }
      Loading_label.Visibility = Visibility.Hidden;
      if (!module.Equals("987654321"))
      {
        pkt_gen_btn.IsEnabled = true;
        file_manager_btn.IsEnabled = true;
      }
      CountPatternPart2();
      flagPatternCount = false;
      applet.VSGSharedProperties.FlagWaveform = false;
      // Resetting to 0 makes the next animation start at 1.
      loadingStringOption = 0;
    }
    #endregion
    /// <summary>
    /// This function is used when the waveform file is loaded and fills the Pattern combo box with the waveform patterns.
    /// </summary>
    public void FillPatternCmb()
    {
      // With files present, the selected file is queued for loading and counting: when idle
      // LoadFile runs on a new thread, otherwise the loading display is cleared and the flags wait
      // for the applet; with no files the pattern and transmit controls are disabled.
      if (Waveform_cmb.Items.Count > 0)
      {
        WaveformData_btn.IsEnabled = true;
        // A transmit button disabled together with Stop means nothing is running, so it is enabled
        // for the new file.
        if (!Transmission_btn.IsEnabled && !Stop_btn.IsEnabled)
        {
          this.Transmission_btn.IsEnabled = true;
        }
        wavfile = Waveform_cmb.SelectedValue.ToString();
        flagLoadWaveFile = true;
        flagPatternCount = true;
        if (!applet.VSGSharedProperties.FlagRunning)
        {
          Thread threadd = new Thread(LoadFile);
          threadd.Start();
        }
        else
        {
          Mouse.OverrideCursor = null;
          Loading_label.Visibility = Visibility.Hidden;
          if (!module.Equals("987654321"))
          {
            pkt_gen_btn.IsEnabled = true;
            file_manager_btn.IsEnabled = true;
          }
        }
      }
      else
      {
        System.Windows.Input.Mouse.OverrideCursor = null;
        Pattern_cmb.Items.Clear();
        WaveformData_btn.IsEnabled = false;
        Transmission_btn.IsEnabled = false;
        Stop_btn.IsEnabled = false;
      }
    }

    public void LoadFile()
    {
      // After PerLoadWaveform the instrument holds two files, the waveform and its zero file; if
      // slot 1 already holds wavfile, the zero file name is taken from slot 2 and nothing is
      // reloaded.
      int numberOfLoadedFiles = mt8870xSrw.Vsg.Arb.Waveform.Count();
      if (numberOfLoadedFiles == 2)
      {
        String wavfileLoaded = mt8870xSrw.Vsg.Arb.Waveform.Name(1);
        if (!wavfileLoaded.Equals(wavfile))
        {
          PerLoadWaveform(wavfile);
        }
        else
        {
          zerofile = mt8870xSrw.Vsg.Arb.Waveform.Name(2);
          Completion = true;
        }
      }
      else
      {
        PerLoadWaveform(wavfile);
      }
      flagLoadWaveFile = false;
      // On the first run Completion is set here too and firstTimeRunFlag is cleared, which ends
      // the first-run restores elsewhere.
      if (firstTimeRunFlag)
      {
        Completion = true;
        firstTimeRunFlag = false;
      }
    }
    /// <summary>
    /// Used to count the number of patterns present in the selcted waveform file and to read their names.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Trap all exceptions until we have dedicated exception objects for each type of error.")]
    public void CountPattern()
    {
      try
      {
        // Pattern names are read one by one with one-based indexes, so a file with 3 patterns
        // fills array indexes 0 to 2 from names 1 to 3; on failure the message is shown and
        // patterns keeps its previous array.
        String numOfPat = mt8870xSrw.Vsg.Arb.File.PatternCount("\"" + wavfile + "\"");
        int numOfPattewavfiles = Convert.ToInt32(numOfPat);
        String[] patwavfil = new String[numOfPattewavfiles];
        for (int i = 0; i < numOfPattewavfiles; i++)
        {
          patwavfil[i] = mt8870xSrw.Vsg.Arb.File.PatternName("\"" + wavfile + "\"", i + 1);
        }

        patterns = null;
        patterns = patwavfil;
      }
      catch (Exception ex)
      {
        System.Windows.MessageBox.Show(ex.Message);
      }
    }


    /// <summary>
    /// Used to get the name of the patterns and fill the available patterns index.
    /// </summary>
    public void CountPatternPart2()
    {
      // Clearing the combo drops its selection; the names are stored without quotes, both in
      // patterns and in the combo.
      Pattern_cmb.Items.Clear();
      for (int i = 0; i < patterns.Length; i++)
      {
        patterns[i] = patterns[i].Replace("\"", "");
        Pattern_cmb.Items.Add(patterns[i]);
      }
      Pattern_cmb.SelectedIndex = 0;
      // On the first run the saved one-based pattern number is turned back into an index.
      if (firstTimeRunFlag && existingXmlSettingFile)
      {
        Pattern_cmb.SelectedIndex = vSGSettings.PatternSetting - 1;
      }
      // Ends the loading state for the applet: disposal and the capture buttons are allowed again
      // and the busy cursor is removed.
      applet.VSGSharedProperties.SafeToDispose = true;
      applet.CaptureControl.DisableAllButton = false;
      System.Windows.Input.Mouse.OverrideCursor = null;
    }
    #region Pattern
    /// <summary>
    /// This function handles the pattern were the user selects one of the loaded waveform patterns.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Pattern_cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (Pattern_cmb.Items.Count > 0)
      {
        // selectedPattern is one-based, so the first entry gives 1; an empty combo leaves it
        // unchanged.
        selectedPattern = Pattern_cmb.SelectedIndex + 1;
      }
    }
    #endregion
    #endregion
    #region Close Button
    /// <summary>
    /// This function handles the event when the Close button is clicked, it will make sure the right default settings
    /// are set.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Close_btn_Click(object sender, RoutedEventArgs e)
    {
      // A slot 1 master past its first run drops the master role before the window closes.
      if ((slotNumber == 1) && !firstTimeRunFlag && MasterSlot)
      {
        MasterSlot = false;
      }
      Close();
    }
    #endregion

    #region Moving VSG Window
    /// <summary>
    /// Used to move the window.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
    {
      // Lets the borderless window be dragged from any point that receives a left button press.
      this.DragMove();
    }
    #endregion
    #region WC
    /// <summary>
    /// Used to fill the the waveform combo box taking into account the selected filter.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>

    private void WaveformFilter_cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Rebuilds the file and channel lists for the new filter and stores the filter in the shared
      // properties.
      SetWaveform();
      applet.VSGSharedProperties.WaveformFileFilterSelection = WaveformFilter_cmb.SelectedIndex;

      // After the first run a new filter can select a different file, so the loading state is
      // shown and the selected file is loaded, as for a manual file choice.
      if ((Waveform_cmb.SelectedValue != null) && !firstTimeRunFlag)
      {
        applet.VSGSharedProperties.FlagWaveform = true;
        VSG_window.IsEnabled = false;
        System.Windows.Input.Mouse.OverrideCursor = Cursors.AppStarting;
        Loading_label.Visibility = Visibility.Visible;
        pkt_gen_btn.IsEnabled = false;
        file_manager_btn.IsEnabled = false;
        Completion = false;
        wavfile = Waveform_cmb.SelectedValue.ToString();
        flagLoadWaveFile = true;
        if (!applet.VSGSharedProperties.FlagRunning)
        {
          FillPatternCmb();
        }
        Thread threadd = new Thread(CompletionChecking);
        threadd.Start();
      }
    }
    /// <summary>
    /// Used to setup the filter selection.
    /// </summary>
    private void SetWaveform()
    {
      // The channel radio is re-enabled for every filter after the first run; the 802.11ac case
      // disables it again.
      if (!firstTimeRunFlag)
      {
        Channel_radiobtn.IsEnabled = true;
      }
      // Each filter sets a 6000 MHz frequency ceiling, picks the tag that addFileToCmb matches
      // file names against, and fills the channel list.
      String op = WaveformFilter_cmb.SelectedValue.ToString();
      channel_cmb.ItemsSource = null;
      channel_cmb.Items.Clear();
      switch (op)
      {
        case "WLAN 802.11b":
          Freq_IntNumEntBox.Maximum = 6000;
          addFileToCmb("b");
          channel_cmb.ItemsSource = channelBG;
          break;
        case "WLAN 802.11g":
          Freq_IntNumEntBox.Maximum = 6000;
          addFileToCmb("ag");
          for (int i = 1; i <= 13; i++)
          {
            // 802.11g channel k is 2407 + 5k MHz, so 1 gives 2412 and 13 gives 2472.
            channel_cmb.Items.Add(i + " (" + (2407 + i * 5) + " MHz)");
          }
          break;
        case "WLAN 802.11a":
          Freq_IntNumEntBox.Maximum = 6000;
          addFileToCmb("ag");
          channel_cmb.ItemsSource = channelA;
          break;
        case "WLAN 802.11n":
          Freq_IntNumEntBox.Maximum = 6000;
          addFileToCmb("n");
          channel_cmb.ItemsSource = channelNALL;
          break;
        case "WLAN 802.11ac":
          Freq_IntNumEntBox.Maximum = 6000;
          addFileToCmb("ac");
          Freq_radiobtn.IsChecked = true;
          Channel_radiobtn.IsEnabled = false;
          break;
        case "Bluetooth":
          Freq_IntNumEntBox.Maximum = 6000;
          addFileToCmb("DH");
          for (int i = 0; i <= 78; i++)
          {
            // Bluetooth channel k is 2402 + k MHz, from 2402 at 0 to 2480 at 78.
            channel_cmb.Items.Add(i + " - BT (" + (2402 + i) + " MHz)");
          }
          break;
        case "Bluetooth LE":
          Freq_IntNumEntBox.Maximum = 6000;
          addFileToCmb("BLE");
          for (int i = 0; i <= 78; i++)
          {
            channel_cmb.Items.Add(i + " - BT (" + (2402 + i) + " MHz)");
          }
          break;
        default:
          Freq_IntNumEntBox.Maximum = 6000;
          addFileToCmb("all");
          // ToArray copies channelALL as it is now, so later additions to the list appear only
          // when SetWaveform runs again.
          channel_cmb.ItemsSource = channelALL.ToArray();
          break;
      }

      channel_cmb.SelectedIndex = 0;
      // While the applet runs, the channel whose frequency equals the capture segment's is
      // selected, if one matches exactly.
      if (applet.VSGSharedProperties.FlagRunning)
      {
        double frequencyApplet = applet.CaptureConfig.CaptureSegment.FrequencyMHz;
        for (int i = 0; i < channel_cmb.Items.Count; i++)
        {
          var toSplit = channel_cmb.Items[i].ToString();
          var newStr1 = toSplit.Split('(')[1].Replace("MHz", "").Replace(")", "");
          if (Double.TryParse(newStr1, out double persSel))
          {
            if (frequencyApplet == persSel)
            {
              channel_cmb.SelectedIndex = i;
              break;
            }
          }
        }
      }
    }
    /// <summary>
    /// Used to add the file that match the selected filter to the combobox.
    /// </summary>
    /// <param name="wtype">The type of the wifi filter that the user selected.</param>
    public void addFileToCmb(String wtype)
    {
      // radioChangeFlag stays 1 until addFileToCmbPart2 finishes, so clearing and refilling
      // Waveform_cmb starts no loads.
      radioChangeFlag = 1;
      String wavfileSaved = "";
      if (Waveform_cmb.Items.Count > 0)
      {
        wavfileSaved = Waveform_cmb.SelectedValue.ToString();
      }
      Waveform_cmb.Items.Clear();
      bool emptyCheck = true;
      // A transmit button that is disabled but reads Transmit means output is running: stopMode is
      // chosen, the current file is kept as the first entry, emptyCheck false stops the loops
      // below from adding it again, and a continuous restart is queued when the info button is
      // enabled.
      if (!Transmission_btn.IsEnabled && Transmission_btn.Content.Equals("Transmit"))
      {
        StopContMode();
        if (!(String.IsNullOrEmpty(wavfileSaved)))
        {
          Waveform_cmb.Items.Add(wavfileSaved);
        }
        emptyCheck = false;
        if (WaveformData_btn.IsEnabled)
        {
          flagContTransm = true;
        }
      }
      String[] ot = waveformFile;
      // Sorted copy so the combo lists files in order; waveformFile itself keeps its order.
      ot = ot.OrderBy(o => o).ToArray();
      // The all filter lists every file except names containing ZERO; the previously selected file
      // is added again only when nothing was kept above.
      if (wtype.Equals("all"))
      {
        for (int i = 0; i < ot.Length; i++)
        {
          if (!wavfileSaved.Equals(ot[i]))
          {
            if (!ot[i].Contains("ZERO"))
            {
              Waveform_cmb.Items.Add(ot[i]);
            }
          }
          else if (emptyCheck)
          {
            Waveform_cmb.Items.Add(ot[i]);
          }
        }
      }
      else
      {
        Boolean flagAdd = false;
        for (int i = 0; i < ot.Length; i++)
        {
          flagAdd = false;
          // Other filters need an underscore in the name: BLE and DH match anywhere, other tags
          // must follow an underscore, so the tag n accepts any name containing "_n".
          if (ot[i].Contains('_'))
          {
            if (wtype.Equals("BLE") && ot[i].Contains("BLE"))
            {
              flagAdd = true;
            }
            else if (wtype.Equals("DH") && ot[i].Contains("DH"))
            {
              flagAdd = true;
            }
            else if (ot[i].Contains("_" + wtype))
            {
              flagAdd = true;
            }
          }
          if (flagAdd)
          {
            if (!wavfileSaved.Equals(ot[i]))
            {
              Waveform_cmb.Items.Add(ot[i]);
            }
            else if (emptyCheck)
            {
              Waveform_cmb.Items.Add(ot[i]);
            }
          }
        }
      }
      addFileToCmbPart2(emptyCheck);
    }
    /// <summary>
    /// This function assisits the addFileToCmb function.
    /// </summary>
    /// <param name="emptyCheck"></param>
    public void addFileToCmbPart2(Boolean emptyCheck)
    {
      // Without emptyCheck the kept file is selected when present, else index 0; with emptyCheck,
      // the first run with saved settings selects the saved file, and every other case ends on
      // index 0, both setting flagPatternCount.
      for (int i = 0; i < Waveform_cmb.Items.Count; i++)
      {
        if (!emptyCheck)
        {
          if (Waveform_cmb.Items[i].ToString().Equals(wavfile))
          {
            Waveform_cmb.SelectedIndex = i;

            break;
          }
          else
          {
            Waveform_cmb.SelectedIndex = 0;
          }
        }
        else
        {
          Boolean conCase = false;
          if (existingXmlSettingFile)
          {
            if (firstTimeRunFlag)
            {
              if (Waveform_cmb.Items[i].ToString().Equals(vSGSettings.WaveformFileSetting))
              {
                Waveform_cmb.SelectedIndex = i;
                flagPatternCount = true;
                break;
              }
              else
              {
                conCase = true;
              }
            }
            else
            {
              conCase = true;
            }
          }
          else
          {
            conCase = true;
          }
          if (conCase && (Waveform_cmb.Items.Count != 0))
          {
            Waveform_cmb.SelectedIndex = 0;
            flagPatternCount = true;
          }
        }
      }
      // Selection handling resumes only after the new selection is in place.
      radioChangeFlag = 0;
    }
    #endregion
    #region modulation
    /// <summary>
    /// This function handles the modulation type.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void modulation_cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Index 0 is CW (mod 0) and any other index ARB (mod 1); ModulationTypeChanged updates the
      // controls and queues flagMod.
      if (modulation_cmb.SelectedIndex == 0)
      {
        mod = 0;
      }
      else
      {
        mod = 1;
      }

      ModulationTypeChanged();
    }
    #endregion
    #region VSG Option
    /// <summary>
    /// This function handles the radio buttons VSG option, depending on which option the this module is as master/slave.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void vsgOption_cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Clearing or refilling the combo raises this with no items, which is ignored; each role
      // resets the master-option controls, sets captions, locks and mediator registration, and the
      // chosen role is copied to the shared properties with an armed state reapplied.
      if (vsgOption_cmb.Items.Count > 0)
      {
        vsgMasterOption_label.Visibility = Visibility.Hidden;
        vsgMasterOption_cmb.Visibility = Visibility.Hidden;
        vsgMasterOption_cmb.IsEnabled = true;
        vsgControlSelection = vsgOption_cmb.SelectedValue.ToString();
        // A slot 1 window that is already master and selects MIMO Master again falls back to SISO;
        // setting index 0 re-enters this handler with SISO.
        if ((slotNumber == 1) && MasterSlot && vsgControlSelection.Equals("MIMO Master"))
        {
          MasterSlot = false;
          vsgControlSelection = "SISO";
          vsgOption_cmb.SelectedIndex = 0;
        }
        // Master: ARB packet output only, Trigger caption; its mediator is created or found, and a
        // new participant registers with it and sends the current payload.
        if (vsgControlSelection.Equals("MIMO Master"))
        {
          Transmission_btn.Content = "Trigger";
          Transmission_btn.IsEnabled = true;
          pktCont_checkbox.IsChecked = false;
          pktCont_checkbox.IsEnabled = false;
          modulation_cmb.SelectedIndex = 1;
          modulation_cmb.IsEnabled = false;
          Stop_btn.Content = "Stop";
          Stop_btn.IsEnabled = false;
          trackMaster_checkbox.Visibility = System.Windows.Visibility.Hidden;
          TriggerMessage_label.Visibility = System.Windows.Visibility.Hidden;
          MasterSlot = true;
          MediatorSelection(true, false);
          GetMediatorFromList();
          iApplet = new ConcreteApplet<VSGMediator>(this);
          linkedMediator.Register(iApplet);
          iApplet.SendObject(linkedMediator, vSGMediator);
        }
        else if (vsgControlSelection.Equals("MIMO Int Slave") || vsgControlSelection.Equals("MIMO Ext Slave"))
        {
          // Slaves: Arm caption, ARB packet output only; a window that was master removes its
          // mediator, then looks up a master, replaces its registration and takes the payload from
          // the new participant.
          Transmission_btn.Content = "Arm";
          Stop_btn.Content = "Abort";
          Transmission_btn.IsEnabled = true;
          pktCont_checkbox.IsChecked = false;
          pktCont_checkbox.IsEnabled = false;
          modulation_cmb.SelectedIndex = 1;
          modulation_cmb.IsEnabled = false;
          Stop_btn.Content = "Stop";
          Stop_btn.IsEnabled = false;
          trackMaster_checkbox.Visibility = System.Windows.Visibility.Hidden;
          TriggerMessage_label.Visibility = System.Windows.Visibility.Visible;
          if (MasterSlot)
          {
            MediatorSelection(true, true);
          }
          if (!firstTimeRunFlag && MasterSlot)
          {
            MasterSlot = false;
          }
          GetMediatorFromList();
          if ((linkedMediator != null) && linkedMediator.AppletList.Contains(iApplet))
          {
            linkedMediator.UnRegister(iApplet);
          }
          iApplet = new ConcreteApplet<VSGMediator>(this);
          if (linkedMediator != null)
          {
            linkedMediator.Register(iApplet);
            vSGMediator = iApplet.ReturnObject;
          }
          vsgMasterOption_label.Visibility = Visibility.Visible;
          vsgMasterOption_cmb.Visibility = Visibility.Visible;
        }
        else if (vsgControlSelection.Equals("SISO"))
        {
          // SISO: the continuous checkbox is offered only with ARB, and any master mediator or
          // registration of this window is removed.
          Transmission_btn.Content = "Transmit";
          Stop_btn.Content = "Stop";
          Transmission_btn.IsEnabled = true;
          if (modulation_cmb.SelectedIndex == 1)
          {
            pktCont_checkbox.IsEnabled = true;
          }
          else
          {
            pktCont_checkbox.IsEnabled = false;
          }
          modulation_cmb.IsEnabled = true;
          Stop_btn.Content = "Stop";
          if (!firstTimeRunFlag)
          {
            Stop_btn.IsEnabled = false;
          }
          trackMaster_checkbox.Visibility = System.Windows.Visibility.Hidden;
          TriggerMessage_label.Visibility = System.Windows.Visibility.Hidden;
          if (MasterSlot)
          {
            MediatorSelection(true, true);
          }
          if (!firstTimeRunFlag && MasterSlot)
          {
            MasterSlot = false;
          }
          if ((linkedMediator != null) && linkedMediator.AppletList.Contains(iApplet))
          {
            linkedMediator.UnRegister(iApplet);
          }
        }
        applet.VSGSharedProperties.VsgControlSelection = vsgControlSelection;
        // If the applet was armed, the armed lock is reapplied after the role change.
        if (applet.VSGSharedProperties.Armed)
        {
          ArmSettings(true);
        }
      }
    }
    /// <summary>
    /// Used to get the mediator from a list of mediators.
    /// </summary>
    public void GetMediatorFromList()
    {
      mediatorList = MediatorManager.getInstance.MediatorList;
      String masterID = "";
      // Parent serial of this module; internal slaves only pair with masters whose Parent serial
      // matches it.
      String vsgID = mt8870xSrw.Identity.Parent.Serial;
      // A master links to its own mediator; a slave rebuilds the master choice, external slaves
      // listing every master and internal slaves only those with the same Parent serial, and the
      // first entry is preselected.
      if (MasterSlot)
      {
        masterID = mt8870xSrw.Identity.Serial.ToString();
      }
      else if (mediatorList.Count > 0)
      {
        vsgMasterOption_cmb.Items.Clear();
        foreach (ConcreteMediator<VSGMediator> med in mediatorList)
        {
          if (!(vsgControlSelection.Equals("MIMO Int Slave")))
          {
            vsgMasterOption_cmb.Items.Add(med.MasterID.Serial);
          }
          else
          {
            if (vsgID.Equals(med.MasterID.Parent.Serial.ToString()))
            {
              vsgMasterOption_cmb.Items.Add(med.MasterID.Serial);
            }
          }
        }
        if (vsgMasterOption_cmb.Items.Count > 0)
        {
          vsgMasterOption_cmb.SelectedIndex = 0;
          masterID = vsgMasterOption_cmb.SelectedValue.ToString();
        }
      }
      linkedMediator = null;
      Boolean testCond = true;
      // An internal slave links to the first mediator with the same Parent serial and locks the
      // choice, or shows the placeholder when that master is not listed; other roles link to the
      // mediator whose serial equals masterID.
      if (vsgControlSelection.Equals("MIMO Int Slave"))
      {
        foreach (ConcreteMediator<VSGMediator> med in mediatorList)
        {
          if (vsgID.Equals(med.MasterID.Parent.Serial.ToString()))
          {
            for (int i = 0; i < vsgMasterOption_cmb.Items.Count; i++)
            {
              if (vsgMasterOption_cmb.Items[i].Equals(med.MasterID.Serial.ToString()))
              {
                vsgMasterOption_cmb.SelectedIndex = i;
                vsgMasterOption_cmb.IsEnabled = false;
                testCond = false;
                linkedMediator = med;
                break;
              }
            }
            break;
          }
        }
        if (testCond)
        {
          vsgMasterOption_cmb.Items.Clear();
          vsgMasterOption_cmb.Items.Add("Master not found");
          vsgMasterOption_cmb.SelectedIndex = 0;
          vsgMasterOption_cmb.IsEnabled = false;
        }
      }
      else
      {
        foreach (ConcreteMediator<VSGMediator> med in mediatorList)
        {
          if (med.MasterID.Serial.Equals(masterID))
          {
            linkedMediator = med;
            break;
          }
        }
      }

    }
    /// <summary>
    /// This function is used to get the mediator from the mediatorList.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void vsgMasterOption_cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Clearing the combo raises this with no items and is ignored; a new choice leaves the old
      // mediator, links to the one with the chosen serial and registers a new participant, while
      // the placeholder matches none and leaves linkedMediator null.
      if (vsgMasterOption_cmb.Items.Count > 0)
      {
        if ((linkedMediator != null) && linkedMediator.AppletList.Contains(iApplet))
        {
          linkedMediator.UnRegister(iApplet);
        }
        mediatorList = MediatorManager.getInstance.MediatorList;
        String masterName = vsgMasterOption_cmb.SelectedValue.ToString();
        linkedMediator = null;
        iApplet = null;
        foreach (ConcreteMediator<VSGMediator> med in mediatorList)
        {
          if (med.MasterID.Serial.Equals(masterName))
          {
            linkedMediator = med;
            break;
          }
        }
        iApplet = new ConcreteApplet<VSGMediator>(this);
        if (linkedMediator != null)
        {
          linkedMediator.Register(iApplet);
          vSGMediator = iApplet.ReturnObject;
        }
      }
    }
    #endregion
    #endregion
    #region VSG Functions
    /// <summary>
    /// Reads the sampling rate of the selected waveform file and creates the matching zero waveform file.
    /// </summary>
    /// <param name="waveformNumberFromList">Number (starting at 1) of the waveform in the list mode.</param>
    /// <param name="packetModeCheck">True if the waveform is taken from the list mode.</param>
    public void GetSamplingRate(int waveformNumberFromList, Boolean packetModeCheck)
    {
      // Every load resets the pattern to 1 before the sampling rate is read.
      selectedPattern = 1;
      String uhm;
      // In list mode the file comes from the given one-based list position, otherwise from
      // wavfile; the pattern is placed in waveform slot 2 and selected, and the instrument then
      // reports its sampling rate.
      if (packetModeCheck)
      {
        uhm = listModeWavefornInfo[waveformNumberFromList - 1].WaveformFile;
        mt8870xSrw.Vsg.Sequence.Waveform.SetPattern(1, 2, uhm, selectedPattern);
        mt8870xSrw.Diagnostics.Write("SOUR:GPRF:GEN:ARB:WAV:PATT:SEL \"" + uhm + "\"," + selectedPattern + ",1");
      }
      else
      {
        mt8870xSrw.Vsg.Sequence.Waveform.SetPattern(1, 2, wavfile, selectedPattern);
        mt8870xSrw.Diagnostics.Write("SOUR:GPRF:GEN:ARB:WAV:PATT:SEL \"" + wavfile + "\"," + selectedPattern + ",1");
      }
      String samplingRateFromWaveform = mt8870xSrw.Vsg.Arb.Waveform.GetSamplingRate();
      int z = (int)Convert.ToDouble(samplingRateFromWaveform);
      // The zero file keeps the default file's duration: samples = 100000 × rate / 200000000,
      // computed in long because 100000 × rate overflows int; a rate of 80000000 gives 40000
      // samples and the name ZERO_80000000Hz_40000p.
      int zeroSamples = (int)(((long)zeroSample * z) / zeroSamplingRate);
      zerofile = "ZERO_" + z + "Hz_" + zeroSamples + "p";
      // The zero file is generated only if the listing does not already contain it.
      CreateZeroWaveformFile(zerofile, z, zeroSamples);
    }

    /// <summary>
    /// This function is used to set the mimo trigger start from the settings that the user have put in the master.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void MimoTriggerSettings(object sender, PropertyChangedEventArgs e)
    {
      // Copies master values for slaves: each value is taken only when a master exists, Track
      // Master is checked and this window is an internal or external slave.
      switch (e.PropertyName)
      {
        case "MasterFreq":
          if (SharedPropertiesBetweenVSGs.MasterFound && ((bool)trackMaster_checkbox.IsChecked) && (vsgControlSelection.Equals("MIMO Int Slave") || vsgControlSelection.Equals("MIMO Ext Slave")))
          {
            Freq_IntNumEntBox.Value = SharedPropertiesBetweenVSGs.MasterFreq;
            //Applies the values to the Integer Numeric Entry Box.
            freq = SharedPropertiesBetweenVSGs.MasterFreq;
            applyTracking((int)freq);
          }
          break;
        case "MasterPacket":
          if (SharedPropertiesBetweenVSGs.MasterFound && ((bool)trackMaster_checkbox.IsChecked) && (vsgControlSelection.Equals("MIMO Int Slave") || vsgControlSelection.Equals("MIMO Ext Slave")))
          {
            Packet_IntNumEntBox.Value = SharedPropertiesBetweenVSGs.MasterPacket;
            //Applies the values to the Integer Numeric Entry Box.
            pkt = SharedPropertiesBetweenVSGs.MasterPacket;
          }
          break;
        case "MasterPow":
          if (SharedPropertiesBetweenVSGs.MasterFound)
          {
            if ((bool)trackMaster_checkbox.IsChecked)
            {
              if (vsgControlSelection.Equals("MIMO Int Slave") || vsgControlSelection.Equals("MIMO Ext Slave"))
              {
                Power_DblNumEntBox.Value = SharedPropertiesBetweenVSGs.MasterPow;
                pow = SharedPropertiesBetweenVSGs.MasterPow;
              }
            }
          }
          break;
      }
    }
    /// <summary>
    /// This function is called when a event is done from the VSG Mediator. For instance, if a new VSG is added and the initial VSG was a different one.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    public void MediatorPropertyChanged(object sender, PropertyChangedEventArgs e)
    {

      // With mediators present, slaves may use Track Master and a master republishes its
      // frequency, packets and power, and the master choice is refilled with every mediator
      // serial; with none, the choice is emptied and Track Master is disabled.
      if (e.PropertyName == "NumberOfMediator")
      {
        if (numberOfMediator > 0)
        {
          if (vsgControlSelection.Equals("MIMO Int Slave") || vsgControlSelection.Equals("MIMO Ext Slave"))
          {
            trackMaster_checkbox.IsEnabled = true;
          }
          else if (MasterSlot)
          {
            SharedPropertiesBetweenVSGs.MasterFreq = Freq_IntNumEntBox.Value.Value;
            SharedPropertiesBetweenVSGs.MasterPacket = Packet_IntNumEntBox.Value.Value;
            SharedPropertiesBetweenVSGs.MasterPow = Power_DblNumEntBox.Value.Value;
          }
          vsgMasterOption_cmb.Items.Clear();
          mediatorList = MediatorManager.getInstance.MediatorList;
          foreach (ConcreteMediator<VSGMediator> med in mediatorList)
          {
            vsgMasterOption_cmb.Items.Add(med.MasterID.Serial);
          }
        }
        else
        {
          vsgMasterOption_cmb.Items.Clear();
          mediatorList = MediatorManager.getInstance.MediatorList;
          trackMaster_checkbox.IsEnabled = false;
        }
      }

      // A returned payload with MasterTrigger set disarms an armed slave, and when its ActiveSlave
      // count is 0 the trigger flag is cleared in the local copy.
      if (e.PropertyName == "ReturnValueFromVsgMediator")
      {
        if (ReturnValueFromVsgMediator)
        {
          vSGMediator = iApplet.ReturnObject;
          if (!MasterSlot)
          {
            if (vSGMediator.MasterTrigger)
            {
              if (Transmission_btn.Content.Equals("Armed"))
              {
                ArmSettings(false);
                TriggerMessage_label.Content = "Click Arm to allow trigger from Master";
                stopMode = 0;
              }
              if (vSGMediator.ActiveSlave == 0)
              {
                vSGMediator.MasterTrigger = false;
              }
            }
          }
          ReturnValueFromVsgMediator = false;
        }
      }
    }
    /// <summary>
    /// This function handles the event when the check box is checked in the Track Master.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void trackMaster_checkbox_Checked(object sender, RoutedEventArgs e)
    {
      // Copies the master's frequency, packet count and power and flags frequency and power
      // writes; applyTracking selects the matching channel or switches to frequency entry.
      Freq_IntNumEntBox.Value = SharedPropertiesBetweenVSGs.MasterFreq;
      freq = SharedPropertiesBetweenVSGs.MasterFreq;
      applyTracking((int)freq);
      applet.VSGSharedProperties.FlagFreq = true;
      Packet_IntNumEntBox.Value = SharedPropertiesBetweenVSGs.MasterPacket;
      pkt = SharedPropertiesBetweenVSGs.MasterPacket;
      Power_DblNumEntBox.Value = SharedPropertiesBetweenVSGs.MasterPow;
      pow = SharedPropertiesBetweenVSGs.MasterPow;
      applet.VSGSharedProperties.FlagPow = true;
    }
    /// <summary>
    /// Arming greys out and locks every setting, then increments ActiveSlave in the payload and
    /// sends it; disarming unlocks them and decrements it, so two armed slaves give 2 and each
    /// disarm lowers it by one. Both paths read iApplet, so a role selection must have created it.
    /// </summary>
    public void ArmSettings(Boolean Armed)
    {
      if (Armed == true)
      {
        Transmission_btn.Content = "Armed";
        Transmission_btn.IsEnabled = false;
        Stop_btn.IsEnabled = true;
        applet.VSGSharedProperties.Armed = true;
        vsgOption_label.Foreground = new SolidColorBrush(System.Windows.Media.Colors.SlateGray);
        vsgOption_cmb.IsEnabled = false;
        vsgMasterOption_label.Foreground = new SolidColorBrush(System.Windows.Media.Colors.SlateGray);
        vsgMasterOption_cmb.IsEnabled = false;
        Modulation_label.Foreground = new SolidColorBrush(System.Windows.Media.Colors.SlateGray);
        modulation_cmb.IsEnabled = false;
        WaveForm_label.Foreground = new SolidColorBrush(System.Windows.Media.Colors.SlateGray);
        Waveform_cmb.IsEnabled = false;
        WaveFormType_label.Foreground = new SolidColorBrush(System.Windows.Media.Colors.SlateGray);
        WaveformFilter_cmb.IsEnabled = false;
        Pattern_label.Foreground = new SolidColorBrush(System.Windows.Media.Colors.SlateGray);
        Pattern_cmb.IsEnabled = false;
        Packet_label.Foreground = new SolidColorBrush(System.Windows.Media.Colors.SlateGray);
        Packet_IntNumEntBox.IsEnabled = false;
        Packet_IntNumEntBox.Foreground = new SolidColorBrush(System.Windows.Media.Colors.SlateGray);
        pktCont_checkbox.IsChecked = false;
        pktCont_checkbox.IsEnabled = false;
        WaveformData_btn.IsEnabled = false;
        Frequency_label.Foreground = new SolidColorBrush(System.Windows.Media.Colors.SlateGray);
        Freq_IntNumEntBox.IsEnabled = false;
        Channel_label.Foreground = new SolidColorBrush(System.Windows.Media.Colors.SlateGray);
        channel_cmb.IsEnabled = false;
        Power_label.Foreground = new SolidColorBrush(System.Windows.Media.Colors.SlateGray);
        Power_DblNumEntBox.IsEnabled = false;
        tracking_checkbox.IsEnabled = false;
        Freq_Channel_label.Foreground = new SolidColorBrush(System.Windows.Media.Colors.SlateGray);
        Freq_radiobtn.IsEnabled = false;
        Channel_radiobtn.IsEnabled = false;
        trackMaster_checkbox.IsEnabled = false;
        vSGMediator = iApplet.ReturnObject;
        vSGMediator.ActiveSlave += 1;
        iApplet.SendObject(linkedMediator, vSGMediator);
      }
      else
      {

        Transmission_btn.Content = "Arm";
        Transmission_btn.IsEnabled = true;
        Stop_btn.IsEnabled = false;
        applet.VSGSharedProperties.Armed = false;
        var bc = new BrushConverter();
        vsgOption_label.Foreground = (Brush)bc.ConvertFrom("#FF000088");
        vsgOption_cmb.IsEnabled = true;
        // Internal slaves keep the master choice locked because GetMediatorFromList fixed it.
        if (!(vsgControlSelection.Equals("MIMO Int Slave")))
        {
          vsgMasterOption_label.Foreground = (Brush)bc.ConvertFrom("#FF000088");
          vsgMasterOption_cmb.IsEnabled = true;
        }
        Modulation_label.Foreground = (Brush)bc.ConvertFrom("#FF000088");
        modulation_cmb.IsEnabled = true;
        WaveForm_label.Foreground = (Brush)bc.ConvertFrom("#FF000088");
        Waveform_cmb.IsEnabled = true;
        WaveFormType_label.Foreground = (Brush)bc.ConvertFrom("#FF000088");
        WaveformFilter_cmb.IsEnabled = true;
        Pattern_label.Foreground = (Brush)bc.ConvertFrom("#FF000088");
        Pattern_cmb.IsEnabled = true;
        Packet_label.Foreground = (Brush)bc.ConvertFrom("#FF000088");
        Packet_IntNumEntBox.IsEnabled = true;
        Packet_IntNumEntBox.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
        pktCont_checkbox.IsChecked = false;
        pktCont_checkbox.IsEnabled = false;
        WaveformData_btn.IsEnabled = true;
        Frequency_label.Foreground = (Brush)bc.ConvertFrom("#FF000088");
        Freq_IntNumEntBox.IsEnabled = true;
        Channel_label.Foreground = (Brush)bc.ConvertFrom("#FF000088");
        channel_cmb.IsEnabled = true;
        Power_label.Foreground = (Brush)bc.ConvertFrom("#FF000088");
        Power_DblNumEntBox.IsEnabled = true;
        tracking_checkbox.IsEnabled = true;
        Freq_Channel_label.Foreground = (Brush)bc.ConvertFrom("#FF000088");
        Freq_radiobtn.IsEnabled = true;
        if (MasterSlot)
        {
          trackMaster_checkbox.IsEnabled = true;
        }
        // Index 5 is WLAN 802.11ac, where SetWaveform disables channel entry.
        if (WaveformFilter_cmb.SelectedIndex != 5)
        {
          Channel_radiobtn.IsEnabled = true;
        }
        vSGMediator = iApplet.ReturnObject;
        vSGMediator.ActiveSlave -= 1;
        iApplet.SendObject(linkedMediator, vSGMediator);
      }
    }
    /// <summary>
    /// The mutex is held only while firstTimeRunFlag is true, and the flag is read again before
    /// release; Part1 does loads and counts and Part2 the RF writes and transmissions, in that
    /// order, and exceptions propagate unchanged.
    /// </summary>
    public void ApplyVsgSettings()
    {
      if (firstTimeRunFlag)
      {
        ApplySettingsMutex.WaitOne();
      }

      try
      {
        ApplyVsgSettingsPart1();
        ApplyVsgSettingsPart2();
      }
      catch (Exception)
      {
        throw;
      }

      if (firstTimeRunFlag)
      {
        ApplySettingsMutex.ReleaseMutex();
      }
    }
    /// <summary>
    /// Order matters: routing and baseband first, then a reload during output, then a pending load,
    /// then the pattern count that reads the loaded file, then waveform information; each flag is
    /// cleared after its action, and a cancelled reload returns before the remaining steps.
    /// </summary>
    public void ApplyVsgSettingsPart1()
    {
      if (flagPort)
      {
        ConfigureOutputPort(port);
        flagPort = false;
      }

      // mod 0 (CW) selects baseband Arb and mod 1 selects WaveformFile.
      if (flagMod)
      {
        if (mod == 0)
        {
          mt8870xSrw.Vsg.BaseBandMode = VsgBaseBandMode.Arb;
        }
        else
        {
          mt8870xSrw.Vsg.BaseBandMode = VsgBaseBandMode.WaveformFile;
        }
        flagMod = false;
      }

      if (flagWaveFileChanged)
      {
        StopSequence();
        PerLoadWaveform(wavfile);
        if (applet.VSGSharedProperties.CancelLoading)
        {
          applet.VSGSharedProperties.SafeToDispose = true;
          return;
        }
        else
        {
          RunNormalMode();
          flagWaveFileChanged = false;
          if (Completion)
          {
            flagPatternCount = true;
          }
        }
      }

      // Reload only when the instrument's answer about wavfile is not "0"; the pattern count is
      // queued only after the first run.
      if (flagLoadWaveFile)
      {
        String waveformLoaded = mt8870xSrw.Diagnostics.Query("SOUR:GPRF:GEN:ARB:FILE:LOAD? \"" + wavfile + "\"");
        if (!waveformLoaded.Equals("0"))
        {
          PerLoadWaveform(wavfile);
        }
        flagLoadWaveFile = false;
        if (!firstTimeRunFlag)
        {
          flagPatternCount = true;
        }
      }

      if (flagPatternCount)
      {
        // The pattern names are read on the calling thread and the combo is filled later on the UI
        // thread.
        CountPattern();
        this.Dispatcher.BeginInvoke(
            System.Windows.Threading.DispatcherPriority.Background,
            new Action(() => HideLoadingDisplay()));
        flagPatternCount = false;
        applet.VSGSharedProperties.FlagWaveform = false;
      }
      if (flagWaveInfo)
      {
        GetWaveformInfo(wavfile);
        flagWaveInfo = false;
        applet.VSGSharedProperties.FlagWaveform = false;
      }
    }
    /// <summary>
    /// Frequency and level are written before any transmission starts so it uses the new values; a
    /// zero frequency or level skips its write and leaves its flag set, and a stop uses
    /// StopSequence for stopMode 1 and ArmAbort otherwise.
    /// </summary>
    public void ApplyVsgSettingsPart2()
    {
      if (applet.VSGSharedProperties.FlagFreq && freq != 0)
      {
        if (freqChanged)
        {
          if (flagPktTransm)
          {
            // When a packet transmission is also queued, the generator is put in Normal mode
            // before the level is rewritten.
            mt8870xSrw.Vsg.Mode = VsgMode.Normal;
          }
          mt8870xSrw.Vsg.RfSettings.Level = pow;
          applet.VSGSharedProperties.FlagPow = false;
          freqChanged = false;
        }
        // MHz to Hz: 2412 becomes 2412000000.
        mt8870xSrw.Vsg.RfSettings.Frequency = freq * 1e6;
        applet.VSGSharedProperties.FlagFreq = false;
      }
      if (applet.VSGSharedProperties.FlagPow && pow != 0)
      {
        if (flagPktTransm)
        {
          mt8870xSrw.Vsg.Mode = VsgMode.Normal;
        }
        mt8870xSrw.Vsg.RfSettings.Level = pow;
        applet.VSGSharedProperties.FlagPow = false;
      }
      if (flagPktTransm)
      {
        portNum = (VsgPort)(port);
        PerConfigure(wavfile, portNum, freq, pow, pkt);
        PerStart();
        flagPktTransm = false;
        applet.VSGSharedProperties.Transmitted = -1;
        applet.CaptureControl.TriggTransmitted = 1;
      }
      if (flagContTransm)
      {
        RunNormalMode();
        flagContTransm = false;
        applet.VSGSharedProperties.Transmitted = -1;
      }
      if (flagCwTransm)
      { //CW Mode
        CWMode();
        flagCwTransm = false;
        applet.VSGSharedProperties.Transmitted = -1;
      }
      if (flagStop)
      {
        if (stopMode == 1)
        {
          StopSequence();
        }
        else
        {
          ArmAbort();
        }
        flagStop = false;
        applet.CaptureControl.TriggTransmitted = -1;
      }
    }
    #region Functions for each events
    #region ModulationTypeChanged
    /// <summary>
    /// This function handles the possible change between the modulation types.
    /// </summary>
    public void ModulationTypeChanged()
    {
      // CW (mod 0) greys out the waveform, filter, pattern and packet controls and forces
      // continuous; with no files, transmit stays available for CW.
      if (mod == 0)
      {
        //Greying out the parameters not used in the CW mode.
        WaveForm_label.Foreground = new SolidColorBrush(System.Windows.Media.Colors.SlateGray);
        Waveform_cmb.IsEnabled = false;
        WaveFormType_label.Foreground = new SolidColorBrush(System.Windows.Media.Colors.SlateGray);
        WaveformFilter_cmb.IsEnabled = false;
        Pattern_label.Foreground = new SolidColorBrush(System.Windows.Media.Colors.SlateGray);
        Pattern_cmb.IsEnabled = false;
        Packet_label.Foreground = new SolidColorBrush(System.Windows.Media.Colors.SlateGray);
        Packet_IntNumEntBox.IsEnabled = false;
        Packet_IntNumEntBox.Foreground = new SolidColorBrush(System.Windows.Media.Colors.SlateGray);
        pktCont_checkbox.IsChecked = true;
        pktCont_checkbox.IsEnabled = false;
        WaveformData_btn.IsEnabled = false;

        if (Waveform_cmb.Items.Count == 0)
        {
          this.Transmission_btn.IsEnabled = true;
        }
        mod = 0;
      }
      else
      {
        //Shows the parameters hidden in the CW mode.
        var bc = new BrushConverter();
        // ARB restores those controls; on the first run with saved settings the saved continuous
        // state is restored and the checkbox is editable only in SISO, and with no files neither
        // transmit nor waveform info is possible.
        WaveForm_label.Foreground = (Brush)bc.ConvertFrom("#FF000088");
        Waveform_cmb.IsEnabled = true;
        WaveFormType_label.Foreground = (Brush)bc.ConvertFrom("#FF000088");
        WaveformFilter_cmb.IsEnabled = true;
        Pattern_label.Foreground = (Brush)bc.ConvertFrom("#FF000088");
        Pattern_cmb.IsEnabled = true;
        Packet_label.Foreground = (Brush)bc.ConvertFrom("#FF000088");
        Packet_IntNumEntBox.IsEnabled = true;
        Packet_IntNumEntBox.Foreground = new SolidColorBrush(System.Windows.Media.Colors.Black);
        pktCont_checkbox.IsChecked = false;
        if (existingXmlSettingFile && firstTimeRunFlag)
        {
          pktCont_checkbox.IsChecked = vSGSettings.ContSetting;
          if (vsgOption_cmb.SelectedIndex != 0)
          {
            pktCont_checkbox.IsEnabled = false;
          }
          else
          {
            pktCont_checkbox.IsEnabled = true;
          }
        }
        if (!firstTimeRunFlag)
        {
          pktCont_checkbox.IsEnabled = true;
        }
        WaveformData_btn.IsEnabled = true;
        if (Waveform_cmb.Items.Count == 0)
        {
          this.Transmission_btn.IsEnabled = false;
          this.WaveformData_btn.IsEnabled = false;
        }
        mod = 1;
      }
      flagMod = true;
    }
    #endregion
    #region ModulationWaveformFileChanged
    /// <summary>
    /// This function handles the possible change in the waveform files present in the Waveform combo box.
    /// </summary>
    public void WaveFormChanged()
    {
      // Acts only while output runs (transmit disabled), after the first run, with files present
      // and outside addFileToCmb: the new file is marked for reload, the window enters the loading
      // state, ApplyVsgSettings runs on its own thread when the applet is idle, and
      // CompletionChecking waits for the load to set Completion.
      if (!Transmission_btn.IsEnabled && !firstTimeRunFlag && Waveform_cmb.Items.Count > 0 && radioChangeFlag == 0)
      {

        if (Waveform_cmb.Items.Count > 0)
        {
          wavfile = Waveform_cmb.SelectedItem.ToString();
        }
        if (!fileNotFoundBreak)
        {
          flagWaveFileChanged = true;
          flagWaveFileChangeCont = true;
        }
        System.Windows.Input.Mouse.OverrideCursor = Cursors.AppStarting;
        Loading_label.Visibility = Visibility.Visible;
        pkt_gen_btn.IsEnabled = false;
        file_manager_btn.IsEnabled = false;
        VSG_window.IsEnabled = false;
        Loading_label.IsEnabled = true;
        Completion = false;
        if (!applet.VSGSharedProperties.FlagRunning)
        {
          Thread threaed = new Thread(() => ApplyVsgSettings());
          threaed.Start();
        }
        Thread threadd = new Thread(CompletionChecking);
        threadd.Start();
      }
    }
    #endregion
    #region Segment
    /// <summary>
    /// Gets the current capture segment from the applet.
    /// </summary>
    public void SegmentChanged()
    {
      // Refreshes the reference only; SegmentChangedUpdate moves the subscription.
      captureSegment = applet.CaptureConfig.CaptureSegment;
    }
    /// <summary>
    /// Re-subscribes to the frequency changes of the capture segment and applies the tracking.
    /// </summary>
    public void SegmentChangedUpdate()
    {
      // Removing before adding keeps the handler attached once, even if it was already attached.
      captureSegment.PropertyChanged -= CaptureSegmentPropertyChanged;
      captureSegment.PropertyChanged += CaptureSegmentPropertyChanged;
      applyTracking((int)captureSegment.FrequencyMHz);
    }
    #endregion
    #region RunNormalMode
    /// <summary>
    /// This function is used to transmit the packets that were in a single batch.
    /// </summary>
    private void RunNormalMode()
    {
      // Configures normal-mode playback of wavfile at selectedPattern; output is switched off and
      // on again only while the applet is idle, so it stays off while the applet runs.
      mt8870xSrw.Vsg.Mode = VsgMode.Normal;
      ConfigureOutputPort(port);
      mt8870xSrw.Vsg.BaseBandMode = VsgBaseBandMode.WaveformFile;
      mt8870xSrw.Vsg.Arb.Waveform.SelectPattern(wavfile, selectedPattern);
      mt8870xSrw.Vsg.RfSettings.Frequency = freq * 1e6;
      if (pow != 0)
      {
        mt8870xSrw.Vsg.RfSettings.Level = pow;
      }
      mt8870xSrw.Vsg.Enabled = false;
      if (!applet.VSGSharedProperties.FlagRunning)
      {
        mt8870xSrw.Vsg.Enabled = true;
      }
      applet.CaptureControl.TriggTransmitted = 0;
    }
    #endregion
    #region CwModeTransmission
    /// <summary>
    /// This function is used to run the CW transmission.
    /// </summary>
    private void CWMode()
    {
      // Same steps as RunNormalMode with baseband Arb and no pattern selection.
      mt8870xSrw.Vsg.Mode = VsgMode.Normal;
      ConfigureOutputPort(port);
      mt8870xSrw.Vsg.BaseBandMode = VsgBaseBandMode.Arb;
      mt8870xSrw.Vsg.RfSettings.Frequency = freq * 1e6;
      if (pow != 0)
      {
        mt8870xSrw.Vsg.RfSettings.Level = pow;
      }
      mt8870xSrw.Vsg.Enabled = false;
      if (!applet.VSGSharedProperties.FlagRunning)
      {
        mt8870xSrw.Vsg.Enabled = true;
      }
      applet.CaptureControl.TriggTransmitted = 0;
    }
    #endregion
    #region SISO and Master
    /// <summary>
    /// This function is used to configure and setup the packet generation at the VSG.
    /// </summary>
    /// <param name="waveform">Receives the waveform file to be used.</param>
    /// <param name="portNum">Receives the port that should be used.</param>
    /// <param name="freqMHz">Receives the frequency that should be used.</param>
    /// <param name="leveldB">Receives the power that should be used.</param>
    /// <param name="numPackets">Receives the number of packets that should be generated.</param>
    public void PerConfigure(String waveform, VsgPort portNum, double freqMHz, double leveldB, int numPackets)
    {
      // Builds a single-combination sequence with two Rx segments and waveform slots 1 to 3
      // holding the zero file, slot 4 deleted; only slot 2 has its trigger flag on, the base level
      // is -120 and segment 2 is -100, and then, in FileGeneration mode, slot 2 gets the real
      // waveform and packet count and both segments the frequency.
      mt8870xSrw.Vsg.Mode = VsgMode.Normal;
      if (applet.VSGSharedProperties.SequenceReinitialization)
      {
        mt8870xSrw.Vsg.Sequence.Reinitialization = true;
      }
      else
      {
        mt8870xSrw.Vsg.Sequence.Reinitialization = false;
      }
      mt8870xSrw.Vsg.Enabled = true;
      mt8870xSrw.Vsg.BaseBandMode = VsgBaseBandMode.Arb;
      mt8870xSrw.Vsg.RfSettings.Level = -120;
      mt8870xSrw.Vsg.Sequence.Rx.General.SetStartStopSegment(1, 1, 2);
      mt8870xSrw.Vsg.Sequence.Rx.General.SetRepetition(1, VsgSequenceRxGeneralRepetitionMode.Single);
      mt8870xSrw.Vsg.Sequence.Rx.General.SetGoTo(1, 1);
      mt8870xSrw.Vsg.Sequence.Rx.SetEndCondition(1, 1, VsgSequenceRxEndCondition.WaveformSequence);
      mt8870xSrw.Vsg.Sequence.Rx.SetEndCondition(1, 2, VsgSequenceRxEndCondition.RepeatCount);
      mt8870xSrw.Vsg.Sequence.Rx.SetTriggerSource(1, 1, VsgTriggerSource.External);
      mt8870xSrw.Vsg.Sequence.Rx.SetTriggerSource(1, 2, VsgTriggerSource.External);
      mt8870xSrw.Vsg.Sequence.Rx.SetTriggerDelay(1, 1, 0);
      mt8870xSrw.Vsg.Sequence.Rx.SetTriggerDelay(1, 2, 0);
      mt8870xSrw.Vsg.Sequence.Rx.SetRepetitionControl(1, 1, VsgSequenceRxRepetitionControl.Sequence);
      mt8870xSrw.Vsg.Sequence.Rx.SetRepetitionControl(1, 2, VsgSequenceRxRepetitionControl.OneTime);
      mt8870xSrw.Vsg.Sequence.Rx.SetBaseBandMode(1, 1, VsgBaseBandMode.WaveformFile);
      mt8870xSrw.Vsg.Sequence.Rx.SetBaseBandMode(1, 2, VsgBaseBandMode.WaveformFile);
      mt8870xSrw.Vsg.Sequence.Rx.SetWaveformChangeTrigger(1, 1, VsgOnOff.On);
      mt8870xSrw.Vsg.Sequence.Rx.SetWaveformChangeTrigger(1, 2, VsgOnOff.On);
      mt8870xSrw.Vsg.Sequence.Rx.SetLevel(1, 2, -100);
      mt8870xSrw.Vsg.Sequence.Rx.SetOutputPort(1, 1, portNum);
      mt8870xSrw.Vsg.Sequence.Rx.SetOutputPort(1, 2, portNum);
      mt8870xSrw.Vsg.Sequence.Waveform.SetPattern(1, 1, zerofile, 1);
      mt8870xSrw.Vsg.Sequence.Waveform.SetPattern(1, 2, zerofile, 1);
      mt8870xSrw.Vsg.Sequence.Waveform.SetPattern(1, 3, zerofile, 1);
      mt8870xSrw.Vsg.Sequence.Waveform.DeletePattern(1, 4);
      mt8870xSrw.Vsg.Sequence.Waveform.SetEndCondition(1, 1, VsgSequenceWaveformEndCondition.Trigger);
      mt8870xSrw.Vsg.Sequence.Waveform.SetEndCondition(1, 2, VsgSequenceWaveformEndCondition.Trigger);
      mt8870xSrw.Vsg.Sequence.Waveform.SetEndCondition(1, 3, VsgSequenceWaveformEndCondition.Trigger);
      mt8870xSrw.Vsg.Sequence.Waveform.SetRepeat(1, 1, 1);
      mt8870xSrw.Vsg.Sequence.Waveform.SetRepeat(1, 2, 1);
      mt8870xSrw.Vsg.Sequence.Waveform.SetRepeat(1, 3, 1);
      mt8870xSrw.Vsg.Sequence.Waveform.SetTrigger(1, 1, false);
      mt8870xSrw.Vsg.Sequence.Waveform.SetTrigger(1, 2, true);
      mt8870xSrw.Vsg.Sequence.Waveform.SetTrigger(1, 3, false);
      mt8870xSrw.Vsg.Sequence.SetCombinationPattern(1, new int[] { 1 });
      // Synchronisation follows the role on mainframes at 10032 or later; SISO and any other text
      // turn it off.
      if (fpgaVersion >= 10032)
      {
        switch (vsgControlSelection)
        {
          case "MIMO Master":
            mt8870xSrw.Vsg.Sequence.CombinationPatternSynchronize = VsgSequenceCombinationPatternSynchronize.Master;
            break;
          case "MIMO Int Slave":
            mt8870xSrw.Vsg.Sequence.CombinationPatternSynchronize = VsgSequenceCombinationPatternSynchronize.InternalSlave;
            break;
          case "MIMO Ext Slave":
            mt8870xSrw.Vsg.Sequence.CombinationPatternSynchronize = VsgSequenceCombinationPatternSynchronize.ExternalSlave;
            break;
          default:
            mt8870xSrw.Vsg.Sequence.CombinationPatternSynchronize = VsgSequenceCombinationPatternSynchronize.Off;
            break;
        }
      }
      mt8870xSrw.Vsg.Mode = VsgMode.FileGeneration;
      mt8870xSrw.Vsg.Sequence.Waveform.SetPattern(1, 2, waveform, selectedPattern);
      mt8870xSrw.Vsg.Sequence.Waveform.SetRepeat(1, 2, numPackets);
      mt8870xSrw.Vsg.Sequence.Rx.SetFrequency(1, 1, freqMHz);
      mt8870xSrw.Vsg.Sequence.Rx.SetFrequency(1, 2, freqMHz);
      mt8870xSrw.Vsg.Sequence.Rx.SetLevel(1, 1, (float)leveldB);
    }

    #endregion
    #region SISO and Master
    /// <summary>
    /// This function is used to configure and setup the packet generation at the VSG.
    /// </summary>
    public void PerConfigure()
    {
      // List-mode version: with N rows there are 2N Rx segments and 2N + 1 waveform slots; odd
      // segments end on the waveform sequence, even ones on the repeat count with level -100,
      // every slot starts as the zero file, slot 2N + 2 is deleted, the last slot runs
      // continuously and only even slots have their trigger flag on. For N = 3 that is segments 1
      // to 6 and slots 1 to 7.
      mt8870xSrw.Vsg.Mode = VsgMode.Normal;
      if (applet.VSGSharedProperties.SequenceReinitialization)
      {
        mt8870xSrw.Vsg.Sequence.Reinitialization = true;
      }
      else
      {
        mt8870xSrw.Vsg.Sequence.Reinitialization = false;
      }
      mt8870xSrw.Vsg.Enabled = true;
      mt8870xSrw.Vsg.BaseBandMode = VsgBaseBandMode.Arb;
      mt8870xSrw.Vsg.RfSettings.Level = -120;
      mt8870xSrw.Vsg.Sequence.Rx.General.SetStartStopSegment(1, 1, 2);
      mt8870xSrw.Vsg.Sequence.Rx.General.SetRepetition(1, VsgSequenceRxGeneralRepetitionMode.Single);
      mt8870xSrw.Vsg.Sequence.Rx.General.SetGoTo(1, 1);
      // listModeWavefornInfo must be non-null here, so at least one list row must exist.
      int numberOfSegment = listModeWavefornInfo.Length;
      // i runs from 1 to 2N because the upper bound is exclusive.
      for (int i = 1; i < ((numberOfSegment * 2) + 1); i++)
      {
        if (i % 2 == 1)
        {
          mt8870xSrw.Vsg.Sequence.Rx.SetEndCondition(1, i, VsgSequenceRxEndCondition.WaveformSequence);
        }
        else
        {
          mt8870xSrw.Vsg.Sequence.Rx.SetEndCondition(1, i, VsgSequenceRxEndCondition.RepeatCount);
        }
      }
      for (int i = 1; i < ((numberOfSegment * 2) + 1); i++)
      {
        mt8870xSrw.Vsg.Sequence.Rx.SetTriggerSource(1, i, VsgTriggerSource.External);

      }
      for (int i = 1; i < ((numberOfSegment * 2) + 1); i++)
      {
        mt8870xSrw.Vsg.Sequence.Rx.SetTriggerDelay(1, i, 0);

      }
      for (int i = 1; i < ((numberOfSegment * 2) + 1); i++)
      {
        if (i % 2 == 1)
        {
          mt8870xSrw.Vsg.Sequence.Rx.SetRepetitionControl(1, i, VsgSequenceRxRepetitionControl.Sequence);
        }
        else
        {
          mt8870xSrw.Vsg.Sequence.Rx.SetRepetitionControl(1, i, VsgSequenceRxRepetitionControl.OneTime);
        }
      }
      for (int i = 1; i < ((numberOfSegment * 2) + 1); i++)
      {
        mt8870xSrw.Vsg.Sequence.Rx.SetBaseBandMode(1, i, VsgBaseBandMode.WaveformFile);
      }
      for (int i = 1; i < ((numberOfSegment * 2) + 1); i++)
      {
        mt8870xSrw.Vsg.Sequence.Rx.SetWaveformChangeTrigger(1, i, VsgOnOff.On);
      }
      for (int i = 1; i < ((numberOfSegment * 2) + 1); i++)
      {
        if (i % 2 == 0)
        {
          mt8870xSrw.Vsg.Sequence.Rx.SetLevel(1, i, -100);
        }
      }
      for (int i = 1; i < ((numberOfSegment * 2) + 1); i++)
      {
        mt8870xSrw.Vsg.Sequence.Rx.SetOutputPort(1, i, portNum);
      }
      for (int i = 1; i <= (numberOfSegment * 2) + 1; i++)
      {
        mt8870xSrw.Vsg.Sequence.Waveform.SetPattern(1, i, zerofile, 1);
      }
      mt8870xSrw.Vsg.Sequence.Waveform.DeletePattern(1, (numberOfSegment * 2) + 2);
      for (int i = 1; i <= ((numberOfSegment * 2) + 1); i++)
      {
        if (i < ((numberOfSegment * 2) + 1))
        {
          mt8870xSrw.Vsg.Sequence.Waveform.SetEndCondition(1, i, VsgSequenceWaveformEndCondition.Trigger);
        }
        else
        {
          mt8870xSrw.Vsg.Sequence.Waveform.SetEndCondition(1, i, VsgSequenceWaveformEndCondition.ContinuousWaveformSequence);
        }
      }
      for (int i = 1; i <= ((numberOfSegment * 2) + 1); i++)
      {
        mt8870xSrw.Vsg.Sequence.Waveform.SetRepeat(1, i, 1);
      }
      for (int i = 1; i <= ((numberOfSegment * 2) + 1); i++)
      {
        if (i % 2 == 1)
        {
          mt8870xSrw.Vsg.Sequence.Waveform.SetTrigger(1, i, false);
        }
        else
        {
          mt8870xSrw.Vsg.Sequence.Waveform.SetTrigger(1, i, true);
        }
      }
      PerConfigurePart2(numberOfSegment);
    }
    /// <summary>
    /// This function assist the function PerConfigure.
    /// </summary>
    /// <param name="numberOfSegment">Number of segments found in the list mode.</param>
    public void PerConfigurePart2(int numberOfSegment)
    {
      // Row k's file and packet count go into waveform slot 2k and its frequency into segments 2k
      // - 1 and 2k; for N = 2, row 2 fills slot 4 and segments 3 and 4.
      mt8870xSrw.Vsg.Sequence.SetCombinationPattern(1, new int[] { 1 });
      if (fpgaVersion >= 10032)
      {
        switch (vsgControlSelection)
        {
          case "MIMO Master":
            mt8870xSrw.Vsg.Sequence.CombinationPatternSynchronize = VsgSequenceCombinationPatternSynchronize.Master;
            break;
          case "MIMO Int Slave":
            mt8870xSrw.Vsg.Sequence.CombinationPatternSynchronize = VsgSequenceCombinationPatternSynchronize.InternalSlave;
            break;
          case "MIMO Ext Slave":
            mt8870xSrw.Vsg.Sequence.CombinationPatternSynchronize = VsgSequenceCombinationPatternSynchronize.ExternalSlave;
            break;
          default:
            mt8870xSrw.Vsg.Sequence.CombinationPatternSynchronize = VsgSequenceCombinationPatternSynchronize.Off;
            break;
        }
      }
      mt8870xSrw.Vsg.Mode = VsgMode.FileGeneration;
      for (int i = 1; i <= numberOfSegment; i++)
      {
        mt8870xSrw.Vsg.Sequence.Waveform.SetPattern(1, i * 2, listModeWavefornInfo[i - 1].WaveformFile, selectedPattern);
        mt8870xSrw.Vsg.Sequence.Waveform.SetRepeat(1, i * 2, listModeWavefornInfo[i - 1].Packet);
      }
      for (int i = 1; i <= numberOfSegment; i++)
      {
        mt8870xSrw.Vsg.Sequence.Rx.SetFrequency(1, ((i * 2) - 1), listModeWavefornInfo[i - 1].Frequency);
        mt8870xSrw.Vsg.Sequence.Rx.SetFrequency(1, (i * 2), listModeWavefornInfo[i - 1].Frequency);
      }
      // The row levels are written to segments 1 to N in row order.
      for (int i = 1; i <= numberOfSegment; i++)
      {
        mt8870xSrw.Vsg.Sequence.Rx.SetLevel(1, i, (float)listModeWavefornInfo[i - 1].Power);

      }
    }
    #endregion
    #region PerloadWaveform
    /// <summary>
    /// This function is used to load the selected waveform file at the VSG.
    /// </summary>
    /// <param name="waveform">Receives the waveform that is selected.</param>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Trap all exceptions until we have dedicated exception objects for each type of error.")]
    public void PerLoadWaveform(String waveform)
    {
      // While this runs the applet may not dispose and its capture buttons are disabled;
      // CountPatternPart2 or NoLicensedFileFoundFunction releases them.
      applet.VSGSharedProperties.SafeToDispose = false;
      applet.CaptureControl.DisableAllButton = true;
      // If the instrument's selected file is missing from waveformFile, a request for that same
      // file finishes at once and any other request removes it from Waveform_cmb on the UI thread.
      mt8870xSelectedWaveformFile = mt8870xSrw.Diagnostics.Query(":SOUR:GPRF:GEN:ARB:WAV:PATT:SEL?");
      mt8870xSelectedWaveformFile = mt8870xSelectedWaveformFile.Split('"')[1];
      if (!mt8870xSelectedWaveformFile.Equals("NO FILE"))
      {
        Boolean alreadyLoaded = false;
        for (int i = 0; i < waveformFile.Length; i++)
        {
          if (waveformFile[i].Equals(mt8870xSelectedWaveformFile))
          {
            alreadyLoaded = true;
            break;
          }
        }
        if (!alreadyLoaded)
        {
          if (waveform.Equals(mt8870xSelectedWaveformFile))
          {
            Completion = true;
            return;
          }
          else
          {
            this.Dispatcher.BeginInvoke(
            System.Windows.Threading.DispatcherPriority.Background,
            new Action(() => RemoveWaveFormFile()));
          }
        }
      }
      // All loaded files are deleted so the counts waited for below start from zero.
      mt8870xSrw.Vsg.Mode = VsgMode.Normal;
      int i1 = 0;
      if (mt8870xSrw.Vsg.Arb.Waveform.Count() > 0)
      {
        mt8870xSrw.Vsg.Arb.Waveform.DeleteAll();
      }
      loadingProblemResponse = "";
      fileLoadingProblem = false;
      try
      {
        // An exception from the asynchronous load or from the count that follows is treated as a
        // failed load.
        mt8870xSrw.Diagnostics.WriteAsync("SOUR:GPRF:GEN:ARB:FILE:LOAD '" + waveform + "'");
        mt8870xSrw.Vsg.Arb.Waveform.Count();
      }
      catch
      {
        // On failure the error queue text and the requested name are kept for the message and the
        // previously selected file takes over; if that is NO FILE or a zero file, NoLicensedFile
        // picks the first loadable file and no message text is kept.
        fileLoadingProblem = true;
        loadingProblemResponse = mt8870xSrw.Diagnostics.Query("SYST:ERR?");
        wavfileCancelled = waveform;
        wavfile = waveform = mt8870xSelectedWaveformFile;
        if (waveform.Equals("NO FILE") || waveform.Contains("ZERO"))
        {
          loadingProblemResponse = "";
          wavfile = waveform = mt8870xSelectedWaveformFile = NoLicensedFile();
        }
        this.Dispatcher.BeginInvoke(
            System.Windows.Threading.DispatcherPriority.Background,
            new Action(() => LoadingProblemUIUpdate()));
      }
      // An empty name means nothing could be loaded, so the wait ends here.
      if (string.IsNullOrEmpty(waveform))
      {
        Completion = true;
        return;
      }
      else
      {
        if (fileLoadingProblem)
        {
          // The fallback is loaded again into an emptied memory.
          mt8870xSrw.Vsg.Arb.Waveform.DeleteAll();
          mt8870xSrw.Diagnostics.WriteAsync("SOUR:GPRF:GEN:ARB:FILE:LOAD '" + waveform + "'");
        }
        // i1 goes to 1 and then 2: the first wait is for the waveform alone, the second for the
        // waveform plus its zero file.
        waitFileLoaded(++i1);
        if (applet.VSGSharedProperties.CancelLoading)
        {
          Completion = true;
          return;
        }
        // GetSamplingRate sets zerofile, so it has to run before the zero file is loaded.
        GetWaveformInfo(waveform);
        GetSamplingRate(0, false);
        mt8870xSrw.Vsg.Arb.LoadFile(zerofile);
        waitFileLoaded(++i1);
      }
      mt8870xSrw.Vsg.Mode = VsgMode.FileGeneration;
      Completion = true;
    }
    /// <summary>
    /// This function is used to load the selected waveform file at the VSG.
    /// </summary>
    /// <param name="waveform">Receives the waveform that is selected.</param>
    /// <param name="firstTime">Used to see if this is the first time that the waveform file is being loaded.</param>
    /// <param name="count">Receives the number of segments in the list mode.</param>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Trap all exceptions until we have dedicated exception objects for each type of error.")]
    public void PerLoadWaveform(String waveform, Boolean firstTime, int count)
    {
      // Adds a list-mode file without deleting others, except that the first row clears the
      // memory; a file not loaded yet is loaded, its sampling rate read for list position count
      // and its zero file loaded if missing, each wait expecting one more file. Exceptions are
      // swallowed and the generator ends in FileGeneration mode with output on.
      try
      {
        mt8870xSrw.Vsg.Enabled = false;
        mt8870xSrw.Vsg.Mode = VsgMode.Normal;
        if (firstTime && mt8870xSrw.Vsg.Arb.Waveform.Count() > 0)
        {
          mt8870xSrw.Vsg.Arb.Waveform.DeleteAll();
        }
        int i = mt8870xSrw.Vsg.Arb.Waveform.Count();
        String waveformFileName;

        Boolean loadFile = false;
        if (i != 0)
        {
          for (int i2 = 1; i2 <= i; i2++)
          {
            waveformFileName = mt8870xSrw.Vsg.Arb.Waveform.Name(i2);
            if (waveformFileName.Equals(waveform))
            {
              loadFile = true;
              break;

            }
          }
        }
        if (!loadFile)
        {
          mt8870xSrw.Diagnostics.WriteAsync("SOUR:GPRF:GEN:ARB:FILE:LOAD '" + waveform + "'");
          // With an empty memory i becomes 1 here, the zero search covers that one file, and the
          // zero file load waits for 2.
          waitFileLoaded(++i);
          GetWaveformInfo(waveform);
          GetSamplingRate(count, true);
          String zeroFileName;
          Boolean zeroFileLoad = false;
          for (int i2 = 1; i2 <= i; i2++)
          {
            zeroFileName = mt8870xSrw.Vsg.Arb.Waveform.Name(i2);
            if (zeroFileName.Equals(zerofile))
            {
              zeroFileLoad = true;
              break;
            }
          }
          if (!zeroFileLoad)
          {
            mt8870xSrw.Vsg.Arb.LoadFile(zerofile);
            waitFileLoaded(++i);
          }
        }
      }
      catch
      {

      }
      mt8870xSrw.Vsg.Mode = VsgMode.FileGeneration;
      mt8870xSrw.Vsg.Enabled = true;
    }
    /// <summary>
    /// Called by PerLoadWaveform to assist it in case the selected waveform file has no valid licenses.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Trap all exceptions until we have dedicated exception objects for each type of error.")]
    public String NoLicensedFile()
    {
      // ZERO entries are removed from waveformFile; the foreach still walks the earlier array
      // because its expression was evaluated once.
      String validWaveformFile = "";
      int iv = 0;
      foreach (String wfile in waveformFile)
      {
        if (wfile.Contains("ZERO"))
        {
          waveformFile = waveformFile.Where(w => w != wfile).ToArray();
        }
        iv++;
      }
      // Each remaining file is tried in listing order; the first whose load raises no error, or
      // whose error text lacks the code checked here, is returned, otherwise an empty string.
      foreach (String wfile in waveformFile)
      {
        try
        {
          mt8870xSrw.Diagnostics.WriteAsync("SOUR:GPRF:GEN:ARB:FILE:LOAD '" + wfile + "'");
          mt8870xSrw.Vsg.Arb.Waveform.Count();
        }
        catch
        {
          loadingProblemResponse = mt8870xSrw.Diagnostics.Query("SYST:ERR?");
        }
        if (!loadingProblemResponse.Contains("-310,"))
        {
          firstTimeFileLoad = true;
          fileLoadingProblem = false;
          validWaveformFile = wfile;
          break;
        }
        else
        {
          loadingProblemResponse = "";
        }
      }
      return validWaveformFile;
    }
    /// <summary>
    /// Invokes the UI thread.
    /// </summary>
    public void RemoveWaveFormFile()
    {
      // Runs on the UI thread, queued by PerLoadWaveform.
      Waveform_cmb.Items.Remove(mt8870xSelectedWaveformFile);
    }
    /// <summary>
    /// Invokes the UI thread and displays the loading problem error.
    /// </summary>
    public void LoadingProblemUIUpdate()
    {
      // With a fallback file the error is shown unless NoLicensedFile chose it, and selecting it
      // causes a change that the loading-problem flags make Waveform_cmb_SelectionChanged ignore;
      // without one the combos are emptied and noLicensedFileFound sends CompletionChecking to
      // NoLicensedFileFoundFunction.
      if (!string.IsNullOrEmpty(mt8870xSelectedWaveformFile))
      {
        if (!firstTimeFileLoad)
        {
          MessageBox.Show("The file '" + wavfileCancelled + "' could not be loaded because of the following error: " + loadingProblemResponse + "\nThe previous file will be reloaded instead.", "File loading error!", MessageBoxButton.OK, MessageBoxImage.Hand);
        }
        Waveform_cmb.SelectedValue = mt8870xSelectedWaveformFile;
      }
      else
      {
        noLicensedFileFound = true;
        Waveform_cmb.Items.Clear();
        Pattern_cmb.Items.Clear();
      }
    }
    #endregion
    #region waitFileLoaded
    /// <summary>
    /// Used to invoke proper waiting in the loading of waveform file.
    /// </summary>
    /// <param name="number"></param>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Trap all exceptions until we have dedicated exception objects for each type of error.")]
    public void waitFileLoaded(int number)
    {
      // Polls every 10 ms and returns only when the loaded file count equals number exactly or
      // loading is cancelled; a driver error queues a Close on the UI thread and shows its
      // message, and polling continues.
      do
      {
        try
        {
          if (mt8870xSrw.Vsg.Arb.Waveform.Count() == number)
          {
            Console.WriteLine("File load complete");
            break;
          }
        }
        catch (Exception ex)
        {
          this.Dispatcher.BeginInvoke(
            System.Windows.Threading.DispatcherPriority.Background,
            new Action(() => this.Close()));
          MessageBox.Show(ex.Message);
        }
        Thread.Sleep(10);
      } while (!applet.VSGSharedProperties.CancelLoading);
    }

    #endregion
    #region PerStart
    /// <summary>
    /// This function is used to start the transmission.
    /// </summary>
    public void PerStart()
    {
      // Executes the configured sequence only while the applet is idle; slaves then query the
      // operation condition status.
      if (!applet.VSGSharedProperties.FlagRunning)
      {
        mt8870xSrw.Vsg.Sequence.Execute();
        if (!vsgControlSelection.Equals("MIMO Master"))
        {
          if (!vsgControlSelection.Equals("SISO"))
          {
            mt8870xSrw.Diagnostics.Query(":STAT:OPER:GEN:COND?");
          }
        }
      }
    }
    #endregion
    #region ArmAbort
    /// <summary>
    /// Returns the generator to Normal mode, turns MIMO synchronisation off on mainframes at 10032
    /// or later, and clears the applet's pending stop.
    /// </summary>
    public void ArmAbort()
    {
      mt8870xSrw.Vsg.Mode = VsgMode.Normal;
      if (fpgaVersion >= 10032)
      {
        mt8870xSrw.Vsg.Sequence.CombinationPatternSynchronize = VsgSequenceCombinationPatternSynchronize.Off;
      }
      applet.VSGSharedProperties.FlagStop = false;
    }
    #endregion
    #region ConfigureOutputPort
    /// <summary>
    /// Used to route the VSG output to the selected port.
    /// </summary>
    /// <param name="output">Received from the Port.</param>
    public void ConfigureOutputPort(int output)
    {
      // Reads the routing, changes it and writes it back: port 2 routes to PortOne, 3 to PortTwo,
      // 4 to PortThree and any other value Off; an input on the new output port is moved, from
      // PortTwo to PortThree for port 3 and the other way for port 4.
      PortConfiguration portConfig = mt8870xSrw.Routing.PortConfiguration;
      switch (output)
      {
        case 2:
          portConfig.OutputPort = TestPort.PortOne;
          break;
        case 3:
          portConfig.OutputPort = TestPort.PortTwo;
          if (portConfig.InputPort == TestPort.PortTwo)

            portConfig.InputPort = TestPort.PortThree;
          break;
        case 4:
          portConfig.OutputPort = TestPort.PortThree;
          if (portConfig.InputPort == TestPort.PortThree)
            portConfig.InputPort = TestPort.PortTwo;
          break;
        default:
          portConfig.OutputPort = TestPort.Off;
          break;
      }
      mt8870xSrw.Routing.PortConfiguration = portConfig;
    }

    #endregion
    #region StopSequence
    /// <summary>
    /// Used to stop the VSG while in Timed Mode.
    /// </summary>
    private void StopSequence()
    {
      // Turns output off and refreshes the name of the file the instrument has selected, with the
      // same quote parsing as PerLoadWaveform.
      this.mt8870xSrw.Vsg.Enabled = false;
      mt8870xSelectedWaveformFile = mt8870xSrw.Diagnostics.Query(":SOUR:GPRF:GEN:ARB:WAV:PATT:SEL?");
      mt8870xSelectedWaveformFile = mt8870xSelectedWaveformFile.Split('"')[1];
    }
    #endregion
    #region VsgPortOption
    /// <summary>
    /// This function handle the events for DAC port changes.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void VsgPortPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      // Reacts only to VsgPortSelection: port and power cap are refreshed and a routing write is
      // queued, applied at once when the applet is idle.
      if (e.PropertyName == "VsgPortSelection")
      {
        CheckPorts();
        flagPort = true;
        if (!applet.VSGSharedProperties.FlagRunning)
        {
          ApplyVsgSettings();
        }
      }
    }
    public void CheckPorts()
    {
      port = applet.VSGSharedProperties.VsgPortSelection;
      PowerMaxSettings();
    }
    /// <summary>
    /// This function caps the maximum of dB to a specific value depending on which port the VSG is set at
    /// and on the frequency.
    /// </summary>
    private void PowerMaxSettings()
    {
      // freq is reloaded from the frequency box first; ports 1 and 2 allow -10 below 3800 MHz and
      // -18 from 3800 up, other ports -1 and -10, and a value above the cap is lowered to it with
      // a level write queued, so -5 on port 1 at 5180 MHz becomes -18.
      freq = Freq_IntNumEntBox.Value.Value;
      if (port == 1 || port == 2)
      {
        if (freq < 3800)
        {
          Power_DblNumEntBox.Maximum = -10;
        }
        else
        {
          Power_DblNumEntBox.Maximum = -18;
        }
      }
      else
      {
        if (freq < 3800)
        {
          Power_DblNumEntBox.Maximum = -1;
        }
        else
        {
          Power_DblNumEntBox.Maximum = -10;
        }
      }
      if (Power_DblNumEntBox.Value > Power_DblNumEntBox.Maximum)
      {
        Power_DblNumEntBox.Value = Power_DblNumEntBox.Maximum;
        pow = (double)Power_DblNumEntBox.Maximum;
        applet.VSGSharedProperties.FlagPow = true;
      }
    }
    #endregion
    #region StopContMode
    /// <summary>
    /// Used to select how the VSG is stopped, depending on whether the continuous mode is checked.
    /// </summary>
    private void StopContMode()
    {
      if ((bool)pktCont_checkbox.IsChecked)
      {
        stopMode = 1;
      }
      else
      {
        stopMode = 0;
      }
    }
    #endregion
    #region WaveformInfo
    /// <summary>
    /// Used to get the waveform file information
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void WaveformData_cmb_Click(object sender, RoutedEventArgs e)
    {
      // When idle the information is read and shown at once; while the applet runs the read is
      // queued with flagWaveInfo and the box is given this window to read from.
      System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
      if (!applet.VSGSharedProperties.FlagRunning)
      {
        GetWaveformInfo(wavfile);
        DisplayWaveformFileInfo(0);
      }
      else
      {
        applet.VSGSharedProperties.FlagWaveform = true;
        flagWaveInfo = true;
        DisplayWaveformFileInfo(1);
      }
    }
    #endregion
    #region File Manager
    /// <summary>
    /// This function handles the event when the file manager button is clicked.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void file_manager_btn_Click(object sender, RoutedEventArgs e)
    {
      // Enabling modeless keyboard interop lets the WPF window receive keyboard input when shown
      // modelessly from a Windows Forms host; the button is then disabled through
      // FileManagerButtonEnabled and StatePropertyChanged.
      FileManager fileManager = new FileManager(this);
      System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(fileManager);
      fileManager.Owner = this;
      fileManager.Show();
      FileManagerButtonEnabled = false;
    }
    #endregion
    #region Packet Generator
    /// <summary>
    /// This function handles the event when the packet gen button is clicked.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void pkt_gen_btn_Click(object sender, RoutedEventArgs e)
    {
      PacketGeneratorUI pktGen = new PacketGeneratorUI(this);
      pktGen.Owner = this;
      System.Windows.Forms.Integration.ElementHost.EnableModelessKeyboardInterop(pktGen);
      pktGen.Show();
      pkt_gen_btn.IsEnabled = false;
    }
    /// <summary>
    /// Used to get the waveform file information
    /// </summary>
    /// <param name="fileName"></param>
    private void GetWaveformInfo(String fileName)
    {
      String unparsedWfinfo = "";
      try
      {
        // The raw version text comes first; a failure sets the message text and rethrows.
        unparsedWfinfo = mt8870xSrw.Vsg.Arb.GetFileVersion("\"" + fileName + "\"");
      }
      catch
      {
        OrganisedString = "Could not retrieve information about the waveform file";
        throw;
      }
      if (!gpibConn)
      {
        try
        {
          // Outside GPIB the driver expands the text into fields separated by "!": field 0 is the
          // version, 1 the packet type or info, 2 the address or packet type; a name with a folder
          // keeps only the part after the first slash, so "dir/a" becomes "a", and DH packet types
          // are shown with a Bluetooth address.
          unparsedWfinfo = mt8870xSrw.GetWaveformVersion(fileName, unparsedWfinfo);
          string[] date = unparsedWfinfo.Split('!');
          if (fileName.Contains('/'))
          {
            fileName = fileName.Split('/')[1];
          }
          if (date[1].Contains("DH"))
          {
            OrganisedString = "Waveform File Name: \"" + fileName + "\"" + "\n" + "Packet Type: " + date[1] + "\n"
              + "Bluetooth Address: " + date[2].Replace("\"", "").ToString() + "\n" + "Waveform File Version: " + date[0];
          }
          else
          {
            OrganisedString = "Waveform File Name: \"" + fileName + "\"" + "\n" + "Waveform info: " + date[1] + "\n"
             + "Packet Type: " + date[2].Replace("\"", "").ToString() + "\n" + "Waveform File Version: " + date[0];
          }
        }
        catch
        {
          OrganisedString = "Could not retreive information about the waveform file";
          throw;
        }
      }
      else
      {
        OrganisedString = "Waveform File Name: " + "\"" + fileName + "\"" + "\n" + "Waveform File Version: " + unparsedWfinfo;
      }
    }
    /// <summary>
    /// This function is used to create the zero file.
    /// </summary>
    /// <param name="zeroWaveformFileName">The file name determinated in the GetSamplingRate.</param>
    /// <param name="samplingRate">The sampling rate got from the current waveform file.</param>
    /// <param name="samples">The samples got from the current waveform file.</param>
    /// <returns>True if the creation of the zero file was done with sucess.</returns>
    private Boolean CreateZeroWaveformFile(String zeroWaveformFileName, int samplingRate, int samples)
    {
      // Refreshes the listing and waveformFile, then asks the instrument to generate the zero file
      // only if the listing lacks zerofile, so the new file appears in waveformFile at the next
      // refresh; the method returns true whenever it returns.
      int smplR = samplingRate;
      int smpl = samples;
      waveformInfo = mt8870xSrw.GetWaveformInfo();
      waveformFile = new String[waveformInfo.WaveformFiles.Count];
      Boolean createFile = false;
      for (int i = 0; i < waveformFile.Length; i++)
      {
        waveformFile[i] = waveformInfo.WaveformFiles.ElementAt(i).RelativeFilePath;
        if (waveformFile[i].Equals(zerofile))
        {
          createFile = true;
        }
      }
      if (!createFile)
      {
        mt8870xSrw.Vsg.Mode = VsgMode.Normal;
        // For 80000000 Hz and 40000 samples the command reads ZVSP
        // 'ZERO_80000000Hz_40000p',80000000HZ,40000.
        mt8870xSrw.Diagnostics.Write("SOUR:GPRF:GEN:ARB:WAV:GEN:ZVSP '" + zeroWaveformFileName + "'," + String.Format("{0}HZ", smplR) + "," + smpl.ToString());
      }
      return true;
    }
    /// <summary>
    /// Used to display a modeless message box in case there is anything to display about the waveform file properties.
    /// </summary>
    /// <param name="vers">0 to display the information already read, otherwise the box reads it from this window.</param>
    public void DisplayWaveformFileInfo(int vers)
    {
      // ShowDialog blocks until the box is closed; vers 0 passes the text already in
      // OrganisedString, otherwise the box is given this window to read from.
      ModelessMessageBox mmb = new ModelessMessageBox();
      if (vers == 0)
      {
        mmb.AddInfoNonContinuous(OrganisedString);
      }
      else
      {
        mmb.AddInfo(this);
      }
      mmb.Owner = this;
      mmb.ShowDialog();
    }
    #endregion
    #region Packet Generator List Mode
    /// <summary>
    /// This function handles the add to list pressed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void addToList_btn_Click(object sender, RoutedEventArgs e)
    {
      // The new row gets the next one-based ID and copies the current file, zero file, pattern,
      // packets, port, frequency and power; at 49 rows adding is disabled.
      numberOfWaveformInTheList = waveform_dataGrid.Items.Count + 1;
      Transmission_btn.IsEnabled = true;
      waveform_dataGrid.Items.Add(new ListModeWavefornInfo
      {
        ID = numberOfWaveformInTheList,
        WaveformFile = wavfile,
        ZeroWaveformFile = zerofile,
        PatternName = Pattern_cmb.SelectedValue.ToString(),
        PatternNumber = selectedPattern,
        Packet = Packet_IntNumEntBox.Value.Value,
        Port = port,
        Frequency = Freq_IntNumEntBox.Value.Value,
        Power = (double)Power_DblNumEntBox.Value.Value
      });
      removeFromList_btn.IsEnabled = true;
      if (numberOfWaveformInTheList == 49)
      {
        addToList_btn.IsEnabled = false;
      }
      // The array is rebuilt from the grid so it matches the row order used by the list-mode
      // PerConfigure.
      int numberOfElements = numberOfWaveformInTheList;
      listModeWavefornInfo = new ListModeWavefornInfo[numberOfElements];
      numberOfElements = 0;
      foreach (ListModeWavefornInfo i in this.waveform_dataGrid.Items)
      {
        listModeWavefornInfo[numberOfElements] = i;
        numberOfElements++;
      }

      numberOfElements = numberOfWaveformInTheList;
      // The first row clears the instrument memory; later rows add their file only if it is not
      // already loaded.
      if (numberOfElements == 1)
      {
        PerLoadWaveform(listModeWavefornInfo[numberOfWaveformInTheList - 1].WaveformFile, true, numberOfElements);
      }
      else
      {
        PerLoadWaveform(listModeWavefornInfo[numberOfWaveformInTheList - 1].WaveformFile, false, numberOfElements);
      }
    }

    /// <summary>
    /// This function handles the remove from list pressed.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void removeFromList_btn_Click(object sender, RoutedEventArgs e)
    {
      // Removes the selected row and rebuilds the array; an empty grid clears the array and
      // disables transmit and remove.
      numberOfWaveformInTheList = waveform_dataGrid.Items.Count - 1;
      addToList_btn.IsEnabled = true;
      if (waveform_dataGrid.SelectedIndex >= 0)
      {
        waveform_dataGrid.Items.RemoveAt(waveform_dataGrid.SelectedIndex);
      }
      if (waveform_dataGrid.Items.Count == 0)
      {
        removeFromList_btn.IsEnabled = false;
        Transmission_btn.IsEnabled = false;
        listModeWavefornInfo = null;
      }
      else
      {
        int numberOfElements = numberOfWaveformInTheList;
        listModeWavefornInfo = new ListModeWavefornInfo[numberOfElements];
        numberOfElements = 0;
        foreach (ListModeWavefornInfo i in this.waveform_dataGrid.Items)
        {
          listModeWavefornInfo[numberOfElements] = i;
          numberOfElements++;
        }
      }
    }

    /// <summary>
    /// This function handles the event back and forth between packet mode and normal mode.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void listMode_cmb_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      // Index 0 is List Mode, which clears the rows and unchecks continuous; index 1 checks
      // continuous.
      if (listMode_cmb.SelectedIndex == 0)
      {

        waveform_dataGrid.Items.Clear();
        listModeWavefornInfo = null;
        pktCont_checkbox.IsChecked = false;
      }
      else
      {
        pktCont_checkbox.IsChecked = true;
      }
    }

    /// <summary>
    /// This function handles the update the selected index click.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void updateSelectedIndex_btn_Click(object sender, RoutedEventArgs e)
    {
      // Needs a selected row, which holds because waveform_dataGrid_SelectionChanged enables this
      // button only then; the row is overwritten with the current settings and its file loaded for
      // its one-based position.
      int numberOfElement = waveform_dataGrid.SelectedIndex;
      ListModeWavefornInfo dataGridElement = listModeWavefornInfo[numberOfElement];
      dataGridElement.WaveformFile = wavfile;
      dataGridElement.ZeroWaveformFile = zerofile;

      dataGridElement.PatternName = Pattern_cmb.SelectedValue.ToString();
      dataGridElement.PatternNumber = selectedPattern;
      dataGridElement.Packet = Packet_IntNumEntBox.Value.Value;
      dataGridElement.Port = port;
      dataGridElement.Frequency = Freq_IntNumEntBox.Value.Value;
      dataGridElement.Power = (double)Power_DblNumEntBox.Value.Value;
      listModeWavefornInfo[numberOfElement] = dataGridElement;
      waveform_dataGrid.Items[numberOfElement] = dataGridElement;
      waveform_dataGrid.Items.Refresh();
      PerLoadWaveform(listModeWavefornInfo[numberOfElement].WaveformFile, false, numberOfElement + 1);
    }
    /// <summary>
    /// This event is used when a item in the datagrid is selected.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void waveform_dataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
    {
      if (waveform_dataGrid.SelectedIndex >= 0)
      {
        updateSelectedIndex_btn.IsEnabled = true;
      }
      else
      {
        updateSelectedIndex_btn.IsEnabled = false;
      }
    }
    #endregion
    #endregion
    #endregion
  }

}
