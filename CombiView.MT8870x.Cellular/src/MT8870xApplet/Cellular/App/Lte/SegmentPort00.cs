/*
 * Holds the LTE input and output port selectors as two drop-down controls offering Port 1 to Port
 * 4, each starting on its first entry. Each control has a state flag that is passed to the base
 * coloring call and reset to true by InitPropertyState. LoadInstrumentInfo reads the current port
 * numbers from the instrument and selects the entry whose text matches them.
 */
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.Lte
{
    public class SegmentPort00 : BaseSegment
    {
        public SpecificAnalysisControl InputPort { get; set; }
        
        public SpecificAnalysisControl OutputPort { get; set; }

        /// <summary>
        /// Each flag is handed to SetPropertyStateColor together with its matching control. Both
        /// start true, and InitPropertyState restores that value.
        /// </summary>
        public bool InputPortState = true;
        public bool OutputPortState = true;

        public SegmentPort00()
            : base("Port")
        {
            InputPort = Ar2ComboBox.Create( "Input", new string[]{ "Port 1", "Port 2", "Port 3", "Port 4" } );
            ExSpecificAnalysisControl.SelectFirstItem( InputPort );            
            
            OutputPort = Ar2ComboBox.Create( "Output", new string[]{ "Port 1", "Port 2", "Port 3", "Port 4" } );
            ExSpecificAnalysisControl.SelectFirstItem( OutputPort );
        }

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

        public void LoadSettings( ) {}

        public void LoadInstrumentInfo()
        {
            int input, output;
            string name;
            VisaLte.GetPort( out input, out output, out name );
            // The instrument reports ports as integers, so prefixing "Port " rebuilds the item
            // text. For example, input 3 selects "Port 3".
            ExSpecificAnalysisControl.SelectItemByValue( this.InputPort, "Port " + input.ToString() );
            ExSpecificAnalysisControl.SelectItemByValue( this.OutputPort, "Port " + output.ToString() );            
        }
    }
}
