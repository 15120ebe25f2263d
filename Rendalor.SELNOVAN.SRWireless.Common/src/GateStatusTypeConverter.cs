using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Type converter to parse gate info from CSV string array to object properties
	/// </summary>
	internal class GateStatusTypeConverter : CSVResponseParser<GateStatus, int>
	{
		/// <summary>
		/// This fixes the expected reply to 8 integer fields.
		/// </summary>
		private const int ResponseParts = 8;
		
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the GateStatusTypeConverter class.
		/// </summary>
		public GateStatusTypeConverter()
			: base(ResponseParts)
		{
		}
		#endregion Constructor
	}
}
