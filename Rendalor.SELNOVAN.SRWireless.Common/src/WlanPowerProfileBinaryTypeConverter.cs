/*
 * Converts binary power profile responses through WlanPowerProfileBinaryResponseParser; the base
 * class does all the work.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
	internal class WlanPowerProfileBinaryTypeConverter : BinaryResponseTypeConverter<WlanPowerProfileBinaryResponseParser>
	{
        public WlanPowerProfileBinaryTypeConverter() 
        { }
	}
}
