/*
 * Runs single captures, continuous captures and auto-level passes on an instrument session from
 * the UI, each on a background task, and reports the outcome through the CaptureComplete event or
 * error reports. A lock-guarded Running flag stops a second capture from starting, and an
 * auto-level request made during a capture is only flagged and then run after that capture's
 * results. Each pass applies pending configuration changes, starts the instrument, and polls its
 * status until it completes or the token is cancelled; setting MeasurementsFinished then fetches
 * capture info and raises CaptureComplete. Stopping has two stages: a first StopCapture lets the
 * current measurement finish and then cancels, and a second StopCapture, or accepting the dialog
 * shown after about two seconds, cancels at once. Subscriptions to the configuration and its
 * segments keep DisableAllButton current, and Dispose removes them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting;
using Rendalor.SELNOVAN.Mt8870x.Discovery;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.Interfaces;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet
{
	/// <summary>
    /// Control the capturing process from the UI.
    /// </summary>
    public class CaptureControl : BindableObject, IDisposable
    {
        /// <summary>
        /// Milliseconds slept between instrument status polls in WaitForCompleteOrCancel.
        /// </summary>
        private const int PollingInterval = 10;
        /// <summary>
        /// Milliseconds a pending stop may wait for natural completion before the abort dialog is
        /// offered.
        /// </summary>
        private const int StopPendingTime = 2000;

        /// <summary>
        /// Replaced by StartCaptureTaskWith on each start; StopCapture, AbortCapture, the stop
        /// dialog and a finished measurement with a stop pending cancel it, and the sequences poll
        /// it between steps.
        /// </summary>
        private CancellationTokenSource captureCancellationTokenSource;
        /// <summary>
        /// Guards running only; the Running setter and ThrowIfAlreadyRunning raise PropertyChanged
        /// after releasing the lock.
        /// </summary>
        private readonly object runningLock = new object();
        private bool running;
        private readonly object autoLevelPendingLock = new object();
        private bool isWaiting;
        /// <summary>
        /// Changes to this field go through the MeasurementsFinished setter, which fetches results
        /// and raises CaptureComplete when it turns true.
        /// </summary>
        private bool measurementsFinished;
        private bool autoLevelPending;

        /// <summary>
        /// Number of polls before the abort dialog: 2000 / 10 + 1 = 201, so the dialog appears on
        /// the 202nd poll after a stop was requested, roughly two seconds later.
        /// </summary>
        private int stopPendingLimit = (StopPendingTime / PollingInterval) + 1;
        private Mt8870xSrw mt8870xSrw;
        private CaptureConfig captureConfiguration;
        private CaptureInfoExtended captureInfo;
        /// <summary>
        /// Filled through AddResultException and read, logged and cleared when the instrument
        /// reports a MeasurementErrorException.
        /// </summary>
        private ExceptionList resultExceptions = new ExceptionList();
        private SRWApplet applet;
        private bool disableAllButton;
        private bool stopPending;
        /// <summary>
        /// Passed to CaptureComplete; set by WaitForCompleteOrCancel whenever its polling loop
        /// ends.
        /// </summary>
        private bool measurementResultsAvailable;
        private Task captureTask;

        /// <summary>
        /// Initializes a new instance of the <see cref="CaptureControl"/> class.
        /// </summary>
        /// <param name="mt8870xSrw">The measurement session.</param>
        /// <param name="captureConfiguration">The capture configuration.</param>
        /// <param name="applet">The SRW applet.</param>
        internal CaptureControl(Mt8870xSrw mt8870xSrw, CaptureConfig captureConfiguration, SRWApplet applet)
        {
            this.mt8870xSrw = mt8870xSrw;
            this.applet = applet;
            this.captureConfiguration = captureConfiguration;

            // Lets the session mark the measurement finished through MeasurementsCompleteHandler,
            // besides the polling path.
            mt8870xSrw.MeasurementsComplete += this.MeasurementsCompleteHandler;

            this.captureConfiguration.CollectionChanged += this.CaptureConfigurationCollectionChangedHandler;

            // Segments already present get their handler here; later additions and removals are
            // handled in CaptureConfigurationCollectionChangedHandler.
            foreach (CaptureSegment segment in this.captureConfiguration.Segments)
            {
                segment.PropertyChanged += this.CaptureSegmentPropertyChanged;
            }

            // The session identity is cast to MU887000xIdentity, so an identity of another type
            // throws here.
            MainframeSlotNumber = ((MU887000xIdentity)mt8870xSrw.Identity).MainframeSlotNumber;

            this.autoLevelPending = false;
            this.measurementResultsAvailable = false;

            // Sets the initial DisableAllButton state from the segments' pending enabled flags.
            this.UpdateCaptureControlButtons();
        }

        /// <summary>
        /// Event to indicate that capturing has completed.
        /// </summary>
        public event EventHandler<CaptureCompleteEventArgs> CaptureComplete = delegate { };

        /// <summary>
        /// Gets the mainframe slot number where the MU887xxx instrument is installed.
        /// </summary>
        public int MainframeSlotNumber
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets the capture task.
        /// </summary>
        public Task CaptureTask
        {
            get
            {
                return this.captureTask;
            }

            private set
            {
                this.captureTask = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the system is currently capturing data.
        /// </summary>
        public bool Running
        {
            get
            {
                bool isLocked = false;
                try
                {
                    Monitor.Enter(this.runningLock, ref isLocked);
                    return this.running;
                }
                finally
                {
                    if (isLocked)
                    {
                        Monitor.Exit(this.runningLock);
                    }
                }
            }

            // The comparison runs before the lock is taken; only the write is locked, and the
            // change notification is raised after release.
            private set
            {
                if (this.running != value)
                {
                    bool isLocked = false;
                    try
                    {
                        Monitor.Enter(this.runningLock, ref isLocked);
                        this.running = value;
                    }
                    finally
                    {
                        if (isLocked)
                        {
                            Monitor.Exit(this.runningLock);
                        }
                    }

                    this.OnPropertyChanged(() => this.Running);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not the config all button should be disabled.
        /// </summary>
        public bool DisableAllButton
        {
            get
            {
                return this.disableAllButton;
            }

            set
            {
                if (this.disableAllButton != value)
                {
                    this.disableAllButton = value;
                    this.OnPropertyChanged(() => this.DisableAllButton);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether the system is currently waiting for a trigger.
        /// </summary>
        public bool IsWaiting
        {
            get
            {
                return this.isWaiting;
            }

            private set
            {
                if (this.isWaiting != value)
                {
                    this.isWaiting = value;
                    this.OnPropertyChanged(() => this.IsWaiting);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether auto level is pending.
        /// </summary>
        public bool AutoLevelPending
        {
            get
            {
                bool isLocked = false;
                try
                {
                    Monitor.Enter(this.autoLevelPendingLock, ref isLocked);
                    return this.autoLevelPending;
                }
                finally
                {
                    if (isLocked)
                    {
                        Monitor.Exit(this.autoLevelPendingLock);
                    }
                }
            }

            private set
            {
                if (this.autoLevelPending != value)
                {
                    bool isLocked = false;
                    try
                    {
                        Monitor.Enter(this.autoLevelPendingLock, ref isLocked);
                        this.autoLevelPending = value;
                    }
                    finally
                    {
                        if (isLocked)
                        {
                            Monitor.Exit(this.autoLevelPendingLock);
                        }
                    }

                    this.OnPropertyChanged(() => this.AutoLevelPending);
                }
            }
        }

        /// <summary>
        /// Gets the capture information.
        /// </summary>
        public CaptureInfoExtended CaptureInfo
        {
            get { return this.captureInfo; }
        }

        /// <summary>
        /// Gets the exceptions that occurred when retrieving capture information.
        /// </summary>
        public int ResultExceptionCount
        {
            get { return this.resultExceptions.Count; }
        }

        /// <summary>
        /// Gets a value indicating whether the current measurement is finished.
        /// </summary>
        protected bool MeasurementsFinished
        {
            get
            {
                return this.measurementsFinished;
            }

            private set
            {
                if (this.measurementsFinished != value)
                {
                    this.measurementsFinished = value;
                    this.OnMeasurementFinishedChanged();
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether abort measurement has been requested.
        /// </summary>
        protected bool CancelMeasurementRequested
        {
            get
            {
                // Relies on the token source created by StartCaptureTaskWith, so it is meaningful
                // only after a capture or auto level has been started.
                return this.captureCancellationTokenSource.IsCancellationRequested;
            }
        }

        /// <summary>
        /// Starts capturing.
        /// </summary>
        /// <returns>The task object representing the asynchronous operation.</returns>
        public Task StartCapture()
        {
            // With no segments nothing starts and null is returned instead of a task, so callers
            // must allow for null.
            if (this.applet.CaptureConfig.Segments.Count == 0)
            {
                return null;
            }

            // Clears any stop left over from the previous run so that the first StopCapture of
            // this run only requests a stop at the end of the measurement.
            this.stopPending = false;
            this.ThrowIfAlreadyRunning();

            return
                this.StartCaptureTaskWith(
                    () =>
                    {
                        this.StartCaptureSequence();
                        return;
                    });
        }

        /// <summary>
        /// Starts continuous capturing.
        /// </summary>
        /// <returns>The task object representing the asynchronous operation.</returns>
        public Task StartContinuousCapture()
        {
            if (this.applet.CaptureConfig.Segments.Count == 0)
            {
                return null;
            }

            this.stopPending = false;
            this.ThrowIfAlreadyRunning();

            return
                this.StartCaptureTaskWith(
                    () =>
                    {
                        this.StartContinuousCaptureSequence();
                        return;
                    });
        }

        /// <summary>
        /// Stops the current capture process, if any.
        /// </summary>
        public void StopCapture()
        {
            // A second call while a stop is already pending cancels at once instead of waiting for
            // the measurement to finish.
            if (this.stopPending == true)
            {
                this.captureCancellationTokenSource.Cancel();
            }

            // The first call only flags the stop; WaitForMeasurementResults cancels after the
            // current measurement completes, which also ends a continuous capture.
            this.stopPending = true;
        }

        /// <summary>
        /// Starts the auto level process.
        /// </summary>
        /// <returns>The task object representing the asynchronous operation.</returns>
        public Task StartAutoLevel()
        {
            // A request made during a capture is deferred without replacing the capture task or
            // its cancellation source.
            if (this.Running)
            {
                this.AutoLevelPending = true;
                // Returns an empty task so callers get a task either way; the deferred auto level
                // runs inside StartCaptureAndWait after the capture's results.
                return Task.Factory.StartNew(() => { });
            }

            return
                this.StartCaptureTaskWith(
                    () =>
                    {
                        this.StartAutoLevelSequence();
                        return;
                    });
        }

        /// <summary>
        /// Identifies if a mainframe slot is occupied.
        /// </summary>
        /// <param name="slotNumber">The slot number to test.</param>
        /// <returns>True if the mainframe slot is occupied; otherwise false.</returns>
        public bool MainframeSlotIsOccupied(int slotNumber)
        {
            bool result = false;
            // Walks every identity under the session identity's parent and stops at the first slot
            // match; no children gives false.
            foreach (MU887000xIdentity identity in this.mt8870xSrw.Identity.Parent.Children)
            {
                if (identity.MainframeSlotNumber == slotNumber)
                {
                    result = true;
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Executes capture and waits for it to complete.
        /// </summary>
        /// <returns>True if it was successful, false if not.</returns>
        public bool StartCaptureAndWait()
        {
            // For capture sequences Running is already true from ThrowIfAlreadyRunning; setting it
            // here also covers direct callers.
            this.Running = true;
            // The setter only acts on change, so resetting to false here lets the true set later
            // in this pass fetch results and raise CaptureComplete again.
            this.MeasurementsFinished = false;

            // Each step is skipped once cancellation is requested; a skipped step still leads to
            // returning true, while a failing step returns false and ends a continuous loop.
            if (!this.CancelMeasurementRequested)
            {
                if (!this.ApplyPendingChanges(false))
                {
                    return false;
                }
            }

            if (!this.CancelMeasurementRequested)
            {
                if (!this.InitiateMeasurement())
                {
                    return false;
                }

                if (!this.WaitForMeasurementResults())
                {
                    return false;
                }
            }

            // Runs a deferred auto level after this pass; if the token is already cancelled,
            // StartAutoLevelAndWait skips applying and initiating and only rereads the settings.
            if (this.AutoLevelPending)
            {
                this.StartAutoLevelAndWait();
                this.AutoLevelPending = false;
            }

            return true;
        }

        /// <summary>
        /// Adds an exception for display at the point where the capture information is retrieved.
        /// </summary>
        /// <param name="ex">An exception that occurred when attempting to obtain results.</param>
        public void AddResultException(Exception ex)
        {
            this.resultExceptions.Add(ex);
        }

        /// <summary>
        /// Releases the resources used by this instance.
        /// </summary>
		public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Abort any current capture process.
        /// </summary>
        internal void AbortCapture()
        {
            if (this.Running)
            {
                this.captureCancellationTokenSource.Cancel();
            }
        }

        /// <summary>
        /// Must be overridden to implement IDisposable pattern.
        /// </summary>
        /// <param name="disposing">Distinguishes between unmanaged and managed resources.</param>
        protected virtual void Dispose(bool disposing)
        {
            // Removes the subscriptions made in the constructor and in
            // CaptureConfigurationCollectionChangedHandler for the segments currently in the
            // configuration.
            this.mt8870xSrw.MeasurementsComplete -= this.MeasurementsCompleteHandler;
            this.captureConfiguration.CollectionChanged -= this.CaptureConfigurationCollectionChangedHandler;

            foreach (CaptureSegment segment in this.captureConfiguration.Segments)
            {
                segment.PropertyChanged -= this.CaptureSegmentPropertyChanged;
            }

            // The token source exists only after a start, hence the null check.
            if (this.captureCancellationTokenSource != null)
            {
                this.captureCancellationTokenSource.Dispose();
            }
        }

        /// <summary>
        /// Handler triggered when the measurements complete.
        /// </summary>
        protected virtual void OnMeasurementFinishedChanged()
        {
            if (this.measurementsFinished)
            {
                // Runs on the thread that turned MeasurementsFinished true, either the capture
                // task or the thread raising the session's MeasurementsComplete event;
                // CaptureComplete needs no null check because it starts with an empty delegate.
                this.captureInfo = this.mt8870xSrw.Fetch.SRWireless.CaptureInfoExtended();

                // Signal capture complete
                this.CaptureComplete(this, new CaptureCompleteEventArgs(this.measurementResultsAvailable));
            }
        }

        private Task StartCaptureTaskWith(Action action)
        {
            this.GetNewCancellationTokenSource();
            // For captures, Running is set by the already-running check before the task starts.
            // Auto level sets it inside the task. The task is not given the token, so a cancel
            // made before it starts still runs the sequence, which sees the cancel and clears
            // Running.
            this.CaptureTask = Task.Factory.StartNew(action);
            return this.CaptureTask;
        }

        /// <summary>
        /// Repeats capture passes until cancellation is requested or a pass returns false, for
        /// example after a stop that waited for the measurement, then clears Running.
        /// </summary>
        private void StartContinuousCaptureSequence()
        {
            bool success = true;
            do
            {
                success = this.StartCaptureAndWait();

            }
            while (!this.CancelMeasurementRequested && success == true);

            this.Running = false;
        }

        /// <summary>
        /// Runs one capture pass and clears Running whatever the pass returned.
        /// </summary>
        private void StartCaptureSequence()
        {
            this.StartCaptureAndWait();
            this.Running = false;
        }

        /// <summary>
        /// Runs on the task from StartAutoLevel and checks Running again, because a capture may
        /// have started after StartAutoLevel checked it.
        /// </summary>
        private void StartAutoLevelSequence()
        {
            if (this.Running)
            {
                /* Running so we need to wait before changing the configuration (eg leveling can affect level monitor) */
                this.AutoLevelPending = true;
                return;
            }

            // Running is set inside StartAutoLevelAndWait and cleared here along with the pending
            // flag, even when a step failed.
            this.StartAutoLevelAndWait();
            this.AutoLevelPending = false;
            this.Running = false;
        }

        /// <summary>
        /// Executes auto level and waits for it to complete.
        /// </summary>
        /// <returns>True if it was successful, false if not.</returns>
        private bool StartAutoLevelAndWait()
        {
            // Also called from StartCaptureAndWait for a deferred auto level, where Running is
            // already true and stays true afterwards.
            this.Running = true;

            if (!this.CancelMeasurementRequested)
            {
                if (!this.ApplyPendingChanges(true))
                {
                    return false;
                }
            }

            if (!this.CancelMeasurementRequested)
            {
                if (!this.InitiateAutoLevel())
                {
                    return false;
                }

                if (!this.WaitForAutoLevel())
                {
                    return false;
                }

                // If cancellation arrived while waiting, the instrument is told to abort; a failed
                // abort returns false and skips rereading the settings.
                if (this.CancelMeasurementRequested && !this.SendAbort())
                {
                    return false;
                }
            }

            // update the tool window from the changes that autolevel made
            this.captureConfiguration.ReadSettings();
            return true;
        }

        /// <summary>
        /// Applies the configuration's pending changes, passing whether they are for auto level; an
        /// ArgumentException gives a settings report that includes its message when one exists, and
        /// any other exception gives a generic report plus a log entry.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Trap all exceptions until we have dedicated exception objects for each type of error.")]
        private bool ApplyPendingChanges(bool autoLevel)
        {
            try
            {
                this.captureConfiguration.ApplyPendingChanges(autoLevel);
            }
            catch (ArgumentException ex)
            {
                ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Invalid settings value.", DateTime.Now);

                ErrorInformationText info = new ErrorInformationText("A settings value is invalid.");
                errorReport.AddErrorInformation(info);

                info = new ErrorInformationText("Please check the settings.");
                errorReport.AddErrorInformation(info);

                if (!string.IsNullOrEmpty(ex.Message))
                {
                    info = new ErrorInformationText("The following may assist in locating the error:");
                    errorReport.AddErrorInformation(info);

                    info = new ErrorInformationText(ex.Message);
                    errorReport.AddErrorInformation(info);
                }

                this.ReportError(errorReport);
                return false;
            }
            catch (Exception ex)
            {
                // Only the event log receives the exception details; the error report shows fixed
                // text.
                this.ReportException("Cannot apply settings.", "An error occurred while applying the measurement settings.");
                SRWApplet.LogException("CombiView SRW Applet encountered the following error while applying the measurement settings", ex);
                return false;    
            }
            
            return true;
        }

        /// <summary>
        /// Starts the measurement and turns any exception into an error report and log entry,
        /// returning false so the sequence stops.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Trap all exceptions until we have dedicated exception objects for each type of error.")]
        private bool InitiateMeasurement()
        {
            try
            {
                // When the applet's recalculate flag is set, the command string is written through
                // Diagnostics instead of calling Initiate.
                if (this.applet.recalculate)
                {
                    this.mt8870xSrw.Diagnostics.Write("CALC:SRW");
                }
                else
                {
                    this.mt8870xSrw.Initiate.ShortRangeWireless();
                }
            }
            catch (Exception ex)
            {
                this.ReportException("Measurement initiation error", "An error occurred while initiating the measurement.");
                SRWApplet.LogException("CombiView SRW Applet encountered the following exception while initiating the measurement", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Waits for the measurement result to complete.
        /// </summary>
        /// <returns>True if it was successful, false if not.</returns>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Trap all exceptions until we have dedicated exception objects for each type of error.")]
        private bool WaitForMeasurementResults()
        {
            try
            {
                // Returns when the status shows completion, when cancellation is requested, or on
                // an ExecutionErrorException from the status query, which CheckMeasurementStatus
                // treats as completion.
                this.WaitForCompleteOrCancel();

                if (this.CancelMeasurementRequested)
                {
                    this.SendAbort();
                    return false;
                }

                // Fetches capture info and raises CaptureComplete through the setter, unless
                // MeasurementsCompleteHandler already set it true for this pass.
                this.MeasurementsFinished = true;
            }
            catch (NoResultsException ex)
            {
                this.ReportNoMeasurementResults(ex.Message);
                SRWApplet.LogException("CombiView SRW Applet encountered the following exception while obtaining the measurement results", ex);
                return false;
            }
            catch (MeasurementErrorException)
            {
                // The report reads resultExceptions, so it must be built before the list is logged
                // and cleared below.
                this.ReportMeasurementErrors();

                foreach (Exception resultException in this.resultExceptions)
                {
                    SRWApplet.LogException("CombiView SRW Applet encountered the following exception while obtaining the measurement results", resultException);
                }

                // Clearing here keeps messages from this failure out of the next report.
                this.resultExceptions.Clear();

                return false;
            }
            catch (Exception ex)
            {
                this.ReportException("Failed to read measurement results.", "An error occurred while obtaining the measurement results.");
                SRWApplet.LogException("CombiView SRW Applet encountered the following exception while obtaining the measurement results", ex);
                return false;
            }

            // A stop requested with the first StopCapture takes effect here, after the results
            // were handled, so a continuous loop ends cleanly.
            if (this.MeasurementsFinished && this.stopPending)
            {
                this.captureCancellationTokenSource.Cancel();
            }

            return true;
        }

		/// <summary>
		/// The text passed in, an exception message from the caller, is inserted into both the
		/// summary and the detail line.
		/// </summary>
		private void ReportNoMeasurementResults(string measurementName)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, string.Format("No measurement results for {0}.", measurementName), DateTime.Now);
            ErrorInformationText info = new ErrorInformationText(string.Format("No results were returned for the {0} measurement.", measurementName));
            ErrorInformationText info2 = new ErrorInformationText("Please check the measurement settings and retry.");
            errorReport.AddErrorInformation(info);
            errorReport.AddErrorInformation(info2);
            this.ReportError(errorReport);
		}

		/// <summary>
		/// Builds one report with a bulleted list holding the message of each collected result
		/// exception, in the order they were added.
		/// </summary>
		private void ReportMeasurementErrors()
		{
			ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Measurement errors", DateTime.Now);
			ErrorInformationText info = new ErrorInformationText("The following errors occurred while obtaining the measurement results:");
			errorReport.AddErrorInformation(info);

			List<string> exceptionMessages = new List<string>();
			foreach (Exception resultException in this.resultExceptions)
			{
				exceptionMessages.Add(resultException.Message);
			}

			ErrorInformationList errorList = new ErrorInformationList(TextMarkerStyle.Circle, exceptionMessages);
			errorReport.AddErrorInformation(errorList);

			ErrorInformationText info2 = new ErrorInformationText("Please check the measurement settings and retry.");
			errorReport.AddErrorInformation(info2);

			this.ReportError(errorReport);
		}

        /// <summary>
        /// Wraps a summary and a detail line with fixed advice lines into a critical report for the
        /// applet's error reporter.
        /// </summary>
        private void ReportException(string summary, string info)
        {
            ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, summary, DateTime.Now);
            ErrorInformationText info2 = new ErrorInformationText(info);
            errorReport.AddErrorInformation(info2);
            info2 = new ErrorInformationText("Please check the instrument connection and measurement settings then retry.");
            errorReport.AddErrorInformation(info2);
            info2 = new ErrorInformationText("If the error persists please close and relaunch the SRW applet.");
            errorReport.AddErrorInformation(info2);
            info2 = new ErrorInformationText("For detailed error information please refer to the CombiView event log in the Windows Event Viewer.");
            errorReport.AddErrorInformation(info2);
            this.ReportError(errorReport);
        }

        /// <summary>
        /// Waits for the auto level to complete.
        /// </summary>
        /// <returns>True if it was successful, false if not.</returns>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Trap all exceptions until we have dedicated exception objects for each type of error.")]
		private bool WaitForAutoLevel()
        {
            try
            {
                // Any exception, including one from a status query, becomes an auto-level error
                // report and returns false.
                this.WaitForCompleteOrCancel();
            }
            catch (Exception ex)
            {
                this.ReportException("Auto-leveling error.", "An error occurred while auto leveling.");
                SRWApplet.LogException("CombiView SRW Applet encountered the following exception while auto levelling", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Clears status, aborts the measurement and blocks until the status shows completion; any
        /// exception becomes an abort error report and returns false.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Trap all exceptions until we have dedicated exception objects for each type of error.")]
        private bool SendAbort()
        {
            try
            {
                // *cls is the IEEE 488.2 clear-status command; it is sent asynchronously and not
                // awaited before the abort.
                this.mt8870xSrw.Diagnostics.WriteAsync("*cls");
                this.mt8870xSrw.Abort.ShortRangeWireless();

                // The loop continues while the status is even, that is while the completion bit is
                // clear: a status of 2 becomes 0 and polls again, while 3 becomes 1 and ends the
                // loop.
                for (int status = 0; status == 0; status %= 2)
                {
                    status = this.mt8870xSrw.MeasurementStatus();
                }
            }
            catch (Exception ex)
            {
                ErrorReport errorReport = new ErrorReport(ErrorReportLevel.CriticalError, "Failed to abort.", DateTime.Now);
                ErrorInformationText info = new ErrorInformationText("An error occurred while attempting to abort the measurement.");
                errorReport.AddErrorInformation(info);
                info = new ErrorInformationText("Please check the instrument connection then retry.");
                errorReport.AddErrorInformation(info);
                info = new ErrorInformationText("If the error persists please close and relaunch the SRW applet.");
                errorReport.AddErrorInformation(info);
                info = new ErrorInformationText("For detailed error information please refer to the CombiView event log in the Windows Event Viewer.");
                errorReport.AddErrorInformation(info);
                this.ReportError(errorReport);
                SRWApplet.LogException("CombiView SRW Applet encountered the following exception while attempting to abort the measurement", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Polls every PollingInterval ms while the measurement is incomplete and no cancel is
        /// requested, giving the pending-stop counter one step per poll.
        /// </summary>
        private void WaitForCompleteOrCancel()
        {
            int stopPendingCount = 0;
            while (!this.CheckMeasurementStatus() && !this.CancelMeasurementRequested)
            {
                Thread.Sleep(PollingInterval);
                if (this.stopPending == true)
                {
                    // The post-increment passes 0 on the first poll after a stop request, so only
                    // the poll that passes stopPendingLimit shows the dialog, and it shows once
                    // per wait.
                    this.WaitForNaturalCompletion(stopPendingCount++);
                }
            }

            // Set on every exit from the loop, including a cancellation; IsWaiting is cleared so
            // the UI stops showing a trigger wait.
            this.measurementResultsAvailable = true;
            this.IsWaiting = false;
        }

        /// <summary>
        /// Shows the abort dialog only when the count equals stopPendingLimit; Yes cancels, while
        /// No leaves stopPending set so another StopCapture cancels at once.
        /// </summary>
        private void WaitForNaturalCompletion(int stopPendingCount)
        {
            if (stopPendingCount == this.stopPendingLimit)
            {
               string stopPendingMessage = string.Format(
                    "The current measurement has not finished (the instrument may be waiting for a trigger).\r\n" +
                    "Do you want to abort the measurement?\r\n\r\n" +
                    "Click Yes to force the measurement to be stopped.\r\n\r\n" +
                    "Click No to wait for the measurement to complete.\r\n" +
                    "(Clicking the Stop button again will then force the measurement to be stopped)." );

                // The message box is modal and blocks the polling loop until the user answers.
                if (MessageBox.Show(stopPendingMessage, "Stop Measurement", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    this.captureCancellationTokenSource.Cancel();
                }
            }
        }

        /// <summary>
        /// Gives each new start its own cancellation state, so a cancel from an earlier run does
        /// not affect it.
        /// </summary>
        private void GetNewCancellationTokenSource()
        {
            this.captureCancellationTokenSource = new CancellationTokenSource();
        }

        /// <summary>
        /// Keeps segment subscriptions in step with the collection; actions other than Add and
        /// Remove change no subscriptions but still refresh the button state.
        /// </summary>
        private void CaptureConfigurationCollectionChangedHandler(object sender, NotifyCollectionChangedEventArgs e)
        {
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
            
            this.UpdateCaptureControlButtons();
            // Cached capture info is dropped so CaptureInfo is null until the next finished
            // measurement.
            this.captureInfo = null;
        }

        /// <summary>
        /// Only changes to Enabled can change the button state, so other properties are ignored.
        /// </summary>
        private void CaptureSegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                this.UpdateCaptureControlButtons();
            }
        }

        /// <summary>
        /// Disables the buttons unless at least one segment's pending enabled state is true; for
        /// example, three segments all pending disabled give DisableAllButton true.
        /// </summary>
        private void UpdateCaptureControlButtons()
        {
            bool disable = true;

            if (this.captureConfiguration.Count > 0)
            {
                foreach (CaptureSegment segment in this.captureConfiguration.Segments)
                {   
                    if (segment.PendingEnabledState)
                    {
                        disable = false;
                        break;
                    }
                }
            }

            this.DisableAllButton = disable;
        }        

        /// <summary>
        /// Raised by the session; it takes the same route as the polling path, so results are
        /// fetched once per pass however completion is seen.
        /// </summary>
        private void MeasurementsCompleteHandler(object sender, EventArgs e)
        {
            this.MeasurementsFinished = true;
        }

        /// <summary>
        /// Checks and sets the flag under one lock, so of two starts made at the same time only one
        /// can pass and the other throws InvalidOperationException.
        /// </summary>
        private void ThrowIfAlreadyRunning()
        {
            lock (this.runningLock)
            {
                if (this.running)
                {
                    throw new InvalidOperationException("Can't start capture, already capturing.");
                }

                this.running = true;
            }

            // The field is written directly, bypassing the setter, so the notification is raised
            // here after the lock is released.
            this.OnPropertyChanged(() => this.Running);
        }

        /// <summary>
        /// Bit 0 of the status word means complete and bit 1 means waiting for a trigger; for
        /// example, 3 gives complete with IsWaiting true, and 2 gives incomplete with IsWaiting
        /// true.
        /// </summary>
        private bool CheckMeasurementStatus()
        {
            const int MeasurementComplete = 1;
            const int WaitingForTrigger = 2;

            try
            {
                int measurementStatus = this.mt8870xSrw.MeasurementStatus();
                this.IsWaiting = (measurementStatus & WaitingForTrigger) == WaitingForTrigger;
                bool complete = (measurementStatus & MeasurementComplete) == MeasurementComplete;

                return complete;
            }
            catch (ExecutionErrorException)
            {
                // received when measurement is aborted
                this.IsWaiting = false;
                // Reporting completion makes WaitForCompleteOrCancel end its loop instead of
                // polling an aborted measurement.
                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }
        
        /// <summary>
        /// Starts auto level on the instrument; any exception becomes an error report and log
        /// entry, and false stops the auto-level steps.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Trap all exceptions until we have dedicated exception objects for each type of error.")]
        private bool InitiateAutoLevel()
        {
            try
            {
                this.mt8870xSrw.Initiate.ShortRangeWirelessAutoLevel();
            }
            catch (Exception ex)
            {
                this.ReportException("Auto-levelling error.", "An error occurred while initiating auto-Leveling.");
                SRWApplet.LogException("CombiView SRW Applet encountered the following exception while initiating auto-leveling", ex);
                return false;
            }

            return true;
        }

        /// <summary>
        /// All reports from this class reach the user through the applet's error reporter.
        /// </summary>
        private void ReportError(ErrorReport errorReport)
        {
            this.applet.ErrorReporter.AddErrorReport(errorReport);
        }
    }	
}
