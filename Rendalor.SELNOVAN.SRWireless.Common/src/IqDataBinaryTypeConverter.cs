namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class provides a type converter for <see cref="IqDataBinaryResponseParser"/>. 
    /// </summary>
    internal class IqDataBinaryTypeConverter : BinaryResponseTypeConverter<IqDataBinaryResponseParser>
    {
    }
}
