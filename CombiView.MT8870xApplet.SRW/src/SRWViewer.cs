/*
 * Builds the SRW viewer that sits between the host UI and the SRWApplet. It turns each
 * CaptureSegment of the applet's capture configuration into an analysis-settings object and keeps
 * these in an observable list plus a segment-to-settings map. It then links related settings into
 * MIMO, 80+80 SISO and 80+80 T-MIMO groups whose removal and grouping depend on their positions in
 * that list. It also builds the File, Help, Tools/Diagnostics and VSG menus and opens child
 * windows through the base viewer's show events. The applet's collection and configuration events
 * drive adding, removing and regrouping, while the capture Running flag switches most menu items
 * off and back on. Diagnostics commands fetch IQ data from the instrument in blocks into files, or
 * send saved captures back as binary commands.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Media;
using Rendalor.SELNOVAN.CombiView.Applet;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Interfaces;
using Rendalor.SELNOVAN.CombiView.Interfaces.CaptureTrace;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.VSG;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureTrace;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Instrument;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using System.ComponentModel.Composition;
using System.Diagnostics;
using Microsoft.Win32;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// SRW Viewer
    /// </summary>
    public class SRWViewer
        : BaseViewer, IViewerClosureManagement
    {
        private const int MinNumberOfPacketsForConstellationDataFile = 2;
        private const int MaxNumberOfPacketsForConstellationDataFile = 20;

        /// <summary>
        /// Largest block requested from the instrument in one IqData fetch, in the units the fetch
        /// uses for offset and length. LoadIqData also uses it as the largest number of file bytes
        /// sent in one load command. For example, a span of 12,000,000 is fetched as blocks of
        /// 5,000,000, 5,000,000 and 2,000,000.
        /// </summary>
        private const int MaxIqDataBlockSize = 5000000;
        /// <summary>
        /// Suffixes appended to the capture name to form the three capture file names. SaveCapture
        /// and LoadCapture both build names from these same constants, so the two stay in step.
        /// Changing a suffix makes folders written with the earlier suffix fail the existence
        /// checks in LoadCapture.
        /// </summary>
        private const string IqInfoFileType = "IqInfo.txt";
        private const string IqDataFileType = "IqData.bin";
        private const string SettingsFileType = "Settings.xml";
        /// <summary>
        /// A single CaptureSystem object is exposed to the host both as CaptureControl and as
        /// TriggerIndicator.
        /// </summary>
        private CaptureSystem captureControlSystem;
        /// <summary>
        /// Trace view of the capture. The add and remove paths for settings clear it, so the
        /// constructor must create it before CreateAnalysisSettings runs.
        /// </summary>
        private CaptureTraceView captureTraceView;
        /// <summary>
        /// Settings in the same order as the applet's segments. The grouping and group-removal
        /// methods depend on positions in this list: masters come before their slaves, and
        /// primaries come before their secondaries.
        /// </summary>
        private ObservableCollection<IAnalysisSettings> analysisSettings;
        private SRWApplet applet;
        private Mt8870xSrw mt8870xSrw;
        /// <summary>
        /// Maps each capture segment to the settings created for it. Remove events and layout
        /// requests arrive as segments and are resolved through this map. The add and remove
        /// methods keep it in step with analysisSettings.
        /// </summary>
        private Dictionary<CaptureSegment, IAnalysisSettings> segmentToAnalysisDictionary;

        /// <summary>
        /// Path of the last settings file that was loaded or saved without error. Save writes to it
        /// directly, and an empty value makes Save behave like Save As by opening a dialog.
        /// </summary>
        private string settingsFilePath;

        //GUI Start
        private AppletMenuItem openFileMenuItem;
        private AppletMenuItem saveFileMenuItem;
        private AppletMenuItem saveAsFileMenuItem;
        private AppletMenuItem clearLogMenuItem;
        private AppletMenuItem downloadLogMenuItem;
        private AppletMenuItem srwVersionMenuItem;
        private AppletMenuItem downloadIqDataMenuItem;
        private AppletMenuItem viewCapturePowerProfileMenuItem;
        private AppletMenuItem saveCaptureMenuItem;
        private AppletMenuItem loadCaptureMenuItem;
        /// <summary>
        /// Check mark mirrors applet.recalculate; RecalculateCapture updates it after each toggle.
        /// </summary>
        private AppletMenuCheckableItem recalculateCaptureMenuItem;
        private AppletMenuItem referenceFileGeneratorMenuItem; // launch composite MIMO reference file generator
        private AppletMenuItem trueMimoStatusMenuItem;
        /// <summary>
        /// Status bar text showing whether measurement recalculation is on; the constructor creates
        /// it with empty text.
        /// </summary>
        private AppletStatusBarItem recalculateStatusBarItem;
        private AppletMenuItem advancedConfigurationMenuItem;
        private AppletMenuItem calibrationMenuItem;
        private AppletMenuItem testCommandMenuItem;

        //GUI End
        private bool canDeleteAnalysisSettings;
        /// <summary>
        /// Both capability flags are set to true once by ConfigureAnalysisSettings and do not
        /// change afterwards.
        /// </summary>
        private bool canDisableAnalysisSettings;

        /// <summary>
        /// Both start true. DisableMenuItems and EnableMenuItems flip them while a capture runs and
        /// while a settings file is being loaded or saved, and each change raises PropertyChanged.
        /// </summary>
        private bool isDeleteAnalysisSettingsEnabled = true;
        private bool isDisableAnalysisSettingsEnabled = true;
        private bool settingsAreNumbered;

        // VSG Screen and Menu variables
        private AppletMenuItem vsgSettingsMenuItem;

        private AppletMenuItem waveformFileGeneratorMenuItem;

        private AppletMenuItem waveformFileManagerMenuItem;
        private VsgControlView vsgSettingsWindow;
        private VsgControlViewModel vsgViewModel;
        private PortConfiguration portConfiguration;
        private PacketGeneratorWindow vsgWaveformFileGeneratorWindow;
        private FileManager vsgWaveformFileManagerWindow;

        private ReferenceFileGeneratorView referenceFileGeneratorWindow;
        private ReferenceFileGeneratorViewModel referenceFileGeneratorViewModel;

        private CapturePowerProfileView capturePowerProfileWindow;
        private CapturePowerProfileViewModel capturePowerProfileViewModel;

        private AdvancedConfigurationWindow advancedConfigurationWindow;
        private AdvancedConfigurationViewModel advancedConfigurationViewModel;

        private CalibrationDialog calibrationDialog;
        private CalibrationViewModel calibrationViewModel;

        private TestCommandDialog testCommandDialog;
        private TestCommandViewModel testCommandViewModel;

        /// <summary>
        /// When false, the downconversion method field is hidden on every segment whose standard
        /// allows a user choice. CreateAnalysisSettings seeds the flag from the configured
        /// segments, and the advanced configuration dialog updates it later.
        /// </summary>
        private bool canSetDownconversionMethod;

        /// <summary>
        /// Set at the end of the first Dispose, so later calls skip straight to the base
        /// implementation.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Target path for SaveConstellationDataToFile. It stays empty until a caller sets
        /// ConstallationSaveLocation.
        /// </summary>
        private string constallationSaveLocation = string.Empty;

        #region Constructor

        /// <summary>
        /// Order matters here. The capture control and trace view are created before
        /// CreateAnalysisSettings because adding settings clears the trace view. The menus are
        /// created before the applet events are hooked, because the Running handler disables and
        /// enables menu items that must already exist.
        /// </summary>
        public SRWViewer(SRWApplet applet, BaseAppletNodeInformation parentAppletInfo)
            : base(parentAppletInfo, 310)
        {
            this.settingsFilePath = string.Empty;
            this.applet = applet;
            // Driver object used throughout the viewer for instrument identity checks, IQ fetches,
            // True MIMO disconnects and raw binary writes.
            this.mt8870xSrw = applet.Mt8870xSrw;

            CreateCaptureControl();
            CreateCaptureTraceInfo();
            CreateAnalysisSettings();
            CreatePathLossConfiguration();
            CreateMenu();
            CreateStatusBar();

            // Every handler attached here is detached again in Dispose. When an event is added to
            // this list, the matching line belongs there too.
            this.applet.CaptureControl.PropertyChanged += CaptureControlPropertyChanged;
            this.applet.CaptureConfig.PropertyChanged += CaptureConfigPropertyChanged;
            // The group events rebuild the links between settings after the configuration changes.
            // Each 80+80 handler re-checks its mode before regrouping. The MIMO handler does not
            // check the mode and takes its default-port flag from the event args.
            this.applet.CaptureConfig.GroupMimoSettingsEvent += CaptureConfigGroupMimoSettings;
            this.applet.CaptureConfig.GroupSequential80_80SisoSettingsEvent += CaptureConfigGroupSequential80_80SisoSettings;
            this.applet.CaptureConfig.GroupConcurrent80_80SisoSettingsEvent += CaptureConfigGroupConcurrent80_80SisoSettings;
            this.applet.CaptureConfig.GroupSequential80_80TMimoSettingsEvent += CaptureConfigGroupSequential80_80TMimoSettings;
            this.applet.CaptureConfig.GroupConcurrent80_80TMimoSettingsEvent += CaptureConfigGroupConcurrent80_80TMimoSettings;
            // Layout requests and restores from the capture configuration are translated from
            // segments to settings and forwarded to the base viewer.
            this.applet.CaptureConfig.RequestResultWindowsLayout += OnCaptureConfigRequestResultWindowsLayout;
            this.applet.CaptureConfig.RestoreResultWindowsLayout += OnCaptureConfigRestoreResultWindowsLayout;
        }

        #endregion Constructor

        #region IViewerClosureManagement

        /// <summary>
        /// Raised once the abort started by CanViewerClose has finished, signalling that the viewer
        /// is ready to close.
        /// </summary>
        public event EventHandler ViewerClosing;

        /// <summary>
        /// Called when the main application is about to be closed.  This viewer is given
        /// a chance to cancel the close.
        /// </summary>
        /// <returns>True if the viewer doesn't mind the application being closed.</returns>
        /// <remarks>
        /// We don't want to cancel the close event and instead handle it asynchronously.
        /// Cancel until we know the viewer is ready
        /// </remarks>
        public bool CanViewerClose()
        {
            // With no capture running, closing proceeds at once. Otherwise this close attempt is
            // refused now and finished later through ViewerClosing.
            if (!applet.CaptureControl.Running)
                return true;

            // Add a worker to wait for captures to be aborted
            // so we can close gracefully.
            BackgroundWorker viewerCloseWorker = new BackgroundWorker();
            // Runs on a worker thread. It asks the capture to abort and, if a capture task exists,
            // blocks that worker until the task ends, so ViewerClosing is only raised once the
            // capture has stopped.
            viewerCloseWorker.DoWork += (object a, DoWorkEventArgs d) =>
            {
                applet.CaptureControl.AbortCapture();
                if (applet.CaptureControl.CaptureTask != null)
                {
                    applet.CaptureControl.CaptureTask.Wait();
                }
            };
            // BackgroundWorker raises RunWorkerCompleted after DoWork returns, even when DoWork
            // threw, so ViewerClosing fires even if the abort failed. When the worker is started
            // from the UI thread, this event comes back on that thread.
            viewerCloseWorker.RunWorkerCompleted += (object a, RunWorkerCompletedEventArgs d) =>
            {
                ViewerClosing.Invoke(this, EventArgs.Empty);
            };
            viewerCloseWorker.RunWorkerAsync();

            // Returning false cancels this close attempt; the later ViewerClosing event is what
            // reports readiness.
            return false;
        }


        #endregion IViewerClosureManagement

        #region Properties

        public override ObservableCollection<IAnalysisSettings> AnalysisSettingsCollection
        {
            get { return analysisSettings; }
        }

        /// <summary>
        /// Returns the same object as TriggerIndicator.
        /// </summary>
        public override ICaptureControl CaptureControl
        {
            get { return captureControlSystem; }
        }

        public override ITraceInfo CaptureTrace
        {
            get { return captureTraceView; }
        }

        public override ITriggerIndicator TriggerIndicator
        {
            get { return captureControlSystem; }
        }

        public override IErrorReporter ErrorReporter
        {
            get { return applet.ErrorReporter; }
        }

        /// <summary>
        /// Fixed capability; the Is...Enabled properties below carry the state that changes while
        /// captures run.
        /// </summary>
        public override bool CanDeleteAnalysisSettings
        {
            get { return canDeleteAnalysisSettings; }
        }

        public override bool CanDisableAnalysisSettings
        {
            get { return canDisableAnalysisSettings; }
        }

        public override bool IsDeleteAnalysisSettingsEnabled
        {
            get { return isDeleteAnalysisSettingsEnabled; }
            set
            {
                // Raises PropertyChanged only on a real change, so repeated calls from
                // DisableMenuItems or EnableMenuItems do not flood bound views.
                if (isDeleteAnalysisSettingsEnabled != value)
                {
                    isDeleteAnalysisSettingsEnabled = value;
                    OnPropertyChanged("IsDeleteAnalysisSettingsEnabled");
                }
            }
        }

        public override bool IsDisableAnalysisSettingsEnabled
        {
            get { return isDisableAnalysisSettingsEnabled; }
            set
            {
                // Same change-only notification as IsDeleteAnalysisSettingsEnabled.
                if (isDisableAnalysisSettingsEnabled != value)
                {
                    isDisableAnalysisSettingsEnabled = value;
                    OnPropertyChanged("IsDisableAnalysisSettingsEnabled");
                }
            }
        }

        public override bool SettingsAreNumbered
        {
            get { return settingsAreNumbered; }
        }

        /// <summary>
        /// Stores the path exactly as given; no checks are made here or in
        /// SaveConstellationDataToFile.
        /// </summary>
        public string ConstallationSaveLocation
        {
            get { return constallationSaveLocation; }
            set { constallationSaveLocation = value; }
        }

        /// <summary>
        /// The capture holds constellation data that can be saved (a single OFDM auto-id segment with packets).
        /// </summary>
        public bool CanSaveConstellationDataFile()
        {
            // Saving is available only when the reference file generator control reports the valid
            // status; every other status makes it false.
            return applet.ReferenceFileGeneratorControl.ConstellationDataStatus == Applet.ReferencFileGenerator.ConstellationDataStatus.valid;
        }

        /// <summary>
        /// Saves the captured constellation data to ConstallationSaveLocation; false when there is none to save.
        /// </summary>
        public bool SaveConstellationDataToFile()
        {
            // Checks again at save time, so a caller that skipped CanSaveConstellationDataFile
            // gets false instead of a save attempt with no valid data.
            if (!CanSaveConstellationDataFile())
            {
                return false;
            }

            applet.ReferenceFileGeneratorControl.SaveConstellationDataToFile(constallationSaveLocation);
            return true;
        }

        #endregion Properties

        #region Public

        /// <summary>
        /// Called when the selected state of a signal analysis changes
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Trap all exceptions until we have dedicated exception objects for each type of error.")]
        public override void CaptureTracePacketSelected(IPacketInfo packet)
        {
            // Selection changes are ignored while a capture is running, so results are only loaded
            // from a finished capture.
            if (!applet.CaptureControl.Running)
            {
                if (packet.Selected)
                {
                    if (packet.MeasurementsAvailable)
                    {
                        try
                        {
                            // The cast to SegmentTraceInfo supplies the SegmentNumber that the
                            // result loader expects. Any other container type gives null, the
                            // property access then throws inside the try, and the user sees the
                            // message below.
                            SegmentTraceInfo segment = packet.SegmentContainer as SegmentTraceInfo;

                            int segmentToLoadNumber = segment.SegmentNumber;
                            // The packet number is passed 1-based, so the packet at Index 0 loads
                            // packet 1.
                            applet.ResultControl.LoadPacketResultsFrom(segmentToLoadNumber, packet.Index + 1);
                        }
                        catch (Exception e)
                        {
                            // The dialog numbers the segment from the container's zero-based Index
                            // plus one. The exception itself is also logged through
                            // SRWApplet.LogException.
                            string message = string.Format("An error occurred while obtaining the measurement result for segment {0} packet {1}.\r\n" +
                                                           "There may not be results available for this packet.  Please check the measurement settings and retry.\r\n",
                                                           packet.SegmentContainer.Index + 1, packet.Index + 1);
                            MessageBox.Show(message);
                            SRWApplet.LogException(message, e);
                        }
                    }
                    else
                    {
                        // Don't allow this packet to be selected.
                        packet.Selected = false;

                        // Try to select the first packet of this capture
                        if (applet.ResultControl.SelectedPacketIndex > 0)
                        {
                            // A packet without measurements is deselected, and the packet at
                            // SelectedPacketIndex - 1 in the same segment is selected instead. For
                            // example, a value of 3 selects the packet at index 2. A value of 0
                            // leaves no packet selected.
                            captureTraceView[packet.SegmentContainer.Index][applet.ResultControl.SelectedPacketIndex - 1].Selected = true;
                        }
                    }
                }
                else
                {
                    // Deselecting a packet returns to the segment summary. Here the segment number
                    // comes from the container's Index plus one, not from SegmentNumber.
                    try
                    {
                        // Go back to the summary page
                        applet.ResultControl.LoadSegmentSummaryResultsFrom(packet.SegmentContainer.Index + 1);
                    }
                    catch
                    {
                        // This catch has no exception variable, so the failure is only shown to
                        // the user and is not logged.
                        MessageBox.Show(string.Format("An error occurred while obtaining the measurement summary results for segment {0}.\r\n" +
                                                      "There may not be results available for this segment.  Please check the measurement settings and retry.\r\n", packet.SegmentContainer.Index + 1));
                    }
                }
            }
        }

        /// <summary>
        /// Called when the selected state of an "inter-segment" gap in capture
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Trap all exceptions until we have dedicated exception objects for each type of error.")]
        public override void CaptureTraceSegmentSelected(ISegmentInfo segmentSelected)
        {
            // Same rule as packet selection: nothing loads while a capture is running.
            if (!applet.CaptureControl.Running)
            {
                try
                {
                    // Any ISegmentInfo that is not a SegmentTraceInfo gives null here, which
                    // throws on SegmentNumber and ends in the generic message.
                    SegmentTraceInfo segment = segmentSelected as SegmentTraceInfo;

                    int segmentToLoadNumber = segment.SegmentNumber;
                    applet.ResultControl.LoadSegmentSummaryResultsFrom(segmentToLoadNumber);
                }
                catch
                {
                    MessageBox.Show(string.Format("An error occurred while obtaining the measurement summary results for segment {0}.\r\n" +
                                                  "There may not be results available for this segment.  Please check the measurement settings and retry.\r\n", segmentSelected.Index + 1));
                }
            }
        }

        /// <summary>
        /// Deletes all analysis settings.
        /// </summary>
        public override void DeleteAllAnalysisSettings()
        {
            // Asks once for the whole list; answering No leaves both the settings and the capture
            // configuration untouched.
            MessageBoxResult result = MessageBox.Show("Do you want to delete ALL of the segments?", "CombiView", MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (result == MessageBoxResult.Yes)
            {
                // Walks from the end so that removing an item never shifts the indexes still to be
                // visited. For each item, the segment is first removed from the capture
                // configuration, then the setting from the list, and finally the setting is
                // disposed.
                for (int i = analysisSettings.Count - 1; i >= 0; --i)
                {
                    IAnalysisSettings setting = analysisSettings[i];
                    // Every item is assumed to be a BaseSegmentAnalysis; any other type gives null
                    // and fails on CaptureSegment.
                    BaseSegmentAnalysis analysis = setting as BaseSegmentAnalysis;
                    applet.CaptureConfig.RemoveSegment(analysis.CaptureSegment);
                    analysisSettings.Remove(setting);
                    analysis.Dispose();
                }
            }
        }

        /// <summary>
        /// Deletes an analysis settings.
        /// </summary>
        public override void DeleteAnalysisSettings(IAnalysisSettings selectedSettings)
        {
            // The mode checks run in this order and the first match wins, so a configuration that
            // reports MIMO is handled as a MIMO group even if a later check would also be true. In
            // every group mode the whole group is removed, not only the chosen setting.
            BaseSegmentAnalysis analysis = selectedSettings as BaseSegmentAnalysis;

            if (applet.CaptureConfig.IsMimo())
            {
                MessageBoxResult result = MessageBox.Show("Do you want to delete ALL the MIMO segments in this group?", "CombiView", MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (result == MessageBoxResult.Yes)
                {
                    // RemoveMimoGroup decides between sequential and True MIMO from the type of
                    // the chosen setting.
                    RemoveMimoGroup(selectedSettings);
                }
            }
            else if (applet.CaptureConfig.IsSequential80_80Siso())
            {
                MessageBoxResult result = MessageBox.Show("Do you want to delete ALL the Sequential 80+80 SISO segments in this group?", "CombiView", MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (result == MessageBoxResult.Yes)
                {
                    // Sequential 80+80 SISO passes false, so the True MIMO modules stay connected.
                    Remove80_80SisoGroup(selectedSettings, false);
                }
            }
            else if (applet.CaptureConfig.IsConcurrent80_80Siso())
            {
                MessageBoxResult result = MessageBox.Show("Do you want to delete ALL the Concurrent 80+80 SISO segments in this group?", "CombiView", MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (result == MessageBoxResult.Yes)
                {
                    // Concurrent 80+80 SISO passes true, so the True MIMO modules are disconnected
                    // before removal.
                    Remove80_80SisoGroup(selectedSettings, true);
                }
            }
            else if (applet.CaptureConfig.IsSequential80_80TMimo())
            {
                MessageBoxResult result = MessageBox.Show("Do you want to delete ALL the Sequential 80+80 T-MIMO segments in this group?", "CombiView", MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (result == MessageBoxResult.Yes)
                {
                    RemoveSeq80_80TMimoGroup(selectedSettings);
                }
            }
            else if (applet.CaptureConfig.IsConcurrent80_80TMimo())
            {
                MessageBoxResult result = MessageBox.Show("Do you want to delete ALL the Concurrent 80+80 T-MIMO segments in this group?", "CombiView", MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (result == MessageBoxResult.Yes)
                {
                    RemoveConcurrent80_80TMimoGroup(selectedSettings);
                }
            }
            else
            {
                MessageBoxResult result = MessageBox.Show("Do you want to delete this segment?", "CombiView", MessageBoxButton.YesNo, MessageBoxImage.Question);

                if (result == MessageBoxResult.Yes)
                {
                    // Non-grouped configuration: the same three steps as
                    // DeleteAllAnalysisSettings, applied to one setting.
                    applet.CaptureConfig.RemoveSegment(analysis.CaptureSegment);
                    analysisSettings.Remove(selectedSettings);
                    analysis.Dispose();
                }
            }
        }

        #endregion Public

        /// <summary>
        /// Wraps the window in event args and raises the base viewer's show-child request. The
        /// host's handler decides how the window is displayed. Used for tool windows that stay open
        /// alongside the viewer.
        /// </summary>
        internal void ShowChildWindow(Window child)
        {
            ChildWindowShowEventArgs e = new ChildWindowShowEventArgs(child);
            OnRequestShowChild(e);
        }

        /// <summary>
        /// Same as ShowChildWindow, but uses the dialog request. The handler writes the dialog
        /// outcome into the event args, and that value is returned to the caller.
        /// </summary>
        internal bool? ShowChildDialog(Window child)
        {
            ChildWindowShowDialogEventArgs e = new ChildWindowShowDialogEventArgs(child);
            OnRequestShowChildDialog(e);
            return e.DialogResult;
        }

        #region IDisposable implementation

        /// <summary>
        /// The disposed guard means a second call only reaches the base implementation. The True
        /// MIMO disconnect, event detaching and measurement abort run for both values of disposing.
        /// Settings, windows, the applet and the trace view are only disposed when disposing is
        /// true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Disconnects the True MIMO modules first whenever the configuration uses them.
                if (applet.CaptureConfig.IsTrueMimo())
                {
                    mt8870xSrw.Config.SRWireless.TrueMimo.Disconnect();
                }
                // Detaches every handler attached in the constructor and in
                // CreateAnalysisSettings, so the applet no longer calls back into this viewer.
                applet.CollectionChanged -= AppletCollectionChanged;

                applet.CaptureControl.PropertyChanged -= CaptureControlPropertyChanged;
                applet.CaptureConfig.PropertyChanged -= CaptureConfigPropertyChanged;
                applet.CaptureConfig.RequestResultWindowsLayout -= OnCaptureConfigRequestResultWindowsLayout;
                applet.CaptureConfig.RestoreResultWindowsLayout -= OnCaptureConfigRestoreResultWindowsLayout;
                applet.CaptureConfig.GroupMimoSettingsEvent -= CaptureConfigGroupMimoSettings;
                applet.CaptureConfig.GroupSequential80_80SisoSettingsEvent -= CaptureConfigGroupSequential80_80SisoSettings;
                applet.CaptureConfig.GroupConcurrent80_80SisoSettingsEvent -= CaptureConfigGroupConcurrent80_80SisoSettings;
                applet.CaptureConfig.GroupSequential80_80TMimoSettingsEvent -= CaptureConfigGroupSequential80_80TMimoSettings;
                applet.CaptureConfig.GroupConcurrent80_80TMimoSettingsEvent -= CaptureConfigGroupConcurrent80_80TMimoSettings;

                // stop measurement
                try
                {
                    mt8870xSrw.Diagnostics.WriteAsync("ABOR:SRW");
                }
                catch (InvalidOperationException exValue)
                {
                    // Only an InvalidOperationException that wraps a Visa32Exception is swallowed.
                    // Any other cause is rethrown by the bare throw with its stack intact, and
                    // that stops the rest of Dispose, including setting disposed.
                    if (exValue.InnerException is visa32cs.Visa32Exception)
                    {
                        // If the instrument connection is lost, the socket exception
                        // (visa32cs.Visa32Exception) is ignored so the applet can still close.
                    }
                    else
                    {
                        throw;
                    }
                }

                if (disposing)
                {
                    // Remove all segments first so we get the clean-up code
                    for (int i = analysisSettings.Count - 1; i >= 0; --i)
                    {
                        // Settings are removed and disposed from the end of the list, before the
                        // applet they were built from is disposed.
                        IAnalysisSettings setting = analysisSettings[i];
                        analysisSettings.Remove(setting);
                        setting.Dispose();
                    }

                    if (vsgViewModel != null)
                    {
                        // The VSG view model is disposed here while its window may still be open.
                        // That is why the window's Closed handler is detached before Close below.
                        vsgViewModel.Dispose();
                    }

                    if (vsgSettingsWindow != null)
                    {
                        // Detaching first keeps Close from running VsgSettingsWindowClosedHandler,
                        // which would dispose the view model a second time.
                        vsgSettingsWindow.Closed -= VsgSettingsWindowClosedHandler;
                        vsgSettingsWindow.Close();
                    }

                    if (vsgWaveformFileGeneratorWindow != null)
                    {
                        // Detached first so Close does not run the handler; the window is then
                        // disposed directly here.
                        vsgWaveformFileGeneratorWindow.Closed -= WaveformFileGeneratorWindowClosedHandler;
                        vsgWaveformFileGeneratorWindow.Close();
                        vsgWaveformFileGeneratorWindow.Dispose();
                    }

                    // The applet is disposed after every setting and window that uses it; the
                    // trace view follows.
                    applet.Dispose();

                    captureTraceView.Dispose();
                }

                // Note disposing has been done.
                disposed = true;
            }

            // Call base class implementation.
            base.Dispose(disposing);
        }

        #endregion IDisposable implementation

        private void RemoveMimoGroup(IAnalysisSettings selectedSettings)
        {
            // Sequential MIMO settings clear the whole list; any other MIMO setting is treated as
            // part of a True MIMO group.
            if (selectedSettings is WlanSequentialMimoAnalysis)
            {
                RemoveSequentialMimoGroup();
            }
            else
            {
                RemoveTrueMimoGroup(selectedSettings);
            }
        }

        private void RemoveTrueMimoGroup(IAnalysisSettings selectedSettings)
        {
            WlanTrueMimoMasterAnalysis masterSettings = null;

            // The True MIMO modules are disconnected before any segment of the group is removed.
            mt8870xSrw.Config.SRWireless.TrueMimo.Disconnect();

            // A slave leads to its master, so the same group is removed whichever member was
            // chosen.
            if (selectedSettings is WlanTrueMimoMasterAnalysis)
            {
                masterSettings = selectedSettings as WlanTrueMimoMasterAnalysis;
            }
            else
            {
                masterSettings = (selectedSettings as WlanTrueMimoSlaveAnalysis).TrueMimoMasterAnalysis;
            }

            // Assumes the master's IndexNumber is 1-based and that its slaves sit right after it
            // in the list. For example, a master with IndexNumber 3 and two slaves gives
            // startIndex 2 and endIndex 4. Positions 4, 3 and 2 are then removed in that order.
            int startIndex = masterSettings.IndexNumber - 1;
            int endIndex = startIndex + masterSettings.TrueMimoSlaveAnalysis.Count;
            for (int i = endIndex; i >= startIndex; --i)
            {
                BaseSegmentAnalysis setting = analysisSettings[i] as BaseSegmentAnalysis;
                applet.CaptureConfig.RemoveSegment(setting.CaptureSegment);
                analysisSettings.Remove(setting);
                setting.Dispose();
            }
        }

        private void RemoveSequentialMimoGroup()
        {
            // Removes every setting in the list regardless of its type, walking from the end.
            for (int i = analysisSettings.Count - 1; i >= 0; --i)
            {
                IAnalysisSettings setting = analysisSettings[i];
                BaseSegmentAnalysis analysis = setting as BaseSegmentAnalysis;
                applet.CaptureConfig.RemoveSegment(analysis.CaptureSegment);
                analysisSettings.Remove(analysis);
                analysis.Dispose();
            }
        }

        private void Remove80_80SisoGroup(IAnalysisSettings selectedSettings,
                                          bool disconnectSlaveModules)
        {
            // Only the concurrent variant asks for the module disconnect.
            if (disconnectSlaveModules)
            {
                mt8870xSrw.Config.SRWireless.TrueMimo.Disconnect();
            }

            // Normalises to the primary: if the secondary was chosen, its PairedSettings is the
            // primary. The secondary is then read from the primary and removed before the primary.
            Wlan80_80Analysis primarySetting = selectedSettings as Wlan80_80Analysis;

            if (primarySetting.IsSecondary == true)
            {
                primarySetting = primarySetting.PairedSettings;
            }

            Wlan80_80Analysis secondarySetting = primarySetting.PairedSettings;

            applet.CaptureConfig.RemoveSegment(secondarySetting.CaptureSegment);
            analysisSettings.Remove(secondarySetting);
            secondarySetting.Dispose();

            // Only 1 primary allowed
            applet.CaptureConfig.RemoveSegment(primarySetting.CaptureSegment);
            analysisSettings.Remove(primarySetting);
            primarySetting.Dispose();
        }

        private void RemoveSeq80_80TMimoGroup(IAnalysisSettings selectedSettings)
        {
            // The True MIMO modules are always disconnected for an 80+80 T-MIMO group.
            mt8870xSrw.Config.SRWireless.TrueMimo.Disconnect();

            Wlan80_80TMimoAnalysis setting = selectedSettings as Wlan80_80TMimoAnalysis;
            Wlan80_80TMimoMasterAnalysis primaryMasterSetting = null;

            // Finds the primary master from any of the four roles. A master is either the primary
            // itself or is paired with it. A primary slave leads to its own master. A secondary
            // slave goes through its paired primary slave to that slave's master.
            if (setting is Wlan80_80TMimoMasterAnalysis)
            {
                primaryMasterSetting = setting.IsPrimary
                                        ? setting as Wlan80_80TMimoMasterAnalysis
                                        : setting.PairedSettings as Wlan80_80TMimoMasterAnalysis;
            }
            else
            {
                Wlan80_80TMimoSlaveAnalysis tempSetting = setting as Wlan80_80TMimoSlaveAnalysis;

                primaryMasterSetting = tempSetting.IsPrimary
                                        ? tempSetting.MasterSettings
                                        : (tempSetting.PairedSettings as Wlan80_80TMimoSlaveAnalysis).MasterSettings;
            }

            // Only 1 primary allowed
            Wlan80_80TMimoMasterAnalysis secondaryMasterSetting = primaryMasterSetting.PairedSettings as Wlan80_80TMimoMasterAnalysis;

            // Removal order: secondary slaves, then primary slaves, then the secondary master,
            // then the primary master. Each slave list is walked in reverse, so its last slave
            // goes first.
            foreach (Wlan80_80TMimoSlaveAnalysis slaveSetting in secondaryMasterSetting.Slaves.Reverse())
            {
                applet.CaptureConfig.RemoveSegment(slaveSetting.CaptureSegment);
                analysisSettings.Remove(slaveSetting);
                slaveSetting.Dispose();
            }

            foreach (Wlan80_80TMimoSlaveAnalysis slaveSetting in primaryMasterSetting.Slaves.Reverse())
            {
                applet.CaptureConfig.RemoveSegment(slaveSetting.CaptureSegment);
                analysisSettings.Remove(slaveSetting);
                slaveSetting.Dispose();
            }

            applet.CaptureConfig.RemoveSegment(secondaryMasterSetting.CaptureSegment);
            analysisSettings.Remove(secondaryMasterSetting);
            secondaryMasterSetting.Dispose();

            applet.CaptureConfig.RemoveSegment(primaryMasterSetting.CaptureSegment);
            analysisSettings.Remove(primaryMasterSetting);
            primaryMasterSetting.Dispose();
        }

        private void RemoveConcurrent80_80TMimoGroup(IAnalysisSettings selectedSettings)
        {
            // The concurrent form has a single master. The chosen setting leads to it, its slaves
            // are removed last-first, and the master is removed after them.
            mt8870xSrw.Config.SRWireless.TrueMimo.Disconnect();

            Wlan80_80TMimoAnalysis setting = selectedSettings as Wlan80_80TMimoAnalysis;
            Wlan80_80TMimoMasterAnalysis masterSetting = null;

            if (setting is Wlan80_80TMimoMasterAnalysis)
            {
                masterSetting = setting as Wlan80_80TMimoMasterAnalysis;
            }
            else
            {
                Wlan80_80TMimoSlaveAnalysis tempSetting = setting as Wlan80_80TMimoSlaveAnalysis;
                masterSetting = tempSetting.MasterSettings;
            }

            foreach (Wlan80_80TMimoSlaveAnalysis slaveSetting in masterSetting.Slaves.Reverse())
            {
                applet.CaptureConfig.RemoveSegment(slaveSetting.CaptureSegment);
                analysisSettings.Remove(slaveSetting);
                slaveSetting.Dispose();
            }

            applet.CaptureConfig.RemoveSegment(masterSetting.CaptureSegment);
            analysisSettings.Remove(masterSetting);
            masterSetting.Dispose();
        }

        /// <summary>
        /// Creates the capture trace info.
        /// </summary>
        private void CreateCaptureTraceInfo()
        {
            // Built from the applet; the constructor creates it before the settings, because
            // adding settings clears it.
            captureTraceView = new CaptureTraceView(applet);
        }

        /// <summary>
        /// Creates the capture control system.
        /// </summary>
        private void CreateCaptureControl()
        {
            // One CaptureSystem serves both as capture control and as trigger indicator.
            captureControlSystem = new CaptureSystem(applet);
        }

        /// <summary>
        /// Order matters here. Flags are set first, then the list and map are created, and
        /// canSetDownconversionMethod is computed before any settings are added, because
        /// AddSegmentAnalysisSettings reads it. The collection handler is attached before the
        /// initial add. Grouping runs last, once every setting is in the list.
        /// </summary>
        private void CreateAnalysisSettings()
        {
            // Configure options of the control
            ConfigureAnalysisSettings();

            // Create new list for settings
            segmentToAnalysisDictionary = new Dictionary<CaptureSegment, IAnalysisSettings>();
            analysisSettings = new ObservableCollection<IAnalysisSettings>();

            // True when at least one configured CapturePacketSegment already uses a method other
            // than Automatic; segments of other types are skipped. With no packet segments the
            // result is false.
            canSetDownconversionMethod = applet.CaptureConfig.Segments
                                               .Where(segment => !(segment as CapturePacketSegment == null))
                                               .Any(segment => ((segment as CapturePacketSegment)).DownconversionMethod != SRWireless.Common.DownconversionMethod.Automatic);

            // The handler keeps later adds and removes in step with the list; the segments already
            // configured are added directly on the next line.
            applet.CollectionChanged += AppletCollectionChanged;
            AddSegmentAnalysisSettings(applet.CaptureConfig.Segments);

            // Each mode check is independent, and grouping runs for every mode that reports true.
            // The MIMO grouping passes false here, so default ports are not reapplied at startup.
            if (applet.CaptureConfig.IsMimo())
            {
                GroupMimoAnalysisSettings(false);
            }

            if (applet.CaptureConfig.IsSequential80_80Siso())
            {
                GroupSequential80_80SisoSettings();
            }

            if (applet.CaptureConfig.IsConcurrent80_80Siso())
            {
                GroupConcurrent80_80SisoSettings();
            }

            if (applet.CaptureConfig.IsSequential80_80TMimo())
            {
                GroupSequential80_80TMimoSettings();
            }

            if (applet.CaptureConfig.IsConcurrent80_80TMimo())
            {
                GroupConcurrent80_80TMimoSettings();
            }
        }

        /// <summary>
        /// Configures various aspects of the control depending on the applet requirements.
        /// </summary>
        private void ConfigureAnalysisSettings()
        {
            // Deleting, disabling and numbering of settings are always offered by this viewer.
            this.canDeleteAnalysisSettings = true;
            this.canDisableAnalysisSettings = true;
            this.settingsAreNumbered = true;
        }

        private void CreatePathLossConfiguration()
        {
            // Hands a path loss configuration built on the applet to the base viewer.
            AddPathLossConfiguration(new PathLossConfiguration(applet));
        }

        #region EventHandler Methods

        private void CaptureConfigPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            
        }

        #region CaptureControlPropertyChangedHandler() Method

        private void CaptureControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the Running property matters. Items that change the configuration or use the
            // instrument are disabled while it is true and re-enabled when it becomes false.
            if (e.PropertyName == "Running")
            {
                if (applet.CaptureControl.Running)
                {
                    DisableMenuItems();
                }
                else
                {
                    EnableMenuItems();
                }
            }
        }

        #endregion CaptureControlPropertyChangedHandler() Method

        #endregion EventHandler Methods

        /// <summary>
        /// Creates the menu for this applet
        /// </summary>
        private void CreateMenu()
        {
            // Tools and VSG are each inserted before "Window", so they end up in the order Tools,
            // VSG, Window.
            AddFileMenuItems();
            AddToolsMenu();
            AddHelpMenuItems();
            AddVSGMenu();
        }

        /// <summary>
        /// Creates the status bar for this applet
        /// </summary>
        private void CreateStatusBar()
        {
            // Created with empty text in red. RecalculateCapture fills the text when recalculation
            // is on and clears it when it is off.
            recalculateStatusBarItem = new AppletStatusBarItem("RecalculateStatusBarItem", string.Empty,
                                                                (Brush)Brushes.Red, null, 1);
            this.StatusBar.Add(recalculateStatusBarItem);
        }

        #region File Menu

        /// <summary>
        /// Add the file menu items for the SRW Viewer
        /// </summary>
        private void AddFileMenuItems()
        {
            // The File menu is looked up by key. If the host menu has no File entry nothing is
            // added, and the File menu fields stay null.
            int fileMenuIndex = this.MenuTree.IndexOf("File");

            if (fileMenuIndex >= 0)
            {
                DelegateCommand openSettingFileMenuCommand = new DelegateCommand(param => { this.OpenSettingsFile(); });
                openFileMenuItem = new AppletMenuItem("Open")
                {
                    Text = "_Load Settings",
                    Command = openSettingFileMenuCommand
                };

                // Save passes the remembered settingsFilePath, and Save As passes an empty path to
                // force the dialog. Both commands share SaveFileCommandCanExecute for their
                // enabled state.
                DelegateCommand saveFileMenuCommand = new DelegateCommand(param => { SaveSettingsFile(settingsFilePath); }, canExecute => SaveFileCommandCanExecute());
                DelegateCommand saveFileAsMenuCommand = new DelegateCommand(param => { SaveSettingsFile(string.Empty); }, canExecute => SaveFileCommandCanExecute());
                saveFileMenuItem = new AppletMenuItem("Save")
                {
                    Text = "_Save Settings",
                    Command = saveFileMenuCommand,
                    CommandParameter = "Save"
                };

                saveAsFileMenuItem = new AppletMenuItem("Save As")
                {
                    Text = "Save Settings As...",
                    Command = saveFileAsMenuCommand,
                    CommandParameter = "SaveAs"
                };


                // Strictly not necessary unless this is designed to run stand-alone within CombiView,
                // but we're adding it anyway just to adhere to a consistent interface.
                this.MenuTree[fileMenuIndex].Children.InsertBefore("Exit", this.openFileMenuItem);
                // Each insert goes directly before Exit, so the final order is Load Settings,
                // separator, Save, Save As, separator, Exit.
                this.MenuTree[fileMenuIndex].Children.InsertBefore("Exit", new AppletMenuSeparator());
                this.MenuTree[fileMenuIndex].Children.InsertBefore("Exit", this.saveFileMenuItem);
                this.MenuTree[fileMenuIndex].Children.InsertBefore("Exit", this.saveAsFileMenuItem);
                this.MenuTree[fileMenuIndex].Children.InsertBefore("Exit", new AppletMenuSeparator());
            }
        }

        private bool SaveFileCommandCanExecute()
        {
            // Called whenever the command system re-queries CanExecute, so the tooltips are
            // refreshed on every query. Both are set to an explanation when the configuration
            // cannot be saved, and cleared to null when it can.
            bool canCreateConfiguration = applet.CanSaveConfigToFile();
            string toolTipMessage = null;
            
            if (!canCreateConfiguration)
            {
                toolTipMessage = "The settings cannot be saved as the configuration is invalid.";
            }

            this.saveFileMenuItem.ToolTip = toolTipMessage;
            this.saveAsFileMenuItem.ToolTip = toolTipMessage;

            return canCreateConfiguration;
        }        

        #endregion File Menu

        #region Help Menu

        /// <summary>
        /// Add the help  menu items for SRW Viewer
        /// </summary>
        private void AddHelpMenuItems()
        {
            // The version item goes directly before About; with no Help menu, nothing is added.
            int helpMenuIndex = this.MenuTree.IndexOf("Help");

            if (helpMenuIndex >= 0)
            {
                DelegateCommand getSRWVersionCommand = new DelegateCommand(param => { GetSrwVersion(); });
                srwVersionMenuItem = new AppletMenuItem("SRW Application Version")
                {
                    Text = "SRW Application _Version",
                    Command = getSRWVersionCommand
                };
                this.MenuTree[helpMenuIndex].Children.InsertBefore("About", this.srwVersionMenuItem);
            }
        }

        #endregion Help Menu

        #region Tools Menu

        /// <summary>
        /// Add the tool menu items for SRW Viewer
        /// </summary>
        private void AddToolsMenu()
        {
            // The Tools menu is built fully here, including its Diagnostics submenu, and only then
            // inserted into the menu tree.
            AppletMenu toolsMenu = new AppletMenu("Tools")
            {
                Text = "_Tools"
            };

            DelegateCommand launchReferenceFileGeneratorCommand = new DelegateCommand(
                param => { OpenReferenceFileGeneratorWindow(); });

            referenceFileGeneratorMenuItem = new AppletMenuItem("ReferenceFileGenerator")
            {
                Text = "Composite MIMO _Reference File Generator...",
                Command = launchReferenceFileGeneratorCommand
            };

            DelegateCommand openAdvancedConfigurationDialogCommand = new DelegateCommand(
                param => { OpenAdvancedConfigurationDialog(); });

            advancedConfigurationMenuItem = new AppletMenuItem("AdvancedConfiguration")
            {
                Text = "_Advanced Configuration...",
                Command = openAdvancedConfigurationDialogCommand
            };

            // The second lambda's parameter is merely named SaveFileCommandCanExecute; it is never
            // used and does not call that method. Enablement comes from CanOpenCalibrationDialog.
            DelegateCommand openCalibrationDialogCommand = new DelegateCommand(
                execute => { OpenCalibrationDialog(); },
                SaveFileCommandCanExecute => { return CanOpenCalibrationDialog(); });

            calibrationMenuItem = new AppletMenuItem("Calibration")
            {
                Text = "_Calibration...",
                Command = openCalibrationDialogCommand
            };

            AppletMenu diagnosticsMenu = new AppletMenu("Diagnostics")
            {
                Text = "_Diagnostics"
            };

            DelegateCommand openTestCommandDialogCommand = new DelegateCommand(
                param => { OpenTestCommandDialog(); });

            testCommandMenuItem = new AppletMenuItem("TestCommand")
            {
                Text = "Test Command...",
                Command = openTestCommandDialogCommand
            };

            // Tools order: reference file generator, separator, advanced configuration, separator,
            // calibration, the Diagnostics submenu, then Test Command.
            toolsMenu.Add(referenceFileGeneratorMenuItem);
            toolsMenu.Add(new AppletMenuSeparator());
            toolsMenu.Add(advancedConfigurationMenuItem);
            toolsMenu.Add(new AppletMenuSeparator());
            toolsMenu.Add(calibrationMenuItem);
            toolsMenu.Add(diagnosticsMenu);
            toolsMenu.Add(testCommandMenuItem);

            DelegateCommand clearDebugLogCommand = new DelegateCommand(
                execute => { ClearDebugLog(); },
                canExecute => { return CanClearDebugLog(); });

            clearLogMenuItem
                = new AppletMenuItem("ClearDebugLog")
                {
                    Text = "Clear Debug Log",
                    Command = clearDebugLogCommand
                };

            // If not connected to an instrument, disable this command and add a tooltip message
            if (!CanClearDebugLog())
            {
                // The tooltip is decided once, when the menu is built, from the instrument type.
                // TooltipShowOnDisabled lets it appear on the disabled item, while enablement
                // itself is re-checked through the command's CanExecute.
                this.clearLogMenuItem.ToolTip = "The debug log cannot be cleared when using simulation mode.";
                this.clearLogMenuItem.TooltipShowOnDisabled = true;
            }

            DelegateCommand downloadDebugLogCommand = new DelegateCommand(
                    execute => { DownloadAndSaveDebugLog(); },
                    canExecute => { return CanDownloadAndSaveDebugLog(); });

            downloadLogMenuItem
                = new AppletMenuItem("DownloadDebugLog")
                {
                    Text = "Download Debug Log...",
                    Command = downloadDebugLogCommand
                };

            // If not connected to an instrument, disable this command and add a tooltip message
            if (!CanDownloadAndSaveDebugLog())
            {
                // Same build-time tooltip rule as Clear Debug Log.
                this.downloadLogMenuItem.ToolTip = "The debug log cannot be downloaded when using simulation mode.";
                this.downloadLogMenuItem.TooltipShowOnDisabled = true;
            }

            // Downloads IQ data as a text report through SaveIqInfoAndData, not in the capture
            // format used by Save Capture.
            DelegateCommand downloadIqDataCommand = new DelegateCommand(
                    param => { DownloadAndSaveIqData(); },
                    canExecute => { return CanDownloadAndSaveIqData(); });

            downloadIqDataMenuItem
                = new AppletMenuItem("DownloadIqData")
                {
                    Text = "Download IQ Data...",
                    Command = downloadIqDataCommand
                };

            // If not connected to an instrument, disable this command and add a tooltip message
            if (!CanDownloadAndSaveIqData())
            {
                this.downloadIqDataMenuItem.ToolTip = "The IQ data cannot be downloaded when using simulation mode.";
                this.downloadIqDataMenuItem.TooltipShowOnDisabled = true;
            }

            // This item has no simulation tooltip; it is simply disabled when
            // CanViewCapturePowerProfile returns false.
            DelegateCommand viewCapturePowerProfileCommand = new DelegateCommand(
                param => { OpenViewCapturePowerProfileWindow(); },
                canExecute => { return CanViewCapturePowerProfile(); });

            viewCapturePowerProfileMenuItem
                = new AppletMenuItem("ViewCapturePowerProfile")
                {
                    Text = "View Capture Power Profile...",
                    Command = viewCapturePowerProfileCommand
                };

            DelegateCommand saveCaptureCommand = new DelegateCommand(
                execute => { SaveCapture(); },
                canExecute => { return CanSaveCapture(); });

            saveCaptureMenuItem
                = new AppletMenuItem("SaveCapture")
                {
                    Text = "Save Capture...",
                    Command = saveCaptureCommand
                };

            // If not connected to an instrument, disable this command and add a tooltip message
            if (!CanSaveCapture())
            {
                // Save Capture and Load Capture carry the same real-instrument rule and tooltip
                // pattern.
                this.saveCaptureMenuItem.ToolTip = "The capture cannot be saved when using simulation mode.";
                this.saveCaptureMenuItem.TooltipShowOnDisabled = true;
            }

            DelegateCommand loadCaptureCommand = new DelegateCommand(
                execute => { LoadCapture(); },
                canExecute => { return CanLoadCapture(); });

            loadCaptureMenuItem
                = new AppletMenuItem("LoadCapture...")
                {
                    Text = "Load Capture...",
                    Command = loadCaptureCommand
                };

            // If not connected to an instrument, disable this command and add a tooltip message
            if (!CanLoadCapture())
            {
                this.loadCaptureMenuItem.ToolTip = "The capture cannot be loaded when using simulation mode.";
                this.loadCaptureMenuItem.TooltipShowOnDisabled = true;
            }

            DelegateCommand recalculateCaptureCommand = new DelegateCommand(
                execute => { RecalculateCapture(); },
                canExecute => { return CanRecalculateCapture(); });

            // The check mark starts from the applet's current recalculate flag, so a viewer
            // created while recalculation is on shows it checked.
            recalculateCaptureMenuItem
                = new AppletMenuCheckableItem("RecalculateCapture")
                {
                    Text = "Recalculate",
                    Command = recalculateCaptureCommand,
                    IsChecked = applet.recalculate
                };

            // If not connected to an instrument, disable this command and add a tooltip message
            if (!CanRecalculateCapture())
            {
                // Same build-time tooltip rule as the other diagnostics items.
                this.recalculateCaptureMenuItem.ToolTip = "The measurements cannot be recalculated when using simulation mode.";
                this.recalculateCaptureMenuItem.TooltipShowOnDisabled = true;
            }

            // The True MIMO status item is enabled only while the configuration uses True MIMO.
            DelegateCommand openTMimoStatusWindowCommand = new DelegateCommand(
                execute => { OpenTMimoStatus(); },
                canExecute => { return CanOpenTMimoStatus(); });

            trueMimoStatusMenuItem
                = new AppletMenuItem("TMimoStatus")
                {
                    Text = "True MIMO Connection Status...",
                    Command = openTMimoStatusWindowCommand
                };

            // Diagnostics order: log items, separator, IQ download, separator, capture items,
            // separator, True MIMO status.
            diagnosticsMenu.Add(clearLogMenuItem);
            diagnosticsMenu.Add(downloadLogMenuItem);
            diagnosticsMenu.Add(new AppletMenuSeparator());
            diagnosticsMenu.Add(downloadIqDataMenuItem);
            diagnosticsMenu.Add(new AppletMenuSeparator());
            diagnosticsMenu.Add(viewCapturePowerProfileMenuItem);
            diagnosticsMenu.Add(saveCaptureMenuItem);
            diagnosticsMenu.Add(loadCaptureMenuItem);
            diagnosticsMenu.Add(recalculateCaptureMenuItem);
            diagnosticsMenu.Add(new AppletMenuSeparator());
            diagnosticsMenu.Add(trueMimoStatusMenuItem);
            // Strictly not necessary unless this is designed to run stand-alone within CombiView,
            // but we're adding it anyway just to adhere to a consistent interface.
            this.MenuTree.InsertBefore("Window", toolsMenu);
        }

        #endregion Tools Menu

        #region VSG Menu

        /// <summary>
        /// Add the VSG menu items for SRW Viewer
        /// </summary>
        private void AddVSGMenu()
        {
            AppletMenu vsgMenu = new AppletMenu("VSG")
            {
                Text = "_VSG"
            };

            // The Configure VSG item is enabled only for a real instrument and is also disabled
            // while its window is open.
            DelegateCommand openVsgSettingsWindowCommand = new DelegateCommand(
                    execute => { OpenVsgSettingsWindow(); },
                    canExecute => { return CanOpenVsgSettingsWindow(); });

            vsgSettingsMenuItem = new AppletMenuItem("ConfigureVsg")
            {
                Text = "Configure VSG...",
                Command = openVsgSettingsWindowCommand
            };

            // If VSG is not present, disable the "Configure VSG..." menu item and add a tooltip.
            if (!CanOpenVsgSettingsWindow())
            {
                this.vsgSettingsMenuItem.ToolTip = "VSG configuration is not available when using simulation mode.";
                this.vsgSettingsMenuItem.TooltipShowOnDisabled = true;
            }

            // No CanExecute is given, so this item is always enabled except while its window is
            // open.
            DelegateCommand launchVsgWaveformFileGeneratorCommand = new DelegateCommand(
                    param => { OpenWaveformFileGeneratorWindow(); });

            waveformFileGeneratorMenuItem = new AppletMenuItem("GenerateWaveformFiles")
            {
                Text = "Generate Waveform Files...",
                Command = launchVsgWaveformFileGeneratorCommand
            };

            DelegateCommand openVsgWaveformFileManagerCommand = new DelegateCommand(
                    execute => { OpenWaveformFileManagerWindow(); },
                    SaveFileCommandCanExecute => { return CanOpenWaveformFileManagerWindow(); });

            waveformFileManagerMenuItem = new AppletMenuItem("ManageWaveformFiles")
            {
                Text = "Manage Waveform Files...",
                Command = openVsgWaveformFileManagerCommand
            };

            // If VSG is not present, disable the "Manage Waveform Files..." menu item and add a tooltip.
            if (mt8870xSrw.Identity.Type != InstrumentType.Real)
            {
                // The two tooltips follow the same two tests as CanOpenWaveformFileManagerWindow,
                // in the same order, so the message matches the reason the item is disabled.
                this.waveformFileManagerMenuItem.ToolTip = "VSG waveform file management is not available when using simulation mode.";
                this.waveformFileManagerMenuItem.TooltipShowOnDisabled = true;
            }
            else if (string.IsNullOrEmpty(applet.VsgControl.ModuleIpAddress))
            {
                this.waveformFileManagerMenuItem.ToolTip = "VSG waveform file management is only available when using ethernet to control the module.";
                this.waveformFileManagerMenuItem.TooltipShowOnDisabled = true;
            }

            vsgMenu.Add(vsgSettingsMenuItem);
            vsgMenu.Add(new AppletMenuSeparator());
            vsgMenu.Add(waveformFileGeneratorMenuItem);
            vsgMenu.Add(waveformFileManagerMenuItem);

            // Strictly not necessary unless this is designed to run stand-alone within CombiView,
            // but we're adding it anyway just to adhere to a consistent interface.
            this.MenuTree.InsertBefore("Window", vsgMenu);
        }

        #endregion VSG Menu

        private void AppletCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Keeps the settings list in step with the applet's segment collection. Only Add,
            // Remove and Reset are handled; Replace or Move throw InvalidOperationException, so
            // the applet must never raise them.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    AddSegmentAnalysisSettings(e.NewItems);
                    break;
                case NotifyCollectionChangedAction.Remove:
                    RemoveSegmentAnalysisSettings(e.OldItems);
                    break;
                case NotifyCollectionChangedAction.Reset:
                    RemoveAllSegmentAnalysisSettings();
                    break;
                default:
                    throw new InvalidOperationException(string.Format("Unsupported collection changed event: {0}", e.Action.ToString()));
            }
        }

        private void DisableMenuItems()
        {
            // Turns off items that change the configuration or use the instrument. The VSG items,
            // View Capture Power Profile, Test Command and the Help item are not touched.
            this.openFileMenuItem.IsEnabled = false;
            this.saveFileMenuItem.IsEnabled = false;
            this.saveAsFileMenuItem.IsEnabled = false;
            // These items are found by key, so the PathLoss, ConfigurePathLoss,
            // ApplyPathLossCorrection, Tools and AdvancedConfiguration keys must exist in
            // MenuTree.
            this.MenuTree["PathLoss"].Children["ConfigurePathLoss"].IsEnabled = false;
            this.MenuTree["PathLoss"].Children["ApplyPathLossCorrection"].IsEnabled = false;
            this.referenceFileGeneratorMenuItem.IsEnabled = false;
            this.MenuTree["Tools"].Children["AdvancedConfiguration"].IsEnabled = false;
            this.calibrationMenuItem.IsEnabled = false;
            this.clearLogMenuItem.IsEnabled = false;
            this.downloadLogMenuItem.IsEnabled = false;
            this.downloadIqDataMenuItem.IsEnabled = false;
            this.saveCaptureMenuItem.IsEnabled = false;
            this.loadCaptureMenuItem.IsEnabled = false;
            this.recalculateCaptureMenuItem.IsEnabled = false;
            this.trueMimoStatusMenuItem.IsEnabled = false;
            IsDeleteAnalysisSettingsEnabled = false;
            IsDisableAnalysisSettingsEnabled = false;
        }

        private void EnableMenuItems()
        {
            // Mirror of DisableMenuItems; it sets every listed item back to true unconditionally,
            // whatever state it had before.
            this.openFileMenuItem.IsEnabled = true;
            this.saveFileMenuItem.IsEnabled = true;
            this.saveAsFileMenuItem.IsEnabled = true;
            this.MenuTree["PathLoss"].Children["ConfigurePathLoss"].IsEnabled = true;
            this.MenuTree["PathLoss"].Children["ApplyPathLossCorrection"].IsEnabled = true;
            this.referenceFileGeneratorMenuItem.IsEnabled = true;
            this.MenuTree["Tools"].Children["AdvancedConfiguration"].IsEnabled = true;
            this.calibrationMenuItem.IsEnabled = true;
            this.clearLogMenuItem.IsEnabled = true;
            this.downloadLogMenuItem.IsEnabled = true;
            this.downloadIqDataMenuItem.IsEnabled = true;
            this.saveCaptureMenuItem.IsEnabled = true;
            this.loadCaptureMenuItem.IsEnabled = true;
            this.recalculateCaptureMenuItem.IsEnabled = true;
            this.trueMimoStatusMenuItem.IsEnabled = true;
            IsDeleteAnalysisSettingsEnabled = true;
            IsDisableAnalysisSettingsEnabled = true;
        }

        /// <summary>
        /// Clear the debug log
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Trap all exceptions until we have dedicated exception objects for each type of error.")]
        private void ClearDebugLog()
        {
            // Asks with OK/Cancel; only OK clears the log.
            MessageBoxResult result = MessageBox.Show("Are you sure you want to clear the Diagnostics Log on the instrument?",
                                                      "Diagnostics Log",
                                                      MessageBoxButton.OKCancel);

            if (result == MessageBoxResult.OK)
            {
                // Disabled during the call so it cannot be clicked twice. It is re-enabled
                // afterwards whether the call succeeded or the failure was logged and reported.
                this.clearLogMenuItem.IsEnabled = false;

                try
                {
                    applet.Diagnostics.ClearDebugLog();
                }
                catch (Exception ex)
                {
                    SRWApplet.LogException(
                        "CombiView SRW Applet encountered the following error while clearing the diagnostics log",
                        ex);
                    MessageBox.Show("Failed to clear diagnostics log. Please refer to the event log for further information.", "Clear Diagnostics Log Error");
                }

                this.clearLogMenuItem.IsEnabled = true;
            }
        }

        /// <summary>
        /// Determine whether 'Clear Debug Log' option is enabled.
        /// Only enable it when an instrument is connected.
        /// </summary>
        private bool CanClearDebugLog()
        {
            bool result = false;

            // Every Can... check of this kind returns true only for a real instrument, so
            // simulation disables the item.
            if (this.mt8870xSrw.Identity.Type == InstrumentType.Real)
            {
                result = true;
            }

            return result;
        }

        private void OpenVsgSettingsWindow()
        {
            // Disabled until VsgSettingsWindowClosedHandler runs, so only one VSG window and view
            // model exist at a time.
            this.vsgSettingsMenuItem.IsEnabled = false;
            vsgSettingsWindow = new VsgControlView();

            // The routing port configuration is read from the instrument each time the window
            // opens. It is handed to the view model with the window's two port config controls.
            portConfiguration = mt8870xSrw.Routing.PortConfiguration;
            WaitCursorService waitCursorService = new WaitCursorService();
            DialogService dialogService = new DialogService(vsgSettingsWindow);
            FileDialogService fileDialogService = new FileDialogService();
            MsgBoxService msgBoxService = new MsgBoxService();
            mt8870xSrw.GetModel2();

            // The view model receives the applet's VSG control, capture config and capture
            // control, the shared VsgSynchronizationManager instance, and dialog services bound to
            // this window.
            vsgViewModel = new VsgControlViewModel(vsgSettingsWindow.portConfig,
                                                   vsgSettingsWindow.portConfig00,
                                                   portConfiguration,
                                                   applet.VsgControl,
                                                   VsgSynchronizationManager.Instance,
                                                   applet.CaptureConfig,
                                                   applet.CaptureControl,
                                                   dialogService,
                                                   fileDialogService,
                                                   msgBoxService,
                                                   waitCursorService);

            vsgSettingsWindow.DataContext = vsgViewModel;
            vsgSettingsWindow.Closed += VsgSettingsWindowClosedHandler;

            // Shown without blocking; cleanup happens in the Closed handler.
            ShowChildWindow(vsgSettingsWindow);
        }

        /// <summary>
        /// Determine whether to show the 'Configure VSG...' menu option.
        /// Only do so when an instrument is connected.  We don't show the
        /// settings window when in simulation mode.
        /// </summary>
        private bool CanOpenVsgSettingsWindow()
        {
            bool result = false;

            if (this.mt8870xSrw.Identity.Type == InstrumentType.Real)
            {
                result = true;
            }

            return result;
        }

        private void VsgSettingsWindowClosedHandler(object sender, EventArgs e)
        {
            // Detaches itself, disposes the view model and clears both fields, so Dispose will not
            // touch a closed window. It then re-enables the menu item.
            vsgSettingsWindow.Closed -= VsgSettingsWindowClosedHandler;
            vsgViewModel.Dispose();
            vsgSettingsWindow = null;
            vsgViewModel = null;
            this.vsgSettingsMenuItem.IsEnabled = true;
        }

        private void OpenWaveformFileGeneratorWindow()
        {
            // Disabled until the window's Closed handler runs, so only one generator window exists
            // at a time.
            this.waveformFileGeneratorMenuItem.IsEnabled = false;
            Version srwApplicationVersion = applet.SrwApplicationVersion;
            WaitCursorService waitCursorService = new WaitCursorService();
            // The generator works on the applet's VSG control and shows the wait cursor through
            // the given service.
            vsgWaveformFileGeneratorWindow = new PacketGeneratorWindow(applet.VsgControl, waitCursorService);
            vsgWaveformFileGeneratorWindow.Closed += WaveformFileGeneratorWindowClosedHandler;

            ShowChildWindow(vsgWaveformFileGeneratorWindow);
        }

        private void WaveformFileGeneratorWindowClosedHandler(object sender, EventArgs e)
        {
            // Disposes the window after detaching, clears the field so Dispose skips it, and
            // re-enables the item.
            vsgWaveformFileGeneratorWindow.Closed -= WaveformFileGeneratorWindowClosedHandler;
            vsgWaveformFileGeneratorWindow.Dispose();
            vsgWaveformFileGeneratorWindow = null;

            this.waveformFileGeneratorMenuItem.IsEnabled = true;
        }

        private void OpenWaveformFileManagerWindow()
        {
            // Disabled until the manager window closes.
            this.waveformFileManagerMenuItem.IsEnabled = false;

            // Both the parent instrument's serial and the module's own serial are passed to the
            // file manager.
            string instrumentSerialNumber = mt8870xSrw.Identity.Parent.Serial;
            string moduleSerialNumber = mt8870xSrw.Identity.Serial;

            vsgWaveformFileManagerWindow = new FileManager(applet.VsgControl, instrumentSerialNumber, moduleSerialNumber);
            vsgWaveformFileManagerWindow.Closed += VsgWaveformFileManagerWindowClosedHandler;

            ShowChildWindow(vsgWaveformFileManagerWindow);
        }

        private bool CanOpenWaveformFileManagerWindow()
        {
            // Needs a real instrument and a non-empty module IP address; the tooltips in
            // AddVSGMenu mirror these two tests.
            if (mt8870xSrw.Identity.Type != InstrumentType.Real)
            {
                return false;
            }

            if (string.IsNullOrEmpty(applet.VsgControl.ModuleIpAddress))
            {
                return false;
            }
            
            return true;
        }

        private void VsgWaveformFileManagerWindowClosedHandler(object sender, EventArgs e)
        {
            // The manager window is only detached and forgotten here; the field is cleared so the
            // next request creates a new one.
            vsgWaveformFileManagerWindow.Closed -= VsgWaveformFileManagerWindowClosedHandler;
            vsgWaveformFileManagerWindow = null;

            this.waveformFileManagerMenuItem.IsEnabled = true;
        }

        /// <summary>
        /// Execute the Export Log File operation
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Trap all exceptions until we have dedicated exception objects for each type of error.")]
        private void DownloadAndSaveDebugLog()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = "MT8870x Debug Log";
            saveFileDialog.DefaultExt = ".txt";
            saveFileDialog.Filter = "Text documents (.txt)|*.txt";
            // The dialog result is a nullable bool, so only an explicit true proceeds; cancelling
            // does nothing.
            var result = saveFileDialog.ShowDialog();

            if (result == true)
            {
                // The item stays disabled during the synchronous download and is re-enabled
                // whether it succeeded or failed.
                this.downloadLogMenuItem.IsEnabled = false;
                WaitCursorService waitCursorService = new WaitCursorService();
                waitCursorService.Show();

                try
                {
                    // Runs on the calling thread. Any failure is logged and replaced by a generic
                    // message pointing to the event log.
                    applet.Diagnostics.SaveDebugLog(saveFileDialog.FileName);
                }
                catch (Exception ex)
                {
                    SRWApplet.LogException(
                        "CombiView SRW Applet encountered the following error while saving the diagnostics log",
                        ex);
                    MessageBox.Show("Failed to save diagnostics log. Please refer to the event log for further information.", "Save Diagnostics Log Error");
                }

                this.downloadLogMenuItem.IsEnabled = true;
            }
        }

        /// <summary>
        /// Determine whether 'Download/Save Debug Log...' option is enabled.
        /// Only enable it when an instrument is connected.
        /// </summary>
        private bool CanDownloadAndSaveDebugLog()
        {
            bool result = false;

            if (this.mt8870xSrw.Identity.Type == InstrumentType.Real)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Execute the Download IQ Data operation
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Trap all exceptions until we have dedicated exception objects for each type of error.")]
        private void DownloadAndSaveIqData()
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = "MT8870x IQ Data";
            saveFileDialog.DefaultExt = ".txt";
            saveFileDialog.Filter = "Text documents (.txt)|*.txt";
            // Only an explicit true from the dialog starts the download.
            var result = saveFileDialog.ShowDialog();

            if (result == true)
            {
                this.downloadIqDataMenuItem.IsEnabled = false;
                WaitCursorService waitCursorService = new WaitCursorService();
                waitCursorService.Show();

                try
                {
                    // Writes a labelled text report with every segment's details and its IQ
                    // points.
                    SaveIqInfoAndData(saveFileDialog.FileName);
                }
                catch (InvalidOperationException ex)
                {
                    // An InvalidOperationException's own message goes straight to the user without
                    // logging. Any other exception is logged and replaced by a generic message.
                    MessageBox.Show(ex.Message, "Save IQ Data Error");
                }
                catch (Exception ex)
                {
                    SRWApplet.LogException(
                        "CombiView SRW Applet encountered the following error while saving the IQ data",
                        ex);
                    MessageBox.Show("Failed to save IQ data. Please refer to the event log for further information.", "Save IQ Data Error");
                }

                this.downloadIqDataMenuItem.IsEnabled = true;
            }
        }

        /// <summary>
        /// Determine whether 'Download/Save IQ Data...' option is enabled.
        /// Only enable it when an instrument is connected.
        /// </summary>
        private bool CanDownloadAndSaveIqData()
        {
            bool result = false;

            if (this.mt8870xSrw.Identity.Type == InstrumentType.Real)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Execute the Save Capture operation
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Trap all exceptions until we have dedicated exception objects for each type of error.")]
        private void SaveCapture()
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            // The folder browser starts in a fixed folder under the user's application data; the
            // chosen folder receives a new timestamped capture subfolder.
            folderBrowserDialog.SelectedPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Rendalor\CombiView";
            System.Windows.Forms.DialogResult result = folderBrowserDialog.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                this.saveCaptureMenuItem.IsEnabled = false;
                WaitCursorService waitCursorService = new WaitCursorService();
                waitCursorService.Show();

                try
                {
                    // The overload does the actual work: it creates the capture subfolder and
                    // writes the settings, IQ info and IQ data files.
                    SaveCapture(folderBrowserDialog.SelectedPath);
                }
                catch (InvalidOperationException ex)
                {
                    // InvalidOperationException messages are shown as they are; any other failure
                    // is logged first.
                    MessageBox.Show(ex.Message, "Save Capture Error");
                }
                catch (Exception ex)
                {
                    SRWApplet.LogException(
                        "CombiView SRW Applet encountered the following error while saving the capture information",
                        ex);
                    MessageBox.Show("Failed to save the capture information. Please refer to the event log for further information.", "Save Capture");
                }

                this.saveCaptureMenuItem.IsEnabled = true;
            }
        }

        /// <summary>
        /// Determine whether 'Save Capture...' option is enabled.
        /// Only enable it when an instrument is connected.
        /// </summary>
        private bool CanSaveCapture()
        {
            bool result = false;

            if (this.mt8870xSrw.Identity.Type == InstrumentType.Real)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Execute the Load Capture operation
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Trap all exceptions until we have dedicated exception objects for each type of error.")]
        private void LoadCapture()
        {
            System.Windows.Forms.FolderBrowserDialog folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            string captureDefaultPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Rendalor\CombiView";

            DirectoryInfo directoryInfo = new DirectoryInfo(captureDefaultPath);

            // Pre-selects a capture folder. If the default folder exists, the last subdirectory in
            // GetDirectories order whose name contains "SRW Capture" is chosen; because
            // SaveCapture embeds a sortable timestamp, in name order this is the newest. If the
            // default folder is missing, it is created, so the browser opens on a real folder.
            if (directoryInfo.Exists)
            {
                DirectoryInfo[] directoryInfoCollection = directoryInfo.GetDirectories();

                for (int index = directoryInfoCollection.Length - 1; index >= 0; --index)
                {
                    if (directoryInfoCollection[index].Name.Contains("SRW Capture"))
                    {
                        captureDefaultPath = directoryInfoCollection[index].FullName;
                        break;
                    }
                }
            }
            else
            {
                Directory.CreateDirectory(captureDefaultPath);
            }

            folderBrowserDialog.SelectedPath = captureDefaultPath;
            System.Windows.Forms.DialogResult result = folderBrowserDialog.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                this.loadCaptureMenuItem.IsEnabled = false;
                WaitCursorService waitCursorService = new WaitCursorService();
                waitCursorService.Show();

                try
                {
                    // The chosen folder must be a capture folder itself, not its parent, because
                    // the file names are derived from the folder's own name.
                    LoadCapture(folderBrowserDialog.SelectedPath);
                }
                catch (FileNotFoundException ex)
                {
                    // A FileNotFoundException from LoadCapture(string) names the missing file, so
                    // its message is included in the dialog.
                    SRWApplet.LogException(
                        "CombiView SRW Applet encountered the following error while loading the capture information",
                        ex);
                    MessageBox.Show("Failed to load the capture information.\r\n\r\n" + ex.Message + "\r\n\r\nPlease refer to the event log for further information.", "Load Capture");
                }
                catch (Exception ex)
                {
                    SRWApplet.LogException(
                        "CombiView SRW Applet encountered the following error while loading the capture information",
                        ex);
                    MessageBox.Show("Failed to load the capture information. Please refer to the event log for further information.", "Load Capture");
                }

                this.loadCaptureMenuItem.IsEnabled = true;
            }
        }

        /// <summary>
        /// Determine whether 'Load Capture...' option is enabled.
        /// Only enable it when an instrument is connected.
        /// </summary>
        private bool CanLoadCapture()
        {
            bool result = false;

            if (this.mt8870xSrw.Identity.Type == InstrumentType.Real)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Execute the Recalculate operation
        /// </summary>
        private void RecalculateCapture()
        {
            // Warn the user about the behaviour when recalculation is enabled.
            if (applet.recalculate == false)
            {
                // Only turning recalculation on asks for confirmation; turning it off happens
                // without a prompt.
                StringBuilder builderDialogMessage = new StringBuilder();
                builderDialogMessage.AppendLine("Enabling recalculation will prevent any new captures being made.");
                builderDialogMessage.AppendLine("All measurement will be made using the existing capture data.");
                builderDialogMessage.AppendLine();
                builderDialogMessage.AppendLine("Do you wish to continue?");

                MessageBoxResult result = MessageBox.Show(builderDialogMessage.ToString(), "Enable Measurement Recalculation?", MessageBoxButton.YesNo, MessageBoxImage.Question);

                if(result == MessageBoxResult.No)
                {
                    return;                    
                }
            }

            // Toggles the flag, then mirrors it in the check mark and in the status bar text,
            // which is empty when off.
            applet.recalculate = !applet.recalculate;

            this.recalculateCaptureMenuItem.IsChecked = applet.recalculate;

            recalculateStatusBarItem.Text = applet.recalculate ? "Measurement recalculation: On" : string.Empty;
        }

        /// <summary>
        /// Determine whether 'Recalculate...' option is enabled.
        /// Only enable it when an instrument is connected.
        /// </summary>
        private bool CanRecalculateCapture()
        {
            bool result = false;

            if (this.mt8870xSrw.Identity.Type == InstrumentType.Real)
            {
                result = true;
            }

            return result;
        }

        /// <summary>
        /// Load the settings file into the applet
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Trap all exceptions until we have dedicated exception objects for each type of error.")]
        private void OpenSettingsFile()
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.DefaultExt = ".xml";
            openFileDialog.Filter = "XML documents (.xml)|*.xml";
            // Only an explicit true from the dialog loads anything.
            var result = openFileDialog.ShowDialog();

            if (result == true)
            {
                // Menus are disabled for the load and re-enabled after it, on success or failure.
                DisableMenuItems();
                WaitCursorService waitCursorService = new WaitCursorService();
                waitCursorService.Show();

                try
                {
                    applet.ReadConfigFromFile(openFileDialog.FileName);
                    // The path is remembered only after a successful read, so a failed load keeps
                    // Save pointing at the previous file.
                    this.settingsFilePath = openFileDialog.FileName;
                }
                catch (FileLoadException ex)
                {
                    SRWApplet.LogException(
                        "CombiView SRW Applet encountered the following file load error while opening the settings file",
                        ex);

                    StringBuilder exceptionDescriptionMessage = new StringBuilder();
                    exceptionDescriptionMessage.AppendLine("Failed to load the settings file.");
                    exceptionDescriptionMessage.AppendLine();
                    exceptionDescriptionMessage.AppendLine(ex.Message);
                    MessageBox.Show(string.Format(exceptionDescriptionMessage.ToString()),
                                    "Load Settings Error");

                    // On any load failure the capture configuration is cleared, so a partly read
                    // file does not leave part of its content in place.
                    applet.CaptureConfig.Clear();
                }
                catch (Exception ex)
                {
                    SRWApplet.LogException(
                        "CombiView SRW Applet encountered the following error while opening the settings file",
                        ex);
                    MessageBox.Show("Failed to load settings file. Please check that the file is valid.",
                                    "Load Settings Error");

                    applet.CaptureConfig.Clear();
                }
                EnableMenuItems();
            }
        }

        /// <summary>
        /// Save the applet's configuration to file
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Trap all exceptions until we have dedicated exception objects for each type of error.")]
        private void SaveSettingsFile(string filePath)
        {
            string filePathName = filePath;

            // An empty path means Save As. The dialog picks the file, and a false result returns
            // before any menu is touched.
            if (string.IsNullOrEmpty(filePathName))
            {
                var saveFileDialog = new Microsoft.Win32.SaveFileDialog();
                saveFileDialog.FileName = "SRW Settings";
                saveFileDialog.DefaultExt = ".xml";
                saveFileDialog.Filter = "XML documents (.xml)|*.xml";
                var result = saveFileDialog.ShowDialog();

                if (result == false)
                {
                    return;
                }

                filePathName = saveFileDialog.FileName;
            }

            // Menus are disabled during the write and re-enabled whether it succeeded or failed.
            DisableMenuItems();
            WaitCursorService waitCursorService = new WaitCursorService();
            waitCursorService.Show();

            try
            {
                applet.SaveConfigToFile(filePathName);
                // Remembered only after a successful save, so later Save commands reuse this path.
                this.settingsFilePath = filePathName;
            }
            catch (Exception ex)
            {
                SRWApplet.LogException(
                            "CombiView SRW Applet encountered the following error while saving the settings file",
                            ex);
                MessageBox.Show("Failed to save settings. Please check that the file is not write protected", "Save Settings Error");
            }
            EnableMenuItems();
        }

        private void OpenReferenceFileGeneratorWindow()
        {
            // Disabled until the generator window closes, so only one window and view model pair
            // exists.
            this.referenceFileGeneratorMenuItem.IsEnabled = false;

            referenceFileGeneratorWindow = new ReferenceFileGeneratorView();
            WaitCursorService waitCursorService = new WaitCursorService();
            DialogService dialogService = new DialogService(referenceFileGeneratorWindow);
            FileDialogService fileDialogService = new FileDialogService();
            MsgBoxService msgBoxService = new MsgBoxService();

            // The view model works on the applet's reference file generator control, the same
            // control whose status CanSaveConstellationDataFile checks.
            referenceFileGeneratorViewModel = new ReferenceFileGeneratorViewModel(applet.ReferenceFileGeneratorControl,
                                                                                  dialogService,
                                                                                  fileDialogService,
                                                                                  msgBoxService,
                                                                                  waitCursorService);

            referenceFileGeneratorWindow.DataContext = referenceFileGeneratorViewModel;
            referenceFileGeneratorWindow.Closed += ReferenceFileGeneratorWindowClosedHandler;

            ShowChildWindow(referenceFileGeneratorWindow);
        }

        private void ReferenceFileGeneratorWindowClosedHandler(object sender, EventArgs e)
        {
            // Detaches itself, disposes the view model, clears both fields and re-enables the
            // item.
            referenceFileGeneratorWindow.Closed -= ReferenceFileGeneratorWindowClosedHandler;
            referenceFileGeneratorViewModel.Dispose();
            referenceFileGeneratorWindow = null;
            referenceFileGeneratorViewModel = null;

            this.referenceFileGeneratorMenuItem.IsEnabled = true;
        }

        private void OpenTMimoStatus()
        {
            // Shown modally, with the live settings list so the window reflects the current True
            // MIMO group.
            TrueMimoStatusWindow window = new TrueMimoStatusWindow(applet, mt8870xSrw, analysisSettings);
            ShowChildDialog(window);
        }

        private bool CanOpenTMimoStatus()
        {
            // Enabled only while the configuration uses True MIMO.
            return applet.CaptureConfig.IsTrueMimo();
        }

        private void OpenAdvancedConfigurationDialog()
        {
            advancedConfigurationWindow = new AdvancedConfigurationWindow();
            // The view model gets the current canSetDownconversionMethod value. Its later changes
            // come back through the PropertyChanged handler attached next.
            advancedConfigurationViewModel = new AdvancedConfigurationViewModel(applet.CaptureConfig,
                                                                                canSetDownconversionMethod);

            advancedConfigurationViewModel.PropertyChanged += AdvancedConfigurationViewModelPropertyChangedHandler;
            advancedConfigurationWindow.DataContext = advancedConfigurationViewModel;
            advancedConfigurationWindow.Closed += AdvancedConfigurationWindowClosedHandler;
            // Shown as a dialog; cleanup happens in AdvancedConfigurationWindowClosedHandler.
            this.ShowChildDialog(advancedConfigurationWindow);
        }

        private void AdvancedConfigurationViewModelPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "CanSetDownconversionMethod")
            {
                // Pushes the new flag to every setting whose standard allows a user-chosen method.
                // The field is hidden when the flag is false, and the method is also reset to
                // Automatic, so a hidden field never keeps a non-automatic value.
                this.canSetDownconversionMethod = this.advancedConfigurationViewModel.CanSetDownconversionMethod;

                foreach (IAnalysisSettings analysisSetting in this.analysisSettings)
                {
                    BaseSegmentAnalysis baseSegmentAnalysis = analysisSetting as BaseSegmentAnalysis;

                    if ((baseSegmentAnalysis != null) && SettingsHaveSettableDownconversionMethod(baseSegmentAnalysis))
                    {
                        baseSegmentAnalysis.CapturePacketSegmentSettings.DownconversionMethod_IsHidden_ = !this.canSetDownconversionMethod;
                        if (!this.canSetDownconversionMethod)
                        {
                            baseSegmentAnalysis.CapturePacketSegmentSettings.DownconversionMethod = DownconversionMethod.Automatic;
                        }
                    }
                }
            }
        }

        private void AdvancedConfigurationWindowClosedHandler(object sender, EventArgs e)
        {
            // Detaches both handlers before dropping the references, so the closed dialog and view
            // model no longer call back into this viewer.
            this.advancedConfigurationViewModel.PropertyChanged -= AdvancedConfigurationViewModelPropertyChangedHandler;
            this.advancedConfigurationWindow.Closed -= AdvancedConfigurationWindowClosedHandler;
            this.advancedConfigurationWindow = null;
            this.advancedConfigurationViewModel = null;
        }

        private void OpenCalibrationDialog()
        {
            this.calibrationDialog = new CalibrationDialog();
            MsgBoxService msgBoxService = new MsgBoxService();
            WaitCursorService waitCursorService = new WaitCursorService();
            // The model number is read from the instrument when the dialog opens and handed to the
            // calibration view model.
            string deviceModelNumber = this.mt8870xSrw.GetModel2();

            this.calibrationViewModel = new CalibrationViewModel(
                                                        this.applet.Mt8870xSrw,
                                                        msgBoxService,
                                                        waitCursorService,
                                                        deviceModelNumber);

            this.calibrationDialog.DataContext = this.calibrationViewModel;
            this.calibrationDialog.Closed += CalibrationDialogClosedHandler;
            // Shown as a dialog; the Closed handler only detaches and clears the fields.
            ShowChildDialog(this.calibrationDialog);
        }

        private void CalibrationDialogClosedHandler(object sender, EventArgs e)
        {
            this.calibrationDialog.Closed -= CalibrationDialogClosedHandler;
            this.calibrationDialog = null;
            this.calibrationViewModel = null;
        }

        private bool CanOpenCalibrationDialog()
        {
            // Only enable calibration if an instrument is connected.
            return (this.mt8870xSrw.Identity.Type == InstrumentType.Real);
        }

        private void OpenTestCommandDialog()
        {
            // Only one Test Command window exists at a time; a second request while
            // testCommandDialog is set does nothing.
            if (this.testCommandDialog == null)
            {
                this.testCommandMenuItem.IsEnabled = false;
                this.testCommandDialog = new TestCommandDialog();
                MsgBoxService msgBoxService = new MsgBoxService();
                WaitCursorService waitCursorService = new WaitCursorService();

                this.testCommandViewModel = new TestCommandViewModel(
                                                            this.applet.Mt8870xSrw,
                                                            msgBoxService,
                                                            waitCursorService);

                this.testCommandDialog.DataContext = this.testCommandViewModel;
                this.testCommandDialog.Closed += TestCommandDialogClosedHandler;
                ShowChildWindow(this.testCommandDialog);
            }
        }

        private void TestCommandDialogClosedHandler(object sender, EventArgs e)
        {
            // The null check keeps a second Closed notification from failing after the fields were
            // cleared.
            if (this.testCommandDialog != null)
            {
                this.testCommandDialog.Closed -= TestCommandDialogClosedHandler;
                this.testCommandMenuItem.IsEnabled = true;
            }

            this.testCommandDialog = null;
            this.testCommandViewModel = null;
        }

        private void GetSrwVersion()
        {
            Version version = this.applet.SrwApplicationVersion;
            string message = string.Format("SRW Application Version: {0:D2}.{1:D3}.{2:D4}.{3:D3}",
                                            version.Major, version.Minor, version.Build, version.Revision);
            MessageBox.Show(message, "SRW Application Version");
        }

        /// <summary>
        /// Determine whether to show the 'View Capture Power Profile...' menu option.
        /// Only do so when an instrument is connected.  We don't show the
        /// capture power profile window when in simulation mode.
        /// </summary>
        private bool CanViewCapturePowerProfile()
        {
            bool result = false;

            if (this.mt8870xSrw.Identity.Type == InstrumentType.Real)
            {
                result = true;
            }

            return result;
        }

        private void OpenViewCapturePowerProfileWindow()
        {
            // Disabled until the power profile window closes, so only one window exists.
            this.viewCapturePowerProfileMenuItem.IsEnabled = false;
            this.capturePowerProfileWindow = new CapturePowerProfileView();
            this.capturePowerProfileViewModel = new CapturePowerProfileViewModel(
                                                        this.applet.CapturePowerProfileControl);

            this.capturePowerProfileWindow.DataContext = this.capturePowerProfileViewModel;
            this.capturePowerProfileWindow.Closed += ViewCapturePowerProfileWindowClosedHandler;
            ShowChildWindow(this.capturePowerProfileWindow);
        }

        private void ViewCapturePowerProfileWindowClosedHandler(object sender, EventArgs e)
        {
            // Detaches itself, disposes the view model, clears both fields and re-enables the
            // item.
            this.capturePowerProfileWindow.Closed -= ViewCapturePowerProfileWindowClosedHandler;
            this.capturePowerProfileViewModel.Dispose();
            this.capturePowerProfileWindow = null;
            this.capturePowerProfileViewModel = null;
            this.viewCapturePowerProfileMenuItem.IsEnabled = true;
        }

        #region SaveCapture Methods

        private void SaveCapture(string folderPath)
        {
            // Folder and file names share a capture name made of "SRW Capture " and a local
            // timestamp in yyyyMMdd HHmmss form. CreateDirectory accepts an existing folder, so
            // two saves within the same second write to one folder and overwrite its files.
            string folderTimestamp = string.Format("{0:yyyyMMdd HHmmss}", DateTime.Now);
            string captureName = string.Format("SRW Capture {0}", folderTimestamp);
            folderPath = string.Format("{0}\\{1}", folderPath, captureName);
            Directory.CreateDirectory(folderPath);

            string settingsFilePath = CreateCaptureFilePathAndName(folderPath, captureName, SettingsFileType);
            string iqInfoFilePath = CreateCaptureFilePathAndName(folderPath, captureName, IqInfoFileType);
            string iqDataFilePath = CreateCaptureFilePathAndName(folderPath, captureName, IqDataFileType);

            // Writes the settings first, then the IQ segment table, then the raw IQ data;
            // LoadCapture reads them back in the same order.
            this.applet.SaveConfigToFile(settingsFilePath);
            SaveIqInfo(iqInfoFilePath);
            SaveIqData(iqDataFilePath);
        }

        private void LoadCapture(string folderPath)
        {
            DirectoryInfo directoryInfo = new DirectoryInfo(folderPath);
            // The capture name is taken from the folder's own name, so a folder renamed after
            // saving no longer matches the file names inside it and the checks below fail.
            string captureName = directoryInfo.Name;

            string settingsFilePath = CreateCaptureFilePathAndName(folderPath, captureName, SettingsFileType);
            string iqInfoFilePath = CreateCaptureFilePathAndName(folderPath, captureName, IqInfoFileType);
            string iqDataFilePath = CreateCaptureFilePathAndName(folderPath, captureName, IqDataFileType);

            // All three files are checked before anything is read or sent, so a missing file
            // leaves the applet and the instrument untouched.
            if (!File.Exists(settingsFilePath))
            {
                throw new FileNotFoundException(string.Format("Settings file not found: {0}", Path.GetFileName(settingsFilePath)));
            }

            if (!File.Exists(iqInfoFilePath))
            {
                throw new FileNotFoundException(string.Format("IQ Info file not found: {0}", Path.GetFileName(iqInfoFilePath)));
            }

            if (!File.Exists(iqDataFilePath))
            {
                throw new FileNotFoundException(string.Format("IQ Data file not found: {0}", Path.GetFileName(iqDataFilePath)));
            }

            // The settings are applied first, then each segment's IQ info, then the raw IQ data.
            this.applet.ReadConfigFromFile(settingsFilePath);
            LoadIqInfo(iqInfoFilePath);
            LoadIqData(iqDataFilePath);
        }

        private string CreateCaptureFilePathAndName(string folderPath, string captureName, string fileType)
        {
            // Joins folder, capture name and suffix. For example, the folder "C:\Caps\SRW Capture
            // X" with captureName "SRW Capture X" and the settings suffix gives "C:\Caps\SRW
            // Capture X\SRW Capture X Settings.xml".
            return string.Format("{0}\\{1} {2}", folderPath, captureName, fileType);
        }

        private void SaveIqInfo(string filePath)
        {
            // The format is read back by LoadIqInfo. The first line holds the segment count, then
            // one comma-separated line per segment gives index, status, offset, width, the two
            // settling values and the sampling rate.
            FileStream fileStream = new FileStream(filePath, FileMode.Create);
            StreamWriter streamWriter = new StreamWriter(fileStream);

            IqInfo segmentCollectionIqInfo = this.mt8870xSrw.Fetch.SRWireless.IqInfo(3);

            streamWriter.WriteLine(string.Format("{0}", segmentCollectionIqInfo.NumberOfSegments));

            foreach (SegmentIqInfo segmentIqInfo in segmentCollectionIqInfo.SegmentIqInfo)
            {
                // Written with the invariant culture, so the comma-separated fields never pick up
                // locale-specific separators.
                streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3},{4},{5},{6}",
                                                     segmentIqInfo.Index,
                                                     segmentIqInfo.Status,
                                                     segmentIqInfo.Offset,
                                                     segmentIqInfo.Width,
                                                     segmentIqInfo.OffsetWithSettling,
                                                     segmentIqInfo.WidthWithSettling,
                                                     segmentIqInfo.SamplingRate));
            }

            // Closing the writer flushes the buffered text and closes the underlying FileStream.
            streamWriter.Close();
        }

        private void SaveIqData(string filePath)
        {
            FileStream fileStream = File.Open(filePath, FileMode.Create);
            BinaryWriter binaryWriter = new BinaryWriter(fileStream);
            IqDataBinary iqDataBinary = null;

            IqInfo segmentCollectionIqInfo = this.mt8870xSrw.Fetch.SRWireless.IqInfo(0);

            // Saves one contiguous span from the first segment's offset to the end of the last
            // segment, so any gaps between segments are saved as well. For example, a first offset
            // of 1000, a last offset of 9000 and a last width of 2000 give 9000 + 2000 - 1000 =
            // 10000, read from offset 1000. At least one segment must be present.
            int lastSegmentIndex = segmentCollectionIqInfo.SegmentIqInfo.Count - 1;
            int offset = segmentCollectionIqInfo.SegmentIqInfo[0].Offset;
            int iqDataLength = segmentCollectionIqInfo.SegmentIqInfo[lastSegmentIndex].Offset +
                                segmentCollectionIqInfo.SegmentIqInfo[lastSegmentIndex].Width - offset;

            while (iqDataLength > 0)
            {
                iqDataBinary = this.mt8870xSrw.Fetch.SRWireless.IqData(offset, Math.Min(iqDataLength, MaxIqDataBlockSize));

                for (int index = 0; index < iqDataBinary.NumberOfPoints; ++index)
                {
                    binaryWriter.Write(iqDataBinary.IData[index]);
                    binaryWriter.Write(iqDataBinary.QData[index]);
                }

                iqDataLength -= MaxIqDataBlockSize;
                offset += MaxIqDataBlockSize;
            }

            // Closing the BinaryWriter also closes the FileStream.
            binaryWriter.Close();
        }

        private void LoadIqInfo(string filePath)
        {
            try
            {
                // Opened read-only, with ReadWrite sharing, so a file that is still open elsewhere
                // can be read.
                using (FileStream fileStream = File.Open(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    StreamReader streamReader = new StreamReader(fileStream);
                    string line = streamReader.ReadLine();

                    int numberOfSegments;

                    // A non-numeric first line means nothing is sent. Each following line needs at
                    // least six comma-separated fields, and shorter lines are skipped. If the file
                    // ends early, ReadLine returns null and the Split call throws.
                    if (int.TryParse(line, out numberOfSegments))
                    {
                        for (int segmentCount = 0; segmentCount < numberOfSegments; ++segmentCount)
                        {
                            line = streamReader.ReadLine();
                            string[] values = line.Split(',');

                            if (values.Length >= 6)
                            {
                                int segmentIndex = Convert.ToInt32(values[0]);
                                int status = Convert.ToInt32(values[1]);
                                int offset = Convert.ToInt32(values[2]);
                                int width = Convert.ToInt32(values[3]);
                                int offsetWithSettling = Convert.ToInt32(values[4]);
                                int widthWithSettlings = Convert.ToInt32(values[5]);

                                int samplingRate = 200; // Default to this value for backward compatibility
                                // Only a line with exactly seven fields reads the rate; lines with
                                // eight or more keep the default.
                                if (values.Length == 7)
                                {
                                    samplingRate = Convert.ToInt32(values[6]); // Newer files include the sampling rate
                                }

                                // Send the sampling rate only when the SRW application supports it
                                if (this.applet.SrwApplicationVersion >= AppletRequirement.SrwApplicationHasIQDataSegmentSampleRateSupportVersion)
                                {
                                    // Each segment is written to the instrument as soon as it is
                                    // parsed, so a parse error partway through leaves the earlier
                                    // segments already configured.
                                    this.mt8870xSrw.Config.SRWireless.Iq.Inf.Write(segmentIndex, status, offset, width, offsetWithSettling, widthWithSettlings, samplingRate);
                                }
                                else
                                {
                                    this.mt8870xSrw.Config.SRWireless.Iq.Inf.Write(segmentIndex, status, offset, width, offsetWithSettling, widthWithSettlings);
                                }
                            }
                        }
                    }
                }
            }
            catch (IOException e)
            {
                throw e;
            }
        }

        private void LoadIqData(string filePath)
        {
            using (BinaryReader binaryReader = new BinaryReader(File.Open(filePath, FileMode.Open)))
            {
                long offset = 0;
                long bytesRead = 0;
                // Sends the whole file in chunks of at most MaxIqDataBlockSize bytes, each as its
                // own load command. An empty file still sends one command with zero data bytes,
                // because the do-while body runs once.
                long bytesToRead = (int)binaryReader.BaseStream.Length;
                string termination = "\n";
                int terminationLength = termination.Length;

                do
                {
                    // Write out the data in chunks of max 5,000,000.
                    if (bytesToRead > MaxIqDataBlockSize)
                    {
                        bytesRead = MaxIqDataBlockSize;
                    }
                    else
                    {
                        bytesRead = bytesToRead;
                    }

                    binaryReader.BaseStream.Seek(offset, SeekOrigin.Begin);
                    byte[] dataToWrite = binaryReader.ReadBytes((int)bytesRead);

                    // The sub-header gives the start and length divided by 8, treating every 8
                    // bytes of the file as one point. For the first 5,000,000-byte chunk it reads
                    // "0,625000,".
                    string startOffsetAndLength = string.Format("{0},{1},", offset / 8, bytesRead / 8);
                    int totalLength = startOffsetAndLength.Length + dataToWrite.Length + terminationLength;

                    // Counts the digits of totalLength; for 5,000,010 this is floor(log10(5000010)
                    // + 1) = 7.
                    int numDigits = (int)Math.Floor(Math.Log10(totalLength) + 1);

                    // Builds an IEEE 488.2 style definite-length block header: '#', the digit
                    // count, then the byte count. For the first full chunk totalLength = 9 +
                    // 5,000,000 + 1 = 5,000,010, giving "CONF:SRW:IQ:LOAD #75000010".
                    string header = string.Format("CONF:SRW:IQ:LOAD #{0}{1}", numDigits.ToString(), totalLength.ToString());

                    int fullLength = header.Length + totalLength;
                    // The buffer holds header, sub-header, raw IQ bytes and the newline, in that
                    // order. The copy lengths use string lengths, which equal the UTF-8 byte
                    // counts only because these strings are plain ASCII.
                    byte[] binaryCommand = new byte[fullLength];

                    // add header
                    byte[] headerBytes = System.Text.Encoding.UTF8.GetBytes(header);
                    Buffer.BlockCopy(headerBytes, 0, binaryCommand, 0, header.Length);

                    // add start offset and length
                    byte[] subHeaderBytes = System.Text.Encoding.UTF8.GetBytes(startOffsetAndLength);
                    Buffer.BlockCopy(subHeaderBytes, 0, binaryCommand, header.Length, startOffsetAndLength.Length);

                    // add IQ data
                    Buffer.BlockCopy(dataToWrite, 0, binaryCommand, header.Length + startOffsetAndLength.Length, dataToWrite.Length);

                    // add termination
                    byte[] terminationBytes = System.Text.Encoding.UTF8.GetBytes(termination);
                    Buffer.BlockCopy(terminationBytes, 0, binaryCommand, header.Length + startOffsetAndLength.Length + dataToWrite.Length, termination.Length);

                    // One raw binary write per chunk, bypassing any text formatting in the driver.
                    this.mt8870xSrw.Instrument.WriteBinary(binaryCommand);

                    // Advances through the file by the bytes just sent; the loop ends when none
                    // remain.
                    offset = offset + bytesRead;
                    bytesToRead = bytesToRead - bytesRead;

                } while (bytesToRead > 0);
            }
        }

        private void SaveIqInfoAndData(string filePath)
        {
            // Writes a labelled text report, not the format LoadIqInfo reads. A count line comes
            // first, then each segment's labelled fields followed by its IQ points.
            FileStream fileStream = new FileStream(filePath, FileMode.Create);
            StreamWriter streamWriter = new StreamWriter(fileStream);

            IqInfo segmentCollectionIqInfo = this.mt8870xSrw.Fetch.SRWireless.IqInfo(3);

            // Invariant culture keeps the count and every later number free of locale-specific
            // formatting.
            streamWriter.WriteLine(string.Format(CultureInfo.InvariantCulture, "Number Of Segments,{0}", segmentCollectionIqInfo.NumberOfSegments));

            foreach (SegmentIqInfo segmentIqInfo in segmentCollectionIqInfo.SegmentIqInfo)
            {
                WriteSegmentIqInfo(segmentIqInfo, streamWriter);
            }

            streamWriter.Close();
        }

        private void WriteSegmentIqInfo(SegmentIqInfo segmentIqInfo, StreamWriter sw)
        {
            sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "Segment Index,{0}", segmentIqInfo.Index));
            sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "Segment Status,{0}", segmentIqInfo.Status));
            sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "Segment Offset,{0}", segmentIqInfo.Offset));
            sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "Segment Width,{0}", segmentIqInfo.Width));
            sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "Segment Offset (Excluding Settling),{0}", segmentIqInfo.OffsetWithSettling));
            sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "Segment Width (Excluding Settling),{0}", segmentIqInfo.WidthWithSettling));
            sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "Segment Sampling Rate,{0}", segmentIqInfo.SamplingRate));

            // The marker line separates the segment's labelled fields from its list of IQ points.
            sw.WriteLine("Segment IQ Data");

            IqDataBinary iqDataBinary = null;
            // Each segment is fetched on its own, from its offset over its width, so gaps between
            // segments are left out, unlike SaveIqData.
            int iqDataLength = segmentIqInfo.Width;
            int offset = segmentIqInfo.Offset;

            while (iqDataLength > 0)
            {
                iqDataBinary = this.mt8870xSrw.Fetch.SRWireless.IqData(offset, Math.Min(iqDataLength, MaxIqDataBlockSize));

                for (int index = 0; index < iqDataBinary.NumberOfPoints; ++index)
                {
                    // One "I,Q" line per point, formatted with the invariant culture so a locale's
                    // decimal comma cannot clash with the field separator.
                    sw.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0},{1}",
                                                iqDataBinary.IData[index],
                                                iqDataBinary.QData[index]));
                }

                // Same stepping as SaveIqData: the last short block drives the remaining length to
                // zero or below.
                iqDataLength -= MaxIqDataBlockSize;
                offset += MaxIqDataBlockSize;
            }
        }

        #endregion SaveCapture Methods

        #region AnalysisSettings Handling

        private void RemoveAllSegmentAnalysisSettings()
        {
            // Removes and disposes every setting from the end, then clears the map and the trace.
            // The capture configuration is not touched here, since this runs in response to the
            // applet's own Reset.
            int count = analysisSettings.Count;

            // Start at the end as its more efficient to remove that way.
            for (int index = count - 1; index >= 0; --index)
            {
                BaseSegmentAnalysis baseSegmentAnalysis = analysisSettings[index] as BaseSegmentAnalysis;
                this.analysisSettings.Remove(baseSegmentAnalysis);
                baseSegmentAnalysis.Dispose();
            }

            // Clears the map so stale segments cannot be found by later remove or layout events.
            this.segmentToAnalysisDictionary.Clear();

            captureTraceView.ClearTrace();
        }

        private void RemoveSegmentAnalysisSettings(System.Collections.IEnumerable analysisSettingsList)
        {
            IAnalysisSettings setting;

            // The items are the CaptureSegments removed from the applet; segments with no settings
            // in the map are skipped. The trace is cleared even when nothing matched.
            foreach (CaptureSegment captureSegment in analysisSettingsList)
            {
                if (segmentToAnalysisDictionary.TryGetValue(captureSegment, out setting))
                {
                    analysisSettings.Remove(setting);
                    segmentToAnalysisDictionary.Remove(captureSegment);

                    BaseSegmentAnalysis baseSegmentAnalysis = setting as BaseSegmentAnalysis;
                    baseSegmentAnalysis.Dispose();
                }
            }

            captureTraceView.ClearTrace();
        }

        private void AddSegmentAnalysisSettings(System.Collections.IEnumerable analysisSettingsList)
        {
            IAnalysisSettings analysisSetting;

            foreach (CaptureSegment captureSegment in analysisSettingsList)
            {
                // The factory maps each segment to its settings type. Settings are appended in
                // event order, so the list follows the segment order as long as segments are added
                // at the end.
                analysisSetting = ObjectMappingFactory<CaptureSegment, IAnalysisSettings>.Create(captureSegment);

                analysisSettings.Add(analysisSetting);

                if (analysisSetting is BaseSegmentAnalysis)
                {
                    BaseSegmentAnalysis baseSegmentAnalysis = analysisSetting as BaseSegmentAnalysis;
                    // Only BaseSegmentAnalysis settings get the parent viewer and the
                    // downconversion visibility rule.
                    baseSegmentAnalysis.SetParentViewer(this);

                    if (SettingsHaveSettableDownconversionMethod(baseSegmentAnalysis))
                    {
                        baseSegmentAnalysis.CapturePacketSegmentSettings.DownconversionMethod_IsHidden_ = !canSetDownconversionMethod;
                    }
                }

                // Dictionary.Add throws for a segment that is already mapped, and by then the new
                // setting is already in analysisSettings.
                segmentToAnalysisDictionary.Add(captureSegment, analysisSetting);
            }

            captureTraceView.ClearTrace();
        }

        private bool SettingsHaveSettableDownconversionMethod(BaseSegmentAnalysis settings)
        {
            // Returns false for CW, the three _True_Mimo_S standards and both Bluetooth standards.
            // For sequential MIMO, only the master segment may set it. Every other standard may.
            bool result = true;

            switch (settings.CaptureSegment.Standard)
            {
                case WirelessStandard.CW:
                case WirelessStandard.WLan_True_Mimo_S:
                case WirelessStandard.Wlan_Seq_80_80_True_Mimo_S:
                case WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_S:
                case WirelessStandard.BluetoothLowEnergy:
                case WirelessStandard.Bluetooth:
                    result = false;
                    break;
                case WirelessStandard.WLan_Sequential_Mimo:
                    var sequentialMimoSettings = settings as WlanSequentialMimoAnalysis;
                    var sequentialMimoSegment = sequentialMimoSettings.CaptureSegment as WlanSequentialMimoSegment;
                    result = sequentialMimoSegment.IsMasterSegment;
                    break;
                default:
                    break;
            }

            return result;
        }

        #endregion AnalysisSettings Handling

        #region Grouping Methods

        private void CaptureConfigGroupMimoSettings(object sender, GroupMimoSettingsEventArgs e)
        {
            // The event args decide whether default ports are set; only the sequential MIMO path
            // uses that flag.
            GroupMimoAnalysisSettings(e.DefaultSettings);
        }

        private void GroupMimoAnalysisSettings(bool setDefaults)
        {
            // Chooses the MIMO kind from the first setting alone, so the list must hold at least
            // one setting and all settings are assumed to be of that kind.
            if (analysisSettings[0] is WlanSequentialMimoAnalysis)
            {
                GroupSequentialMimoSettings(setDefaults);
            }
            else
            {
                GroupTrueMimoSettings();
            }
        }

        private void GroupSequentialMimoSettings(bool setDefaults)
        {
            // The first sequential MIMO setting becomes the group master. Each later one copies
            // the group settings from it and is registered as its slave. With setDefaults true,
            // every member, the master included, gets its default port.
            WlanSequentialMimoAnalysis firstSequentialMimoAnalysis = null;

            for (int index = 0; index < analysisSettings.Count; ++index)
            {
                if (analysisSettings[index] is WlanSequentialMimoAnalysis)
                {
                    WlanSequentialMimoAnalysis sequentialMimoAnalysis = analysisSettings[index] as WlanSequentialMimoAnalysis;

                    if (firstSequentialMimoAnalysis == null)
                    {
                        firstSequentialMimoAnalysis = sequentialMimoAnalysis;
                    }
                    else
                    {
                        sequentialMimoAnalysis.SetGroupSettings(firstSequentialMimoAnalysis);
                        firstSequentialMimoAnalysis.AddSlaveSegment(sequentialMimoAnalysis);
                    }

                    if (setDefaults)
                    {
                        sequentialMimoAnalysis.SetDefaultPort();
                    }
                }
            }
        }

        private void GroupTrueMimoSettings()
        {
            WlanTrueMimoMasterAnalysis firstTrueMimoMasterAnalysis = null;
            int masterStartIndex = 0;

            // Each master found resets its slave list and starts a new group. Each slave after it
            // joins that latest master, with its distance from the master as its index. For
            // example, a master at 4 with slaves at 5 and 6 gives slave indexes 1 and 2.
            for (int index = 0; index < analysisSettings.Count; ++index)
            {
                if (analysisSettings[index] is WlanTrueMimoMasterAnalysis)
                {
                    // The start index of the master will be used to get the index
                    // of the slave within the range of masters index and number of
                    // slaves per master
                    masterStartIndex = index;

                    firstTrueMimoMasterAnalysis = analysisSettings[index] as WlanTrueMimoMasterAnalysis;
                    firstTrueMimoMasterAnalysis.ClearMimoSlaves();
                }
                else if (analysisSettings[index] is WlanTrueMimoSlaveAnalysis)
                {
                    int slaveIndex = index - masterStartIndex;

                    WlanTrueMimoSlaveAnalysis trueMimoSlaveAnalysis = analysisSettings[index] as WlanTrueMimoSlaveAnalysis;
                    trueMimoSlaveAnalysis.AddMimoMaster(slaveIndex, firstTrueMimoMasterAnalysis);

                    firstTrueMimoMasterAnalysis.AddMimoSlave(trueMimoSlaveAnalysis);
                }
            }
        }

        private void CaptureConfigGroupSequential80_80SisoSettings(object sender, EventArgs e)
        {
            // Regroups only if the configuration is still sequential 80+80 SISO when the event
            // arrives.
            if (applet.CaptureConfig.IsSequential80_80Siso())
            {
                GroupSequential80_80SisoSettings();
            }
        }

        private void GroupSequential80_80SisoSettings()
        {
            WlanSeq80_80SisoAnalysis primarySequential80_80SisoAnalysis = null;
            int primaryIndex = 0;
            WlanSeq80_80SisoAnalysis secondarySequential80_80SisoAnalysis = null;
            int secondaryIndex = 0;
            // Pairs settings two at a time in list order: the first of a pair is primary and the
            // second is secondary, and each points to the other. For example, settings at 0 and 1
            // pair, then 2 and 3. A second setting that does not directly follow its first, such
            // as 0 and 2 with another type at 1, throws.
            for (int index = 0; index < analysisSettings.Count; ++index)
            {
                if (analysisSettings[index] is WlanSeq80_80SisoAnalysis)
                {
                    if (primarySequential80_80SisoAnalysis == null)
                    {
                        primarySequential80_80SisoAnalysis = analysisSettings[index] as WlanSeq80_80SisoAnalysis;
                        primaryIndex = index;
                    }
                    else
                    {
                        secondarySequential80_80SisoAnalysis = analysisSettings[index] as WlanSeq80_80SisoAnalysis;
                        secondaryIndex = index;

                        if (secondaryIndex != primaryIndex + 1)
                        {
                            // Primary frame must precede the secondary frame
                            //    and they must be right next to each other
                            throw new InvalidOperationException("Primary and secondary sequential 80+80 SISO segments are not together.");
                        }

                        primarySequential80_80SisoAnalysis.IsPrimary = true;
                        primarySequential80_80SisoAnalysis.PairedSettings = secondarySequential80_80SisoAnalysis;
                        secondarySequential80_80SisoAnalysis.IsSecondary = true;
                        secondarySequential80_80SisoAnalysis.PairedSettings = primarySequential80_80SisoAnalysis;

                        // Cleared so the next matching setting starts a new pair.
                        primarySequential80_80SisoAnalysis = null;
                        secondarySequential80_80SisoAnalysis = null;
                    }
                }
            }
        }

        private void CaptureConfigGroupConcurrent80_80SisoSettings(object sender, EventArgs e)
        {
            // Regroups only if the configuration is still concurrent 80+80 SISO.
            if (applet.CaptureConfig.IsConcurrent80_80Siso())
            {
                GroupConcurrent80_80SisoSettings();
            }
        }

        private void GroupConcurrent80_80SisoSettings()
        {
            // For Concurrent, one master may have one or more slaves.
            WlanConcurrent80_80SisoMasterAnalysis firstConcurrent80_80SisoMasterAnalysis = null;
            int firstMasterIndex = 0;
            WlanConcurrent80_80SisoSlaveAnalysis lastConcurrent80_80SisoSlaveAnalysis = null;
            int lastSlaveIndex = 0;

            // The master links to each slave in turn, so after the loop its PairedSettings is the
            // last slave, while each slave's PairedSettings is the master. For example, a master
            // at 2 with slaves at 3 and 4 passes. A later master is not a slave and is ignored.
            for (int index = 0; index < analysisSettings.Count; ++index)
            {
                // Get the first master...
                if ((firstConcurrent80_80SisoMasterAnalysis == null) && (analysisSettings[index] is WlanConcurrent80_80SisoMasterAnalysis))
                {
                    firstConcurrent80_80SisoMasterAnalysis = analysisSettings[index] as WlanConcurrent80_80SisoMasterAnalysis;
                    firstMasterIndex = index;
                }
                // ...then compute the distance from the master to the slave
                else if ((firstConcurrent80_80SisoMasterAnalysis != null) && (analysisSettings[index] is WlanConcurrent80_80SisoSlaveAnalysis))
                {
                    // The first slave is measured from the master and each later slave from the
                    // slave before it.
                    int previousIndex = (lastConcurrent80_80SisoSlaveAnalysis == null) ? firstMasterIndex : lastSlaveIndex;
                    lastConcurrent80_80SisoSlaveAnalysis = analysisSettings[index] as WlanConcurrent80_80SisoSlaveAnalysis;
                    lastSlaveIndex = index;

                    // Each slave must sit right after the first master or after the previous
                    // slave. The master is kept, so any slave that is not adjacent throws here.
                    if (lastSlaveIndex != previousIndex + 1)
                    {
                        // Master frame must precede the secondary frame
                        //    and they must be right next to each other
                        throw new InvalidOperationException("Master and secondary concurrent 80+80 SISO segments are not together.");
                    }

                    firstConcurrent80_80SisoMasterAnalysis.IsPrimary = true;
                    firstConcurrent80_80SisoMasterAnalysis.PairedSettings = lastConcurrent80_80SisoSlaveAnalysis;
                    lastConcurrent80_80SisoSlaveAnalysis.IsSecondary = true;
                    lastConcurrent80_80SisoSlaveAnalysis.PairedSettings = firstConcurrent80_80SisoMasterAnalysis;
                    // Don't set first master to null because concurrent 80+80 SISO supports more than one slave
                }
            }
        }

        private void CaptureConfigGroupSequential80_80TMimoSettings(object sender, EventArgs e)
        {
            // Regroups only if the configuration is still sequential 80+80 T-MIMO.
            if (applet.CaptureConfig.IsSequential80_80TMimo())
            {
                GroupSequential80_80TMimoSettings();
            }
        }


        private void GroupSequential80_80TMimoSettings()
        {
            // Expected layout: primary master at 0, secondary master at 1, then pairs of a primary
            // slave and a secondary slave. The count must be even and above 2, with masters in the
            // first two places, or it throws before any link is made.
            if (this.analysisSettings.Count % 2 != 0)
            {
                throw new InvalidOperationException("Uneven number of sequential 80+80 T-MIMO settings.");
            }

            if (!(this.analysisSettings[0] is WlanSeq80_80TMimoMasterAnalysis))
            {
                throw new InvalidOperationException("Primary settings pair not found.");
            }

            if (!(this.analysisSettings[1] is WlanSeq80_80TMimoMasterAnalysis))
            {
                throw new InvalidOperationException("Primary settings pair not found.");
            }

            if (this.analysisSettings.Count <= 2)
            {
                throw new InvalidOperationException("No secondary settings defined.");
            }

            // Group primary/secondary settings
            for (int i = 0; i < this.analysisSettings.Count; i += 2)
            {
                // Every consecutive pair (0,1), (2,3) and so on becomes a primary and a secondary
                // that point at each other.
                Wlan80_80TMimoAnalysis primarySettings = this.analysisSettings[i] as Wlan80_80TMimoAnalysis;
                Wlan80_80TMimoAnalysis secondarySettings = this.analysisSettings[i + 1] as Wlan80_80TMimoAnalysis;

                primarySettings.IsPrimary = true;
                primarySettings.PairedSettings = secondarySettings;

                secondarySettings.IsSecondary = true;
                secondarySettings.PairedSettings = primarySettings;
            }
            
            // Group master/slave settings
            Wlan80_80TMimoMasterAnalysis firstPrimaryMasterAnalysis = this.analysisSettings[0] as Wlan80_80TMimoMasterAnalysis;
            Wlan80_80TMimoMasterAnalysis firstSecondaryMasterAnalysis = this.analysisSettings[1] as Wlan80_80TMimoMasterAnalysis;

            // Slave numbers start at 1 and rise by one per pair. With six settings, positions 2
            // and 3 get number 1 under masters 0 and 1, and positions 4 and 5 get number 2.
            int count = 1;

            for (int i = 2; i < this.analysisSettings.Count; i += 2)
            {
                Wlan80_80TMimoSlaveAnalysis primaryAnalysis = this.analysisSettings[i] as Wlan80_80TMimoSlaveAnalysis;
                Wlan80_80TMimoSlaveAnalysis secondaryAnalysis = this.analysisSettings[i + 1] as Wlan80_80TMimoSlaveAnalysis;

                primaryAnalysis.AddMimoMaster(count, firstPrimaryMasterAnalysis);
                secondaryAnalysis.AddMimoMaster(count, firstSecondaryMasterAnalysis);

                firstPrimaryMasterAnalysis.AddMimoSlave(primaryAnalysis);
                firstSecondaryMasterAnalysis.AddMimoSlave(secondaryAnalysis);

                count++;
            }
        }

        private void CaptureConfigGroupConcurrent80_80TMimoSettings(object sender, EventArgs e)
        {
            // Regroups only if the configuration is still concurrent 80+80 T-MIMO.
            if (applet.CaptureConfig.IsConcurrent80_80TMimo())
            {
                GroupConcurrent80_80TMimoSettings();
            }
        }

        private void GroupConcurrent80_80TMimoSettings()
        {
            // Expects the master at 0 and an even count. Pairs are (0,1), (2,3) and so on, and
            // every setting from position 1 onwards also becomes a slave of the master, numbered
            // from 1. With four settings, positions 1, 2 and 3 become slaves 1, 2 and 3, and
            // position 1 is also the master's paired secondary.
            if (this.analysisSettings.Count % 2 != 0)
            {
                throw new InvalidOperationException("Uneven number of concurrent 80+80 T-MIMO settings.");
            }

            if (!(this.analysisSettings[0] is WlanConcurrent80_80TMimoMasterAnalysis))
            {
                throw new InvalidOperationException("Primary settings not found.");
            }

            if (this.analysisSettings.Count <= 1)
            {
                throw new InvalidOperationException("No secondary settings defined.");
            }

            // Group primary/secondary settings
            for (int i = 0; i < this.analysisSettings.Count; i += 2)
            {
                Wlan80_80TMimoAnalysis primarySettings = this.analysisSettings[i] as Wlan80_80TMimoAnalysis;
                Wlan80_80TMimoAnalysis secondarySettings = this.analysisSettings[i + 1] as Wlan80_80TMimoAnalysis;

                primarySettings.IsPrimary = true;
                primarySettings.PairedSettings = secondarySettings;

                secondarySettings.IsSecondary = true;
                secondarySettings.PairedSettings = primarySettings;
            }

            // Group master/slave settings
            Wlan80_80TMimoMasterAnalysis firstMasterAnalysis = this.analysisSettings[0] as Wlan80_80TMimoMasterAnalysis;
            // A single master collects all slaves here, unlike the sequential form, which splits
            // them between two masters.
            int count = 1;

            for (int i = 1; i < this.analysisSettings.Count; i++)
            {
                Wlan80_80TMimoSlaveAnalysis analysis = this.analysisSettings[i] as Wlan80_80TMimoSlaveAnalysis;
                analysis.AddMimoMaster(count, firstMasterAnalysis);
                firstMasterAnalysis.AddMimoSlave(analysis);
                count++;
            }
        }

        #endregion Grouping Methods

        #region Results Window Layout

        private void OnCaptureConfigRequestResultWindowsLayout(object sender, SegmentResultWindowsLayoutEventArgs e)
        {
            // Translates the applet's segment list into the matching settings through the map; a
            // segment missing from the map throws KeyNotFoundException.
            List<IAnalysisSettings> analysisSettingList = new List<IAnalysisSettings>();

            foreach (CaptureSegment segment in e.Segments)
            {
                analysisSettingList.Add(this.segmentToAnalysisDictionary[segment]);
            }

            ResultWindowsLayoutEventArgs resultWindowsLayoutEventArgs = new ResultWindowsLayoutEventArgs(analysisSettingList);

            // The base viewer's handlers fill LayoutData, which is copied back so the capture
            // configuration can store it.
            this.OnRequestResultWindowsLayout(resultWindowsLayoutEventArgs);
            e.LayoutData = resultWindowsLayoutEventArgs.LayoutData;
        }

        private void OnCaptureConfigRestoreResultWindowsLayout(object sender, SegmentResultWindowsLayoutEventArgs e)
        {
            // Uses the same segment-to-settings mapping, but passes the stored layout data in, so
            // the base viewer can rebuild the result windows; nothing is returned.
            List<IAnalysisSettings> analysisSettingList = new List<IAnalysisSettings>();

            foreach (CaptureSegment segment in e.Segments)
            {
                analysisSettingList.Add(this.segmentToAnalysisDictionary[segment]);
            }

            ResultWindowsLayoutEventArgs resultWindowsLayoutEventArgs = new ResultWindowsLayoutEventArgs(analysisSettingList, e.LayoutData);

            this.OnRestoreResultWindowsLayout(resultWindowsLayoutEventArgs);
        }

        #endregion
    }
}
