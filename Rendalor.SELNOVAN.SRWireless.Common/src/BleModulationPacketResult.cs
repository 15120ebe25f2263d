/*
 * Builds a per-packet BLE modulation result from an array of doubles already split from a
 * response, and the attribute ties the type to its converter. The base class receives the same
 * array first, then this constructor reads twelve entries from the start in a fixed order.
 */
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// TypeConverter for parsing "Result,BtTemPacketResult(,SegmentIndex,PacketIndex,DeltaF2Average,DeltaF2Max,DeltaF1Average,
    /// DeltaF1Max,DeltaF2DeltaF1Average,PctDeltaF2DeltaMaxGt115kHz,DeltaF1AverageLowerLimitPassFail,DeltaF1AverageUpperLimitPassFail,
    /// DeltaF2DeltaF1AverageLimitPassFail,PctDeltaF2MaxGt115kHzLimitPassFail)(,OverallPassFailStatus)"
    /// into a Bt BtModulationPacketResult object.
    /// </summary>
    [TypeConverter(typeof(BleModulationPacketResultTypeConverter))]
    public class BleModulationPacketResult : BleModulationResult
    {
        // Constructor
        internal BleModulationPacketResult(double[] values)
            : base(values)
        {
            // Reading starts at entry 0, so the array must hold at least twelve values in this
            // order; fewer raises IndexOutOfRangeException, and reordering these lines shifts
            // every field.
            var index = 0;
            // The indexes arrive as doubles and the cast truncates toward zero, so 3.0 gives 3.
            SegmentIndex = (int)values[index++];
            PacketIndex = (int)values[index++];
            DeltaF2Average = values[index++];
            DeltaF2Max = values[index++];
            DeltaF1Average = values[index++];
            DeltaF1Max = values[index++];
            DeltaF2DeltaF1Average = values[index++];
            PctDeltaF2DeltaMaxGt115kHz = values[index++];
            // Convert.ToBoolean treats any nonzero double as true, so 1.0 is a pass and 0.0 a
            // fail.
            DeltaF1AverageLowerLimitPass = System.Convert.ToBoolean(values[index++]);
            DeltaF1AverageUpperLimitPass = System.Convert.ToBoolean(values[index++]);
            DeltaF2DeltaF1AverageLimitPass = System.Convert.ToBoolean(values[index++]);
            PctDeltaF2MaxGt115kHzLimitPass = System.Convert.ToBoolean(values[index++]);
        }
    }
}
