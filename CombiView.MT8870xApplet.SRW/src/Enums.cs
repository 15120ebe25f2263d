using System.ComponentModel;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// Enumerates bluetooth packet types.
    /// </summary>
    public enum BluetoothPacketType
    {
        /// <summary>
        /// NULL packet.
        /// </summary>
        [Description("NULL")]
        btNull = 0,
        /// <summary>
        /// POLL packet.
        /// </summary>
        [Description("POLL")]
        btPoll,
        /// <summary>
        /// DH1 packet.
        /// </summary>
        [Description("DH1")]
        btDH1,
        /// <summary>
        /// DH3 packet.
        /// </summary>
        [Description("DH3")]
        btDH3,
        /// <summary>
        /// DH5 packet.
        /// </summary>
        [Description("DH5")]
        btDH5,
        /// <summary>
        /// 2-DH1 packet.
        /// </summary>
        [Description("2-DH1")]
        bt2DH1,
        /// <summary>
        /// 2-DH3 packet.
        /// </summary>
        [Description("2-DH3")]
        bt2DH3,
        /// <summary>
        /// 2-DH5 packet.
        /// </summary>
        [Description("2-DH5")]
        bt2DH5,
        /// <summary>
        /// 3-DH1 packet.
        /// </summary>
        [Description("3-DH1")]
        bt3DH1,
        /// <summary>
        /// 3-DH3 packet.
        /// </summary>
        [Description("3-DH3")]
        bt3DH3,
        /// <summary>
        /// 3-DH5 packet.
        /// </summary>
        [Description("3-DH5")]
        bt3DH5,
        /// <summary>
        /// BLE packet.
        /// </summary>
        [Description("BLE")]
        ble,
        /// <summary>
        /// 2LE packet.
        /// </summary>
        [Description("2LE")]
        b2le,
        /// <summary>
        /// BLR packet.
        /// </summary>
        [Description("BLR")]
        blr
    }

    /// <summary>
    /// Enumerates calibration types.
    /// </summary>
    public enum CalibrationType
    {
        /// <summary>
        /// Band calibration.
        /// </summary>
        Band = 0,
        /// <summary>
        /// Full calibration.
        /// </summary>
        Full
    }

    /// <summary>
    /// Enumerates display modes.
    /// </summary>
    public enum DisplayMode
    {
        /// <summary>
        /// Display by sample number.
        /// </summary>
        SampleNumber = 0,
        /// <summary>
        /// Display by time.
        /// </summary>
        Time
    }

    /// <summary>
    /// Enumerates waveform types.
    /// </summary>
    public enum GeneratedWaveformType
    {
        /// <summary>
        /// IEEE 802.11b.
        /// </summary>
        [ReNaming(DisplayedText = "802.11b")]
        WlanB = 0,
        /// <summary>
        /// IEEE 802.11a/g.
        /// </summary>
        [ReNaming(DisplayedText = "802.11a/g")]
        WlanAg,
        /// <summary>
        /// IEEE 802.11n.
        /// </summary>
        [ReNaming(DisplayedText = "802.11n")]
        WlanN,
        /// <summary>
        /// IEEE 802.11ac.
        /// </summary>
        [ReNaming(DisplayedText = "802.11ac")]
        WlanAc,
        /// <summary>
        /// IEEE 802.11ax.
        /// </summary>
        [ReNaming(DisplayedText = "802.11ax")]
        WlanAx,
        /// <summary>
        /// IEEE 802.11p.
        /// </summary>
        [ReNaming(DisplayedText = "802.11p")]
        WlanP,
        /// <summary>
        /// Bluetooth.
        /// </summary>
        [ReNaming(DisplayedText = "Bluetooth")]
        Bluetooth,
        /// <summary>
        /// Bluetooth EDR.
        /// </summary>
        [ReNaming(DisplayedText = "Bluetooth EDR")]
        BluetoothEdr,
        /// <summary>
        /// Bluetooth LE.
        /// </summary>
        [ReNaming(DisplayedText = "Bluetooth Low Energy")]
        BluetoothLE
    }

    /// <summary>
    /// Enumerates stbc states.
    /// </summary>
    public enum StbcState
    {
        /// <summary>
        /// STBC on.
        /// </summary>
        [Description("On")]
        on = 0,
        /// <summary>
        /// STBC off.
        /// </summary>
        [Description("Off")]
        off
    }

    /// <summary>
    /// Enumerates packet encoding.
    /// </summary>
    public enum PacketEncoding
    {
        /// <summary>
        /// BCC encoding.
        /// </summary>
        [Description("BCC")]
        bcc = 0,
        /// <summary>
        /// LDPC encoding.
        /// </summary>
        [Description("LDPC")]
        ldpc
    }

    /// <summary>
    /// Enumerates smoothing states.
    /// </summary>
    public enum SmoothingState
    {
        /// <summary>
        /// Smoothing on.
        /// </summary>
        [Description("On")]
        on,
        /// <summary>
        /// Smoothing off.
        /// </summary>
        [Description("Off")]
        off
    }

    /// <summary>
    /// Enumerates the RF gate timing modes (Advanced/Standard).
    /// </summary>
    public enum RFGateTimingMode
    {
        /// <summary>
        /// Standard.
        /// </summary>
        [Description("Standard")]
        standard,
        /// <summary>
        /// Advanced.
        /// </summary>
        [Description("Advanced")]
        advanced
    }

    /// <summary>
    /// Enumerates waveform file types.
    /// </summary>
    public enum WaveformFileType
    {
        /// <summary>
        /// All file types.
        /// </summary>
        [ReNaming(DisplayedText = "ALL")]
        all = 0,
        /// <summary>
        /// WLAN 802.11a.
        /// </summary>
        [ReNaming(DisplayedText = "WLAN 802.11a")]
        wlan802_11a,
        /// <summary>
        /// WLAN 802.11b.
        /// </summary>
        [ReNaming(DisplayedText = "WLAN 802.11b")]
        wlan802_11b,
        /// <summary>
        /// WLAN 802.11g.
        /// </summary>
        [ReNaming(DisplayedText = "WLAN 802.11g")]
        wlan802_11g,
        /// <summary>
        /// WLAN 802.11n.
        /// </summary>
        [ReNaming(DisplayedText = "WLAN 802.11n")]
        wlan802_11n,
        /// <summary>
        /// WLAN 802.11ac.
        /// </summary>
        [ReNaming(DisplayedText = "WLAN 802.11ac")]
        wlan802_11ac,
        /// <summary>
        /// WLAN 802.11ax.
        /// </summary>
        [ReNaming(DisplayedText = "WLAN 802.11ax")]
        wlan802_11ax,
        /// <summary>
        /// WLAN 802.11be.
        /// </summary>
        [ReNaming(DisplayedText = "WLAN 802.11be")]
        wlan802_11be,
        /// <summary>
        /// WLAN 802.11p.
        /// </summary>
        [ReNaming(DisplayedText = "WLAN 802.11p")]
        wlan802_11p,
        /// <summary>
        /// Bluetooth.
        /// </summary>
        [ReNaming(DisplayedText = "Bluetooth")]
        bluetooth,
        /// <summary>
        /// Bluetooth LE.
        /// </summary>
        [ReNaming(DisplayedText = "Bluetooth LE")]
        bluetoothLe
    }

    /// <summary>
    /// Enumerates the Wlan 802.11ac Bandwidths.
    /// </summary>
    public enum Wlan80211acBW
    {
        /// <summary>
        /// 20MHz.
        /// </summary>
        [Description("20")]
        MHz20 = 20,
        /// <summary>
        /// 40MHz.
        /// </summary>
        [Description("40")]
        MHz40 = 40,
        /// <summary>
        /// 80MHz.
        /// </summary>
        [Description("80")]
        MHz80 = 80,
        /// <summary>
        /// 160MHz.
        /// </summary>
        [Description("160")]
        MHz160 = 160,
        /// <summary>
        /// 80+80MHz.
        /// </summary>
        [Description("80+80")]
        MHz80p80 = -1
    }

    /// <summary>
    /// Enumerates the 802.11ax GARRITIX mode.
    /// </summary>
    public enum enWlan80211axGARRITIX
    {
        /// <summary>
        /// Off.
        /// </summary>
        [Description("Off")]
        GarritixOff = 0,
        /// <summary>
        /// On.
        /// </summary>
        [Description("On")]
        GarritixOn
    }

    /// <summary>
    /// Enumerates the 802.11ax GI and LTF Size settings.
    /// </summary>
    public enum enWlan80211axGiLtfSize
    {
        /// <summary>
        /// Option is GI LTF Size 0.8 with 1 HE LTF.
        /// </summary>
        [Description("0.8us+1xHE-LTF")]
        GiLtfSize08x1 = 0,
        /// <summary>
        /// Option is GI LTF Size 0.8 with 2 HE LTF.
        /// </summary>
        [Description("0.8us+2xHE-LTF")]
        GiLtfSize08x2,
        /// <summary>
        /// Option is GI LTF Size 0.8 with 4 HE LTF.
        /// </summary>
        [Description("0.8us+4xHE-LTF")]
        GiLtfSize08x4,
        /// <summary>
        /// Option is GI LTF Size 1.6 with 2 HE LTF.
        /// </summary>
        [Description("1.6us+2xHE-LTF")]
        GiLtfSize16x2,
        /// <summary>
        /// Option is GI LTF Size 3.2 with 4 HE LTF.
        /// </summary>
        [Description("3.2us+4xHE-LTF")]
        GiLtfSize32x4,
        /// <summary>
        /// Option is GI LTF Size 1.6 with 1 HE LTF.
        /// </summary>
        [Description("1.6us+1xHE-LTF")]
        GiLtfSize16x1
    }

    /// <summary>
    /// Enumerates the 802.11ax PPDU Format options.
    /// </summary>
    public enum enWlan80211axPpduFormat
    {
        /// <summary>
        /// SU Format.
        /// </summary>
        [Description("HE-SU")]
        PpduFormatSu = 0,
        /// <summary>
        /// MU Format.
        /// </summary>
        [Description("HE-MU")]
        PpduFormatMu = 1,
        /// <summary>
        /// ER-SU Format.
        /// </summary>
        [Description("HE-ER-SU")]
        PpduFormatErSu = 2,
        /// <summary>
        /// TB Format.
        /// </summary>
        [Description("HE-TB")]
        PpduFormatTb = 3
    }

    /// <summary>
    /// Enumerates the 802.11be GARRITIX mode.
    /// </summary>
    public enum enWlan80211beGARRITIX
    {
        /// <summary>
        /// Off.
        /// </summary>
        [Description("Off")]
        GarritixOff = 0,
        /// <summary>
        /// On.
        /// </summary>
        [Description("On")]
        GarritixOn
    }

    /// <summary>
    /// Enumerates the 802.11be GI and LTF Size settings.
    /// </summary>
    public enum enWlan80211beGiLtfSize
    {
        /// <summary>
        /// Option is GI LTF Size 0.8 with 2 EHT LTF.
        /// </summary>
        [Description("0.8us+2xEHT-LTF")]
        GiLtfSize08x2 = 0,
        /// <summary>
        /// Option is GI LTF Size 1.6 with 2 EHT LTF.
        /// </summary>
        [Description("1.6us+2xEHT-LTF")]
        GiLtfSize16x2,
        /// <summary>
        /// Option is GI LTF Size 0.8 with 4 EHT LTF.
        /// </summary>
        [Description("0.8us+4xEHT-LTF")]
        GiLtfSize08x4,
        /// <summary>
        /// Option is GI LTF Size 3.2 with 4 EHT LTF.
        /// </summary>
        [Description("3.2us+4xEHT-LTF")]
        GiLtfSize32x4,
    }

    /// <summary>
    /// Enumerates the 802.11be PPDU Format options.
    /// </summary>
    public enum enWlan80211bePpduFormat
    {
        /// <summary>
        /// MU Format.
        /// </summary>
        [Description("EHT-MU")]
        PpduFormatMu = 0,
        /// <summary>
        /// TB Format.
        /// </summary>
        [Description("EHT-TB")]
        PpduFormatTb = 1
    }

    /// <summary>
    /// Enumerates the possible ways to set the Tx Frequency.
    /// </summary>
    public enum TxFrequencySettingMode
    {
        /// <summary>
        /// Set frequency setting mode to exact Frequency.
        /// </summary>
        frequency = 0,
        /// <summary>
        /// Set frequency setting mode to WiFi Channel.
        /// </summary>
        channel = 1
    }
}
