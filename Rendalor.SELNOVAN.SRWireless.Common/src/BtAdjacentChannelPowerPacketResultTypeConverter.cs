/*
 * Sets up a CSV parser for Bluetooth adjacent channel power packet results by handing the base
 * class its part count.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
	internal class BtAdjacentChannelPowerPacketResultTypeConverter : CSVDoubleResponseParser<BtAdjacentChannelPowerPacketResult>
	{
#region private fields

		/// <summary>
		/// Twenty-five is the part count passed to the base constructor.
		/// </summary>
		private const int BaseResponseParts = 25;

#endregion

#region constructors

		public BtAdjacentChannelPowerPacketResultTypeConverter()
			: base(BaseResponseParts)
		{
		}

#endregion
	}
}
