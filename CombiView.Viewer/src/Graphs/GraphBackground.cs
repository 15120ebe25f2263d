namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs
{
    using System;
    using System.Windows;
    using System.Windows.Media;

    using Rendalor.SELNOVAN.CombiView.Graph;
    using Rendalor.SELNOVAN.CombiView.UI;

    /// <summary>
    /// GraphCanvasPane background rectangle visual.  Has a fill and a border, and is drawn as a square
    /// when the graph size asks for one.
    /// </summary>
    public class GraphBackground : VisualFrameworkElement
    {
        #region Private Data Members

        /// <summary>
        /// Graph size, used to determine whether to use a square rect.
        /// </summary>
        private GraphSize graphSize;

        /// <summary>
        /// The fill brush.
        /// </summary>
        private Brush color;

        /// <summary>
        /// The border brush.
        /// </summary>
        private Brush border;

        /// <summary>
        /// Border thickness of the rect.
        /// </summary>
        private double borderThickness;

        /// <summary>
        /// Border pen, initialized with provided brush and set thickness.
        /// </summary>
        private Pen pen;

        #endregion

        /// <summary>
        /// Create a new GraphBackground around a graph size.
        /// </summary>
        /// <param name="graphSize">Graph size.</param>
        /// <param name="color">Fill color.</param>
        /// <param name="border">Border paint.</param>
        /// <param name="borderThickness">Border width.</param>
        public GraphBackground(GraphSize graphSize, Brush color, Brush border, double borderThickness)
        {
            // Snapping and layout rounding keep the border on whole device pixels so thin borders
            // are not blurred across two pixels.
            this.SnapsToDevicePixels = true;
            this.UseLayoutRounding = true;

            this.graphSize = graphSize;
            this.color = color;
            // Freeze makes the caller's brush read-only from here on, so later changes to it
            // through that reference will throw; the caller keeps no way to recolour this
            // background.
            this.color.Freeze();
            this.border = border;
            this.border.Freeze();
            this.borderThickness = borderThickness;

            // The pen is built once from the values passed in here, so the border brush and
            // thickness are fixed for the life of this element.
            this.pen = new Pen(this.border, this.borderThickness);

            // Freeze the Pen to save memory.
            this.pen.Freeze();
        }

        /// <summary>
        /// Gets the graph size.
        /// </summary>
        internal GraphSize GraphSize
        {
            get
            {
                return this.graphSize;
            }
        }

        /// <summary>
        /// Replaces old graph size with a new one.  Visual dirtied so that the rect in OnRender is
        /// recalculated appropriately.
        /// </summary>
        /// <param name="newGraphSize">New graph size.</param>
        internal void UpdateGraphSize(GraphSize newGraphSize)
        {
            this.graphSize = newGraphSize;
            // Only the rendered rectangle depends on the graph size, so a visual invalidation is
            // enough and no new layout pass is requested.
            this.InvalidateVisual(); // Update the render.
        }
        
        /// <summary>
        /// Draws the rectangle over the render size, squared off when the graph size is square.
        /// </summary>
        /// <param name="dc">DrawingContext to draw to.</param>
        protected override void OnRender(DrawingContext dc)
        {
            base.OnRender(dc);

            double width = this.RenderSize.Width;
            double height = this.RenderSize.Height;

            if (this.graphSize.IsSquare)
            {
                // Use the shorter side so the square always fits inside the render area, e.g.
                // 300x200 gives a 200x200 square anchored at the top-left corner.
                width = Math.Min(this.RenderSize.Width, this.RenderSize.Height);
                height = width;
            }

            // The rectangle starts at the element origin, and the pen straddles its edges, so half
            // the border thickness is drawn outside the bounds.
            dc.DrawRectangle(this.color, this.pen, new Rect(0, 0, width, height));
        }
    }
}
