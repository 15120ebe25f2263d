using Rendalor.SELNOVAN.CombiView.Graph.LinePlot;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Media;

namespace Rendalor.SELNOVAN.CombiView.Data
{
    /// <summary>This type is a special case of LineTrace that is used for special behaviors when a mask is displayed.</summary>
    public class LimitMask : BaseDataTrace
    {
        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="LimitMask"/> class.</summary>
        public LimitMask()
            : this("LimitMask")
        {
            Settings = new Settings(DecimationAlgorithm.MinMax);
        }

        /// <summary>Initializes a new instance of the <see cref="LimitMask"/> class.</summary>
        /// <param name="title">The trace title.</param>
        public LimitMask(string title)
            : base(title, new Pen(Brushes.Red, 1.0), "LinePlot")
        {
            // The parameterless constructor reaches this line through this("LimitMask"). Masks use
            // MinMax decimation rather than none.
            Settings = new Settings(DecimationAlgorithm.MinMax);
        }

        #endregion
    }
}
