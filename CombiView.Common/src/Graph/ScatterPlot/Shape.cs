namespace Rendalor.SELNOVAN.CombiView.Graph.ScatterPlot
{
   /// <summary>
   /// Specifies the shape to be drawn for the individual data points drawn on the graph.
   /// </summary>
   public enum Shape
   {
      /// <summary>
      /// A point.
      /// </summary>
      Point,

      /// <summary>
      /// A circle.
      /// </summary>
      Circle,
      
      /// <summary>
      /// A square.
      /// </summary>
      Square,

      /// <summary>
      /// A star.
      /// </summary>
      Star,

      /// <summary>
      /// A triangle.
      /// </summary>
      Triangle,

      /// <summary>
      /// A diamond.
      /// </summary>
      Diamond
   }
}
