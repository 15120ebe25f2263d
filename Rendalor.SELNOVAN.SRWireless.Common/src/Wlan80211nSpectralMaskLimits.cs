using System.Collections.Generic;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// List of limits applied in OfdmSpectralMask measurement in WLAN
    /// </summary>
    [TypeConverter(typeof(Wlan80211nSpectralMaskLimitsTypeConverter))]
    public class Wlan80211nSpectralMaskLimits : WlanOfdm40MHzSpectralMaskLimits
    {

        #region Constructor
        /// <summary>
        /// Converts a double array into a Wlan80211nSpectralMaskLimits object
        /// </summary>
        /// <param name="values">The values.</param>
        internal Wlan80211nSpectralMaskLimits(double[] values)
            : base(values)
        { }
        #endregion

    }
}
