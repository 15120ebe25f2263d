namespace Rendalor.SELNOVAN.SRWireless.Common
{
	using System;
	using System.ComponentModel;

	/// <summary>Provides information and conversion for the result of BLE_CARRIER_DRIFT:SUMMARY?</summary>
	[TypeConverter(typeof(BleCarrierDriftSummaryResultTypeConverter))] 
	public class BleCarrierDriftSummaryResult : BleCarrierDriftResult
	{
		/// <summary>
		/// Reads the summary fields from the shared values array, continuing at the Index the base
		/// class left after its own fields, so base and derived fields must stay in response order.
		/// </summary>
		internal BleCarrierDriftSummaryResult(double[] values):base(values)
		{
			// The six worst-case values and packet numbers are always present; packet numbers
			// arrive as doubles and are truncated toward zero by the cast.
			WorstCaseFrequencyOffset = values[Index++];
			WorstCaseCarrierDrift = values[Index++];
			WorstCaseCarrierDriftRate = values[Index++];
			WorstCaseFrequencyOffsetPacketNum = (Int32)values[Index++];
			WorstCaseCarrierDriftPacketNum = (Int32)values[Index++];
			WorstCaseCarrierDriftRatePacketNum = (Int32)values[Index++];

			// The extended fields exist only when extension bit 0 is set; when it is clear Index
			// does not advance, and doubles become NaN, pass flags false and packet numbers -1.
			AverageInitialFrequencyOffset = ExtensionCodeBit0Set ? values[Index++] : double.NaN;
			AverageInitialFrequencyDriftRate = ExtensionCodeBit0Set ? values[Index++] : double.NaN;
			WorstCaseInitialFrequencyOffset = ExtensionCodeBit0Set ? values[Index++] : double.NaN;
			WorstCaseInitialFrequencyDriftRate = ExtensionCodeBit0Set ? values[Index++] : double.NaN;
			WorstCaseMaximumPositiveFrequencyOffset = ExtensionCodeBit0Set ? values[Index++] : double.NaN;
			WorstCaseMaximumNegativeFrequencyOffset = ExtensionCodeBit0Set ? values[Index++] : double.NaN;

			// A nonzero value reads as pass and zero as fail, so 1.0 gives true.
			WorstCaseInitialFrequencyOffsetLimitPass = ExtensionCodeBit0Set ? Convert.ToBoolean(values[Index++]) : false;
			WorstCaseInitialFrequencyDriftRateLimitPass = ExtensionCodeBit0Set ? Convert.ToBoolean(values[Index++]) : false;

			// The order of these reads must match the response order exactly, because each one
			// advances Index by one.
			WorstCaseInitialFrequencyOffsetPacketNum = ExtensionCodeBit0Set ? (Int32)values[Index++] : -1;
			WorstCaseInitialFrequencyDriftRatePacketNum = ExtensionCodeBit0Set ? (Int32)values[Index++] : -1;
			WorstCaseMaximumPositiveFrequencyOffsetPacketNum = ExtensionCodeBit0Set ? (Int32)values[Index++] : -1;
			WorstCaseMaximumNegativeFrequencyOffsetPacketNum = ExtensionCodeBit0Set ? (Int32)values[Index++] : -1;

		}
		
		/// <summary>Returns the worst case value of the frequency offset over all Packets</summary>
		/// <value>double</value>
		public double WorstCaseFrequencyOffset
		{ get; private set; }

		/// <summary>Returns the worst case value of the carrier frequency drift over all Packets</summary>
		/// <value>double</value>
		public double WorstCaseCarrierDrift
		{ get; private set; }

		/// <summary>Returns the worst case value of the carrier frequency drift rate over all Packets</summary>
		/// <value>double</value>
		public double WorstCaseCarrierDriftRate
		{ get; private set; }

		/// <summary>Returns the packet number at which the worst case value of the frequency offset occurred</summary>
		/// <value>int</value>
		public int WorstCaseFrequencyOffsetPacketNum
		{ get; private set; }

		/// <summary>Returns the packet number at which the worst case value of the carrier frequency drift occurred</summary>
		/// <value>int</value>
		public int WorstCaseCarrierDriftPacketNum
		{ get; private set; }

		/// <summary>Returns the packet number at which the worst case value of the carrier frequency drift rate occurred</summary>
		/// <value>int</value>
		public int WorstCaseCarrierDriftRatePacketNum
		{ get; private set; }

		/// <summary>Returns the average value of the initial frequency offset over all Packets</summary>
		/// <value>double</value>
		public double AverageInitialFrequencyOffset
		{ get; private set; }

		/// <summary>Returns the average value of the initial frequency drift rate over all Packets</summary>
		/// <value>double</value>
		public double AverageInitialFrequencyDriftRate
		{ get; private set; }

		/// <summary>Returns the worst case value of the initial frequency offset over all Packets</summary>
		/// <value>double</value>
		public double WorstCaseInitialFrequencyOffset
		{ get; private set; }

		/// <summary>Returns the worst case value of the initial carrier frequency drift rate over all Packets</summary>
		/// <value>double</value>
		public double WorstCaseInitialFrequencyDriftRate
		{ get; private set; }

		/// <summary>Returns the worst case value of the initial maximum positive carrier frequency offset over all Packets</summary>
		/// <value>double</value>
		public double WorstCaseMaximumPositiveFrequencyOffset
		{ get; private set; }

		/// <summary>Returns the worst case value of the initial maximum negative carrier frequency offset over all Packets</summary>
		/// <value>double</value>
		public double WorstCaseMaximumNegativeFrequencyOffset
		{ get; private set; }

		/// <summary>Returns true if the worst case initial carrier frequency offset is within the limits</summary>
		/// <value>bool</value>
		public bool WorstCaseInitialFrequencyOffsetLimitPass
		{ get; private set; }

		/// <summary>Returns true if the worst case initial carrier frequency drift rate is within the limits</summary>
		/// <value>bool</value>
		public bool WorstCaseInitialFrequencyDriftRateLimitPass
		{ get; private set; }

		/// <summary>Returns the packet number where the worst case value of the initial positive frequency offset occurred</summary>
		/// <value>int</value>
		public int WorstCaseInitialFrequencyOffsetPacketNum
		{ get; private set; }

		/// <summary>Returns the packet number where the worst case value of the initial frequency drift rate occurred</summary>
		/// <value>int</value>
		public int WorstCaseInitialFrequencyDriftRatePacketNum
		{ get; private set; }

		/// <summary>Returns the packet number where the worst case value of the initial maximum positive carrier frequency occurred</summary>
		/// <value>int</value>
		public int WorstCaseMaximumPositiveFrequencyOffsetPacketNum
		{ get; private set; }

		/// <summary>Returns the packet number where the worst case value of the initial maximum negative carrier frequency occurred</summary>
		/// <value>int</value>
		public int WorstCaseMaximumNegativeFrequencyOffsetPacketNum
		{ get; private set; }
	}
}
