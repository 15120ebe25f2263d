/*
 * Converts a response into a GateAssignmentStatus through the generic CSVResponseParser base with
 * int elements, supplying only the fixed part count it expects.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using BYTENARY = System.Byte;
using NUMARY = System.UInt16;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    internal class GateAssignmentStatusTypeConverter : CSVResponseParser<GateAssignmentStatus, int>
    {
        /// <summary>
        /// Expects exactly 8 integer fields in the response.
        /// </summary>
        private const int ResponseParts = 8;

        public GateAssignmentStatusTypeConverter() : base(ResponseParts) { }
    }
}
