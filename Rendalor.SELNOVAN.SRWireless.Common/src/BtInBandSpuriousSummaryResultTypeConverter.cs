using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Type converter to parse BT In-Band Spurious Summary Result from CSV string array to object properties
	/// </summary>
	internal class BtInBandSpuriousSummaryResultTypeConverter : CSVDoubleResponseParser<BtInBandSpuriousSummaryResult>
	{
		/// <summary>
		/// This fixes the expected reply to 36 double values.
		/// </summary>
		private const int BaseResponseParts = 36;
		#region Constructos
		/// <summary>
		/// Initializes a new instance of the BtInBandSpuriousSummaryResultTypeConverter class
		/// </summary>
		public BtInBandSpuriousSummaryResultTypeConverter()
			: base(BaseResponseParts)
		{
		}
		#endregion
	}
}
