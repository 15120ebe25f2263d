using System.Diagnostics.CodeAnalysis;
using System.Windows;
using SRSS = Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
	/// <summary>
	/// Utility data structure that is used to display information about the
	/// synchronization master radio boards.
	/// </summary>
	public class SynchronizationMasterDisplay
	{
		/// <summary>
		/// Gets or sets the radio board serial number.
		/// </summary>
		public string SerialNumber
		{
			// No validation is done here; an empty or null serial number is stored as given.
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the text that should be displayed to represent the radio board.
		/// </summary>
		public string DisplayText
		{
			// DisplayText is independent of SerialNumber and is not derived from it.
			get;
			set;
		}
	}
}
