namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Class defining an In-Band Spurious result as displayed on the instrument
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(BtInBandSpuriousSummaryResultTypeConverter))]
	public class BtInBandSpuriousSummaryResult : BtInBandSpuriousResult
	{
		/// <summary>
		/// The base class consumes the leading values. Slots 25 to 35 then hold worst-case packet
		/// numbers for the channels from -5 MHz to +5 MHz, so the array must have at least 36
		/// values.
		/// </summary>
		internal BtInBandSpuriousSummaryResult(double[] values)
			: base(values)
		{
			int index = 25;

			WorstCasePacketNumChannelNeg5 = this.GetWorstCasePacketNumber(values[index++]);
			WorstCasePacketNumChannelNeg4 = this.GetWorstCasePacketNumber(values[index++]);
			WorstCasePacketNumChannelNeg3 = this.GetWorstCasePacketNumber(values[index++]);
			WorstCasePacketNumChannelNeg2 = this.GetWorstCasePacketNumber(values[index++]);
			WorstCasePacketNumChannelNeg1 = this.GetWorstCasePacketNumber(values[index++]);
			WorstCasePacketNumChannel0 = this.GetWorstCasePacketNumber(values[index++]);
			WorstCasePacketNumChannelPos1 = this.GetWorstCasePacketNumber(values[index++]);
			WorstCasePacketNumChannelPos2 = this.GetWorstCasePacketNumber(values[index++]);
			WorstCasePacketNumChannelPos3 = this.GetWorstCasePacketNumber(values[index++]);
			WorstCasePacketNumChannelPos4 = this.GetWorstCasePacketNumber(values[index++]);
			WorstCasePacketNumChannelPos5 = this.GetWorstCasePacketNumber(values[index++]);
		}

		/// <summary>
		/// The instrument may report NaN for a channel without a worst case. This maps NaN to 0,
		/// because casting NaN to int yields an undefined value.
		/// </summary>
		private int GetWorstCasePacketNumber(double value)
		{
			if (double.IsNaN(value))
			{
				return 0;
			}
			else
			{
				return (int)value;
			}
		}

		/// <summary>
		/// Gets the packet number of the worst case on Channel_Minus5MHz
		/// </summary>		
		public int WorstCasePacketNumChannelNeg5 { get; private set; }
		/// <summary>
		/// Gets the packet number of the worst case on Channel_Minus4MHz
		/// </summary>		
		public int WorstCasePacketNumChannelNeg4 { get; private set; }
		/// <summary>
		/// Gets the packet number of the worst case on Channel_Minus3MHz
		/// </summary>		
		public int WorstCasePacketNumChannelNeg3 { get; private set; }
		/// <summary>
		/// Gets the packet number of the worst case on Channel_Minus2MHz
		/// </summary>		
		public int WorstCasePacketNumChannelNeg2 { get; private set; }
		/// <summary>
		/// Gets the packet number of the worst case on Channel_Minus1MHz
		/// </summary>		
		public int WorstCasePacketNumChannelNeg1 { get; private set; }
		/// <summary>
		/// Gets the packet number of the worst case on Channel_0MHz
		/// </summary>		
		public int WorstCasePacketNumChannel0 { get; private set; }
		/// <summary>
		/// Gets the packet number of the worst case on Channel_Plus1MHz
		/// </summary>		
		public int WorstCasePacketNumChannelPos1 { get; private set; }
		/// <summary>
		/// Gets the packet number of the worst case on Channel_Plus2MHz
		/// </summary>		
		public int WorstCasePacketNumChannelPos2 { get; private set; }
		/// <summary>
		/// Gets the packet number of the worst case on Channel_Plus3MHz
		/// </summary>		
		public int WorstCasePacketNumChannelPos3 { get; private set; }
		/// <summary>
		/// Gets the packet number of the worst case on Channel_Plus4MHz
		/// </summary>		
		public int WorstCasePacketNumChannelPos4 { get; private set; }
		/// <summary>
		/// Gets the packet number of the worst case on Channel_Plus5MHz
		/// </summary>		
		public int WorstCasePacketNumChannelPos5 { get; private set; }
	}
}
