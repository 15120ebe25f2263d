using System;
using System.Collections.Generic;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>Type converter for Ofdm Advanced user transmit error result type.</summary>
    internal class WlanOfdmAdvancedUTERrorResultTypeConverter : CSVDoubleResponseParser<WlanOfdmAdvancedUTERrorResult>
    {
        /// <summary>
        /// Nineteen fields are passed to the base parser as the packet layout. The summary layout
        /// has 21.
        /// </summary>
        public const int BaseResponsePartsPacket = 19;
        public const int BaseResponsePartsSummary = 21;

        public const int PacketIndexIndex = 1;
        public const int ExtensionCodeIndex = 2;
        /// <summary>
        /// Bit 0 of the extension code is paired with three extra response fields.
        /// </summary>
        public const int ExtensionCodeBit0 = 0x0001;
        public const int ExtensionCodeBit0ResponseParts = 3;

        public WlanOfdmAdvancedUTERrorResultTypeConverter()
            : base(BaseResponsePartsPacket)
        {
        }

        /// <summary>Determines whether [is valid] [the specified context].</summary>
        /// <param name="context">The context.</param>
        /// <param name="value">The value.</param>
        /// <returns>
        /// 	<c>true</c> if [is valid] [the specified context]; otherwise, <c>false</c>.
        /// </returns>
        /// <remarks>Creation Date: 06/01/2014</remarks>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            // Any non-null string is accepted whatever its content, so field-count errors surface
            // only during conversion.
            bool validType = false;

            string convertTypeCast = value as string;
            if (convertTypeCast != null)
            {
                validType = true;
            }

            return validType;
        }
    }

    [TypeConverter(typeof(WlanOfdmAdvancedUTERrorResultTypeConverter))]
    public class WlanOfdmAdvancedUTERrorResult
    {
        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="WlanOfdmAdvancedUTERrorResult" /> class.</summary>
        /// <param name="values">The WLAN values.</param>
        /// <remarks>Creation Date: 06/01/2014</remarks>
        internal WlanOfdmAdvancedUTERrorResult(double[] values)
        {
            // Layout: segment, packet, reserved, count N, then N error values. For example, N = 3
            // needs 7 values. Too few values throws IndexOutOfRangeException.
            int i = 0;
            SegmentIndex = (int)values[i++];
            PacketIndex = (int)values[i++];
            Reserved = (int)values[i++];
            // The cast truncates the count toward zero. A count of zero or less yields an empty
            // list.
            NumberOfElement = (int)values[i++];
            UTERror = new List<double>();
            for (int index = 0; index < NumberOfElement; index++)
            {
                UTERror.Add(values[i++]);
            }
        }

        #endregion

        #region Public Properties

        /// <summary>Gets the segment index.</summary>
        /// <value>The segment index.</value>
        /// <remarks>Creation Date: 06/01/2014</remarks>
        public int SegmentIndex { get; private set; }

        /// <summary>Gets the packet index.</summary>
        /// <value>The packet index.</value>
        /// <remarks>Creation Date: 06/01/2014</remarks>
        public int PacketIndex { get; private set; }

        /// <summary>Gets the Reserved.</summary>
        /// <value>The Reserved.</value>
        /// <remarks>Creation Date: 06/01/2014</remarks>
        public int Reserved { get; private set; }
        
        /// <summary>Gets the number of element.</summary>
        /// <value>The number of element.</value>
        /// <remarks>Creation Date: 06/01/2014</remarks>
        public int NumberOfElement { get; private set; }

        /// <summary>Gets the user transmit error values.</summary>
        /// <value>The user transmit error values.</value>
        public List<double> UTERror { get; private set; }

        #endregion
    }
}
