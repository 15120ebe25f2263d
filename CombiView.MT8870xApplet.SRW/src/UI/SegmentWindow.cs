/*
 * Abstract base for segment configuration dialogs: it stores the segment and makes it the
 * DataContext so XAML bindings resolve against it. Subclasses must implement control of the cancel
 * button's visibility.
 */
using System.Windows;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
   public abstract class SegmentWindow : Window
   {
      private CaptureSegment captureSegment;

      public abstract void SetCancelButtonVisibility(Visibility visibility);

      protected SegmentWindow()
      {
      }

      protected SegmentWindow(CaptureSegment captureSegment)
      {
         this.captureSegment = captureSegment;
         this.DataContext = this.captureSegment;
      }

      protected CaptureSegment CaptureSegment
      {
         get { return this.captureSegment; }
      }
   }
}
