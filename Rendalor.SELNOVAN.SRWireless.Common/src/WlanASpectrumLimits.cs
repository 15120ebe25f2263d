namespace Rendalor.SELNOVAN.SRWireless.Common
{
    using System.ComponentModel;

    /// <summary>
    /// Represents the WLAN 802.11a+j Transmit Spectrum limits.
    /// </summary>
    [TypeConverter(typeof(WlanASFLimitConverter))]
    public class WlanASpectrumLimits : SpectrumFlatnessLimit
    {
        /// <summary>
        /// Don't use this constructor directly; it is intended for internal use only.
        /// </summary>
        /// <param name="limits">The limits for 11a/j</param>
        public WlanASpectrumLimits(double[] limits)
            : base(4, limits)
	    {
	    }
    }
}
