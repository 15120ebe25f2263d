/*
 * Shows a "Port" segment with Input and Output combo boxes offering Port 1 to Port 4, each
 * starting on its first entry. LoadInstrumentInfo reads the current ports through VisaVsg.GetPort
 * and selects the matching entries. The state flags feed SetPropertyStateColor, and
 * InitPropertyState resets them to true.
 */
using System.Windows.Controls;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Config;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Vsg.App.Vsg
{
    public class SegmentPort00 : BaseSegment
    {
        public SpecificAnalysisControl InputPort { get; set; }

        public SpecificAnalysisControl OutputPort { get; set; }

        // Port State Recode
        public bool InputPortState = true;
        public bool OutputPortState = true;

        public SegmentPort00()
            : base("Port")
        {
            // Built from a string array, so each item's value equals its text; this lets
            // LoadInstrumentInfo select by value with a "Port n" string.
            InputPort = Ar2ComboBox.Create("Input", new string[] { "Port 1", "Port 2", "Port 3", "Port 4" });
            InputPort.SelectFirstItem();

            OutputPort = Ar2ComboBox.Create("Output", new string[] { "Port 1", "Port 2", "Port 3", "Port 4" });
            OutputPort.SelectFirstItem();
        }

        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => this.InputPort, InputPortState);
            this.SetPropertyStateColor(() => this.OutputPort, OutputPortState);
        }

        public override void InitPropertyState()
        {
            InputPortState = true;
            OutputPortState = true;
        }

        public void LoadSettings()
        {
        }

        public void LoadInstrumentInfo()
        {
            /*
             TX/生成するパスを1-4ポートの中から選ぶコントロール
            */
            int input, output;
            string path;

            VisaVsg.GetPort(out input, out output, out path);
            // An input of 2 selects "Port 2" at index 1; a number outside 1 to 4 matches nothing
            // and keeps the current selection.
            this.InputPort.SelectItemByValue("Port " + input.ToString());
            this.OutputPort.SelectItemByValue("Port " + output.ToString());
        }
    }
}
