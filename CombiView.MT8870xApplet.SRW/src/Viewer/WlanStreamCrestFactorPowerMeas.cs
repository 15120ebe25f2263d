using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;

using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Defines the Crest Factor Measurement that is shown in the WLAN Stream Power test configuration.
    /// </summary>
    public class WlanStreamCrestFactorPowerMeas : BaseSegmentMeasurement
    {
        /// <summary>
        /// Each stream is expected to contribute two numeric results, so the displayed count must
        /// equal twice the number of stream results for the display to be considered current.
        /// </summary>
        private const int ResultsPerStream = 2;
        private const string CrestFactorMeasName = "Stream {0} Crest Factor (dB)";
        /// <summary>
        /// Placeholders are always shown for streams 1 through this value, whatever number of
        /// streams the instrument later reports.
        /// </summary>
        private const int MaxNumberOfStreams = 4;

        private WlanStreamPowerMeasurement streamPowerMeasurement;
        private Dispatcher dispatcher;
        private bool usingPlaceholders;
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the WlanStreamCrestFactorPowerMeas class to display
        /// measurement results from the given <see cref="WlanStreamPowerMeasurement"/>.
        /// </summary>
        /// <param name="wlanStreamPowerMeasurement">The <see cref="WlanStreamPowerMeasurement"/> instance
        /// to draw results from. The <see cref="WlanStreamPowerMeasurement.StreamCrestFactorEnabled">StreamCrestFactorEnabled</see>
        /// property specifies whether this measurement is enabled by default.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when <paramref name="wlanStreamPowerMeasurement"/> is null.</exception>
        public WlanStreamCrestFactorPowerMeas(WlanStreamPowerMeasurement wlanStreamPowerMeasurement)
            : base("Stream Crest Factor", wlanStreamPowerMeasurement)
        {
            // Enabled is set before the PropertyChanged handler is attached, so this initial
            // assignment does not write back to the measurement.
            Enabled = wlanStreamPowerMeasurement.StreamCrestFactorEnabled;
            streamPowerMeasurement = wlanStreamPowerMeasurement;

            // This fills the list before any result arrives; while disabled, it leaves the list
            // empty.
            UpdatePlaceHolderResults();

            PropertyChanged += ViewerPropertyChanged;

            // This captures the dispatcher of the constructing thread; UpdateNumericResults later
            // marshals onto it, so the instance must be created on the UI thread.
            dispatcher = Dispatcher.CurrentDispatcher;
        }

        #region IDisposable

        /// <summary>
        /// Cleans up any resources that are held by this instance of WlanStreamCrestFactorPowerMeas.
        /// </summary>
        /// <param name="disposing">True if called from the Dispose() method, to signal that both managed and unmanaged resources should be cleaned up.
        /// False if called from the class finalizer, to signal that only unmanaged resources should be cleaned up.</param>
        protected override void Dispose(bool disposing)
        {
            // The guard makes repeated Dispose calls unhook the handler and call the base only
            // once.
            if (!disposed)
            {
                PropertyChanged -= ViewerPropertyChanged;

                base.Dispose(disposing);
                disposed = true;
            }
        }

        #endregion

        /// <summary>
        /// Updates the collection of INumericResult objects that this instance holds.
        /// </summary>
        /// <remarks>
        /// This class overrides this method to update the results within WlanStreamPowerMeasurement first.
        /// </remarks>
        protected override void UpdateNumericResults()
        {
            // First, copy the results within the base class into UI thread. This is to avoid the
            // cross thread exception when we subscribe to a UI bound data. Invoke causes this copy
            // to be synchronized with the UI update.
            dispatcher.Invoke(DispatcherPriority.Send, new Action(() => UpdateResults()));
            // Second, refresh the local results with what we have just put into it.
            base.UpdateNumericResults();
        }

        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The toggle is written back so the stream power measurement itself knows whether the
            // crest factor is wanted.
            if (e.PropertyName == "Enabled")
            {
                streamPowerMeasurement.StreamCrestFactorEnabled = Enabled;
                UpdatePlaceHolderResults();
            }
        }

        private void UpdateResults()
        {
            // Once placeholders are showing, the list is always rebuilt. Otherwise it is rebuilt
            // only when the shown streams no longer match the result, so steady updates keep the
            // same result objects.
            if (usingPlaceholders || !ResultMatchesDisplay(streamPowerMeasurement.WlanStreamPowerResult))
            {
                ClearNumericResults();

                if (Enabled)
                {
                    AddResults(streamPowerMeasurement.WlanStreamPowerResult);
                    // The flag stays set even after real results are added, so every later update
                    // rebuilds the list.
                    usingPlaceholders = true;
                }
            }
        }

        private void UpdatePlaceHolderResults()
        {
            ClearNumericResults();

            if (Enabled)
            {
                AddPlaceHolderResults();
                usingPlaceholders = true;
            }
        }

        private void AddResults(WlanStreamPowerResult result)
        {
            // When the result holds no streams, the placeholders keep the rows visible and force a
            // rebuild on the next update.
            if (result.StreamResults.Count > 0)
            {
                foreach (WlanStreamPowerStreamResult streamResult in result.StreamResults)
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

        private void AddResult(WlanStreamPowerStreamResult streamResult)
        {
            // The lambda captures streamResult, so the value shown is read from that object each
            // time the row is refreshed.
            this.Add(new StreamNumericResult(string.Format(CrestFactorMeasName, streamResult.StreamNumber),
                                             streamResult.StreamNumber,
                                             () => streamResult.CrestFactor, "{0:F2}"));
        }

        private void AddPlaceHolderResults()
        {
            for (int stream=1;stream<=MaxNumberOfStreams;++stream)
            {
                // A null value getter marks the row as a placeholder with no value.
                this.Add(new StreamNumericResult(string.Format(CrestFactorMeasName, stream), stream, (Func<double>)null, "{0:F2}"));
            }
        }

        private bool ResultMatchesDisplay(WlanStreamPowerResult result)
        {
            // For example, 3 stream results need exactly 6 displayed results; any other count
            // forces a rebuild.
            if (NumericResults.Count != (result.StreamResults.Count * ResultsPerStream))
            {
                return false;
            }

            foreach (WlanStreamPowerStreamResult streamResult in result.StreamResults)
            {
                if (!ResultExistsForStream(streamResult.StreamNumber))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
