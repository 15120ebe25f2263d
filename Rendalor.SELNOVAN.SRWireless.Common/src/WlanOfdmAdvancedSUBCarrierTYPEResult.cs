using System.Collections.Generic;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Represents the sub carrier type results of an advanced WLAN OFDM measurement.
    /// </summary>
    [TypeConverter(typeof(WlanOfdmAdvancedSUBCarrierTYPEResultTypeConverter))]
    public class WlanOfdmAdvancedSUBCarrierTYPEResult
    {
        /// <summary>
        /// Relies on the field count to size the list, so a short array throws an index exception.
        /// </summary>
        internal WlanOfdmAdvancedSUBCarrierTYPEResult(double[] values)
        {
            int index = 0;
            SegmentIndex = (int)values[index++];
            PacketIndex = (int)values[index++];
            // The count field is cast from double and controls how many of the following values
            // are read.
            NumberOfElement = (int)values[index++];
            SUBCarrierTYPE = new List<double>();
            // A count of zero or less leaves the list empty.
            for (int i = 0; i < NumberOfElement; i++)
                SUBCarrierTYPE.Add(values[index++]);
        }

        /// <summary>
        /// Returns the segment index of the results.
        /// </summary>
        public int SegmentIndex { get; private set; }

        /// <summary>
        /// Returns the packet index of the results.
        /// </summary>
        public int PacketIndex { get; private set; }

        /// <summary>
        /// Returns the number of sub carrier type values.
        /// </summary>
        public int NumberOfElement { get; private set; }

        /// <summary>
        /// Returns the sub carrier type values.
        /// </summary>
        public List<double> SUBCarrierTYPE { get; private set; }
    }
}
