namespace Rendalor.SELNOVAN.SRWireless.Common
{
	using System.ComponentModel;

	/// <summary>Provides information and conversion for the result of BLE_MEAS_TX_POWER:PACKET?</summary>
	[TypeConverter(typeof(BleTransmitPowerPacketResultTypeConverter))] 
	public class BleTransmitPowerPacketResult : BleTransmitPowerResult
    { 
		/// <summary>
		/// Adds no fields of its own; all values are read by the base transmit power result.
		/// </summary>
		internal BleTransmitPowerPacketResult(double[] values):base(values)
        {
        }
    }
}
