/*
 * Type converter for BtAdjacentChannelPowerLimits that hands the comma-separated response to
 * CSVDoubleResponseParser with an expected count of two parts.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
    using System.ComponentModel.Design.Serialization;


	internal class BtAdjacentChannelPowerLimitsTypeConverter : CSVDoubleResponseParser<BtAdjacentChannelPowerLimits>
	{
		private const int ResponseParts = 2; // For 2 limit results
         
        public BtAdjacentChannelPowerLimitsTypeConverter() : base(ResponseParts)
        {			           
        }
    }
}
