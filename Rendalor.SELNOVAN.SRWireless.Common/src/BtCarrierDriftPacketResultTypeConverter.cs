/*
 * Sets up a CSV parser for Bluetooth carrier drift packet results by handing the base class its
 * part count.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
	internal class BtCarrierDriftPacketResultTypeConverter : CSVDoubleResponseParser<BtCarrierDriftPacketResult>
	{
#region private fields

		/// <summary>
		/// Six is the part count passed to the base constructor.
		/// </summary>
		private const int BaseResponseParts = 6;

#endregion

#region constructors

		public BtCarrierDriftPacketResultTypeConverter()
			: base(BaseResponseParts)
		{
		}

#endregion
	}
}
