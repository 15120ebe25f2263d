namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using System;
    using System.Windows.Threading;
    using Rendalor.SELNOVAN.CombiView.Data;
    using Rendalor.SELNOVAN.CombiView.Interfaces.UI;

    /// <summary>
    /// Allows automatic population of numeric result values from a function.
    /// </summary>
    public class BaseNumericResult : NumericResult, IUpdatableNumericResult
    {
        /// <summary>
        /// Each reader below may be null. A null reader means that value is never read or written
        /// by UpdateResult.
        /// </summary>
        private Func<double> resultPropertyToRead;
        private Func<double> avgResultPropertyToRead;
        private Func<double> maxResultPropertyToRead;
        private Func<double> minResultPropertyToRead;
        private Func<double> upperLimitPropertyToRead;
        private Func<double> lowerLimitPropertyToRead;
        private Func<bool> upperLimitPassPropertyToRead;
        private Func<bool> lowerLimitPassPropertyToRead;
        /// <summary>
        /// The scale factor multiplies only the four result values, never the limits. For example,
        /// a reading of 0.05 with a factor of 100 shows as 5.
        /// </summary>
        private double scaleFactor;
        /// <summary>
        /// Used to invoke methods on the appropriate Threads
        /// </summary>
        /// <remarks><para>Required because the data is updated on a backround worker thread.</para></remarks>
        private Dispatcher dispatcher;
        
        /// <summary>
        /// Initializes a new instance of the NumericMeasurement class.
        /// </summary>
        /// <param name="name">the name for this numeric result</param>
        /// <param name="propertyToRead">the method for retrieving the result</param>
        /// <param name="formatString">the format string to display the result with</param>
        public BaseNumericResult(string name, Func<double> propertyToRead, string formatString)
            : this(name, propertyToRead, 1, null, null, null, null, formatString)
        {
        }

        /// <summary>
        /// When this is true, pass or fail is set even when no numeric result has been found. Only
        /// the pass/fail-only constructor sets it.
        /// </summary>
        private bool displayPassFail;
        /// <summary>
        /// Initializes a new instance of the NumericMeasurement class.
        /// </summary>
        /// <param name="name">the name for this numeric result</param>
        /// <param name="upperLimitPassPropertyToRead">the method for retrieving the upper limit pass state, or null if no upper limit</param>
        /// <param name="lowerLimitPassPropertyToRead">the method for retrieving the lower limit pass state, or null if no lower limit</param>
        /// <param name="bValid">whether the pass/fail state is displayed even without a numeric result</param>
        public BaseNumericResult(string name, Func<bool> upperLimitPassPropertyToRead, 
            Func<bool> lowerLimitPassPropertyToRead, bool bValid)
            :
            this(name, null, null, null, null, 1, null, null, upperLimitPassPropertyToRead,
            lowerLimitPassPropertyToRead, "{0:F0}")
        {
            // This assignment runs after the chained constructor, so it is the final value seen by
            // UpdateResult.
            displayPassFail = bValid;
        }

        /// <summary>
        /// Initializes a new instance of the NumericMeasurement class.
        /// </summary>
        /// <param name="name">the name for this numeric result</param>
        /// <param name="resultPropertyToRead">the method for retrieving the current result</param>
        /// <param name="scaleFactor">the scale factor (commonly 100 or 1)</param>
        /// <param name="upperLimitPropertyToRead">the method for retrieving the upper limit, or null if no upper limit</param>
        /// <param name="lowerLimitPropertyToRead">the method for retrieving the lower limit, or null if no lower limit</param>
        /// <param name="upperLimitPassPropertyToRead">the method for retrieving the upper limit, or null if no upper limit</param>
        /// <param name="lowerLimitPassPropertyToRead">the method for retrieving the lower limit, or null if no lower limit</param>
        /// <param name="formatString">the format string to display the result with</param>
        public BaseNumericResult(string name, Func<double> resultPropertyToRead = null, double scaleFactor = 1, Func<double> upperLimitPropertyToRead = null, Func<double> lowerLimitPropertyToRead = null, Func<bool> upperLimitPassPropertyToRead = null, Func<bool> lowerLimitPassPropertyToRead = null, string formatString = "{0:F3}")
            : this(name, resultPropertyToRead, null, null, null, scaleFactor, upperLimitPropertyToRead, 
            lowerLimitPropertyToRead, upperLimitPassPropertyToRead, lowerLimitPassPropertyToRead, formatString)
        {
        }


        /// <summary>
        /// Initializes a new instance of the NumericMeasurement class.
        /// </summary>
        /// <param name="name">the name for this numeric result</param>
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
        public BaseNumericResult(string name, Func<double> resultPropertyToRead, Func<double> avgResultPropertyToRead, Func<double> minResultPropertyToRead, Func<double> maxResultPropertyToRead, double scaleFactor, Func<double> upperLimitPropertyToRead = null, Func<double> lowerLimitPropertyToRead = null, Func<bool> upperLimitPassPropertyToRead = null, Func<bool> lowerLimitPassPropertyToRead = null, string formatString = "{0:F3}")
            : base(name)
        {
            this.scaleFactor = scaleFactor;
            this.resultPropertyToRead = resultPropertyToRead;
            this.avgResultPropertyToRead = avgResultPropertyToRead;
            this.maxResultPropertyToRead = maxResultPropertyToRead;
            this.minResultPropertyToRead = minResultPropertyToRead;
            this.upperLimitPropertyToRead = upperLimitPropertyToRead;
            this.lowerLimitPropertyToRead = lowerLimitPropertyToRead;
            this.upperLimitPassPropertyToRead = upperLimitPassPropertyToRead;
            this.lowerLimitPassPropertyToRead = lowerLimitPassPropertyToRead;
            // This captures the dispatcher of the thread that builds the row. Rows must therefore
            // be created on the UI thread for Update to marshal back there.
            this.dispatcher = Dispatcher.CurrentDispatcher;
            this.FormatString = formatString;
        }
        /// <summary>
        /// Updates the numeric result values from the result methods
        /// </summary>
        public void Update()
        {
            // Invoke blocks the calling background thread until the UI thread has applied the
            // values, so a caller that reads them afterwards sees them updated.
            dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
            {
                UpdateResult();
            }));
        }

        private void UpdateResult()
        {
            bool upperLimitPass = true;
            bool lowerLimitPass = true;
            bool bValid = false;
            bool bResultFound = false;

            if (resultPropertyToRead != null)
            {
                // Current is assigned before the NaN check, so a NaN reading stays on display
                // unscaled and does not count as a found result.
                this.Current = resultPropertyToRead();
                if (!Double.IsNaN(Current))
                {
                    bResultFound = true;
                    this.Current = this.Current * this.scaleFactor;
                }
            }

            if (avgResultPropertyToRead != null)
            {
                this.Average = avgResultPropertyToRead();
                if (!Double.IsNaN(Average))
                {
                    bResultFound = true;
                    this.Average = this.Average * this.scaleFactor;
                }
            }

            if (maxResultPropertyToRead != null)
            {
                this.Maximum = maxResultPropertyToRead();
                if (!Double.IsNaN(Maximum))
                {
                    bResultFound = true;
                    this.Maximum = this.Maximum * this.scaleFactor;
                }
            }

            if (minResultPropertyToRead != null)
            {
                this.Minimum = minResultPropertyToRead();
                if (!Double.IsNaN(Minimum))
                {
                    bResultFound = true;
                    this.Minimum = this.Minimum * this.scaleFactor;
                }
            }

            // Limits are refreshed only when at least one value is a real number. Otherwise the
            // previous limits stay as they were.
            if (bResultFound == true)
            {
                if (upperLimitPropertyToRead != null)
                {
                    this.UpperLimit = this.upperLimitPropertyToRead();
                }

                if (lowerLimitPropertyToRead != null)
                {
                    this.LowerLimit = this.lowerLimitPropertyToRead();
                }
            }

            // With no result and no displayPassFail, Passed keeps its previous value.
            if (bResultFound || displayPassFail)
            {
                if (upperLimitPassPropertyToRead != null)
                {
                    upperLimitPass = upperLimitPassPropertyToRead();
                    // bValid is set only when a pass reader exists, so with no limit readers
                    // Passed is never written.
                    bValid = true;
                }

                if (lowerLimitPassPropertyToRead != null)
                {
                    lowerLimitPass = lowerLimitPassPropertyToRead();
                    bValid = true;
                }

                if (bValid)
                {
                    // A missing limit counts as passing. For example, an upper reader returning
                    // false with no lower reader gives Passed = false.
                    this.Passed = upperLimitPass && lowerLimitPass;
                }
            }
        }
    }
}
