namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    using System;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Text;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Threading;
    using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet;
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;

    /// <summary>
    /// Code-Behind file for the Capture Configuration Settings User Control.
    /// To Display the Capture Configuration Settings.
    /// </summary>
    public partial class CaptureConfigurationSettings : UserControl, IDisposable
    {
        /// <summary>
        /// The minimum number of streams that can be configured.
        /// </summary>
        private const int MinimumMimoStreams = 2;

        /// <summary>
        /// The maximum number of streams that can be configured.
        /// </summary>
        private const int MaximumSequentialMimoStreams = 4;

        /// <summary>
        /// SRW Applet that this UI is attached to
        /// </summary>
        private SRWApplet srwApplet;

        /// <summary>
        /// Capture Configuration main object.
        /// </summary>
        private CaptureConfig captureConfiguration;

        /// <summary>
        /// Capture Control main object.
        /// </summary>
        private CaptureControl captureControl;

        /// <summary>
        /// The currently selected segment
        /// </summary>
        private CaptureConfigWirelessStandard selectedSegment;

        /// <summary>
        /// The segment that was previously selected
        /// </summary>
        private CaptureConfigWirelessStandard previousSegment;

        /// <summary>
        /// Flag that indicates whether SelectedSegmentChanged should be handled
        /// </summary>
        private bool handleSegmentSelection;

        /// <summary>
        /// Segment Standard Types read-only collection.
        /// </summary>
        private ReadOnlyObservableCollection<CaptureConfigWirelessStandard> wireLessStandards;

        /// <summary>
        /// Dispatcher for the WPF UserControls.
        /// </summary>
        private Dispatcher dispatcher;

        /// <summary>
        /// Service for displaying message boxes to the user.
        /// </summary>
        private MsgBoxService msgBoxService;

        /// <summary>
        /// The delegate command used for the auto level button.
        /// </summary>
        private DelegateCommand autolevelCommand;

        /// <summary>
        /// Service for accessing wait cursor.
        /// </summary>
        private IWaitCursorService waitCursorService;

        /// <summary>
        /// Initializes a new instance of the CaptureConfigurationSettings class.
        /// </summary>
        /// <param name="applet">The SRW Applet that this UI is attached to</param>
        public CaptureConfigurationSettings(SRWApplet applet)
        {
            this.srwApplet = applet;
            this.captureConfiguration = this.srwApplet.CaptureConfig;
            this.captureControl = this.srwApplet.CaptureControl;
            // Created before DataContext is set, because AutolevelCommand raises no change
            // notification and the binding would not see a later assignment.
            this.autolevelCommand = new DelegateCommand((param) => this.AutoLevelCommandExecute(), (canExecute) => this.AutoLevelCommandCanExecute());
            this.InitializeComponent();

            this.waitCursorService = new WaitCursorService();
            this.DataContext = this;
            // Captures the dispatcher of the constructing thread. CaptureControlPropertyChanged
            // uses it to update the combo box whatever thread raises the event.
            this.dispatcher = Dispatcher.CurrentDispatcher;
            this.msgBoxService = new MsgBoxService();

            // These run before PropertyChangedHandler is attached. Setting the initial selection
            // therefore only mirrors the existing configuration and adds or replaces no segments.
            this.SetupSegmentTypes();
            this.SetSegmentComboBoxSelection();
            this.UpdateAutoLevelEnabled();

            // handleSegmentSelection is still false here. The first SelectedSegment change after
            // construction is skipped and only sets the flag.
            this.PropertyChanged += this.PropertyChangedHandler;
            this.segmentComboBox.DropDownOpened += this.OnSegmentDropDownOpened;
            this.segmentComboBox.DropDownClosed += this.OnSegmentDropDownClosed;
            this.captureConfiguration.CollectionChanged += this.CaptureConfigCollectionChanged;
            foreach (var segment in this.captureConfiguration.Segments)
            {
                segment.PropertyChanged += this.CaptureSegmentPropertyChanged;
            }

            this.captureControl.PropertyChanged += this.CaptureControlPropertyChanged;
        }

        /// <summary>
        /// Property Changed events. Used to communicate between the View Model and the View.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = (s, e) => { };

        /// <summary>
        /// Gets the WireLessStandards attribute of the object.
        /// </summary>
        /// <value>WireLessStandards attribute contains the selectable wireless standards read-only collection.</value>
        public ReadOnlyObservableCollection<CaptureConfigWirelessStandard> WireLessStandards
        {
            get 
            { 
                return this.wireLessStandards; 
            }

            private set
            {
                this.wireLessStandards = value;
                this.OnPropertyChanged("WireLessStandards");
            }
        }

        /// <summary>
        /// Gets or sets the currently selected segment
        /// </summary>
        public CaptureConfigWirelessStandard SelectedSegment
        {
            get 
            { 
                return this.selectedSegment; 
            }
            
            set
            {
                // There is no equality check. Assigning the current value still raises
                // PropertyChanged and so runs SelectedSegmentChanged again.
                this.selectedSegment = value;
                this.OnPropertyChanged("SelectedSegment");
            }
        }

        /// <summary>
        /// Gets the Auto level command
        /// </summary>
        public ICommand AutolevelCommand
        {
            get
            {
                return this.autolevelCommand;
            }
        }

        /// <summary>
        /// Dipose of the object.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Performs application-defined tasks associated with freeing, releasing, or resetting unmanaged resources.
        /// Unregister the PropertyChanged delegate.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // The disposing flag is not consulted; handlers are always removed. Removing a handler
            // that is not attached has no effect, so repeated calls change nothing. Only segments
            // still in the configuration are unsubscribed.
            this.PropertyChanged -= this.PropertyChangedHandler;
            this.segmentComboBox.DropDownOpened -= this.OnSegmentDropDownOpened;
            this.segmentComboBox.DropDownClosed -= this.OnSegmentDropDownClosed;
            this.captureConfiguration.CollectionChanged -= this.CaptureConfigCollectionChanged;
            foreach (var segment in this.captureConfiguration.Segments)
            {
                segment.PropertyChanged -= this.CaptureSegmentPropertyChanged;
            }

            this.captureControl.PropertyChanged -= this.CaptureControlPropertyChanged;
        }

        /// <summary>
        /// Handles an exception that occurs while attempting to change the configuration.
        /// </summary>
        /// <param name="ex">The exception that occured.</param>
        private static void HandleConfigException(Exception ex)
        {
            // The method is static, so it uses MessageBox rather than msgBoxService. The user sees
            // the message before the exception is logged.
            MessageBox.Show("An error occurred while attempting to change the wireless standard.\r\nPlease check the instrument connection then retry.\r\nIf the error persists please close and relaunch the SRW applet.\r\nFor detailed error information please refer to the event log.", "Error");

            SRWApplet.LogException("CombiView SRW Applet encountered the following error while changing the segment", ex);
        }

        /// <summary>
        /// Handles when the user selects a sequential MIMO segment.
        /// </summary>
        private void HandleSequentialMimoSegmentSelection()
        {
            bool keepSegments = true;
            // With no segments the question is skipped and keepSegments stays true.
            if (this.captureConfiguration.Count > 0)
            {
                string sequentialMimoWarning = "Sequential MIMO segments cannot be mixed with any other segment type.\r\n" +
                                               "The new segment(s) will replace all the existing segments.\r\n" +
                                               "\r\n" +
                                               "Do you want to continue?";
                keepSegments = this.msgBoxService.AskForYesNoConfirmation("CombiView", sequentialMimoWarning).Value;
            }

            if (keepSegments)
            {
                StreamSelector selectStreamForm = new StreamSelector(MinimumMimoStreams, MaximumSequentialMimoStreams);
                selectStreamForm.ShowDialog();
                // Only counts from 2 to 4 inclusive add segments; any other value adds nothing.
                if (selectStreamForm.NumberOfStreams >= MinimumMimoStreams && selectStreamForm.NumberOfStreams <= MaximumSequentialMimoStreams)
                {
                    this.waitCursorService.Show();
                    // Segments are cleared only after a valid stream count is known. Cancelling the
                    // stream dialog leaves the existing segments in place.
                    this.ClearCaptureConfiguration();
                    this.AddSequentialMimoSegment(selectStreamForm.NumberOfStreams);
                }
            }
        }

        /// <summary>
        /// Handles when the user selects a true MIMO segment.
        /// </summary>
        private void HandleTrueMimoSegmentSelection()
        {
            // CombiView 2.x no longer allows True MIMO segments to be configured on modules in slot 4 of the mainframe.
            // If the module in slot 4 has been the configured module in CombiView 1, True MIMO segments must be configured using CombiView 1.
            bool supports2xTMIMO = this.srwApplet.SrwApplicationVersion >= AppletRequirement.SrwApplicationHas2xTMIMO2x2SupportVersion;
            int moduleSlotNum = this.captureControl.MainframeSlotNumber;
            // Slots 2 and 4 are always refused. Slot 3 is refused when the SRW application
            // predates 2x True MIMO support. Slot 1 always passes, and slot 3 goes on to the slot
            // 4 occupancy check below.
            if (moduleSlotNum == 2 || moduleSlotNum == 4 || (moduleSlotNum == 3 && !supports2xTMIMO))
            {
                StringBuilder tmimoTextMessage = new StringBuilder();
                tmimoTextMessage.AppendLine("True MIMO segments cannot be added on this module.");
                tmimoTextMessage.AppendLine();
                tmimoTextMessage.AppendLine("To configure True MIMO segments use the CombiView Manager");
                if (supports2xTMIMO)
                {
                    tmimoTextMessage.AppendLine("to select either the module in slot 1 of the mainframe (Module #1)");
                    tmimoTextMessage.AppendLine("or the module in slot 3 of the mainframe (Module #3).");
                }
                else
                {
                    tmimoTextMessage.AppendLine("to select the module in slot 1 of the mainframe (Module #1).");
                }

                this.msgBoxService.ShowInformation("CombiView", tmimoTextMessage.ToString());
                return;
            }

            // Slot 3 also needs a module in slot 4. For example, slot 3 with a new enough
            // application but an empty slot 4 is refused here.
            if (moduleSlotNum == 3 && !this.captureControl.MainframeSlotIsOccupied(4))
            {
                StringBuilder tmimoTextMessage = new StringBuilder();
                tmimoTextMessage.AppendLine("True MIMO segments cannot be added on this module.");
                tmimoTextMessage.AppendLine();
                tmimoTextMessage.AppendLine("True MIMO segments can only be added on this module if");
                tmimoTextMessage.AppendLine("there is a module in slot 4 of the mainframe (Module #4).");
                this.msgBoxService.ShowInformation("CombiView", tmimoTextMessage.ToString());
                return;
            }

            bool keepSegments = true;
            // With segments present nothing changes unless the user confirms. The wording differs
            // when the existing set is already True MIMO, but the set is replaced either way.
            if (this.captureConfiguration.Segments.Count > 0)
            {
                keepSegments = false;
                StringBuilder tmimoReplaceSegments = new StringBuilder();

                if (this.captureConfiguration.IsTrueMimo())
                {
                    tmimoReplaceSegments.AppendLine("Only one set of true MIMO segments is allowed.");
                }
                else
                {
                    tmimoReplaceSegments.AppendLine("True MIMO segments cannot be mixed with any other segment type.");
                }
                
                tmimoReplaceSegments.AppendLine("The new segment(s) will replace all the existing segments.");
                tmimoReplaceSegments.AppendLine();
                tmimoReplaceSegments.AppendLine("Do you want to continue?");
                keepSegments = this.msgBoxService.AskForYesNoConfirmation("CombiView", tmimoReplaceSegments.ToString()).Value;
            }

            if (keepSegments)
            {
                // Stays 0 when the dialog returns a count outside the offered range, which skips
                // the clear and add below.
                int numStreams = 0;

                // True MIMO segments on module #1 can support 2x2, 4x4, or 8x8 MIMO streams.
                if (this.captureControl.MainframeSlotNumber == 1)
                {
                    // Slot 1 offers 2 to 8 streams with an SRW application that has 8x8 support,
                    // otherwise 2 to 4.
                    int maxStreams = this.srwApplet.SrwApplicationVersion >= AppletRequirement.SrwApplicationHasTMIMO8x8SupportVersion ? 8 : 4;
                    StreamSelector selectStreamForm = new StreamSelector(MinimumMimoStreams, maxStreams);
                    selectStreamForm.ShowDialog();
                    if (selectStreamForm.NumberOfStreams >= MinimumMimoStreams && selectStreamForm.NumberOfStreams <= maxStreams)
                    {
                        numStreams = selectStreamForm.NumberOfStreams;
                    }
                }
                else
                {
                    // True MIMO segments on module #3 (CombiView 2.x) can only support 2x2 MIMO streams.
                    numStreams = 2;
                }
                
                if (numStreams > 0)
                {
                    this.waitCursorService.Show();
                    // Segments are cleared only after a valid stream count is known. Declining the
                    // stream dialog leaves the existing segments in place.
                    this.ClearCaptureConfiguration();
                    this.AddTrueMimoSegment(numStreams);
                }
            }
        }

        /// <summary>
        /// Handles when the user selects a sequential 80+80 SISO segment group.
        /// </summary>
        private void HandleSequential80_80SisoSelection()
        {
            bool keepSegments = true;
            if (this.captureConfiguration.Segments.Count > 0)
            {
                keepSegments = false;
                StringBuilder sequential80_80SisoReplaceSegments = new StringBuilder();

                if (this.captureConfiguration.IsSequential80_80Siso())
                {
                    sequential80_80SisoReplaceSegments.AppendLine("Only one set of sequential 80+80 SISO segments is allowed.");
                }
                else
                {
                    sequential80_80SisoReplaceSegments.AppendLine("Sequential 80+80 SISO segments cannot be mixed with any other segment type.");
                }
                
                sequential80_80SisoReplaceSegments.AppendLine("The new segment(s) will replace all the existing segments.");
                sequential80_80SisoReplaceSegments.AppendLine();
                sequential80_80SisoReplaceSegments.AppendLine("Do you want to continue?");
                keepSegments = this.msgBoxService.AskForYesNoConfirmation("CombiView", sequential80_80SisoReplaceSegments.ToString()).Value;
            }

            if (keepSegments)
            {
                this.waitCursorService.Show();
                this.ClearCaptureConfiguration();
                this.AddSequential80_80SisoSegmentGroup();
            }
        }

        /// <summary>
        /// Handles when the user selects a concurrent 80+80 SISO segment group.
        /// </summary>
        private void HandleConcurrent80_80SisoSelection()
        {
            // CombiView 2.x no longer allows Concurrent segments to be configured on modules in slot 2 of the mainframe.
            // If the module in slot 2 has been the configured module in CombiView 1, Concurrent segments must be configured using CombiView 1.
            // Also, Concurrent segments can NEVER be configured on modules in slot 4 of the mainframe.
            bool supports2xTMIMO = this.srwApplet.SrwApplicationVersion >= AppletRequirement.SrwApplicationHas2xTMIMO2x2SupportVersion;
            int moduleSlotNum = this.captureControl.MainframeSlotNumber;
            // Same slot rules as True MIMO: slots 2 and 4 are refused, and slot 3 is allowed only
            // with 2x True MIMO support and an occupied slot 4.
            if (moduleSlotNum == 2 || moduleSlotNum == 4 || (moduleSlotNum == 3 && !supports2xTMIMO))
            {
                StringBuilder concurrentTextMessage = new StringBuilder();
                concurrentTextMessage.AppendLine("Concurrent 80+80 SISO segments cannot be added on this module.");
                concurrentTextMessage.AppendLine();
                concurrentTextMessage.AppendLine("To configure Concurrent 80+80 SISO segments use the CombiView Manager");
                if (supports2xTMIMO)
                {
                    concurrentTextMessage.AppendLine("to select either the module in slot 1 of the mainframe (Module #1)");
                    concurrentTextMessage.AppendLine("or the module in slot 3 of the mainframe (Module #3).");
                }
                else
                {
                    concurrentTextMessage.AppendLine("to select the module in slot 1 of the mainframe (Module #1).");
                }

                this.msgBoxService.ShowInformation("CombiView", concurrentTextMessage.ToString());
                return;
            }

            if (moduleSlotNum == 3 && !this.captureControl.MainframeSlotIsOccupied(4))
            {
                StringBuilder concurrentTextMessage = new StringBuilder();
                concurrentTextMessage.AppendLine("Concurrent 80+80 SISO segments cannot be added on this module.");
                concurrentTextMessage.AppendLine();
                concurrentTextMessage.AppendLine("Concurrent 80+80 SISO segments can only be added on this module if");
                concurrentTextMessage.AppendLine("there is a module in slot 4 of the mainframe (Module #4).");
                this.msgBoxService.ShowInformation("CombiView", concurrentTextMessage.ToString());
                return;
            }

            bool keepSegments = true;
            if (this.captureConfiguration.Segments.Count > 0)
            {
                keepSegments = false;
                StringBuilder concurrent80_80SisoReplaceSegments = new StringBuilder();

                if (this.captureConfiguration.IsConcurrent80_80Siso())
                {
                    concurrent80_80SisoReplaceSegments.AppendLine("Only one set of Concurrent 80+80 SISO segments is allowed.");
                }
                else
                {
                    concurrent80_80SisoReplaceSegments.AppendLine("Concurrent 80+80 SISO segments cannot be mixed with any other segment type.");
                }

                concurrent80_80SisoReplaceSegments.AppendLine("The new segment(s) will replace all the existing segments.");
                concurrent80_80SisoReplaceSegments.AppendLine();
                concurrent80_80SisoReplaceSegments.AppendLine("Do you want to continue?");
                keepSegments = this.msgBoxService.AskForYesNoConfirmation("CombiView", concurrent80_80SisoReplaceSegments.ToString()).Value;
            }

            if (keepSegments)
            {
                this.waitCursorService.Show();
                this.ClearCaptureConfiguration();
                this.AddConcurrent80_80SisoSegmentGroup();
            }
        }

        /// <summary>
        /// Handles when the user selects a sequential 80+80 True MIMO segment group.
        /// </summary>
        private void HandleSequential80_80TrueMimoSegmentSelection()
        {
            bool supports2xTMIMO = this.srwApplet.SrwApplicationVersion >= AppletRequirement.SrwApplicationHas2xTMIMO2x2SupportVersion;
            int moduleSlotNum = this.captureControl.MainframeSlotNumber;
            // Same slot rules as True MIMO and concurrent 80+80 SISO.
            if (moduleSlotNum == 2 || moduleSlotNum == 4 || (moduleSlotNum == 3 && !supports2xTMIMO))
            {
                StringBuilder tmimoTextMessage = new StringBuilder();
                tmimoTextMessage.AppendLine("Sequential 80+80 True MIMO segments cannot be added on this module.");
                tmimoTextMessage.AppendLine();
                tmimoTextMessage.AppendLine("To configure Sequential 80+80 True MIMO segments use the CombiView Manager");
                if (supports2xTMIMO)
                {
                    tmimoTextMessage.AppendLine("to select either the module in slot 1 of the mainframe (Module #1)");
                    tmimoTextMessage.AppendLine("or the module in slot 3 of the mainframe (Module #3).");
                }
                else
                {
                    tmimoTextMessage.AppendLine("to select the module in slot 1 of the mainframe (Module #1).");
                }

                this.msgBoxService.ShowInformation("CombiView", tmimoTextMessage.ToString());
                return;
            }

            if (moduleSlotNum == 3 && !this.captureControl.MainframeSlotIsOccupied(4))
            {
                StringBuilder tmimoTextMessage = new StringBuilder();
                tmimoTextMessage.AppendLine("Sequential 80+80 True MIMO segments cannot be added on this module.");
                tmimoTextMessage.AppendLine();
                tmimoTextMessage.AppendLine("Sequential 80+80 True MIMO segments can only be added on this module if");
                tmimoTextMessage.AppendLine("there is a module in slot 4 of the mainframe (Module #4).");
                this.msgBoxService.ShowInformation("CombiView", tmimoTextMessage.ToString());
                return;
            }

            bool keepSegments = true;
            if (this.captureConfiguration.Segments.Count > 0)
            {
                keepSegments = false;
                StringBuilder tmimoReplaceSegments = new StringBuilder();

                if (this.captureConfiguration.IsSequential80_80TMimo())
                {
                    tmimoReplaceSegments.AppendLine("Only one set of Sequential 80+80 True MIMO segments is allowed.");
                }
                else
                {
                    tmimoReplaceSegments.AppendLine("Sequential 80+80 True MIMO segments cannot be mixed with any other segment type.");
                }

                tmimoReplaceSegments.AppendLine("The new segment(s) will replace all the existing segments.");
                tmimoReplaceSegments.AppendLine();
                tmimoReplaceSegments.AppendLine("Do you want to continue?");
                keepSegments = this.msgBoxService.AskForYesNoConfirmation("CombiView", tmimoReplaceSegments.ToString()).Value;
            }

            if (keepSegments)
            {
                // The stream count is fixed at 2 and no stream dialog is shown.
                int numStreams = 2;
                if (numStreams > 0)
                {
                    this.waitCursorService.Show();
                    this.ClearCaptureConfiguration();
                    this.AddSequential80_80TrueMimoSegmentGroup(numStreams);
                }
            }
        }

        /// <summary>
        /// Handles when the user selects a concurrent 80+80 True MIMO segment group.
        /// </summary>
        private void HandleConcurrent80_80TrueMimoSegmentSelection()
        {
            // Only configure 80+80 Concurrent True MIMO segments for modules in slot 1 of the mainframe
            int moduleSlotNum = this.captureControl.MainframeSlotNumber;
            // Stricter than the other 80+80 types: every slot other than 1 is refused, whatever
            // the application version.
            if (moduleSlotNum != 1)
            {
                StringBuilder tmimoTextMessage = new StringBuilder();
                tmimoTextMessage.AppendLine("Concurrent 80+80 True MIMO segments cannot be added on this module.");
                tmimoTextMessage.AppendLine();
                tmimoTextMessage.AppendLine("To configure Concurrent 80+80 True MIMO segments use the CombiView Manager");
                tmimoTextMessage.AppendLine("to select the module in slot 1 of the mainframe (Module #1).");
                this.msgBoxService.ShowInformation("CombiView", tmimoTextMessage.ToString());
                return;
            }

            bool keepSegments = true;
            if (this.captureConfiguration.Segments.Count > 0)
            {
                keepSegments = false;
                StringBuilder tmimoReplaceSegments = new StringBuilder();

                if (this.captureConfiguration.IsConcurrent80_80TMimo())
                {
                    tmimoReplaceSegments.AppendLine("Only one set of Concurrent 80+80 True MIMO segments is allowed.");
                }
                else
                {
                    tmimoReplaceSegments.AppendLine("Concurrent 80+80 True MIMO segments cannot be mixed with any other segment type.");
                }

                tmimoReplaceSegments.AppendLine("The new segment(s) will replace all the existing segments.");
                tmimoReplaceSegments.AppendLine();
                tmimoReplaceSegments.AppendLine("Do you want to continue?");
                keepSegments = this.msgBoxService.AskForYesNoConfirmation("CombiView", tmimoReplaceSegments.ToString()).Value;
            }

            if (keepSegments)
            {
                // The stream count is fixed at 2 and no stream dialog is shown.
                int numStreams = 2;
                if (numStreams > 0)
                {
                    this.waitCursorService.Show();
                    this.ClearCaptureConfiguration();
                    this.AddConcurrent80_80TrueMimoSegmentGroup(numStreams);
                }
            }
        }

        /// <summary>
        /// Used to register and unregister from PropertyChanged events.
        /// </summary>
        /// <param name="sender">Object that is invoking the event.</param>
        /// <param name="e">Arguments containing the collection and action used to update the handler dynamically.</param>
        private void CaptureConfigCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Remove change subscriptions. For every action the auto level command is
            // re-queried at the end.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    foreach (CaptureSegment segment in e.NewItems)
                    {
                        segment.PropertyChanged += this.CaptureSegmentPropertyChanged;
                    }

                    break;

                case NotifyCollectionChangedAction.Remove:
                    foreach (CaptureSegment segment in e.OldItems)
                    {
                        segment.PropertyChanged -= this.CaptureSegmentPropertyChanged;
                    }

                    break;
            }

            this.UpdateAutoLevelEnabled();
        }

        /// <summary>
        /// Used to register and unregister from PropertyChanged events.
        /// </summary>
        /// <param name="sender">Object invoking the PropertyChanged event.</param>
        /// <param name="e">The arguments containing the information about the property just changed.</param>
        private void CaptureSegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Enabled affects auto level availability; other segment property changes are
            // ignored.
            if (e.PropertyName == "Enabled")
            {
                this.UpdateAutoLevelEnabled();
            }
        }

        /// <summary>
        /// Updates whether the auto level command can execute or not. CommandManager updates the buttons UI component by checking
        /// whether the command is executable.
        /// </summary>
        private void UpdateAutoLevelEnabled()
        {
            // Raises CommandManager.RequerySuggested, so WPF re-evaluates command availability and
            // refreshes the button's enabled state.
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Listener which disables the UI fields when the control begins the capturing process.
        /// </summary>
        /// <param name="sender">Object invoking the PropertyChanged event.</param>
        /// <param name="e">The arguments containing the information about the property just changed.</param>
        private void CaptureControlPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Running")
            {
                // Invoke is synchronous, so the thread raising Running waits until the combo box
                // is updated. Send is the highest dispatcher priority.
                this.dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
                {
                    // The segment type cannot be changed while a capture runs.
                    this.segmentComboBox.IsEnabled = !this.captureControl.Running;
                    this.UpdateAutoLevelEnabled();
                }));
            }
        }

        /// <summary>
        /// Reassigns the items of the WireLessStandards read-only collection to ensure the proper ordering
        /// </summary>
        private void SetupSegmentTypes()
        {
            // Entry order matters because SetSegmentComboBoxSelection picks the last entry for an
            // empty configuration. That entry is CW whenever the average power and frequency
            // option is on. For example, with only the 802.11ac option on, the list holds 12
            // entries: Auto-ID OFDM, a separator, the three MIMO entries, a separator, 802.11ac, a
            // separator and the four 80+80 entries.
            ObservableCollection<CaptureConfigWirelessStandard> writableWireLessStandards = new ObservableCollection<CaptureConfigWirelessStandard>();
            
            bool txMeasuremensAvgPowFreqOn = this.captureConfiguration.Mt8870xOptions.AveragePowerAndFrequencyTxMeasurementsOptionOn;
            bool txMeasuremensWlan80211agbnOn = this.captureConfiguration.Mt8870xOptions.Wlan80211agbnTxMeasurementsOptionOn;
            bool txMeasuremensWlan80211pOn = this.captureConfiguration.Mt8870xOptions.Wlan80211pTxMeasurementsOptionOn;
            bool txMeasuremensWlan80211acOn = this.captureConfiguration.Mt8870xOptions.Wlan80211acTxMeasurementsOptionOn;
            bool txMeasuremensWlan80211axOn = this.captureConfiguration.Mt8870xOptions.Wlan80211axTxMeasurementsOptionOn;
            bool txMeasuremensWlan80211beOn = this.captureConfiguration.Mt8870xOptions.Wlan80211beTxMeasurementsOptionOn;
            bool txMeasuremensBluetoothOn = this.captureConfiguration.Mt8870xOptions.BluetoothTxMeasurementsOptionOn;
            bool hardwareSupports6GHzBandOn = this.captureConfiguration.Mt8870xOptions.Hardware6GHzOptionOn;

            if (txMeasuremensWlan80211agbnOn || txMeasuremensWlan80211acOn || txMeasuremensWlan80211pOn)
            {
                writableWireLessStandards.Add(new CaptureConfigWirelessStandard(WirelessStandard.WLan_Ofdm_Auto, "WLAN SISO Auto-ID OFDM"));
            }

            if (txMeasuremensWlan80211beOn)
            {
                writableWireLessStandards.Add(new CaptureConfigWirelessStandard(WirelessStandard.WLan_Ofdm_Auto_320MHz, "WLAN SISO Auto-ID OFDM 320MHz"));
            }

            if (txMeasuremensWlan80211agbnOn)
            {
                writableWireLessStandards.Add(new CaptureConfigWirelessStandard(WirelessStandard.WLan_Dsss_Auto, "WLAN SISO Auto-ID DSSS"));
            }

            if (txMeasuremensBluetoothOn)
            {
                writableWireLessStandards.Add(new CaptureConfigWirelessStandard(WirelessStandard.BT_Auto, "Bluetooth Auto-ID"));
            }
            
            if (txMeasuremensWlan80211agbnOn || txMeasuremensWlan80211acOn)
            {
                // Separator entries carry an empty name. Selecting one is redirected in
                // SelectedSegmentChanged.
                writableWireLessStandards.Add(new CaptureConfigWirelessStandard(WirelessStandard.None, string.Empty));
                writableWireLessStandards.Add(new CaptureConfigWirelessStandard(WirelessStandard.WLan_Composite_Mimo, "WLAN MIMO Composite"));
                writableWireLessStandards.Add(new CaptureConfigWirelessStandard(WirelessStandard.WLan_Sequential_Mimo, "WLAN MIMO Sequential"));
                // Replace strips the " (P)" suffix, so the entry reads "WLAN MIMO True".
                writableWireLessStandards.Add(new CaptureConfigWirelessStandard(WirelessStandard.WLan_True_Mimo_M, "WLAN MIMO True (P)".Replace(" (P)", string.Empty)));
            }

            if (txMeasuremensWlan80211agbnOn || txMeasuremensWlan80211acOn)
            {
                writableWireLessStandards.Add(new CaptureConfigWirelessStandard(WirelessStandard.None, string.Empty));
            }
            
            if (txMeasuremensWlan80211agbnOn)
            {
                writableWireLessStandards.Add(new CaptureConfigWirelessStandard(WirelessStandard.WLan_B, "WLAN SISO 802.11b"));
                writableWireLessStandards.Add(new CaptureConfigWirelessStandard(WirelessStandard.WLan_G, "WLAN SISO 802.11g"));
                // 802.11a is listed only when the 6 GHz hardware option is also on.
                if (hardwareSupports6GHzBandOn)
                {
                    writableWireLessStandards.Add(new CaptureConfigWirelessStandard(WirelessStandard.WLan_A, "WLAN SISO 802.11a"));
                }

                writableWireLessStandards.Add(new CaptureConfigWirelessStandard(WirelessStandard.WLan_N, "WLAN SISO 802.11n"));
            }

            if (txMeasuremensWlan80211pOn)
            {
                writableWireLessStandards.Add(new CaptureConfigWirelessStandard(WirelessStandard.WLan_P, "WLAN SISO 802.11p"));
            }

            if (txMeasuremensWlan80211acOn)
            {
                writableWireLessStandards.Add(new CaptureConfigWirelessStandard(WirelessStandard.WLan_AC, "WLAN SISO 802.11ac"));
            }

            if (txMeasuremensWlan80211axOn)
            {
                writableWireLessStandards.Add(new CaptureConfigWirelessStandard(WirelessStandard.WLan_AX, "WLAN SISO 802.11ax"));
            }

            if (txMeasuremensWlan80211beOn)
            {
                writableWireLessStandards.Add(new CaptureConfigWirelessStandard(WirelessStandard.WLan_BE, "WLAN SISO 802.11be"));
            }
            
            if (txMeasuremensWlan80211acOn)
            {
                writableWireLessStandards.Add(new CaptureConfigWirelessStandard(WirelessStandard.None, string.Empty));
                writableWireLessStandards.Add(new CaptureConfigWirelessStandard(WirelessStandard.Wlan_Seq_80_80_Siso, "WLAN Seq 80+80 SISO"));
                writableWireLessStandards.Add(new CaptureConfigWirelessStandard(WirelessStandard.Wlan_Seq_80_80_True_Mimo_M, "WLAN Seq 80+80 MIMO True (P)".Replace(" (P)", string.Empty)));
                writableWireLessStandards.Add(new CaptureConfigWirelessStandard(WirelessStandard.Wlan_Concurrent_80_80_Siso_M, "WLAN Con 80+80 SISO (P)".Replace(" (P)", string.Empty)));
                writableWireLessStandards.Add(new CaptureConfigWirelessStandard(WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_M, "WLAN Con 80+80 MIMO True (P)".Replace(" (P)", string.Empty)));
            }

            if (txMeasuremensBluetoothOn)
            {
                writableWireLessStandards.Add(new CaptureConfigWirelessStandard(WirelessStandard.None, string.Empty));
                writableWireLessStandards.Add(new CaptureConfigWirelessStandard(WirelessStandard.Bluetooth, "Bluetooth BR/EDR"));
                writableWireLessStandards.Add(new CaptureConfigWirelessStandard(WirelessStandard.BluetoothLowEnergy, "Bluetooth Low Energy"));
            }
            
            if (txMeasuremensAvgPowFreqOn)
            {
                // A separator goes before CW only when something precedes it, so with only that
                // option on the list is just CW.
                if (writableWireLessStandards.Count > 0)
                {
                    writableWireLessStandards.Add(new CaptureConfigWirelessStandard(WirelessStandard.None, string.Empty));
                }

                writableWireLessStandards.Add(new CaptureConfigWirelessStandard(WirelessStandard.CW, "CW"));
            }
            
            this.WireLessStandards = new ReadOnlyObservableCollection<CaptureConfigWirelessStandard>(writableWireLessStandards);
        }

        /// <summary>
        /// Update combo box selection based on the standard of the last configured segment.
        /// </summary>
        private void SetSegmentComboBoxSelection()
        {
            int segmentSelected = 0;
            if (this.captureConfiguration.Count > 0)
            {
                WirelessStandard lastSegmentStandard = this.captureConfiguration[this.captureConfiguration.Count - 1].Standard;
                // Maps the standard of a configured segment to the standard of the combo entry
                // that creates it. Standards not listed here are looked up unchanged.
                switch (lastSegmentStandard)
                {
                    case WirelessStandard.WLan_True_Mimo_S:
                        lastSegmentStandard = WirelessStandard.WLan_True_Mimo_M;
                        break;

                    case WirelessStandard.Wlan_Concurrent_80_80_Siso_S:
                        lastSegmentStandard = WirelessStandard.Wlan_Concurrent_80_80_Siso_M;
                        break;

                    case WirelessStandard.Wlan_Seq_80_80_True_Mimo_S:
                        lastSegmentStandard = WirelessStandard.Wlan_Seq_80_80_True_Mimo_M;
                        break;

                    case WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_S:
                        lastSegmentStandard = WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_M;
                        break;

                    // Already an entry standard, so it is kept as is.
                    case WirelessStandard.Wlan_Seq_80_80_True_Mimo_M:
                        break;

                    case WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_M:
                        break;
                }

                // First throws InvalidOperationException when no entry carries the mapped
                // standard, for example when the option that listed that entry is off.
                segmentSelected = this.WireLessStandards.IndexOf(this.WireLessStandards.First(s => s.Standard == lastSegmentStandard));
            }
            else
            {
                // If a segment does not exist the Avg Power Freq, CW, section is selected.
                // The index is the last entry in the standards list
                segmentSelected = this.WireLessStandards.Count - 1;
            }

            // Guards an empty list, where an empty configuration leaves segmentSelected at -1.
            if (this.WireLessStandards.Count > 0)
            {
                this.SelectedSegment = this.WireLessStandards[segmentSelected];
            }
        }

        /// <summary>
        /// Method to trigger events from the SelectedSegment property.
        /// </summary>
        /// <param name="sender">Object that is invoking the event.</param>
        /// <param name="e">Event objects used to give information about what is changing.</param>
        private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedSegment")
            {
                this.SelectedSegmentChanged();
            }
        }

        /// <summary>
        /// Responds to the drop down of the segment combobox opening.
        /// </summary>
        /// <param name="sender">Object that is invoking the event.</param>
        /// <param name="e">Event objects used to give information about what is changing.</param>
        private void OnSegmentDropDownOpened(object sender, EventArgs e)
        {
            // Saved before the selection is cleared, so OnSegmentDropDownClosed can put it back
            // when the drop-down closes without a pick.
            this.previousSegment = this.SelectedSegment;
            // The flag suppresses exactly one SelectedSegmentChanged call. It is used up by the
            // null assignment below, so it must be cleared before SelectedSegment is.
            this.handleSegmentSelection = false;
            this.SelectedSegment = null;
            // Clearing the selection lets the user pick the same entry again and still get a
            // SelectedSegment change. A ComboBox raises no selection change when the chosen item
            // is already selected. Through the TwoWay binding this may write null to
            // SelectedSegment again, and SelectedSegmentChanged ignores null.
            this.segmentComboBox.SelectedIndex = -1;
        }

        /// <summary>
        /// Responds to the drop down of the segment combobox closing.
        /// </summary>
        /// <param name="sender">Object that is invoking the event.</param>
        /// <param name="eventArgs">Event objects used to give information about what is changing.</param>
        private void OnSegmentDropDownClosed(object sender, EventArgs eventArgs)
        {
            // No Selection was made, reset to the previously selected value
            if (this.SelectedSegment == null)
            {
                // Restoring the earlier entry raises PropertyChanged. Clearing the flag first
                // makes SelectedSegmentChanged skip it, so no segments are added or replaced for
                // the restored entry.
                this.handleSegmentSelection = false;
                this.SelectedSegment = this.previousSegment;
            }
        }

        /// <summary>
        /// Detects if the user has selected a diffent wireless standard and changes the standard
        /// in the whole UI, updates the framing segments
        /// </summary>
        private void SelectedSegmentChanged()
        {
            // Handled only when the flag is set and an entry is chosen. A null selection comes
            // from OnSegmentDropDownOpened clearing the combo box.
            if (this.handleSegmentSelection && this.SelectedSegment != null)
            {
                this.captureConfiguration.ChkModel();
                switch (this.SelectedSegment.Standard)
                {
                    // Separators are not segment types. The selection is moved back to the entry
                    // that matches the last configured segment.
                    case WirelessStandard.None:
                        this.SetSegmentComboBoxSelection();
                        break;
                    case WirelessStandard.WLan_Sequential_Mimo:
                        this.HandleSequentialMimoSegmentSelection();
                        break;
                    case WirelessStandard.WLan_True_Mimo_M:
                        this.HandleTrueMimoSegmentSelection();
                        break;
                    case WirelessStandard.Wlan_Seq_80_80_Siso:
                        this.HandleSequential80_80SisoSelection();
                        break;
                    case WirelessStandard.Wlan_Concurrent_80_80_Siso_M:
                        this.HandleConcurrent80_80SisoSelection();
                        break;
                    case WirelessStandard.Wlan_Seq_80_80_True_Mimo_M:
                        this.HandleSequential80_80TrueMimoSegmentSelection();
                        break;
                    case WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_M:
                        this.HandleConcurrent80_80TrueMimoSegmentSelection();
                        break;
                    default:
                        bool keepSegments = true;
                        bool handleSegmentsAsGroup = false;
                        string groupStandard = string.Empty;
                        // Only a MIMO or 80+80 configuration is replaced. Any other existing
                        // segments stay, and the new segment is appended after them.
                        if (this.captureConfiguration.IsMimo())
                        {
                            // replace the MIMO segments with the new segments
                            handleSegmentsAsGroup = true;
                            groupStandard = "MIMO";
                        }
                        else if (this.captureConfiguration.Is80_80())
                        {
                            // replace the 80+80 segments with the new segments
                            handleSegmentsAsGroup = true;
                            groupStandard = "80+80";
                        }

                        if (handleSegmentsAsGroup)
                        {
                            StringBuilder mimoDataMessage = new StringBuilder();
                            mimoDataMessage.AppendFormat("{0} segments cannot be mixed with any other segment type.", groupStandard);
                            mimoDataMessage.AppendLine();
                            mimoDataMessage.AppendLine("The new segment(s) will replace all the existing segments.");
                            mimoDataMessage.AppendLine();
                            mimoDataMessage.AppendLine("Do you want to continue?");
                            keepSegments = this.msgBoxService.AskForYesNoConfirmation("CombiView", mimoDataMessage.ToString()).Value;
                            // Segments are cleared only on Yes. On No keepSegments is false and
                            // nothing is added.
                            if (keepSegments)
                            {
                                this.ClearCaptureConfiguration();
                            }
                        }

                        if (keepSegments)
                        {
                            this.waitCursorService.Show();
                            if (this.SelectedSegment.Standard == WirelessStandard.WLan_BE)
                            {
                                // Only add the WLAN 802.11be segments if the 802.11be TX Measurements option is on
                                if (this.captureConfiguration.Mt8870xOptions.Wlan80211beTxMeasurementsOptionOn)
                                {
                                    this.AppendMultiSegment(this.SelectedSegment.Standard);
                                }
                            }
                            else
                            {
                                this.AppendMultiSegment(this.SelectedSegment.Standard);
                            }
                        }

                        break;
                }

                // Update state for next segment change
                this.previousSegment = this.SelectedSegment;
            }

            // This always rearms the flag, so any suppression lasts for one call only.
            // previousSegment is updated above even when a slot check refused or the user
            // declined, so the combo box keeps showing the picked entry.
            this.handleSegmentSelection = true;
        }

        /// <summary>
        /// Clears the segments in the capture configuration.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We have a method dedicated to handling the exceptions.")]
        private void ClearCaptureConfiguration()
        {
            if (this.captureConfiguration.Count != 0)
            {
                this.captureConfiguration.Clear();
            }
        }

        /// <summary>
        /// Appends a segment to the capture configuration.
        /// </summary>
        /// <param name="standard">The standard of the segment.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We have a method dedicated to handling the exceptions.")]
        private void AppendMultiSegment(WirelessStandard standard)
        {
            try
            {
                this.captureConfiguration.AppendMultiSegment(standard);
            }
            catch (Exception ex)
            {
                HandleConfigException(ex);
                // A failed append empties the whole configuration, including the segments that
                // were there before. The error message is shown first.
                this.ClearCaptureConfiguration();
            }
        }

        /// <summary>
        /// Add sequential mimo segments selected to the capture configuration.
        /// </summary>
        /// <param name="numberOfStreams"> Selected number of mimo streams</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We have a method dedicated to handling the exceptions.")]
        private void AddSequentialMimoSegment(int numberOfStreams)
        {
            try
            {
                // remove segments from capture configuration
                if (this.captureConfiguration.Count > 0)
                {
                    this.ClearCaptureConfiguration();
                }

                this.captureConfiguration.AddSequentialMimoSegment(numberOfStreams);
            }
            catch
            {
                // Any failure here empties the configuration without showing a message or logging.
                if (this.captureConfiguration.Count > 0)
                {
                    this.ClearCaptureConfiguration();
                }
            }
        }

        /// <summary>
        /// Add true mimo segments selected to the capture configuration.
        /// </summary>
        /// <param name="numberOfStreams"> Selected number of mimo streams</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We have a method dedicated to handling the exceptions.")]
        private void AddTrueMimoSegment(int numberOfStreams)
        {
            try
            {
                this.captureConfiguration.AddTrueMimoSegment(numberOfStreams);
            }
            catch (Exception ex)
            {
                // Unlike AppendMultiSegment, the configuration is not cleared after a failure.
                HandleConfigException(ex);
            }
        }

        /// <summary>
        /// Add sequential 80+80 SISO segments selected to the capture configuration.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We have a method dedicated to handling the exceptions.")]
        private void AddSequential80_80SisoSegmentGroup()
        {
            try
            {
                this.captureConfiguration.AddSequential80_80SisoSegmentgroup();
            }
            catch (Exception ex)
            {
                HandleConfigException(ex);
            }
        }

        /// <summary>
        /// Add concurrent 80+80 SISO segments selected to the capture configuration.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We have a method dedicated to handling the exceptions.")]
        private void AddConcurrent80_80SisoSegmentGroup()
        {
            try
            {
                this.captureConfiguration.AddConcurrent80_80SisoSegmentgroup();
            }
            catch (Exception ex)
            {
                HandleConfigException(ex);
            }
        }

        /// <summary>
        /// Add sequential 80+80 True MIMO segments selected to the capture configuration.
        /// </summary>
        /// <param name="numberOfStreams">Selected number of streams.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We have a method dedicated to handling the exceptions.")]
        private void AddSequential80_80TrueMimoSegmentGroup(int numberOfStreams)
        {
            try
            {
                this.captureConfiguration.AddSequential80_80TMimoSegmentgroup(numberOfStreams);
            }
            catch (Exception ex)
            {
                HandleConfigException(ex);
            }
        }

        /// <summary>
        /// Add concurrent 80+80 True MIMO segments selected to the capture configuration.
        /// </summary>
        /// <param name="numberOfStreams">Selected number of streams.</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We have a method dedicated to handling the exceptions.")]
        private void AddConcurrent80_80TrueMimoSegmentGroup(int numberOfStreams)
        {
            try
            {
                this.captureConfiguration.AddConcurrent80_80TMimoSegmentgroup(numberOfStreams);
            }
            catch (Exception ex)
            {
                HandleConfigException(ex);
            }
        }

        /// <summary>
        /// Runs the auto level command by starting the auto level on the capture control.
        /// </summary>
        private void AutoLevelCommandExecute()
        {
            this.captureControl.StartAutoLevel();
        }

        /// <summary>
        /// Checks whether the auto level command can execute.
        /// </summary>
        /// <returns>A bool indicating whether the auto level command can be valid to start. AutoLevelCommand
        /// requires that no capture is running and at least one segment is enabled.</returns>
        private bool AutoLevelCommandCanExecute()
        {
            // No auto level while a capture runs. CaptureControlPropertyChanged re-queries when
            // Running changes.
            if (this.captureControl.Running)
            {
                return false;
            }

            // One segment with PendingEnabledState set is enough. An empty configuration yields
            // false.
            bool anySegmentEnabled = false;
            if (this.captureConfiguration.Count > 0)
            {
                foreach (CaptureSegment segment in this.captureConfiguration.Segments)
                {
                    if (segment.PendingEnabledState)
                    {
                        anySegmentEnabled = true;
                        break;
                    }
                }
            }

            return anySegmentEnabled;
        }

        /// <summary>
        /// Method to convert the event information from the SelectedSegment property into a PropertyChangedHandler.
        /// </summary>
        /// <param name="propertyName">Name of the property being changed.</param>
        private void OnPropertyChanged(string propertyName)
        {
            // Never null, because the event is initialised with an empty handler, so no null check
            // is needed.
            this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
