/*
 * Holds input and output port selectors under a segment titled "Port", each offering Port 1 to
 * Port 4. Each selector has a boolean state flag that SetPropertyStateColor applies to its
 * colouring and InitPropertyState resets to true. LoadInstrumentInfo reads the instrument's
 * current ports and selects the matching entries.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.SpectrumMonitor
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
    using Rendalor.SELNOVAN.CombiView.UI;

    public class SegmentPort00 : BaseSegment
    {
        public SpecificAnalysisControl InputPort { get; set; }
        public SpecificAnalysisControl OutputPort { get; set; }

        /// <summary>
        /// State flag for InputPort; it only shows on the control once SetPropertyStateColor runs.
        /// </summary>
        public bool InputPortState = true;
        public bool OutputPortState = true;

        public SegmentPort00()
            : base("Port")
        {
            this.InputPort = Ar2ComboBox.Create("Input", new[] { "Port 1", "Port 2", "Port 3", "Port 4" }, null);
            // Starts on the first entry, Port 1, until instrument values are loaded.
            this.InputPort.SelectFirstItem();

            this.OutputPort = Ar2ComboBox.Create("Output", new[] { "Port 1", "Port 2", "Port 3", "Port 4" }, null);
            this.OutputPort.SelectFirstItem();
        }

        public override void SetPropertyStateColor()
        {
            this.SetPropertyStateColor<SpecificAnalysisControl>(() => this.InputPort, this.InputPortState);
            this.SetPropertyStateColor<SpecificAnalysisControl>(() => this.OutputPort, this.OutputPortState);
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
            int input, output;
            string strValue;
            // Only the two numbers drive the selections; strValue is not read afterwards.
            VisaSpectrumMonitor.GetPort(out input, out output, out strValue);

            // The number is turned into item text, so a returned 2 selects "Port 2".
            this.InputPort.SelectItemByValue("Port " + input.ToString());
            this.OutputPort.SelectItemByValue("Port " + output.ToString());
        }
    }
}
