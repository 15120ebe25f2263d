/*
 * Pairs a wireless standard with its display text; both are set once in the constructor and
 * read-only afterwards.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI
{
    public class CaptureConfigWirelessStandard
    {
        public CaptureConfigWirelessStandard(WirelessStandard wirelessStandard, string displayName)
        {
            Standard = wirelessStandard;
            DisplayName = displayName;
        }

        public WirelessStandard Standard { get; private set; }

        public string DisplayName { get; private set; }
    }
}
