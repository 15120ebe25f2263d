namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Threading;
    using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;
    using Rendalor.SELNOVAN.CombiView.Data;

    /// <summary>
    /// Viewer for the WLAN Stream Power measurement
    /// </summary>
    public class WlanStreamPowerMeas : BaseSegmentMeasurement
    {
        /// <summary>
        /// The number of results expected per stream in the WLAN Stream Power measurement
        /// </summary>
        private const int ResultsPerStream = 3;

        /// <summary>
        /// Name that will be used for each AveragePower measurement added to the viewer 
        /// </summary>
        /// <remarks><para>Note that the <c>{0}</c> will be populated with the stream number.</para></remarks>
        private const string AveragePowerMeasName = "Stream {0} Average Power (dBm)";

        /// <summary>
        /// Name that will be used for each PeakPower measurement added to the viewer 
        /// </summary>
        /// <remarks><para>Note that the <c>{0}</c> will be populated with the stream number.</para></remarks>
        private const string PeakPowerMeasName = "Stream {0} Peak Power (dBm)";

        /// <summary>
        /// The measurement that provides the results
        /// </summary>
        private WlanStreamPowerMeasurement streamPowerMeasurement;

        /// <summary>
        /// Used to invoke methods on the appropriate Threads
        /// </summary>
        /// <remarks><para>Required because the data is updated on a backround worker thread.</para></remarks>
        private Dispatcher dispatcher;

        /// <summary>
        /// Track if placeholders are in use to indicate no results yet on the display
        /// </summary>
        private bool usingPlaceholders;

        /// <summary>
        /// whether or not the viewer has been disposed
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Initializes a new instance of the WlanStreamPowerMeas class.
        /// </summary>
        /// <param name="wlanStreamPowerMeasurement">the measurement that provides the results</param> 
        public WlanStreamPowerMeas(WlanStreamPowerMeasurement wlanStreamPowerMeasurement)
            : base("Stream Power", wlanStreamPowerMeasurement)
        {
            // Set enabled status from the underlying setting
            this.Enabled = wlanStreamPowerMeasurement.StreamPowerEnabled;

            // Save a reference to the Stream Power Measurement
            this.streamPowerMeasurement = wlanStreamPowerMeasurement;

            // Add Place Holder Results
            this.UpdatePlaceHolderResults();

            // Add listener for measurement property changes
            this.PropertyChanged += this.ViewerPropertyChanged;

            // This should only be executed if we know for sure that the dispatcher is valid.
            this.dispatcher = Dispatcher.CurrentDispatcher;
        }

        /// <summary>
        /// Executed when the viewer is disposed
        /// </summary>
        /// <remarks>			
        /// This allows the inherited classes to override this method if they need to clean up anything.
        /// Note the entire clean up process is mimicked as this is different than the base class.
        /// </remarks>
        /// <param name="disposing">true when called by Dispose(); false when called by Finalize()</param>
        protected override void Dispose(bool disposing)
        {
            // Don't want to run this more than once
            if (!this.disposed)
            {
                // Remove event listeners as necessary
                this.PropertyChanged -= this.ViewerPropertyChanged;

                // call Base
                base.Dispose(disposing);

                // don't need to run this more than once
                this.disposed = true;
            }
        }

        /// <summary>
        /// Update results method - gets called when measurement completes.
        /// </summary>
        protected override void UpdateNumericResults()
        {
            // Need to call this on the dispather as this is being executed on a background thread.
            this.dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
            {
                // Before updating the results, check if we need to update the results
                this.UpdateResults();
            }));

            // Call base method
            base.UpdateNumericResults();
        }

        /// <summary>
        /// Perform actions when the viewer is updated
        /// </summary>
        /// <param name="sender">that send the event</param>
        /// <param name="e">extended information about the change</param>
        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the Enabled change is acted on here. It pushes the viewer state down to the
            // measurement and rebuilds the rows, so turning the viewer off clears every row and
            // turning it on shows placeholders again until the next update.
            if (e.PropertyName == "Enabled")
            {
                // Set the underling measurement state
                this.streamPowerMeasurement.StreamPowerEnabled = this.Enabled;

                // Update Place Holder displays as appropriate
                this.UpdatePlaceHolderResults();
            }
        }

        /// <summary>
        /// Update Results if required
        /// </summary>
        private void UpdateResults()
        {
            // Only need to create the numeric result list if it hasn't been created or its a different size than what is required
            if (this.usingPlaceholders || !this.ResultMatchesDisplay(this.streamPowerMeasurement.WlanStreamPowerResult))
            {
                // Clear the current numeric results
                this.ClearNumericResults();

                // Only add new results if the viewer is enabled
                if (this.Enabled)
                {
                    // Add new results which will replace placholders
                    this.AddResults(this.streamPowerMeasurement.WlanStreamPowerResult);

                    // This sets the flag to true even after real results have been added. The next
                    // UpdateResults therefore always clears and rebuilds the list instead of
                    // keeping it.
                    this.usingPlaceholders = true;
                }
            }
        }

        /// <summary>
        /// Update Place Holder results
        /// </summary>
        private void UpdatePlaceHolderResults()
        {
            // Clear out any results that exist
            this.ClearNumericResults();

            // Only need to add results when enabled
            if (this.Enabled)
            {
                // Add place Holder Numeric Results for 4 streams
                this.AddPlaceHolderResults();

                // indicate placeholders are in use
                this.usingPlaceholders = true;
            }
        }

        /// <summary>
        /// Add Results based on supplied list of Stream Power Results
        /// </summary>
        /// <param name="result">The values returned by the WLAN Stream Power measurement.</param>
        private void AddResults(WlanStreamPowerResult result)
        {
            // With no stream results, the four-stream placeholder rows are shown in place of an
            // empty list, so the display never goes blank while enabled.
            if (result.StreamResults.Count > 0)
            {
                // Each stream adds its own rows, so the row count follows the number of streams
                // the measurement reported, not the four placeholder streams.
                foreach (WlanStreamPowerStreamResult streamResult in result.StreamResults)
                {
                    // The rows read live from this stream result object through closures, so later
                    // value updates show without rebuilding the rows.
                    this.AddResult(streamResult);
                }
            }
            else
            {
                // Add Place Holder Results
                this.AddPlaceHolderResults();

                // indicator to know there are placeholder results
                this.usingPlaceholders = true;
            }
        }

        /// <summary>
        /// Add a result per each of the value supplied
        /// </summary>
        /// <param name="streamResult">WlanStreamPowerStreamResult to get the value from</param>
        private void AddResult(WlanStreamPowerStreamResult streamResult)
        {
            // Add 2 results per stream
            this.Add(new StreamNumericResult(string.Format(AveragePowerMeasName, streamResult.StreamNumber), streamResult.StreamNumber, () => streamResult.AveragePower, "{0:F2}"));
            // Only two rows are added per stream (average and peak), while ResultMatchesDisplay
            // expects ResultsPerStream (3) rows per stream. For example, 2 streams give 4 rows
            // against an expected 6, so the comparison returns false.
            this.Add(new StreamNumericResult(string.Format(PeakPowerMeasName, streamResult.StreamNumber), streamResult.StreamNumber, () => streamResult.PeakPower, "{0:F2}"));
        }

        /// <summary>
        /// Add Place Holder numberic results
        /// </summary>
        private void AddPlaceHolderResults()
        {
            // Add Place Holder Numeric Results for each stream
            for (int streamNumber = 1; streamNumber <= 4; streamNumber++)
            {
                // A null reader leaves the row with no value source, so it shows the name only
                // until real results replace it.
                this.Add(new StreamNumericResult(string.Format(AveragePowerMeasName, streamNumber), streamNumber, null, "{0:F2}"));
                // Four streams give 8 placeholder rows: an average row and a peak row for each of
                // streams 1 to 4.
                this.Add(new StreamNumericResult(string.Format(PeakPowerMeasName, streamNumber), streamNumber, null, "{0:F2}"));
            }
        }

        /// <summary>
        /// Determines if what will be displayed based on the Stream Power results list
        /// </summary>
        /// <param name="result">List of Stream Power results whose values will be displayed</param>
        /// <returns><c>true</c> if the results for the list of values given will be displayed; otherwise <c>false</c>.</returns>
        private bool ResultMatchesDisplay(WlanStreamPowerResult result)
        {
            // Get a count of the results in the list as we need to display all (matching the underlying list)
            if (this.NumericResults.Count != (result.StreamResults.Count * WlanStreamPowerMeas.ResultsPerStream))
            {
                // A count mismatch means the row list was built for a different number of streams,
                // so the caller has to rebuild it.
                return false;
            }

            // The count alone is not enough. The same number of streams could carry different
            // stream numbers, so each stream number is checked as well.
            foreach (WlanStreamPowerStreamResult streamResult in result.StreamResults)
            {
                // ResultExistsForStream is not shown here. It is expected to look up rows by the
                // StreamNumber carried on each StreamNumericResult.
                if (!this.ResultExistsForStream(streamResult.StreamNumber))
                {
                    // One missing stream number is enough to make the caller rebuild the whole
                    // list.
                    return false;
                }
            }

            // passed the test
            return true;
        }
    }
}
