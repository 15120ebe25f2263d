using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Segments status for True MIMO BT9x10 setup
    /// </summary>
    public class TrueMimoSegmentStatus
    {
        /// <summary>
        /// How many pieces of response information per segment
        /// </summary>
        public const int NumberOfValues = 4;

        /// <summary>
        /// Initializes a new instance of the <see cref="TrueMimoSegmentStatus"/> class.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="index">The index.</param>
        internal TrueMimoSegmentStatus(string[] values, ref int index)
        {
            // Exactly four strings are read per segment. If fewer remain, index is left unchanged
            // and the defaults below are used, so callers can loop without running past the end.
            if (values.Length >= index + NumberOfValues)
            {
                // Convert.ToInt32 throws on text that is not numeric. Only the connection field is
                // compared as text.
                SegmentNumber = Convert.ToInt32(values[index++]);
                IpAddress = values[index++];
                // Only the exact string "1" counts as connected. A value such as " 1" or "1.0"
                // reads as false.
                IsConnected = values[index++].Equals("1");
                ErrorCode = Convert.ToInt32(values[index++]);
            }
            else
            {
                // A missing segment reads as number 0 with error code 0, which cannot be told
                // apart from a segment that reported 0.
                SegmentNumber = 0;
                IpAddress = "";
                IsConnected = false;
                ErrorCode = 0;
            }
        }

        /// <summary>
        /// Gets the segment number.
        /// </summary>
        /// <value>
        /// The segment number.
        /// </value>
        public int SegmentNumber { get; private set; }

        /// <summary>
        /// Gets the ip address.
        /// </summary>
        /// <value>
        /// The ip address.
        /// </value>
        public string IpAddress { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this instance is connected.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is connected; otherwise, <c>false</c>.
        /// </value>
        public bool IsConnected { get; private set; }

        /// <summary>
        /// Gets the error code.
        /// </summary>
        /// <value>
        /// The error code.
        /// </value>
        public int ErrorCode { get; private set; }
    }
}
