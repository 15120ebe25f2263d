using System;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet
{
    /// <summary>
    /// Event arguments for the CaptureComplete event.
    /// </summary>
    public sealed class CaptureCompleteEventArgs : EventArgs
    {
        /// <summary>
        /// True if measurement results are available.
        /// </summary>
        private bool measurementResultsAvailable;

        /// <summary>
        /// CaptureCompleteEventArgs constructor.
        /// </summary>
        /// <param name="measurementResultsAvailable">True if measurement results are available.</param>
        public CaptureCompleteEventArgs(bool measurementResultsAvailable)
        {
            // The flag is fixed at construction. A capture can complete with false, meaning there
            // are no results to read.
            this.measurementResultsAvailable = measurementResultsAvailable;
        }

        /// <summary>
        /// Flag indicating if measurement results are available.
        /// </summary>
        public bool MeasurementResultsAvailable
        {
            get { return measurementResultsAvailable; }
        }
    }
}
