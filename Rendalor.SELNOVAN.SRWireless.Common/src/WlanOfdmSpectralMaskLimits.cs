/*
 * Spectral mask limits that reuse the 20 MHz layout: the values go unchanged to the base, and only
 * the converter is added.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common {

    [System.ComponentModel.TypeConverter(typeof(WlanOfdmSpectralMaskLimitsTypeConverter))]
    public class WlanOfdmSpectralMaskLimits : WlanOfdm20MHzSpectralMaskLimits {
        internal WlanOfdmSpectralMaskLimits(double[] values)
            : base(values) {
        }
    }
}
