using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>Type converter for BT Devm Limits Converter</summary>
    internal class BtDevmLimitsTypeConverter : CSVDoubleResponseParser<BtDevmLimits>
    {
        /// <summary>
        /// The base parser is given two limit fields.
        /// </summary>
        private const int ResponseParts = 2;

        /// <summary>Initializes a new instance of the <see cref="BtDevmLimitsTypeConverter"/> class.</summary>
        /// <remarks>Creation Date: 26/09/2016</remarks>
        public BtDevmLimitsTypeConverter() :
            base(ResponseParts)
        {
        }
    }
}
