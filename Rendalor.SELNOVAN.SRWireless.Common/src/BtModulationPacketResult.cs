/*
 * Per-packet modulation result: after the base constructor gets the array, twelve values are
 * reread from position zero, namely two indices, six measurements and four pass flags.
 */
using System;

namespace Rendalor.SELNOVAN.SRWireless.Common {
    [System.ComponentModel.TypeConverter(typeof(BtModulationPacketResultTypeConverter))]
    public class BtModulationPacketResult : BtModulationResult {
        internal BtModulationPacketResult(double[] values)
            : base(values) {
            // Unlike the summary layout there is no extension code or over-all-packets entry, so
            // measurements fill entries 2 to 7 and the pass flags start at entry 8.
            int index = 0;

            SegmentIndex = (int)values[index++];
            PacketIndex = (int)values[index++];
            DeltaF2Average = values[index++];
            DeltaF2Max = values[index++];
            DeltaF1Average = values[index++];
            DeltaF1Max = values[index++];
            DeltaF2DeltaF1Average = values[index++];
            PctDeltaF2DeltaMaxGt115kHz = values[index++];

            DeltaF1AverageLowerLimitPass = Convert.ToBoolean(values[index++]);
            DeltaF1AverageUpperLimitPass = Convert.ToBoolean(values[index++]);
            DeltaF2DeltaF1AverageLimitPass = Convert.ToBoolean(values[index++]);
            PctDeltaF2MaxGt115kHzLimitPass = Convert.ToBoolean(values[index++]);
        }
    }
}
