using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Rendalor.SELNOVAN.CombiView.Interfaces.CaptureTrace;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;

namespace Rendalor.SELNOVAN.CombiView.Data
{
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly", Justification = "Interface must have IDisposable")]
    public abstract class BaseSegmentInfo : ProtectedObservableTimedList<IPacketInfo>, ISegmentInfo
    {
        /// <summary>
        /// The segment name
        /// </summary>
        private string name;

        /// <summary>
        /// The _sample rate
        /// </summary>
        private double sampleRate;

        /// <summary>
        /// The _selected
        /// </summary>
        private bool selected;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseSegmentInfo"/> class.
        /// </summary>
        protected BaseSegmentInfo()
        {
            // Default rate of 20,000,000 Hz, so one sample takes 50 ns; the named constructors
            // replace it.
            this.sampleRate = 20000000;
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseSegmentInfo"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="sampleRate">The sample rate.</param>
        protected BaseSegmentInfo(string name, double sampleRate)
            : this(name, sampleRate, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseSegmentInfo" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="sampleRate">The sample rate.</param>
        /// <param name="multiplePacketSelectionAllowed">
        /// if set to <c>true</c> [multiple packet selection allowed].
        /// </param>
        protected BaseSegmentInfo(string name, double sampleRate, bool multiplePacketSelectionAllowed)
            : this()
        {
            this.name = name;
            // The parameterless constructor runs first and sets the default, which this value then
            // overwrites.
            this.SampleRate = sampleRate;
            this.IsMultiPacketSelectionAllowed = multiplePacketSelectionAllowed;
        }

        /// <summary>
        /// Gets the name of this segment.
        /// </summary>
        public string Name 
        { 
            get 
            {
                return this.name;
            } 
            
            protected set 
            {
                // Unlike Selected, renaming raises no PropertyChanged.
                this.name = value;
            }
        }

        /// <summary>
        /// Gets the packet sample rate in hz.
        /// </summary>
        public double SampleRate 
        {
            get
            {
                return this.sampleRate;
            }

            private set
            {
                this.sampleRate = value;
            }
        }

        /// <summary>
        /// Gets the index.
        /// </summary>
        /// <value>The index.</value>
        public int Index { get; internal set; }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="BaseSegmentInfo" /> is selected.
        /// </summary>
        /// <value><c>true</c> if selected; otherwise, <c>false</c>.</value>
        public bool Selected
        {
            get
            {
                return this.selected;
            }

            set
            {
                if (this.selected != value)
                {
                    this.selected = value;
                    this.OnPropertyChanged(new PropertyChangedEventArgs("Selected"));
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this packet instance has multiple selection allowed.
        /// </summary>
        /// <value><c>true</c> if this  is multi packet selection allowed; otherwise, <c>false</c>.</value>
        public bool IsMultiPacketSelectionAllowed { get; private set; }

        /// <summary>
        /// Adds the specified item.
        /// </summary>
        /// <param name="item">The item.</param>
        protected override void Add(IPacketInfo item)
        {
            base.Add(item);
            this.SetContainerInfo(item);
        }

        /// <summary>
        /// Inserts the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="item">The item.</param>
        protected override void Insert(int index, IPacketInfo item)
        {
            base.Insert(index, item);
            // Packets after the insert point have shifted, so every Index is refreshed.
            foreach (IPacketInfo packet in this)
            {
                this.SetContainerInfo(packet);
            }
        }

        /// <summary>
        /// Sets the collection of new items to this container.
        /// </summary>
        /// <param name="newItems">The items.</param>
        protected override void Replace(ICollection<IPacketInfo> newItems)
        {
            base.Replace(newItems);
            foreach (IPacketInfo item in newItems)
            {
                this.SetContainerInfo(item);
            }
        }

        /// <summary>
        /// Sets the container information.
        /// </summary>
        /// <param name="item">The item.</param>
        private void SetContainerInfo(IPacketInfo item)
        {
            // Packets must derive from BasePacketInfo, or this throws NullReferenceException. The
            // back-reference to the segment is set together with the index.
            BasePacketInfo basePacketInfo = item as BasePacketInfo;
            basePacketInfo.SegmentContainer = this;
            basePacketInfo.Index = this.IndexOf(item);
        }
    }
}
