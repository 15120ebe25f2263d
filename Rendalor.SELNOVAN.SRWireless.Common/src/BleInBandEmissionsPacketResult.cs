namespace Rendalor.SELNOVAN.SRWireless.Common
{
	using System.ComponentModel;

	/// <summary>Provides information and conversion for the result of BLE_MEAS_IN_BAND_EMISSIONS:PACKET?</summary>
	[TypeConverter(typeof(BleInBandEmissionsPacketResultTypeConverter))] 
	public class BleInBandEmissionsPacketResult : BleInBandEmissionsResult
    { 
		/// <summary>
		/// Adds no fields of its own; all values are read by the base in-band emissions result.
		/// </summary>
		internal BleInBandEmissionsPacketResult(double[] values):base(values)
        {
        }
    }
}
