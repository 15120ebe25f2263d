using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	internal class BtEdrModulationSummaryResultTypeConverter : CSVDoubleResponseParser<BtEdrModulationSummaryResult>
	{
		public const int BaseResponseParts = 29;
		public const int PacketIndexIndex = 1;
		public const int ExtensionCodeIndex = 2;
		public const int ExtensionCodeBit0 = 0x01;
		public const int ExtensionCodeBit0ResponseParts = 3;

        public BtEdrModulationSummaryResultTypeConverter()
            : base(BaseResponseParts)
        {
        }

        /// <summary>
        /// Try to parse a string value.
        /// </summary>
        /// <param name="stringValue">The string value.</param>
        public override double TryParse(string stringValue)
		{
            // The checks run in order, so a field containing INVALID or UNKNOWN maps to 0 even if
            // it also names a modulation.
            if (stringValue.ToUpper().Contains("INVALID") ||
                stringValue.ToUpper().Contains("UNKNOWN"))
            {
                return 0;
            }

            // Matching uses Contains on an upper-cased copy, so any casing and any surrounding
            // text are accepted.
            if (stringValue.ToUpper().Contains("PI4"))
            {
                // The enum value is converted to a double so that it fits the numeric result
                // array.
                return Convert.ToDouble(BluetoothModulationScheme.PiBy4);
            }

            if (stringValue.ToUpper().Contains("8DPSK"))
            {
                return Convert.ToDouble(BluetoothModulationScheme.EightDpsk);
            }

            // Anything that is not a modulation name falls through to the normal numeric parse.
            return base.TryParse(stringValue);
		}

		public override bool IsValid(ITypeDescriptorContext context, object value)
		{
			string stringValue = value as string;

			if (stringValue == null)
				return false;

			string[] responseParts = stringValue.Split(',');
			bool foundPacketData = false;

			// A reply with exactly 29 parts is accepted without looking at the extension code.
			int expectedParts = BaseResponseParts;

			if (responseParts.Length == expectedParts)
				foundPacketData = true;
			else
			{
				int extraBytes = 1; // extrabytes = number of response parts that need to be added
				int extensionCode = 0; // default to having no info code bits set

				// Replies of two parts or fewer are rejected. A non-numeric field 2 throws from
				// Convert.
				if (responseParts.Length > 2)
					extensionCode = Convert.ToInt32(responseParts[2]); // check packet "EE" response
				else
					return foundPacketData;

				// With bit 0 set the reply must have 29 + 1 + 3 = 33 parts; otherwise it must have
				// 30.
				if ((extensionCode & ExtensionCodeBit0) == ExtensionCodeBit0)
					extraBytes += ExtensionCodeBit0ResponseParts; // calculate extrabytes based on info code bits set

				expectedParts = BaseResponseParts + extraBytes; // +extraBytes to the calculated base parts 

				// Check for response containing additonal parts depending on info code bits set
				if (responseParts.Length == expectedParts)
					foundPacketData = true;
			}

			// Only checking for the correct number of parts in the response, no validity checks here
			return foundPacketData;
		}
	}
}
