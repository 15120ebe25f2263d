/*
 * Decides whether a subcarrier index is usable for the segment's current WLAN standard. IsValid
 * checks the standard, then passes the index to a per-standard check. The 802.11n, ac, ax and be
 * checks cast the segment to the matching config interface and choose allowed ranges by PPDU type.
 * Index 0 is rejected everywhere; wider types also exclude a gap around 0, and the widest exclude
 * gaps between blocks. Any standard not tested here returns false.
 */
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    internal static class WlanOfdmSubCarrier
    {
        public static bool IsValid(int subCarrier, CaptureSegment segment)
        {
            // Special Case: Some Distortions only use some of the 48 subcarriers specified for the PPDU type.
            // Therefore the full ranges can't be used here.
            // Instead, make distortions a special case, and only allow -26 to 26 MINUS DC.
            // Other special cases can be added here if needed.

            if (segment.CurrentStandard == WirelessStandard.WLan_G && IsValid80211agpSubCarrier(subCarrier))
            {
                return true;
            }

            if (segment.CurrentStandard == WirelessStandard.WLan_A && IsValid80211agpSubCarrier(subCarrier))
            {
                return true;
            }

            if (segment.CurrentStandard == WirelessStandard.WLan_N && IsValid80211nSubCarrier(subCarrier, segment))
            {
                return true;
            }

            if (segment.CurrentStandard == WirelessStandard.WLan_AC && IsValid80211acSubCarrier(subCarrier, segment))
            {
                return true;
            }

            if (segment.CurrentStandard == WirelessStandard.WLan_AX && IsValid80211axSubCarrier(subCarrier, segment))
            {
                return true;
            }

            if (segment.CurrentStandard == WirelessStandard.WLan_BE && IsValid80211beSubCarrier(subCarrier, segment))
            {
                return true;
            }

            if (segment.CurrentStandard == WirelessStandard.WLan_P && IsValid80211agpSubCarrier(subCarrier))
            {
                return true;
            }

            return false;
        }

        private static bool IsInRange(int subCarrier, int lowest, int highest)
        {
            // Both bounds are inclusive: IsInRange(26, -26, 26) is true.
            return subCarrier >= lowest && subCarrier <= highest;
        }

        private static bool IsValid80211agpSubCarrier(int subCarrier)
        {
            // Accepts -26..-1 and 1..26, 52 indices in total; 0 and 27 are rejected.
            if (IsInRange(subCarrier, -26, -1) || IsInRange(subCarrier, 1, 26))
            {
                // No Special Cases Currently
                return true;
            }

            return false;
        }

        private static bool IsValid80211nSubCarrier(int subCarrier, CaptureSegment captureSegment)
        {
            IWlan80211nConfig config = captureSegment as IWlan80211nConfig;

            // 20 MHz allows ±1..28. 40 MHz duplex allows ±6..58 except ±32. Every other type,
            // including unlisted ones, allows ±2..58, so 4 passes there but fails in duplex.
            switch (config.nPpduType)
            {
                case Wlan80211nPpduType.Ppdu20MHz:
                    if (IsInRange(subCarrier, -28, -1) || IsInRange(subCarrier, 1, 28))
                    {
                        return true;
                    }
                    break;
                case Wlan80211nPpduType.Ppdu40MHzDuplex:
                    if (IsInRange(subCarrier, -58, -6) || IsInRange(subCarrier, 6, 58))
                    {
                        // Example: 32 lies inside 6..58 but is removed here, while 31 and 33 pass.
                        if (subCarrier != -32 && subCarrier != 32)
                        {
                            return true;
                        }
                    }
                    break;
                default:
                    if (IsInRange(subCarrier, -58, -2) || IsInRange(subCarrier, 2, 58))
                    {
                        return true;
                    }
                    break;
            }

            return false;
        }

        private static bool IsValid80211acSubCarrier(int subCarrier, CaptureSegment captureSegment)
        {
            IWlan80211acConfig config = captureSegment as IWlan80211acConfig;

            switch (config.acPpduType)
            {
                case Wlan80211acPpduType.Ppdu20MHz:
                    if (IsInRange(subCarrier, -28, -1) || IsInRange(subCarrier, 1, 28))
                    {
                        return true;
                    }
                    break;
                case Wlan80211acPpduType.Ppdu40MHz:
                    if (IsInRange(subCarrier, -58, -2) || IsInRange(subCarrier, 2, 58))
                    {
                        return true;
                    }
                    break;
                case Wlan80211acPpduType.Ppdu80MHz:
                    if (IsInRange(subCarrier, -122, -2) || IsInRange(subCarrier, 2, 122))
                    {
                        return true;
                    }
                    break;
                // Any type other than 20, 40 or 80 MHz lands here and gets four blocks, so 0..5,
                // 127..129 and their negatives are rejected; 126 and 130 pass.
                default:
                    if (IsInRange(subCarrier, -250, -130) || IsInRange(subCarrier, -126, -6) ||
                        IsInRange(subCarrier, 6, 126) || IsInRange(subCarrier, 130, 250))
                    {
                        return true;
                    }
                    break;
            }

            return false;
        }

        private static bool IsValid80211axSubCarrier(int subCarrier, CaptureSegment captureSegment)
        {
            IWlan80211axConfig config = captureSegment as IWlan80211axConfig;

            switch (config.axPpduType)
            {
                case Wlan80211axPpduType.Ppdu20MHz:
                    if (IsInRange(subCarrier, -122, -2) || IsInRange(subCarrier, 2, 122))
                    {
                        return true;
                    }
                    break;
                case Wlan80211axPpduType.Ppdu40MHz:
                    if (IsInRange(subCarrier, -244, -3) || IsInRange(subCarrier, 3, 244))
                    {
                        return true;
                    }
                    break;
                case Wlan80211axPpduType.Ppdu80MHz:
                    if (IsInRange(subCarrier, -500, -3) || IsInRange(subCarrier, 3, 500))
                    {
                        return true;
                    }
                    break;
                // Ppdu160MHz shares the default branch, so an unlisted type is treated as 160 MHz;
                // 512 is rejected (510..514 gap) while 515 passes.
                case Wlan80211axPpduType.Ppdu160MHz:
                default:
                    if (IsInRange(subCarrier, -1012, -515) || IsInRange(subCarrier, -509, -12) ||
                        IsInRange(subCarrier, 12, 509) || IsInRange(subCarrier, 515, 1012))
                    {
                        return true;
                    }
                    break;
            }

            return false;
        }

        private static bool IsValid80211beSubCarrier(int subCarrier, CaptureSegment captureSegment)
        {
            IWlan80211beConfig config = captureSegment as IWlan80211beConfig;

            // The 20, 40, 80 and 160 MHz ranges match the 802.11ax ones. 320 MHz and unlisted
            // types repeat the 160 MHz blocks and add ±1036..1533 and ±1539..2036, so 1020 and
            // 1536 are rejected while 1539 passes.
            switch (config.bePpduType)
            {
                case Wlan80211bePpduType.Ppdu20MHz:
                    if (IsInRange(subCarrier, -122, -2) || IsInRange(subCarrier, 2, 122))
                    {
                        return true;
                    }
                    break;
                case Wlan80211bePpduType.Ppdu40MHz:
                    if (IsInRange(subCarrier, -244, -3) || IsInRange(subCarrier, 3, 244))
                    {
                        return true;
                    }
                    break;
                case Wlan80211bePpduType.Ppdu80MHz:
                    if (IsInRange(subCarrier, -500, -3) || IsInRange(subCarrier, 3, 500))
                    {
                        return true;
                    }
                    break;
                case Wlan80211bePpduType.Ppdu160MHz:
                    if (IsInRange(subCarrier, -1012, -515) || IsInRange(subCarrier, -509, -12) ||
                        IsInRange(subCarrier, 12, 509) || IsInRange(subCarrier, 515, 1012))
                    {
                        return true;
                    }
                    break;
                case Wlan80211bePpduType.Ppdu320MHz:
                default:
                    if (IsInRange(subCarrier, -2036, -1539) || IsInRange(subCarrier, -1533, -1036) ||
                        IsInRange(subCarrier, -1012, -515) || IsInRange(subCarrier, -509, -12) ||
                        IsInRange(subCarrier, 12, 509) || IsInRange(subCarrier, 515, 1012) ||
                        IsInRange(subCarrier, 1036, 1533) || IsInRange(subCarrier, 1539, 2036))
                    {
                        return true;
                    }
                    break;
            }

            return false;
        }
    }
}
