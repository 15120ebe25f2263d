/*
 * Shows the WCDMA input and output port choices as two combo boxes and keeps them in step with the
 * instrument. The constructor fills both with four ports and selects the first. LoadInstrumentInfo
 * then selects the ports the instrument reports.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Wcdma
{
    public class SegmentPort00 : BaseSegment
    {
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
        /// <summary>
        /// Flags passed to SetPropertyStateColor with their combo box; InitPropertyState sets both
        /// back to true.
        /// </summary>
        public bool InputPortState = true;
        public bool OutputPortState = true;

        public SegmentPort00()
            : base("Port")
        {
            InputPort = Ar2ComboBox.Create("Input", new string[] { "Port 1", "Port 2", "Port 3", "Port 4" }, null);
            ExSpecificAnalysisControl.SelectFirstItem(InputPort);

            OutputPort = Ar2ComboBox.Create("Output", new string[] { "Port 1", "Port 2", "Port 3", "Port 4" }, null);
            ExSpecificAnalysisControl.SelectFirstItem(OutputPort);

        }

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
            int NSAInput, NSAOutput;
            string nsaInputResName;
            VisaWcdma.GetPort(out NSAInput, out NSAOutput, out nsaInputResName);

            // The instrument returns bare port numbers, so each is turned back into combo text;
            // for example, an input of 2 selects "Port 2".
            ExSpecificAnalysisControl.SelectItemByValue(InputPort, "Port " + NSAInput.ToString());
            ExSpecificAnalysisControl.SelectItemByValue(OutputPort, "Port " + NSAOutput.ToString());
        }


    }
}
