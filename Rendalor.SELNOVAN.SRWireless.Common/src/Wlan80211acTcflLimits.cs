using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Contains 802.11ac Tone Clipping Error Mask transmit power limits.
	/// </summary>
	[TypeConverter(typeof(Wlan80211acTcflLimitsTypeConverter))]
	public class Wlan80211acTcflLimits
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Wlan80211acTcflLimits"/> class.
		/// </summary>
		/// <param name="values">An array of doubles containing the limit data.</param>
		internal Wlan80211acTcflLimits(double[] values)
		{
			// The values are read in this order: 20, 40, 80, 160 MHz. At least four values are
			// needed. Because the setters are public, the values can be changed after parsing.
			int i = 0;
			this.UpperLimit20MHzChannel = values[i++];
			this.UpperLimit40MHzChannel = values[i++];
			this.UpperLimit80MHzChannel = values[i++];
			this.UpperLimit160MHzChannel = values[i++];
		}
		#endregion

		#region Public Fields

		/// <summary>
		/// Gets or sets the upper limit for 20 MHz channels (dBr).
		/// </summary>
		public double UpperLimit20MHzChannel
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the upper limit for 40 MHz channels (dBr).
		/// </summary>
		public double UpperLimit40MHzChannel
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the upper limit for 80 MHz channels (dBr).
		/// </summary>
		public double UpperLimit80MHzChannel
		{
			get;
			set;
		}
		/// <summary>
		/// Gets or sets the upper limit for 160 MHz channels (dBr).
		/// </summary>
		public double UpperLimit160MHzChannel
		{
			get;
			set;
		}
		#endregion
	}
}
