namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Command for the following categories of OFDM EVM results, measurement items, and parameters
	/// EVM (dB)		<para />
	/// EVM (%)		<para />
	/// Pass/Fail		 
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(WlanOfdmEvmCombinedResultTypeConverter))]
	public class WlanOfdmEvmCombinedResult
	{						
		/// <summary>
		/// Ten values are expected in this fixed order. The first three are integers sent as
		/// doubles and are truncated by the cast.
		/// </summary>
		internal WlanOfdmEvmCombinedResult(double[] values)
		{
			int index = 0;
			this.SegmentIndex = (int)values[index++];
			this.PacketIndex = (int)values[index++];
			this.ExtensionCode = (int)values[index++];
			this.EvmMaxdB = values[index++];
			this.EvmMaxPct = values[index++];
			this.EvmMindB = values[index++];
			this.EvmMinPct = values[index++];
			this.EvmAvgdB = values[index++];
			this.EvmAvgPct = values[index++];
			// Any nonzero value converts to true, including NaN, so a missing pass flag reads as
			// passed.
			this.EvmPassed = System.Convert.ToBoolean(values[index++]);
		}
		
		/// <summary>
		/// Gets the Segment number
		/// </summary>
		public int SegmentIndex { get; private set; }
		/// <summary>
		/// Gets the packet number
		/// </summary>
		public int PacketIndex { get; private set; }
		/// <summary>
		/// The extension code for the OFDM EVM result
		/// Use value belong to OfdmEd extension code definition.
		/// </summary>
		public int ExtensionCode { get; private set; }
		/// <summary>
		/// Gets the value of maximum EVM (dB)
		/// </summary>
		public double EvmMaxdB { get; private set; }
		/// <summary>
		/// Gets the value of maximum EVM (%)
		/// </summary>
		public double EvmMaxPct { get; private set; }
		/// <summary>
		/// Gets the minimum EVM (dB)
		/// </summary>
		public double EvmMindB { get; private set; }
		/// <summary>
		/// Gets the minimum EVM (%)
		/// </summary>
		public double EvmMinPct { get; private set; }
		/// <summary>
		/// Gets the average EVM (dB)
		/// </summary>
		public double EvmAvgdB { get; private set; }
		/// <summary>
		/// Gets the average EVM (%)
		/// </summary>
		public double EvmAvgPct { get; private set; }
		/// <summary>
		/// Gets the pass or fail for EVM.
		/// </summary>
		public bool EvmPassed { get; private set; }
	}
}
