using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet
{
    /// <summary>
    /// Collection of SegmentSettings.
    /// </summary>
    [Serializable]
    public class SegmentSettingsCollection : Collection<SegmentSettings>
    {
        /// <summary>
        /// Gets or sets the <see cref="SegmentSettings"/>.
        /// </summary>
        [XmlIgnore]
        public SegmentSettings this[WirelessStandard standard]
        {
            get
            {
                // IndexOf returns -1 both for an empty collection and for a missing standard, so
                // the indexer throws in either case. Check Contains first when absence is
                // expected.
                int index = IndexOf(standard);
                if (index != -1)
                {
                    return this[index];
                }
                else
                {
                    throw new ArgumentOutOfRangeException("standard");
                }
            }
            set
            {
                int index = IndexOf(standard);
                if (index != -1)
                {
                    // The setter only replaces an existing segment in place and never appends one
                    // for a new standard.
                    this[index] = value;
                }
                else
                {
                    throw new ArgumentOutOfRangeException("standard");
                }
            }
        }

        /// <summary>
        /// Returns the index of the segment for the specified standard.
        /// </summary>
        /// <param name="standard">Standard to be searched for.</param>
        /// <returns>Index of specified standard; -1 if not found.</returns>
        public int IndexOf(WirelessStandard standard)
        {
            int index = -1;

            // The scan stops at the first match, so later segments with the same standard cannot
            // be reached by standard.
            foreach (SegmentSettings segment in Items)
            {
                if (segment.Standard == standard)
                {
                    index = IndexOf(segment);
                    break;
                }
            }

            return index;
        }

        /// <summary>
        /// Determines if this collection contains the specified standard.
        /// </summary>
        /// <param name="standard">Standard to be searched for.</param>
        /// <returns>True if standard was found in segment collection, false otherwise.</returns>
        public bool Contains(WirelessStandard standard)
        {
            return (IndexOf(standard) != -1);
        }
    }
}
