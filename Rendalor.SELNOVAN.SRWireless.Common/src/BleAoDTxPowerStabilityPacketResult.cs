/*
 * Wraps a flat array of doubles as a packet-level stability result, passing it unchanged to the
 * base constructor and adding no fields.
 */
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	[TypeConverter(typeof(BleAoDTxPowerStabilityPacketResultTypeConverter))]
	public class BleAoDTxPowerStabilityPacketResult : BleAoDTxPowerStabilityResult
	{
		internal BleAoDTxPowerStabilityPacketResult(double[] values) : base(values)
		{
		}
	}
}
