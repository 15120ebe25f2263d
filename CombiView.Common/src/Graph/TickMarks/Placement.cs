namespace Rendalor.SELNOVAN.CombiView.Graph.TickMarks
{
   /// <summary>
   /// Specifies where tick marks should be drawn on a graph.
   /// </summary>
   public enum Placement
   {
      /// <summary>
      /// Tick marks are not drawn,
      /// </summary>
      None,

      /// <summary>
      /// Tick marks are drawn on the left.
      /// </summary>
      Left,

      /// <summary>
      /// Tick marks are drawn above.
      /// </summary>
      Above,

      /// <summary>
      /// Tick marks are drawn to the right.
      /// </summary>
      Right,

      /// <summary>
      /// Tick marks are drawn below.
      /// </summary>
      Below,

      /// <summary>
      /// Tick marks are drawn across the middle of the graph, e.g. on the axes of a constellation.
      /// </summary>
      Center
   }
}
