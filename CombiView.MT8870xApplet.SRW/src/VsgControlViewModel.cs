/*
 * Binds the VSG settings window to one VsgControl. Most properties read and write the control
 * directly, clamp numbers to its limits, and turn radio-button choices into its mode enums.
 * Changes flow back through VsgControlPropertyChangedHandler, which re-raises the control's
 * property names and the properties derived from them. The synchronization manager's collection
 * events rebuild the master list, and the capture control's Running changes are passed on to the
 * control. Instrument calls go through Run, so a failure is logged and shown instead of escaping.
 * The constructor hands the port selectors to the control before it is initialized and subscribes
 * to three events that Dispose must remove.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.VSG;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// View model of the VSG settings window: the VSG control of the applet, the port selectors of
    /// the window and the services the window uses.
    /// </summary>
    internal class VsgControlViewModel : BindableObject, IDisposable
    {
        private readonly PortSelector2 portSelector;
        private readonly PortSelector00 portSelector00;
        private readonly PortConfiguration portConfiguration;
        private readonly VsgControl vsgControl;
        private readonly VsgSynchronizationManager synchronizationManager;
        private readonly CaptureConfig captureConfig;
        private readonly CaptureControl captureControl;
        private readonly IDialogService dialogService;
        private readonly IFileDialogService fileDialogService;
        private readonly IMsgBoxService msgBoxService;
        private readonly IWaitCursorService waitCursorService;

        private const string Caption = "VSG Settings";

        /// <summary>
        /// The name token of each waveform type's files.
        /// </summary>
        private static readonly Dictionary<WaveformFileType, string> WaveformFileTokens = new Dictionary<WaveformFileType, string>
        {
            { WaveformFileType.wlan802_11a, "_ag" }, { WaveformFileType.wlan802_11b, "_b" }, { WaveformFileType.wlan802_11g, "_ag" },
            { WaveformFileType.wlan802_11n, "_n" }, { WaveformFileType.wlan802_11ac, "_ac" }, { WaveformFileType.wlan802_11ax, "_ax" },
            { WaveformFileType.wlan802_11be, "_be" }, { WaveformFileType.wlan802_11p, "_p" }, { WaveformFileType.bluetooth, "DH" },
            { WaveformFileType.bluetoothLe, "BLE" },
        };

        /// <summary>
        /// WLAN channels 1-14 (2.4 GHz) and 36-165 (5 GHz), Bluetooth channels 0-78.
        /// </summary>
        private static readonly List<FrequencyChannel> FrequencyChannels =
            Enumerable.Range(1, 13).Select(n => new FrequencyChannel(2407 + 5 * n, string.Format("{0} ({1} MHz)", n, 2407 + 5 * n)))
            .Concat(new[] { new FrequencyChannel(2484, "14 (2484 MHz)") })
            .Concat(new[] { 36, 40, 44, 48, 52, 56, 60, 64, 100, 104, 108, 112, 116, 120, 124, 128, 132, 136, 140, 149, 153, 157, 161, 165 }
                .Select(n => new FrequencyChannel(5000 + 5 * n, string.Format("{0} ({1} MHz)", n, 5000 + 5 * n))))
            .Concat(Enumerable.Range(0, 79).Select(n => new FrequencyChannel(2402 + n, string.Format("{0} - BT ({1} MHz)", n, 2402 + n))))
            .ToList();

        /// <summary>
        /// Filled once in the constructor from the module's capabilities and never changed
        /// afterwards.
        /// </summary>
        private readonly List<VsgSynchronizationMode> syncModes = new List<VsgSynchronizationMode>();
        /// <summary>
        /// Cached at construction. Unlike the power limits, which are read from the control on each
        /// set, these do not follow later changes in the control.
        /// </summary>
        private readonly int minimumFrequency;
        private readonly int maximumFrequency;
        private List<SynchronizationMasterDisplay> synchronizationMasters;
        private WaveformFileType waveformFileType;
        private bool isLoading;
        /// <summary>
        /// The choice between MHz entry and channel picking is kept only in this view model and
        /// starts as MHz entry.
        /// </summary>
        private bool isFrequencySelected = true;
        /// <summary>
        /// Kept here, not in the control; both this property's setter and Transmit consult it.
        /// </summary>
        private bool isTrackingVsa;
        private ListModeTableEntry selectedListModeEntry;

        public VsgControlViewModel(PortSelector2 portSelector, PortSelector00 portSelector00, PortConfiguration portConfiguration,
            VsgControl vsgControl, VsgSynchronizationManager synchronizationManager, CaptureConfig captureConfig, CaptureControl captureControl,
            IDialogService dialogService, IFileDialogService fileDialogService, IMsgBoxService msgBoxService, IWaitCursorService waitCursorService)
        {
            this.portSelector = portSelector;
            this.portSelector00 = portSelector00;
            this.portConfiguration = portConfiguration;
            this.vsgControl = vsgControl;
            this.synchronizationManager = synchronizationManager;
            this.captureConfig = captureConfig;
            this.captureControl = captureControl;
            this.dialogService = dialogService;
            this.fileDialogService = fileDialogService;
            this.msgBoxService = msgBoxService;
            this.waitCursorService = waitCursorService;

            // VsgControl reads the ticks of the 12-port selector back when its TxPort2 is set to "Off".
            vsgControl.vsgControlPortSelector2 = portSelector;
            vsgControl.vsgControlPortSelector00 = portSelector00;
            // Initialize runs only once per control, however many windows are opened on it. If it
            // fails, Run shows the error and construction goes on with the control uninitialized.
            if (!vsgControl.IsInitialized)
            {
                Run(vsgControl.Initialize);
            }

            // The window starts on the output port of the shared port configuration and overrides
            // whatever port the control held.
            vsgControl.TxPort = portConfiguration.OutputPort;
            portSelector.Update = vsgControl.VsgControlCheckbox;
            minimumFrequency = vsgControl.MinimumFrequency;
            maximumFrequency = vsgControl.MaximumFrequency;
            // None is always offered. Master is offered only on modules that can be masters,
            // Internal Slave on any slot but slot 1, and External Slave on every module that can
            // synchronize. So a slot-1 module that can be master offers None, Master and External
            // Slave.
            syncModes.Add(new VsgSynchronizationMode(VsgSyncMode.none, "None"));
            if (vsgControl.CanSyncronize)
            {
                if (vsgControl.CanBeSyncMaster)
                {
                    syncModes.Add(new VsgSynchronizationMode(VsgSyncMode.master, "Master"));
                }

                if (vsgControl.ModuleSlotNumber != 1)
                {
                    syncModes.Add(new VsgSynchronizationMode(VsgSyncMode.intSlave, "Internal Slave"));
                }

                syncModes.Add(new VsgSynchronizationMode(VsgSyncMode.extSlave, "External Slave"));
            }

            // Called directly first so synchronizationMasters is never null when bindings read
            // SelectedSynchronizationMaster; the method ignores its arguments.
            UpdateSynchronizationMasters(null, null);
            // These subscriptions tie this view model to longer-lived objects, and Dispose removes
            // each one.
            vsgControl.PropertyChanged += VsgControlPropertyChangedHandler;
            synchronizationManager.CollectionChanged += UpdateSynchronizationMasters;
            captureControl.PropertyChanged += CaptureControlPropertyChangedHandler;

            // Transmit is offered only while RF is off and no refresh is running. Stop is offered
            // while RF is on or while a slave is armed and waiting for its trigger.
            TransmitCommand = new DelegateCommand(a => Transmit(), a => vsgControl.RfState == VsgOnOff.Off && !IsLoading);
            StopCommand = new DelegateCommand(a => Run(vsgControl.StopTransmission), a => vsgControl.RfState == VsgOnOff.On || vsgControl.IsArmed);
            CloseCommand = new DelegateCommand(a => CloseAction());
            RefreshCommand = new DelegateCommand(a => RefreshWaveformFiles(), a => !IsLoading);
            WaveformInfoCommand = new DelegateCommand(a => ShowWaveformInformation(), a => SelectedWaveformFile != null);
            // Adding stops at ListModeTable.MaximumTableEntries. The new entry takes the current
            // file, pattern, frequency, power, packet count and port state.
            AddToListCommand = new DelegateCommand(a => ListModeTable.Add(CreateListModeTableEntry()),
                a => SelectedWaveformFile != null && ListModeTable.Count < ListModeTable.MaximumTableEntries);
            RemoveFromListCommand = new DelegateCommand(a => ListModeTable.Remove(SelectedListModeEntry), a => SelectedListModeEntry != null);
            // Replaces the selected entry in place with one built from the current settings, so it
            // keeps its position in the table.
            UpdateSelectedEntryCommand = new DelegateCommand(a => ListModeTable[ListModeTable.IndexOf(SelectedListModeEntry)] = CreateListModeTableEntry(),
                a => SelectedListModeEntry != null && SelectedWaveformFile != null);
            // IndexOf gives -1 when nothing is selected, so Up is disabled then as well as on the
            // first entry. Down checks for null itself, because -1 would pass its bound check.
            MoveSelectedEntryUpCommand = new DelegateCommand(a => MoveSelectedEntry(-1), a => ListModeTable.IndexOf(SelectedListModeEntry) > 0);
            MoveSelectedEntryDownCommand = new DelegateCommand(a => MoveSelectedEntry(1),
                a => SelectedListModeEntry != null && ListModeTable.IndexOf(SelectedListModeEntry) < ListModeTable.Count - 1);
            // Save and Clear need at least one entry; Load is always offered.
            SaveListCommand = new DelegateCommand(a => SaveOrLoadList(true), a => ListModeTable.Count > 0);
            LoadListCommand = new DelegateCommand(a => SaveOrLoadList(false));
            ClearListCommand = new DelegateCommand(a => ListModeTable.Clear(), a => ListModeTable.Count > 0);
        }

        /// <summary>
        /// Set by the window; closes it.
        /// </summary>
        public Action CloseAction { get; set; }

        #region Settings of the VSG control

        public IEnumerable<VsgSynchronizationMode> SyncModes => syncModes;

        /// <summary>
        /// Unlike the other setters here, this one goes through Run, so a rejected mode is shown in
        /// a message box instead of reaching the binding.
        /// </summary>
        public VsgSyncMode SyncMode { get => vsgControl.SyncMode; set => Run(() => vsgControl.SyncMode = value); }

        public bool IsExternalSlave => vsgControl.SyncMode == VsgSyncMode.extSlave;

        /// <summary>
        /// The registered synchronization masters other than this VSG.
        /// </summary>
        public IEnumerable<SynchronizationMasterDisplay> SynchronizationMasters => synchronizationMasters;

        public SynchronizationMasterDisplay SelectedSynchronizationMaster
        {
            get
            {
                // Matches by serial number because the list holds display objects that are rebuilt
                // on every change of the masters. With no master, or one no longer listed, the
                // result is null.
                VsgControl master = vsgControl.SynchronizationMaster;
                return synchronizationMasters.FirstOrDefault(d => master != null && d.SerialNumber == master.ModuleSerialNumber);
            }
            set
            {
                // The list is rebuilt when masters come and go, which clears the selection: that leaves the master as it is.
                if (value != null)
                {
                    // The manager turns the serial number back into that master's VsgControl.
                    vsgControl.SynchronizationMaster = synchronizationManager.GetMasterFor(value.SerialNumber);
                }
            }
        }

        public bool IsTrackingsynchronizationMaster
        {
            get { return vsgControl.IsTrackingsynchronizationMaster; }
            set { vsgControl.IsTrackingsynchronizationMaster = value; }
        }

        public bool CanTracksynchronizationMaster => vsgControl.CanTracksynchronizationMaster;

        public VsgModulationType Modulation { get => vsgControl.Modulation; set => vsgControl.Modulation = value; }

        /// <summary>
        /// The waveform type that filters the waveform files offered.
        /// </summary>
        public WaveformFileType WaveformFileType
        {
            get { return waveformFileType; }
            set
            {
                // Raising WaveformFiles and then SelectedWaveformFile makes the list re-filter and
                // re-find the control's file. If the filter leaves that file out, the list clears
                // its selection, which the SelectedWaveformFile setter ignores.
                waveformFileType = value;
                OnPropertyChanged(() => WaveformFileType);
                OnPropertyChanged(() => WaveformFiles);
                OnPropertyChanged(() => SelectedWaveformFile);
            }
        }

        /// <summary>
        /// The waveform files in mass storage whose name holds the token of the waveform type, as "_ag" in
        /// "MV887030A_ag_36_1000"; zero waveforms are left out.
        /// </summary>
        public IEnumerable<WaveformFile> WaveformFiles
        {
            get
            {
                // Every type other than all needs an entry in WaveformFileTokens, or the lookup
                // throws. 802.11a and 802.11g share "_ag", so both show the same files. The match
                // is a case-sensitive substring test anywhere in the name, and the result is
                // ordered by file name.
                return vsgControl.WaveformFiles
                    .Where(w => !w.IsZeroWaveform && (waveformFileType == WaveformFileType.all || w.FileName.Contains(WaveformFileTokens[waveformFileType])))
                    .OrderBy(w => w.FileName);
            }
        }

        public WaveformFile SelectedWaveformFile
        {
            get { return vsgControl.SelectedWaveformFile; }
            set
            {
                // A list that leaves the file out, rebuilt or filtered, clears the selection: that leaves the VSG's file as it is.
                if (value != null)
                {
                    vsgControl.SelectedWaveformFile = value;
                }
            }
        }

        /// <summary>
        /// Null while no file is selected; the handler raises it again whenever the control's file
        /// changes.
        /// </summary>
        public IEnumerable<WaveformPattern> Patterns => SelectedWaveformFile == null ? null : SelectedWaveformFile.Patterns;

        public int SelectedPatternGroupNumber { get => vsgControl.SelectedPatternGroupNumber; set => vsgControl.SelectedPatternGroupNumber = value; }

        /// <summary>
        /// True while the waveform files are read again from the instrument.
        /// </summary>
        public bool IsLoading
        {
            get { return isLoading; }
            private set
            {
                isLoading = value;
                OnPropertyChanged(() => IsLoading);
            }
        }

        /// <summary>
        /// The MU887002A offers 12 ports to tick (PortSelector2), other models one of 4 (PortSelector00).
        /// </summary>
        public bool IsTwelvePortModel => vsgControl.moduleName == "MU887002A";

        /// <summary>
        /// The two flags are always opposite, so exactly one of the two port selectors is shown.
        /// </summary>
        public bool IsFourPortModel => !IsTwelvePortModel;

        public TestPort TxPort
        {
            get { return vsgControl.TxPort; }
            set
            {
                // TxPort2 carries the port as text. On the 12-port model, ReadPortSelection
                // replaces it with "Off" before a transmission or a new list entry.
                vsgControl.TxPort = value;
                vsgControl.TxPort2 = value.ToString();
            }
        }

        public bool IsSingleShot
        {
            get { return vsgControl.TransmissionMode == VsgTransmissionMode.singleShot; }
            set { SetIfChecked(value, () => vsgControl.TransmissionMode = VsgTransmissionMode.singleShot); }
        }

        public bool IsContinuous
        {
            get { return vsgControl.TransmissionMode == VsgTransmissionMode.continuous; }
            set { SetIfChecked(value, () => vsgControl.TransmissionMode = VsgTransmissionMode.continuous); }
        }

        public bool IsListMode
        {
            get { return vsgControl.TransmissionMode == VsgTransmissionMode.list; }
            set { SetIfChecked(value, () => vsgControl.TransmissionMode = VsgTransmissionMode.list); }
        }

        /// <summary>
        /// The frequency is entered in MHz when true, else picked as a channel.
        /// </summary>
        public bool IsFrequencySelected
        {
            get { return isFrequencySelected; }
            set
            {
                // IsChannelSelected is the inverse flag behind the second radio button, so it must
                // be raised together with this one.
                isFrequencySelected = value;
                OnPropertyChanged(() => IsFrequencySelected);
                OnPropertyChanged(() => IsChannelSelected);
            }
        }

        public bool IsChannelSelected { get => !isFrequencySelected; set => IsFrequencySelected = !value; }

        /// <summary>
        /// The frequency in MHz, kept within the limits of the module.
        /// </summary>
        public int Frequency
        {
            // The cast drops any fractional MHz the control holds.
            get { return (int)vsgControl.Frequency; }
            // Out-of-range input is clamped, not rejected: were the limits 2400 and 6000, an entry
            // of 7000 would be stored as 6000 and 100 as 2400.
            set { vsgControl.Frequency = Math.Max(minimumFrequency, Math.Min(maximumFrequency, value)); }
        }

        public IEnumerable<FrequencyChannel> Channels => FrequencyChannels;

        public FrequencyChannel SelectedChannel
        {
            // The first channel with the control's exact frequency wins, so 2412 MHz shows as WLAN
            // channel 1 (2407 + 5 × 1), not Bluetooth channel 10 (2402 + 10). A frequency on no
            // channel gives null. The list covers 2412–2472 and 2484 MHz for WLAN 1–14, 5180–5825
            // MHz for 36–165, and 2402–2480 MHz for Bluetooth 0–78.
            get { return FrequencyChannels.FirstOrDefault(c => c.Frequency == vsgControl.Frequency); }
            set
            {
                // Null arrives when the frequency matches no channel or when the list clears its
                // selection; the frequency then stays as it is.
                if (value != null)
                {
                    vsgControl.Frequency = value.Frequency;
                }
            }
        }

        /// <summary>
        /// When true, the frequency follows the first capture segment of the analyser (VSA) at each transmission.
        /// </summary>
        public bool IsTrackingVsa
        {
            get { return isTrackingVsa; }
            set
            {
                // The setter applies tracking at once, and Transmit applies it again, so capture
                // changes made in between are still followed.
                isTrackingVsa = value;
                OnPropertyChanged(() => IsTrackingVsa);
                TrackVsa();
            }
        }

        public int NumberOfPackets
        {
            get { return vsgControl.NumberOfPackets; }
            // Clamped to the control's static packet-count limits, the same way the frequency is
            // clamped.
            set { vsgControl.NumberOfPackets = Math.Max(VsgControl.MinimumNumberOfPackets, Math.Min(VsgControl.MaximumNumberOfPackets, value)); }
        }

        /// <summary>
        /// The power level in dBm, within the limits of the port, frequency and path loss.
        /// </summary>
        public double PowerLevel
        {
            get { return vsgControl.PowerLevel; }
            // The limits are read from the control at each set, not cached like the frequency
            // limits.
            set { vsgControl.PowerLevel = Math.Max(vsgControl.MinimumPowerLevel, Math.Min(vsgControl.MaximumPowerLevel, value)); }
        }

        public string PathLossState => vsgControl.IsPathLossCorrectionApplied ? "On" : "Off";

        public ListModeTable ListModeTable => vsgControl.ListModeTable;

        public ListModeTableEntry SelectedListModeEntry
        {
            get { return selectedListModeEntry; }
            set
            {
                selectedListModeEntry = value;
                OnPropertyChanged(() => SelectedListModeEntry);
            }
        }

        public bool IsListOnce
        {
            get { return vsgControl.ListTransmissionMode == ListTransmissionMode.once; }
            set { SetIfChecked(value, () => vsgControl.ListTransmissionMode = ListTransmissionMode.once); }
        }

        public bool IsListContinuous
        {
            get { return vsgControl.ListTransmissionMode == ListTransmissionMode.continuously; }
            set { SetIfChecked(value, () => vsgControl.ListTransmissionMode = ListTransmissionMode.continuously); }
        }

        /// <summary>
        /// Shown while an armed slave waits for the trigger of its master.
        /// </summary>
        public string TriggerMessage => vsgControl.IsArmed ? "Waiting for trigger..." : string.Empty;

        #endregion

        #region Commands

        public ICommand TransmitCommand { get; private set; }
        public ICommand StopCommand { get; private set; }
        public ICommand CloseCommand { get; private set; }
        public ICommand RefreshCommand { get; private set; }
        public ICommand WaveformInfoCommand { get; private set; }
        public ICommand AddToListCommand { get; private set; }
        public ICommand RemoveFromListCommand { get; private set; }
        public ICommand UpdateSelectedEntryCommand { get; private set; }
        public ICommand MoveSelectedEntryUpCommand { get; private set; }
        public ICommand MoveSelectedEntryDownCommand { get; private set; }
        public ICommand SaveListCommand { get; private set; }
        public ICommand LoadListCommand { get; private set; }
        public ICommand ClearListCommand { get; private set; }

        #endregion

        /// <summary>
        /// Unsubscribes the three handlers added by the constructor, so the control, manager and
        /// capture control stop calling into a closed window, and drops the close delegate.
        /// </summary>
        public void Dispose()
        {
            vsgControl.PropertyChanged -= VsgControlPropertyChangedHandler;
            synchronizationManager.CollectionChanged -= UpdateSynchronizationMasters;
            captureControl.PropertyChanged -= CaptureControlPropertyChangedHandler;
            this.CloseAction = null;
        }

        /// <summary>
        /// Starts the generator with the settings made: VsgControl.StartTransmission sends them with the start.
        /// </summary>
        private void Transmit()
        {
            waitCursorService.Show();
            // Runs before the start, so the settings sent with StartTransmission already hold the
            // analyser's frequency.
            TrackVsa();
            Run(() =>
            {
                // Port selection and start share one Run: a failure in either is shown once, and
                // the start is skipped if the port step throws.
                ReadPortSelection();
                vsgControl.StartTransmission();
            });

            // Read even when the start failed. Only ARB modulation with a missing license or a
            // different sampling rate raises a warning; other statuses pass silently.
            WaveformFileLoadingStatus status = vsgControl.LastLoadingStatus;
            if (Modulation == VsgModulationType.arb && (status == WaveformFileLoadingStatus.licenseRequired || status == WaveformFileLoadingStatus.differentSamplingRate))
            {
                msgBoxService.ShowWarning(Caption, string.Format("The waveform file could not be loaded ({0}).", status));
            }
        }

        /// <summary>
        /// Runs an instrument action, showing its failure instead of letting it end the window.
        /// </summary>
        private void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                // Any exception is caught here, not only instrument errors. The caller carries on
                // after Run either way.
                SRWApplet.LogException("CombiView SRW Applet encountered the following error in the VSG settings", ex);
                msgBoxService.ShowError(Caption, ex.Message);
            }
        }

        /// <summary>
        /// A radio button sets its mode when checked; the one unchecked beside it changes nothing.
        /// </summary>
        private static void SetIfChecked(bool isChecked, Action setMode)
        {
            if (isChecked)
            {
                setMode();
            }
        }

        private void TrackVsa()
        {
            // Does nothing when tracking is off or no capture segment is configured. Only segment
            // 0 is used, so with segments at 2412 and 5180 MHz the VSG goes to 2412.
            if (isTrackingVsa && captureConfig.Count > 0)
            {
                vsgControl.Frequency = captureConfig[0].FrequencyMHz;
            }
        }

        /// <summary>
        /// On the 12-port model, TxPort2 "Off" makes VsgControl take the ports ticked in PortSelector2.
        /// </summary>
        private void ReadPortSelection()
        {
            if (IsTwelvePortModel)
            {
                // Four-port models keep the port text set through TxPort.
                vsgControl.TxPort2 = TestPort.Off.ToString();
            }
        }

        private async void RefreshWaveformFiles()
        {
            // IsLoading disables Transmit and Refresh until the read ends, whether it fails or
            // not.
            IsLoading = true;
            try
            {
                // The read runs on a worker thread so the window stays responsive. The await
                // resumes on the calling context before the properties below are touched.
                await Task.Run(() => vsgControl.RefreshWaveformFiles());
            }
            catch (Exception ex)
            {
                // Unlike Run, this path only shows the error and does not log it.
                msgBoxService.ShowError(Caption, ex.Message);
            }

            IsLoading = false;
            OnPropertyChanged(() => WaveformFiles);

            // The rebuilt list holds new files: the VSG keeps its file as the one with the same path.
            if (SelectedWaveformFile != null)
            {
                // Matches by RelativeFilePath. If the refreshed files no longer hold that path,
                // FirstOrDefault gives null, the setter ignores it, and the control keeps its
                // earlier file object.
                SelectedWaveformFile = vsgControl.WaveformFiles.FirstOrDefault(w => w.RelativeFilePath == SelectedWaveformFile.RelativeFilePath);
            }
        }

        private void ShowWaveformInformation()
        {
            WaveformFileInformation information = SelectedWaveformFile.FileInformation;
            // The view is mapped to this information object only for the dialog's lifetime and is
            // unmapped once ShowDialog returns.
            dialogService.Map(new WaveformInformationView(), information);
            dialogService.ShowDialog(information);
            dialogService.Unmap(information);
        }

        private ListModeTableEntry CreateListModeTableEntry()
        {
            // Runs first, so the port state stored with the entry follows the same rule as a
            // transmission.
            ReadPortSelection();
            // The entry stores the pattern's position in the file, not its group number. For
            // groups 1, 2 and 3 with group 2 selected, the index is 1; a group not in the file
            // gives -1, which is stored as 0.
            int patternIndex = SelectedWaveformFile.Patterns.ToList().FindIndex(p => p.GroupNumber == SelectedPatternGroupNumber);
            return new ListModeTableEntry(SelectedWaveformFile, Math.Max(patternIndex, 0), vsgControl.Frequency, PowerLevel, NumberOfPackets,
                vsgControl.VsgControlCheckbox);
        }

        private void MoveSelectedEntry(int offset)
        {
            ListModeTableEntry entry = SelectedListModeEntry;
            int index = ListModeTable.IndexOf(entry);
            // Reached only when the command's check allows it, so index + offset stays inside the
            // table.
            ListModeTable.Move(index, index + offset);
            // Set again after the move, so the same entry stays selected and its change is raised
            // for the move commands' checks.
            SelectedListModeEntry = entry;
        }

        private void SaveOrLoadList(bool save)
        {
            const string Filter = "List mode table (*.xml)|*.xml";
            // A cancelled dialog gives null or empty, and nothing is read or written.
            string fileName = save ? fileDialogService.SaveFileDialog(string.Empty, string.Empty, "xml", true, Filter)
                : fileDialogService.OpenFileDialog(string.Empty, "xml", Filter);
            if (string.IsNullOrEmpty(fileName))
            {
                return;
            }

            Run(() =>
            {
                // Save and Load report ordinary failures through the status object, whose message
                // is shown. An exception is logged and shown by Run.
                ListModeTableSaveLoadStatus status = save ? ListModeTable.Save(fileName) : ListModeTable.Load(fileName);
                if (status.Code != ListModeTableSaveLoadStatusCode.success)
                {
                    msgBoxService.ShowError(Caption, status.Message);
                }
            });
        }

        private void UpdateSynchronizationMasters(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Compared by reference to leave this control out. Each entry reads like "Slot 3
            // (serial)" for a master in slot 3.
            synchronizationMasters = synchronizationManager.VsgSynchronizationMasters.Where(m => m != vsgControl)
                .Select(m => new SynchronizationMasterDisplay
                {
                    SerialNumber = m.ModuleSerialNumber,
                    DisplayText = string.Format("Slot {0} ({1})", m.ModuleSlotNumber, m.ModuleSerialNumber)
                }).ToList();
            // SelectedSynchronizationMaster is raised too, because its getter matches against the
            // rebuilt list.
            OnPropertyChanged(() => SynchronizationMasters);
            OnPropertyChanged(() => SelectedSynchronizationMaster);
        }

        /// <summary>
        /// Passes the changes of the VSG control on under the names of this view model.
        /// </summary>
        private void VsgControlPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // Each control name is raised unchanged and reaches the property of the same name
            // here, such as SyncMode, Frequency or PowerLevel. The cases below add the properties
            // derived from it.
            OnPropertyChanged(e.PropertyName);
            switch (e.PropertyName)
            {
                case "SyncMode":
                    OnPropertyChanged(() => IsExternalSlave);
                    break;
                case "SynchronizationMaster":
                    OnPropertyChanged(() => SelectedSynchronizationMaster);
                    OnPropertyChanged(() => CanTracksynchronizationMaster);
                    break;
                case "SelectedWaveformFile":
                    OnPropertyChanged(() => Patterns);
                    break;
                case "TransmissionMode":
                    OnPropertyChanged(() => IsSingleShot);
                    OnPropertyChanged(() => IsContinuous);
                    OnPropertyChanged(() => IsListMode);
                    break;
                case "Frequency":
                    // Any frequency change, whether typed, tracked or picked as a channel,
                    // re-selects the matching channel.
                    OnPropertyChanged(() => SelectedChannel);
                    break;
                case "IsPathLossCorrectionApplied":
                    OnPropertyChanged(() => PathLossState);
                    break;
                case "ListTransmissionMode":
                    OnPropertyChanged(() => IsListOnce);
                    OnPropertyChanged(() => IsListContinuous);
                    break;
                case "IsArmed":
                    OnPropertyChanged(() => TriggerMessage);
                    break;
            }
        }

        /// <summary>
        /// The VSG control turns OPC checking off on the shared session while the analyser captures.
        /// </summary>
        private void CaptureControlPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // Only Running is handled, and the new state is read from the capture control rather
            // than from the event.
            if (e.PropertyName == "Running")
            {
                vsgControl.VsaRunningStateHasChanged(captureControl.Running);
            }
        }
    }
}
