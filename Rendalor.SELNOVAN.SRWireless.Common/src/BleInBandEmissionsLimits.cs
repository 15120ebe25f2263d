/*
 * Holds two emission limits read from the first two entries of a double array; public setters let
 * them be changed after construction.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common {

    [System.ComponentModel.TypeConverter(typeof(BleInBandEmissionsLimitsTypeConverter))]
    public class BleInBandEmissionsLimits {
        internal BleInBandEmissionsLimits(double[] values) {
            int index = 0;

            Channel2 = values[index++];
            Channel345 = values[index++];
        }

        public double Channel2 { get; set; }
        public double Channel345 { get; set; }
    }
}
