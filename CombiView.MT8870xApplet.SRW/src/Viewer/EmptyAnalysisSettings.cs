/*
 * Shows diagnostic settings for a capture segment. It carries a Mapping attribute for the base
 * CaptureSegment type and is titled with the segment's name. Its read-only properties describe the
 * shared CaptureSegment-to-IAnalysisSettings mapping factory: a fixed notice, how many mappings it
 * holds, and a text listing of them.
 */
using System;
using System.Linq;
using System.Text;

using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer;
using System.Diagnostics.CodeAnalysis;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Analysis settings shown for a segment that has no mapped Analysis Settings object.
    /// </summary>
    [Mapping(typeof(CaptureSegment))]
    public class EmptyAnalysisSettings : AnalysisSettings
    {
        /// <summary>
        /// The segment must be non-null because its DisplayName is read to build the title.
        /// </summary>
        public EmptyAnalysisSettings(CaptureSegment segment) : base(String.Format("Unknown Analysis Settings: {0}", segment.DisplayName))
        {
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Simple warning notice, don't care if this is static or not.")]
        public string DeveloperWarning { get { return "The segment that has been added to the list does not yet have an Analysis Settings object for it, or it is not mapped in the Factory class."; } }

        /// <summary>
        /// Count() enumerates the factory's Mappings again on every read, so the value follows the
        /// current mappings.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Simple warning notice, don't care if this is static or not.")]        
        public int NumberOfMappings { get { return ObjectMappingFactory<CaptureSegment, IAnalysisSettings>.Mappings.Count(); } }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Simple warning notice, don't care if this is static or not.")]        
        public string Mappings
        {
            get
            {
                StringBuilder builder = new StringBuilder();

                // Each mapping adds one line, "InputType: OutputType"; with no mappings the result
                // is an empty string.
                foreach (var item in ObjectMappingFactory<CaptureSegment, IAnalysisSettings>.Mappings)
                {
                    builder.AppendLine(String.Format("{0}: {1}", item.InputType, item.OutputType));
                }

                return builder.ToString();
            }
        }
    }
}
