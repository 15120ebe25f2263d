/*
 * Checks that a comma separated stream power response holds exactly as many fields as its
 * announced stream count, before the CSV double parser base converts it. Field 1 selects the
 * summary layout (value 0) or the packet layout. Both layouts have four base fields, a stream
 * count at field 3 and three fields per stream.
 */
using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Converts the response into a WlanStreamPowerResult
    /// </summary>
    internal class WlanStreamPowerResultTypeConverter : CSVDoubleResponseParser<WlanStreamPowerResult>
    {
        private const int PacketIndexIndex = 1;
        private const int PacketBaseParts = 4;
        private const int PacketPartsPerStream = 3;
        private const int PacketNumStreamsIndex = 3;
        private const int SummaryBaseParts = 4;
        private const int SummaryPartsPerStream = 3;
        private const int SummaryNumStreamsIndex = 3;
        public const int ExtensionCodeIndex = 2;
        public const int ExtensionCodeBit0ResponseParts = 0;
        public const int ExtensionCodeBit0 = 1;

        /// <summary>
        /// Initializes a new instance of the <see cref="WlanStreamPowerResultTypeConverter"/> class.
        /// </summary>
        public WlanStreamPowerResultTypeConverter()
            : base(PacketBaseParts)
        {
        }

        /// <summary>
        /// Returns whether the given value holds the announced number of streams.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="value">The response.</param>
        /// <returns><c>true</c> if the response is valid; otherwise, <c>false</c>.</returns>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            // These locals are assigned only on the branch where the packet index parses. The
            // other branch returns, so they are assigned before use.
            int baseParts, partsPerStream, numStreamsIndex, packetIndex;
            string response = value as string;
            if (response == null)
            {
                return false;
            }

            // Split keeps empty entries, so an empty field between commas still counts toward the
            // total.
            string[] parts = response.Split(new char[] { ',' });
            // A missing or non-numeric packet index returns false rather than throwing, because
            // TryParse is used.
            if (parts.Length > PacketIndexIndex && int.TryParse(parts[PacketIndexIndex], out packetIndex))
            {
                if (packetIndex == 0)
                {
                    baseParts = SummaryBaseParts;
                    partsPerStream = SummaryPartsPerStream;
                    numStreamsIndex = SummaryNumStreamsIndex;
                }
                else
                {
                    baseParts = PacketBaseParts;
                    partsPerStream = PacketPartsPerStream;
                    numStreamsIndex = PacketNumStreamsIndex;
                }
            }
            else
            {
                return false;
            }

            if (parts.Length > numStreamsIndex)
            {
                int numberOfStreams = 0;
                // A non-numeric stream count also returns false.
                if (int.TryParse(parts[numStreamsIndex], out numberOfStreams))
                {
                    // Example: a packet response with packet index 2 and stream count 2 needs 4 +
                    // 2 × 3 = 10 fields, so 9 or 11 fail. A summary announcing 0 streams is valid
                    // with exactly 4 fields.
                    return parts.Length == baseParts + numberOfStreams * partsPerStream;
                }
            }
            return false;
        }
    }
}
