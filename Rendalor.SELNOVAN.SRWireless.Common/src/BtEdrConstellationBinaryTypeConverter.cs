namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Provides a type conversion for binary responses holding the EDR constellation.
    /// </summary>
    internal class BtEdrConstellationBinaryTypeConverter : BinaryResponseTypeConverter<BtEdrConstellationBinaryResponseParser>
    {
    }
}
