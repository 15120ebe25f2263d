using System.Windows.Media;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs.Plotters
{
    /// <summary>
    /// Needed by the Plotters.
    /// </summary>
    public class AliasedDrawingVisual : DrawingVisual
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AliasedDrawingVisual"/> class.
        /// </summary>
        public AliasedDrawingVisual()
        {
            // Edges are drawn without anti-aliasing, so thin plot lines stay sharp instead of
            // blurring across neighbouring pixels.
            this.VisualEdgeMode = EdgeMode.Aliased;
        }
    }
}
