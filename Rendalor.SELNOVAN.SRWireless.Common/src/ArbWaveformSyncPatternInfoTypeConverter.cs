using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class is a strictly typed TypeConverter class for the ArbWaveformSyncPatternInfo class.
    /// </summary>
    class ArbWaveformSyncPatternInfoTypeConverter : CSVResponseParser<ArbWaveformSyncPatternInfo, string>
    {
        /// <summary>
        /// Four header parts, passed to the base parser.
        /// </summary>
        const int BaseResponseParts = 4;

        public ArbWaveformSyncPatternInfoTypeConverter() : base(BaseResponseParts) { }
    }
}
