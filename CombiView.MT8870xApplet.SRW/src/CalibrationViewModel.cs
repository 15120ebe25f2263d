/*
 * Drives a calibration dialog for an Mt8870xSrw instrument, letting the user pick a band or full
 * calibration, optionally gate a band calibration on a temperature-change threshold, and run it
 * off the UI thread. The constructor captures the UI dispatcher, builds the two commands and reads
 * the last band and full results and dates from the driver. The start command runs the calibration
 * on a BackgroundWorker, then marshals back to the dispatcher to clear the busy flag, refresh the
 * stored results and report errors or a skipped band calibration. A PropertyChanged handler
 * re-raises notifications for the derived flags whenever the values they depend on change.
 */
using System;
using System.ComponentModel;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Security.Permissions;
using System.Security.Policy;
using System.Text;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using System.Windows.Threading;
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// Exposes bindable state and commands to a view and implements IDataErrorInfo so the view can
    /// flag an out-of-range temperature threshold.
    /// </summary>
    public class CalibrationViewModel : BindableObject, IDataErrorInfo
    {
        /// <summary>
        /// Bounds, in °C going by the validation message, for the band calibration threshold,
        /// inclusive after rounding to one decimal place.
        /// </summary>
        private const double MinBandCalibrationTemperatureChangeThreshold = 1.0;
        private const double MaxBandCalibrationTemperatureChangeThreshold = 50.0;

        /// <summary>
        /// Built once per process by the static constructor, using the model reported by the
        /// applet's capture configuration.
        /// </summary>
        private static StringBuilder fullCalibrationMessage;
        /// <summary>
        /// Rebuilt on every start from the instance's modelNumber and used as the text of the full
        /// calibration confirmation.
        /// </summary>
        private StringBuilder fullCalibrationMessage_nonStatic;
    
        private DelegateCommand startCalibrationCommand;
        private DelegateCommand closeCommand;
        private CalibrationResult currentBandCalibrationResult;
        private DateTime currentBandCalibrationDate;
        private CalibrationResult currentFullCalibrationResult;
        private DateTime currentFullCalibrationDate;
        private CalibrationType calibrationToExecute;
        private bool bandCalibrationTemperatureChangeCheck;
        private double bandCalibrationTemperatureThreshold;
        private Mt8870xSrw mt8870xSrw;
        private IMsgBoxService msgBoxService;
        private IWaitCursorService waitCursorService;
        private bool isCalibrationInProgress;
        /// <summary>
        /// Dispatcher of the thread that constructed the view model, used to get property changes
        /// back onto that thread from the worker.
        /// </summary>
        private Dispatcher uiDispatcher;
        private string modelNumber;


        /// <summary>
        /// Assembles the confirmation text: the first sentence states 30 minutes when the model
        /// equals the one string compared, and 2 minutes for any other value.
        /// </summary>
        static CalibrationViewModel()
        {
            fullCalibrationMessage = new StringBuilder();

            string Model = CombiView.MT8870xApplet.SRW.Applet.CaptureConfig.GetModel(); 
            if (Model == "MU887002A")
            {
                fullCalibrationMessage.AppendLine("The full calibration covers the whole frequency range " +
                                                   "of the module and takes approximately 30 minutes.");
            }
            else
            {
                fullCalibrationMessage.AppendLine("The full calibration covers the whole frequency range " +
                                                   "of the module and takes approximately 2 minutes.");
            }
                                                   
            fullCalibrationMessage.AppendLine();
            fullCalibrationMessage.AppendLine("Once started the calibration cannot be cancelled.");
            fullCalibrationMessage.AppendLine("Do you wish to continue?");
        }


        /// <summary>
        /// Must be called on the UI thread, because Dispatcher.CurrentDispatcher returns the
        /// dispatcher of the calling thread and every later state change from the worker is posted
        /// to it.
        /// </summary>
        public CalibrationViewModel(Mt8870xSrw mt8870xSrw, IMsgBoxService msgBoxService, IWaitCursorService waitCursorService,
                                    string modelNumber)
        {
            uiDispatcher = Dispatcher.CurrentDispatcher;


            this.mt8870xSrw = mt8870xSrw;
            this.msgBoxService = msgBoxService;
            this.waitCursorService = waitCursorService;
            this.modelNumber = modelNumber;

            // Commands exist before any property is set, so bindings that query them never see
            // null; the current results are then read from the driver.
            this.CreateCommands();
            this.UpdateBandCalibrationInformation();
            this.UpdateFullCalibrationInformation();

            // Defaults are band calibration, no temperature gating and a threshold of 2, which
            // lies inside the 1.0 to 50.0 range.
            this.CalibrationToExecute = CalibrationType.Band;
            this.BandCalibrationTemperatureChangeCheck = false;
            this.BandCalibrationTemperatureThreshold = 2;
            this.IsCalibrationInProgress = false;

            // Attached last, so the defaults set above do not run the derived-property
            // notifications.
            this.PropertyChanged += this.CalibrationViewModel_PropertyChanged;
        }

        public CalibrationResult CurrentBandCalibrationResult
        {
            get 
            {
                return this.currentBandCalibrationResult; 
            }

            // Like the other setters here, it only notifies when the value actually changes, so
            // refreshing with an unchanged driver value raises nothing.
            private set
            {
                if (this.currentBandCalibrationResult != value)
                {
                    this.currentBandCalibrationResult = value;
                    this.OnPropertyChanged(() => this.CurrentBandCalibrationResult);
                }
            }
        }

        public DateTime CurrentBandCalibrationDate
        {
            get 
            {
                return this.currentBandCalibrationDate; 
            }

            private set
            {
                if (this.currentBandCalibrationDate != value)
                {
                    this.currentBandCalibrationDate = value;
                    this.OnPropertyChanged(() => this.CurrentBandCalibrationDate);
                }
            }
        }

        public CalibrationResult CurrentFullCalibrationResult
        {
            get 
            {
                return this.currentFullCalibrationResult;
            }

            private set
            {
                if (this.currentFullCalibrationResult != value)
                {
                    this.currentFullCalibrationResult = value;
                    this.OnPropertyChanged(() => this.CurrentFullCalibrationResult);
                }
            }
        }

        public DateTime CurrentFullCalibrationDate
        {
            get 
            {
                return this.currentFullCalibrationDate; 
            }

            private set
            {
                if (this.currentFullCalibrationDate != value)
                {
                    this.currentFullCalibrationDate = value;
                    this.OnPropertyChanged(() => this.CurrentFullCalibrationDate);
                }
            }
        }

        public CalibrationType CalibrationToExecute
        {
            get 
            {
                return this.calibrationToExecute; 
            }

            set
            {
                if (this.calibrationToExecute != value)
                {
                    this.calibrationToExecute = value;
                    this.OnPropertyChanged(() => this.CalibrationToExecute);
                }
            }
        }

        public bool BandCalibrationTemperatureChangeCheck
        {
            get 
            {
                return this.bandCalibrationTemperatureChangeCheck; 
            }

            set
            {
                if (this.bandCalibrationTemperatureChangeCheck != value)
                {
                    this.bandCalibrationTemperatureChangeCheck = value;
                    this.OnPropertyChanged(() => this.BandCalibrationTemperatureChangeCheck);
                }
            }
        }

        /// <summary>
        /// True only when band calibration is selected and nothing is running, so the view can
        /// disable the gating option during a run or for a full calibration.
        /// </summary>
        public bool IsBandCalibrationTemperatureChangeCheckAllowed
        {
            get 
            { 
                return (this.CalibrationToExecute == CalibrationType.Band) && (!this.IsCalibrationInProgress); 
            }
        }

        public double BandCalibrationTemperatureThreshold
        {
            get
            {
                return this.bandCalibrationTemperatureThreshold;
            }

            set
            {
                if (this.bandCalibrationTemperatureThreshold != value)
                {
                    this.bandCalibrationTemperatureThreshold = value;
                    this.OnPropertyChanged(() => this.BandCalibrationTemperatureThreshold);
                }
            }
        }

        public bool IsCalibrationInProgress
        {
            get 
            {
                return this.isCalibrationInProgress; 
            }

            private set
            {
                if (this.isCalibrationInProgress != value)
                {
                    this.isCalibrationInProgress = value;
                    this.OnPropertyChanged(() => this.IsCalibrationInProgress);
                }
            }
        }

        /// <summary>
        /// Derived from two stored properties; their change notifications are relayed by
        /// CalibrationViewModel_PropertyChanged.
        /// </summary>
        public bool IsBandCalibrationInProgress
        {
            get { return this.IsCalibrationInProgress && (this.CalibrationToExecute == CalibrationType.Band); }
        }

        public bool IsFullCalibrationInProgress
        {
            get { return this.IsCalibrationInProgress && (this.CalibrationToExecute == CalibrationType.Full); }
        }

        /// <summary>
        /// Set by the owning view; CloseExecute does nothing while it is null.
        /// </summary>
        public Action CloseAction
        {
            get;
            set;
        }

        public ICommand StartCalibrationCommand
        {
            get 
            { 
                return this.startCalibrationCommand; 
            }
        }

        public ICommand CloseCommand
        {
            get 
            { 
                return this.closeCommand; 
            }
        }

        /// <summary>
        /// No object-level error is reported; validation is per property through the indexer.
        /// </summary>
        public string Error
        {
            get 
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Only BandCalibrationTemperatureThreshold is validated; the message shows the bounds with
        /// one decimal, as 1.0°C and 50.0°C.
        /// </summary>
        public string this[string propertyName]
        {
            get
            {
                string errorMessage = null;

                if (propertyName == "BandCalibrationTemperatureThreshold")
                {
                    if (!this.IsBandCalibrationTemperatureChangeThresholdValid())
                    {
                        errorMessage = string.Format("The band calibration temperature change threshold must be between {0:F1}°C and {1:F1}°C.",
                                                    MinBandCalibrationTemperatureChangeThreshold,
                                                    MaxBandCalibrationTemperatureChangeThreshold);
                    }
                }
                
                // Null means no error for the requested property.
                return errorMessage;
            }
        }


        /// <summary>
        /// Copies the driver's last band result and time into the bindable properties; the
        /// completion handler relies on this to detect whether a gated band calibration actually
        /// ran.
        /// </summary>
        private void UpdateBandCalibrationInformation()
        {
            this.CurrentBandCalibrationResult = this.mt8870xSrw.Calibration.Band.Result;
            this.CurrentBandCalibrationDate = this.mt8870xSrw.Calibration.Band.LastTime;
       }

        private void UpdateFullCalibrationInformation()
        {
            this.CurrentFullCalibrationResult = this.mt8870xSrw.Calibration.Full.Result;
            this.CurrentFullCalibrationDate = this.mt8870xSrw.Calibration.Full.LastTime;
        }

        /// <summary>
        /// Both commands ignore their parameter and delegate to the private methods below for
        /// execution and availability.
        /// </summary>
        private void CreateCommands()
        {
            this.startCalibrationCommand = new DelegateCommand(execute => this.StartCalibrationExecute(),
                                                               canExecute => this.StartCalibrationCanExecute());

            this.closeCommand = new DelegateCommand(execute => this.CloseExecute(),
                                                    canExecute => this.CloseCommandCanExecute());
        }


        /// <summary>
        /// Nothing starts while a run is active. A full calibration is otherwise always allowed,
        /// and a band calibration too unless gating is on, in which case the threshold must pass
        /// the range check; with gating on and a threshold of 0.5 the command is disabled.
        /// </summary>
        private bool StartCalibrationCanExecute()
        {
            bool result;

            if (this.IsCalibrationInProgress)
            {
                result = false;
            }
            else
            {
                if (this.CalibrationToExecute == CalibrationType.Full)
                {
                    result = true;
                }
                else
                {
                    if (this.BandCalibrationTemperatureChangeCheck)
                    {
                        result = this.IsBandCalibrationTemperatureChangeThresholdValid();
                    }
                    else
                    {
                        result = true;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Shows the wait cursor, then runs the selected calibration on a BackgroundWorker so the
        /// UI thread stays responsive during a run that can last minutes.
        /// </summary>
        private void StartCalibrationExecute()
        {
            this.waitCursorService.Show();

            var worker = new BackgroundWorker();

            // Any exception thrown here, including one from the driver, is caught by
            // BackgroundWorker and reaches RunWorkerCompleted as e.Error.
            worker.DoWork += (s, e) =>
                {
                    // The busy flag raises change notifications for bound UI, so it is set through
                    // the dispatcher instead of directly from the worker thread.
                    this.uiDispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() =>
                        {
                            this.IsCalibrationInProgress = true;
                        }));

                    // The message uses the instance's modelNumber, so its duration sentence
                    // follows the model passed to the constructor.
                    this.fullCalibrationMessage_nonStatic = new StringBuilder();

                    if (modelNumber == "MU887002A")
                    {
                        this.fullCalibrationMessage_nonStatic.AppendLine("The full calibration covers the whole frequency range " +
                                                           "of the module and takes approximately 30 minutes.");
                    }
                    else
                    {
                        this.fullCalibrationMessage_nonStatic.AppendLine("The full calibration covers the whole frequency range " +
                                                           "of the module and takes approximately 2 minutes.");
                    }
                                                           
                    this.fullCalibrationMessage_nonStatic.AppendLine();
                    this.fullCalibrationMessage_nonStatic.AppendLine("Once started the calibration cannot be cancelled.");
                    this.fullCalibrationMessage_nonStatic.AppendLine("Do you wish to continue?");

                    if (this.CalibrationToExecute == CalibrationType.Full)
                    {
                        // Declining leaves the full calibration unstarted; the completion handler
                        // still runs and rereads the unchanged full results.
                        if (this.msgBoxService.AskForYesNoConfirmation("Full Calibration", this.fullCalibrationMessage_nonStatic.ToString()).Value)
                        {
                            this.mt8870xSrw.Calibration.Full.Start();
                        }
                    }
                    else
                    {
                        // With gating on, the threshold is handed to the driver, which may decide
                        // no calibration is needed; the completion handler detects that case.
                        if (this.BandCalibrationTemperatureChangeCheck)
                        {
                            this.mt8870xSrw.Calibration.Band.Start(this.BandCalibrationTemperatureThreshold);
                        }
                        else
                        {
                            this.mt8870xSrw.Calibration.Band.Start();
                        }
                    }
                };

            // Runs when DoWork returns or throws, and posts everything to the dispatcher because
            // it updates bound properties and shows messages.
            worker.RunWorkerCompleted += (s, e) =>
                {
                    this.uiDispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() =>
                        {
                            this.IsCalibrationInProgress = false;
                            // Makes WPF re-query CanExecute so the start and close commands become
                            // enabled again now the busy flag is cleared.
                            CommandManager.InvalidateRequerySuggested();

                            // On failure the stored results are left as they were and only the
                            // exception message is shown.
                            if (e.Error != null)
                            {
                                this.msgBoxService.ShowInformation("Calibration Failed", e.Error.Message);
                                return;
                            }

                            // Only the information for the calibration that was selected is
                            // refreshed; the other type's result and date stay as loaded.
                            if (this.CalibrationToExecute == CalibrationType.Full)
                            {
                                this.UpdateFullCalibrationInformation();
                            }
                            else
                            {
                                // Taken before the refresh overwrites the fields, so the
                                // comparison below sees the values from before the run.
                                var oldBandCalibrationResult = this.currentBandCalibrationResult;
                                var oldBandCalibrationDate = new DateTime(this.currentBandCalibrationDate.Ticks);

                                this.UpdateBandCalibrationInformation();

                                // Check if the temperature change check is enabled and if the 
                                // band calibration results/date did not change thus indicating 
                                // that no band calibration was performed.
                                if (this.BandCalibrationTemperatureChangeCheck &&
                                    (this.currentBandCalibrationResult == oldBandCalibrationResult) &&
                                    (DateTime.Compare(oldBandCalibrationDate, this.currentBandCalibrationDate) == 0))
                                {
                                    this.msgBoxService.ShowInformation("Band Calibration Not Required",
                                                                        @"A band calibration was not required as the " +
                                                                        "temperature change has not exceeded the threshold.");
                                }
                            }
                        }));
                };

            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Closing is blocked for the whole run, which matches the confirmation text saying a
        /// started calibration cannot be cancelled.
        /// </summary>
        private bool CloseCommandCanExecute()
        {
            return !this.IsCalibrationInProgress;
        }

        private void CloseExecute()
        {
            if (this.CloseAction != null)
            {
                this.CloseAction.Invoke();
            }
        }

        /// <summary>
        /// Compares in tenths of a degree as integers so values that differ only beyond one decimal
        /// are judged as they are displayed.
        /// </summary>
        private bool IsBandCalibrationTemperatureChangeThresholdValid()
        {
            // Example: a threshold of 0.96 becomes 9.6, rounds to 10 and equals the minimum of 10,
            // so it is accepted; 50.06 becomes 500.6, rounds to 501 and exceeds 500, so it is
            // rejected.
            var temperatureValue = (int)Math.Round(this.BandCalibrationTemperatureThreshold * 10);
            var minValue = (int)Math.Round(MinBandCalibrationTemperatureChangeThreshold * 10);
            var maxValue = (int)Math.Round(MaxBandCalibrationTemperatureChangeThreshold * 10);

            return ((temperatureValue >= minValue) && (temperatureValue <= maxValue));
        }

        /// <summary>
        /// The derived flags have no setters of their own, so their notifications are raised here
        /// whenever CalibrationToExecute or IsCalibrationInProgress changes.
        /// </summary>
        private void CalibrationViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "CalibrationToExecute":
                    this.OnPropertyChanged(() => this.IsBandCalibrationTemperatureChangeCheckAllowed);
                    break;

                case "IsCalibrationInProgress":
                    this.OnPropertyChanged(() => this.IsBandCalibrationTemperatureChangeCheckAllowed);
                    this.OnPropertyChanged(() => this.IsBandCalibrationInProgress);
                    this.OnPropertyChanged(() => this.IsFullCalibrationInProgress);
                    break;
            }
        }
    }
}
