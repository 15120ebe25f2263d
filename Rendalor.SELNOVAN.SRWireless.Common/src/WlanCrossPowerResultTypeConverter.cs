/*
 * Checks that a comma-separated cross-power response has the field count its header implies before
 * CSVDoubleResponseParser converts it to a WlanCrossPowerResult.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
	using System;
    using System.ComponentModel;

	
	internal class WlanCrossPowerResultTypeConverter : CSVDoubleResponseParser<WlanCrossPowerResult>
	{
		private const int BaseResponseParts = 5;
		private const int StreamResponsePartsSummary = 5;
        private const int StreamResponsePartsPacket = 1;
        private const int PacketIndexIndex = 1;
		private const int NumStreamsIndex = 4;

        public WlanCrossPowerResultTypeConverter() : base(BaseResponseParts)
        {}

        public override bool IsValid(ITypeDescriptorContext context, Object value)
        {
            string strvalue = value as string;
            if (strvalue == null) return false;

            string[] separator = { ","};
            string[] parts = strvalue.Split(separator, StringSplitOptions.RemoveEmptyEntries);

			int numStreams = 0;
            int streamIndex = 0;

            if (parts.Length > NumStreamsIndex)
            {
                Int32 tempVal;
                if (!Int32.TryParse(parts[PacketIndexIndex], out tempVal)) return false;
            
                // A packet index of zero marks a summary response with five fields per stream; any
                // other index means one field per stream.
                if (tempVal == 0)
                {
                    streamIndex = StreamResponsePartsSummary;
                }
                else
                {
                    streamIndex = StreamResponsePartsPacket;
                }

                if (!Int32.TryParse(parts[NumStreamsIndex], out numStreams)) return false;
            }

            // A response too short to hold the stream count fails, as it cannot equal five fields.
            // Example: packet index 0 with 2 streams needs 5 + 5 * 2 = 15 fields; index 3 with 2
            // streams needs 7.
            return (parts.Length == (BaseResponseParts + streamIndex * numStreams));
        }
	}
}
