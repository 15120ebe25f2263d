/*
 * EV-DO port segment with input and output selectors, each offering Port 1 to Port 4 and starting
 * on Port 1. LoadInstrumentInfo reads the ports from VisaEvdo.GetPort and selects the matching
 * items. The two State flags drive the controls' colours through SetPropertyStateColor.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Evdo
{
    public class SegmentPort00 : BaseSegment
    {
        public bool InputPortState = true;
        public bool OutputPortState = true;

        public SegmentPort00()
            : base("Port")
        {
            this.InputPort = Ar2ComboBox.Create("Input", new object[] {"Port 1","Port 2", "Port 3", "Port 4"}, null);
            this.InputPort.SelectFirstItem();

            this.OutputPort = Ar2ComboBox.Create("Output", new object[] { "Port 1","Port 2", "Port 3", "Port 4" }, null);
            this.OutputPort.SelectFirstItem();
        }

        public SpecificAnalysisControl InputPort { get; set; }

        public SpecificAnalysisControl OutputPort { get; set; }

        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor(() => this.InputPort, this.InputPortState);
            this.SetPropertyStateColor(() => this.OutputPort, this.OutputPortState);

        }

        public override void InitPropertyState()
        {
            this.InputPortState = true;
            this.OutputPortState = true;
        }

        public void LoadSettings()
        {
        }

        public void LoadInstrumentInfo()
        {
            int intpt, outpt;
            string res;

            VisaEvdo.GetPort(out intpt, out outpt, out res);

            // Port numbers become item text, so 3 selects "Port 3"; the items are strings, and the
            // text has to match one exactly.
            this.InputPort.SelectItemByValue("Port " + intpt.ToString());
            this.OutputPort.SelectItemByValue("Port " + outpt.ToString());
        }
    }
}
