/*
 * Binds the shared binary reply converter to the power burst parser.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
    internal class BlePowerBurstProfileBinaryTypeConverter : BinaryResponseTypeConverter<BlePowerBurstProfileBinaryResponseParser>
    {
    }
}
