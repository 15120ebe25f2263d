namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using System;
    using System.ComponentModel;
    using System.Windows.Threading;

    using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

    /// <summary>
    /// This class describes the BluetoothModulationMeas
    /// </summary>
    public abstract class BluetoothModulationMeas : BaseSegmentMeasurement
    {
        /// <summary>
        /// Result Scale Factor
        /// </summary>
        protected const double ResultScaleFactor = 0.001;

        /// <summary>
        /// Modulation Measurement
        /// </summary>
        private readonly ISegmentMeasurement modulationMeasurement;

        /// <summary>
        /// Dispatcher
        /// </summary>
        private Dispatcher dispatcher;

        /// <summary>
        /// Has been disposed?
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the BluetoothModulationMeas.
        /// </summary>
        /// <param name="modulationMeasurement">Modulation Measurement.</param>
        public BluetoothModulationMeas(ISegmentMeasurement modulationMeasurement)
            : base("Modulation Characteristics", modulationMeasurement)
        {
            // Enabled is copied before the handler is attached below, so this assignment does not
            // trigger a second rebuild through ViewerPropertyChanged.
            this.Enabled = modulationMeasurement.Enabled;
            this.modulationMeasurement = modulationMeasurement;

            // Default has limits to true.
            this.HasLimits = true;
            // The lambda defers the call, so the virtual override is resolved when the command
            // runs, not when it is created.
            this.LimitsConfigurationCommand = new ConfigurationCommand(() => this.OpenConfigureLimitsWindow());

            // Event handler for viewer property changed
            this.PropertyChanged += this.ViewerPropertyChanged;
            // The dispatcher is captured here, so this object must be constructed on the UI thread
            // that owns the numeric grid.
            this.dispatcher = Dispatcher.CurrentDispatcher;
            // UpdateResults calls the virtual AddResults before a derived constructor body has
            // run, so overrides must not rely on fields set in their own constructor.
            this.UpdateResults();
        }

        /// <summary>
        /// Gets the ModulationMeasurement.
        /// </summary>
        protected ISegmentMeasurement ModulationMeasurement
        {
            get
            {
                return this.modulationMeasurement;
            }
        }

        /// <summary>
        /// This method is called by the Dispose method to release
        /// managed and unmanaged resources in teh BasetestConfiguration.
        /// </summary>
        /// <param name="disposing">Indicates whether the method call comes from a Dispose method.</param>
        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls unhook the handler and call the base only
            // once.
            if (!this.disposed)
            {
                this.PropertyChanged -= this.ViewerPropertyChanged;
                base.Dispose(disposing);
                this.disposed = true;
            }
        }

        /// <summary>
        /// Update the numberic results.
        /// </summary>
        protected override void UpdateNumericResults()
        {
            // Invoke with Send priority runs the rebuild synchronously on the dispatcher captured
            // in the constructor, so the grid is rebuilt before the base update runs, even when
            // this is called from another thread.
            this.dispatcher.Invoke(DispatcherPriority.Send, new Action(() => this.UpdateResults()));
            base.UpdateNumericResults();
        }

        /// <summary>
        /// This method updates the results in the numeric grid.
        /// </summary>
        protected void UpdateResults()
        {
            // Clearing first means a disabled measurement shows an empty grid instead of stale
            // results.
            this.ClearNumericResults();
            if (this.Enabled)
            {
                this.AddResults();
            }
        }

        /// <summary>
        /// This method updates the results for a specific measurement.
        /// </summary>
        protected virtual void AddResults()
        {
        }

        /// <summary>
        /// Opens the select the config limit window.
        /// </summary>
        protected virtual void OpenConfigureLimitsWindow()
        {
        }

        /// <summary>
        /// This method creates the deltaF2 average result.
        /// </summary>
        /// <param name="resultPropertyToRead">Result Property to read.</param>
        /// <returns>The Delta F2 average result.</returns>
        protected BaseNumericResult CreateDeltaF2AverageResult(Func<double> resultPropertyToRead)
        {
            // The scale factor 0.001 turns the raw value into kHz, for example 250000 becomes
            // 250.000 shown with three decimals; the null limit delegates mean no limit check.
            return new BaseNumericResult("Δ F2 Average (kHz)", resultPropertyToRead, ResultScaleFactor, null, null, null, null, "{0:F3}");
        }

        /// <summary>
        /// This method creates the deltaF2 Max result.
        /// </summary>
        /// <param name="resultPropertyToRead">Result Property to read.</param>
        /// <returns>The Delta F2 max result.</returns>
        protected BaseNumericResult CreateDeltaF2MaxResult(Func<double> resultPropertyToRead)
        {
            return new BaseNumericResult("Δ F2 Maximum (kHz)", resultPropertyToRead, ResultScaleFactor, null, null, null, null, "{0:F3}");
        }

        /// <summary>
        /// This method creates Delta F1 Average Result
        /// </summary>
        /// <param name="resultPropertyToRead">Result Property to read.</param>
        /// <param name="upperLimitPropertyToRead">Upper Limit Property To Read.</param>
        /// <param name="lowerLimitPropertyToRead">Lower Limit Property To Read.</param>
        /// <param name="upperLimitPassPropertyToRead">Upper Limit Pass Property To Read.</param>
        /// <param name="lowerLimitPassPropertyToRead">Lower Limit Pass Property To Read.</param>
        /// <returns>Base Numeric Result.</returns>
        protected BaseNumericResult CreateDeltaF1AverageResult(Func<double> resultPropertyToRead, Func<double> upperLimitPropertyToRead, Func<double> lowerLimitPropertyToRead, Func<bool> upperLimitPassPropertyToRead, Func<bool> lowerLimitPassPropertyToRead)
        {
            // This is the only kHz result that carries both an upper and a lower limit with pass
            // flags.
            return new BaseNumericResult("Δ F1 Average (kHz)", resultPropertyToRead, ResultScaleFactor, upperLimitPropertyToRead, lowerLimitPropertyToRead, upperLimitPassPropertyToRead, lowerLimitPassPropertyToRead, "{0:F3}");
        }

        /// <summary>
        /// This method creates Delta F1 Max Result
        /// </summary>
        /// <param name="resultPropertyToRead">Result Property to read.</param>
        /// <returns>Base Numeric Result.</returns>
        protected BaseNumericResult CreateDeltaF1MaxResult(Func<double> resultPropertyToRead)
        {
            return new BaseNumericResult("Δ F1 Maximum (kHz)", resultPropertyToRead, ResultScaleFactor, null, null, null, null, "{0:F3}");
        }

        /// <summary>
        /// This method creates Delta F1 Lowest Maximum Result
        /// </summary>
        /// <param name="resultPropertyToRead">Result Property to read.</param>
        /// <returns>Base Numeric Result.</returns>
        protected BaseNumericResult CreateDeltaF1LowestMaxResult(Func<double> resultPropertyToRead)
        {
            return new BaseNumericResult("Δ F1 Lowest Maximum (kHz)", resultPropertyToRead, ResultScaleFactor, null, null, null, null, "{0:F3}");
        }

        /// <summary>
        /// This method creates Delta F2 Average Delta F1 Average
        /// </summary>
        /// <param name="resultPropertyToRead">Result Property to read.</param>
        /// <param name="lowerLimitPropertyToRead">Lower Limit Property To Read.</param>
        /// <param name="lowerLimitPassPropertyToRead">Lower Limit Pass Property To Read.</param>
        /// <returns>Base Numeric Result.</returns>
        protected BaseNumericResult CreateDeltaF2DeltaF1AverageResult(Func<double> resultPropertyToRead, Func<double> lowerLimitPropertyToRead, Func<bool> lowerLimitPassPropertyToRead)
        {
            // The scale factor is 1 because this is a ratio, so the value is shown unchanged with
            // two decimals, for example 0.8734 shows as 0.87, and only a lower limit applies.
            return new BaseNumericResult("Δ F2 Average/Δ F1 Average", resultPropertyToRead, 1, null, lowerLimitPropertyToRead, null, lowerLimitPassPropertyToRead, "{0:F2}");
        }

        /// <summary>
        ///  This method creates Precent Delta F2 Max Result
        /// </summary>
        /// <param name="resultPropertyToRead">Result Property to read.</param>
        /// <param name="lowerLimitPropertyToRead">Lower Limit Property To Read.</param>
        /// <param name="lowerLimitPassPropertyToRead">Lower Limit Pass Property To Read.</param>
        /// <returns>Base Numeric Result.</returns>
        protected BaseNumericResult CreatePercentDeltaF2MaxResult(Func<double> resultPropertyToRead, Func<double> lowerLimitPropertyToRead, Func<bool> lowerLimitPassPropertyToRead)
        {
            // Percentages are also unscaled with a scale factor of 1 and only a lower limit, so
            // 12.345 shows as 12.35.
            return new BaseNumericResult("% Δ F2 Maximum > Δ F2 Maximum Limit (%)", resultPropertyToRead, 1, null, lowerLimitPropertyToRead, null, lowerLimitPassPropertyToRead, "{0:F2}");
        }

        /// <summary>
        /// This method creates Precent Delta F2 Max Over All Packets Result.
        /// </summary>
        /// <param name="resultPropertyToRead">Result Property to read.</param>
        /// <param name="lowerLimitPropertyToRead">Lower Limit Property To Read.</param>
        /// <param name="lowerLimitPassPropertyToRead">Lower Limit Pass Property To Read.</param>
        /// <returns>Base Numeric Result.</returns>
        protected BaseNumericResult CreatePercentDeltaF2MaxOverAllPacketsResult(Func<double> resultPropertyToRead, Func<double> lowerLimitPropertyToRead, Func<bool> lowerLimitPassPropertyToRead)
        {
            return new BaseNumericResult("Summary over all packets  % Δ F2 Maximum > Δ F2 Maximum Limit (%)", resultPropertyToRead, 1, null, lowerLimitPropertyToRead, null, lowerLimitPassPropertyToRead, "{0:F2}");
        }

        /// <summary>
        /// This method creates Precent Delta F1 Max Result.
        /// </summary>
        /// <param name="resultPropertyToRead">Result Property to read.</param>
        /// <param name="lowerLimitPropertyToRead">Lower Limit Property To Read.</param>
        /// <param name="lowerLimitPassPropertyToRead">Lower Limit Pass Property To Read.</param>
        /// <returns>Base Numeric Result.</returns>
        protected BaseNumericResult CreatePercentDeltaF1MaxResult(Func<double> resultPropertyToRead, Func<double> lowerLimitPropertyToRead, Func<bool> lowerLimitPassPropertyToRead)
        {
            return new BaseNumericResult("% Δ F1 Maximum > Δ F1 Maximum Limit (%)", resultPropertyToRead, 1, null, lowerLimitPropertyToRead, null, lowerLimitPassPropertyToRead, "{0:F2}");
        }

        /// <summary>
        /// This method creates Precent Delta F1 Max Over All Packets Result.
        /// </summary>
        /// <param name="resultPropertyToRead">Result Property to read.</param>
        /// <param name="lowerLimitPropertyToRead">Lower Limit Property To Read.</param>
        /// <param name="lowerLimitPassPropertyToRead">Lower Limit Pass Property To Read.</param>
        /// <returns>Base Numeric Result.</returns>
        protected BaseNumericResult CreatePercentDeltaF1MaxOverAllPacketsResult(Func<double> resultPropertyToRead, Func<double> lowerLimitPropertyToRead, Func<bool> lowerLimitPassPropertyToRead)
        {
            return new BaseNumericResult("Summary over all packets  % Δ F1 Maximum > Δ F1 Maximum Limit (%)", resultPropertyToRead, 1, null, lowerLimitPropertyToRead, null, lowerLimitPassPropertyToRead, "{0:F2}");
        }

        /// <summary>
        /// This method handles the Viewer PropertyChanged event.
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event data</param>
        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to Enabled rebuild the grid; other property changes leave the results
            // as they are.
            if (e.PropertyName == "Enabled")
            {
                this.UpdateResults();
            }
        }
    }
}
