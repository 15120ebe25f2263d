/*
 * Validates comma-separated DSSS EVM responses whose length depends on header fields, and leaves
 * conversion to the double-array base parser. IsValid reads the packet index to choose between the
 * summary and packet base lengths. When the count differs from that base length, it adds the parts
 * announced by the extension code bits.
 */
using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	internal class WlanDsssEvmResultTypeConverter : CSVDoubleResponseParser<WlanDsssEvmResult>
	{
		public const int BaseResponsePartsPacket = 18;
		public const int BaseResponsePartsSummary = 20;
		public const int PacketIndexIndex = 1;
		public const int ExtensionCodeIndex = 2;
		public const int ExtensionCodeBit0 = 0x0001;
		public const int ExtensionCodeBit1 = 0x0002;
		public const int ExtensionCodeBit2 = 0x0004;
		public const int ExtensionCodeBit0ResponseParts = 2;
		public const int ExtensionCodeBit1ResponseParts = 2;
		public const int ExtensionCodeBit2ResponseParts = 3;

		public WlanDsssEvmResultTypeConverter() : base( BaseResponsePartsPacket ) { }
		public override bool IsValid( ITypeDescriptorContext context, object value ) {
			string valuesString = value as string;
			if(valuesString == null) {
				return false;
			}
			string[] splitValues = valuesString.Split(',');
			bool ret = false;
			int baseresponse = 0;
			int packetinfo = 0;
			// A packet index of 0 marks a summary, which expects 20 base parts; any other index
			// expects 18. Convert.ToInt32 throws FormatException on a non-numeric field instead of
			// returning false.
			if(splitValues.Length > PacketIndexIndex) {
				packetinfo = Convert.ToInt32(splitValues[PacketIndexIndex]);
				if(packetinfo == 0) {
					baseresponse = BaseResponsePartsSummary;
				} else {
					baseresponse = BaseResponsePartsPacket;
				}
			} else {
				return ret;
			}
			if(splitValues.Length == baseresponse) {
				ret = true;
			} else {
				// extresponse starts at 1, so an extended response carries one part beyond the
				// flagged groups; bit 0 and bit 1 each add 2 parts.
				int extresponse = 1;
				int extinfo = 0;
				if(splitValues.Length > ExtensionCodeIndex) {
					extinfo = Convert.ToInt32(splitValues[ExtensionCodeIndex]);
				} else {
					return ret;
				}
				if((extinfo & ExtensionCodeBit0) == ExtensionCodeBit0) {
					extresponse += ExtensionCodeBit0ResponseParts;
				}
				if((extinfo & ExtensionCodeBit1) == ExtensionCodeBit1) {
					extresponse += ExtensionCodeBit1ResponseParts;
				}
				// Bit 2 adds 3 parts only for summaries. For example, code 5 on a summary gives 1
				// + 2 + 3 = 6, so 26 parts are expected; on a packet it gives 1 + 2 = 3, so 21.
				if(((extinfo & ExtensionCodeBit2) == ExtensionCodeBit2) && (packetinfo == 0)) {
					extresponse += ExtensionCodeBit2ResponseParts;
				}
				if(packetinfo == 0) {
					baseresponse = BaseResponsePartsSummary + extresponse;
				} else {
					baseresponse = BaseResponsePartsPacket + extresponse;
				}
				if(splitValues.Length == baseresponse) {
					ret = true;
				}
			}
			return ret;
		}
	}
}
