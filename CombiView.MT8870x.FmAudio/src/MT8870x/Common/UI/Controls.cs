/*
 * Shared UI types: a container interface with one reset operation, and selector enums whose
 * ReNaming attributes give the text shown for each choice.
 */
using Rendalor.SELNOVAN.CombiView.UI.App.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command.CmdHandlers;

using Rendalor.SELNOVAN.CombiView.MT8870x.Common.CmdBase;
using Rendalor.SELNOVAN.CombiView.MT8870x.Common.Command;

namespace Rendalor.SELNOVAN.CombiView.MT8870x.Common.UI
{
    public interface IFundamentalContainer
    {
        /// <summary>
        /// Implementers return every setting they hold to its starting state.
        /// </summary>
        void ResetAll();
    }

	#region *** ON/OFF ***
	public enum OnOffSelector
	{
		[ReNaming(DisplayedText = "Off")]
		Off = 0,
		
		[ReNaming(DisplayedText = "On")]
		On = 1,
	}
	#endregion

	
	#region *** Port Selector ***
	/// <summary>
	/// Four ports, numbered from zero, so each stored value is the displayed port number minus one.
	/// For example, "Port 3" is 2.
	/// </summary>
	public enum PortSelector00
	{
		[ReNaming(DisplayedText = "Port 1")]
		PORT1 = 0,
		
		[ReNaming(DisplayedText = "Port 2")]
		PORT2 = 1,
		
		[ReNaming(DisplayedText = "Port 3")]
		PORT3 = 2,
		
		[ReNaming(DisplayedText = "Port 4")]
		PORT4 = 3
	}
	#endregion
	
	#region *** Port Selector12 ***
	/// <summary>
	/// Twelve ports follow the same minus-one numbering, for example PORT5 is 4. OFF takes the next
	/// value after the last port, so it is 12 rather than 0, unlike OnOffSelector.
	/// </summary>
	public enum PortSelector
	{
		[ReNaming(DisplayedText = "Port 1")]
		PORT1 = 0,
		
		[ReNaming(DisplayedText = "Port 2")]
		PORT2 = 1,
		
		[ReNaming(DisplayedText = "Port 3")]
		PORT3 = 2,
		
		[ReNaming(DisplayedText = "Port 4")]
		PORT4 = 3,
		
		[ReNaming(DisplayedText = "Port 5")]
		PORT5 = 4,
		
		[ReNaming(DisplayedText = "Port 6")]
		PORT6 = 5,
		
		[ReNaming(DisplayedText = "Port 7")]
		PORT7 = 6,
		
		[ReNaming(DisplayedText = "Port 8")]
		PORT8 = 7,
		
		[ReNaming(DisplayedText = "Port 9")]
		PORT9 = 8,
		
		[ReNaming(DisplayedText = "Port 10")]
		PORT10 = 9,
		
		[ReNaming(DisplayedText = "Port 11")]
		PORT11 = 10,
		
		[ReNaming(DisplayedText = "Port 12")]
		PORT12 = 11,
		
		[ReNaming(DisplayedText = "Off")]
		OFF = 12,
	}
	#endregion
	
	
}
