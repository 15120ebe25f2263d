/*
 * Holds the LTE V2X input and output port selections as two combo boxes offering Port 1 through
 * Port 4, each starting on Port 1. LoadInstrumentInfo asks the instrument for both ports and
 * selects the items that match. Each state flag goes with its combo box to SetPropertyStateColor,
 * and InitPropertyState sets both flags back to true.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Visa;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Ltev2x
{
    public class SegmentPort00 : BaseSegment
    {
        #region proterty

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

        #endregion proterty

        #region propertyState

        /// <summary>
        /// The flags pair one-to-one with InputPort and OutputPort when the colors are set.
        /// </summary>
        public bool InputPortState = true;
        public bool OutputPortState = true;

        #endregion propertyState

        #region Constructor


        public SegmentPort00() : base("Port")
        {
            //Construct properties displayed in this segment

            // A combobox to display Port to port mappings.
            this.InputPort = Ar2ComboBox.Create("Input", new string[] { "Port 1", "Port 2", "Port 3", "Port 4" });
            // The first item, Port 1, stays selected until instrument data replaces it.
            this.InputPort.SelectFirstItem();

            this.OutputPort = Ar2ComboBox.Create("Output", new string[] { "Port 1", "Port 2", "Port 3", "Port 4" });
            this.OutputPort.SelectFirstItem();
        }

        #endregion Constructor


        #region overlide

        public override void SetPropertyStateColor()
        {
            SetPropertyStateColor(() => InputPort, this.InputPortState);
            SetPropertyStateColor(() => OutputPort, this.OutputPortState);
        }

        public override void InitPropertyState()
        {
            this.InputPortState = true;
            this.OutputPortState = true;
        }
        #endregion overlide

        // load
        public void LoadSettings()
        {
            // This segment loads nothing from settings.
            return;
        }

        // load
        public void LoadInstrumentInfo()
        {
            int inPort;
            int outPort;
            string elementName;

            // get value
            VisaLtev2x.GetPort(out inPort, out outPort, out elementName);

            // The number becomes "Port " plus its value to match the item text, so outPort 2
            // selects "Port 2". Only the values 1 to 4 can find an item.
            InputPort.SelectItemByValue("Port " + inPort);
            OutputPort.SelectItemByValue("Port " + outPort);
        }
    }
}
