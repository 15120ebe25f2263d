/*
 * Type converter for binary mask responses, leaving decoding to
 * WlanSpectralProfileCombinedMaskBinaryResponseParser via BinaryResponseTypeConverter.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
    using System.ComponentModel.Design.Serialization;
    
	internal class WlanSpectralProfileCombinedMaskBinaryTypeConverter : BinaryResponseTypeConverter<WlanSpectralProfileCombinedMaskBinaryResponseParser>
    {
        public WlanSpectralProfileCombinedMaskBinaryTypeConverter()
		{
		}
    }
}
