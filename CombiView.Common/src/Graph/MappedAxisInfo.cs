using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;

namespace Rendalor.SELNOVAN.CombiView.Graph
{
	/// <summary>
	/// Axis whose range is stored unchanged. Its labels come from a MappedTickMark, which shows
	/// mapped values in place of positions.
	/// </summary>
	public class MappedAxisInfo : AxisInfo
	{
		#region Constructors

		/// <summary>
        /// Initializes a new instance of the <see cref="MappedAxisInfo"/> class.
        /// </summary>
        public MappedAxisInfo(Point origin, double startValue, double stopValue, Orientation orientation, string title, Orientation titleOrientation)
            : base(origin, startValue, stopValue, orientation, title, titleOrientation)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the axis tick mark information.
        /// </summary>
        /// <value>
        /// The axis tick mark information.
        /// </value>
        public new MappedTickMark TickMark
        {
            // Returns null when the stored tick mark is of another kind.
            get
            {
                // If the tick mark is null or is not a MappedTickMark,
                // then we want it to be null, so this is acceptable.
                return base.TickMark as MappedTickMark;
            }
            set
            {
                base.TickMark = value;
            }
        }

        #endregion
	}
}
