/*
 * Converts comma-separated double responses into WlanOfdmAdvancedSUBCarrierTYPEResult, giving the
 * base parser 19 as its part count.
 */
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	internal class WlanOfdmAdvancedSUBCarrierTYPEResultTypeConverter : CSVDoubleResponseParser<WlanOfdmAdvancedSUBCarrierTYPEResult>
	{
		public const int BaseResponsePartsPacket = 19;
		public const int BaseResponsePartsSummary = 21;
		public const int PacketIndexIndex = 1;
		public const int ExtensionCodeIndex = 2;
		public const int ExtensionCodeBit0 = 1;
		public const int ExtensionCodeBit0ResponseParts = 3;
		public WlanOfdmAdvancedSUBCarrierTYPEResultTypeConverter() : base( BaseResponsePartsPacket ) { }

		public override bool IsValid( ITypeDescriptorContext context, object value )
		{
			// Only a null or non-string value fails here; any string passes, whatever its number
			// of parts.
			string valuesString = value as string;
			if ( valuesString == null )
			{
				return false;
			}
			return true;
		}
	}
}
