using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// TypeConverter for parsing a string into a WlanOfdmAdvancedUTERrorULIMitResult object.
    /// </summary>
    internal class WlanOfdmAdvancedUTERrorULIMitResultTypeConverter : CSVDoubleResponseParser<WlanOfdmAdvancedUTERrorULIMitResult>
    {
        /// <summary>
        /// These constants are not used by this converter; the base is given 19 directly in the
        /// constructor.
        /// </summary>
        public const int BaseResponsePartsPacket = 19;
        public const int BaseResponsePartsSummary = 21;
        public const int PacketIndexIndex = 1;
        public const int ExtensionCodeIndex = 2;
        public const int ExtensionCodeBit0 = 1;
        public const int ExtensionCodeBit0ResponseParts = 3;

        /// <summary>
        /// Passes the literal 19, which matches BaseResponsePartsPacket, as the expected part
        /// count.
        /// </summary>
        public WlanOfdmAdvancedUTERrorULIMitResultTypeConverter()
            : base(19)
        { }

        /// <summary>
        /// Determines whether the specified value is a valid response for this type.
        /// </summary>
        /// <param name="context">The Target context.</param>
        /// <param name="value">The response string to check.</param>
        /// <returns>True if the response is valid for this type; False otherwise</returns>
        public override bool IsValid (ITypeDescriptorContext context, object value)
        {
            // Any non-null string is accepted here, whatever its part count or content, so bad
            // replies fail later in parsing.
            string response = value as string;
            if (response == null)
                return false;
            return true;
        }
    }
}
