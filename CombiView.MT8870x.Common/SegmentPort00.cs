/*
 * A "Port" segment with two combo boxes, Input and Output, each listing Port 1 to Port 4 and
 * starting on the first item. Once AddPropertyChangedHandler has run, a property change of the
 * segment or of either combo box sends one PORT command carrying both selections to the
 * instrument. LoadInstrumentInfo goes the other way: it reads the ports from the instrument and
 * selects the matching items. The two state flags set the color SetPropertyStateColor gives each
 * control, and InitPropertyState sets both back to true.
 */
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Log;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public class SegmentPort00 : BaseSegment
    {
        public override void AddPropertyChangedHandler()
        {
            // The two casts throw if InputPort or OutputPort has been replaced by a control that
            // is not an Ar2ComboBox.
            PropertyChanged       += PanelVisaNR_PropertyChanged;
            ((Ar2ComboBox)InputPort ).PropertyChanged += PanelVisaNR_PropertyChanged;
            ((Ar2ComboBox)OutputPort).PropertyChanged += PanelVisaNR_PropertyChanged;
        }

        /// <summary>
        /// The command is built from both current selections whatever raised the event, so the
        /// instrument always gets the input and output ports as a pair.
        /// </summary>
        void PanelVisaNR_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string buf1 = "";
            // Any other name falls to the default and maps to PORT1, and so does a null name,
            // because a C# switch on a null string goes to default.
            switch (ExSpecificAnalysisControl.SelectedName(InputPort))
            {
            case "Port 1":
                buf1 = "PORT1";
                break;
            case "Port 2":
                buf1 = "PORT2";
                break;
            case "Port 3":
                buf1 = "PORT3";
                break;
            case "Port 4":
                buf1 = "PORT4";
                break;
            default:
                buf1 = "PORT1";
                break;
            }

            string buf2 = "";
            switch (ExSpecificAnalysisControl.SelectedName(OutputPort))
            {
            case "Port 1":
                buf2 = "PORT1";
                break;
            case "Port 2":
                buf2 = "PORT2";
                break;
            case "Port 3":
                buf2 = "PORT3";
                break;
            case "Port 4":
                buf2 = "PORT4";
                break;
            default:
                buf2 = "PORT1";
                break;
            }
            // With Input "Port 3" and Output "Port 2", this sends "PORT PORT3,PORT2".
            VisaMain.Write("PORT "+ buf1+ "," + buf2);
        }

        public SpecificAnalysisControl InputPort { get; set; }
        public SpecificAnalysisControl OutputPort { get; set; }
        
        /// <summary>
        /// Both flags start true and are read only by SetPropertyStateColor below.
        /// </summary>
        public bool InputPortState  = true;
        public bool OutputPortState = true;

        public SegmentPort00() : base("Port")
        {
            InputPort = Ar2ComboBox.Create("Input",
                new object[]
                {
                    "Port 1", "Port 2", "Port 3", "Port 4"
                });
            // Selecting the first item means each port shows Port 1 until LoadInstrumentInfo reads
            // the real setting.
            ExSpecificAnalysisControl.SelectFirstItem(InputPort);

            OutputPort = Ar2ComboBox.Create("Output",
                new object[]
                {
                    "Port 1", "Port 2", "Port 3", "Port 4"
                });
            ExSpecificAnalysisControl.SelectFirstItem(OutputPort);
        }

        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => InputPort,  InputPortState);
            this.SetPropertyStateColor(() => OutputPort, OutputPortState);
        }

        public override void InitPropertyState()
        {
            InputPortState  = true;
            OutputPortState = true;
        }

        public void LoadSettings()
        {
        }

        /// @brief
        ///  装置から情報を引っ張ってーリストを更新
        public void LoadInstrumentInfo()
        {
            int inPort, outPort;
            string err;
            // The ports come back as numbers and become item text, so 2 selects "Port 2". A number
            // outside 1 to 4 matches none of the four items.
            VisaMain.GetPort(out inPort, out outPort, out err);
            ExSpecificAnalysisControl.SelectItemByValue(InputPort, "Port "+inPort.ToString());
            ExSpecificAnalysisControl.SelectItemByValue(OutputPort, "Port "+outPort.ToString());
        }
    }
}
