namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Class defining an Adjacent Channel Power result as displayed on the instrument
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(BtAdjacentChannelPowerPacketResultTypeConverter))]
	public class BtAdjacentChannelPowerPacketResult : BtAdjacentChannelPowerResult
	{
		/// <summary>
		/// This adds nothing to the base layout. The separate type exists so that packet rows get
		/// their own type converter.
		/// </summary>
		internal BtAdjacentChannelPowerPacketResult(double[] values)
			: base(values)
		{
		}
	}
}
