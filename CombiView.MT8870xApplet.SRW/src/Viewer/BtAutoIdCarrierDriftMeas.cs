/*
 * Presents a Bluetooth auto-ID carrier drift measurement as a list of named numeric result rows
 * for the viewer. It rebuilds that list when the object is constructed, when its Enabled property
 * changes, and on each UpdateNumericResults call, which runs the rebuild on the dispatcher
 * captured at construction. The rows depend on the segment's current standard (BR/EDR or Low
 * Energy) and on whether the measurement's result is a summary (packet index 0) or belongs to one
 * packet. A limits dialog can be opened through a command that is created only when the
 * measurement has a limits configuration.
 */
using System;
using System.ComponentModel;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;

using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Each row is built from a label, an optional value getter and a scale factor, and optionally
    /// a limit getter and a pass getter. The getters are lambdas, so they read the measurement and
    /// result whenever they are invoked, not when the row is added.
    /// </summary>
    public class BtAutoIdCarrierDriftMeas : BaseSegmentMeasurement
    {
        /* User-Defined Constants */
        private const string BtResultsName = "Carrier Drift";
        /// <summary>
        /// The base constructor receives the BR/EDR name; UpdateResultsName switches to this name
        /// on each enabled rebuild whenever the standard is not Bluetooth.
        /// </summary>
        private const string BleResultsName = "Carrier Offset & Drift";

        /// <summary>
        /// Row labels are shared by the summary, packet and placeholder paths, so the same label
        /// shows up in the same position whichever path built the list.
        /// </summary>
        private const string CarrierFrequencyOffsetResultName = "Carrier Frequency Offset (kHz)";
        private const string CarrierDriftResultName = "Carrier Drift (kHz)";
        private const string CarrierDriftRateResultName = "Carrier Drift Rate (kHz)";
        private const string InitialCarrierFrequencyOffsetResultName = "Initial Carrier Frequency Offset (kHz)";
        private const string InitialCarrierDriftRateResultName = "Initial Carrier Drift Rate (kHz)";
        private const string MaxPositiveCarrierFrequencyOffsetResultName = "Maximum Positive Carrier Frequency Offset (kHz)";
        private const string MaxNegativeCarrierFrequencyOffsetResultName = "Maximum Negative Carrier Frequency Offset (kHz)";
        private const string AverageCarrierFrequencyOffsetResultName = "Average Carrier Frequency Offset (kHz)";
        /// <summary>
        /// The "Summary Worst Case" rows get values only in the summary paths; the packet paths add
        /// them with a null value getter so the row count and order stay the same.
        /// </summary>
        private const string SummaryWorstCaseCarrierFrequencyOffsetResultName = "Summary Worst Case Carrier Frequency Offset (kHz)";
        private const string SummaryWorstCaseCarrierDriftResultName = "Summary Worst Case Carrier Drift (kHz)";
        private const string SummaryWorstCaseCarrierDriftRateResultName = "Summary Worst Case Carrier Drift Rate (kHz)";
        private const string SummaryWorstCaseInitialCarrierFrequencyOffsetResultName = "Summary Worst Case Initial Carrier Frequency Offset (kHz)";
        private const string SummaryWorstCaseInitialCarrierDriftRateResultName = "Summary Worst Case Initial Carrier Drift Rate (kHz)";
        private const string SummaryWorstCaseMaxPositiveCarrierFrequencyOffsetResultName = "Summary Worst Case Maximum Positive Carrier Frequency Offset (kHz)";
        private const string SummaryWorstCaseMaxNegativeCarrierFrequencyOffsetResultName = "Summary Worst Case Maximum Negative Carrier Frequency Offset (kHz)";

        /// <summary>
        /// Passed with every measured value whose label is in kHz; scaling by 0.001 turns 12,500
        /// into 12.5.
        /// </summary>
        private const double ResultScaleFactor = 0.001;

        /* Member variables */
        private BtAutoIdCarrierDriftMeasurement carrierDriftMeasurement;

        /// <summary>
        /// Captured from the constructing thread; UpdateNumericResults marshals each rebuild onto
        /// it.
        /// </summary>
        Dispatcher dispatcher;

        /// <summary>
        /// Makes Dispose idempotent: a second call neither unsubscribes again nor reaches
        /// base.Dispose again.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Enabled is copied before the PropertyChanged handler is attached, so that assignment
        /// cannot trigger a rebuild while the measurement field is still unset. The explicit
        /// UpdateResults call at the end builds the first list.
        /// </summary>
        public BtAutoIdCarrierDriftMeas(BtAutoIdCarrierDriftMeasurement carrierDriftMeasurement)
            : base(BtResultsName, carrierDriftMeasurement)
        {
            // Copy in the configuration
            Enabled = carrierDriftMeasurement.Enabled;
            this.carrierDriftMeasurement = carrierDriftMeasurement;

            // A null limits configuration leaves HasLimits at its default and
            // LimitsConfigurationCommand unset, so OpenConfigureLimitsWindow can only be reached
            // when a configuration exists.
            if (this.carrierDriftMeasurement.CarrierDriftLimitsConfig != null)
            {
                HasLimits = true;
                LimitsConfigurationCommand = new ConfigurationCommand(() => OpenConfigureLimitsWindow());
            }

            PropertyChanged += new PropertyChangedEventHandler(ViewerPropertyChanged);

            // Dispatcher.CurrentDispatcher returns the dispatcher of the calling thread, creating
            // one if needed, so this object must be constructed on the thread that owns the
            // viewer.
            this.dispatcher = Dispatcher.CurrentDispatcher;

            UpdateResults();
        }

        /// <summary>
        /// Detaches the Enabled handler before base disposal, so a later Enabled change cannot
        /// rebuild rows on a disposed object.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Make sure to only do this once
            if (!disposed)
            {
                PropertyChanged -= ViewerPropertyChanged;

                base.Dispose(disposing);
                disposed = true;
            }
        }

        /// <summary>
        /// Dispatcher.Invoke is synchronous, so the rows have been rebuilt before
        /// base.UpdateNumericResults runs. Send is the highest dispatcher priority, and a call made
        /// on the dispatcher's own thread runs the delegate directly.
        /// </summary>
        protected override void UpdateNumericResults()
        {
            this.dispatcher.Invoke(DispatcherPriority.Send, new Action(() => this.UpdateResults()));

            base.UpdateNumericResults();
        }

        /// <summary>
        /// Only the "Enabled" property triggers a rebuild; changes to any other property are
        /// ignored.
        /// </summary>
        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Enabled":
                    UpdateResults();
                    break;
            }
        }

        /// <summary>
        /// The list is cleared first, so a disabled measurement shows no rows at all rather than
        /// stale ones from the previous rebuild.
        /// </summary>
        private void UpdateResults()
        {
            ClearNumericResults();

            if (Enabled)
            {
                UpdateResultsName();
                AddResults();
            }
        }

        /// <summary>
        /// Any standard other than Bluetooth gets the Low Energy name, including standards for
        /// which AddResults falls back to the empty rows.
        /// </summary>
        private void UpdateResultsName()
        {
            // Determine the results name
            if (this.carrierDriftMeasurement.Segment.CurrentStandard == WirelessStandard.Bluetooth)
            {
                Name = BtResultsName;
            }
            else
            {
                Name = BleResultsName;
            }
        }

        /// <summary>
        /// Picks the builder from two facts: the standard, and whether the matching result is a
        /// summary (PacketIndex 0) or a single packet (any other index). A null result, or a
        /// standard that is neither Bluetooth nor Low Energy, produces the four name-only rows. For
        /// example, Low Energy with a result at packet index 3 goes to AddBlePacketResults.
        /// </summary>
        private void AddResults()
        {
            if (this.carrierDriftMeasurement.Segment.CurrentStandard == WirelessStandard.Bluetooth)
            {
                if (this.carrierDriftMeasurement.BtCarrierDriftResult != null)
                {
                    if (this.carrierDriftMeasurement.BtCarrierDriftResult.PacketIndex == 0)
                    {
                        AddBrEdrSummaryResults();
                    }
                    else
                    {
                        AddBrEdrPacketResults();
                    }
                }
                else
                {
                    AddEmptyResults();
                }
            }
            else if (this.carrierDriftMeasurement.Segment.CurrentStandard == WirelessStandard.BluetoothLowEnergy)
            {
                if (this.carrierDriftMeasurement.BleCarrierDriftResult != null)
                {
                    if (this.carrierDriftMeasurement.BleCarrierDriftResult.PacketIndex == 0)
                    {
                        AddBleSummaryResults();
                    }
                    else
                    {
                        AddBlePacketResults();
                    }
                }
                else
                {
                    AddEmptyResults();
                }
            }
            else
            {
                AddEmptyResults();
            }
        }

        /// <summary>
        /// Builds four rows. The two overall values have no limit; the two worst-case rows carry
        /// the drift and drift-rate limits together with the result's pass flags.
        /// </summary>
        private void AddBrEdrSummaryResults()
        {
            // The cast relies on packet index 0 meaning a summary result object.
            BtCarrierDriftSummaryResult results = this.carrierDriftMeasurement.BtCarrierDriftResult as BtCarrierDriftSummaryResult;

            this.Add(new BaseNumericResult(CarrierDriftResultName,
                                           () => results.CarrierDrift,
                                           ResultScaleFactor));

            this.Add(new BaseNumericResult(CarrierDriftRateResultName,
                                           () => results.CarrierDriftRate,
                                           ResultScaleFactor));

            //Summary Result
            this.Add(new BaseNumericResult(SummaryWorstCaseCarrierDriftResultName,
                                           () => results.WorstCaseCarrierDrift,
                                           ResultScaleFactor,
                                           () => this.carrierDriftMeasurement.CarrierFrequencyDriftLimit.Value,
                                           null,
                                           () => results.CarrierDriftLimitPass,
                                           null));

            this.Add(new BaseNumericResult(SummaryWorstCaseCarrierDriftRateResultName,
                                           () => results.WorstCaseCarrierDriftRate,
                                           ResultScaleFactor,
                                           () => this.carrierDriftMeasurement.CarrierFrequencyDriftRateLimit.Value,
                                           null,
                                           () => results.CarrierDriftRateLimitPass,
                                           null));
        }

        /// <summary>
        /// Mirrors the summary layout, but here the per-packet drift and drift-rate rows carry the
        /// limits and pass flags. The two worst-case rows are placeholders with a null value
        /// getter.
        /// </summary>
        private void AddBrEdrPacketResults()
        {
            BtCarrierDriftPacketResult results = this.carrierDriftMeasurement.BtCarrierDriftResult as BtCarrierDriftPacketResult;

            this.Add(new BaseNumericResult(CarrierDriftResultName,
                                           () => results.CarrierDrift,
                                           ResultScaleFactor,
                                           () => this.carrierDriftMeasurement.CarrierFrequencyDriftLimit.Value,
                                           null,
                                           () => results.CarrierDriftLimitPass,
                                           null));

            this.Add(new BaseNumericResult(CarrierDriftRateResultName,
                                           () => results.CarrierDriftRate,
                                           ResultScaleFactor,
                                           () => this.carrierDriftMeasurement.CarrierFrequencyDriftRateLimit.Value,
                                           null,
                                           () => results.CarrierDriftRateLimitPass,
                                           null));

            //Empty Results
            this.Add(new BaseNumericResult(SummaryWorstCaseCarrierDriftResultName, null, ResultScaleFactor));

            this.Add(new BaseNumericResult(SummaryWorstCaseCarrierDriftRateResultName, null, ResultScaleFactor));
        }

        /// <summary>
        /// Builds fifteen rows: five overall values, three placeholders, and seven worst-case rows.
        /// Of these, five have limits, and the maximum positive and negative rows have none. The
        /// limit getters are kept in locals because several rows reuse them.
        /// </summary>
        private void AddBleSummaryResults()
        {
            BleCarrierDriftSummaryResult results = this.carrierDriftMeasurement.BleCarrierDriftResult as BleCarrierDriftSummaryResult;
            // The frequency-offset limit is reused for both the worst-case offset row and the
            // worst-case initial-offset row.
            Func<double> getFrequencyOffsetLimit = () => this.carrierDriftMeasurement.CarrierFrequencyOffsetLimit.Value;
            Func<double> getCarrierDriftLimit = () => this.carrierDriftMeasurement.CarrierFrequencyDriftLimit.Value;
            Func<double> getCarrierDriftRateLimit = () => this.carrierDriftMeasurement.CarrierFrequencyDriftRateLimit.Value;
            Func<double> getInitialCarrierDriftLimit = () => this.carrierDriftMeasurement.InitialCarrierFrequencyDriftLimit.Value;

            this.Add(new BaseNumericResult(CarrierFrequencyOffsetResultName,
                                          () => results.FrequencyOffset,
                                          ResultScaleFactor));

            this.Add(new BaseNumericResult(CarrierDriftResultName,
                                           () => results.CarrierDrift,
                                           ResultScaleFactor));

            this.Add(new BaseNumericResult(CarrierDriftRateResultName,
                                           () => results.CarrierDriftRate,
                                           ResultScaleFactor));

            this.Add(new BaseNumericResult(InitialCarrierFrequencyOffsetResultName,
                                           () => results.AverageInitialFrequencyOffset,
                                           ResultScaleFactor));

            this.Add(new BaseNumericResult(InitialCarrierDriftRateResultName,
                                           () => results.AverageInitialFrequencyDriftRate,
                                           ResultScaleFactor));

            // The maximum positive, maximum negative and average offset rows have no summary
            // value. They are placeholders with a null getter and a factor of 1.0 that keep the
            // layout aligned with the packet view.
            this.Add(new BaseNumericResult(MaxPositiveCarrierFrequencyOffsetResultName,
                                           null,
                                           1.0));

            this.Add(new BaseNumericResult(MaxNegativeCarrierFrequencyOffsetResultName,
                                           null,
                                           1.0));

            this.Add(new BaseNumericResult(AverageCarrierFrequencyOffsetResultName,
                                           null,
                                           1.0));
            //Summary Result
            this.Add(new BaseNumericResult(SummaryWorstCaseCarrierFrequencyOffsetResultName,
                                          () => results.WorstCaseFrequencyOffset,
                                          ResultScaleFactor,
                                          getFrequencyOffsetLimit,
                                          null,
                                          () => results.FrequencyOffsetLimitPass,
                                          null));

            this.Add(new BaseNumericResult(SummaryWorstCaseCarrierDriftResultName,
                                           () => results.WorstCaseCarrierDrift,
                                           ResultScaleFactor,
                                           getCarrierDriftLimit,
                                           null,
                                           () => results.CarrierDriftLimitPass,
                                           null));

            this.Add(new BaseNumericResult(SummaryWorstCaseCarrierDriftRateResultName,
                                           () => results.WorstCaseCarrierDriftRate,
                                           ResultScaleFactor,
                                           getCarrierDriftRateLimit,
                                           null,
                                           () => results.CarrierDriftRateLimitPass,
                                           null));

            this.Add(new BaseNumericResult(SummaryWorstCaseInitialCarrierFrequencyOffsetResultName,
                                           () => results.WorstCaseInitialFrequencyOffset,
                                           ResultScaleFactor,
                                           getFrequencyOffsetLimit,
                                           null,
                                           () => results.WorstCaseInitialFrequencyOffsetLimitPass,
                                           null));

            this.Add(new BaseNumericResult(SummaryWorstCaseInitialCarrierDriftRateResultName,
                                           () => results.WorstCaseInitialFrequencyDriftRate,
                                           ResultScaleFactor,
                                           getInitialCarrierDriftLimit,
                                           null,
                                           () => results.WorstCaseInitialFrequencyDriftRateLimitPass,
                                           null));

            // The worst-case maximum offset rows get a value and scale factor, but null limit and
            // pass getters.
            this.Add(new BaseNumericResult(SummaryWorstCaseMaxPositiveCarrierFrequencyOffsetResultName,
                                           () => results.WorstCaseMaximumPositiveFrequencyOffset,
                                           ResultScaleFactor,
                                           null,
                                           null,
                                           null,
                                           null));

            this.Add(new BaseNumericResult(SummaryWorstCaseMaxNegativeCarrierFrequencyOffsetResultName,
                                           () => results.WorstCaseMaximumNegativeFrequencyOffset,
                                           ResultScaleFactor,
                                           null,
                                           null,
                                           null,
                                           null));
        }

        /// <summary>
        /// Produces the same fifteen labels in the same order as AddBleSummaryResults. Here the
        /// per-packet rows are filled and limited, and the seven worst-case rows are placeholders.
        /// </summary>
        private void AddBlePacketResults()
        {
            BleCarrierDriftPacketResult results = this.carrierDriftMeasurement.BleCarrierDriftResult as BleCarrierDriftPacketResult;
            Func<double> getFrequencyOffsetLimit = () => this.carrierDriftMeasurement.CarrierFrequencyOffsetLimit.Value;
            Func<double> getCarrierDriftLimit = () => this.carrierDriftMeasurement.CarrierFrequencyDriftLimit.Value;
            Func<double> getCarrierDriftRateLimit = () => this.carrierDriftMeasurement.CarrierFrequencyDriftRateLimit.Value;
            Func<double> getInitialCarrierDriftLimit = () => this.carrierDriftMeasurement.InitialCarrierFrequencyDriftLimit.Value;
           
            this.Add(new BaseNumericResult(CarrierFrequencyOffsetResultName,
                                          () => results.FrequencyOffset,
                                          ResultScaleFactor,
                                          getFrequencyOffsetLimit,
                                          null,
                                          () => results.FrequencyOffsetLimitPass,
                                          null));
            
            this.Add(new BaseNumericResult(CarrierDriftResultName,
                                           () => results.CarrierDrift,
                                           ResultScaleFactor,
                                           getCarrierDriftLimit,
                                           null,
                                           () => results.CarrierDriftLimitPass,
                                           null));

            this.Add(new BaseNumericResult(CarrierDriftRateResultName,
                                           () => results.CarrierDriftRate,
                                           ResultScaleFactor,
                                           getCarrierDriftRateLimit,
                                           null,
                                           () => results.CarrierDriftRateLimitPass,
                                           null));

            this.Add(new BaseNumericResult(InitialCarrierFrequencyOffsetResultName,
                                           () => results.InitialFrequencyOffset,
                                           ResultScaleFactor,
                                           getFrequencyOffsetLimit,
                                           null,
                                           () => results.InitialFrequencyOffsetLimitPass,
                                           null));

            // The initial drift-rate row is checked against the initial carrier frequency drift
            // limit, not the general drift-rate limit.
            this.Add(new BaseNumericResult(InitialCarrierDriftRateResultName,
                                           () => results.InitialFrequencyDriftRate,
                                           ResultScaleFactor,
                                           getInitialCarrierDriftLimit,
                                           null,
                                           () => results.InitialFrequencyDriftRateLimitPass,
                                           null));

            this.Add(new BaseNumericResult(MaxPositiveCarrierFrequencyOffsetResultName,
                                           () => results.MaximumPositiveFrequencyOffset,
                                           ResultScaleFactor,
                                           null,
                                           null,
                                           null,
                                           null));
     

            this.Add(new BaseNumericResult(MaxNegativeCarrierFrequencyOffsetResultName,
                                           () => results.MaximumNegativeFrequencyOffset,
                                           ResultScaleFactor,
                                           null,
                                           null,
                                           null,
                                           null));

            // The average offset is shown without a limit or pass flag.
            this.Add(new BaseNumericResult(AverageCarrierFrequencyOffsetResultName,
                                           () => results.AverageFrequencyOffset,
                                           ResultScaleFactor));

            // From here on, the worst-case rows are placeholders. The first five pass a null
            // getter with the scale factor; the last two use the name-only constructor.
            this.Add(new BaseNumericResult(SummaryWorstCaseCarrierFrequencyOffsetResultName, null, ResultScaleFactor));

            this.Add(new BaseNumericResult(SummaryWorstCaseCarrierDriftResultName, null, ResultScaleFactor));

            this.Add(new BaseNumericResult(SummaryWorstCaseCarrierDriftRateResultName, null, ResultScaleFactor));

            this.Add(new BaseNumericResult(SummaryWorstCaseInitialCarrierFrequencyOffsetResultName, null, ResultScaleFactor));

            this.Add(new BaseNumericResult(SummaryWorstCaseInitialCarrierDriftRateResultName, null, ResultScaleFactor));

            this.Add(new BaseNumericResult(SummaryWorstCaseMaxPositiveCarrierFrequencyOffsetResultName));

            this.Add(new BaseNumericResult(SummaryWorstCaseMaxNegativeCarrierFrequencyOffsetResultName));
        }

        /// <summary>
        /// Uses the four BR/EDR labels even when the standard is Low Energy, so a Low Energy
        /// measurement without a result shows four rows rather than fifteen.
        /// </summary>
        private void AddEmptyResults()
        {
            this.Add(new BaseNumericResult(CarrierDriftResultName));

            this.Add(new BaseNumericResult(CarrierDriftRateResultName));

            this.Add(new BaseNumericResult(SummaryWorstCaseCarrierDriftResultName));

            this.Add(new BaseNumericResult(SummaryWorstCaseCarrierDriftRateResultName));
        }

        /// <summary>
        /// The view model takes the measurement's limits configuration and the two Low Energy
        /// option flags from the segment's instrument options. The tree window built on it is
        /// passed to the base class's OpenConfigurationDialog.
        /// </summary>
        private void OpenConfigureLimitsWindow()
        {
            Mt8870xOptions options = this.carrierDriftMeasurement.Segment.Mt8870xOptions;
            BluetoothAutoIdCarrierDriftLTVM viewModel = new BluetoothAutoIdCarrierDriftLTVM(
                carrierDriftMeasurement.CarrierDriftLimitsConfig, 
                options.BluetoothLowEnergy2LEOn,
                options.BluetoothLowEnergyLongRangeOn);

            LimitConfigurationTreeWindow configureWindow = new LimitConfigurationTreeWindow(viewModel);

            OpenConfigurationDialog(configureWindow);
        }
    }
}
