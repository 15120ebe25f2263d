using System;
using System.Collections.Generic;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet
{

    /// <summary>
    /// Event args for result window layout update.
    /// </summary>
    public sealed class SegmentResultWindowsLayoutEventArgs : EventArgs
    {
        private List<CaptureSegment> segments;
        private ResultWindowsLayoutData layoutData;

        /// <summary>
        /// Constructor.
        /// </summary>
        public SegmentResultWindowsLayoutEventArgs(ICollection<CaptureSegment> segments, ResultWindowsLayoutData layoutData)
        {
            // Copies the incoming collection, so later changes to the caller's collection do not
            // alter the segments these args report.
            this.segments = new List<CaptureSegment>(segments);
            this.layoutData = layoutData;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public SegmentResultWindowsLayoutEventArgs(ICollection<CaptureSegment> segments) :
            this(segments, null)
        {
        }

        /// <summary>
        /// Segments for which the result window collection is created.
        /// </summary>
        public ICollection<CaptureSegment> Segments
        {
            get
            {
                // Returns the internal copy, so a handler that changes this collection changes
                // what later handlers see.
                return this.segments;
            }
        }

        /// <summary>
        /// Layout data.
        /// </summary>
        public ResultWindowsLayoutData LayoutData
        {
            get { return this.layoutData; }
            // Settable, so a handler can supply layout data when the args were built without any.
            set { this.layoutData = value; }
        }
    }
}
