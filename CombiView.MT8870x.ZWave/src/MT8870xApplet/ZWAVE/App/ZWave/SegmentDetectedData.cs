/*
 * Provides the "Data Table" segment: a Bit/Symbol data type combo box and a button that toggles
 * one shared detected-data window held in a static frmDetectedData field. LoadInstrumentInfo must
 * run first, since it builds the combo box and then subscribes the handler that forwards each
 * "Data Type" change to the open window.
 */
using System.Windows;
using System.Windows.Input;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.ZWAVE.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.ZWAVE.App.ZWave
{
	public class SegmentDetectedData : BaseSegment
	{
		public bool ForciblySetting = false;
		public SegmentDetectedData()
			: base("Data Table")
		{
		}

		#region ----- Properties -----
		public SpecificAnalysisControl DataType { get; set; }

		[ReNaming(DisplayedText = "Data Table Display")]
		public ICommand btnDetectedData
		{
			get
			{
				// A new command wrapping fncFormDetectedData is created on every read of this
				// property.
				return new GeneralButtonCommand(fncFormDetectedData);
			}
		}
		#endregion

		#region ----- Public Method -----
		public void LoadInstrumentInfo()
		{
			// The flag stays true while the combo box is created and filled, and is cleared only
			// after the handlers are attached.
			ForciblySetting = true;
			DataType = Ar2ComboBox.Create("Data Type", null);
			DataType.Fill(new string[] { "Bit", "Symbol" });
			DataType.SelectFirstItem();

			AddPropertyChangedHandler();
			ForciblySetting = false;
		}

		private void SegmentMeasSetting_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Data type changes are ignored unless running as an applet.
			if (AppletViewer.IsApplet == false)
			{
				return;
			}
			if (e.PropertyName == "Data Type")
			{
				if (frmDetectedData.FormDetectedDataInstance != null)
				{
					frmDetectedData.FormDetectedDataInstance.ChangeCurrentDataType(DataType.SelectedName());
				}
			}
		}

		public override void AddPropertyChangedHandler()
		{
			this.PropertyChanged += SegmentMeasSetting_PropertyChanged;
			((Ar2ComboBox)DataType).PropertyChanged += SegmentMeasSetting_PropertyChanged;
		}
		#endregion

		#region ----- Private Method -----
		private void fncFormDetectedData()
		{
			// A press while the window is open closes it and clears the shared reference, so the
			// next press creates a fresh window.
			if (frmDetectedData.FormDetectedDataInstance != null)
			{
				frmDetectedData.FormDetectedDataInstance.Close();
				frmDetectedData.FormDetectedDataInstance = null;
			}
			else
			{
				frmDetectedData frmDetectedData = new frmDetectedData();
				frmDetectedData.FormDetectedDataInstance = frmDetectedData;
				// The new window starts with the current selection rather than waiting for a
				// change event.
				frmDetectedData.SetCurrentDataType(DataType.SelectedName());
				frmDetectedData.Show();
			}
		}
		#endregion
	}
}
