using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Type converter to parse BT modulation packet result from CSV string array to object properties
	/// </summary>
	internal class BtModulationPacketResultTypeConverter : CSVDoubleResponseParser<BtModulationPacketResult>
	{
		#region Constants
		/// <summary>
		/// This fixes the expected reply to 12 double values.
		/// </summary>
		private const int BaseResponseParts = 12;
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the BtModulationPacketResultTypeConverter class.
		/// </summary>
		public BtModulationPacketResultTypeConverter()
			: base(BaseResponseParts)
		{
		}
		#endregion
	}
}
