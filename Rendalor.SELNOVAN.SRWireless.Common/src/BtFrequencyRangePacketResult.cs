namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Class defining a Frequency Range Result as displayed on the instrument
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(BtFrequencyRangePacketResultTypeConverter))]
	public class BtFrequencyRangePacketResult : BtFrequencyRangeResult
	{
		/// <summary>
		/// This adds nothing to the base layout. The separate type exists so that packet rows get
		/// their own type converter.
		/// </summary>
		internal BtFrequencyRangePacketResult(double[] values)
			: base(values)
		{
		}
	}
}
