using Rendalor.SELNOVAN.CombiView.Graph;
using System.Windows;
using System.Windows.Media;

namespace Rendalor.SELNOVAN.CombiView.UI
{
   /// <summary>
   /// Provides a framework element that allows the elements to be scaled in a
   /// meaningful manner as the size of the control changes.
   /// </summary>
   public abstract class ScaledVisualFrameworkElement : VisualFrameworkElement
   {
      #region Fields
      /// <summary>
      /// Specifies the expected size of the maximized graph to allow
      /// relative positioning of graph items at a default size.
      /// </summary>
      protected static DependencyProperty graphSizeProperty =
         DependencyProperty.Register(
            "GraphSize",
            typeof(GraphSize),
            typeof(ScaledVisualFrameworkElement),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsRender));
      #endregion

      #region Constructors and Destructors
      /// <summary>
      /// Initializes a new instance of the ScaledVisualFrameworkElement class.
      /// </summary>
      /// <param name="graphSize">
      /// The expected size of the maximized graph to allow
      /// relative positioning of graph items at a default size.
      /// </param>
      protected ScaledVisualFrameworkElement(GraphSize graphSize)
      {
         // GraphSize is a dependency property registered with AffectsRender, so assigning it later
         // also triggers a re-render.
         this.GraphSize = graphSize;
      }
      #endregion

      #region Public Properties
      /// <summary>
      /// Get or sets the expected size of the maximized graph to allow
      /// relative positioning of graph items at a default size.
      /// </summary>
      public GraphSize GraphSize
      {
         get
         {
            return (GraphSize)this.GetValue(graphSizeProperty);
         }

         set
         {
            this.SetValue(graphSizeProperty, value);
         }
      }
      #endregion

      #region Public Methods
      /// <summary>
      /// Finds the transform group necessary to translate the elements to the proper size and
      /// location using the bounding size of the object
      /// </summary>
      /// <param name="newSize">
      /// The bounding size used for translating the elements
      /// </param>
      /// <returns>The transform group</returns>
      public TransformGroup GetTransformGroup(Size newSize)
      {
         // The transform maps coordinates laid out for GraphSize onto newSize. Elements are drawn
         // once at the expected size and scaled when the control is resized.
         return Helpers.GetTransformGroup(this.GraphSize, newSize);
      }
      #endregion

      #region Protected Methods
      /// <summary>
      /// Raises the FrameworkElement.RenderSizeChanged event using the event data
      /// that is provided.
      /// </summary>
      /// <param name="sizeInfo">
      /// The old and new sizes of the element.
      /// </param>
      protected override void OnRenderSizeChanged(SizeChangedInfo sizeInfo)
      {
         // A render transform is applied after layout, so setting it here does not start another
         // layout pass. It is set before the base call, so SizeChanged handlers already see the
         // new transform.
         this.RenderTransform = this.GetTransformGroup(sizeInfo.NewSize);
         base.OnRenderSizeChanged(sizeInfo);
      }
      #endregion
   }
}
