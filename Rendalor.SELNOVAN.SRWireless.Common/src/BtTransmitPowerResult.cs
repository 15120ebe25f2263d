/*
 * Reads seven positional doubles into a transmit power result: segment and packet indices, average
 * and peak power, then the lower average, upper average and peak pass flags. The array order of
 * the two average flags differs from their declaration order below.
 */
using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	public class BtTransmitPowerResult
	{
		internal BtTransmitPowerResult(double[] values)
		{
			int index = 0;

			this.SegmentIndex = (int)values[index++];
			this.PacketIndex = (int)values[index++];
			this.AveragePower = values[index++];
			this.PeakPower = values[index++];
			// Position 4 is the lower limit flag and position 5 the upper; swapping these lines
			// would silently swap the flags.
			this.AveragePowerLowerLimitPass = Convert.ToBoolean(values[index++]);
			this.AveragePowerUpperLimitPass = Convert.ToBoolean(values[index++]);
			this.PeakPowerLimitPass = Convert.ToBoolean(values[index++]);
		}

		public int SegmentIndex
		{
			get;
			private set;
		}

		public int PacketIndex
		{
			get;
			private set;
		}
		public double AveragePower
		{
			get;
			private set;
		}

		public double PeakPower
		{
			get;
			private set;
		}
		public bool AveragePowerUpperLimitPass
		{
			get;
			private set;
		}
		public bool AveragePowerLowerLimitPass
		{
			get;
			private set;
		}
		public bool PeakPowerLimitPass
		{
			get;
			private set;
		}
	}
}
