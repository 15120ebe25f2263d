/*
 * Shows a capture segment's settings. The trigger combo box is bound two-way to the segment's
 * Trigger through the enum converter, and the binding resolves once SetCaptureSegmentContext
 * supplies the segment as data context.
 */
using System.Windows.Controls;
using System.Windows.Data;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
	/// <summary>
	/// Interaction logic for CaptureSegmentSettings.xaml
	/// </summary>
	public partial class CaptureSegmentSettings : UserControl
	{
		public CaptureSegmentSettings()
		{
			InitializeComponent();
			// The combo box itself is handed to the converter as its parameter.
			triggerComboBox.SetBinding(ComboBox.TextProperty, new Binding("Trigger")
			{
				Mode = BindingMode.TwoWay,
				Converter = EnumComboBoxConverter.Instance,
				ConverterParameter = triggerComboBox
			});
		}

		public void SetCaptureSegmentContext(CaptureSegment captureSegment)
		{
			DataContext = captureSegment;
		}
	}
}
