/*
 * Turns one flat array of doubles into a modulation result. The constructor reads fourteen values
 * in a fixed order into read-only properties: two indices first, then seven measurements, then
 * five pass flags.
 */
using System;

namespace Rendalor.SELNOVAN.SRWireless.Common {
    public class AutoBtModulationResult {
        internal AutoBtModulationResult(double[] values) {
            // Values are consumed strictly in order. The array needs at least fourteen entries: a
            // shorter one throws IndexOutOfRangeException, and extra entries are ignored.
            int index = 0;

            // Casting to int truncates toward zero, so 3.9 becomes 3.
            SegmentIndex = (int)values[index++];
            PacketIndex = (int)values[index++];
            DeltaF2Average = values[index++];
            DeltaF2Max = values[index++];
            DeltaF1Average = values[index++];
            DeltaF1Max = values[index++];
            DeltaF2DeltaF1Average = values[index++];
            PctDeltaF2DeltaMaxGt115kHz = values[index++];
            PctDeltaF2DeltaMaxGt115kHzOverAllPackets = values[index++];

            // Convert.ToBoolean maps 0.0 to false and any nonzero value, such as 1.0 or -1.0, to
            // true.
            DeltaF1AverageLowerLimitPass = Convert.ToBoolean(values[index++]);
            DeltaF1AverageUpperLimitPass = Convert.ToBoolean(values[index++]);
            DeltaF2DeltaF1AverageLimitPass = Convert.ToBoolean(values[index++]);
            PctDeltaF2MaxGt115kHzLimitPass = Convert.ToBoolean(values[index++]);
            PctDeltaF2MaxGt115kHzOverAllPacketsLimitPass = Convert.ToBoolean(values[index++]);
        }

        /// <summary>
        /// Setters are private, so these values are fixed once the constructor has run.
        /// </summary>
        public int SegmentIndex { get; private set; }
        public int PacketIndex { get; private set; }
        public double DeltaF2Average { get; private set; }
        public double DeltaF2Max { get; private set; }
        public double DeltaF1Average { get; private set; }
        public double DeltaF1Max { get; private set; }
        public double DeltaF2DeltaF1Average { get; private set; }
        public double PctDeltaF2DeltaMaxGt115kHz { get; private set; }
        public double PctDeltaF2DeltaMaxGt115kHzOverAllPackets { get; private set; }

        public bool DeltaF1AverageLowerLimitPass { get; private set; }
        public bool DeltaF1AverageUpperLimitPass { get; private set; }
        public bool DeltaF2DeltaF1AverageLimitPass { get; private set; }
        public bool PctDeltaF2MaxGt115kHzLimitPass { get; private set; }
        public bool PctDeltaF2MaxGt115kHzOverAllPacketsLimitPass { get; private set; }
    }
}
