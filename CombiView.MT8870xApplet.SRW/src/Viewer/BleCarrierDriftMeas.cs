/*
 * Builds and refreshes the rows of numeric results shown for a Bluetooth LE carrier offset and
 * drift measurement. The list is rebuilt when the measurement pushes new numbers and when the
 * view's Enabled property changes. Each rebuild clears the list and, if the view is enabled, picks
 * one of three layouts: summary rows when the result's PacketIndex is 0, per-packet rows for any
 * other index, or blank placeholders when there is no result yet. The three layouts add the same
 * fifteen row names in the same order, so the table keeps its shape when the mode changes. The
 * limit and pass-flag columns use getters chosen by the segment's packet type and coding scheme.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
	public class BleCarrierDriftMeas : BaseSegmentMeasurement
	{
		#region Private Fields

		/// <summary>
		/// Measurement model that supplies the current result, the segment (packet type, coding
		/// scheme, options) and every limit value read below.
		/// </summary>
		private readonly BleCarrierDriftMeasurement carrierDriftMeasurement;
		/// <summary>
		/// Dispatcher of the thread that ran the constructor; UpdateNumericResults uses it so the
		/// row list is rebuilt on that thread even when the update starts on another.
		/// </summary>
		private readonly Dispatcher dispatcher;
		/// <summary>
		/// Makes Dispose run its work once; later calls do nothing.
		/// </summary>
		private bool disposed;

		#endregion

		#region Constructor

		/// <summary>
		/// The base class receives the display title and the measurement.
		/// </summary>
		public BleCarrierDriftMeas(BleCarrierDriftMeasurement carrierDriftMeasurement) : base("Carrier Offset & Drift", carrierDriftMeasurement)
		{
			this.carrierDriftMeasurement = carrierDriftMeasurement;
			HasLimits = true;
			// The limits button runs OpenConfigureLimitsWindow, which picks a flat or tree dialog
			// from the segment's options.
			LimitsConfigurationCommand = new ConfigurationCommand((() =>
			{
				OpenConfigureLimitsWindow();
			}));
			// Toggling Enabled rebuilds the rows through ViewerPropertyChanged; the handler is
			// removed again in Dispose.
			PropertyChanged += ViewerPropertyChanged;
			this.dispatcher = Dispatcher.CurrentDispatcher;
			// Fills the list at construction, so the view has rows, real or placeholder, before
			// the first measurement update arrives.
			UpdateResults();
		}

		#endregion

		#region UniversalMeasurement overrides

		#region IDisposable Members

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources
		/// </summary>
		/// <param name="disposing"><c>True</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// The flag keeps the handler from being removed, and the base class from being
			// disposed, a second time on repeat calls.
			if (!disposed)
			{
				PropertyChanged -= ViewerPropertyChanged;
				base.Dispose(disposing);
				disposed = true;
			}
		}

		#endregion

		#endregion

		#region BaseSegmentMeasurement overrides

		/// <summary>
		/// Updates all results.
		/// </summary>
		protected override void UpdateNumericResults()
		{
			// Invoke at Send priority runs the rebuild synchronously on the captured dispatcher,
			// so the caller waits until the new rows exist before the base update runs.
			dispatcher.Invoke(DispatcherPriority.Send, (Action)(() => UpdateResults()));
			base.UpdateNumericResults();
		}

		#endregion

		#region Event Handlers

		private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Only a change of Enabled triggers a rebuild; other property names are ignored here.
			if (e.PropertyName == "Enabled")
			{
				this.UpdateResults();
			}
		}

		#endregion

		#region Private Methods

		private void UpdateResults()
		{
			// Clearing first keeps rebuilds from stacking duplicate rows; a disabled view ends
			// with an empty list.
			ClearNumericResults();
			if (this.Enabled)
			{
				AddResults();
			}
		}

		private void AddResults()
		{
			// With no result yet, placeholder rows keep the table's fixed layout.
			if (carrierDriftMeasurement.BleCarrierDriftResult != null)
			{
				// Index 0 selects the summary layout; any other index, for example 3, selects the
				// per-packet layout for that packet.
				if (carrierDriftMeasurement.BleCarrierDriftResult.PacketIndex == 0)
				{
					AddSummaryResults();
				}
				else
				{
					AddPacketResults();
				}
			}
			else
			{
				AddEmptyResults();
			}
		}

		private void AddSummaryResults()
		{
			// The result is cast to the summary type; the getters below capture this object and
			// read its values when they are called.
			var results = (carrierDriftMeasurement.BleCarrierDriftResult as BleCarrierDriftSummaryResult);
			var segment = (carrierDriftMeasurement.Segment as BleSegment);
			Func<double> frequencyOffsetLimit = null;
			Func<double> carrierDriftLimit = null;
			Func<double> carrierDriftRateLimit = null;
			Func<double> initialCarrierDriftRateLimit = null;
			// Chooses the limit getters: B1LE, B2LE and any type not listed use the base limits,
			// BLR uses the Blr limits only with coding scheme S2 and the base limits otherwise,
			// and B1LEC and B2LEC each have their own set. Each getter reads Value when called,
			// not at this point.
			switch (segment.PacketType)
			{
				case BlePacketType.B1LE:
				case BlePacketType.B2LE:
				default:
				    frequencyOffsetLimit = (() => carrierDriftMeasurement.CarrierFrequencyOffsetLimit.Value);
					carrierDriftLimit = (() => carrierDriftMeasurement.CarrierFrequencyDriftLimit.Value);
					carrierDriftRateLimit = (() => carrierDriftMeasurement.CarrierFrequencyDriftRateLimit.Value);
					initialCarrierDriftRateLimit = (() => carrierDriftMeasurement.InitialCarrierFrequencyDriftLimit.Value);
					break;
				case BlePacketType.BLR:
					// For example, a BLR segment coded S2 gets BlrCarrierFrequencyOffsetLimit,
					// while the same packet type with any other scheme falls back to
					// CarrierFrequencyOffsetLimit.
					if (segment.BlrCodingScheme == BleLRCodingScheme.S2)
					{
						frequencyOffsetLimit = (() => carrierDriftMeasurement.BlrCarrierFrequencyOffsetLimit.Value);
						carrierDriftLimit = (() => carrierDriftMeasurement.BlrCarrierFrequencyDriftLimit.Value);
						carrierDriftRateLimit = (() => carrierDriftMeasurement.BlrCarrierFrequencyDriftRateLimit.Value);
						initialCarrierDriftRateLimit = (() => carrierDriftMeasurement.BlrInitialCarrierFrequencyDriftLimit.Value);
					}
					else
					{
						frequencyOffsetLimit = (() => carrierDriftMeasurement.CarrierFrequencyOffsetLimit.Value);
						carrierDriftLimit = (() => carrierDriftMeasurement.CarrierFrequencyDriftLimit.Value);
						carrierDriftRateLimit = (() => carrierDriftMeasurement.CarrierFrequencyDriftRateLimit.Value);
						initialCarrierDriftRateLimit = (() => carrierDriftMeasurement.InitialCarrierFrequencyDriftLimit.Value);
					}
					break;
				case BlePacketType.B1LEC:
				    frequencyOffsetLimit = (() => carrierDriftMeasurement.BleB1lecCarrierFrequencyOffsetLimit.Value);
					carrierDriftLimit = (() => carrierDriftMeasurement.BleB1lecCarrierFrequencyDriftLimit.Value);
					carrierDriftRateLimit = (() => carrierDriftMeasurement.BleB1lecCarrierFrequencyDriftRateLimit.Value);
					initialCarrierDriftRateLimit = (() => carrierDriftMeasurement.BleB1lecInitialCarrierFrequencyDriftLimit.Value);
					break;
				case BlePacketType.B2LEC:
				    frequencyOffsetLimit = (() => carrierDriftMeasurement.BleB2lecCarrierFrequencyOffsetLimit.Value);
					carrierDriftLimit = (() => carrierDriftMeasurement.BleB2lecCarrierFrequencyDriftLimit.Value);
					carrierDriftRateLimit = (() => carrierDriftMeasurement.BleB2lecCarrierFrequencyDriftRateLimit.Value);
					initialCarrierDriftRateLimit = (() => carrierDriftMeasurement.BleB2lecInitialCarrierFrequencyDriftLimit.Value);
					break;
			}

			// In summary mode the first five rows show overall or average values with no limit or
			// pass flag.
			Add(new BaseNumericResult(CarrierFrequencyOffsetResultName, () => results.FrequencyOffset, ResultScaleFactor, null, null));
			Add(new BaseNumericResult(CarrierDriftResultName, () => results.CarrierDrift, ResultScaleFactor, null, null));
			Add(new BaseNumericResult(CarrierDriftRateResultName, () => results.CarrierDriftRate, ResultScaleFactor, null, null));
			Add(new BaseNumericResult(InitialCarrierFrequencyOffsetResultName, () => results.AverageInitialFrequencyOffset, ResultScaleFactor, null, null));
			Add(new BaseNumericResult(InitialCarrierDriftRateResultName, () => results.AverageInitialFrequencyDriftRate, ResultScaleFactor, null, null));
			// Per-packet maximum and average rows have no summary counterpart, so they stay blank
			// with a scale of 1.
			Add(new BaseNumericResult(MaxPositiveCarrierFrequencyOffsetResultName, null, 1, null, null));
			Add(new BaseNumericResult(MaxNegativeCarrierFrequencyOffsetResultName, null, 1, null, null));
			Add(new BaseNumericResult(AverageCarrierFrequencyOffsetResultName, null, 1, null, null));
			// Worst-case rows carry the chosen limit and the result's pass flag; the worst-case
			// initial offset row below reuses the carrier frequency offset limit.
			Add(new BaseNumericResult(SummaryWorstCaseCarrierFrequencyOffsetResultName, () => results.WorstCaseFrequencyOffset, ResultScaleFactor, frequencyOffsetLimit, null, (() => results.FrequencyOffsetLimitPass)));
			Add(new BaseNumericResult(SummaryWorstCaseCarrierDriftResultName, () => results.WorstCaseCarrierDrift, ResultScaleFactor, carrierDriftLimit, null, (() => results.CarrierDriftLimitPass)));
			Add(new BaseNumericResult(SummaryWorstCaseCarrierDriftRateResultName, () => results.WorstCaseCarrierDriftRate, ResultScaleFactor, carrierDriftRateLimit, null, (() => results.CarrierDriftRateLimitPass)));
			Add(new BaseNumericResult(SummaryWorstCaseInitialCarrierFrequencyOffsetResultName, () => results.WorstCaseInitialFrequencyOffset, ResultScaleFactor, frequencyOffsetLimit, null, (() => results.WorstCaseInitialFrequencyOffsetLimitPass)));
			Add(new BaseNumericResult(SummaryWorstCaseInitialCarrierDriftRateResultName, () => results.WorstCaseInitialFrequencyDriftRate, ResultScaleFactor, initialCarrierDriftRateLimit, null, (() => results.WorstCaseInitialFrequencyDriftRateLimitPass)));
			Add(new BaseNumericResult(SummaryWorstCaseMaxPositiveCarrierFrequencyOffsetResultName, () => results.WorstCaseMaximumPositiveFrequencyOffset, ResultScaleFactor, null, null));
			Add(new BaseNumericResult(SummaryWorstCaseMaxNegativeCarrierFrequencyOffsetResultName, () => results.WorstCaseMaximumNegativeFrequencyOffset, ResultScaleFactor, null, null));
		}

		private void AddPacketResults()
		{
			// The result is cast to the per-packet type; its values are read through the getters
			// below.
			var results = (carrierDriftMeasurement.BleCarrierDriftResult as BleCarrierDriftPacketResult);
			// The same limit selection as in AddSummaryResults, repeated for the per-packet rows.
			var segment = (carrierDriftMeasurement.Segment as BleSegment);
			Func<double> frequencyOffsetLimit = null;
			Func<double> carrierDriftLimit = null;
			Func<double> carrierDriftRateLimit = null;
			Func<double> initialCarrierDriftRateLimit = null;
			switch (segment.PacketType)
			{
				case BlePacketType.B1LE:
				case BlePacketType.B2LE:
				default:
                    frequencyOffsetLimit = (() => carrierDriftMeasurement.CarrierFrequencyOffsetLimit.Value);
					carrierDriftLimit = (() => carrierDriftMeasurement.CarrierFrequencyDriftLimit.Value);
					carrierDriftRateLimit = (() => carrierDriftMeasurement.CarrierFrequencyDriftRateLimit.Value);
					initialCarrierDriftRateLimit = (() => carrierDriftMeasurement.InitialCarrierFrequencyDriftLimit.Value);
					break;
				case BlePacketType.BLR:
					if (segment.BlrCodingScheme == BleLRCodingScheme.S2)
					{
						frequencyOffsetLimit = (() => carrierDriftMeasurement.BlrCarrierFrequencyOffsetLimit.Value);
						carrierDriftLimit = (() => carrierDriftMeasurement.BlrCarrierFrequencyDriftLimit.Value);
						carrierDriftRateLimit = (() => carrierDriftMeasurement.BlrCarrierFrequencyDriftRateLimit.Value);
						initialCarrierDriftRateLimit = (() => carrierDriftMeasurement.BlrInitialCarrierFrequencyDriftLimit.Value);
					}
					else
					{
						frequencyOffsetLimit = (() => carrierDriftMeasurement.CarrierFrequencyOffsetLimit.Value);
						carrierDriftLimit = (() => carrierDriftMeasurement.CarrierFrequencyDriftLimit.Value);
						carrierDriftRateLimit = (() => carrierDriftMeasurement.CarrierFrequencyDriftRateLimit.Value);
						initialCarrierDriftRateLimit = (() => carrierDriftMeasurement.InitialCarrierFrequencyDriftLimit.Value);
					}
					break;
				case BlePacketType.B1LEC:
                    frequencyOffsetLimit = (() => carrierDriftMeasurement.BleB1lecCarrierFrequencyOffsetLimit.Value);
					carrierDriftLimit = (() => carrierDriftMeasurement.BleB1lecCarrierFrequencyDriftLimit.Value);
					carrierDriftRateLimit = (() => carrierDriftMeasurement.BleB1lecCarrierFrequencyDriftRateLimit.Value);
					initialCarrierDriftRateLimit = (() => carrierDriftMeasurement.BleB1lecInitialCarrierFrequencyDriftLimit.Value);
					break;
				case BlePacketType.B2LEC:
                    frequencyOffsetLimit = (() => carrierDriftMeasurement.BleB2lecCarrierFrequencyOffsetLimit.Value);
					carrierDriftLimit = (() => carrierDriftMeasurement.BleB2lecCarrierFrequencyDriftLimit.Value);
					carrierDriftRateLimit = (() => carrierDriftMeasurement.BleB2lecCarrierFrequencyDriftRateLimit.Value);
					initialCarrierDriftRateLimit = (() => carrierDriftMeasurement.BleB2lecInitialCarrierFrequencyDriftLimit.Value);
					break;
			}

			// In packet mode the limit and pass flag sit on the packet's own rows; the initial
			// offset row shares the carrier frequency offset limit.
			Add(new BaseNumericResult(CarrierFrequencyOffsetResultName, () => results.FrequencyOffset, ResultScaleFactor, frequencyOffsetLimit, null, (() => results.FrequencyOffsetLimitPass)));
			Add(new BaseNumericResult(CarrierDriftResultName, () => results.CarrierDrift, ResultScaleFactor, carrierDriftLimit, null, (() => results.CarrierDriftLimitPass)));
			Add(new BaseNumericResult(CarrierDriftRateResultName, () => results.CarrierDriftRate, ResultScaleFactor, carrierDriftRateLimit, null, (() => results.CarrierDriftRateLimitPass)));

			Add(new BaseNumericResult(InitialCarrierFrequencyOffsetResultName, () => results.InitialFrequencyOffset, ResultScaleFactor, frequencyOffsetLimit, null, (() => results.InitialFrequencyOffsetLimitPass)));
			Add(new BaseNumericResult(InitialCarrierDriftRateResultName, () => results.InitialFrequencyDriftRate, ResultScaleFactor, initialCarrierDriftRateLimit, null, (() => results.InitialFrequencyDriftRateLimitPass)));
			// Maximum positive, maximum negative and average offsets are shown scaled but without
			// limits.
			Add(new BaseNumericResult(MaxPositiveCarrierFrequencyOffsetResultName, () => results.MaximumPositiveFrequencyOffset, ResultScaleFactor, null, null));
			Add(new BaseNumericResult(MaxNegativeCarrierFrequencyOffsetResultName, () => results.MaximumNegativeFrequencyOffset, ResultScaleFactor, null, null));
			Add(new BaseNumericResult(AverageCarrierFrequencyOffsetResultName, () => results.AverageFrequencyOffset, ResultScaleFactor, null, null));

			// Summary worst-case rows stay present but blank, so the row set matches the other
			// layouts.
			Add(new BaseNumericResult(SummaryWorstCaseCarrierFrequencyOffsetResultName, null, ResultScaleFactor, null, null));
			Add(new BaseNumericResult(SummaryWorstCaseCarrierDriftResultName, null, ResultScaleFactor, null, null));
			Add(new BaseNumericResult(SummaryWorstCaseCarrierDriftRateResultName, null, ResultScaleFactor, null, null));
			Add(new BaseNumericResult(SummaryWorstCaseInitialCarrierFrequencyOffsetResultName, null, ResultScaleFactor, null, null));
			Add(new BaseNumericResult(SummaryWorstCaseInitialCarrierDriftRateResultName, null, ResultScaleFactor, null, null));
			Add(new BaseNumericResult(SummaryWorstCaseMaxPositiveCarrierFrequencyOffsetResultName, null, 1, null, null));
			Add(new BaseNumericResult(SummaryWorstCaseMaxNegativeCarrierFrequencyOffsetResultName, null, 1, null, null));
		}

		private void AddEmptyResults()
		{
			// Placeholder rows: a name with no value getter, a scale of 1 and no limit.
			Add(new BaseNumericResult(CarrierFrequencyOffsetResultName, null, 1, null, null));
			Add(new BaseNumericResult(CarrierDriftResultName, null, 1, null, null));
			Add(new BaseNumericResult(CarrierDriftRateResultName, null, 1, null, null));
			Add(new BaseNumericResult(InitialCarrierFrequencyOffsetResultName, null, 1, null, null));
			Add(new BaseNumericResult(InitialCarrierDriftRateResultName, null, 1, null, null));
			Add(new BaseNumericResult(MaxPositiveCarrierFrequencyOffsetResultName, null, 1, null, null));
			Add(new BaseNumericResult(MaxNegativeCarrierFrequencyOffsetResultName, null, 1, null, null));
			Add(new BaseNumericResult(AverageCarrierFrequencyOffsetResultName, null, 1, null, null));
			Add(new BaseNumericResult(SummaryWorstCaseCarrierFrequencyOffsetResultName, null, 1, null, null));
			Add(new BaseNumericResult(SummaryWorstCaseCarrierDriftResultName, null, 1, null, null));
			Add(new BaseNumericResult(SummaryWorstCaseCarrierDriftRateResultName, null, 1, null, null));
			Add(new BaseNumericResult(SummaryWorstCaseInitialCarrierFrequencyOffsetResultName, null, 1, null, null));
			Add(new BaseNumericResult(SummaryWorstCaseInitialCarrierDriftRateResultName, null, 1, null, null));
			Add(new BaseNumericResult(SummaryWorstCaseMaxPositiveCarrierFrequencyOffsetResultName, null, 1, null, null));
			Add(new BaseNumericResult(SummaryWorstCaseMaxNegativeCarrierFrequencyOffsetResultName, null, 1, null, null));
		}

		private void OpenConfigureLimitsWindow()
		{
			Window limitsConfigurationWindow = null;
			// With the long-range option off, a flat window edits MeasurementLimits directly. With
			// it on, a tree view model is built from CarrierDriftLimitsConfig, the 2LE option flag
			// and the long-range flag, which is true in that branch.
			if (!carrierDriftMeasurement.Segment.Mt8870xOptions.BluetoothLowEnergyLongRangeOn)
			{
				limitsConfigurationWindow = new LimitConfigurationWindow(carrierDriftMeasurement.MeasurementLimits);
			}
			else
			{
				var configuration = new BleCarrierDriftLTVM(carrierDriftMeasurement.CarrierDriftLimitsConfig, carrierDriftMeasurement.Segment.Mt8870xOptions.BluetoothLowEnergy2LEOn, carrierDriftMeasurement.Segment.Mt8870xOptions.BluetoothLowEnergyLongRangeOn);
				limitsConfigurationWindow = new LimitConfigurationTreeWindow(configuration);
			}

			// The base class opens the window that was chosen.
			OpenConfigurationDialog(limitsConfigurationWindow);
		}

		#endregion

		#region Constants

		/// <summary>
		/// Multiplies each raw value before display, so a raw 25000 is shown as 25.
		/// </summary>
		private const double ResultScaleFactor = 1.0 / 1000.0;                          // Display results in kHz

		// Packet results
		private const string CarrierFrequencyOffsetResultName = "Carrier Frequency Offset (kHz)";
		/// <summary>
		/// These names are the row labels and also the order keys shared by all three layouts;
		/// changing one renames that row in every mode.
		/// </summary>
		private const string CarrierDriftResultName = "Carrier Drift (kHz)";
		private const string CarrierDriftRateResultName = "Carrier Drift Rate (kHz)";
		private const string InitialCarrierFrequencyOffsetResultName = "Initial Carrier Frequency Offset (kHz)";
		private const string InitialCarrierDriftRateResultName = "Initial Carrier Drift Rate (kHz)";
		private const string MaxPositiveCarrierFrequencyOffsetResultName = "Maximum Positive Carrier Frequency Offset (kHz)";
		private const string MaxNegativeCarrierFrequencyOffsetResultName = "Maximum Negative Carrier Frequency Offset (kHz)";
		private const string AverageCarrierFrequencyOffsetResultName = "Average Carrier Frequency Offset (kHz)";

		// Summary results
		private const string SummaryWorstCaseCarrierFrequencyOffsetResultName = "Summary Worst Case Carrier Frequency Offset (kHz)";
		/// <summary>
		/// Summary names label the worst-case rows, which are filled only when the result's
		/// PacketIndex is 0.
		/// </summary>
		private const string SummaryWorstCaseCarrierDriftResultName = "Summary Worst Case Carrier Drift (kHz)";
		private const string SummaryWorstCaseCarrierDriftRateResultName = "Summary Worst Case Carrier Drift Rate (kHz)";
		private const string SummaryWorstCaseInitialCarrierFrequencyOffsetResultName = "Summary Worst Case Initial Carrier Frequency Offset (kHz)";
		private const string SummaryWorstCaseInitialCarrierDriftRateResultName = "Summary Worst Case Initial Carrier Drift Rate (kHz)";
		private const string SummaryWorstCaseMaxPositiveCarrierFrequencyOffsetResultName = "Summary Worst Case Maximum Positive Carrier Frequency Offset (kHz)";
		private const string SummaryWorstCaseMaxNegativeCarrierFrequencyOffsetResultName = "Summary Worst Case Maximum Negative Carrier Frequency Offset (kHz)";

		#endregion
	}
}
