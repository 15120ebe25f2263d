using Rendalor.SELNOVAN.CombiView.Graph.LinePlot;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;

namespace Rendalor.SELNOVAN.CombiView.Data
{
    /// <summary>Encapsulates data for a limit line on a graph.</summary>
    public class LimitLine : BaseDataTrace
    {
        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="LimitLine"/> class.</summary>
        /// <param name="title">The trace title.</param>
        /// <param name="start">The start point.</param>
        /// <param name="stop">The stop point.</param>
        public LimitLine(string title, Point start, Point stop)
            : base(title, new Pen(Brushes.Red, 1.0), "LimitLinePlot")
        {
            // Start is read from index 0 and Stop from index 1, so the two points must be added in
            // this order.
            Add(start);
            Add(stop);
            // Decimation is turned off for this two-point line.
            Settings = new Settings(DecimationAlgorithm.None);
        }

        /// <summary>Initializes a new instance of the <see cref="LimitLine"/> class.</summary>
        /// <param name="title">The trace title.</param>
        /// <param name="start">The start point.</param>
        /// <param name="length">The length of the line.</param>
        public LimitLine(string title, Point start, double length)
            : base(title, new Pen(Brushes.Red, 1.0), "LinePlot")
        {
            Add(start);
            // The line is horizontal: the stop point keeps the start Y. For example, start (2, 5)
            // with length 3 gives stop (5, 5), and a negative length puts the stop to the left.
            Add(new Point(start.X + length, start.Y));
            Settings = new Settings(DecimationAlgorithm.None);
        }

        #endregion

        #region Public Properties

        /// <summary>Gets or sets the start point of the line.</summary>
        public Point Start
        {
            get
            {
                return this[0];
            }

            set
            {
                this[0] = value;
            }
        }

        /// <summary>Gets or sets the stop point of the line.</summary>
        public Point Stop
        {
            get
            {
                return this[1];
            }

            set
            {
                this[1] = value;
            }
        }
        #endregion
    }
}
