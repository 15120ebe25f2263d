namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using System;
    using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;
    using System.ComponentModel;
    using System.Windows.Threading;

    /// <summary>
    /// Handles display of the Cross Power measurement
    /// </summary>
    public class WlanCrossPowerMeas : BaseSegmentMeasurement
    {
        private const int ResultsPerStream = 3;
        private readonly string AveragePowerMeasName = "Stream {0} Average Power (dBm)";
        private readonly string PacketNumberMeasName = "Stream {0} Packet number";

        /// <summary>
        /// The Cross Power measurement to display
        /// </summary>
        private WlanCrossPowerMeasurement crossPowerMeasurement;
        private Dispatcher dispatcher;
        private bool usingPlaceholders;
        private bool disposed = false;

        /// <summary>
        /// Creates a CrossPowerMeas
        /// </summary>
        /// <param name="wlanCrossPowerMeasurement">The WlanCrossPowerMeasurement to display</param>
        public WlanCrossPowerMeas(WlanCrossPowerMeasurement wlanCrossPowerMeasurement) : base("Cross Power", wlanCrossPowerMeasurement)
        {
            // Enabled is set before the placeholder rows are built because it decides whether any
            // rows get added. The handler is attached afterwards, so this first assignment does
            // not write back to the measurement.
            Enabled = wlanCrossPowerMeasurement.CrossPowerEnabled;
            crossPowerMeasurement = wlanCrossPowerMeasurement;
            UpdatePlaceHolderResults();
            this.PropertyChanged += ViewerPropertyChanged;
            // Captures the constructing thread's dispatcher. Result updates are marshalled to it,
            // so that thread must outlive the viewer.
            dispatcher = Dispatcher.CurrentDispatcher;
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">
        ///   <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Guards against a second Dispose unhooking the handler again and calling base.Dispose
            // twice.
            if (!disposed)
            {
                this.PropertyChanged -= ViewerPropertyChanged;
                base.Dispose(disposing);
                disposed = true;
            }
        }

        /// <summary>
        /// Updates the numeric results 
        /// </summary>
        protected override void UpdateNumericResults()
        {
            // Invoke is synchronous and uses Send priority, so the rows are rebuilt on the
            // dispatcher thread before the base update runs.
            dispatcher.Invoke(DispatcherPriority.Send, (Action)(() => UpdateResults()));
            base.UpdateNumericResults();
        }

        /// <summary>
        /// Handles the PropertyChanged event
        /// </summary>
        /// <param name="sender">The sender</param>
        /// <param name="e">The arguments</param>
        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Keeps the measurement's flag in step with the viewer and resets to placeholders.
            // When disabled, the list is left empty.
            if (e.PropertyName == "Enabled")
            {
                crossPowerMeasurement.CrossPowerEnabled = Enabled;
                UpdatePlaceHolderResults();
            }
        }

        /// <summary>
        /// Updates the results displayed
        /// </summary>
        private void UpdateResults()
        {
            // Rows are rebuilt only while placeholders are shown or when the stream layout no
            // longer matches the result.
            if (usingPlaceholders || !ResultMatchesDisplay(crossPowerMeasurement.WlanCrossPowerResult))
            {
                ClearNumericResults();
                // When disabled, clearing is all that happens, and no rows remain.
                if (Enabled)
                {
                    AddResults(crossPowerMeasurement.WlanCrossPowerResult);
                    usingPlaceholders = true;
                }
            }
        }

        /// <summary>
        /// Updates the results displayed with placeholders
        /// </summary>
        private void UpdatePlaceHolderResults()
        {
            ClearNumericResults();
            if (Enabled)
            {
                AddPlaceHolderResults();
                usingPlaceholders = true;
            }
        }

        /// <summary>
        /// Adds the results
        /// </summary>
        /// <param name="result">The Cross Power result</param>
        private void AddResults(WlanCrossPowerResult result)
        {
            // An empty stream list falls back to the placeholder rows, so the view is never blank
            // while enabled.
            if (result.StreamResults.Count > 0)
            {
                foreach (WlanCrossPowerStreamResult streamResult in result.StreamResults)
                {
                    AddResult(streamResult);
                }
            }
            else
            {
                AddPlaceHolderResults();
                usingPlaceholders = true;
            }
        }

        /// <summary>
        /// Adds the results for a single stream
        /// </summary>
        /// <param name="streamResult">The Cross Power result for a single stream</param>
        private void AddResult(WlanCrossPowerStreamResult streamResult)
        {
            // Values reach the row through delegates over streamResult, so each row reads from the
            // stream object it was built with.
            this.Add(new StreamNumericResult(string.Format(AveragePowerMeasName, streamResult.StreamNumber), streamResult.StreamNumber, 
                null, () => streamResult.AveragePower, () => streamResult.MinimumAveragePower, () => streamResult.MaximumAveragePower, 1d, null, null, null, null, "{0:F2}"));
            this.Add(new StreamNumericResult(string.Format(PacketNumberMeasName, streamResult.StreamNumber), streamResult.StreamNumber,
                null, null, () => streamResult.LowestAveragePowerPacketNumber, () => streamResult.HighestAveragePowerPacketNumber, 1d, null, null, null, null, "{0}"));
        }

        /// <summary>
        /// Adds the placeholder results
        /// </summary>
        private void AddPlaceHolderResults()
        {
            // With no real results, streams 1 to 4 get two rows each, giving 8 rows.
            for (int streamNumber = 1; streamNumber <= 4; streamNumber++)
            {
                this.Add(new StreamNumericResult(string.Format(AveragePowerMeasName, streamNumber), streamNumber, null, "{0:F2}"));
                this.Add(new StreamNumericResult(string.Format(PacketNumberMeasName, streamNumber), streamNumber, null, "{0}"));
            }
        }

        /// <summary>
        /// Checks if the measurement result has the same number of results currently displayed
        /// </summary>
        /// <param name="result">The measurement result</param>
        /// <returns>If the results will be displayed with the existing layout</returns>
        private bool ResultMatchesDisplay(WlanCrossPowerResult result)
        {
            // The cheap count check runs first. Each stream's row total is ResultsPerStream, so 2
            // streams need 6 displayed rows.
            if (NumericResults.Count != result.StreamResults.Count * ResultsPerStream)
            {
                return false;
            }

            foreach (var streamResult in result.StreamResults)
            {
                // Equal counts are not enough, because every stream number in the result must
                // already have a row.
                if (!ResultExistsForStream(streamResult.StreamNumber))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
