/*
 * Turns an auto-identified OFDM WLAN result and a packet count into a fixed header record. The
 * constructor maps the standard to a short code, strips text from the PPDU type to get an integer
 * bandwidth, parses the MCS and payload length, and copies the remaining fields. Every setter is
 * private, so values are set only here.
 */
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.ReferencFileGenerator
{
    public class ConstellationDataHeader
    {
        public ConstellationDataHeader(AutoIdInformationOfdm autoIdInfo, int numberOfPackets)
        {
            string bwString = string.Empty;

            // A standard outside the four cases leaves bwString empty, so int.Parse below throws
            // FormatException.
            switch (autoIdInfo.AutoIdStandard)
            {
                case WirelessStandard.WLan_N:
                    this.Standard = "N";

                    // For 802.11n the tokens DUP, UPPER, LOWER and M are removed in turn, and
                    // whatever remains must be a plain integer.
                    bwString = autoIdInfo.PpduType.Replace("DUP", string.Empty);
                    bwString = bwString.Replace("UPPER", string.Empty);
                    bwString = bwString.Replace("LOWER", string.Empty);
                    bwString = bwString.Replace("M", string.Empty);
                    break;
                case WirelessStandard.WLan_AC:
                    this.Standard = "AC";

                    // VHT80_80 is mapped to 80; otherwise stripping VHT turns VHT160 into 160.
                    if (autoIdInfo.PpduType == "VHT80_80")
                    {
                        bwString = "80";
                    }
                    else
                    {
                        bwString = autoIdInfo.PpduType.Replace("VHT", string.Empty);
                    }

                    break;
                case WirelessStandard.WLan_AX:
                    this.Standard = "AX";

                    bwString = autoIdInfo.PpduType.Replace("HE", string.Empty);
                    break;
                case WirelessStandard.WLan_BE:
                    this.Standard = "BE";

                    // BE strips the same HE token as AX.
                    bwString = autoIdInfo.PpduType.Replace("HE", string.Empty);
                    break;
            }

            this.Bandwidth = int.Parse(bwString);
            this.McsNumber = int.Parse(autoIdInfo.McsIndex);
            // The PSDU length is parsed as a double and truncated, so 1500.7 gives 1500;
            // unparsable text leaves PayloadLength at 0.
            if (double.TryParse(autoIdInfo.PdsuLength, out double length))
            {
                this.PayloadLength = (int)length;
            }

            this.EncoderType = autoIdInfo.CodingType;
            this.GuardInterval = autoIdInfo.GuardInterval;
            this.PpduFormat = autoIdInfo.PpduFormat;
            this.NumberOfPackets = numberOfPackets;
        }

        public string Standard { get; private set; }

        public int Bandwidth { get; private set; }

        public int McsNumber { get; private set; }

        public int PayloadLength { get; private set; }

        public string EncoderType { get; private set; }

        public string GuardInterval { get; private set; }

        public string PpduFormat { get; private set; }

        public int NumberOfPackets { get; private set; }
    }
}
