using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Rendalor.SELNOVAN.CombiView.Interfaces.CaptureTrace;

namespace Rendalor.SELNOVAN.CombiView.Data
{
    /// <summary>
    /// Class BaseTraceInfo
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Interface must have IDisposable")]
    public abstract class BaseTraceInfo : ProtectedObservableTimedList<ISegmentInfo>, ITraceInfo
    {
        /// <summary>
        /// The _capture time
        /// </summary>
        private double captureTime;

        /// <summary>
        /// The _capture offset
        /// </summary>
        private double captureOffset;

        /// <summary>
        /// The _capture is running
        /// </summary>
        private bool captureIsRunning;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseTraceInfo" /> class.
        /// </summary>
        protected BaseTraceInfo()
            : this(false) 
        { 
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseTraceInfo" /> class.
        /// </summary>
        /// <param name="multipleSegmentSelectionAllowed">
        /// if set to <c>true</c> [multiple segment selection allowed].
        /// </param>
        protected BaseTraceInfo(bool multipleSegmentSelectionAllowed)
        {
            // Fixed at construction; there is no public setter.
            this.IsMultiSegmentSelectionAllowed = multipleSegmentSelectionAllowed;
        }

        /// <summary>
        /// Gets or sets the capture time.
        /// </summary>
        public double CaptureTime
        {
            get
            {
                return this.captureTime;
            }

            set
            {
                if (value != this.captureTime)
                {
                    this.captureTime = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("CaptureTime"));
                }
            }
        }
        
        /// <summary>
        /// Gets or sets the amount of pre-trigger content.
        /// </summary>
        /// <value>
        /// The capture offset.
        /// </value>
        public double CaptureOffset
        {
            get { return this.captureOffset; }
            set 
            {
                if (value != this.captureOffset)
                {
                    this.captureOffset = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("CaptureOffset"));
                }
            }
        }

        /// <summary>
        /// Gets or sets information about whether this capture is currently running.
        /// </summary>
        /// <value><c>true</c> if [capture is running]; otherwise, <c>false</c>.</value>
        public bool CaptureIsRunning
        {
            get 
            {
                return this.captureIsRunning; 
            }

            set 
            {
                if (value != this.captureIsRunning)
                {
                    this.captureIsRunning = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("CaptureIsRunning"));
                }
            }
        }
        
        /// <summary>
        /// Gets a value indicating whether this instance can have more than one selected segment.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance [is multi segment selection allowed]; otherwise, <c>false</c>.
        /// </value>
        public bool IsMultiSegmentSelectionAllowed { get; private set; }

        /// <summary>
        /// Replaces the specified items.
        /// </summary>
        /// <param name="newItems">The items.</param>
        protected override void Replace(ICollection<ISegmentInfo> newItems)
        {
            // Indexes are set only after the base call, because IndexOf needs the items already in
            // the list.
            base.Replace(newItems);
            foreach (ISegmentInfo item in newItems)
            {
                this.SetSegmentIndex(item);
            }
        }

        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        protected override void Add(ISegmentInfo item)
        {
            base.Add(item);
            this.SetSegmentIndex(item);
        }

        /// <summary>
        /// Inserts the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="item">The item.</param>
        protected override void Insert(int index, ISegmentInfo item)
        {
            // The inserted item and all items shifted behind it get their new index.
            base.Insert(index, item);
            foreach (ISegmentInfo segment in this)
            {
                this.SetSegmentIndex(segment);
            }
        }

        /// <summary>
        /// Sets the index of the segment.
        /// </summary>
        /// <param name="item">The item.</param>
        private void SetSegmentIndex(ISegmentInfo item)
        {
            // Every segment must derive from BaseSegmentInfo; any other ISegmentInfo gives null
            // and throws NullReferenceException. Duplicate references all get the first position.
            BaseSegmentInfo baseSegmentInfo = item as BaseSegmentInfo;
            baseSegmentInfo.Index = this.IndexOf(item);
        }
    }
}
