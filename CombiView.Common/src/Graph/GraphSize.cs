using System.Windows;

namespace Rendalor.SELNOVAN.CombiView.Graph
{
	/// <summary>
	/// A graph rectangle in graph units, given by two corners. Y grows upward, so Top is the
	/// top-right Y and Bottom the bottom-left Y. For example, bottom-left (0, 0) and top-right (10,
	/// 5) give Width 10, Height 5, TopLeft (0, 5) and BottomRight (10, 0).
	/// </summary>
	public class GraphSize
	{
		#region Fields

		/// <summary>
		/// Stores the graph position of the bottom-left of the graph.
		/// </summary>
		private Point bottomLeft;

		/// <summary>
		/// Stores the graph position of the top-right of the graph.
		/// </summary>
		private Point topRight;

		/// <summary>
		/// Stores if the graph is square.
		/// </summary>
		private bool isSquare;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="GraphSize"/> class.
		/// </summary>
		/// <param name="bottomLeft">The graph position of the bottom-left of the graph.</param>
		/// <param name="topRight">The graph position of the top-right of the graph.</param>
		/// <param name="isSquare">A value indicating whether the graph is square.</param>
		public GraphSize(Point bottomLeft, Point topRight, bool isSquare)
        {
            // The corners are neither ordered nor checked, so swapped corners give a negative
            // Width or Height.
            this.bottomLeft = bottomLeft;
            this.topRight = topRight;
			this.isSquare = isSquare;
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="GraphSize"/> class.
		/// </summary>
		/// <param name="bottomLeft">The graph position of the bottom-left of the graph.</param>
		/// <param name="topRight">The graph position of the top-right of the graph.</param>
		public GraphSize(Point bottomLeft, Point topRight)
			: this(bottomLeft, topRight, false)
        {
		}

		#endregion

		#region Methods

		/// <summary>
		/// Gets or sets a value indicating whether the graph is square.
		/// </summary>
		/// <value>Value <c>true</c> if the graph is square; otherwise <c>false</c>.</value>
		public bool IsSquare
        {
            get { return this.isSquare; }
            set
            {
                if (value != this.isSquare)
                {
                    // The flag is only stored: nothing here adjusts the corners, and no
                    // notification is raised.
                    this.isSquare = value;
                }
            }
        }

		/// <summary>
		/// Gets the width of the graph..
		/// </summary>
		/// <value>
		/// The width of the graph.
		/// </value>
		public double Width
		{
			get { return topRight.X - bottomLeft.X; }
		}

		/// <summary>
		/// Gets the height of the graph.
		/// </summary>
		/// <value>
		/// The height of the graph.
		/// </value>
		public double Height
		{
			get { return topRight.Y - bottomLeft.Y; }
		}

        /// <summary>
        /// Gets the left edge position in graph units.
        /// </summary>
        /// <value>
        /// The left position.
        /// </value>
        public double Left
        {
            get { return bottomLeft.X; }
        }

        /// <summary>
        /// Gets the right edge position in graph units.
        /// </summary>
        /// <value>
        /// The right position.
        /// </value>
        public double Right
        {
            get { return topRight.X; }
        }

        /// <summary>
        /// Gets the top edge position in graph units.
        /// </summary>
        /// <value>
        /// The top position.
        /// </value>
        public double Top
        {
            get { return topRight.Y; }
        }

        /// <summary>
        /// Gets the bottom edge position in graph units.
        /// </summary>
        /// <value>
        /// The bottom position.
        /// </value>
        public double Bottom
        {
            get { return bottomLeft.Y; }
        }

        /// <summary>
        /// Gets the graph position of the bottom-left of the graph.
        /// </summary>
        /// <value>
        /// The graph position of the bottom-left of the graph.
        /// </value>
        public Point BottomLeft
		{
			get { return bottomLeft; }
		}

		/// <summary>
		/// Gets the graph position of the top-left of the graph.
		/// </summary>
		/// <value>
		/// The graph position of the top-left of the graph.
		/// </value>
		public Point TopLeft
		{
            // Built on each read from the two stored corners.
            get { return new Point(bottomLeft.X, topRight.Y); }
		}

		/// <summary>
		/// Gets the graph position of the top-right of the graph.
		/// </summary>
		/// <value>
		/// The graph position of the top-right of the graph.
		/// </value>
		public Point TopRight
		{
			get { return topRight; }
		}

		/// <summary>
		/// Gets the graph position of the bottom-right of the graph.
		/// </summary>
		/// <value>
		/// The graph position of the bottom-right of the graph.
		/// </value>
		public Point BottomRight
		{
            get { return new Point(topRight.X, bottomLeft.Y); }
		}
		#endregion
	}
}
