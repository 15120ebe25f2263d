using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// TypeConverter for parsing a string into a WlanOfdmSpectralMaskLimits object.
    /// </summary>
    internal class WlanOfdmSpectralMaskLimitsTypeConverter : CSVDoubleResponseParser<WlanOfdmSpectralMaskLimits>
    {
        /// <summary>
        /// Exactly six comma-separated values make a valid reply.
        /// </summary>
        private const int ResponseParts = 6;

        public WlanOfdmSpectralMaskLimitsTypeConverter()
            : base(ResponseParts)
        { }
    }
}
