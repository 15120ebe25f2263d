using System.Collections.Generic;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Capture Info Extended
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(CaptureInfoExtendedTypeConverter))]
    public class CaptureInfoExtended
    {
        /// <summary>
        /// Construct a structure containing capture information
        /// </summary>
        /// <param name="values">Values</param>
        internal CaptureInfoExtended(int[] values)
        {
            // Header is status, extension code, then segment count. Each SegmentInfo then reads
            // its own variable-length part and moves index on through the ref argument.
            int index = 0;
            this.Status = values[index++];
            // ExtensionCode bit0 set -> IsActiveRawCaptureMemoryRead
            int extensionCode = values[index++];
            this.NumberOfSegments = values[index++];
            this.SegmentInfo = new List<SegmentInfo>();
            // A segment count of zero or less leaves an empty list. A count larger than the data
            // throws once a segment runs off the end.
            for (int i = 0; i < this.NumberOfSegments; i++)
            {
                this.SegmentInfo.Add(new SegmentInfo(values, ref index, true));
            }
        }
        
        /// <summary>
        /// Parameterless constructor so that derived types can fill the properties themselves,
        /// through their protected setters.
        /// </summary>
        protected internal CaptureInfoExtended()
        {

        }

        #region properties

        /// <summary>
        /// Capture command execution results:
        /// -1  maximum value of (overall execution results of captured signals, internal preparation process result)
        /// 0   normally exit  (One or more segments have been captured)
        /// 1   cancelled by something (However, in case of this #*IDN? varies depending on target instrument model.)
        /// 2   ACP measurement result error
        /// 3   Behavior not defined (the status changes depending on the instrument selected by MS269xA).
        /// Captured events are used to determine whether a trigger is detected (zero for normal exit, not zero for finished)
        /// </summary>
        public int Status { get; protected set; }

        /// <summary>
        /// Total number of captured segments which is displayed
        /// </summary>
        public int NumberOfSegments { get; protected set; }

        /// <summary>
        /// Captured segment info.
        /// </summary>
        public List<SegmentInfo> SegmentInfo { get; protected set; }

        #endregion
    }
}
