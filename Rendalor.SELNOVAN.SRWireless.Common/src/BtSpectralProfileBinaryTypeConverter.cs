namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Provides a type conversion for binary responses holding the Bluetooth spectral profile.
    /// </summary>
    internal class BtSpectralProfileBinaryTypeConverter : BinaryResponseTypeConverter<BtSpectralProfileBinaryResponseParser>
    {
    }
}
