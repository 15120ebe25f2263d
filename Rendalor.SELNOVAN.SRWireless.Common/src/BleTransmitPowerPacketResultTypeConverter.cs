/*
 * Sets up a CSV parser for BLE transmit power packet results by handing the base class its part
 * count.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
	internal class BleTransmitPowerPacketResultTypeConverter : CSVDoubleResponseParser<BleTransmitPowerPacketResult>
	{
#region private fields

		/// <summary>
		/// Seven is the part count passed to the base constructor.
		/// </summary>
		private const int BaseResponseParts = 7;

#endregion

#region constructors

		public BleTransmitPowerPacketResultTypeConverter()
			: base(BaseResponseParts)
		{
		}

#endregion
	}
}
