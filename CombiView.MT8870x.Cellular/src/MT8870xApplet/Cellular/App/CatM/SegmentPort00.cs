/*
 * A "Port" segment holding input and output port combo controls, each offering Port 1 to Port 4
 * and starting on the first entry. LoadInstrumentInfo reads the current ports from the instrument
 * and selects the matching entries. The two state flags are passed to SetPropertyStateColor, and
 * InitPropertyState resets them to true.
 */
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.Cellular.App.CatM
{
	public class SegmentPort00 : BaseSegment
	{
		public SpecificAnalysisControl InputPort { get; set; }
		public SpecificAnalysisControl OutputPort { get; set; }
		
		//property status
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
			int setVal;
			int getVal;
			string err;
			
			VisaCatM.GetPort(out setVal, out getVal, out err);
			
			// The two numbers from GetPort are matched as item text. For example, setVal 3 selects
			// "Port 3" in InputPort and getVal 1 selects "Port 1" in OutputPort.
			ExSpecificAnalysisControl.SelectItemByValue(InputPort, "Port " + setVal.ToString());
			ExSpecificAnalysisControl.SelectItemByValue(OutputPort, "Port " + getVal.ToString());
		}
	}
}
