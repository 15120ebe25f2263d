/*
 * Code-behind for the configuration dialog of a Wlan80211nSegment. The segment constructor ties
 * the shared settings control to the segment, then binds the text of four combo boxes (MCS index,
 * PPDU format, PPDU type and guard interval) to the same-named properties. Each binding is two-way
 * through the shared enum converter, with the combo box itself as the converter parameter. The
 * window can be dragged with the left mouse button, and OK and Cancel close it with a true or
 * false dialog result.
 */
using System.Windows;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using System.Windows.Data;
using Rendalor.SELNOVAN.CombiView.UI;
using System.Windows.Controls;
using System.Windows.Input;

using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Microsoft.Windows.Controls;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    /// <summary>
    /// Interaction logic for Wlan80211nSegmentWindow.xaml
    /// </summary>
    [Mapping(typeof(Wlan80211nSegment))]
    public partial class Wlan80211nSegmentWindow : SegmentWindow
    {
        /// <summary>
        /// Builds only the XAML content, so no combo box is bound and the window cannot be dragged.
        /// </summary>
        public Wlan80211nSegmentWindow()
        {
            this.InitializeComponent();
        }

        public Wlan80211nSegmentWindow(Wlan80211nSegment captureSegment)
            : base(captureSegment)
        {
            this.InitializeComponent();

            this.captureSegmentSettings.SetCaptureSegmentContext(captureSegment);

            // These calls need the combo box fields from InitializeComponent and read DataContext
            // as it stands now. Each binding is independent of the others, so their order does not
            // matter.
            SetMcsIndexBinding();
            SetPpduFormatBinding();
            SetPpduTypeBinding();
            SetGuardIntervalBinding();

            // Pressing the left mouse button anywhere on the window drags it.
            MouseDown += (d, e) =>
            {
                // MouseDown fires for every button, so ChangedButton filters to the left one.
                // DragMove also throws unless the left button is still held, hence the
                // pressed-state check.
                if (e.ChangedButton == MouseButton.Left && e.LeftButton == MouseButtonState.Pressed)
                {
                    DragMove();
                }
            };

            this.dialogTitle.Text = string.Format("{0} Segment Configuration", CaptureSegment.DisplayName);
        }

        private void SetMcsIndexBinding()
        {
            var mcsIndexBinding = new Binding("McsIndex");
            // The source is fixed to the current DataContext object, so replacing DataContext
            // later leaves this binding on the old object.
            mcsIndexBinding.Source = this.DataContext;
            mcsIndexBinding.Mode = BindingMode.TwoWay;
            // Two-way with a PropertyChanged trigger writes each text change straight back to
            // McsIndex, not on focus loss.
            mcsIndexBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            mcsIndexBinding.Converter = EnumComboBoxConverter.Instance;
            mcsIndexBinding.ConverterParameter = mcsIndexComboBox;
            mcsIndexComboBox.SetBinding(ComboBox.TextProperty, mcsIndexBinding);
        }

        /// <summary>
        /// Same pattern as the MCS binding, here for the PpduFormat property and its combo box.
        /// </summary>
        private void SetPpduFormatBinding()
        {
            var ppduFormatBinding = new Binding("PpduFormat");
            ppduFormatBinding.Source = this.DataContext;
            ppduFormatBinding.Mode = BindingMode.TwoWay;
            ppduFormatBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            ppduFormatBinding.Converter = EnumComboBoxConverter.Instance;
            ppduFormatBinding.ConverterParameter = ppduFormatComboBox;
            ppduFormatComboBox.SetBinding(ComboBox.TextProperty, ppduFormatBinding);
        }

        /// <summary>
        /// Same pattern again, binding the PpduType property to the PPDU type combo box.
        /// </summary>
        private void SetPpduTypeBinding()
        {
            var ppduTypeBinding = new Binding("PpduType");
            ppduTypeBinding.Source = this.DataContext;
            ppduTypeBinding.Mode = BindingMode.TwoWay;
            ppduTypeBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            ppduTypeBinding.Converter = EnumComboBoxConverter.Instance;
            ppduTypeBinding.ConverterParameter = ppduTypeComboBox;
            ppduTypeComboBox.SetBinding(ComboBox.TextProperty, ppduTypeBinding);
        }

        /// <summary>
        /// Same pattern, binding the GuardInterval property to the guard interval combo box.
        /// </summary>
        private void SetGuardIntervalBinding()
        {
            var guardIntervalBinding = new Binding("GuardInterval");
            guardIntervalBinding.Source = this.DataContext;
            guardIntervalBinding.Mode = BindingMode.TwoWay;
            guardIntervalBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            guardIntervalBinding.Converter = EnumComboBoxConverter.Instance;
            guardIntervalBinding.ConverterParameter = guardIntervalComboBox;
            guardIntervalComboBox.SetBinding(ComboBox.TextProperty, guardIntervalBinding);
        }

        /// <summary>
        /// Lets the caller hide the Cancel button, for example to leave OK as the only way out.
        /// </summary>
        public override void SetCancelButtonVisibility(System.Windows.Visibility visibility)
        {
            this.cancelButton.Visibility = visibility;
        }

        private void OKButtonClick(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog and returns true to the
            // caller.
            this.DialogResult = true;
        }

        private void CancelButtonClick(object sender, RoutedEventArgs e)
        {
            // Returns false to the caller of ShowDialog and closes the window.
            this.DialogResult = false;
        }
    }
}
