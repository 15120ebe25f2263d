namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Converts the binary response of the WLAN spectral profile combined query
    /// </summary>
    internal class WlanSpectralProfileCombinedBinaryTypeConverter : BinaryResponseTypeConverter<WlanSpectralProfileCombinedBinaryResponseParser>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WlanSpectralProfileCombinedBinaryTypeConverter"/> class.
        /// </summary>
        public WlanSpectralProfileCombinedBinaryTypeConverter()
        {
        }
    }
}
