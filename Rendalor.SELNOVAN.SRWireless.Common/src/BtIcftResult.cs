/*
 * Reads four positional doubles into a result: segment and packet indices truncated to int, the
 * Icft value unchanged, then a pass flag.
 */
using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	public class BtIcftResult
	{
		internal BtIcftResult(double[] values)
		{
			int index = 0;

			this.SegmentIndex = (int)values[index++];
			this.PacketIndex = (int)values[index++];
			this.Icft = values[index++];
			// Convert.ToBoolean on a double is true for any nonzero value, so 0 fails and 1
			// passes.
			this.IcftLimitPass = Convert.ToBoolean(values[index++]);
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
		public double Icft
		{
			get;
			private set;
		}
		public bool IcftLimitPass
		{
			get;
			private set;
		}
	}
}
