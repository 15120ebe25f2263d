/*
 * Builds a per-packet stream power result from parsed doubles. Four header values (segment,
 * packet, extension code, stream count) are followed by three values per stream. A single index is
 * passed by reference into each stream result, which reads its own values and advances the index
 * for the next one.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.ErrorReporting;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    ///<summary>Converts a byte array into a WlanStreamPowerResult type.</summary>
    [TypeConverter(typeof(WlanStreamPowerResultTypeConverter))]
    public class WlanStreamPowerResult
    {
        internal WlanStreamPowerResult(double[] values)
        {
            int i = 0;
            SegmentIndex = (int)values[i++];
            PacketIndex = (int)values[i++];
            ExtensionCode = (int)values[i++];
            NumberOfStreams = (int)values[i++];
            StreamResults = new List<WlanStreamPowerStreamResult>();
            for (int streamIndex = 0; streamIndex < NumberOfStreams; streamIndex++)
            {
                // The ref index carries the read position into each stream. For example, 2 streams
                // read values 4–6 and then 7–9, so 10 values are needed. streamIndex + 1 makes the
                // stream numbers start at 1.
                var streamResult = new WlanStreamPowerStreamResult(values, ref i, streamIndex + 1);
                StreamResults.Add(streamResult);
            }
        }

        public int SegmentIndex { get; private set; }
        public int PacketIndex { get; private set; }
        public int ExtensionCode { get; private set; }
        public int NumberOfStreams { get; private set; }
        public List<WlanStreamPowerStreamResult> StreamResults { get; private set; }
    }
}
