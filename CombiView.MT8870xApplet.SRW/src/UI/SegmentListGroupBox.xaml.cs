/*
 * Lets the user manage the segment list of a CaptureConfig: the list view shows its Segments, and
 * Add, Remove, Clear and double-click editing act on the config directly. SetCaptureConfiguration
 * must run before any button is used, since every handler reads the stored config. Adding or
 * editing opens a segment dialog obtained from ObjectMappingFactory for the segment, while the
 * host window is disabled and its border dimmed. Button state follows the config's Count property
 * through its PropertyChanged event.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;

using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
   /// <summary>
   /// Interaction logic for SegmentListGroupBox.xaml
   /// </summary>
   public partial class SegmentListGroupBox : UserControl, INotifyPropertyChanged
   {
      /// <summary>
      /// Null until SetCaptureConfiguration is called.
      /// </summary>
      private CaptureConfig captureConfig;

      public SegmentListGroupBox()
      {
         this.InitializeComponent();
      }

      public void SetCaptureConfiguration(CaptureConfig captureConfig)
      {
         this.captureConfig = captureConfig;
         this.captureConfig.PropertyChanged +=
            new PropertyChangedEventHandler(this.CaptureConfigPropertyChanged);

         // The initial button state is computed here because the Count handler only reacts to
         // later changes.
         this.ConfigureListViewControl();
         this.ConfigureAddSegmentButton();
         this.EnableOrDisableButtons();
      }

      /// <summary>
      /// Starts with an empty handler, so raising the event needs no null check.
      /// </summary>
      public event PropertyChangedEventHandler PropertyChanged = (sender, args) => { };

      private void SegmentListViewSelectionChanged(object sender, SelectionChangedEventArgs e)
      {
         // Remove is enabled only while a segment is selected.
         this.removeButton.IsEnabled = this.segmentListView.SelectedItem != null;
      }

      private void CaptureConfigPropertyChanged(object sender, PropertyChangedEventArgs e)
      {
         // Only Count changes affect button state; other property changes are ignored.
         if (e.PropertyName == "Count") this.EnableOrDisableButtons();
      }

      private void EnableOrDisableButtons()
      {
         // Add stays enabled until the list holds the maximum number of segments.
         this.addSegment.IsEnabled = this.captureConfig.Count < CaptureConfig.MaximumNumberOfSegments;
         // Worked through: once Clear brings Count to 0, the Clear button disables itself until a
         // segment is added again.
         this.clearButton.IsEnabled = this.captureConfig.Count > 0;
      }

      private void RemoveSegmentClick(object sender, RoutedEventArgs e)
      {
         CaptureSegment selectedSegment =
            this.segmentListView.SelectedItem as CaptureSegment;
         if (selectedSegment != null)
            this.captureConfig.RemoveSegment(selectedSegment);
      }

      private void EditSegmentClick(object sender, MouseButtonEventArgs e)
      {
         CaptureSegment selectedSegment =
            this.segmentListView.SelectedItem as CaptureSegment;
         if (selectedSegment != null)
         {
            SegmentWindow segmentWindow =
               ObjectMappingFactory<CaptureSegment, SegmentWindow>.Create(selectedSegment);
            // Edits have no cancel path: the cancel button is hidden and the dialog result is not
            // used.
            segmentWindow.SetCancelButtonVisibility(Visibility.Collapsed);
            this.ShowNewWindow(segmentWindow);
         }
      }

      private void AddSegmentClick(object sender, RoutedEventArgs e)
      {
         EnumWithAttributeProperties<WirelessStandard> standard =
            (EnumWithAttributeProperties<WirelessStandard>)this.addSegment.SelectedItem;

         this.Cursor = Cursors.Wait;
         // The segment is created in the config before its dialog is shown, with a wait cursor
         // during creation.
         CaptureSegment newSegment = this.captureConfig.CreateNewSegment(standard.Value);
         this.Cursor = Cursors.Arrow;

         SegmentWindow segmentWindow =
            ObjectMappingFactory<CaptureSegment, SegmentWindow>.Create(newSegment);
         // A dialog closed without OK (Cancel or the window's close button, both giving false)
         // removes the just-created segment again.
         if (!this.ShowNewWindow(segmentWindow))
            this.captureConfig.RemoveSegment(newSegment);
      }

      private bool ShowNewWindow(SegmentWindow window)
      {
         this.DisableThisWindow();
         // Modal call: it blocks, and the host window stays disabled until it returns.
         bool dialogResult = window.ShowDialog().Value;
         this.EnableThisWindow();
         return dialogResult;
      }

      private void EnableThisWindow()
      {
         Window thisWindow = Window.GetWindow(this);
         // Requires the host window to define a Border named windowBorder; the DarkBlue colour
         // marks the window as active again.
         Border border = thisWindow.FindName("windowBorder") as Border;
         border.BorderBrush = Brushes.DarkBlue;
         thisWindow.IsEnabled = true;
      }

      private void DisableThisWindow()
      {
         Window thisWindow = Window.GetWindow(this);
         Border border = thisWindow.FindName("windowBorder") as Border;
         // A LightBlue border shows the host as inactive while a segment dialog is open.
         border.BorderBrush = Brushes.LightBlue;
         thisWindow.IsEnabled = false;
      }

      private void ClearSegmentsClick(object sender, RoutedEventArgs e)
      {
         this.captureConfig.Clear();
      }

      private void ConfigureAddSegmentButton()
      {
         IEnumerable<EnumWithAttributeProperties<WirelessStandard>> availableStandards =
            Helpers.CreateEnumWithDisplayTextListFrom<WirelessStandard>(
               CaptureConfig.AvailableStandards);

         this.addSegment.SetPopUpListBox(
            new EnumSubSetListBox<WirelessStandard>(availableStandards));
         // CW is the preselected standard; GetCWDefaultStandard uses First, which throws if CW is
         // not among the available standards.
         this.addSegment.SelectedItem = SegmentListGroupBox.GetCWDefaultStandard(availableStandards);
         this.addSegment.Click += new RoutedEventHandler(this.AddSegmentClick);
      }

      private static EnumWithAttributeProperties<WirelessStandard> GetCWDefaultStandard(
         IEnumerable<EnumWithAttributeProperties<WirelessStandard>> availableStandards)
      {
         return availableStandards.Where(
            (standard) => standard.Value == WirelessStandard.CW).First();
      }

      private void ConfigureListViewControl()
      {
         this.segmentListView.DataContext = this.captureConfig;

         this.segmentListView.ItemsSource = this.captureConfig.Segments;
         this.segmentListView.SelectionChanged +=
            new SelectionChangedEventHandler(SegmentListViewSelectionChanged);
      }
   }
}
