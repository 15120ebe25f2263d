/*
 * Binds the shared binary reply converter to the vector diagram parser.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
    internal class BtEdrVectorDiagramBinaryTypeConverter : BinaryResponseTypeConverter<BtEdrVectorDiagramBinaryResponseParser>
    {
    }
}
