using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Rendalor.SELNOVAN.CombiView.UI
{
   /// <summary>
   /// Provides an extension to the FrameworkElement with methods to manage visual collections
   /// </summary>
   public abstract class VisualFrameworkElement : FrameworkElement
   {
      /// <summary>
      /// The collection of associated visual objects
      /// </summary>
      private IList<Visual> visuals;

      /// <summary>
      /// Initializes a new instance of the VisualFrameworkElement class. Sets the instance to
      /// use layout rounding and device snapping.
      /// </summary>
      protected VisualFrameworkElement()
      {
         // This list is the only source for VisualChildrenCount and GetVisualChild. Children must
         // therefore be added and removed only through the methods below, or WPF's view of the
         // children falls out of step.
         this.visuals = new List<Visual>();
         // Layout rounding and device pixel snapping keep thin lines and edges on whole pixels, so
         // they are not blurred by anti-aliasing.
         this.UseLayoutRounding = true;
         this.SnapsToDevicePixels = true;
      }

      /// <summary>
      /// Gets the number of associated visual objects
      /// </summary>
      protected override int VisualChildrenCount
      {
         get { return this.visuals.Count; }
      }

      /// <summary>
      /// Returns a specific visual object ordered by its zero-based index within the visual array.
      /// </summary>
      /// <param name="index">Zero-based index of the visual object to return.</param>
      /// <returns>The requested visual object</returns>
      protected override Visual GetVisualChild(int index)
      {
         // WPF asks only for indices from 0 to VisualChildrenCount - 1. Anything else is rejected.
         if (index < 0 || index >= this.visuals.Count)
         {
            throw new ArgumentOutOfRangeException("index");
         }

         return this.visuals[index];
      }

      /// <summary>
      /// Adds a visual object to the collection of visual objects.
      /// </summary>
      /// <param name="visual">
      /// The visual object to add to the collection.
      /// </param>
      protected void AddVisual(Visual visual)
      {
         // A null visual is ignored without an error.
         if (visual != null)
         {
            this.visuals.Add(visual);
            this.AddVisualChild(visual);
            // Also adding the visual as a logical child lets it find resources and inherited
            // property values through this element.
            this.AddLogicalChild(visual);
         }
      }

      /// <summary>
      /// Removes the specific visual object from the collection.
      /// </summary>
      /// <param name="visual">
      /// The visual object to remove from the collection.
      /// </param>
      protected void RemoveVisual(Visual visual)
      {
         // Removing a visual that is not in the list is a no-op.
         if (visual != null && this.visuals.Contains(visual))
         {
            this.visuals.Remove(visual);
            this.RemoveVisualChild(visual);
            this.RemoveLogicalChild(visual);
         }
      }

      /// <summary>
      /// Clears the underlying collection of visual objects
      /// </summary>
      protected void ClearVisuals()
      {
         foreach (Visual visual in this.visuals)
         {
            this.RemoveVisualChild(visual);
            this.RemoveLogicalChild(visual);
         }

         // The list is cleared after the loop, because removing items from a List while iterating
         // it with foreach throws.
         this.visuals.Clear();
      }
   }
}
