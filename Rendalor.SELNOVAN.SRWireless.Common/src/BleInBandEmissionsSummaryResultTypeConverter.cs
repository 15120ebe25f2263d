/*
 * Decides whether a comma-separated response string can become a BleInBandEmissionsSummaryResult;
 * turning the fields into values is left to the CSVDoubleResponseParser base.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
	using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;

	
	internal class BleInBandEmissionsSummaryResultTypeConverter : CSVDoubleResponseParser<BleInBandEmissionsSummaryResult>
	{
		public BleInBandEmissionsSummaryResultTypeConverter() : base(0)
        {
                    
        }
        public override bool IsValid(ITypeDescriptorContext context, Object value)
        {
            string strvalue = value as string;
            if (strvalue == null) return false;

            // Split up the string
            string[] parts = strvalue.Split(',');
            if (parts.Length < 37)
            return false;

            // If not extended Vsa then return true
            if (parts.Length == 37) 
            return true;

            // Beyond the 37 base fields, only exactly 18 more (55 in total) are accepted, so for
            // example a 50-field response fails here.
            if (parts.Length != 37 + 18)
            return false;

            return true;
                   
        }
	}
}
