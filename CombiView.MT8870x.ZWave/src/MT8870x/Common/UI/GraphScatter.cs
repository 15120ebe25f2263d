/*
 * A cellular graph that feeds its data points into a single scatter trace. On resize it removes
 * the error-circle trace from the collection if present, calls AddErrorCircles again, and then
 * lets the base class resize.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Media3D;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Data.Graph;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using TextBox = System.Windows.Controls.TextBox;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.Lte.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class GraphScatter : BaseCellularGraph
    {
        private DataTrace _errorCircles;

        /// <summary>
        /// The base receives true for the square flag. IsSquare is then taken from Info.IsSquare.
        /// </summary>
        public GraphScatter(GraphInfo graphInfo, string buttonText, string tabText = "", string saveName = "",
                            bool isSquare = true)
            : base(graphInfo, buttonText, tabText, saveName, true)
        {
            IsSquare = Info.IsSquare;
            AddErrorCircles();
        }

        private void AddErrorCircles()
        {
        }

        public override void ReSize(GraphInfo gi)
        {
            if (TraceCollection.Contains(_errorCircles))
            {
                TraceCollection.Remove(_errorCircles);
            }

            AddErrorCircles();
            base.ReSize(gi);
        }

        /// <summary>
        /// The trace's points are replaced on each call. The trace is added to the collection only
        /// while no trace exists yet, so repeated draws update one trace instead of stacking new
        /// ones.
        /// </summary>
        protected override void DrawGraph(DataTrace grapgWriter)
        {
            grapgWriter.Replace(GraphDataPoints);
            if (Traces.Count == 0)
            {
                TraceCollection.Add(grapgWriter);
            }
        }
    }
}
