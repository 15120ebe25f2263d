/*
 * Packet-level 20-dB bandwidth result whose values are read entirely by the base result class; the
 * attribute names the converter that creates it.
 */
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// The 20-dB bandwidth Packet Result Representation
    /// </summary>
    [TypeConverter(typeof(BtBr20dBBandwidthPacketResultTypeConverter))]
    public class BtBr20dBBandwidthPacketResult : BtBr20dBBandwidthResult
    {
        #region Constructors
        internal BtBr20dBBandwidthPacketResult(double[] values) : base(values) { }
        #endregion

    }
}
