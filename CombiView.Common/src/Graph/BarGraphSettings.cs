using System.Windows.Media;

namespace Rendalor.SELNOVAN.CombiView.Graph
{
    /// <summary>Class the encapsulates settings for a bar graph.</summary>
    public class BarGraphSettings
    {
        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="BarGraphSettings"/> class
        /// with the default values.</summary>
        /// <param name="barWidth">The width of the bar in graph point units.</param>
        public BarGraphSettings(double barWidth)
        {
            // Fill is not set here, so it stays null until assigned. The width is in graph point
            // units.
            BarWidth = barWidth;
        }
        #endregion

        #region Public Properties

        /// <summary>Gets or sets the width of a bar in graph points.</summary>
        public double BarWidth { get; set; }

        /// <summary>Gets or sets the brush used to fill the inside of the the bar with.</summary>
        public Brush Fill { get; set; }
        #endregion
    }
}
