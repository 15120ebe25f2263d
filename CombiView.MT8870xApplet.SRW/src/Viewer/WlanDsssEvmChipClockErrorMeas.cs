namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
	using System;
	using System.Collections.ObjectModel;
	using System.Windows.Threading;
	using Rendalor.SELNOVAN.CombiView.Data;
	using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
	using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
	using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
	using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
	using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
	using Rendalor.SELNOVAN.SRWireless.Common;

	/// <summary>
	/// The DSSS EVM chip clock frequency tolerance measurement, showing the chip clock error
	/// in ppm (with limits and pass/fail) and in Hz
	/// </summary>
	public class WlanDsssEvmChipClockErrorMeas : BaseSegmentMeasurement
	{
		#region Private Fields

		// The result of the DSSS EVM measurement multiplier
		private const double NumericResultScaleFactor = 1.0;

		// Instance of the Wlan Dsss Evm Measurement
		private WlanDsssEvmMeasurement wlanDsssEvmMeasurement;

		// dispatcher to marshal events from one thread to another
		private Dispatcher dispatcher;

		// Dispose flag
		private bool disposed;

		#endregion Private Fields

		#region Public Constructors

		public WlanDsssEvmChipClockErrorMeas(WlanDsssEvmMeasurement wlanDsssEvmMeasurement)
			: base("Chip Clock\r\nFrequency Tolerance", wlanDsssEvmMeasurement)
		{
			// The enabled state starts from the measurement so the viewer and the driver setting
			// agree from the outset.
			this.Enabled = wlanDsssEvmMeasurement.ChipClockFrequencyToleranceEnabled;

			this.wlanDsssEvmMeasurement = wlanDsssEvmMeasurement;

			this.HasLimits = true;
			// The limit dialog edits the first configuration entry of the measurement's limit
			// list.
			this.LimitsConfigurationCommand = new ConfigurationCommand(() => this.OpenConfigureLimitsWindow());

			this.PropertyChanged += this.ViewerPropertyChanged;

			// Captured on the constructing thread, which is expected to be the UI thread, so later
			// updates can be marshalled back to it.
			this.dispatcher = Dispatcher.CurrentDispatcher;

			// Fills the results straight away so an enabled measurement shows its rows before the
			// first update arrives.
			this.UpdateResults();
		}

		#endregion Public Constructors

		#region Public Methods

		protected override void Dispose(bool disposing)
		{
			if (!this.disposed)
            {
                // Unhooked before the base dispose so a late Enabled change cannot rebuild results
                // on a disposed object.
                this.PropertyChanged -= this.ViewerPropertyChanged;

				base.Dispose(disposing);

				this.disposed = true;
			}
		}

		#endregion Public Methods

		#region Protected Methods

		protected override void UpdateNumericResults()
		{
			// Updates may arrive off the UI thread; Send priority runs the rebuild synchronously
			// before the base refresh reads the new rows.
			this.dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
			{
				this.UpdateResults();
			}));

			base.UpdateNumericResults();
		}

		#endregion Protected Methods

		#region Private Methods

		private void ViewerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Enabled")
			{
				// Pushes the toggle back to the measurement, then rebuilds so the rows appear or
				// vanish at once.
				this.wlanDsssEvmMeasurement.ChipClockFrequencyToleranceEnabled = this.Enabled;
				this.UpdateResults();
			}
		}

		private void UpdateResults()
		{
			// Results are always cleared first, so a disabled measurement shows no rows at all.
			this.ClearNumericResults();

			if (this.Enabled)
			{
				// The lambdas hold on to this result object, so a new EvmResult instance only
				// shows after the next rebuild.
				this.AddResults(this.wlanDsssEvmMeasurement.EvmResult);
			}
		}

		private void AddResults(WlanDsssEvmResult result)
		{
            this.Add(new BaseNumericResult(
                "Chip Clock Frequency Tolerance (ppm)",
                () => result.ChipClockErrorPpm,
                NumericResultScaleFactor,
                () => this.wlanDsssEvmMeasurement.ChipClockFrequencyToleranceLimit.Value,
                null,
                () => result.ChipClockErrorPassed,
                null,
                "{0:F1}"));

			// Need to add the frequency error in Hz to the viewer results, however, since
			// the pass/fail set of limits only applies to the ppm tolerance, the
			// limit and pass/fail are not given.
            this.Add(new BaseNumericResult(
                "Chip Clock Frequency Tolerance (Hz)",
                () => result.ChipClockErrorHz,
                NumericResultScaleFactor,
                null,
                null,
                null,
                null,
                "{0:F0}"));
		}

		#endregion Private Methods

        #region Event handlers

		private void OpenConfigureLimitsWindow()
		{
			// Assumes at least one limit configuration; an empty list throws here.
			ObservableCollection<MeasurementLimit> serializableObservableCollection = this.wlanDsssEvmMeasurement.CcftLimitsConfig[0].Limits;
			LimitConfigurationWindow limitConfigurationWindow = new LimitConfigurationWindow(serializableObservableCollection);
			this.OpenConfigurationDialog(limitConfigurationWindow);
		}

        #endregion Event Handlers
	}
}
