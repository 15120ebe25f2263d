/*
 * Declares shared enumerations and one interface for the wireless measurement code: firmware error
 * numbers grouped into 256-value blocks, wireless standard and channel selections, bandwidth
 * limits, generator and capture settings, and waveform and sequence status values. The types hold
 * no state and have no methods. Many members carry a ReNaming DisplayedText or a
 * System.ComponentModel Description string beside their number. As a result, the member name in
 * code, the text attached for display and the integer behind it can all differ, and changing any
 * one of them does not change the others.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// Firmware Error Codes
    /// </summary>
    public enum FirmwareErrorCodes
    {
        // No error
        eNoError = 0,

        // eGeneralError
        eGeneralFirstError = 1,
        /// <summary>
        /// eGeneralFirstError and this member share the value 1, as does each FirstError marker
        /// with the first real code of its block. Enum.ToString and Enum.GetName on such a value
        /// may return either name, so compare codes numerically or against a member rather than by
        /// their names.
        /// </summary>
        eGeneralLowerLevelError = 1,
        eGeneralMemoryAllocationError = 2,
        eGeneralUnrecognisedSegmentType = 3,
        eGeneralSamplingFrequencyNotSupported = 4,
        eGeneralInvalidSettings = 5,
        eGeneralInvalidPacket = 6,
        eGeneralInvalidWirelessStandard = 7,
        eGeneralInvalidGateSettings = 8,
        eGeneralInvalidGateOffset = 9,
        eGeneralInvalidResultsType = 10,
        eGeneralInvalidConfiguration = 11,
        eGeneralNoResultsAvailable = 12,
        eGeneralNoSegmentsFound = 13,
        eGeneralSegmentConfigurationFailure = 14,
        eGeneralCaptureSizeTooLong = 15,
        eGeneralNoPacketFound = 16,
        eGeneralBurstPowerOnNotFound = 17,
        eGeneralInternalSegmentError = 18,
        eGeneralUnkownPacket = 19,
        eGeneralIncompatiblePacket = 20,
        eGeneralNoCompositeRefFile = 21,
        eGeneralCMimoIncompatibleRefFile = 22,
        eGeneralMisMatchedSegmentType = 23,
        eGeneralTMIMOIllegalNumberOfSegments = 24,
        eGeneralNoLicense = 25,
        /// <summary>
        /// LastError members are block bounds, not codes. The general block spans 1 to 255, so
        /// every nonzero value whose upper byte is zero falls in it, while 0 is eNoError.
        /// </summary>
        eGeneralLastError = 255,

        // eControlError
        eControlFirstError = 256, // note eControlError is 0x0100
        /// <summary>
        /// The block number is the value divided by 256. eControlBusy, 256, is 0x0100, block 1,
        /// entry 0, and a capture code such as 515 is 0x0203, block 2, entry 3. The test FirstError
        /// &lt;= code &lt;= LastError, here 256 to 511, places a code in its block even when no
        /// member names it.
        /// </summary>
        eControlBusy = 256,
        eControlLastError = 511,

        // eCaptureException
        eCaptureFirstError = 512, // note eCaptureException is 0x0200
        /// <summary>
        /// eCaptureEmptyCapture and eCaptureFirstError are both 512. A new capture code takes a
        /// free value above 522 and at or below eCaptureLastError, 767, to stay inside this block's
        /// range.
        /// </summary>
        eCaptureEmptyCapture = 512,
        eCaptureConfigurationError = 513,
        eCaptureErrorStopNotify = 514,
        eCapturePowerRangeError = 515,
        eCaptureLevelingError = 516,
        eCaptureTriggerTimeout = 517,
        eCaptureUnsupportedFeature = 518,
        eCaptureOutOfCaptureMemory = 519,
        eCaptureHWcIQTransfer = 520,
        eCaptureHWcCPUMemoryFull = 521,
        eCaptureHwcFPGAMemoryOverflow = 522,
        eCaptureLastError = 767,

        // ePowerException
        ePowerFirstError = 768, // note ePowerException is 0x0300
        /// <summary>
        /// ePowerEmptyCapture is this block's only named code. Values 769 to 1023 lie inside the
        /// range but have no member, so Enum.IsDefined returns false for them while a range test
        /// still counts them as power errors.
        /// </summary>
        ePowerEmptyCapture = 768,
        ePowerLastError = 1023,

        // eFrequencyException
        eFrequencyFirstError = 1024, // note eFrequencyException is 0x0400
        eFrequencyInsufficientData = 1024,
        eFrequencyLastError = 1279,

        // eSpectrumExceptions
        eSpectrumFirstError = 1280, // note eSpectrumException is 0x0500
        eSpectrumInsufficientData = 1280,
        eSpectrumUnkownSpectrumProfile = 1281,
        eSpectrumFullSpanError = 1282,
        eSpectrumFrequencyOffsetOutsideRange = 1283,
        eSpectrumUnsupportedSamplingFrequency = 1284,
        eSpectrumLastError = 1535,

        // eOfdmException Numbers
        eOfdmFirstError = 1536, //note eOfdmException is 0x0600
        /// <summary>
        /// OFDM codes run from 0x0600 to 0x06FF. For example, 1542, eOfdmHtSigCrcCheckFailed, is
        /// 0x0606, entry 6 of block 6, and the block tops out at eOfdmLastError, 1791.
        /// </summary>
        eOfdmSynchError = 1536,
        eOfdmInvalidSetting = 1537,
        eOfdmBandwidthDetectorFailed = 1538,
        eOfdmPacketHeaderDetectionFailed = 1539,
        eOfdmLsigParityCheckFailed = 1540,
        eOfdmUnknownDataRate = 1541,
        eOfdmHtSigCrcCheckFailed = 1542,
        eOfdmVhtSigCrcCheckFailed = 1543,
        eOfdmUnknownVhtBandwidth = 1544,
        eOfdmUnknownHtBandwidth = 1545,
        eOfdmUnsupportedNPacket = 1546,
        eOfdmUnsupportedAcPacket = 1547,
        eOfdmInvalidNPacket = 1548,
        eOfdmInvalidAcPacket = 1549,
        eOfdmUnsupportedMultiUserAcPacket = 1550,
        eOfdmCompMimoUnsupportedStandard = 1551,
        eOfdmUnsupportedNumberOfStreams = 1552,
        eOfdmCompMimoConstellationLengthError = 1553,
        eOfdmCompMimoMisMatchedPacket = 1554,
        eOfdmEnhMimoIncompatibleNumberOfSpatialStreams = 1555,
        eOfdmEnhMimoNotMimoPacket = 1556,
        eOfdmEnhMimoIncompatibleStreams = 1557,
        eOfdmEnhMimoInconsistentBandwidth = 1558,
        eOfdmEnhMimoDuplicateStreams = 1559,
        eOfdmInsufficientNumberOfSymbolsClockErrorMeas = 1560,
        eOfdmEnhMimoOneOrMoreStreamsFailed = 1561,
        eOfdmAhSigCrcCheckFailed = 1562,
        eOfdmAhNotSupportedFeature = 1563,
        eOfdmUneven80_80Results = 1564,
        eOfdmOneSegmentNot80_80Type = 1565,
        eOfdmIncompatible80_80Segments = 1566,
        eOfdmOneOf80_80SegmentFailed = 1567,
        eOfdmUnsupported11axPacket = 1569,
        eOfdmUnsupported11axSuPpduPacket = 1570,
        eOfdmUnsupported11axMuPpduPacket = 1571,
        eOfdmUnsupported11axErSuPpduPacket = 1572,
        eOfdmUnsupported11axTbPppduPacket = 1573,
        eOfdmUnsupported11axGiAndLtfSizeCombination = 1574,
        eOfdmUnsupported11axPilotMismatchAxPacket = 1575,
        eOfdmLastError = 1791,

        // eDsssExceptions
        eDsssFirstError = 1792, //note eDsssExceptions is 0x0700
        eDsssHeaderSynchError = 1792,
        eDsssSfdNotFoundError = 1793,
        eDsssUserEvmAnalysisLengthError = 1794,
        eDsssPacketCrcFailure = 1795,
        eDsssUserChipClockAnalysisLengthError = 1796,
        eDsssExpectedPacketLengthMismatch = 1797,
        eDsssGeneralInvalidSetting = 1798,
        eDsssLastError = 2047,

        // eBluetooth
        eBluetoothFirstError = 2048, //note eBluetooth is 0x0800
        /// <summary>
        /// Codes with Br, Edr and Ble in their names all share this one block, 2048 to 2303,
        /// instead of having blocks of their own. A range test therefore cannot tell these kinds of
        /// Bluetooth failure apart; only the exact value can.
        /// </summary>
        eBluetoothGfskHeaderP0SyncError = 2048,
        eBluetoothInvalidPacketConfiguration = 2049,
        eBluetoothBurstPowerSearchFailed = 2050,
        eBluetoothGfskHeaderSynchronisationFailure = 2051,
        eBluetoothEdrPacketDecodingInvalid = 2052,
        eBluetoothEdrHeaderCorrelationError = 2053,
        eBluetoothEdrPayloadLengthMismatch = 2054,
        eBluetoothEdrBlockLengthMismatch = 2055,
        eBluetoothBrInvalidPacketType = 2056,
        eBluetoothBrPayloadLengthMismatch = 2057,
        eBluetoothBrCarrierDriftInvalidPayloadtype = 2058,
        eBluetoothBrModulationIndexInvalidPayloadtype = 2059,
        eBluetoothBleInvalidPacketType = 2060,
        eBluetoothBlePayloadLengthMismatch = 2061,
        eBluetoothBleCarrierOffsetAndDriftInvalidPayloadtype = 2062,
        eBluetoothBleModulationIndexInvalidPayloadtype = 2063,
        eBluetoothInsufficientSamplesError = 2064,
        eBluetoothLimitCheckingValidationError = 2065,
        eBluetoothBrPacketLengthMismatch = 2066,
        eBluetoothBleCTETypeMismatch = 2067,
        eBluetoothBleCTELengthMismatch = 2068,
        eBluetoothBlecCarrierOffsetAndDriftInvalidPayloadtype = 2069,
        eBluetoothLastError = 2303,

        // eCcdf_Exceptions
        eCcdfFirstError = 2304, //note eCcdf_Exceptions is 0x0900
        eCcdfInsufficientGateWidth = 2304,
        eCcdfLastError = 2559,

        // ePowerProfile_Exceptions
        ePowerProfileFirstError = 2560, //note ePowerProfile_Execeptions is 0x0A00
        ePowerProfileInsufficientData = 2560,
        ePowerProfileRampInsufficientData = 2561,
        ePowerProfileLastError = 2815,

        // eIntelIpp
        eIntelIppFirstpError = 2816, //note eIntelIpp is 0x0B00
        eIntelIppOperationError = 2816,
        eIntelIppLastError = 3071,

        // eMIMOControl
        eMIMOControlFirstpError = 3072,
        /// <summary>
        /// The MIMO control block, 3072 to 3327, is 0x0C00 to 0x0CFF. It keeps the 256-value stride
        /// after the Intel IPP block at 0x0B00, so the division by 256 still gives its block
        /// number, 12.
        /// </summary>
        eMIMOControlAllDevicesUsedError = 3072,
        eMIMOControlConnectionErrorError = 3073,
        eMIMOControlIPAddrAlreadyConnectedError = 3074,
        eMIMOControlIllegalSegmenttypeError = 3075,
        eMIMOControlCommunicationError = 3076,
        eMIMOControlIllegalIPAddressError = 3077,
        eMIMOControlIllegalIPAddressAlreadyUsedError = 3078,
        eMIMOControlInsufficientDataError = 3079,
        eMIMOControlLastError = 3327,

        // eExtControl
        eExtControlFirstpError = 3328,
        /// <summary>
        /// This block starts at 3328, 0x0D00, block 13. Its two codes are 3328 and 3329, and it
        /// names no LastError member as an upper bound.
        /// </summary>
        eExtControlOTACommandUnrecognisedError = 3328,
        eExtControlOTAVSGControlError = 3329,

        // Warning eGeneral
        eGeneralFirstWarning = 32768,
        /// <summary>
        /// Warnings begin at 32768, 0x8000, well above the highest error listed, 3329. The test
        /// code &gt;= eGeneralFirstWarning therefore separates a warning from an error.
        /// </summary>
        eGeneralMeasurementNotApplicable = 32768,
    }

    /// <summary>
    /// Remote Language Mode
    /// </summary>
    public enum RemoteLanguageMode
    {
        /// <summary>
        /// Native takes the implicit value 0 and SCPI takes 1, so Native is also what an
        /// uninitialised field of this type holds.
        /// </summary>
        Native,
        SCPI
    };

    /// <summary>
    /// Level at which errors are reported
    /// </summary>
    public enum ErrorReportingLevel
    {
        /// <summary>
        /// The explicit values 0 to 2 fix the order Capture, Segment, Packet. A numeric comparison
        /// between two levels keeps its meaning even if the members are moved in source.
        /// </summary>
        Capture = 0,
        Segment = 1,
        Packet = 2
    }

    /// <summary>
    /// wireless / sub-wireless standard modules
    /// </summary>
    public enum WirelessStandard
    {
        /// <summary>
        /// None, value 0, is also what an uninitialised WirelessStandard holds, and its
        /// DisplayedText is an empty string.
        /// </summary>
        [ReNaming(DisplayedText = "")]
        None = 0,               //User selection when selecting object from picker, used to indicate for example a spectrogram which does not using a wireless standard
        [ReNaming(DisplayedText = "CW")]
        CW = 1,
        [ReNaming(DisplayedText = "WLAN SISO 802.11a")]
        WLan_A = 2,
        [ReNaming(DisplayedText = "WLAN SISO 802.11b")]
        WLan_B = 3,             //Wlan a/b/g (DSSS) (2.4GHz or 5GHz)
        [ReNaming(DisplayedText = "WLAN SISO 802.11g")]
        WLan_G = 4,             //Wlan a/b/g (DSSS) (2.4GHz or 5GHz)
        [ReNaming(DisplayedText = "WLAN SISO 802.11n")]
        WLan_N = 5,             //Wlan n (OFDM) (2.4GHz or 5GHz)
        [ReNaming(DisplayedText = "WLAN SISO 802.11ac")]
        WLan_AC = 6,            //Wlan ac (OFDM) (5GHz only)
        [ReNaming(DisplayedText = "WLAN SISO 802.11ax")]
        WLan_AX = 7,            //Wlan ax (OFDM)
        [ReNaming(DisplayedText = "WLAN SISO 802.11be")]
        WLan_BE = 8,            //Wlan be (OFDM)
        [ReNaming(DisplayedText = "WLAN SISO 802.11p")]
        WLan_P = 9,             //Dedicated Short Range Comms (ITS Europe/USA) (5.9GHz)
        [ReNaming(DisplayedText = "Bluetooth BR/EDR")]
        Bluetooth = 10,         //Classic Bluetooth BR/EDR (2.4GHz)
        [ReNaming(DisplayedText = "Bluetooth Low Energy")]
        BluetoothLowEnergy = 11,//Bluetooth Low Energy - Also known as Bluetooth v4.0 or BT Smart (2.4GHz)
        [ReNaming(DisplayedText = "WLAN SISO Auto-ID DSSS")]
        WLan_Dsss_Auto = 12,    //Automatic DSSS (2.4GHz or 5GHz)
        [ReNaming(DisplayedText = "WLAN SISO Auto-ID OFDM")]
        WLan_Ofdm_Auto = 13,    //Automatic OFDM (2.4GHz or 5GHz)
        [ReNaming(DisplayedText = "WLAN SISO Auto-ID OFDM 320MHz")]
        WLan_Ofdm_Auto_320MHz = 14,//Automatic OFDM 320MHz
        [ReNaming(DisplayedText = "Bluetooth Auto-ID")]
        BT_Auto = 15,           //Automatic Bluetooth (2.4GHz)
        [ReNaming(DisplayedText = "WLAN MIMO Composite")]
        WLan_Composite_Mimo = 16,//Wlan n Composite MIMO (OFDM) (2.4GHz or 5GHz)
        [ReNaming(DisplayedText = "WLAN MIMO Sequential")]
        WLan_Sequential_Mimo = 17,//Wlan n Sequential MIMO (OFDM) (2.4GHz or 5GHz)
        /// <summary>
        /// The (P) and (S) display suffixes pair with the member suffixes _M and _S. Each True MIMO
        /// and each Concurrent 80+80 mode comes as such a pair with adjacent values: 18 and 19
        /// here, then 21 and 22, 23 and 24, and 25 and 26. Sequential 80+80 SISO, 20, stands alone.
        /// </summary>
        [ReNaming(DisplayedText = "WLAN MIMO True (P)")]
        WLan_True_Mimo_M = 18,  //Wlan n True MIMO (OFDM) (2.4GHz or 5GHz) Primary
        [ReNaming(DisplayedText = "WLAN MIMO True (S)")]
        WLan_True_Mimo_S = 19,  //Wlan n True MIMO (OFDM) (2.4GHz or 5GHz) Secondary
        [ReNaming(DisplayedText = "WLAN Seq 80+80 SISO")]
        Wlan_Seq_80_80_Siso = 20,//Wlan 80+80 Sequential SISO (OFDM) (5GHz)
        [ReNaming(DisplayedText = "WLAN Con 80+80 SISO (P)")]
        Wlan_Concurrent_80_80_Siso_M = 21,//Wlan 80+80 Concurrent SISO (OFDM) (5GHz)
        [ReNaming(DisplayedText = "WLAN Con 80+80 SISO (S)")]
        Wlan_Concurrent_80_80_Siso_S = 22,//Wlan 80+80 Concurrent SISO (OFDM) (5GHz)
        [ReNaming(DisplayedText = "WLAN Seq 80+80 MIMO True (P)")]
        Wlan_Seq_80_80_True_Mimo_M = 23,//Wlan 80+80 Sequential True MIMO (OFDM) (5GHz)
        [ReNaming(DisplayedText = "WLAN Seq 80+80 MIMO True (S)")]
        Wlan_Seq_80_80_True_Mimo_S = 24,//Wlan 80+80 Sequential True MIMO (OFDM) (5GHz)
        [ReNaming(DisplayedText = "WLAN Con 80+80 MIMO True (P)")]
        Wlan_Concurrent_80_80_True_Mimo_M = 25,//Wlan 80+80 Concurrent True MIMO (OFDM) (5GHz)
        [ReNaming(DisplayedText = "WLAN Con 80+80 MIMO True (S)")]
        Wlan_Concurrent_80_80_True_Mimo_S = 26,//Wlan 80+80 Concurrent True MIMO (OFDM) (5GHz)
    }

    /// <summary>
    /// Measurement Results Types
    /// </summary>
    public enum MeasurementResultsType
    {
        Summary = 0,    //Summary Results
        Packet = 1      //Packet Results
    }

    /// <summary>
    /// Spectrum window Types
    /// </summary>
    public enum SpectrumWindowType
    {
        [ReNaming(DisplayedText = "Flat Top")]
        FlatTop = 0,     //Flat Top
        [ReNaming(DisplayedText = "Gaussian")]
        Gaussian = 1     //Gaussian
    }

    /// <summary>
    /// The values are list positions 0 to 74, not channel numbers. Channel36 is 13, and casting the
    /// integer 36 to this type gives Channel165, so convert by member and never by channel number.
    /// Each DisplayedText carries the channel and its centre frequency.
    /// </summary>
    public enum ChannelOFDM
    {
        /// <summary>
        /// In the 2.4 GHz rows the displayed frequency is 2412 MHz plus 5 MHz per channel step.
        /// Channel 13 gives 2412 + 12 × 5 = 2472.
        /// </summary>
        [ReNaming(DisplayedText = "1 (2412 MHz)")]
        Channel1 = 0,
        [ReNaming(DisplayedText = "2 (2417 MHz)")]
        Channel2 = 1,
        [ReNaming(DisplayedText = "3 (2422 MHz)")]
        Channel3 = 2,
        [ReNaming(DisplayedText = "4 (2427 MHz)")]
        Channel4 = 3,
        [ReNaming(DisplayedText = "5 (2432 MHz)")]
        Channel5 = 4,
        [ReNaming(DisplayedText = "6 (2437 MHz)")]
        Channel6 = 5,
        [ReNaming(DisplayedText = "7 (2442 MHz)")]
        Channel7 = 6,
        [ReNaming(DisplayedText = "8 (2447 MHz)")]
        Channel8 = 7,
        [ReNaming(DisplayedText = "9 (2452 MHz)")]
        Channel9 = 8,
        [ReNaming(DisplayedText = "10 (2457 MHz)")]
        Channel10 = 9,
        [ReNaming(DisplayedText = "11 (2462 MHz)")]
        Channel11 = 10,
        [ReNaming(DisplayedText = "12 (2467 MHz)")]
        Channel12 = 11,
        [ReNaming(DisplayedText = "13 (2472 MHz)")]
        Channel13 = 12,
        /// <summary>
        /// From channel 36 upward the displayed frequency is 5000 MHz plus 5 MHz times the channel
        /// number. Channel 36 gives 5180 and channel 186 gives 5930.
        /// </summary>
        [ReNaming(DisplayedText = "36 (5180 MHz)")]
        Channel36 = 13,
        [ReNaming(DisplayedText = "40 (5200 MHz)")]
        Channel40 = 14,
        [ReNaming(DisplayedText = "44 (5220 MHz)")]
        Channel44 = 15,
        [ReNaming(DisplayedText = "48 (5240 MHz)")]
        Channel48 = 16,
        [ReNaming(DisplayedText = "52 (5260 MHz)")]
        Channel52 = 17,
        [ReNaming(DisplayedText = "56 (5280 MHz)")]
        Channel56 = 18,
        [ReNaming(DisplayedText = "60 (5300 MHz)")]
        Channel60 = 19,
        [ReNaming(DisplayedText = "64 (5320 MHz)")]
        Channel64 = 20,
        [ReNaming(DisplayedText = "100 (5500 MHz)")]
        Channel100 = 21,
        [ReNaming(DisplayedText = "104 (5520 MHz)")]
        Channel104 = 22,
        [ReNaming(DisplayedText = "108 (5540 MHz)")]
        Channel108 = 23,
        [ReNaming(DisplayedText = "112 (5560 MHz)")]
        Channel112 = 24,
        [ReNaming(DisplayedText = "116 (5580 MHz)")]
        Channel116 = 25,
        [ReNaming(DisplayedText = "120 (5600 MHz)")]
        Channel120 = 26,
        [ReNaming(DisplayedText = "124 (5620 MHz)")]
        Channel124 = 27,
        [ReNaming(DisplayedText = "128 (5640 MHz)")]
        Channel128 = 28,
        [ReNaming(DisplayedText = "132 (5660 MHz)")]
        Channel132 = 29,
        [ReNaming(DisplayedText = "136 (5680 MHz)")]
        Channel136 = 30,
        [ReNaming(DisplayedText = "140 (5700 MHz)")]
        Channel140 = 31,
        [ReNaming(DisplayedText = "149 (5745 MHz)")]
        Channel149 = 32,
        [ReNaming(DisplayedText = "153 (5765 MHz)")]
        Channel153 = 33,
        [ReNaming(DisplayedText = "157 (5785 MHz)")]
        Channel157 = 34,
        [ReNaming(DisplayedText = "161 (5805 MHz)")]
        Channel161 = 35,
        [ReNaming(DisplayedText = "165 (5825 MHz)")]
        Channel165 = 36,
        /// <summary>
        /// Channels 170 to 186 also appear in ChannelP with different values, 37 here against 0
        /// there for Channel170. Moving a selection between the two types must therefore go by
        /// member name, since an integer cast lands on the wrong channel.
        /// </summary>
        [ReNaming(DisplayedText = "170 (5850 MHz)")]
        Channel170 = 37,
        [ReNaming(DisplayedText = "171 (5855 MHz)")]
        Channel171 = 38,
        [ReNaming(DisplayedText = "172 (5860 MHz)")]
        Channel172 = 39,
        [ReNaming(DisplayedText = "173 (5865 MHz)")]
        Channel173 = 40,
        [ReNaming(DisplayedText = "174 (5870 MHz)")]
        Channel174 = 41,
        [ReNaming(DisplayedText = "175 (5875 MHz)")]
        Channel175 = 42,
        [ReNaming(DisplayedText = "176 (5880 MHz)")]
        Channel176 = 43,
        [ReNaming(DisplayedText = "177 (5885 MHz)")]
        Channel177 = 44,
        [ReNaming(DisplayedText = "178 (5890 MHz)")]
        Channel178 = 45,
        [ReNaming(DisplayedText = "179 (5895 MHz)")]
        Channel179 = 46,
        [ReNaming(DisplayedText = "180 (5900 MHz)")]
        Channel180 = 47,
        [ReNaming(DisplayedText = "181 (5905 MHz)")]
        Channel181 = 48,
        [ReNaming(DisplayedText = "182 (5910 MHz)")]
        Channel182 = 49,
        [ReNaming(DisplayedText = "183 (5915 MHz)")]
        Channel183 = 50,
        [ReNaming(DisplayedText = "184 (5920 MHz)")]
        Channel184 = 51,
        [ReNaming(DisplayedText = "185 (5925 MHz)")]
        Channel185 = 52,
        [ReNaming(DisplayedText = "186 (5930 MHz)")]
        Channel186 = 53,
        /// <summary>
        /// The FourtyMHz members describe bonded 40 MHz pairs whose displayed centre lies midway
        /// between the two 20 MHz channels. Channel 1 at 2412 and channel 5 at 2432 give 2422.
        /// Channel 36 at 5180 and channel 40 at 5200 give 5190.
        /// </summary>
        [ReNaming(DisplayedText = "1,+1 or 5,-1 (2422 MHz)")]
        FourtyMHz1 = 54,
        [ReNaming(DisplayedText = "2,+1 or 6,-1 (2427 MHz)")]
        FourtyMHz2 = 55,
        [ReNaming(DisplayedText = "3,+1 or 7,-1 (2432 MHz)")]
        FourtyMHz3 = 56,
        [ReNaming(DisplayedText = "4,+1 or 8,-1 (2437 MHz)")]
        FourtyMHz4 = 57,
        [ReNaming(DisplayedText = "5,+1 or 9,-1 (2442 MHz)")]
        FourtyMHz5 = 58,
        [ReNaming(DisplayedText = "6,+1 or 10,-1 (2447 MHz)")]
        FourtyMHz6 = 59,
        [ReNaming(DisplayedText = "7,+1 or 11,-1 (2452 MHz)")]
        FourtyMHz7 = 60,
        [ReNaming(DisplayedText = "8,+1 or 12,-1 (2457 MHz)")]
        FourtyMHz8 = 61,
        [ReNaming(DisplayedText = "9,+1 or 13,-1 (2462 MHz)")]
        FourtyMHz9 = 62,
        [ReNaming(DisplayedText = "36,+1 or 40,-1 (5190 MHz)")]
        FourtyMHz10 = 63,
        [ReNaming(DisplayedText = "44,+1 or 48,-1 (5230 MHz)")]
        FourtyMHz11 = 64,
        [ReNaming(DisplayedText = "52,+1 or 56,-1 (5270 MHz)")]
        FourtyMHz12 = 65,
        [ReNaming(DisplayedText = "60,+1 or 64,-1 (5310 MHz)")]
        FourtyMHz13 = 66,
        [ReNaming(DisplayedText = "100,+1 or 104,-1 (5510 MHz)")]
        FourtyMHz14 = 67,
        [ReNaming(DisplayedText = "108,+1 or 112,-1 (5550 MHz)")]
        FourtyMHz15 = 68,
        [ReNaming(DisplayedText = "116,+1 or 120,-1 (5590 MHz)")]
        FourtyMHz16 = 69,
        [ReNaming(DisplayedText = "124,+1 or 128,-1 (5630 MHz)")]
        FourtyMHz17 = 70,
        [ReNaming(DisplayedText = "132,+1 or 136,-1 (5670 MHz)")]
        FourtyMHz18 = 71,
        [ReNaming(DisplayedText = "149,+1 or 153,-1 (5755 MHz)")]
        FourtyMHz19 = 72,
        [ReNaming(DisplayedText = "157,+1 or 161,-1 (5795 MHz)")]
        FourtyMHz20 = 73,
        /// <summary>
        /// NA, 74, is the highest value. Because every value is explicit, a new channel needs an
        /// unused number, and renumbering an existing member changes what an integer cast to this
        /// type yields.
        /// </summary>
        [ReNaming(DisplayedText = "Not Available")]
        NA = 74,
    };

    /// <summary>
    /// Holds only the channels 170 to 186 as values 0 to 16, with NA at 17. Its display texts match
    /// the ChannelOFDM members of the same name, but its values do not.
    /// </summary>
    public enum ChannelP
    {
        [ReNaming(DisplayedText = "170 (5850 MHz)")]
        Channel170 = 0,
        [ReNaming(DisplayedText = "171 (5855 MHz)")]
        Channel171 = 1,
        [ReNaming(DisplayedText = "172 (5860 MHz)")]
        Channel172 = 2,
        [ReNaming(DisplayedText = "173 (5865 MHz)")]
        Channel173 = 3,
        [ReNaming(DisplayedText = "174 (5870 MHz)")]
        Channel174 = 4,
        [ReNaming(DisplayedText = "175 (5875 MHz)")]
        Channel175 = 5,
        [ReNaming(DisplayedText = "176 (5880 MHz)")]
        Channel176 = 6,
        [ReNaming(DisplayedText = "177 (5885 MHz)")]
        Channel177 = 7,
        [ReNaming(DisplayedText = "178 (5890 MHz)")]
        Channel178 = 8,
        [ReNaming(DisplayedText = "179 (5895 MHz)")]
        Channel179 = 9,
        [ReNaming(DisplayedText = "180 (5900 MHz)")]
        Channel180 = 10,
        [ReNaming(DisplayedText = "181 (5905 MHz)")]
        Channel181 = 11,
        [ReNaming(DisplayedText = "182 (5910 MHz)")]
        Channel182 = 12,
        [ReNaming(DisplayedText = "183 (5915 MHz)")]
        Channel183 = 13,
        [ReNaming(DisplayedText = "184 (5920 MHz)")]
        Channel184 = 14,
        [ReNaming(DisplayedText = "185 (5925 MHz)")]
        Channel185 = 15,
        [ReNaming(DisplayedText = "186 (5930 MHz)")]
        Channel186 = 16,
        [ReNaming(DisplayedText = "Not Available")]
        NA = 17,
    };


    /// <summary>
    /// Limit Bandwidth
    /// </summary>
    public enum LimitBandwidth
    {
        /// <summary>
        /// This enum attaches its text with System.ComponentModel.Description instead of ReNaming,
        /// so its strings are read through DescriptionAttribute. A lookup of ReNaming on these
        /// members finds no attribute.
        /// </summary>
        [System.ComponentModel.Description("")]
        None = 0,
        [System.ComponentModel.Description("5 MHz")]
        FiveMHz = 1,
        [System.ComponentModel.Description("10 MHz")]
        TenMHz = 2,
        [System.ComponentModel.Description("20 MHz")]
        TwentyMHz = 3,
        [System.ComponentModel.Description("40 MHz")]
        FortyMHz = 4,
        /// <summary>
        /// Values 1 to 8 rise with bandwidth except FortyMHzDuplicate, 5, which sits between
        /// FortyMHz and EightyMHz. Ordering bandwidths by value therefore ranks it as wider than
        /// FortyMHz.
        /// </summary>
        [System.ComponentModel.Description("40 MHz Duplicate")]
        FortyMHzDuplicate = 5, //used when bonded duplicate tick is set
        [System.ComponentModel.Description("80 MHz")]
        EightyMHz = 6,
        [System.ComponentModel.Description("160 MHz")]
        OneSixtyMHz = 7,
        [System.ComponentModel.Description("320 MHz")]
        ThreeTwentyMHz = 8,
        /// <summary>
        /// Less, 9, and Larger, 10, are relative choices rather than fixed widths, yet their values
        /// sort above every fixed bandwidth, including ThreeTwentyMHz at 8.
        /// </summary>
        [System.ComponentModel.Description("Less")]
        Less = 9,     //limit lower bandwidth (yellow, red and red even) to eg 40 MHz obtained from a 160 MHz test
        [System.ComponentModel.Description("Larger")]
        Larger = 10     //limit higher bandwidth (yellow, red and red even) to eg 160 MHz obtained from a 40 MHz test
    };

    /// <summary>
    /// Downconversion Methods
    /// </summary>
    public enum DownconversionMethod
    {
        /// <summary>
        /// Automatic is 0 and so is the default. LOLower and LOUpper select a side explicitly.
        /// </summary>
        [ReNaming(DisplayedText = "Automatic")]
        Automatic = 0,     //Automatic
        [ReNaming(DisplayedText = "LO Lower")]
        LOLower = 1,     //Lo Lower
        [ReNaming(DisplayedText = "LO Upper")]
        LOUpper = 2      //Lo Upper
    };

    public enum SegmentTrigger
    {
        /// <summary>
        /// Immediate is 0, so a segment whose trigger field is never assigned uses Immediate rather
        /// than Level.
        /// </summary>
        Immediate = 0,      //Immediate
        Level = 1           //Level
    }

    public enum SettlingTimePacketSyncMode
    {
        /// <summary>
        /// On, value 0 and so the default, carries the text Sync to Next Packet, and Off carries
        /// Start Analysis. The member names alone do not describe either choice.
        /// </summary>
        [ReNaming(DisplayedText = "Sync to Next Packet")]
        On = 0,
        [ReNaming(DisplayedText = "Start Analysis")]
        Off = 1
    }

    public enum SegmentGateType
    {
        User = 0,           //User Gate
        Packet = 1          //Packet Gate
    }

    public enum VsgTransmissionMode
    {
        /// <summary>
        /// singleShot, 0, is the default. The member names here start in lower case, unlike most
        /// other enums in this file.
        /// </summary>
        singleShot = 0,     //Single Shot transmission
        continuous = 1,     //Continuous transmission
        list = 2,           //List transmission (Bulk Segment)
    }

    /// <summary>
    /// The TypeConverter attribute makes TypeDescriptor.GetConverter for this type return
    /// WaveformFileStatusTypeConverter. Conversions made through the component model therefore go
    /// through that converter instead of plain enum names.
    /// </summary>
    [TypeConverter(typeof(WaveformFileStatusTypeConverter))]
    public enum WaveformFileStatus
    {
        /// <summary>
        /// UnknownStatus is -1, not 0, so an uninitialised WaveformFileStatus reads as
        /// AlreadyLoaded. Code that needs an unknown starting state must assign UnknownStatus
        /// itself.
        /// </summary>
        UnknownStatus = -1,
        AlreadyLoaded = 0,
        CanBeLoaded = 1,
        RequiresLicense = 2,
        NoSuchWaveform = 3,
        InsufficientFreeMemory = 4,
        MemoryOptimizationRequired = 5,
        ParameterError = 6,
        Loading = 7,
        OptimizingMemory = 8
    }


    /// <summary>
    /// Signal Generator modulation type
    /// </summary>
    public enum VsgModulationType
    {
        /// <summary>
        /// cw is 0 and so the default modulation type.
        /// </summary>
        [ReNaming(DisplayedText = "CW")]
        cw = 0,
        [ReNaming(DisplayedText = "ARB")]
        arb = 1
    }

    /// <summary>
    /// Signal Generator Sequence RX Error code
    /// </summary>
    [FlagsAttribute]
    public enum VsgSequenceRxErrorCode
    {
        /// <summary>
        /// Each error owns one bit, so one value can report several errors. LoopNesting |
        /// LevelOutOfRange is 0x9, and ToString gives "LoopNesting, LevelOutOfRange". Test a single
        /// error with (code &amp; LevelOutOfRange) != 0 or HasFlag. NoError must be checked with
        /// ==, because HasFlag(NoError) returns true for any value.
        /// </summary>
        NoError = 0x00000000,
        LoopNesting = 0x00000001, //one bit per error, we'll keep it to 32 Errors
        LoopJumDestinationOutOfRange = 0x00000002, //Jump out of Loop by Move Destination Index
        LoopWithTriggerWaitingSegment = 0x00000004,//Segment withTrigger Waiting in the middle of Loop
        LevelOutOfRange = 0x00000008,//when the set level is out of the Range
        UnusableWaveformPatternSet = 0x00000010,// when there are insufficient licenses or Memory is Full
        /// <summary>
        /// Unknown uses bit 28, 0x10000000, far above the five assigned low bits. Bits 5 to 27
        /// remain free for further errors.
        /// </summary>
        Unknown = 0x10000000,
    }


    /// <summary>
    /// Provides the object produced by parsing a response
    /// </summary>
    internal interface IResponseParser
    {
        /// <summary>
        /// ParsedObject is read-only and typed as object, so each caller must cast it to the type
        /// its parser produces. Being internal, the interface is visible only within this assembly.
        /// </summary>
        object ParsedObject { get; }
    }

    public enum PowerProfileMode
    {
        /// <summary>
        /// User is 0, so an uninitialised PowerProfileMode is User rather than Auto.
        /// </summary>
        [ReNaming(DisplayedText = "User")]
        User,
        [ReNaming(DisplayedText = "Auto")]
        Auto
    };
}
