using System.Collections.Generic;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// List of limits applied in OfdmSpectralMask measurement in WLAN
    /// </summary>
    [TypeConverter(typeof(Wlan80211beSpectralMaskLimitsTypeConverter))]
    public class Wlan80211beSpectralMaskLimits : WlanOfdm160MHzSpectralMaskLimits
    {

        #region Constructor
        /// <summary>
        /// Converts a double array into a Wlan80211beSpectralMaskLimits object
        /// </summary>
        /// <param name="values">The values.</param>
        internal Wlan80211beSpectralMaskLimits(double[] values)
            : base(values)
        { }
        #endregion

    }
}
