namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Class defining a AoD TX Power Stability result as displayed on the instrument.
	/// (Class for classifying Summary Average from AoD TX Power Stability result)
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(BleAoDTxPowerStabilitySummaryResultTypeConverter))]
	public class BleAoDTxPowerStabilitySummaryResult : BleAoDTxPowerStabilityResult
	{
		/// <summary>
		/// This adds nothing to the base layout. The separate type marks the summary-average row so
		/// that it gets its own type converter.
		/// </summary>
		internal BleAoDTxPowerStabilitySummaryResult(double[] values)
			: base(values)
		{
		}
	}
}
