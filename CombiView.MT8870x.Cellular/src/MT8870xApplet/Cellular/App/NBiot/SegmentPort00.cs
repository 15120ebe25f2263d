/*
 * Sets up the NBiot port segment with input and output selectors. Each lists Port 1 to Port 4 and
 * starts on Port 1, and both are synced from the instrument on load. One state flag per selector
 * is applied by SetPropertyStateColor and reset to true by InitPropertyState.
 */
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NBiot
{
    public class SegmentPort00 : BaseSegment
    {
        //UI Properties
        public SpecificAnalysisControl InputPort
        {
            get;
            set;
        }
        public SpecificAnalysisControl OutputPort
        {
            get;
            set;
        }

        //UI Status Properties
        public bool InputPortState = true;
        public bool OutputPortState = true;


        public SegmentPort00()
            : base("Port")
        {
            InputPort = Ar2ComboBox.Create("Input", new[] { "Port 1", "Port 2", "Port 3", "Port 4" });
            ExSpecificAnalysisControl.SelectFirstItem(InputPort);
            OutputPort = Ar2ComboBox.Create("Output", new[] { "Port 1", "Port 2", "Port 3", "Port 4" });
            ExSpecificAnalysisControl.SelectFirstItem(OutputPort);
        }

        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => InputPort, InputPortState);
            this.SetPropertyStateColor(() => OutputPort, OutputPortState);
        }

        public override void InitPropertyState()
        {
            InputPortState = true;
            OutputPortState = true;
            
        }
        public void LoadSettings()
        {

        }

        /// <summary>
        /// VisaNBiot.GetPort returns port numbers, which are turned into item text such as "Port 2"
        /// for 2. A number outside 1 to 4 yields text that matches none of the listed items.
        /// </summary>
        public void LoadInstrumentInfo()
        {
            int inPort, outPort;
            string broad;
            VisaNBiot.GetPort(out inPort, out outPort, out broad);
            ExSpecificAnalysisControl.SelectItemByValue(InputPort, "Port " + inPort.ToString());
            ExSpecificAnalysisControl.SelectItemByValue(OutputPort, "Port " + outPort.ToString());
        }
    }
}
