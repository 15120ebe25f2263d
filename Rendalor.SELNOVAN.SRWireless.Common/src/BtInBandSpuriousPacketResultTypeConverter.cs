using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Type converter for the BtInBandSpuriousPacketResult class.
    /// </summary>
    class BtInBandSpuriousPacketResultTypeConverter : CSVDoubleResponseParser<BtInBandSpuriousPacketResult>
    {
        /// <summary>
        /// A fixed 25-part reply.
        /// </summary>
        const int BaseResponseParts = 25;
        public BtInBandSpuriousPacketResultTypeConverter() : base(BaseResponseParts) { }
    }
}
