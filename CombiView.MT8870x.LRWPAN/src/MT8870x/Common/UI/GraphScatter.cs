/*
 * A scatter graph built on BaseCellularGraph. Each draw replaces the points of a single data
 * trace.
 */
using System.Windows;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class GraphScatter : BaseCellularGraph
    {
        public GraphScatter(GraphInfo graphInfo, string buttonText, string tabText = "", string saveName = "", bool isSquare = true)
            : base(graphInfo, buttonText, tabText, saveName, true)
        {
            // The square setting is taken from the GraphInfo held by the base.
            IsSquare = Info.IsSquare;
            
            AddErrorCircles();
        }

        DataTrace _errorCircles;

        void AddErrorCircles()
        {
        }

        /// <summary>
        /// サイズ変更できるように、消してから再追加.
        /// </summary>
        /// <param name="gi"></param>
        public override void ReSize(GraphInfo gi)
        {
            if (TraceCollection.Contains(_errorCircles))
            {
                TraceCollection.Remove(_errorCircles);
            }

            AddErrorCircles();

            base.ReSize(gi);
        }

        protected override void DrawGraph(DataTrace grapgWriter)
        {
            // The trace is added to the collection only while Traces is empty, so later draws
            // refresh the same trace instead of adding another one.
            grapgWriter.Replace(GraphDataPoints);

            if (Traces.Count == 0)
            {
                TraceCollection.Add(grapgWriter);
            }
        }
    }
}
