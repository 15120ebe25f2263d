using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Contains 802.11ac spectral mask limits.
	/// </summary>
	[TypeConverter(typeof(Wlan80211acSpectralMaskLimitsTypeConverter))]
	public class Wlan80211acSpectralMaskLimits : WlanOfdm160MHzSpectralMaskLimits
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="Wlan80211acSpectralMaskLimits"/> class.
		/// </summary>
		/// <param name="values">An array of doubles containing the limit data.</param>
		internal Wlan80211acSpectralMaskLimits(double[] values)
			: base(values)
		{
		}
		#endregion
	}

}
