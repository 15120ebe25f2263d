/*
 * Binds the eye diagram response parser to the generic binary type converter.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
    internal class BtEyeDiagramBinaryTypeConverter : BinaryResponseTypeConverter<BtEyeDiagramBinaryResponseParser>
    {
        public BtEyeDiagramBinaryTypeConverter()
            : base()
        { }
    }
}
