/*
 * Shows a measurement segment's Bluetooth EDR modulation results as rows of numbers, each with its
 * limits and a pass/fail flag. The constructor builds the rows once and subscribes to its own
 * PropertyChanged so that toggling Enabled rebuilds them. UpdateNumericResults rebuilds the rows
 * on the dispatcher captured at construction and then defers to the base class. Seven per-packet
 * rows are followed by seven summary rows. Their limit and pass delegates check the runtime type
 * of the current result, so only the set matching a packet result or a summary result gets real
 * limits, while the other set gets NaN or null. DEVM limits switch between the 8DPSK and pi/4
 * DQPSK sets according to the segment's packet type.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class BtEdrModulationMeas : BaseSegmentMeasurement
    {
        /// <summary>
        /// The measurement that every getter reads for results, limits and segment. It is the same
        /// object handed to the base constructor.
        /// </summary>
        private Rendalor.SELNOVAN.Mt8870x.Functions.Srw.BtEdrModulationMeasurement modulationMeasurement;
        /// <summary>
        /// This is the dispatcher of the thread that ran the constructor.
        /// Dispatcher.CurrentDispatcher returns the dispatcher bound to the calling thread, so
        /// later rebuilds are marshalled back to that thread.
        /// </summary>
        private System.Windows.Threading.Dispatcher dispatcher;
        /// <summary>
        /// Guards Dispose so that unsubscribing and the base disposal happen only once, however
        /// many times Dispose is called.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Centre of the guard interval band: the upper limit is this plus GuardIntervalLimit and
        /// the lower limit is this minus it. For example, a configured limit of 0.25 gives a lower
        /// limit of 4.75 and an upper limit of 5.25.
        /// </summary>
        private const double GuardIntervalLimitReference = 5.0;
        /// <summary>
        /// Passed as the scale argument of both guard interval rows, whose labels show μs.
        /// </summary>
        private const double GuardIntervalScaleFactor = 1.0e6;
        /// <summary>
        /// Passed as the scale argument of the six frequency error rows, whose labels show kHz.
        /// DEVM and percentage rows pass 1 instead.
        /// </summary>
        private const double ResultScaleFactor = 0.001;

        /// <summary>
        /// The two-line title contains \r\n so the header wraps. The handler is attached before the
        /// first UpdateResults, so an Enabled change at any later point triggers a rebuild.
        /// </summary>
        public BtEdrModulationMeas(BtEdrModulationMeasurement modulationMeasurement)
            : base("EDR Modulation\r\nCharacteristics", modulationMeasurement)
        {
            this.modulationMeasurement = modulationMeasurement;
            this.HasLimits = true;
            // The command only opens a modal dialog over the measurement's limit objects; it does
            // not rebuild rows itself.
            this.LimitsConfigurationCommand = new CaptureControl.ConfigurationCommand(() => OpenConfigureLimitsWindow());
            // This handler is removed again in Dispose; without that, the viewer would keep
            // rebuilding rows after disposal.
            this.PropertyChanged += this.ViewerPropertyChanged;
            this.dispatcher = Dispatcher.CurrentDispatcher;
            // The first build runs directly on the constructing thread, which is also the thread
            // whose dispatcher was just captured.
            this.UpdateResults();
        }

        protected override void Dispose(bool disposing)
        {
            // A second call does nothing, so the handler is not removed twice and base.Dispose
            // runs once.
            if (!this.disposed)
            {
                // Unsubscribing first means property changes raised during or after base disposal
                // no longer reach UpdateResults.
                this.PropertyChanged -= this.ViewerPropertyChanged;
                base.Dispose(disposing);
                this.disposed = true;
            }
        }

        /// <summary>
        /// Invoke is synchronous and Send is the highest dispatcher priority. The rows are
        /// therefore fully rebuilt on the dispatcher thread before base.UpdateNumericResults runs.
        /// A full rebuild, rather than a refresh, is needed because each row's pass delegate is
        /// chosen when the row is created.
        /// </summary>
        protected override void UpdateNumericResults()
        {
            this.dispatcher.Invoke(
                DispatcherPriority.Send,
            new Action(() => this.UpdateResults()));
            base.UpdateNumericResults();
        }

        private void ViewerPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only the Enabled property triggers a rebuild; every other property name is ignored.
            if (e.PropertyName == "Enabled")
            {
                this.UpdateResults();
            }
        }

        /// <summary>
        /// Clearing before adding means repeated calls never duplicate rows. When Enabled is false
        /// the list is left empty.
        /// </summary>
        private void UpdateResults()
        {
            this.ClearNumericResults();

            // A disabled viewer keeps an empty result list until Enabled turns true again.
            if (this.Enabled)
            {
                this.AddResults();
            }
        }

        /// <summary>
        /// Builds the per-packet rows and then the summary rows. Each row gets a label, a value
        /// getter, a scale, a first limit getter, a second limit getter or null, a pass delegate or
        /// null, null, and a format string. The getters are lambdas, so they are re-read whenever
        /// the row evaluates them. The pass delegates, however, are called here once, so a row has
        /// a pass check only if the result type matched at build time.
        /// </summary>
        private void AddResults()
        {
            // The value getter reads the current result with no type check, while the limit and
            // pass arguments depend on it being a packet result. The negated limit gives a
            // symmetric band: a limit of 75 yields 75 and -75. NaN stays NaN, since 0.0 - NaN is
            // NaN.
            this.Add(new BaseNumericResult("Initial Frequency Error [ωi] (kHz)", () => this.modulationMeasurement.BtEdrModulationResult.InitialFrequencyError, ResultScaleFactor, () => this.GetInitialFrequencyErrorLimit(), () => 0.0 - this.GetInitialFrequencyErrorLimit(), this.GetInitialFrequencyPassFunction(), null, "{0:F3}"));
            this.Add(new BaseNumericResult("Block Frequency Error [ωi+ω0] (kHz)", () => this.modulationMeasurement.BtEdrModulationResult.BlockFrequencyError, ResultScaleFactor, () => this.GetBlockFrequencyErrorLimit(), () => 0.0 - this.GetBlockFrequencyErrorLimit(), this.GetBlockFrequencyPassFunction(), null, "{0:F3}"));
            this.Add(new BaseNumericResult("Frequency Error [ω0] (kHz)", () => this.modulationMeasurement.BtEdrModulationResult.FrequencyError, ResultScaleFactor, () => this.GetFrequencyErrorLimit(), () => 0.0 - this.GetFrequencyErrorLimit(), this.GetFrequencyPassFunction(), null, "{0:F3}"));
            // DEVM rows use a scale of 1 and pass null for the second limit, so they only have an
            // upper bound.
            this.Add(new BaseNumericResult("RMS DEVM", () => this.modulationMeasurement.BtEdrModulationResult.RmsDevm, 1, () => this.GetRmsDevmLimit(), null, this.GetRmsDevmLimitPassFunction(), null, "{0:F3}"));
            this.Add(new BaseNumericResult("Peak DEVM", () => this.modulationMeasurement.BtEdrModulationResult.PeakDevm, 1, () => this.GetPeakDevmLimit(), null, this.GetPeakDevmLimitPassFunction(), null, "{0:F3}"));
            // The only per-packet row formatted with two decimals, alongside the guard interval
            // row.
            this.Add(new BaseNumericResult("% Symbols <= 99% DEVM Test Limit (%)", () => this.modulationMeasurement.BtEdrModulationResult.PctSymbolsLtLimit, 1, () => this.Get99PctDevmTestLimit(), null, this.GetPctSymbolsLtLimitPassFunction(), null, "{0:F2}"));
            // The guard interval row is the only per-packet row whose two limits are not mirror
            // images around zero; both come from GuardIntervalLimitReference.
            this.Add(new BaseNumericResult("Guard Interval (μs)", () => this.modulationMeasurement.BtEdrModulationResult.GuardInterval, GuardIntervalScaleFactor, () => this.GetGuardIntervalUpperLimit(), () => this.GetGuardIntervalLowerLimit(), this.GetGuardIntervalLimitPassFunction(), null, "{0:F2}"));

            // Summary rows are always added alongside packet rows. Their values, limits and pass
            // checks are NaN or null unless the current result is a summary result.
            this.AddSummaryResults();
        }

        private void AddSummaryResults()
        {
            // Unlike the packet rows, every summary value goes through a getter that returns NaN
            // when the result is not a summary result.
            this.Add(new BaseNumericResult("Summary Worst Case Initial Frequency Error [ωi] (kHz)", () => this.GetSummaryWorstCaseInitialFrequencyError(), ResultScaleFactor, () => this.GetSummaryWorstCaseInitialFrequencyErrorLimit(), () => 0.0 - this.GetSummaryWorstCaseInitialFrequencyErrorLimit(), this.GetWorstCaseInitialFrequencyPassFunction(), null, "{0:F3}"));
            this.Add(new BaseNumericResult("Summary Worst Case Block Frequency Error [ωi+ω0] (kHz)", () => this.GetSummaryWorstCaseBlockFrequencyError(), ResultScaleFactor, () => this.GetSummaryWorstCaseBlockFrequencyErrorLimit(), () => 0.0 - this.GetSummaryWorstCaseBlockFrequencyErrorLimit(), this.GetWorstCaseBlockFrequencyPassFunction(), null, "{0:F3}"));
            this.Add(new BaseNumericResult("Summary Worst Case Frequency Error [ω0] (kHz)", () => this.GetSummaryWorstCaseFrequencyError(), ResultScaleFactor, () => this.GetSummaryWorstCaseFrequencyErrorLimit(), () => 0.0 - this.GetSummaryWorstCaseFrequencyErrorLimit(), this.GetWorstCaseFrequencyPassFunction(), null, "{0:F3}"));
            this.Add(new BaseNumericResult("Summary Worst Case RMS DEVM", () => this.GetSummaryWorstCaseRmsDevm(), 1, () => this.GetSummaryWorstCaseRmsDevmLimit(), null, this.GetSummaryWorstCaseRmsDevmLimitPassFunction(), null, "{0:F3}"));
            this.Add(new BaseNumericResult("Summary Worst Case Peak DEVM", () => this.GetSummaryWorstCasePeakDevm(), 1, () => this.GetSummaryWorstCasePeakDevmLimit(), null, this.GetSummaryWorstCasePeakDevmLimitPassFunction(), null, "{0:F3}"));
            this.Add(new BaseNumericResult("Summary Worst Case % Symbols <= 99% DEVM Test Limit (%)", () => this.GetSummaryWorstCasePctSymbolsLtLimit(), 1, () => this.GetSummary99PctDevmTestLimit(), null, this.GetSummaryWorstCasePctSymbolsLtLimitPassFunction(), null, "{0:F2}"));
            // Uses the same scale and the same reference-centred band as the per-packet guard
            // interval row.
            this.Add(new BaseNumericResult("Summary Worst Case Guard Interval (μs)", () => this.GetSummaryWorstCaseGuardInterval(), GuardIntervalScaleFactor, () => this.GetSummaryWorstCaseGuardIntervalUpperLimit(), () => this.GetSummaryWorstCaseGuardIntervalLowerLimit(), this.GetSummaryWorstCaseGuardIntervalLimitPassFunction(), null, "{0:F2}"));
        }

        /// <summary>
        /// Returns the configured limit's current Value only for a packet result, and NaN
        /// otherwise. The same gated pattern is used by the block and plain frequency error limits
        /// below.
        /// </summary>
        private double GetInitialFrequencyErrorLimit()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationPacketResult)
            {
                return this.modulationMeasurement.InitialFrequencyErrorLimit.Value;
            }

            return Double.NaN;
        }

        private double GetBlockFrequencyErrorLimit()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationPacketResult)
            {
                return this.modulationMeasurement.BlockFrequencyErrorLimit.Value;
            }

            return Double.NaN;
        }

        private double GetFrequencyErrorLimit()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationPacketResult)
            {
                return this.modulationMeasurement.FrequencyErrorLimit.Value;
            }

            return Double.NaN;
        }

        /// <summary>
        /// The choice between a delegate and null is made once, when the row is built. The returned
        /// delegate itself re-reads the current result's pass flag on every call.
        /// </summary>
        private Func<bool> GetInitialFrequencyPassFunction()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationPacketResult)
            {
                return () => this.modulationMeasurement.BtEdrModulationResult.InitialFrequencyErrorLimitPass;
            }

            return null;
        }

        private Func<bool> GetBlockFrequencyPassFunction()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationPacketResult)
            {
                return () => this.modulationMeasurement.BtEdrModulationResult.BlockFrequencyErrorLimitPass;
            }

            return null;
        }

        private Func<bool> GetFrequencyPassFunction()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationPacketResult)
            {
                return () => this.modulationMeasurement.BtEdrModulationResult.FrequencyErrorLimitPass;
            }

            return null;
        }

        /// <summary>
        /// The is check followed by as guarantees a non-null cast. Any result that is not a summary
        /// result reports NaN.
        /// </summary>
        private double GetSummaryWorstCaseInitialFrequencyError()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationSummaryResult)
            {
                var result = this.modulationMeasurement.BtEdrModulationResult as BtEdrModulationSummaryResult;
                return result.WorstCaseInitialFrequencyError;
            }

            return Double.NaN;
        }

        private double GetSummaryWorstCaseBlockFrequencyError()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationSummaryResult)
            {
                var result = this.modulationMeasurement.BtEdrModulationResult as BtEdrModulationSummaryResult;
                return result.WorstCaseBlockFrequencyError;
            }

            return Double.NaN;
        }

        private double GetSummaryWorstCaseFrequencyError()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationSummaryResult)
            {
                var result = this.modulationMeasurement.BtEdrModulationResult as BtEdrModulationSummaryResult;
                return result.WorstCaseFrequencyError;
            }

            return Double.NaN;
        }

        /// <summary>
        /// Reads the same MeasurementLimit as the per-packet getter, so edits in the limits dialog
        /// affect both rows. Only the result-type gate differs.
        /// </summary>
        private double GetSummaryWorstCaseInitialFrequencyErrorLimit()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationSummaryResult)
            {
                return this.modulationMeasurement.InitialFrequencyErrorLimit.Value;
            }

            return Double.NaN;
        }

        private double GetSummaryWorstCaseBlockFrequencyErrorLimit()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationSummaryResult)
            {
                return this.modulationMeasurement.BlockFrequencyErrorLimit.Value;
            }

            return Double.NaN;
        }

        private double GetSummaryWorstCaseFrequencyErrorLimit()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationSummaryResult)
            {
                return this.modulationMeasurement.FrequencyErrorLimit.Value;
            }

            return Double.NaN;
        }

        /// <summary>
        /// Reads the same InitialFrequencyErrorLimitPass flag as the per-packet row. The summary
        /// row differs only in being given a delegate when the result is a summary result.
        /// </summary>
        private Func<bool> GetWorstCaseInitialFrequencyPassFunction()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationSummaryResult)
            {
                return () => this.modulationMeasurement.BtEdrModulationResult.InitialFrequencyErrorLimitPass;
            }

            return null;
        }

        private Func<bool> GetWorstCaseBlockFrequencyPassFunction()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationSummaryResult)
            {
                return () => this.modulationMeasurement.BtEdrModulationResult.BlockFrequencyErrorLimitPass;
            }

            return null;
        }

        private Func<bool> GetWorstCaseFrequencyPassFunction()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationSummaryResult)
            {
                return () => this.modulationMeasurement.BtEdrModulationResult.FrequencyErrorLimitPass;
            }

            return null;
        }

        private double GetSummaryWorstCaseRmsDevm()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationSummaryResult)
            {
                var result = this.modulationMeasurement.BtEdrModulationResult as BtEdrModulationSummaryResult;
                return result.WorstCaseRmsDevm;
            }

            return Double.NaN;
        }

        /// <summary>
        /// Picks the 8DPSK or the pi/4 DQPSK RMS limit from the segment's packet type. The
        /// packet-type check can throw for an unrecognised segment, and because this getter runs
        /// inside the row's lambda, the exception surfaces to whatever evaluates the limit.
        /// </summary>
        private double GetSummaryWorstCaseRmsDevmLimit()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationSummaryResult)
            {
                if (this.IsPacket8DPSK())
                {
                    return this.modulationMeasurement.RmsDevmUpperLimit8Dpsk.Value;
                }

                return this.modulationMeasurement.RmsDevmUpperLimitPiBy4Dqspk.Value;
            }

            return Double.NaN;
        }

        /// <summary>
        /// Same selection as the summary variant, but gated on a packet result instead.
        /// </summary>
        private double GetRmsDevmLimit()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationPacketResult)
            {
                if (this.IsPacket8DPSK())
                {
                    return this.modulationMeasurement.RmsDevmUpperLimit8Dpsk.Value;
                }

                return this.modulationMeasurement.RmsDevmUpperLimitPiBy4Dqspk.Value;
            }

            return Double.NaN;
        }

        /// <summary>
        /// Summary and per-packet RMS pass delegates read the same RmsDevmLimitPass flag; only the
        /// gate that decides delegate or null differs.
        /// </summary>
        private Func<bool> GetSummaryWorstCaseRmsDevmLimitPassFunction()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationSummaryResult)
            {
                return () => this.modulationMeasurement.BtEdrModulationResult.RmsDevmLimitPass;
            }

            return null;
        }

        private Func<bool> GetRmsDevmLimitPassFunction()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationPacketResult)
            {
                return () => this.modulationMeasurement.BtEdrModulationResult.RmsDevmLimitPass;
            }

            return null;
        }

        private double GetSummaryWorstCasePeakDevm()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationSummaryResult)
            {
                var result = this.modulationMeasurement.BtEdrModulationResult as BtEdrModulationSummaryResult;
                return result.WorstCasePeakDevm;
            }

            return Double.NaN;
        }

        /// <summary>
        /// Peak DEVM limits follow the same 8DPSK versus pi/4 DQPSK split as the RMS limits.
        /// </summary>
        private double GetSummaryWorstCasePeakDevmLimit()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationSummaryResult)
            {
                if (this.IsPacket8DPSK())
                {
                    return this.modulationMeasurement.PeakDevmUpperLimit8Dpsk.Value;
                }

                return this.modulationMeasurement.PeakDevmUpperLimitPiBy4Dqspk.Value;
            }

            return Double.NaN;
        }

        private double GetPeakDevmLimit()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationPacketResult)
            {
                if (this.IsPacket8DPSK())
                {
                    return this.modulationMeasurement.PeakDevmUpperLimit8Dpsk.Value;
                }

                return this.modulationMeasurement.PeakDevmUpperLimitPiBy4Dqspk.Value;
            }

            return Double.NaN;
        }

        private Func<bool> GetSummaryWorstCasePeakDevmLimitPassFunction()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationSummaryResult)
            {
                return () => this.modulationMeasurement.BtEdrModulationResult.PeakDevmLimitPass;
            }

            return null;
        }

        private Func<bool> GetPeakDevmLimitPassFunction()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationPacketResult)
            {
                return () => this.modulationMeasurement.BtEdrModulationResult.PeakDevmLimitPass;
            }

            return null;
        }

        /// <summary>
        /// Worst-case percentage of symbols within the 99% DEVM limit, available only from a
        /// summary result.
        /// </summary>
        private double GetSummaryWorstCasePctSymbolsLtLimit()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationSummaryResult)
            {
                var result = this.modulationMeasurement.BtEdrModulationResult as BtEdrModulationSummaryResult;
                return result.WorstCasePctSymbolsLtLimit;
            }

            return Double.NaN;
        }

        /// <summary>
        /// The 99% limit also depends on modulation: an Edr3dh packet type selects the 8DPSK value,
        /// and any other type selects the pi/4 DQPSK value.
        /// </summary>
        private double GetSummary99PctDevmTestLimit()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationSummaryResult)
            {
                if (this.IsPacket8DPSK())
                {
                    return this.modulationMeasurement.PeakDevm99PctPassUpperLimit8Dpsk.Value;
                }

                return this.modulationMeasurement.PeakDevm99PctPassUpperLimitPiBy4Dqspk.Value;
            }

            return Double.NaN;
        }

        private double Get99PctDevmTestLimit()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationPacketResult)
            {
                if (this.IsPacket8DPSK())
                {
                    return this.modulationMeasurement.PeakDevm99PctPassUpperLimit8Dpsk.Value;
                }

                return this.modulationMeasurement.PeakDevm99PctPassUpperLimitPiBy4Dqspk.Value;
            }

            return Double.NaN;
        }

        private Func<bool> GetSummaryWorstCasePctSymbolsLtLimitPassFunction()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationSummaryResult)
            {
                return () => this.modulationMeasurement.BtEdrModulationResult.PctSymbolsLtLimitPass;
            }

            return null;
        }

        private Func<bool> GetPctSymbolsLtLimitPassFunction()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationPacketResult)
            {
                return () => this.modulationMeasurement.BtEdrModulationResult.PctSymbolsLtLimitPass;
            }

            return null;
        }

        private double GetSummaryWorstCaseGuardInterval()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationSummaryResult)
            {
                var result = this.modulationMeasurement.BtEdrModulationResult as BtEdrModulationSummaryResult;
                return result.WorstCaseGuardInterval;
            }

            return Double.NaN;
        }

        /// <summary>
        /// Example: with GuardIntervalLimit at 0.1, this returns 5.1 and the matching lower limit
        /// returns 4.9.
        /// </summary>
        private double GetSummaryWorstCaseGuardIntervalUpperLimit()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationSummaryResult)
            {
                return GuardIntervalLimitReference + this.modulationMeasurement.GuardIntervalLimit.Value;
            }

            return Double.NaN;
        }

        private double GetSummaryWorstCaseGuardIntervalLowerLimit()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationSummaryResult)
            {
                return GuardIntervalLimitReference - this.modulationMeasurement.GuardIntervalLimit.Value;
            }

            return Double.NaN;
        }

        /// <summary>
        /// Same arithmetic as the summary upper limit, gated on a packet result instead.
        /// </summary>
        private double GetGuardIntervalUpperLimit()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationPacketResult)
            {
                return GuardIntervalLimitReference + this.modulationMeasurement.GuardIntervalLimit.Value;
            }

            return Double.NaN;
        }

        private double GetGuardIntervalLowerLimit()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationPacketResult)
            {
                return GuardIntervalLimitReference - this.modulationMeasurement.GuardIntervalLimit.Value;
            }

            return Double.NaN;
        }

        private Func<bool> GetSummaryWorstCaseGuardIntervalLimitPassFunction()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationSummaryResult)
            {
                return () => this.modulationMeasurement.BtEdrModulationResult.GuardIntervalLimitPass;
            }

            return null;
        }

        private Func<bool> GetGuardIntervalLimitPassFunction()
        {
            if (this.modulationMeasurement.BtEdrModulationResult is BtEdrModulationPacketResult)
            {
                return () => this.modulationMeasurement.BtEdrModulationResult.GuardIntervalLimitPass;
            }

            return null;
        }

        /// <summary>
        /// Reads the packet type from whichever of the two supported segment kinds the measurement
        /// holds. Any other segment kind is rejected with an exception rather than guessed.
        /// </summary>
        private bool IsPacket8DPSK()
        {
            SRWireless.Common.BluetoothPacketType type;
            // Auto-identify segments expose the type as BluetoothPacketType, while BR/EDR segments
            // expose it as PacketType, hence the two branches.
            if (this.modulationMeasurement.Segment is BluetoothAutoIdentifySegment)
            {
                var segment = this.modulationMeasurement.Segment as BluetoothAutoIdentifySegment;
                type = segment.BluetoothPacketType;
            }
            else if (this.modulationMeasurement.Segment is BtBrEdrSegment)
            {
                var segment = this.modulationMeasurement.Segment as BtBrEdrSegment;
                type = segment.PacketType;
            }
            else
            {
                // Thrown for any other segment kind. Every DEVM and 99% limit getter that reaches
                // this check passes the exception on to its caller.
                throw new InvalidOperationException("Unexpected segment type");
            }

            // Only the three Edr3dh packet types return true. Every other value, including non-EDR
            // types, falls to the default and selects the pi/4 DQPSK limits.
            switch (type)
            {
                case SRWireless.Common.BluetoothPacketType.Edr3dh1:
                case SRWireless.Common.BluetoothPacketType.Edr3dh3:
                case SRWireless.Common.BluetoothPacketType.Edr3dh5:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The dialog receives the measurement's own limit objects, not copies made here. Changes
        /// made in it are therefore picked up the next time the row getters read Value. Both
        /// modulation limit sets are listed, whatever the current packet type.
        /// </summary>
        private void OpenConfigureLimitsWindow()
        {
            var window = new LimitConfigurationWindow(new ObservableCollection<MeasurementLimit>
            {
                this.modulationMeasurement.InitialFrequencyErrorLimit,
                this.modulationMeasurement.BlockFrequencyErrorLimit,
                this.modulationMeasurement.FrequencyErrorLimit,
                this.modulationMeasurement.RmsDevmUpperLimitPiBy4Dqspk,
                this.modulationMeasurement.PeakDevmUpperLimitPiBy4Dqspk,
                this.modulationMeasurement.PeakDevm99PctPassUpperLimitPiBy4Dqspk,
                this.modulationMeasurement.RmsDevmUpperLimit8Dpsk,
                this.modulationMeasurement.PeakDevmUpperLimit8Dpsk,
                this.modulationMeasurement.PeakDevm99PctPassUpperLimit8Dpsk,
                this.modulationMeasurement.GuardIntervalLimit
            });

            // ShowDialog is modal and blocks the calling thread until the window closes. No
            // rebuild is triggered here, because the limit getters read current values on each
            // evaluation.
            window.ShowDialog();
        }
    }
}
