using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Properties come from fixed positions in the comma-separated reply, as laid out in
    /// Index80211.
    /// </summary>
    [TypeConverter(typeof(AutoIdInformationTypeConverter))]
    public class AutoIdInformation
    {
        /// <summary>
        /// A zero status means success, as compared in text form.
        /// </summary>
        public const string StatusSuccess = "0";
        /// <summary>
        /// The result segment and or packet index.
        /// </summary>
        public enum Index80211 : int
        {
            /// <summary>
            /// The index segment index
            /// </summary>
            ixSegmentIndex = 0,
            /// <summary>
            /// The index packet index
            /// </summary>
            ixPacketIndex = 1,
            /// <summary>
            /// The index extension code
            /// </summary>
            ixExtensionCode = 2,
            ///<summary>
            /// The index segment status
            /// </summary>
            ixSegmentStatus = 3,
            /// <summary>
            /// The index auto identifier standard
            /// </summary>
            ixAutoIdStandard = 4,
            /// <summary>
            /// 802.11 common parts
            /// </summary>
            NumberOfPartsCommon = 5
        }

        /// <summary>
        /// Keys are matched exactly and are case-sensitive, so "wlax" does not map to WLan_AX.
        /// </summary>
        private readonly Dictionary<string, WirelessStandard> standardMapping = new Dictionary<string, WirelessStandard>()
        {
            {"NONE", WirelessStandard.None },
            {"CW", WirelessStandard.CW },
            {"WLA", WirelessStandard.WLan_A },
            {"WLB", WirelessStandard.WLan_B },
            {"WLG", WirelessStandard.WLan_G },
            {"WLN", WirelessStandard.WLan_N },
            {"WLAC", WirelessStandard.WLan_AC },
            {"WLAX", WirelessStandard.WLan_AX },
            {"WLBE", WirelessStandard.WLan_BE },
            {"WLP", WirelessStandard.WLan_P},
            {"BT", WirelessStandard.Bluetooth },
            {"BLE", WirelessStandard.BluetoothLowEnergy },
            {"AUTODSSS", WirelessStandard.WLan_Dsss_Auto },
            {"AUTOOFDM", WirelessStandard.WLan_Ofdm_Auto },
            {"AUTOOFDM320", WirelessStandard.WLan_Ofdm_Auto_320MHz },
            {"AUTOBT", WirelessStandard.BT_Auto },
            {"COMPMIMO", WirelessStandard.WLan_Composite_Mimo },
            {"SEQMIMO", WirelessStandard.WLan_Sequential_Mimo },
            {"TMIMOM", WirelessStandard.WLan_True_Mimo_M },
            {"TMIMOS", WirelessStandard.WLan_True_Mimo_S }
        };

        internal AutoIdInformation(string[] values)
        {
            AutoIdStandard = WirelessStandard.None;
            // A reply with fewer than five parts leaves the standard at None and every index, code
            // and status at 0.
            if (values.Length >= 5)
            {
                AutoIdStandard = GetMappedStandard(values[(int)Index80211.ixAutoIdStandard]);
                // Convert.ToInt32 throws FormatException on a part that is not a number, and none
                // of the calls is guarded.
                SegmentIndex = Convert.ToInt32(values[(int)Index80211.ixSegmentIndex]);
                PacketIndex = Convert.ToInt32(values[(int)Index80211.ixPacketIndex]);
                ExtensionCode = Convert.ToInt32(values[(int)Index80211.ixExtensionCode]);
                Status = Convert.ToInt32(values[(int)Index80211.ixSegmentStatus]);
            }
        }
        /// <summary>
        /// The one based index of the segment corresponding to these results
        /// </summary>
        public int SegmentIndex { get; private set; }
        /// <summary>
        /// The one based index of the packet for these results
        /// </summary>
        public int PacketIndex { get; private set; }
        /// <summary>
        /// The detected waveform standard (along with whether it is MIMO or not)
        /// </summary>
        public WirelessStandard AutoIdStandard { get; protected set; }
        /// <summary>
        /// Additional info to be displayed to the user about a result
        /// </summary>
        public int ExtensionCode { get; private set; }
        /// <summary>
        /// The status returned for the measurements
        /// </summary>
        public int Status { get; private set; }

        protected WirelessStandard GetMappedStandard(string standard)
        {
            WirelessStandard mappedStandard = WirelessStandard.None;
            // TryGetValue sets the output to the default on a miss, so an unknown code maps to
            // WirelessStandard.None only if None is the enum's default value.
            standardMapping.TryGetValue(standard, out mappedStandard);
            return mappedStandard;
        }
    }
}
