/*
 * Checks that a transmit spectrum spot response has exactly four header fields plus a fixed number
 * of fields per gate. The per-gate size depends on whether field 1, the packet index, is 0 (a
 * summary) or not (a packet). IsValid stores that size in a field before using it in the length
 * check.
 */
using System;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>Type converter for Transmit Spectrum Spot type.</summary>
    internal class WlanTransmitSpectrumSpotResultTypeConverter : CSVDoubleResponseParser<WlanTransmitSpectrumSpotResult>
    {
        /// <summary>
        /// This is public, unlike the other constants. It gives the position of the gate count
        /// within the four header fields.
        /// </summary>
        public const int NumGatesIndex = 3;

        private const int BaseResponseParts = 4;
        private const int PartsPerGateSummary = 14;
        private const int PartsPerGatePacket = 8;

        private const int PacketIndexIndex = 1;

        /// <summary>
        /// This is set by IsValid from the packet index and read in the same call. It starts at 0.
        /// </summary>
        private int partsPerGate;

        public WlanTransmitSpectrumSpotResultTypeConverter()
            : base(BaseResponseParts)
        {
        }

        /// <summary>Determines whether [is valid] [the specified context].</summary>
        /// <param name="context">The context.</param>
        /// <param name="value">The value.</param>
        /// <returns>
        /// 	<c>true</c> if [is valid] [the specified context]; otherwise, <c>false</c>.
        /// </returns>
        /// <remarks>Creation Date: 12/03/2013</remarks>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            bool validType = false;

            string convertTypeCast = value as string;
            if (convertTypeCast != null)
            {
                // "SegmentIndex,PacketIndex,ExtensionCode,NumGates," + // Absolute base 4 fields 
                // "GateNumber,GateStatus,NumRanges,Mean,Peak,PhaseLinearity,
                // RateHoppingCounter,RateHopping Status,Offset,Delta,NSF,NSR,PSF,PSR
                // "GateNumber,GateStatus,AbsRange1LowFreq,AbsRange1HighFreq,
                // AbsRange1Limit,AbsRange1Power,RelRange1Attenuation,
                // RelRange1Result,RelRange1PSDAtt,RelRange1PSDResult"

                string[] parts = convertTypeCast.Split(new char[] { ',' });
                // At least four parts are needed so that the gate count at index 3 exists. The
                // split keeps empty entries, so empty fields still count.
                if (parts.Length > NumGatesIndex)
                {
                    int packetIndex;
                    if (Int32.TryParse(parts[PacketIndexIndex], out packetIndex))
                    {
                        // Packet index 0 marks a summary, which has 14 parts per gate; any other
                        // index marks a single packet, which has 8.
                        if (packetIndex == 0)
                        {
                            partsPerGate = PartsPerGateSummary;
                        }
                        else
                        {
                            partsPerGate = PartsPerGatePacket;
                        }
                    }

                    int numGates;
                    if (Int32.TryParse(parts[NumGatesIndex], out numGates))
                    {
                        // The length must match exactly. For example, a summary with 2 gates needs
                        // 4 + 14×2 = 32 parts, and a packet with 3 gates needs 4 + 8×3 = 28. A
                        // zero gate count is rejected, as is a partsPerGate still at 0 because no
                        // packet index has parsed yet.
                        if (numGates > 0
                         && partsPerGate > 0
                         && parts.Length == BaseResponseParts + (partsPerGate * numGates))
                        {
                            validType = true;
                        }
                    }
                }
            }

            return validType;
        }
    }
}
