/*
 * Configuration dialog for a CWSegment, carrying a Mapping attribute that pairs it with that
 * segment type. OK and Cancel set DialogResult, which closes the dialog and decides what
 * ShowDialog returns to the caller.
 */
using System;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
   /// <summary>
   /// Interaction logic for CWSegmentWindow.xaml
   /// </summary>
   [Mapping(typeof (CWSegment))]
   public partial class CWSegmentWindow : SegmentWindow
   {
      public CWSegmentWindow()
      {
         // Leaves CaptureSegment null and sets neither a title nor a segment context.
         this.InitializeComponent();
      }

      public CWSegmentWindow(CWSegment captureSegment)
         : base(captureSegment)
      {
         this.InitializeComponent();
         // The base constructor has already made the segment the DataContext; here the settings
         // control is also handed the segment directly.
         this.captureSegmentSettings.SetCaptureSegmentContext(captureSegment);
         this.dialogTitle.Text = String.Format("{0} Segment Configuration", base.CaptureSegment.DisplayName);
      }

      public override void SetCancelButtonVisibility(Visibility visibility)
      {
         this.cancelButton.Visibility = visibility;
      }

      private void OKButtonClick(object sender, RoutedEventArgs e)
      {
         this.DialogResult = true;
      }

      private void CancelButtonClick(object sender, RoutedEventArgs e)
      {
         this.DialogResult = false;
      }
   }
}
