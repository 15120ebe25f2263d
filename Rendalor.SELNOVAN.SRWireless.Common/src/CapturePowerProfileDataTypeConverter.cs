/*
 * Type converter for binary responses, leaving decoding to CapturePowerProfileBinaryResponseParser
 * through BinaryResponseTypeConverter.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
	using System.ComponentModel.Design.Serialization;

	
	internal class CapturePowerProfileDataTypeConverter : BinaryResponseTypeConverter<CapturePowerProfileBinaryResponseParser>
	{
		public CapturePowerProfileDataTypeConverter()
		{
		}
	}
}
