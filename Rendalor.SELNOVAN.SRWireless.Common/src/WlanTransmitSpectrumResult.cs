using System.Collections.Generic;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class is used to describe the result of the Transmit Spectrum measurements.
    /// It holds all the gate results.
    /// </summary>
    [TypeConverter(typeof(WlanTransmitSpectrumResultTypeConverter))]
    public class WlanTransmitSpectrumResult
    {
        /// <summary>
        /// Create a WlanTransmitSpectrumResult from an array of doubles
        /// </summary>
        /// <param name="values">Segment, packet, extension code, gate count, then each gate's fields in turn.</param>
        internal WlanTransmitSpectrumResult(double[] values)
        {
            var index = 0;

            SegmentIndex = (int)values[index++];
            PacketIndex = (int)values[index++];
            ExtensionCode = (int)values[index++];
            NumberOfGates = (int)values[index++];

            GateResults = new List<WlanTransmitSpectrumGateResult>();
            for (int gateIndex = 0; gateIndex < NumberOfGates; gateIndex++)
            {
                // The gate constructor reads the fields its extension bits select and moves index on.
                GateResults.Add(new WlanTransmitSpectrumGateResult(values, ref index, PacketIndex, ExtensionCode));
            }
        }

        /// <summary>
        /// Segment Index field
        /// </summary>
        public int SegmentIndex { get; private set; }

        /// <summary>
        /// Packet Index field (0 for the summary)
        /// </summary>
        public int PacketIndex { get; private set; }

        /// <summary>
        /// Extension code field
        /// </summary>
        public int ExtensionCode { get; private set; }

        /// <summary>
        /// Number of gates field
        /// </summary>
        public int NumberOfGates { get; private set; }

        /// <summary>
        /// Helper for accessing all the Gate results
        /// </summary>
        public List<WlanTransmitSpectrumGateResult> GateResults { get; private set; }
    }
}
