/*
 * Code-behind for the configuration dialog of a Wlan80211aSegment. The segment constructor ties
 * the shared settings control to the segment, binds the data-rate combo box text to the DataRate
 * property through the enum converter, and lets the window be dragged with the left mouse button.
 * OK and Cancel close the dialog with a true or false result.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using Microsoft.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    /// <summary>
    /// Interaction logic for Wlan80211aSegmentWindow.xaml
    /// </summary>
    [Mapping(typeof(Wlan80211aSegment))]
    public partial class Wlan80211aSegmentWindow : SegmentWindow
    {
        /// <summary>
        /// Builds only the XAML content, with no segment context, bindings or drag handler.
        /// </summary>
        public Wlan80211aSegmentWindow()
        {
            this.InitializeComponent();
        }

        public Wlan80211aSegmentWindow(Wlan80211aSegment captureSegment)
            : base(captureSegment)
        {
            this.InitializeComponent();

            this.captureSegmentSettings.SetCaptureSegmentContext(captureSegment);

            // Runs after InitializeComponent, because it needs the dataRateComboBox field and
            // reads DataContext at this moment.
            SetDataRateBinding();

            // DragMove throws unless the left button is down, which this event guarantees.
            MouseLeftButtonDown += (d, e) => DragMove();

            this.dialogTitle.Text = string.Format("{0} Segment Configuration", CaptureSegment.DisplayName);
            
        }

        private void SetDataRateBinding()
        {
            var dataRateBinding = new Binding("DataRate");
            // Source is fixed to the DataContext object seen now, so later changes to DataContext
            // are not followed.
            dataRateBinding.Source = this.DataContext;
            dataRateBinding.Mode = BindingMode.TwoWay;
            // Each text change goes back to DataRate at once rather than on focus loss.
            dataRateBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            dataRateBinding.Converter = EnumComboBoxConverter.Instance;
            dataRateBinding.ConverterParameter = dataRateComboBox;
            dataRateComboBox.SetBinding(ComboBox.TextProperty, dataRateBinding);
        }

        public override void SetCancelButtonVisibility(System.Windows.Visibility visibility)
        {
            this.cancelButton.Visibility = visibility;
        }

        private void OKButtonClick(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog and hands true back to
            // the caller.
            this.DialogResult = true;
        }

        private void CancelButtonClick(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}
