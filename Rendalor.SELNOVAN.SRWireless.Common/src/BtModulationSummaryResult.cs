/*
 * Fills the inherited modulation fields from one positional array of 19 doubles. The order is
 * fixed: three indices, seven measured values, five pass flags, then four packet numbers.
 * Reordering any line shifts every later field.
 */
using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	[TypeConverter(typeof(BtModulationSummaryResultTypeConverter))]
	public class BtModulationSummaryResult : BtModulationResult
	{
		internal BtModulationSummaryResult(double[] values) : base(values)
		{
			// Starts at zero because the base constructor consumes nothing, so this constructor
			// reads the whole array; an array shorter than 19 entries throws.
			int index = 0;

			this.SegmentIndex = (int)values[index++];
			this.PacketIndex = (int)values[index++];
			this.ExtensionCode = (int)values[index++];
			this.DeltaF2Average = values[index++];
			this.DeltaF2Max = values[index++];
			this.DeltaF1Average = values[index++];
			this.DeltaF1Max = values[index++];
			this.DeltaF2DeltaF1Average = values[index++];
			this.PctDeltaF2DeltaMaxGt115kHz = values[index++];
			this.PctDeltaF2DeltaMaxGt115kHzOverAllPackets = values[index++];
			// Convert.ToBoolean is true for any nonzero double, so 0 means fail and 1 means pass.
			this.DeltaF1AverageLowerLimitPass = Convert.ToBoolean(values[index++]);
			this.DeltaF1AverageUpperLimitPass = Convert.ToBoolean(values[index++]);
			this.DeltaF2DeltaF1AverageLimitPass = Convert.ToBoolean(values[index++]);
			this.PctDeltaF2MaxGt115kHzLimitPass = Convert.ToBoolean(values[index++]);
			this.PctDeltaF2MaxGt115kHzOverAllPacketsLimitPass = Convert.ToBoolean(values[index++]);
			this.DeltaF2MaxPacketNumber = (int)values[index++];
			this.DeltaF1MaxPacketNumber = (int)values[index++];
			this.DeltaF2DeltaF1AveragePacketNumber = (int)values[index++];
			this.PctDeltaF2MaxGt115kHzPacketNumber = (int)values[index++];

		}
	}
}
