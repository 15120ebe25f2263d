namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class provides a type converter for 
    /// <see cref="WlanSpectralProfileBinaryResponseParser"/>. 
    /// </summary>
    internal class WlanSpectralProfileBinaryTypeConverter : BinaryResponseTypeConverter<WlanSpectralProfileBinaryResponseParser>
    {
    }
}
