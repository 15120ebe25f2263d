using System;
using System.Diagnostics.CodeAnalysis;
using Rendalor.SELNOVAN.CombiView.Instrument;
using BYTENARY = System.Byte;
using NUMARY = System.UInt16;
using SByteArrayInterpreter = Rendalor.SELNOVAN.CombiView.Interfaces.ScpiHelpers.VsgSByteArrayInterpreter;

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
