/*
 * Builds a summary modulation result by handing the array to its base constructor and then reading
 * nineteen values itself from position zero: two indices and an extension code, seven
 * measurements, five pass flags and four packet numbers.
 */
using System;

namespace Rendalor.SELNOVAN.SRWireless.Common {
    [System.ComponentModel.TypeConverter(typeof(BleModulationSummaryResultTypeConverter))]
    public class BleModulationSummaryResult : BleModulationResult {
        internal BleModulationSummaryResult(double[] values)
            : base(values) {
            // Reading restarts at zero, so these assignments take the same leading entries the
            // base constructor was given, and the values set here are the ones left on the
            // inherited properties.
            int index = 0;

            SegmentIndex = (int)values[index++];
            PacketIndex = (int)values[index++];
            ExtensionCode = (int)values[index++];
            DeltaF2Average = values[index++];
            DeltaF2Max = values[index++];
            DeltaF1Average = values[index++];
            DeltaF1Max = values[index++];
            DeltaF2DeltaF1Average = values[index++];
            PctDeltaF2DeltaMaxGt115kHz = values[index++];
            PctDeltaF2DeltaMaxGt115kHzOverAllPackets = values[index++];

            DeltaF1AverageLowerLimitPass = Convert.ToBoolean(values[index++]);
            DeltaF1AverageUpperLimitPass = Convert.ToBoolean(values[index++]);
            DeltaF2DeltaF1AverageLimitPass = Convert.ToBoolean(values[index++]);
            PctDeltaF2MaxGt115kHzLimitPass = Convert.ToBoolean(values[index++]);
            PctDeltaF2MaxGt115kHzLimitPassOverAllPackets = Convert.ToBoolean(values[index++]);

            // Packet numbers are truncated to int, so 12.0 gives 12.
            DeltaF2MaxPacketNumber = (int)values[index++];
            DeltaF1MaxPacketNumber = (int)values[index++];
            DeltaF2DeltaF1AveragePacketNumber = (int)values[index++];
            PctDeltaF2MaxGt115kHzPacketNumber = (int)values[index++];
        }
    }
}
