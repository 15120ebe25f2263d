namespace Rendalor.SELNOVAN.SRWireless.Common
{
	using System;
	using System.ComponentModel;
	using System.Linq;
	using System.ComponentModel.Design.Serialization;

	/// <summary>
	/// Validates the 160 MHz RU allocation query response; the base expects at least three parts.
	/// </summary>
	internal class RUAllocationBE160_queryTypeConverter : CSVResponseParser<RUAllocationBE160_query, string>
	{
		// Basic (at least 1 segment with at least one RU)
		private const int BaseResponseParts = 3;
		private const int BasePartsPerSegment = 6;
		private const int PartsPerPacket = 4;

		private const int NumSegmentsIndex = 2;
		private const int NumPacketsIndex = 4;
		private const int SegmentStatusIndex = 1;

		public RUAllocationBE160_queryTypeConverter() : base(BaseResponseParts)
		{
		}

		/// <summary>
		/// Accepts only a response of exactly two comma-separated parts, whatever their content.
		/// </summary>
		public override bool IsValid(ITypeDescriptorContext context, Object value)
		{
			string strvalue = value as string;
			if (strvalue == null) return false;

			string[] parts = strvalue.Split(',');
			if(parts.Length == 2)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Checks whether the segment starting at index holds its packet count and all the packets
		/// that count announces.
		/// </summary>
		private bool CheckSegment(string[] parts, int index)
		{
			if (parts.Length > index + PartsPerPacket)
			{
				Int32 numPackets = 0;
				if (Int32.TryParse(parts[index + PartsPerPacket], out numPackets))
				{
					// Example: index 3 with 2 packets gives 3 + 4 + 4*2 = 15, so at least 15 parts
					// are needed.
					index = index + PartsPerPacket + PartsPerPacket * numPackets;
					return (parts.Length >= index);
				}
			}
			return false;
		}
	}

	/// <summary>Providies measurement information for the Vsg RUAllocationBE160_query command</summary>
	[TypeConverter(typeof(RUAllocationBE160_queryTypeConverter))]
	public class RUAllocationBE160_query
	{

		/// <summary>
		/// Constructor created from the individually configured string array
		/// </summary>
		internal RUAllocationBE160_query(string[] values)
		{
		}

		/// <summary>
		/// Empty constructor.  Required by CMXW Rev 8
		/// </summary>
		protected internal RUAllocationBE160_query()
		{
		}
	}
}
