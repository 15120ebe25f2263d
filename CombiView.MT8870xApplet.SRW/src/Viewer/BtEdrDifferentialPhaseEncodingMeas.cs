/*
 * Shows the EDR differential phase encoding measurement as a list of labeled numeric rows rebuilt
 * from the wrapped measurement's current result. The constructor builds the list once, and it is
 * rebuilt when the Enabled property changes or when UpdateNumericResults runs, which moves the
 * rebuild onto the dispatcher captured at construction. A result with PacketIndex 0 gives seven
 * summary rows, including a packet error rate checked against an upper limit. Any other index
 * gives three per-packet values, and no result gives seven rows with labels only. The limits
 * command opens a dialog holding that single upper limit.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using System.Windows.Threading;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class BtEdrDifferentialPhaseEncodingMeas : BaseSegmentMeasurement
    {
        /// <summary>
        /// The wrapped measurement: its current result is read on every rebuild, and its packet
        /// error rate upper limit is both shown and passed to the limits dialog.
        /// </summary>
        private BtEdrDifferentialPhaseEncodingMeasurement differentialPhaseEncodingMeasurement;
        /// <summary>
        /// Dispatcher of the thread that ran the constructor; later rebuilds are sent to that
        /// thread.
        /// </summary>
        private Dispatcher dispatcher;
        /// <summary>
        /// Makes unsubscribing and base disposal run at most once, even if Dispose is called again.
        /// </summary>
        private bool disposed = false;

        public BtEdrDifferentialPhaseEncodingMeas(BtEdrDifferentialPhaseEncodingMeasurement differentialPhaseEncodingMeasurement)
            : base("EDR Differential\r\nPhase Encoding", differentialPhaseEncodingMeasurement)
        {
            this.differentialPhaseEncodingMeasurement = differentialPhaseEncodingMeasurement;
            this.HasLimits = true;
            this.LimitsConfigurationCommand = new CaptureControl.ConfigurationCommand(() => this.OpenConfigureLimitsWindow());

            // Lets Enabled changes rebuild the rows; Dispose removes this handler.
            this.PropertyChanged += ViewerPropertyChanged;

            this.dispatcher = Dispatcher.CurrentDispatcher;

            // Fills the list immediately, so the rows exist before the first numeric update.
            this.UpdateResults();
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                this.PropertyChanged -= ViewerPropertyChanged;
                base.Dispose(disposing);
                disposed = true;
            }
        }

        protected override void UpdateNumericResults()
        {
            // Invoke is synchronous and Send is the highest priority, so the rows are rebuilt on
            // the dispatcher thread before the base update runs.
            this.dispatcher.Invoke(DispatcherPriority.Send, new Action(() => this.UpdateResults()));
            base.UpdateNumericResults();
        }

        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Other property notifications are ignored.
            if (e.PropertyName == "Enabled")
            {
                this.UpdateResults();
            }
        }

        private void UpdateResults()
        {
            // Clearing first means each rebuild replaces the rows instead of appending to them;
            // while disabled, the list stays empty.
            this.ClearNumericResults();
            if (this.Enabled)
            {
                this.AddResults();
            }
        }

        private void AddResults()
        {
            if (this.differentialPhaseEncodingMeasurement.BtEdrDifferentialPhaseEncodingResult != null)
            {
                // Index 0 selects the summary view; for example, index 3 selects the single-packet
                // view.
                if (this.differentialPhaseEncodingMeasurement.BtEdrDifferentialPhaseEncodingResult.PacketIndex == 0)
                {
                    this.AddSummaryResults();
                }
                else
                {
                    this.AddPacketResults();
                }
            }
            else
            {
                this.AddEmptyResults();
            }
        }

        private void AddSummaryResults()
        {
            // Each row reads its value through a lambda over this result object, so later changes
            // inside the same object show through, but a new result object needs a rebuild.
            BtEdrDifferentialPhaseEncodingSummaryResult results = this.differentialPhaseEncodingMeasurement.BtEdrDifferentialPhaseEncodingResult as BtEdrDifferentialPhaseEncodingSummaryResult;
            // Scientific format with up to two decimals, for example 0.000123 is shown as 1.23E-4.
            base.Add(new BaseNumericResult("Bit Error Rate (%)", () => results.BitErrorRate, formatString: "{0:0.##E+0}"));
            base.Add(new BaseNumericResult("Number of Bit Errors", () => results.NumberOfBitErrors, formatString: "{0:F0}"));
            base.Add(new BaseNumericResult("Number of Bits", () => results.NumberOfBits, formatString: "{0:F0}"));
            // This is the only row with a limit: the bound comes from the measurement's limit
            // Value and the pass flag comes from the result.
            base.Add(new BaseNumericResult("Packet Error Rate (%)", () => results.PacketErrorRate, upperLimitPropertyToRead: () => this.differentialPhaseEncodingMeasurement.EdrDifferentialPhaseEncodingPerUpperLimit.Value, upperLimitPassPropertyToRead: () => results.PacketErrorRateLimitPass, formatString: "{0:F2}"));
            base.Add(new BaseNumericResult("Number of Packets", () => results.NumberOfPackets, formatString: "{0:F0}"));
            base.Add(new BaseNumericResult("Worst Case Number of Bit Errors", () => results.WorstCaseNumberOfBitErrors, formatString: "{0:F0}"));
            base.Add(new BaseNumericResult("Worst Case Number of Bit Errors Packet Number", () => results.WorstCaseNumberOfBitErrorsPacketNum, formatString: "{0:F0}"));
        }

        private void AddPacketResults()
        {
            BtEdrDifferentialPhaseEncodingPacketResult results = this.differentialPhaseEncodingMeasurement.BtEdrDifferentialPhaseEncodingResult as BtEdrDifferentialPhaseEncodingPacketResult;
            base.Add(new BaseNumericResult("Bit Error Rate (%)", () => results.BitErrorRate, formatString: "{0:0.##E+0}"));
            base.Add(new BaseNumericResult("Number of Bit Errors", () => results.NumberOfBitErrors, formatString: "{0:F0}"));
            base.Add(new BaseNumericResult("Number of Bits", () => results.NumberOfBits, formatString: "{0:F0}"));
            // These four rows get a label and format but no value source, so the seven labels
            // match the summary view.
            base.Add(new BaseNumericResult("Packet Error Rate (%)", formatString: "{0:F2}"));
            base.Add(new BaseNumericResult("Number of Packets", formatString: "{0:F0}"));
            base.Add(new BaseNumericResult("Worst Case Number of Bit Errors", formatString: "{0:F0}"));
            base.Add(new BaseNumericResult("Worst Case Number of Bit Errors Packet Number", formatString: "{0:F0}"));
        }

        private void AddEmptyResults()
        {
            // With no result, all seven labels are still added so the row layout does not change.
            base.Add(new BaseNumericResult("Bit Error Rate (%)", formatString: "{0:0.##E+0}"));
            base.Add(new BaseNumericResult("Number of Bit Errors", formatString: "{0:F0}"));
            base.Add(new BaseNumericResult("Number of Bits", formatString: "{0:F0}"));
            base.Add(new BaseNumericResult("Packet Error Rate (%)", formatString: "{0:F2}"));
            base.Add(new BaseNumericResult("Number of Packets", formatString: "{0:F0}"));
            base.Add(new BaseNumericResult("Worst Case Number of Bit Errors", formatString: "{0:F0}"));
            base.Add(new BaseNumericResult("Worst Case Number of Bit Errors Packet Number", formatString: "{0:F0}"));
        }

        private void OpenConfigureLimitsWindow()
        {
            ObservableCollection<MeasurementLimit> spectralFlatnessMaskLimits = new ObservableCollection<MeasurementLimit>();
            // The collection holds the same limit object whose Value the Packet Error Rate row
            // reads.
            spectralFlatnessMaskLimits.Add(this.differentialPhaseEncodingMeasurement.EdrDifferentialPhaseEncodingPerUpperLimit);

            LimitConfigurationWindow configurationWindow = new LimitConfigurationWindow(spectralFlatnessMaskLimits);
            OpenConfigurationDialog(configurationWindow);
        }
    }
}
