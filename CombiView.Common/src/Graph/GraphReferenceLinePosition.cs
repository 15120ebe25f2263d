namespace Rendalor.SELNOVAN.CombiView.Graph
{
   /// <summary>
   /// Defines the position of the ReferenceLine on the Graph border.
   /// </summary>
   public enum GraphReferenceLinePosition
   {
      /// <summary>
      /// Reference line to be displayed to the top of the graph.
      /// </summary>
      Top,

      /// <summary>
      /// Reference line to be displayed to the middle of the graph.
      /// </summary>
      Middle,

      /// <summary>
      /// Reference line to be displayed to the bottom of the graph.
      /// </summary>
      Bottom
   }
}
