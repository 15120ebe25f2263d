/*
 * Pairs a BLE long-range coding scheme with its description text, and defaults to S2 when built
 * without arguments.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    public class BLRCodingSchemeItem
    {
        public BLRCodingSchemeItem()
        {
            CodingScheme = BleLRCodingScheme.S2;
        }

        public BLRCodingSchemeItem(BleLRCodingScheme codingScheme)
        {
            CodingScheme = codingScheme;
        }

        /// <summary>
        /// Computed on each read, so it follows later CodingScheme changes.
        /// </summary>
        public string DisplayName { get => CodingScheme.GetDescription(); }

        public BleLRCodingScheme CodingScheme { get; set; }
    }
}
