using System;
using System.Linq;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.Interfaces.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Resource Unit Allocation. (80MHz bandwidth)
    /// </summary>
    public class VsgRUAllocation80
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public VsgRUAllocation80(Wlan80211axRUAllocation80 ru_index)
        {
            // The PPDU type is fixed for the 80 MHz allocation, and the enum value is stored as
            // its integer RU index.
            PpduType = @"HE80";
            this.ru_index = (int)ru_index;
        }

        /// <summary>
        /// PPDU type
        /// </summary>
        public string PpduType { get; set; }

        /// <summary>
        /// Basic RU index (2 digits hexadecimal number)
        /// </summary>
        public int ru_index { get; set; }
    }

    /// <summary>
    /// Provides a type conversion for valid responses from :INSTrument:RUAllocation? Query
    /// </summary>
    internal class RUAllocation80_queryTypeConverter : CSVResponseParser<RUAllocation80_query, int>
    {
        #region Constants
        /// <summary>
        /// These layout constants are not read by the validity check, which accepts only a
        /// single-value reply.
        /// </summary>
        private const int BaseResponseParts = 3;
        private const int BasePartsPerSegment = 6;
        private const int PartsPerPacket = 4;
        private const int NumSegmentsIndex = 2;
        private const int NumPacketsIndex = 4;
        private const int SegmentStatusIndex = 1;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        public RUAllocation80_queryTypeConverter() : base(3) { }
        #endregion

        #region Overrides
        /// <summary>
        /// Returns whether this converter can convert an object of the given type to the type of this converter, using the specified context.
        /// </summary>
        /// <remarks>
        /// Documentation is copied from IsValid{ITypeDescriptorContext,object}.
        /// </remarks>
        /// <param name="context">An <see cref="T:System.ComponentModel.ITypeDescriptorContext" /> that provides a format context. You can use this object to get additional information about the environment from which this converter is being invoked. This can be null, so always check.</param>
        /// <param name="value">The object to test for validity.</param>
        /// <returns>
        /// true if value is valid; otherwise, false
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">value is null.</exception>

        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            string string_val = value as string;
            if (string_val == null)
            {
                return false;
            }

            string[] parts = string_val.Split(',');
            // A reply with any comma is rejected, so only a bare single value converts.
            if (parts.Length == 1)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// A segment is complete when the packet count at offset 4 is present and at least 4 values
        /// per packet follow it. For example, index 3 with 2 packets needs at least 3 + 4 + 8 = 15
        /// parts.
        /// </summary>
        private bool CheckSegment(string[] parts, int index)
        {
            // Check that the packet count is present
            if (parts.Length > index + 4)
            {
                int psduNum;
                if (int.TryParse(parts[index + 4], out psduNum))
                {
                    // Check that we have all the values we expect
                    index += 4 + 4 * psduNum;
                    return parts.Length >= index;
                }
            }

            // We know this is not a proper EVM segment
            return false;
        }
        #endregion
    }

    /// <summary>
    /// RUAllocation80_query
    /// </summary>
    [TypeConverter(typeof(RUAllocation80_queryTypeConverter))]
    public class RUAllocation80_query
    {


        #region Constructors
        /// <summary>
        /// Only the first value is read, as the RU index.
        /// </summary>
        internal RUAllocation80_query(int[] values)
        {

            int i = 0;
            ru_index = values[i++];
        }

        /// Constructor for error condition
        /// <remarks> never instantiated by the type converter </remarks>
        protected internal RUAllocation80_query()
        {
        }
        #endregion



        #region Properties
        /// <summary>
        /// gets or sets ru_index
        /// </summary>
        public int ru_index { get; protected set; }


        #endregion


    }
}
