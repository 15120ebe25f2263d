using System.Collections.Generic;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Represents the upper limits of the WLAN OFDM advanced unused tone error profile.
    /// </summary>
    [TypeConverter(typeof(WlanOfdmAdvancedUTERrorULIMitResultTypeConverter))]
    public class WlanOfdmAdvancedUTERrorULIMitResult
    {
        /// <summary>
        /// Layout: segment, packet, reserved, count N, then N limit values.
        /// </summary>
        internal WlanOfdmAdvancedUTERrorULIMitResult(double[] values)
        {
            int i = 0;
            SegmentIndex = (int)values[i++];
            PacketIndex = (int)values[i++];
            Reserved = (int)values[i++];
            NumberOfElement = (int)values[i++];
            UTERrorULIMit = new List<double>();
            for (int index = 0; index < NumberOfElement; index++)
            {
                UTERrorULIMit.Add(values[i++]);
            }
        }

        public int SegmentIndex { get; private set; }

        public int PacketIndex { get; private set; }

        public int Reserved { get; private set; }

        public int NumberOfElement { get; private set; }

        public List<double> UTERrorULIMit { get; private set; }
    }
}
