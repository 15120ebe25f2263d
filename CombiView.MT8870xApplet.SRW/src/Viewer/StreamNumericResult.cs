namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using System;

    /// <summary>
    /// Stream Specific Measurement
    /// </summary>
    public class StreamNumericResult : BaseNumericResult
    {
        /// <summary>
        /// The Stream Number of the Stream
        /// </summary>
        private int streamNumber;

        /// <summary>
        /// Initializes a new instance of the StreamNumericResult class.
        /// </summary>
        /// <param name="name">the name for this numeric result</param>
        /// <param name="streamNumber">The Stream Number for this measurement</param>
        /// <param name="propertyToRead">the method for retrieving the result</param>
        /// <param name="formatString">the format string to display the result with</param>
        public StreamNumericResult(string name, int streamNumber, Func<double> propertyToRead, string formatString)
            : this(name, streamNumber, propertyToRead, null, null, null, 1, null, null, null, null, formatString)
        {
        }

        /// <summary>
        /// Initializes a new instance of the StreamNumericResult class.
        /// </summary>
        /// <param name="name">the name for this numeric result</param>
        /// <param name="streamNumber">The Stream Number for this measurement</param>
        /// <param name="resultPropertyToRead">the method for retrieving the current result</param>
        /// <param name="avgResultPropertyToRead">the method for retrieving the average result</param>
        /// <param name="minResultPropertyToRead">the method for retrieving the minimum result</param>
        /// <param name="maxResultPropertyToRead">the method for retrieving the maximum result</param>
        /// <param name="scaleFactor">the scale factor (commonly 100 or 1)</param>
        /// <param name="upperLimitPropertyToRead">the method for retrieving the upper limit, or null if no upper limit</param>
        /// <param name="lowerLimitPropertyToRead">the method for retrieving the lower limit, or null if no lower limit</param>
        /// <param name="upperLimitPassPropertyToRead">the method for retrieving the upper limit, or null if no upper limit</param>
        /// <param name="lowerLimitPassPropertyToRead">the method for retrieving the lower limit, or null if no lower limit</param>
        /// <param name="formatString">the format string to display the result with</param>
        public StreamNumericResult(string name, int streamNumber, Func<double> resultPropertyToRead, Func<double> avgResultPropertyToRead, Func<double> minResultPropertyToRead, Func<double> maxResultPropertyToRead, double scaleFactor, Func<double> upperLimitPropertyToRead, Func<double> lowerLimitPropertyToRead, Func<bool> upperLimitPassPropertyToRead, Func<bool> lowerLimitPassPropertyToRead, string formatString)
            : base(name, resultPropertyToRead, avgResultPropertyToRead, minResultPropertyToRead, maxResultPropertyToRead, scaleFactor, upperLimitPropertyToRead, lowerLimitPropertyToRead, upperLimitPassPropertyToRead, lowerLimitPassPropertyToRead, formatString)
        {
            // The stream number is held separately from the name so the viewer can match rows to
            // streams without parsing the formatted name.
            this.streamNumber = streamNumber;
        }

        /// <summary>
        /// Gets the Stream Number for this Measurement
        /// </summary>
        public int StreamNumber
        {
            // This is read-only, so the number set at construction stays fixed for the life of the
            // row.
            get { return this.streamNumber; }
        }
    }
}
