using System;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Type converter for Vsg sequence Rx Pilot Error response type.
    /// </summary>
    /// <remarks>Creation Date: 13/06/2019</remarks>
    internal class VsgSequenceRxErrorTypeConverter : CSVResponseParser<VsgSequenceRxError, string>
    {
        /// <summary>
        /// No fixed head is passed to the base parser. The layout is an error count followed by
        /// entries.
        /// </summary>
        public VsgSequenceRxErrorTypeConverter()
            : base(0)
        {
        }

        /// <summary>
        /// Determines whether [is valid] [the specified context].
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="value">The value.</param>
        /// <returns>
        /// 	<c>true</c> if [is valid] [the specified context]; otherwise, <c>false</c>.
        /// </returns>
        /// <remarks>Creation Date: 13/06/2019</remarks>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {            
            string convertTypeCast = value as string;
            if (convertTypeCast == null)
            {
                return false;
            }
            
            string[] parts = convertTypeCast.Split(new char[] { ',' });
            // At least the count and one entry are required.
            if(parts.Length < 2)
            {
                return false; 
            }

            // Convert.ToInt32 throws FormatException on a non-numeric first field, so IsValid can
            // throw rather than return false.
            int NumErrors = Convert.ToInt32(parts[0]);

            if (parts.Length - 1 > 0)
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
