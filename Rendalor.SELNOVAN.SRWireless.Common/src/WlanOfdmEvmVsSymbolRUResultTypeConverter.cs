/*
 * Checks that a comma-separated RU EVM-versus-symbol response has five header parts plus as many
 * trailing parts as the symbol count at index 4.
 */
using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	internal class WlanOfdmEvmVsSymbolRUResultTypeConverter : CSVDoubleResponseParser<WlanOfdmEvmVsSymbolRUResult>
		{
		public const int BaseResponseParts = 5;
		public const int NumberOfSymbolIndex = 4;
		public const int ExtensionCodeIndex = 2;

		public WlanOfdmEvmVsSymbolRUResultTypeConverter() : base( BaseResponseParts ) { }

		public override bool IsValid(ITypeDescriptorContext context, object value) {
			string valuesString = value as string;
			if(valuesString == null) {
				return false;
			}
			string[] splitValues = valuesString.Split(',');
			if(splitValues.Length == BaseResponseParts) {
				return true;
			}
			// For example, a count of 3 needs 8 parts. Exactly five parts passes before the count
			// is read, and a non-numeric count makes Convert.ToInt32 throw FormatException.
			if(splitValues.Length > NumberOfSymbolIndex && splitValues.Length == BaseResponseParts + Convert.ToInt32(splitValues[NumberOfSymbolIndex])) {
				return true;
			}
			return false;
		}
	}
}
