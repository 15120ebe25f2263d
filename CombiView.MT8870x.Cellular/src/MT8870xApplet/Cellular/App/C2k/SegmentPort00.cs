/*
 * Holds the Input and Output port choices of a port-selection segment as two four-item combo boxes
 * and fills them from the instrument by port number. It also keeps a success flag per control. The
 * flags are written when the settings are applied, shown by SetPropertyStateColor and reset to
 * true by InitPropertyState.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.C2k
{
    /// <summary>
    /// Segmentクラス定義 Port
    /// </summary>
	public class SegmentPort00 : BaseSegment
	{
		#region Creation.
		public SpecificAnalysisControl InputPort { get; set; }
		public SpecificAnalysisControl OutputPort { get; set; }

		public bool InputPortState = true;
		public bool OutputPortState = true;

        /// <summary>
        /// Segment作成
        /// </summary>
		public SegmentPort00()
			: base("Port")
		{
			// Item texts must stay "Port 1" to "Port 4". LoadInstrumentInfo selects by "Port "
			// plus a number, and the apply step maps exactly these names to PORT1 to PORT4.
			this.InputPort = Ar2ComboBox.Create("Input"
				, new string[] { "Port 1", "Port 2", "Port 3", "Port 4" }, null);
			this.InputPort.SelectFirstItem();
			this.OutputPort = Ar2ComboBox.Create("Output"
				, new string[] { "Port 1", "Port 2", "Port 3", "Port 4" }, null);
			this.OutputPort.SelectFirstItem();
		}
        #endregion

        /// <summary>
        /// Segment変更色反映
        /// </summary>
        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => this.InputPort, InputPortState);
            this.SetPropertyStateColor(() => this.OutputPort, OutputPortState);
        }
        /// <summary>
        /// Segment変更色初期化
        /// </summary>
        public override void InitPropertyState()
        {
            InputPortState = true;
            OutputPortState = true;
        }

        /// <summary>
        /// 指定ファイルから読み込み（ファイル読み込み時に使用）
        /// </summary>
        public void LoadSettings()
        {
        }

        /// <summary>
        /// SegmentをVisaCom(Sim or Instrument)から読み込み
        /// </summary>
        public void LoadInstrumentInfo()
        {
			int pInput;
			int pOutput;
			string buffer_out;
            //GetPort data
            VisaC2k.GetPort(out pInput, out pOutput, out buffer_out);

            // The instrument reports ports as numbers, so an input of 3 selects "Port 3".
            this.InputPort.SelectItemByValue("Port " + pInput.ToString());
            this.OutputPort.SelectItemByValue("Port " + pOutput.ToString());
        }

    }
}
