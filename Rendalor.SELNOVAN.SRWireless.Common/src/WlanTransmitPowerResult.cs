/*
 * Builds a transmit power result from parsed doubles: a header, then one gate result per gate. The
 * header layout depends on the packet index. A running index is shared by reference with each gate
 * result so that the gates are read in sequence. Gates numbered 1 to 8 are also exposed through
 * named properties alongside the full list.
 */
using Rendalor.SELNOVAN.CombiView.ErrorReporting;
using System.Collections.Generic;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    ///<summary>Converts a byte array into a WlanTransmitPowerResult type.</summary>
    [TypeConverter(typeof(WlanTransmitPowerResultTypeConverter))]
    public class WlanTransmitPowerResult
    {
        internal WlanTransmitPowerResult(double[] values)
        {
            int i = 0;
            SegmentIndex = (int)values[i++];
            PacketIndex = (int)values[i++];
            // An extension code is present only when the packet index is 0. For any other packet
            // index, ExtensionCode stays 0 and the gate count is read from index 2 instead of
            // index 3.
            if (PacketIndex == 0)
                ExtensionCode = (int)values[i++];

            NumberOfGates = (int)values[i++];
            GateResults = new List<WlanTransmitPowerGateResult>();
            for (int gateIndex = 0; gateIndex < NumberOfGates; gateIndex++)
            {
                // Each gate result advances i past its own fields, and it receives the extension
                // code, which is 0 for per-packet responses.
                var gateResult = new WlanTransmitPowerGateResult(values, ref i, ExtensionCode);
                GateResults.Add(gateResult);
                // Only gate numbers 1 to 8 fill a named slot. Other numbers appear only in
                // GateResults, and unused slots stay null. If a gate number repeats, the later
                // gate overwrites the slot while both stay in the list.
                switch (gateResult.GateNumber)
                {
                    case 1:
                        Gate1Result = gateResult;
                        break;
                    case 2:
                        Gate2Result = gateResult;
                        break;
                    case 3:
                        Gate3Result = gateResult;
                        break;
                    case 4:
                        Gate4Result = gateResult;
                        break;
                    case 5:
                        Gate5Result = gateResult;
                        break;
                    case 6:
                        Gate6Result = gateResult;
                        break;
                    case 7:
                        Gate7Result = gateResult;
                        break;
                    case 8:
                        Gate8Result = gateResult;
                        break;
                }
            }
        }

        public int SegmentIndex { get; private set; }
        public int PacketIndex { get; private set; }
        public int ExtensionCode { get; private set; }
        public int NumberOfGates { get; private set; }
        public List<WlanTransmitPowerGateResult> GateResults { get; private set; }
        public WlanTransmitPowerGateResult Gate1Result { get; private set; }
        public WlanTransmitPowerGateResult Gate2Result { get; private set; }
        public WlanTransmitPowerGateResult Gate3Result { get; private set; }
        public WlanTransmitPowerGateResult Gate4Result { get; private set; }
        public WlanTransmitPowerGateResult Gate5Result { get; private set; }
        public WlanTransmitPowerGateResult Gate6Result { get; private set; }
        public WlanTransmitPowerGateResult Gate7Result { get; private set; }
        public WlanTransmitPowerGateResult Gate8Result { get; private set; }
    }
}
