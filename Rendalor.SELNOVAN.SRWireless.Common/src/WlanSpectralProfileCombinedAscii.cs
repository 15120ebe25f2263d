namespace Rendalor.SELNOVAN.SRWireless.Common
{
    using System.ComponentModel;

    /// <summary>
    /// Represents results when querying for the WLanspectral profile combined.
    /// </summary>
    [TypeConverter(typeof(WlanSpectralProfileCombinedAsciiTypeConverter))]
    public class WlanSpectralProfileCombinedAscii : WlanSpectralProfileCombined
    {
        /// <summary>
        /// Initializes a new instance of the WlanSpectralProfileCombinedAscii class.
        /// </summary>
        /// <param name="values">The result values</param>
        internal WlanSpectralProfileCombinedAscii(double[] values)
            : base(values)
        {
        }
    }
}
