/*
 * Converts a comma-separated response into BtCarrierStabilityLimits through
 * CSVDoubleResponseParser, with a stricter validity check of its own.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;


	internal class BtCarrierStabilityLimitsTypeConverter : CSVDoubleResponseParser<BtCarrierStabilityLimits>
	{		
        private const int BaseResponseParts = 3; // carrier, drift, and drift rate limits
        
        public BtCarrierStabilityLimitsTypeConverter():base(BaseResponseParts)
        {
			
        }

        public override bool IsValid(ITypeDescriptorContext context, Object value)
        {
            string strvalue = value as string;
            if (strvalue == null) return false;

            string[] parts = strvalue.Split(',');
            // Only exactly three fields pass; a non-string value or a response like "1,2,3,4" is
            // rejected, and the fields are not checked as numbers here.
            if (parts.Length == BaseResponseParts)
            {
                return true;
            }
            else
            {
                return false;
            }
           
        }
	}    
}
