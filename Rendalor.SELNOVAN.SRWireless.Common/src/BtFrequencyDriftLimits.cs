using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Values are read by position from the parsed response, so the first three parts must be the
	/// DH1, DH3 and DH5 limits in that order.
	/// </summary>
	[TypeConverter(typeof(BtFrequencyDriftLimitsTypeConverter))]
	public class BtFrequencyDriftLimits
	{
		internal BtFrequencyDriftLimits( double[] values )
		{
			int i = 0;

			this.LimitDh1 = values[i++];
			this.LimitDh3 = values[i++];
			this.LimitDh5 = values[i++];
		}

		/// <summary>
		/// Maximum Permissible Frequency Drift for DH1.
		/// </summary>
		public double LimitDh1 { get; set; }

		/// <summary>
		/// Maximum Permissible Frequency Drift for DH3.
		/// </summary>
		public double LimitDh3 { get; set; }
		
		/// <summary>
		/// Maximum Permissible Frequency Drift for DH5.
		/// </summary>
		public double LimitDh5 { get; set; }
	}
}
