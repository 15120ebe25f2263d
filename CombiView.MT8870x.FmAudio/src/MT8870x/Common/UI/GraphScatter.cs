/*
 * Scatter-style graph built on BaseCellularGraph. Its constructor copies IsSquare from the graph
 * settings. Before a resize it removes the _errorCircles trace from the trace collection if
 * present, then runs the base resize. DrawGraph loads GraphDataPoints into the trace it is given
 * and adds that trace only when the graph has none yet.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;

    using Rendalor.SELNOVAN.CombiView.Data;
    using Rendalor.SELNOVAN.CombiView.Graph;
    using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
    using Rendalor.SELNOVAN.CombiView.UI;

    public class GraphScatter : BaseCellularGraph
    {
        private DataTrace _errorCircles;

        public GraphScatter(GraphInfo graphInfo, string buttonText, string tabText = "", string saveName = "", bool isSquare = true) : base(graphInfo, buttonText, tabText, saveName)
        {
            this.IsSquare = this.Info.IsSquare;

            this.AddErrorCircles();
        }

        private void AddErrorCircles()
        {
        }

        public override void ReSize(GraphInfo gi)
        {
            // Removed only when present, so a missing trace causes no change.
            if (this.TraceCollection.Contains(this._errorCircles))
            {
                this.TraceCollection.Remove(this._errorCircles);
            }

            this.AddErrorCircles();
            base.ReSize(gi);
        }
        
        protected override void DrawGraph(DataTrace grapgWriter)
        {
            grapgWriter.Replace(this.GraphDataPoints);
            // The trace is added once; later draws just replace its points.
            if (this.Traces.Count == 0)
                this.TraceCollection.Add(grapgWriter);
        }
    }
}
