using Rendalor.SELNOVAN.CombiView.Graph.ScatterPlot;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Media;

namespace Rendalor.SELNOVAN.CombiView.Data
{
    /// <summary>Encapsulates data for a circle indicating an error location on a graph.</summary>
    public sealed class ErrorCircle : BaseDataTrace
    {
        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="ErrorCircle"/> class.</summary>
        /// <param name="title">The title of the error circle.</param>
        /// <param name="center">The center of the circle.</param>
        /// <param name="radius">The radius of the circle.</param>
        public ErrorCircle(string title, Point center, double radius)
            : base(title, new Pen(Brushes.Red, 1.0), "ScatterPlot")
        {
            // The center is stored as point 0, which the Center property reads and writes, so it
            // must be added before anything indexes the trace.
            Add(center);
            // This assignment goes through the Settings override below, so it must stay a Settings
            // instance or the constructor throws.
            Settings = new Settings(Shape.Circle, radius);
        }

        #endregion

        #region Public Properties

        /// <summary>Gets or sets the center of the circle.</summary>
        public Point Center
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

        #endregion

        #region Public Overrides

        /// <summary>Gets or sets object that contains settings information required to control how the
        /// trace is drawn.</summary>
        public override object Settings
        {
            get
            {
                return base.Settings;
            }

            set
            {
                // The "is" test is also false for null, so assigning null throws ArgumentException
                // as well.
                if (value is Settings)
                {
                    base.Settings = value;
                }
                else
                {
                    throw new ArgumentException("The value must be a Settings object.");
                }
            }
        }

        #endregion
    }

}
