/*
 * Presents NR input and output port choices as two combo boxes of four ports each, both starting
 * at "Port 1". LoadInstrumentInfo reads the port numbers from VisaNR and selects the item whose
 * value is "Port " followed by that number.
 */
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.NR
{
    public class SegmentPort00 : BaseSegment
    {
        #region Spacific
        public SpecificAnalysisControl InputPort { get; set; }
        public SpecificAnalysisControl OutputPort { get; set; }
        /// <summary>
        /// State flags used by SetPropertyStateColor and reset to true by InitPropertyState.
        /// </summary>
        public bool InputPortState = true;
        public bool OutputPortState = true;
        #endregion
        public SegmentPort00() : base("Port")
        {
            // The item texts are also the values that LoadInstrumentInfo matches. Changing their
            // wording would break that lookup.
            InputPort = Ar2ComboBox.Create("Input", new[] { "Port 1", "Port 2", "Port 3", "Port 4" });
            InputPort.SelectFirstItem();

            OutputPort = Ar2ComboBox.Create("Output", new[] { "Port 1", "Port 2", "Port 3", "Port 4" });
            OutputPort.SelectFirstItem();
        }

        #region Spacific Method

        /// <summary>
        /// Set the value that PropertyState has to TextBox and
        /// </summary>
        public override void SetPropertyStateColor()
        {
            SetPropertyStateColor(() => InputPort, InputPortState);
            SetPropertyStateColor(() => OutputPort, OutputPortState);
        }

        /// <summary>
        /// Initialization process of PropertyState
        /// </summary>
        public override void InitPropertyState()
        {
            InputPortState = true;
            OutputPortState = true;
        }

        public void LoadSettings()
        {

        }
        #endregion
        public void LoadInstrumentInfo()
        {
            int inputport;
            int outputport;

            VisaNR.GetNRPort(out inputport, out outputport);

            // A port number of 3 selects "Port 3". Only 1 to 4 match a listed item.
            InputPort.SelectItemByValue("Port " + inputport.ToString());
            OutputPort.SelectItemByValue("Port " + outputport.ToString());


        }
    }
}
