namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// A type converter to convert the response string from
    /// RUALLOCATION160? into RUAllocation160_query.
    /// </summary>
    internal class RUAllocation160_queryTypeConverter : CSVResponseParser<RUAllocation160_query, int>
    {
        /// <summary>
        /// This is the part count handed to the base parser.
        /// </summary>
        private const int BaseResponseParts = 3;

        private const int BasePartsPerSegment = 6;

        private const int PartsPerPacket = 4;

        private const int NumSegmentsIndex = 2;

        private const int NumPacketsIndex = 4;

        private const int SegmentStatusIndex = 1;

        /// <summary>
        /// Initialises a new instance of the RUAllocation160_queryTypeConverter class.
        /// </summary>
        public RUAllocation160_queryTypeConverter()
            : base(BaseResponseParts)
        {
        }

        /// <summary>
        /// Only a reply with no comma, meaning a single field, is accepted. Null or non-string
        /// values are rejected.
        /// </summary>
        public override bool IsValid(
            System.ComponentModel.ITypeDescriptorContext context, 
            object value)
        {
            string stringValue = value as string;

            if (stringValue == null)
           {
                return false;
            }

            string[] responseParts = stringValue.Split(',');

            // The empty string also splits into one part, so it passes this check.
            if (responseParts.Length == 1)
            {
                return true;
            }
    
            return false;        
        }

        /// <summary>
        /// Determines if there are enough parts to satisfy the expected 
        /// response for a segment, assuming the counter field is populated
        /// correctly.
        /// We only use this to determine whether it should return the
        /// max number of possible segments or packets. No further
        /// checking is done on the validity of the response.
        /// </summary>
        /// <param name="parts">The response string already split into an
        /// array</param>
        /// <param name="index">The index into the array at which to 
        /// start checking</param>
        /// <returns>A boolean indicating whether the response contains 
        /// an extra set of values for a segment (according to what the
        /// counter field says)</returns>
        private bool CheckSegment(string[] parts, int index)
        {
            // The count field sits PartsPerPacket places after index. If the reply is too short to
            // reach it, the segment counts as absent.
            if (parts.Length > index+PartsPerPacket)
            {
                int numPackets = 0;
                // A count that is not an integer also makes the check fail. The index change below
                // only affects the local copy.
                if (int.TryParse(parts[index+ PartsPerPacket], out numPackets))
                {
                    // With index 3 and a count of 2, the end becomes 3 + 4 + 4*2 = 15, so the
                    // reply needs at least 15 parts.
                    index = index+ PartsPerPacket + (PartsPerPacket * numPackets);
                    return parts.Length >= index;
                }
            }

            return false;
        }
    }

    /// <summary>
    /// Represents a query for a basic RUALLOCATION V-USB command.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(RUAllocation160_queryTypeConverter))]
    public class RUAllocation160_query
    {
        /// <summary>
        /// Don't use this constructor directly; it is intended for internal use only.
        /// </summary>
        /// <param name="values">Array of Integer elements that contains the ru_index.</param>
        internal RUAllocation160_query(int[] values)
		{
            int ruIndex = 0;
            // Only the first element is read. An empty array throws IndexOutOfRangeException.
            this.ru_index = values[ruIndex++];
        }

        /// <summary>
        /// Don't use this constructor directly; it is intended for internal use only.
        /// </summary>
        protected internal RUAllocation160_query()
        {
            // Used for reflection.
        }

        /// <summary>
        /// Index into the 8(or variant) RU allocation fields.
        /// </summary>
        public int ru_index { get; protected set; }
    }
}
