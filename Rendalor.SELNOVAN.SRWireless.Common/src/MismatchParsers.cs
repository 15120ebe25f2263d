using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Type converter for the RU allocation query response.
    /// </summary>
    /// <remarks></remarks>
    internal class RUAllocation40_queryTypeConverter : CSVResponseParser<RUAllocation40_query, int>
    {
        #region Constructor

        /// <summary>
        /// Fixed head of the response handed to the base parser: three fields come before any
        /// per-segment data.
        /// </summary>
        private const int BaseResponseParts = 3;
        private const int BasePartsPerSegment = 6;
        private const int PartsPerPacket = 4;

        private const int NumSegmentsIndex = 2;
        private const int NumPacketsIndex = 4;

        private const int SegmentStatusIndex = 1;

        /// <summary>Initializes a new instance of the <see cref="RUAllocation40_queryTypeConverter"/> class.</summary>
        /// <remarks>Creation Date: 08/06/2019</remarks>
        public RUAllocation40_queryTypeConverter() : base(BaseResponseParts)
        {
        }

        #endregion

        #region Public Methods

        /// <summary>Determines whether [is valid] [the specified context].</summary>
        /// <param name="context">The context.</param>
        /// <param name="value">The value.</param>
        /// <returns>
        /// 	<c>true</c> if [is valid] [the specified context]; otherwise, <c>false</c>.
        /// </returns>
        /// <remarks>Creation Date: 08/06/2019</remarks>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            // Only a string with no comma, that is a single field, is accepted. For example "5"
            // passes and "5,2" fails. A null or non-string value always fails.
            bool validType = false;

            string convertTypeCast = value as string;
            if (convertTypeCast != null)
            {
                string[] parts = convertTypeCast.Split(new char[] { ',' });

                if (parts.Length == 1)
                {
                    validType = true;
                }
            }

            return validType;
        }

        /// <summary>
        /// The packet count is read from the field at index + 4, and each packet takes 4 fields
        /// after it. For example, with index 3 and 2 packets the response needs at least 3 + 4 + 8
        /// = 15 fields. A missing or non-numeric count returns false.
        /// </summary>
        private bool CheckSegment(string[] parts, int index)
        {
            // Check whether there are enough parts in the response for the supplied packet count.
            // If not, this is a malformed response and we cannot convert it.

            if (parts.Length > index + PartsPerPacket)
            {
                int numPackets;
                if (Int32.TryParse(parts[index + PartsPerPacket], out numPackets))
                {
                    index = index + PartsPerPacket + (4 * numPackets);
                    return (parts.Length >= index);
                }
            }

            return false;
        }

        #endregion
    }

    /// <summary>
    /// This class contains the RU allocation query result.
    /// </summary>
    /// <remarks></remarks>
    [TypeConverter(typeof(RUAllocation40_queryTypeConverter))]
    public class RUAllocation40_query
    {
        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="RUAllocation40_query" /> class.</summary>
        /// <param name="values">The WLAN values.</param>
        /// <remarks>Creation Date: 08/06/2019</remarks>
        internal RUAllocation40_query(int[] values)
        {
            // Only the first value is read, into ru_index, and any further values are ignored. An
            // empty array throws IndexOutOfRangeException.
            int i = 0;
            ru_index = values[i++];
        }


        /// <summary>Initializes a new instance of the <see cref="RUAllocation40_query" /> class.</summary>
        /// <remarks>Creation Date: 08/06/2019</remarks>
        protected internal RUAllocation40_query()
        {
        }

        #endregion

        #region Public Properties

        /// <summary>Gets the RU index.</summary>
        /// <value>The RU index.</value>
        /// <remarks>Creation Date: 08/06/2019</remarks>
        public int ru_index { get; protected set; }


        #endregion
    }
}
