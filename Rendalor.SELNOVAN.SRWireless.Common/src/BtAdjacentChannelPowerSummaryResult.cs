/*
 * Turns the tail of an adjacent-channel power summary response into eleven worst-case packet
 * numbers, one per channel offset from -5 to +5. The base class reads the leading values first.
 * This constructor then reads the rest from a fixed position in the same double array, passing
 * each one through GetWorstCasePacketNumber.
 */
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	[TypeConverter(typeof(BtAdjacentChannelPowerSummaryResultTypeConverter))]
	public class BtAdjacentChannelPowerSummaryResult : BtAdjacentChannelPowerResult
	{
		internal BtAdjacentChannelPowerSummaryResult(double[] values)
			: base( values )
		{
			// The summary entries run from index 25 through index 35, so values needs at least 36
			// elements; a shorter array throws IndexOutOfRangeException here.
			int i = 25;
			this.WorstCasePacketNumChannelNeg5 = GetWorstCasePacketNumber(values[i++]);
			this.WorstCasePacketNumChannelNeg4 = GetWorstCasePacketNumber(values[i++]);
			this.WorstCasePacketNumChannelNeg3 = GetWorstCasePacketNumber(values[i++]);
			this.WorstCasePacketNumChannelNeg2 = GetWorstCasePacketNumber(values[i++]);
			this.WorstCasePacketNumChannelNeg1 = GetWorstCasePacketNumber(values[i++]);
			this.WorstCasePacketNumChannel0 = GetWorstCasePacketNumber(values[i++]);
			this.WorstCasePacketNumChannelPos1 = GetWorstCasePacketNumber(values[i++]);
			this.WorstCasePacketNumChannelPos2 = GetWorstCasePacketNumber(values[i++]);
			this.WorstCasePacketNumChannelPos3 = GetWorstCasePacketNumber(values[i++]);
			this.WorstCasePacketNumChannelPos4 = GetWorstCasePacketNumber(values[i++]);
			this.WorstCasePacketNumChannelPos5 = GetWorstCasePacketNumber(values[i++]);
		}

		/// <summary>
		/// NaN maps to 0. Otherwise the cast truncates toward zero, so 3.9 gives 3 and -2.5 gives
		/// -2.
		/// </summary>
		private int GetWorstCasePacketNumber(double value)
		{
			if (double.IsNaN(value))
				return 0;
			return (int) value;
		}

		public int WorstCasePacketNumChannelNeg5 { get; private set; }
		public int WorstCasePacketNumChannelNeg4 { get; private set; }
		public int WorstCasePacketNumChannelNeg3 { get; private set; }
		public int WorstCasePacketNumChannelNeg2 { get; private set; }
		public int WorstCasePacketNumChannelNeg1 { get; private set; }
		public int WorstCasePacketNumChannel0 { get; private set; }
		public int WorstCasePacketNumChannelPos1 { get; private set; }
		public int WorstCasePacketNumChannelPos2 { get; private set; }
		public int WorstCasePacketNumChannelPos3 { get; private set; }
		public int WorstCasePacketNumChannelPos4 { get; private set; }
		public int WorstCasePacketNumChannelPos5 { get; private set; }
	}
}
