using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Receiver errors reported for the VSG sequence
    /// </summary>
    [TypeConverter(typeof(VsgSequenceRxErrorTypeConverter))]
    public class VsgSequenceRxError
    {
        /// <summary>
        /// Converts a string array into a VsgSequenceRxError object
        /// </summary>
        /// <param name="values">The values.</param>
        internal VsgSequenceRxError(string[] values)
        {
            // Convert.ToInt32 throws if the first field is not an integer.
            NumberOfSegmentsInError = Convert.ToInt32(values[0]);
            if (NumberOfSegmentsInError == 0)
            {
                // With no segments in error, SegmentStatus stays null rather than an empty list.
                return;
            }

            SegmentStatus = new List<VsgSequenceRxErrorCode>();
            // Every field after the count becomes one status entry, whatever count was reported.
            for (int index = 1; index < values.Length; index++)
            {
                VsgSequenceRxErrorCode errorCode;
                // Enum.TryParse accepts names and numbers alike. Text that is neither maps to
                // Unknown.
                if (!Enum.TryParse<VsgSequenceRxErrorCode>(values[index], out errorCode))
                {
                    SegmentStatus.Add(VsgSequenceRxErrorCode.Unknown);
                }
                else
                {
                    // A numeric name means the value is no defined error code
                    int numericValue;
                    // A number with no matching member turns into its digits on ToString, so a
                    // numeric result means an undefined code. For example, "99" gives "99", which
                    // becomes Unknown.
                    if (int.TryParse(errorCode.ToString(), out numericValue))
                    {
                        SegmentStatus.Add(VsgSequenceRxErrorCode.Unknown);
                    }
                    else
                    {
                        SegmentStatus.Add(errorCode);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the number of segments in error.
        /// </summary>
        public int NumberOfSegmentsInError { get; private set; }

        /// <summary>
        /// Gets the error code of each segment.
        /// </summary>
        public List<VsgSequenceRxErrorCode> SegmentStatus { get; private set; }
    }
}
