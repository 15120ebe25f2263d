namespace Rendalor.SELNOVAN.CombiView.Graph.LinePlot
{
   /// <summary>
   /// Indicates which algorithm should be used to decimate the data.
   /// </summary>
   public enum DecimationAlgorithm
   {
      /// <summary>
      /// The data will be displayed without any changes.
      /// </summary>
      None,

      /// <summary>
      /// The data will be decimated by ignoring points that do not change the current min
      /// and max as the graph is stretched or refreshed.
      /// </summary>
      MinMax
   }
}
