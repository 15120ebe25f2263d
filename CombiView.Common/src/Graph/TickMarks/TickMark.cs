using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Rendalor.SELNOVAN.CombiView.Graph.TickMarks
{
    /// <summary>
    /// An abstract class for tick marks on the graph.
    /// </summary>
    public abstract class TickMark : BindableObject, IEnumerable<TickValue>
    {
        private string defaultTickFormat;

        /// <summary>
        /// Stores the placement of the tick marks relative to the graph.
        /// </summary>
        private Placement placement;

        /// <summary>
        /// Stores the tick marks.
        /// </summary>
        private IList<TickValue> tickValues;

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TickMark"/> class.
        /// </summary>
        protected TickMark() : this(string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TickMark"/> class.
        /// </summary>
        /// <param name="defaultTickFormat">The default format to apply to the tick marks, 
        /// if no other specific tick mark formatting is provided.</param>
        protected TickMark(string defaultTickFormat)
        {
            // Defaults: ticks are placed Below, the list starts empty and is never replaced, and
            // the format is the one passed in, which is empty for the parameterless constructor.
            this.placement = Placement.Below;
            this.tickValues = new List<TickValue>();
            this.defaultTickFormat = defaultTickFormat;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the placement of the tick marks, relative to the graph.
        /// </summary>
        /// <value>
        /// The placement of the tick marks, relative to the graph.
        /// </value>
        public Placement Placement
        {
            get { return this.placement; }
            set
            {
                if (this.placement != value)
                {
                    this.placement = value;
                    this.OnPropertyChanged(() => this.Placement);
                }
            }
        }

        /// <summary>
        /// Gets the default format to apply to the tick marks.
        /// </summary>
        /// <value>
        /// The default format to apply to the tick marks.
        /// </value>
        protected string DefaultTickFormat
        {
            get { return this.defaultTickFormat; }
        }

        /// <summary>
        /// Gets the tick marks.
        /// </summary>
        /// <value>
        /// The tick marks on the axis.
        /// </value>
        protected IList<TickValue> TickValues
        {
            // Derived classes fill this list. The enumerators walk this same list, so ticks come
            // out in the order they were added.
            get { return this.tickValues; }
        }
        
        /// <summary>
        /// Gets the axis information.
        /// </summary>
        /// <value>
        /// The axis information.
        /// </value>
        protected AxisInfo AxisInfo
        {
            get;
            private set;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes the tick mark with the given axis information.
        /// </summary>
        /// <param name="axisInfo">The axis information.</param>
        public virtual void Initialize(AxisInfo axisInfo)
        {
            // Overrides call this first so that AxisInfo is set before they read the range. The
            // AxisInfo.TickMark setter calls it on every assignment.
            this.AxisInfo = axisInfo;
        }

        /// <summary>
        /// Returns an enumerator that iterates through the collection.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.Collections.Generic.IEnumerator`1"/> that can be used to iterate through the collection.
        /// </returns>
        public IEnumerator<TickValue> GetEnumerator()
        {
            // Enumerates the live list, so adding ticks during enumeration makes the enumerator
            // throw.
            return this.tickValues.GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
        /// </returns>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.tickValues.GetEnumerator();
        }
        #endregion
    }
}
