using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Contains 802.11 DSSS Spectral Mask limits.
	/// </summary>
	[TypeConverter(typeof(WlanDsssSpectralMaskLimitsTypeConverter))]
	public class WlanDsssSpectralMaskLimits
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="WlanDsssSpectralMaskLimits"/> class.
		/// </summary>
		/// <param name="values">An array of doubles containing the limit data.</param>
		internal WlanDsssSpectralMaskLimits(double[] values)
		{
			// The order must be L2, L1, U1, U2, matching the reply. Fewer than four values throws
			// IndexOutOfRangeException.
			int index = 0;
			this.UpperLimit20MHzMaskL2 = values[index++];
			this.UpperLimit20MHzMaskL1 = values[index++];
			this.UpperLimit20MHzMaskU1 = values[index++];
			this.UpperLimit20MHzMaskU2 = values[index++];
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets the limit for Spectral Mask L2 channels (dBr).
		/// </summary>
		public double UpperLimit20MHzMaskL2
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the limit for Spectral Mask L1 channels (dBr).
		/// </summary>
		public double UpperLimit20MHzMaskL1
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the limit for Spectral Mask U1 channels (dBr).
		/// </summary>
		public double UpperLimit20MHzMaskU1
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the limit for Spectral Mask U2 channels (dBr).
		/// </summary>
		public double UpperLimit20MHzMaskU2
		{
			get;
			set;
		}
		#endregion
	}
}
