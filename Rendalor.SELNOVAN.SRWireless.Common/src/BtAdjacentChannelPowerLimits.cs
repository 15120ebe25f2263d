using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Contains Adjecent Channel Power limits (ACP).
	/// </summary>
	[TypeConverter(typeof(BtAdjacentChannelPowerLimitsTypeConverter))]
	public class BtAdjacentChannelPowerLimits
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="BtAdjacentChannelPowerLimits"/> class.
		/// </summary>
		/// <param name="values">An array of doubles containing the limit data.</param>
		internal BtAdjacentChannelPowerLimits(double[] values)
		{
			// The order must match the reply: the 2 MHz limit comes first, then the 3/4/5 MHz
			// limit. Fewer than two values throws IndexOutOfRangeException.
			int i = 0;
			this.Channel2 = values[i++];
			this.Channel345 = values[i++];
		}
		#endregion

		#region Public Fields

		/// <summary>
		/// Gets or sets the limit for 2 MHz adjacent channels (dB).
		/// </summary>
		public double Channel2
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the limit for 3, 4 or 5 MHz or higher channels (dB).
		/// </summary>
		public double Channel345
		{
			get;
			set;
		}
		#endregion
	}
}
