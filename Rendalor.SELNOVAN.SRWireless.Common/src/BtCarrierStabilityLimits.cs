/*
 * Holds three frequency error limits read by position from a double array: block, then initial,
 * then plain frequency error. Unlike the result classes here, the setters are public, so values
 * can change after construction.
 */
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	[TypeConverter(typeof(BtCarrierStabilityLimitsTypeConverter))]
	public class BtCarrierStabilityLimits
	{
		internal BtCarrierStabilityLimits(double[] values)
		{
			int index = 0;

			this.BlockFrequencyError = values[index++];
			this.InitialFrequencyError = values[index++];
			this.FrequencyError = values[index++];
		}

		public double BlockFrequencyError
		{
			get; set;
		}

		public double InitialFrequencyError
		{
			get; set;
		}
		public double FrequencyError
		{
			get; set;
		}
	}
}
