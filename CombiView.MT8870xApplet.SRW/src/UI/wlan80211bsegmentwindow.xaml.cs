/*
 * Dialog for editing a Wlan80211bSegment. The segment feeds the shared settings control and the
 * data-rate combo box, and the title shows the segment's display name. OK sets DialogResult to
 * true and Cancel sets it to false.
 */
using System.Windows;
using System.Windows.Data;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
	/// <summary>
	/// Interaction logic for Wlan80211bSegmentWindow.xaml
	/// </summary>
	[Mapping(typeof(Wlan80211bSegment))]
	public partial class Wlan80211bSegmentWindow : SegmentWindow
	{
		public Wlan80211bSegmentWindow()
		{

			InitializeComponent();

		}

		public Wlan80211bSegmentWindow(Wlan80211bSegment captureSegment)
			: base(captureSegment)
		{
			InitializeComponent();

			captureSegmentSettings.SetCaptureSegmentContext(captureSegment);
			SetDataRateBinding();

			// Pressing the left button on any area that doesn't handle it drags the window.
			MouseLeftButtonDown += delegate
			{
				DragMove();
			};

			dialogTitle.Text = string.Format("{0} Segment Configuration", CaptureSegment.DisplayName);
		}

		/// <summary>
		/// Source is read from DataContext at this moment, so the binding stays on that object even
		/// if DataContext changes later. Every text change is written back to DataRate at once.
		/// </summary>
		private void SetDataRateBinding()
		{
			var dataRageBinding = new Binding()
			{
				Path = new PropertyPath("DataRate"),
				Source = DataContext,
				Mode = BindingMode.TwoWay,
				UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged,
				Converter = EnumComboBoxConverter.Instance,
				ConverterParameter = dataRateComboBox
			};
			dataRateComboBox.SetBinding(System.Windows.Controls.ComboBox.TextProperty, dataRageBinding);
		}

		public override void SetCancelButtonVisibility(Visibility visibility)
		{
			cancelButton.Visibility = visibility;
		}

		private void OKButtonClick(object sender, RoutedEventArgs e)
		{
			DialogResult = true;
		}

		private void CancelButtonClick(object sender, RoutedEventArgs e)
		{
			DialogResult = false;
		}
	}
}
