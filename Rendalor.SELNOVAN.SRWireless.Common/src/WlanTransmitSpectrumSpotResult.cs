using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// This class is used to describe the result of the Transmit Spectrum Spot measurements
    /// It holds all the gate results and convenience properties for each gate.
    /// </summary>
    [TypeConverter(typeof(WlanTransmitSpectrumSpotResultTypeConverter))]
    public class WlanTransmitSpectrumSpotResult
    {
        /// <summary>
        /// Create a TransmitSpectrumSpotResult from an array of doubles
        /// </summary>
        /// <param name="values">Array of doubles representing the Transmit Spectrum Spot result</param>
        internal WlanTransmitSpectrumSpotResult(double[] values)
        {
            // Layout: segment, packet, extension code, gate count, then each gate's fields in
            // turn.
            var index = 0;

            SegmentIndex = (int)values[index++];
            PacketIndex = (int)values[index++];
            ExtensionCode = (int)values[index++];
            // The gate count comes from the data and controls the loop, so a wrong count misreads
            // every field that follows.
            NumberOfGates = (int)values[index++];

            GateResults = new List<WlanTransmitSpectrumSpotGateResult>();

            // pack the power gate result fields
            for (int gateIndex = 0; gateIndex < NumberOfGates; gateIndex++)
            {
                // The gate constructor reads its own fields and moves index forward through the
                // ref, so gates must be read in order.
                var gateResult = new WlanTransmitSpectrumSpotGateResult(values, ref index, PacketIndex);
                GateResults.Add(gateResult);
                // Gate numbers outside 1-8 are kept only in GateResults; a repeated number
                // replaces the earlier per-gate property.
                switch (gateResult.GateNumber)
                {
                    case 1: Gate1Result = gateResult; break;
                    case 2: Gate2Result = gateResult; break;
                    case 3: Gate3Result = gateResult; break;
                    case 4: Gate4Result = gateResult; break;
                    case 5: Gate5Result = gateResult; break;
                    case 6: Gate6Result = gateResult; break;
                    case 7: Gate7Result = gateResult; break;
                    case 8: Gate8Result = gateResult; break;
                }
            }
        }
        /// <summary>
        /// Segment Index field
        /// </summary>
        public int SegmentIndex { get; private set; }

        /// <summary>
        /// Packet Index field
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
        public List<WlanTransmitSpectrumSpotGateResult> GateResults { get; private set; }

        /// <summary>
        /// Helper property to access the Gate 1 results from a test
        /// </summary>
        public WlanTransmitSpectrumSpotGateResult Gate1Result { get; private set; }

        /// <summary>
        /// Helper property to access the Gate 2 results from a test
        /// </summary>
        public WlanTransmitSpectrumSpotGateResult Gate2Result { get; private set; }

        /// <summary>
        /// Helper property to access the Gate 3 results from a test
        /// </summary>
        public WlanTransmitSpectrumSpotGateResult Gate3Result { get; private set; }

        /// <summary>
        /// Helper property to access the Gate 4 results from a test
        /// </summary>
        public WlanTransmitSpectrumSpotGateResult Gate4Result { get; private set; }

        /// <summary>
        /// Helper property to access the Gate 5 results from a test
        /// </summary>
        public WlanTransmitSpectrumSpotGateResult Gate5Result { get; private set; }

        /// <summary>
        /// Helper property to access the Gate 6 results from a test
        /// </summary>
        public WlanTransmitSpectrumSpotGateResult Gate6Result { get; private set; }

        /// <summary>
        /// Helper property to access the Gate 7 results from a test
        /// </summary>
        public WlanTransmitSpectrumSpotGateResult Gate7Result { get; private set; }

        /// <summary>
        /// Helper property to access the Gate 8 results from a test
        /// </summary>
        public WlanTransmitSpectrumSpotGateResult Gate8Result { get; private set; }
    }
}
