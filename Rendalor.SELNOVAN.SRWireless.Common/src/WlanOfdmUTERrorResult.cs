using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Represents the results of the WLAN OFDM unused tone error query.
    /// </summary>
    [TypeConverter(typeof(WlanOfdmUTERrorResultTypeConverter))]
    public class WlanOfdmUTERrorResult
    {
        /// <summary>
        /// The reply starts with segment and packet (0 for the summary); the packet index decides its length.
        /// </summary>
        internal WlanOfdmUTERrorResult(double[] values)
        {
            SegmentIndex = (int)values[0];
            PacketIndex = (int)values[1];
        }

        public int SegmentIndex { get; private set; }

        public int PacketIndex { get; private set; }
    }
}
