/*
 * Builds a cross power result from a double array: five header values, then one stream result per
 * stream, each reading its own entries.
 */
using System.Collections.Generic;

namespace Rendalor.SELNOVAN.SRWireless.Common {
    [System.ComponentModel.TypeConverter(typeof(WlanCrossPowerResultTypeConverter))]
    public class WlanCrossPowerResult {
        internal WlanCrossPowerResult(double[] values) {
            int valueIndex = 0;

            SegmentIndex = (int)values[valueIndex++];
            PacketIndex = (int)values[valueIndex++];
            ExtensionCode = (int)values[valueIndex++];
            DominantStreamNumber = (int)values[valueIndex++];
            // NumberOfStreams drives the loop below; zero or a negative value leaves StreamResults
            // empty.
            NumberOfStreams = (int)values[valueIndex++];

            StreamResults = new List<WlanCrossPowerStreamResult>();
            for (int i = 0; i < NumberOfStreams; i++) {
                WlanCrossPowerStreamResult streamResult
                    = new WlanCrossPowerStreamResult(values, ref valueIndex, i+1, PacketIndex);
                StreamResults.Add(streamResult);
            }
        }

        public int SegmentIndex { get; private set; }
        public int PacketIndex { get; private set; }
        public int ExtensionCode { get; private set; }
        public int DominantStreamNumber { get; private set; }
        public int NumberOfStreams { get; private set; }
        public List<WlanCrossPowerStreamResult> StreamResults { get; private set; }
    }
}
