namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Result structure for capture time
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(CaptureTimeTypeConverter))]
    public class CaptureTime
    {
        /// <summary>
        /// Construct a structure containing capture duration information
        /// </summary>
        /// <param name="values">Duration values</param>
        internal CaptureTime(double[] values)
        {
            // Needs at least 2 values: total time first, then free time.
            this.TotalTime = values[0];
            this.FreeTime = values[1];
        }

        /// <summary>
        /// Total Looptime/Segment Time used for this Raw Capture. If the value of instrumentSettings.IQData.RawCaptureInfo is NONE, 0.0 will be returned.
        /// </summary>
        public double TotalTime { get; private set; }

        /// <summary>
        /// Free space time of raw capture memory.
        /// If the value of instrumentSettings.IQData.RawCaptureInfo is NONE, 0.0 will be returned.
        /// </summary>
        public double FreeTime { get; private set; }
    }
}
