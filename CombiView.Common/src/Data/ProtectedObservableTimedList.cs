using System;
using Rendalor.SELNOVAN.CombiView.Interfaces.CaptureTrace;

namespace Rendalor.SELNOVAN.CombiView.Data
{
    /// <summary>
    /// An observable list of timed items.
    /// </summary>
    public abstract class ProtectedObservableTimedList<TItem> : ProtectedObservableList<TItem>, ITimedObject where TItem : ITimedObject, IDisposable
    {
        /// <summary>
        /// Gets the total time.
        /// </summary>
        /// <value>The total time.</value>
        public double TotalTime
        {
            // Sums the durations of all items, so gaps between items are not counted and EndTime
            // equals StartTime plus busy time only. An empty list gives 0.
            get
            {
                double totalTime = 0;
                foreach (TItem containedItem in this.Items)
                {
                    ITimedObject timedObject = containedItem;
                    totalTime += timedObject.TotalTime;
                }

                return totalTime;
            }
        }

        /// <summary>
        /// Gets the start time.
        /// </summary>
        public double StartTime
        {
            get
            {
                double startTime = 0;
                // Uses the first item's start time as the list's start, assuming items are kept in
                // time order; an empty list starts at 0.
                if (this.Items.Count > 0)
                {
                    startTime = this.Items[0].StartTime;
                }

                return startTime;
            }
        }

        /// <summary>
        /// Gets the end time.
        /// </summary>
        public double EndTime 
        { 
            get 
            { 
                return this.StartTime + this.TotalTime;
            }
        }
    }
}
