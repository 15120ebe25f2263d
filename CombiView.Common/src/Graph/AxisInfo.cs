using System;
using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;

namespace Rendalor.SELNOVAN.CombiView.Graph
{
    /// <summary>
    /// Describes one graph axis by its origin, value range and orientation, and owns the tick mark
    /// that builds labels from that range. A StartValue greater than StopValue is accepted here;
    /// each tick mark decides how to treat it.
    /// </summary>
    public class AxisInfo : BindableObject
    {
        #region Fields

        /// <summary>
        /// Stores the origin of the axis.
        /// </summary>
        private Point origin;

        /// <summary>
        /// Stores the starting value of the axis.
        /// </summary>
        private double startValue;

        /// <summary>
        /// Stores the ending (or stopping) value of the axis.
        /// </summary>
        private double stopValue;

        /// <summary>
        /// Stores the orientation of the axis.
        /// </summary>
        private Orientation orientation;

        /// <summary>
        /// Stores title the axis.
        /// </summary>
        private string title;

        /// <summary>
        /// Stores the title orientation of the axis.
        /// </summary>
        private Orientation titleOrientation;

        /// <summary>
        /// Stores the axis tick mark information.
        /// </summary>
        private TickMark tickMark;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisInfo"/> class.
        /// </summary>
        /// <param name="origin">THe origin of the axis.</param>
        /// <param name="startValue">The starting value of the axis.</param>
        /// <param name="stopValue">The ending (or stopping) value of the axis.</param>
        /// <param name="orientation">The axis orientation.</param>
        public AxisInfo(Point origin, double startValue, double stopValue, Orientation orientation)
            : this(origin, startValue, stopValue, orientation, String.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisInfo"/> class.
        /// </summary>
        /// <param name="origin">THe origin of the axis.</param>
        /// <param name="startValue">The starting value of the axis.</param>
        /// <param name="stopValue">The ending (or stopping) value of the axis.</param>
        /// <param name="orientation">The axis orientation.</param>
        /// <param name="title">The title for the axis.</param>
        public AxisInfo(Point origin, double startValue, double stopValue, Orientation orientation, string title)
            : this(origin, startValue, stopValue, orientation, title, orientation)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AxisInfo"/> class.
        /// </summary>
        /// <param name="origin">THe origin of the axis.</param>
        /// <param name="startValue">The starting value of the axis.</param>
        /// <param name="stopValue">The ending (or stopping) value of the axis.</param>
        /// <param name="orientation">The axis orientation.</param>
        /// <param name="title">The title for the axis.</param>
        /// <param name="titleOrientation">The orientation of the axis title.</param>
        public AxisInfo(Point origin, double startValue, double stopValue, Orientation orientation, string title, Orientation titleOrientation)
        {
            // Nothing is validated here, so the range may be reversed, empty or non-finite. The
            // shorter constructors pass an empty title and reuse the axis orientation for the
            // title.
            this.origin = origin;
            this.startValue = startValue;
            this.stopValue = stopValue;
            this.orientation = orientation;
            this.title = title;
            this.titleOrientation = titleOrientation;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the axis tick mark.
        /// </summary>
        /// <value>
        /// The axis tick mark.
        /// </value>
        public TickMark TickMark
        {
            get { return this.tickMark; }
            set
            {
                // The tick mark is stored before Initialize runs so that it receives this axis as
                // its owner. Initialize runs on every assignment, with no equality check. The
                // ticks it builds use StartValue and StopValue as they are at that moment, and
                // later range changes do not rebuild them. A null value throws at the Initialize
                // call.
                this.tickMark = value;
                this.tickMark.Initialize(this);
                this.OnPropertyChanged(() => this.TickMark);
            }
        }

        /// <summary>
        /// Gets or sets the origin of the axis.
        /// </summary>
        /// <value>
        /// The origin of the axis.
        /// </value>
        public Point Origin
        {
            get { return this.origin; }
            set
            {
                // Point compares by X and Y values, so assigning the same coordinates raises no
                // notification.
                if (this.origin != value)
                {
                    this.origin = value;
                    this.OnPropertyChanged(() => this.Origin);
                }
            }
        }

        /// <summary>
        /// Gets or sets the starting value of the axis.
        /// </summary>
        /// <value>
        /// The starting value of the axis.
        /// </value>
        public double StartValue
        {
            get { return this.startValue; }
            set
            {
                // Notifies only on a real change. NaN never equals itself, so assigning NaN raises
                // the notification every time.
                if (this.startValue != value)
                {
                    this.startValue = value;
                    this.OnPropertyChanged(() => this.StartValue);
                }
            }
        }

        /// <summary>
        /// Gets or sets the ending (or stopping) value of the axis.
        /// </summary>
        /// <value>
        /// The ending (or stopping) value of the axis.
        /// </value>
        public double StopValue
        {
            get { return this.stopValue; }
            set
            {
                if (this.stopValue != value)
                {
                    this.stopValue = value;
                    this.OnPropertyChanged(() => this.StopValue);
                }
            }
        }

        /// <summary>
        /// Gets or sets the orientation of the axis.
        /// </summary>
        /// <value>
        /// The orientation of the axis.
        /// </value>
        public Orientation Orientation
        {
            get { return this.orientation; }
            set
            {
                if (this.orientation != value)
                {
                    this.orientation = value;
                    this.OnPropertyChanged(() => this.Orientation);
                }
            }
        }

        /// <summary>
        /// Gets or sets the title for the axis.
        /// </summary>
        /// <value>
        /// The title for the axis.
        /// </value>
        public string Title
        {
            get { return this.title; }
            set
            {
                // Titles compare by value, and null and empty count as different titles.
                if (this.title != value)
                {
                    this.title = value;
                    this.OnPropertyChanged(() => this.Title);
                }
            }
        }

        /// <summary>
        /// Gets or sets the orientation of the axis title.
        /// </summary>
        /// <value>
        /// The orientation of the axis.
        /// </value>
        public Orientation TitleOrientation
        {
            get { return this.titleOrientation; }
            set
            {
                if (this.titleOrientation != value)
                {
                    this.titleOrientation = value;
                    this.OnPropertyChanged(() => this.TitleOrientation);
                }
            }
        }

        #endregion
    }
}
