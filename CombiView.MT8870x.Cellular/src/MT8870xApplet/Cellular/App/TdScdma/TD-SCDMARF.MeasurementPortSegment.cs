/*
 * Holds a segment titled "Port" with two combo boxes for the input and output port, each listing
 * Port 1 to Port 4 and starting on the first. Two state flags, true at start and set back to true
 * by InitPropertyState, are passed with their controls to the base SetPropertyStateColor to color
 * them. LoadInstrumentInfo asks VisaTdScdma.GetPort for the current port numbers and selects the
 * matching items.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.TdScdma;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.TdScdma
{
    public class SegmentPort00 : BaseSegment
    {
        /*********************************************************
        *  Input Port
        *********************************************************/

        public SpecificAnalysisControl InputPort { get; set; }
        public SpecificAnalysisControl OutputPort { get; set; }
        /// <summary>
        /// Paired with InputPort when SetPropertyStateColor runs; OutputPortState does the same for
        /// OutputPort.
        /// </summary>
        public bool InputPortState = true;
        public bool OutputPortState = true;
        /*********************************************************
        *  Constructor
        *********************************************************/
        public SegmentPort00() : base("Port")
        {
            // Input Port
            InputPort = Ar2ComboBox.Create("Input", new string[] { "Port 1", "Port 2", "Port 3", "Port 4" }, null);
            // Selects "Port 1", the first listed item, so the combo has a value before any
            // instrument info is loaded.
            InputPort.SelectFirstItem();

            //Output Port
            OutputPort = Ar2ComboBox.Create("Output", new string[] { "Port 1", "Port 2", "Port 3", "Port 4" }, null);
            OutputPort.SelectFirstItem();
        }

        /*********************************************************
        *  PropertyState Control
        *********************************************************/
        public override void SetPropertyStateColor()
        {
            SetPropertyStateColor(() => InputPort, InputPortState);
            SetPropertyStateColor(() => OutputPort, OutputPortState);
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
            int inputPort, outputPort;
            string inputPortName;
            VisaTdScdma.GetPort(out inputPort, out outputPort, out inputPortName);
            // GetPort gives a bare number such as 2, which becomes "Port 2" to match the item
            // text.
            InputPort.SelectItemByValue("Port "+ inputPort);
            OutputPort.SelectItemByValue("Port "+ outputPort);
        }
    }
}
