using System;
using System.Linq;
using Rendalor.SELNOVAN.Mt8870x.Driver;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.Mt8870x.Functions;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using System.Diagnostics.CodeAnalysis;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet
{
    /// <summary>
    /// Encapsulates a segment and the window layout.
    /// </summary>
    [Serializable]
    public class SegmentSettings
    {
        private CaptureSegment segment;
        private ResultWindowsLayoutData windowLayoutData;

        /// <summary>
        /// Parameterless constructor kept so the serializer can create an empty instance; both
        /// fields start null.
        /// </summary>
        public SegmentSettings()
        { }

        /// <summary>
        /// Constructs a new <see cref="SegmentSettings"/> from the specified
        /// segment and window layout.
        /// <param name="segment">
        /// The segment, not null</param>
        /// <param name="windowLayoutData">
        /// The window layout, not null</param>
        /// </summary>
        public SegmentSettings(CaptureSegment segment,
            ResultWindowsLayoutData windowLayoutData)
        {
            this.segment = segment;
            this.windowLayoutData = windowLayoutData;
        }

        public CaptureSegment Segment
        {
            get { return segment;  }
            set { segment = value;  }
        }

        public ResultWindowsLayoutData WindowLayoutData
        {
            get { return windowLayoutData; }
            set { windowLayoutData = value; }
        }

        /// <summary>
        /// Excluded from XML because it is derived from the segment and has no setter to restore
        /// it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public WirelessStandard Standard
        {
            get
            {
                // With no segment yet, the default enum value is returned instead of throwing.
                if (segment != null) return segment.Standard;
                return default(WirelessStandard);
            }
        }
    }
}
