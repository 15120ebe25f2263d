namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
	using System;
	using System.Linq;
	using System.Windows.Threading;
	using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
	using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
	using Rendalor.SELNOVAN.CombiView.UI;
	using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
	using Rendalor.SELNOVAN.SRWireless.Common;

	#region WLAN Transmit Power Spectral Density (PSD)
	/// <summary>
	/// A viewer class for the WLAN Transmit Power Spectral Density (PSD) measurement.
	/// </summary>
	public class WlanPowerSpectralDensityMeas : BaseSegmentMeasurement
	{
		#region Member Variables

		/// <summary>
		/// The number of results associated with a single gate.
		/// </summary>
		private const int ResultsPerGate = 1;

		/// <summary>
		/// The name of the Power Spectral Density measurements in dBm.
		/// </summary>
		private const string PowerSpectralDensitydBMeasName = "Gate {0} Power Spectral Density (dBm/MHz)";

		/// <summary>
		/// The name of the Power Spectral Density measurement in mW.
		/// </summary>
		private const string PowerSpectralDensitymWMeasName = "Gate {0} Power Spectral Density (mW/MHz)";

		/// <summary>
		/// The name of the Power Spectral Density measurement in mW for MIMO Segments (i.e. it's the sum of the two legs).
		/// </summary>
		private const string PowerSpectralDensityMimomWMeasName = "Gate {0} Power Spectral Density Sum (mW/MHz)";

		/// <summary>
		/// The WLAN Transmit Spectrum measurement.
		/// </summary>
		private WlanSpectrumNumericMeasurement spectrumNumericMeasurement;

		/// <summary>
		/// The Dispatcher used to invoke results update if Numeric Result update is initiated from any other thread other than UI Thread.
		/// </summary>
		private Dispatcher dispatcher;

		/// <summary>
		/// A flag used to track when there are placeholder results displayed.
		/// </summary>
		private bool usingPlaceholders;

		/// <summary>
		/// Tracks status of Measurement Dispose.
		/// </summary>
		private bool disposed;
		#endregion

		#region Construction
		/// <summary>
		/// Initializes a new instance of the <see cref="WlanPowerSpectralDensityMeas"/> class.
		/// </summary>
		/// <param name="spectrumNumericMeasurement">The WLAN numeric spectrum measurement.</param>
		public WlanPowerSpectralDensityMeas(WlanSpectrumNumericMeasurement spectrumNumericMeasurement)
			: base("Power Spectral Density", spectrumNumericMeasurement)
		{
			// The initial viewer state is copied from the segment measurement. From then on,
			// ViewerPropertyChanged pushes changes back the other way.
			this.Enabled = spectrumNumericMeasurement.PowerSpectralDensityEnabled;
			this.spectrumNumericMeasurement = spectrumNumericMeasurement;
			this.HasLimits = true;
			this.LimitsConfigurationCommand =
				new ConfigurationCommand(() => this.OpenConfigureLimitsWindow());
			this.HasGates = true;
			this.GatesConfigurationCommand =
				new ConfigurationCommand(() => this.OpenGateConfigurationWindow());

			// start with a set of place holder results to show the result format 
			this.UpdatePlaceHolderResults();

			// Update the place holder results when the gate configuration changes.
			this.spectrumNumericMeasurement.GateConfiguration.PropertyChanged += this.GateConfigurationChanged;

			// Update the segment measurement when the viewer is enabled or disabled.
			this.PropertyChanged += this.ViewerPropertyChanged;
			// The dispatcher is captured here, so the instance must be constructed on the UI
			// thread that owns the displayed results.
			this.dispatcher = Dispatcher.CurrentDispatcher;
		}
		#endregion

		#region IDisposable Members
		/// <summary>
		/// Disposes the specified disposing.
		/// </summary>
		/// <param name="disposing">The disposing.</param>
		protected override void Dispose(bool disposing)
		{
			// The guard makes Dispose safe to repeat, so handlers are never detached twice and the
			// base is disposed only once.
			if (!disposed)
			{
				// Update the place holder results when the gate configuration changes.
				this.spectrumNumericMeasurement.GateConfiguration.PropertyChanged -= this.GateConfigurationChanged;

				// Update the segment measurement when the viewer is enabled or disabled.
				this.PropertyChanged -= this.ViewerPropertyChanged;

				// The handlers are detached before the base is disposed, so no gate or Enabled
				// change can rebuild rows on a disposed viewer.
				base.Dispose(disposing);
				this.disposed = true;
			}
		}
		#endregion

		#region Overrides
		/// <summary>
		/// Updates the numeric results.
		/// </summary>
		protected override void UpdateNumericResults()
		{
			// The result update runs synchronously on the dispatcher captured at construction, at
			// Send priority. This keeps the rows rebuilt before the base update runs, even when
			// this method is called from a measurement thread.
			this.dispatcher.Invoke(DispatcherPriority.Send, new Action(() => this.UpdateResults()));
			base.UpdateNumericResults();
		}

		#endregion

		#region Event Handlers

		/// <summary>
		/// Handles the GateConfigurationChanged.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
		private void GateConfigurationChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Any gate configuration change discards the current rows, including real results, and
			// shows placeholders for the new assignment.
			this.UpdatePlaceHolderResults();
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Updates the numerical results.
		/// </summary>
		private void UpdateResults()
		{
			// The display is rebuilt when placeholders are showing, or when the displayed rows no
			// longer line up with the gates in the latest result. Otherwise the existing rows stay
			// in place and read their values through their getters.
			if (this.usingPlaceholders || !this.ResultMatchesDisplay(this.spectrumNumericMeasurement.NumericalResult))
			{
				this.ClearNumericResults();

				// only display if requested.
				if (this.Enabled)
				{
					this.AddResults(this.spectrumNumericMeasurement.NumericalResult);
					this.usingPlaceholders = true;
				}
			}
		}

		/// <summary>
		/// Updates the place holder results.
		/// </summary>
		private void UpdatePlaceHolderResults()
		{
			// The rows are always cleared first, so a disabled viewer shows nothing.
			this.ClearNumericResults();

			// only display if requested.
			if (this.Enabled)
			{
				this.AddPlaceHolderResults(this.spectrumNumericMeasurement.GateConfiguration);
				this.usingPlaceholders = true;
			}
		}

		/// <summary>
		/// Adds  the numeric measurement results.
		/// </summary>
		/// <param name="result">The results.</param>
		private void AddResults(WlanTransmitSpectrumResult result)
		{
			// If the result holds no gates yet, one row is shown for each assigned gate with no
			// value, so the result format stays visible.
			if (result.GateResults.Count > 0)
			{
				foreach (WlanTransmitSpectrumGateResult gateResult in result.GateResults)
				{
					this.AddResult(gateResult);
				}
			}
			else
			{
				this.AddPlaceHolderResults(this.spectrumNumericMeasurement.GateConfiguration);
				this.usingPlaceholders = true;
			}
		}

		/// <summary>
		/// Adds the measurement results.
		/// </summary>
		/// <param name="gateResult">The gate results.</param>
		private void AddResult(WlanTransmitSpectrumGateResult gateResult)
		{
			this.Add(
				new GatedNumericResult(
					string.Format(PowerSpectralDensitydBMeasName, gateResult.GateNumber),
					gateResult.GateNumber,
					() => gateResult.PowerSpectralDensity,
					1.0d,
					() => this.spectrumNumericMeasurement.PowerSpectralDensityUpperLimit.Value,
					null,
					() => gateResult.PowerSpectralDensityLimitPass,
					null,
					"{0:F2}"));

			this.Add(
				new GatedNumericResult(
					string.Format(PowerSpectralDensitymWMeasName, gateResult.GateNumber),
					gateResult.GateNumber,
					() => gateResult.PowerSpectralDensitymW,
					1.0d,
					null,
					null,
					null,
					null,
					"{0:0.######}"));

			// MIMO segments get a third row holding the summed power of the legs. All other
			// segment types get only the dBm and mW rows.
			if (this.spectrumNumericMeasurement.Segment is WlanSequentialMimoSegment ||
				this.spectrumNumericMeasurement.Segment is WlanTrueMimoSlaveSegment ||
				this.spectrumNumericMeasurement.Segment is WlanTrueMimoMasterSegment)
			{
				this.Add(
					new GatedNumericResult(
						string.Format(PowerSpectralDensityMimomWMeasName, gateResult.GateNumber),
						gateResult.GateNumber,
						() => gateResult.PowerSpectralDensityMimomW,
						1.0d,
						null,
						null,
						null,
						null,
						"{0:0.######}"));
			}
		}

		/// <summary>
		/// Adds the place holder results.
		/// </summary>
		/// <param name="gateConfiguration">The gate configuration.</param>
		private void AddPlaceHolderResults(MeasurementGateConfiguration gateConfiguration)
		{
			foreach (MeasurementGateAssignment assignment in gateConfiguration.GateAssignments)
			{
				// Only assigned gates get placeholder rows. Unassigned gates are never shown.
				if (assignment.Assigned)
				{
					this.Add(
						new GatedNumericResult(
							string.Format(PowerSpectralDensitydBMeasName, assignment.Gate.Number),
							assignment.Gate.Number,
							null,
							1.0d,
							() => this.spectrumNumericMeasurement.PowerSpectralDensityUpperLimit.Value,
							null,
							null,
							null,
							"{0:F2}"));
					this.Add(
						new GatedNumericResult(
							string.Format(PowerSpectralDensitymWMeasName, assignment.Gate.Number), 
							assignment.Gate.Number,
							null,
							1.0d,
							null,
							null,
							null,
							null,
							"{0:0.######}"));

					// The placeholder rows follow the same segment rule as real results: the MIMO
					// sum row appears only for MIMO segments.
					if (this.spectrumNumericMeasurement.Segment is WlanSequentialMimoSegment ||
						this.spectrumNumericMeasurement.Segment is WlanTrueMimoSlaveSegment ||
						this.spectrumNumericMeasurement.Segment is WlanTrueMimoMasterSegment)
					{
						this.Add(
							new GatedNumericResult(
								string.Format(PowerSpectralDensityMimomWMeasName, assignment.Gate.Number),
								assignment.Gate.Number,
								null,
								1.0d,
								null,
								null,
								null,
								null,
								"{0:0.######}"));
					}
				}
			}
		}

		/// <summary>
		/// Determines whether the viewer results matches displayed results.
		/// </summary>
		/// <param name="result">The viewer results.</param>
		/// <returns>
		/// <c>true</c> if the result matches displayed results; otherwise, <c>false</c>.
		/// </returns>
		private bool ResultMatchesDisplay(WlanTransmitSpectrumResult result)
		{
			// The row count is compared against the gate count. A difference means gates were
			// added or removed since the display was built.
			if (this.NumericResults.Count != result.GateResults.Count)
			{
				return false;
			}

			foreach (WlanTransmitSpectrumGateResult gateResult in result.GateResults)
			{
				// Equal counts are not enough on their own, because the gate numbers may have
				// changed. Every gate in the result must already have a displayed row.
				if (!this.ResultExistsForGate(gateResult.GateNumber))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Viewers the property change handler.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
		private void ViewerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Only changes to Enabled are acted on. Other viewer property changes leave the
			// segment measurement and the rows untouched.
			if (e.PropertyName == "Enabled")
			{
				// update segment measurement enabled setting
				this.spectrumNumericMeasurement.PowerSpectralDensityEnabled = this.Enabled;

				// update displayed placeholders to only show gates we are measuring if we are enabled.
				this.UpdatePlaceHolderResults();
			}
		}
		#endregion

		#region Configuration Windows

		/// <summary>
		/// Opens the configure limits window.
		/// </summary>
		private void OpenConfigureLimitsWindow()
		{
			UI.LimitConfigurationWindow win =
				new UI.LimitConfigurationWindow(this.spectrumNumericMeasurement.PowerSpectralDensityUpperLimit);
			// The dialog edits the limit object itself, and the rows pick up the new limit through
			// their limit getters.
			this.OpenConfigurationDialog(win);
		}

		/// <summary>
		/// Opens the gate configure window.
		/// </summary>
		private void OpenGateConfigurationWindow()
		{
			UI.GateConfigurationWindow win =
				new UI.GateConfigurationWindow(this.spectrumNumericMeasurement.GateConfiguration);
			// Edits made in the dialog raise PropertyChanged on the gate configuration, which
			// triggers GateConfigurationChanged.
			this.OpenConfigurationDialog(win);
		}

		#endregion
	}
	#endregion

	#region WLAN Transmit Occupied Bandwidth
	/// <summary>
	/// A viewer class for the WLAN Transmit Occupied Bandwidth measurement.
	/// </summary>
	public class WlanOccupiedBandwidthMeas : BaseSegmentMeasurement
	{
		#region Member Variables

		/// <summary>
		/// The numeric results waveform scale factor to convert to MHz since the result in Hz.
		/// </summary>
		private const double NumericResultScaleFactor = 1e-6;

		/// <summary>
		/// The number of results associated with a single gate.
		/// </summary>
		private const int ResultsPerGate = 4;

		/// <summary>
		/// The name of the Occupied Bandwidth measurement.
		/// </summary>
		private const string OccupiedBandwidthMeasName = "Gate {0} Occupied Bandwidth (MHz)";

		/// <summary>
		/// The Wlan Transmit Spectrum measurement.
		/// </summary>
		private WlanSpectrumNumericMeasurement spectrumNumericMeasurement;

		/// <summary>
		/// The Dispatcher used to invoke results update if Numeric Result update is initiated from any other thread other than UI Thread.
		/// </summary>
		private Dispatcher dispatcher;

		/// <summary>
		/// A flag used to track when there are placeholder results displayed.
		/// </summary>
		private bool usingPlaceholders;

		/// <summary>
		/// Tracks status of Measurement Dispose.
		/// </summary>
		private bool disposed;
		#endregion

		#region Construction
		/// <summary>
		/// Initializes a new instance of the <see cref="WlanOccupiedBandwidthMeas"/> class.
		/// </summary>
		/// <param name="spectrumNumericMeasurement">The WLAN numeric spectrum measurement.</param>
		public WlanOccupiedBandwidthMeas(WlanSpectrumNumericMeasurement spectrumNumericMeasurement)
			: base("Occupied Bandwidth", spectrumNumericMeasurement)
		{
			// The initial viewer state is copied from the segment measurement. From then on,
			// ViewerPropertyChanged pushes changes back the other way.
			this.Enabled = spectrumNumericMeasurement.OccupiedBandwidthEnabled;
			this.spectrumNumericMeasurement = spectrumNumericMeasurement;
			this.HasLimits = true;
			this.LimitsConfigurationCommand =
				new ConfigurationCommand(() => this.OpenConfigureLimitsWindow());
			this.HasGates = true;
			this.GatesConfigurationCommand =
				new ConfigurationCommand(() => this.OpenGateConfigurationWindow());

			// start with a set of place holder results to show the result format 
			this.UpdatePlaceHolderResults();

			// Update the place holder results when the gate configuration changes.
			this.spectrumNumericMeasurement.GateConfiguration.PropertyChanged += this.GateConfigurationChanged;

			// Update the segment measurement when the viewer is enabled or disabled.
			this.PropertyChanged += this.ViewerPropertyChanged;
			// The dispatcher is captured here, so the instance must be constructed on the UI
			// thread that owns the displayed results.
			this.dispatcher = Dispatcher.CurrentDispatcher;
		}
		#endregion

		#region IDisposable Members
		/// <summary>
		/// Disposes the specified disposing.
		/// </summary>
		/// <param name="disposing">The disposing.</param>
		protected override void Dispose(bool disposing)
		{
			// The guard makes Dispose safe to repeat, so handlers are never detached twice and the
			// base is disposed only once.
			if (!disposed)
			{
				// Update the place holder results when the gate configuration changes.
				this.spectrumNumericMeasurement.GateConfiguration.PropertyChanged -= this.GateConfigurationChanged;

				// Update the segment measurement when the viewer is enabled or disabled.
				this.PropertyChanged -= this.ViewerPropertyChanged;

				// The handlers are detached before the base is disposed, so no gate or Enabled
				// change can rebuild rows on a disposed viewer.
				base.Dispose(disposing);
				this.disposed = true;
			}
		}
		#endregion
	  
		#region Overrides
		/// <summary>
		/// Updates the numeric results.
		/// </summary>
		protected override void UpdateNumericResults()
		{
			// The result update runs synchronously on the dispatcher captured at construction, at
			// Send priority. This keeps the rows rebuilt before the base update runs, even when
			// this method is called from a measurement thread.
			this.dispatcher.Invoke(DispatcherPriority.Send, new Action(() => this.UpdateResults()));
			base.UpdateNumericResults();
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Handles the GateConfigurationChanged.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
		private void GateConfigurationChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Any gate configuration change discards the current rows, including real results, and
			// shows placeholders for the new assignment.
			this.UpdatePlaceHolderResults();
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Updates the numerical results.
		/// </summary>
		private void UpdateResults()
		{
			if (this.usingPlaceholders || !this.ResultMatchesDisplay(this.spectrumNumericMeasurement.NumericalResult))
			{
				this.ClearNumericResults();

				// only display if requested.
				if (this.Enabled)
				{
					this.AddResults(this.spectrumNumericMeasurement.NumericalResult);
					this.usingPlaceholders = true;
				}
			}
		}

		/// <summary>
		/// Updates the place holder results.
		/// </summary>
		private void UpdatePlaceHolderResults()
		{
			// The rows are always cleared first, so a disabled viewer shows nothing.
			this.ClearNumericResults();

			// only display if requested.
			if (this.Enabled)
			{
				this.AddPlaceHolderResults(this.spectrumNumericMeasurement.GateConfiguration);
				this.usingPlaceholders = true;
			}
		}

		/// <summary>
		/// Adds the numeric measurement results.
		/// </summary>
		/// <param name="result">The results.</param>
		private void AddResults(WlanTransmitSpectrumResult result)
		{
			// If the result holds no gates yet, one row is shown for each assigned gate with no
			// value, so the result format stays visible.
			if (result.GateResults.Count > 0)
			{
				foreach (WlanTransmitSpectrumGateResult gateResult in result.GateResults)
				{
					this.AddResult(gateResult);
				}
			}
			else
			{
				this.AddPlaceHolderResults(this.spectrumNumericMeasurement.GateConfiguration);
				this.usingPlaceholders = true;
			}
		}

		/// <summary>
		/// Adds the measurement results.
		/// </summary>
		/// <param name="gateResult">The gate results.</param>
		private void AddResult(WlanTransmitSpectrumGateResult gateResult)
		{
			this.Add(
				new GatedNumericResult(
					string.Format(OccupiedBandwidthMeasName, gateResult.GateNumber),
					gateResult.GateNumber,
					() => gateResult.OccupiedBandwidth,
					NumericResultScaleFactor,
					() => this.spectrumNumericMeasurement.OccupiedBandwidthUpperLimit.Value,
					null,
					() => gateResult.OccupiedBandwidthLimitPass,
					null,
					"{0:F1}"));
		}

		/// <summary>
		/// Adds the place holder results.
		/// </summary>
		/// <param name="gateConfiguration">The gate configuration.</param>
		private void AddPlaceHolderResults(MeasurementGateConfiguration gateConfiguration)
		{
			foreach (MeasurementGateAssignment assignment in gateConfiguration.GateAssignments)
			{
				// Only assigned gates get placeholder rows. Unassigned gates are never shown.
				if (assignment.Assigned)
				{
					this.Add(
						new GatedNumericResult(
							string.Format(OccupiedBandwidthMeasName, assignment.Gate.Number),
							assignment.Gate.Number,
							null,
							NumericResultScaleFactor,
							() => this.spectrumNumericMeasurement.OccupiedBandwidthUpperLimit.Value,
							null,
							null,
							null,
							"{0:F1}"));
				}
			}
		}

		/// <summary>
		/// Determines whether the viewer results matches displayed results.
		/// </summary>
		/// <param name="result">The viewer results.</param>
		/// <returns>
		/// <c>true</c> if the result matches displayed results; otherwise, <c>false</c>.
		/// </returns>
		private bool ResultMatchesDisplay(WlanTransmitSpectrumResult result)
		{
			// Each gate contributes ResultsPerGate rows, so the expected row count is the gate
			// count times that constant. For example, 2 gates give 8 rows. Any other count forces
			// a rebuild.
			if (this.NumericResults.Count != result.GateResults.Count * ResultsPerGate)
			{
				return false;
			}

			foreach (WlanTransmitSpectrumGateResult gateResult in result.GateResults)
			{
				// Equal counts are not enough on their own, because the gate numbers may have
				// changed. Every gate in the result must already have a displayed row.
				if (!this.ResultExistsForGate(gateResult.GateNumber))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Viewers the property change handler.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
		private void ViewerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Only changes to Enabled are acted on. Other viewer property changes leave the
			// segment measurement and the rows untouched.
			if (e.PropertyName == "Enabled")
			{
				// update segment measurement enabled setting
				this.spectrumNumericMeasurement.OccupiedBandwidthEnabled = this.Enabled;

				// update displayed placeholders to only show gates we are measuring if we are enabled.
				this.UpdatePlaceHolderResults();
			}
		}
		#endregion

		#region Configuration Windows

		/// <summary>
		/// Opens the configure limits window.
		/// </summary>
		private void OpenConfigureLimitsWindow()
		{
			UI.LimitConfigurationWindow win = 
				new UI.LimitConfigurationWindow(this.spectrumNumericMeasurement.OccupiedBandwidthUpperLimit);
			// The dialog edits the limit object itself, and the rows pick up the new limit through
			// their limit getters.
			this.OpenConfigurationDialog(win);
		}

		/// <summary>
		/// Opens the gate configure window.
		/// </summary>
		private void OpenGateConfigurationWindow()
		{
			UI.GateConfigurationWindow win = 
				new UI.GateConfigurationWindow(this.spectrumNumericMeasurement.GateConfiguration);
			// Edits made in the dialog raise PropertyChanged on the gate configuration, which
			// triggers GateConfigurationChanged.
			this.OpenConfigurationDialog(win);
		}
		#endregion
	}
	#endregion

	#region WLAN DSSS EVM Phase and Magnitude Error

	/// <summary>
	/// A viewer class for the WLAN DSSS EVM Phase and Magnitude Error measurement.
	/// </summary>
	public class WlanDsssEvmPhaseAndMagnitudeErrorMeas : BaseSegmentMeasurement
	{
		#region Member Variables

		/// <summary>
		/// The WLAN Dsss Evm Measurement.
		/// </summary>
		private WlanDsssEvmMeasurement wlanDsssEvmMeasurement;

		/// <summary>
		/// The Dispatcher used to invoke results update if Numeric Result update is initiated from any other thread other than UI Thread.
		/// </summary>
		private Dispatcher dispatcher;

		/// <summary>
		/// Tracks status of Measurement Dispose.
		/// </summary>
		private bool disposed;
		#endregion

		#region Construction
		/// <summary>
		/// Initializes a new instance of the <see cref="WlanDsssEvmPhaseAndMagnitudeErrorMeas"/> class.
		/// </summary>
		/// <param name="wlanDsssEvmMeasurement">The WLAN DSSS EVM measurement.</param>
		public WlanDsssEvmPhaseAndMagnitudeErrorMeas(WlanDsssEvmMeasurement wlanDsssEvmMeasurement)
			: base("Phase & Magnitude Error", wlanDsssEvmMeasurement)
		{
			// The initial viewer state is copied from the segment measurement. From then on,
			// ViewerPropertyChanged pushes changes back the other way.
			this.Enabled = wlanDsssEvmMeasurement.PhaseAndMagnitudeErrorEnabled;
			this.wlanDsssEvmMeasurement = wlanDsssEvmMeasurement;

			// Update the segment measurement when the viewer is enabled or disabled.
			this.PropertyChanged += this.ViewerPropertyChanged;
			// The dispatcher is captured here, so the instance must be constructed on the UI
			// thread that owns the displayed results.
			this.dispatcher = Dispatcher.CurrentDispatcher;

			// Rows are built immediately, so they show as soon as the viewer is created if it
			// starts enabled.
			this.UpdateResults();
		}
		#endregion

		#region IDisposable Members
		/// <summary>
		/// Disposes the specified disposing.
		/// </summary>
		/// <param name="disposing">The disposing.</param>
		protected override void Dispose(bool disposing)
		{
			// The guard makes Dispose safe to repeat, so handlers are never detached twice and the
			// base is disposed only once.
			if (!disposed)
			{
				// Update the segment measurement when the viewer is enabled or disabled.
				this.PropertyChanged -= this.ViewerPropertyChanged;

				base.Dispose(disposing);
				this.disposed = true;
			}
		}
		#endregion
	  
		#region Overrides
		/// <summary>
		/// Updates the numeric results.
		/// </summary>
		protected override void UpdateNumericResults()
		{
			// The result update runs synchronously on the dispatcher captured at construction, at
			// Send priority. This keeps the rows rebuilt before the base update runs, even when
			// this method is called from a measurement thread.
			this.dispatcher.Invoke(DispatcherPriority.Send, new Action(() => this.UpdateResults()));
			base.UpdateNumericResults();
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Viewers the property change handler.
		/// </summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
		private void ViewerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Only changes to Enabled are acted on. Other viewer property changes leave the
			// segment measurement and the rows untouched.
			if (e.PropertyName == "Enabled")
			{
				// update segment measurement enabled setting
				this.wlanDsssEvmMeasurement.PhaseAndMagnitudeErrorEnabled = this.Enabled;
				this.UpdateResults();
			}
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Updates the numerical results.
		/// </summary>
		private void UpdateResults()
		{
			// The rows are cleared on every call, so the two rows are never duplicated. A disabled
			// viewer shows none.
			this.ClearNumericResults();

			// only display if requested.
			if (this.Enabled)
			{
				this.AddResults(this.wlanDsssEvmMeasurement.EvmResult);
			}
		}

		/// <summary>
		/// Adds  the numeric measurement results.
		/// </summary>
		/// <param name="result">The results.</param>
		private void AddResults(WlanDsssEvmResult result)
		{
			// The value getters read from the result object passed in here, not from the
			// measurement's current EvmResult property.
			this.Add(
				new BaseNumericResult(
					"Phase Error (degrees)",
					() => result.PhaseError,
					"{0:F2}"));

			this.Add(
				new BaseNumericResult(
					"Magnitude Error (%)",
					() => result.MagnitudeError,
					"{0:F2}"));
		}

		#endregion
	}
	#endregion

	#region WLAN 802.11p Transmit Power

	/// <summary>
	/// The settings of the WLAN 802.11p Transmit Power measurement.
	/// </summary>
	public class Wlan80211pTransmitPowerSettings
	{
		#region Member Variables

		/// <summary>
		/// The transmit power measurement.
		/// </summary>
		private WlanTransmitPowerMeasurement txPowerMeasurement;

		#endregion
	
		#region Construction
		/// <summary>
		/// Initializes a new instance of the <see cref="Wlan80211pTransmitPowerSettings"/> class.
		/// </summary>
		/// <param name="transmitPowerMeasurement">The transmit power measurement.</param>
		public Wlan80211pTransmitPowerSettings(WlanTransmitPowerMeasurement transmitPowerMeasurement)
		{
			this.txPowerMeasurement = transmitPowerMeasurement;
		}

		#endregion

		#region Public Properties
		/// <summary>
		/// Gets or sets the power class.
		/// </summary>
		/// <value>The power class.</value>
		[ReNaming(DisplayedText = "Power Class")]
		public Wlan80211pPowerClass PowerClass
		{
			// This property holds no state of its own. It reads and writes the power class
			// directly on the transmit power measurement.
			get { return this.txPowerMeasurement.PowerClass; }
			set { this.txPowerMeasurement.PowerClass = value; }
		}
		#endregion
	}
	#endregion

	/// <summary>
	/// Collection of WLAN 80.11p transmit frequency group
	/// </summary>
	public class Wlan80211pFrequencyMeasGroup : WlanFrequencyMeasGroup
	{
		#region Member Variables

		/// <summary>
		/// The auto Id spectral profile setting.
		/// </summary>
		private Wlan80211pSpectralProfileSettings spectralProfileSettings;
		#endregion

		#region Construction
		/// <summary>
		/// Initializes a new instance of the class.
		/// </summary>
		/// <param name="wlanSpectrumNumericMeasurement">The wlan spectrum numeric measurement.</param>
		/// <param name="wlanSpectrumGraphicalMeasurement">The wlan spectrum graphical measurement.</param>
		public Wlan80211pFrequencyMeasGroup(
			ISegmentMeasurement wlanSpectrumNumericMeasurement, 
			ISegmentMeasurement wlanSpectrumGraphicalMeasurement)
			: base(wlanSpectrumNumericMeasurement, wlanSpectrumGraphicalMeasurement)
		{ 
			// The "as" cast yields null when the graphical measurement is of another type, and the
			// settings are then built from null.
			this.spectralProfileSettings =
				new Wlan80211pSpectralProfileSettings(wlanSpectrumGraphicalMeasurement as WlanSpectrumGraphicalMeasurement);
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Gets or sets the auto id spectral profile settings.
		/// </summary>
		/// <value>The spectral profile settings.</value>
		[ReNaming(DisplayedText = "Spectral Profile Settings")]
		public Wlan80211pSpectralProfileSettings AutoIdSpectralProfileSettings
		{
			get { return this.spectralProfileSettings; }
			set { this.spectralProfileSettings = value; }
		}
		#endregion
	}

	/// <summary>
	/// Collection of WLAN 80.11be header analysis test configurations
	/// </summary>
	public class Wlan80211beHeaderAnalysis : BaseTestConfiguration
	{
		#region Member Variables

		/// <summary>
		/// The segment header analysis measurement.
		/// </summary>
		private WlanHeaderAnalysisMeasurement headerAnalysis;

		/// <summary>
		/// The WLAN Header Analysis measurement configuration
		/// </summary>
		private WlanHeaderAnalysisMeas wlanHeaderAnalysis;

		#endregion

		#region Construction
		/// <summary>
		/// Initializes a new instance of the <see cref="Wlan80211beHeaderAnalysis"/> class.
		/// </summary>
		/// <param name="headerAnalysisMeasurement">The header analysis measurement.</param>
		public Wlan80211beHeaderAnalysis(ISegmentMeasurement headerAnalysisMeasurement)
			: base("Header Analysis")
		{
			// The "as" cast yields null when the measurement is of another type, and the header
			// analysis viewer is then given null.
			this.headerAnalysis = headerAnalysisMeasurement as WlanHeaderAnalysisMeasurement;
			this.wlanHeaderAnalysis = new WlanHeaderAnalysisMeas(this.headerAnalysis);
			this.Add(this.wlanHeaderAnalysis);
		}
		#endregion
	}

	/// <summary>
	/// A viewer class for the Bluetooth low Energy Eye Diagram measurement.
	/// </summary>
	public class BleEyeDiagramMeas : BluetoothEyeDiagramMeas
	{
		#region Construction
		/// <summary>
		/// Initializes a new instance of the <see cref="BleEyeDiagramMeas"/> class.
		/// </summary>
		/// <param name="eyeDiagramMeasurement">The Eye Diagram measurement.</param>
		public BleEyeDiagramMeas(BtEyeDiagramMeasurement eyeDiagramMeasurement)
			: base(eyeDiagramMeasurement)
		{
			// The display scale is set to 60.0, keeping the base class's current reference value
			// and reference line position.
			this.SetScale(60.0, this.ReferenceValue, this.ReferenceLinePosition);
		}
		#endregion
	}
}
