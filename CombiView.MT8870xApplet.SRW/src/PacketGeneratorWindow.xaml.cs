using System.Diagnostics.CodeAnalysis;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiTest.Log;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.VSG;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Properties;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.SRWireless.PacketGen;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW
{
    /// <summary>
    /// This is the Packet Generator UI that pop up when the "Packet Generator" button on the Generate Waveforms view is pressed.
    /// </summary>
    public partial class PacketGeneratorWindow : Window, INotifyPropertyChanged, IDisposable, IDataErrorInfo
    {
        #region Private Constants

        /// <summary>
        /// A String Field for Type.
        /// </summary>
        private const string TypeFieldName = "Type";

        /// <summary>
        /// A String Field for PacketLength.
        /// </summary>
        private const string PacketLengthFieldName = "PacketLength";

        /// <summary>
        /// A String Field for PayloadLength.
        /// </summary>
        private const string PayloadLengthFieldName = "PayloadLength";

        /// <summary>
        /// A String Field for Gap.
        /// </summary>
        private const string GapFieldName = "gap";

        /// <summary>
        /// A String Field for Data Rate.
        /// </summary>
        private const string DataRateFieldName = "DataRate";


        /// <summary>
        /// A String Field for Mcs.
        /// </summary>
        private const string McsFieldName = "Mcs";



        /// <summary>
        /// A String Field for Bandwidth.
        /// </summary>
        private const string BandwidthFieldName = "Bw";


        /// <summary>
        /// A String Field for GuardInterval.
        /// </summary>
        private const string GuardIntervalFieldName = "GuardInterval";

        /// <summary>
        /// A String Field for Packet Encoding.
        /// </summary>
        private const string PacketEncodingFieldName = "EncodingType";

        /// <summary>
        /// A String Field for Stbc.
        /// </summary>
        private const string StbcFieldName = "Stbc";


        /// <summary>
        /// A String Field for Smoothing.
        /// </summary>
        private const string SmoothingFieldName = "Smoothing";

        /// <summary>
        /// A String Field for Ppdu Format.
        /// </summary>
        private const string PpduFormatFieldName = "PpduFormat";

        /// <summary>
        /// A String Field for Number of Spatial Streams.
        /// </summary>
        private const string NumberOfSpatialStreamsFieldName = "NumberOfSpatialStreams";

        
        /// <summary>
        /// A String Field for Preamble Type.
        /// </summary>
        private const string PreambleTypeFieldName = "PreambleType";

        /// <summary>
        /// A String Field for Flow.
        /// </summary>
        private const string FlowFieldName = "Flow";


        /// <summary>
        /// A String Field for Arqn.
        /// </summary>
        private const string ArqnFieldName = "Arqn";

        /// <summary>
        /// A String Field for Seqn.
        /// </summary>
        private const string SeqnFieldName = "Seqn";

        /// <summary>
        /// A String Field for Logical Channel.
        /// </summary>
        private const string LogicalChannelFieldName = "LogicalChannel";

        /// <summary>
        /// A String Field for Logical Flow.
        /// </summary>
        private const string LogicalFlowFieldName = "LogicalFlow";

        /// <summary>
        /// A String Field for MPDU-MAX-SIZE.
        /// </summary>
        private const string MPDUMaxSizeFieldName = "MPDUMaxSize";



        /// <summary>
        /// A String Field for Nominal Packet Padding.
        /// </summary>
        private const string NominalPacketPaddingFieldName = "NominalPacketPadding";



        /// <summary>
        /// A String Field for AmAddress (Logical Transport address).
        /// </summary>
        private const string AmAddressFieldName = "AmAddress";

        /// <summary>
        /// A String field for RF Gate Timing Mode.
        /// </summary>
        private const string RFGateTimingModeFieldName = "gateOption";

        /// <summary>
        /// A String field for the Bluetooth Low Rate Coding Scheme
        /// </summary>
        private const string BLRCodingSchemeFieldName = "CodingScheme";

        /// <summary>
        /// A String field for Bluetooth Low Energy Packet CRC Corruption which is a hidden field
        /// </summary>
        private const string BLECrcCorruptedFieldName = "CrcCorrupted";

        /// <summary>
        /// Min Bluetooth payload length
        /// </summary>
        private const int MinBtPayloadLength = 0;

        /// <summary>
        /// A default value for Mac Address 1.
        /// </summary>
        private const string DefaultMacAddress1 = "FFFFFFFFFFFF";

        /// <summary>
        /// A default value for Mac Address 2.
        /// </summary>
        private const string DefaultMacAddress2 = "202222222202";

        /// <summary>
        /// A default value for Mac Address 3.
        /// </summary>
        private const string DefaultMacAddress3 = "505555555505";

        /// <summary>
        /// A default value for Mac Address 4.
        /// </summary>
        private const string DefaultMacAddress4 = "644D20030000";

        /// <summary>
        /// A default value for Bluetooth Address.
        /// </summary>
        private const string DefaultBluetoothAddress = "00006BC6967E";

        /// <summary>
        /// A default value for BluetoothLE address.
        /// </summary>
        private const string DefaultBluetoothLEAddress = "000071764129";

        /// <summary>
        /// A default value for the RFGateTiming mode
        /// </summary>
        private const RFGateTimingMode DefaultRFGateTimingMode = RFGateTimingMode.standard;

        #region Packet Header Constants

        /// <summary>
        /// A default value for the Flow.
        /// </summary>
        private const int DefaultFlow = 1;

        /// <summary>
        /// A default value for the Arqn.
        /// </summary>
        private const int DefaultArqn = 0;

        /// <summary>
        /// A default value for the Seqn.
        /// </summary>
        private const int DefaultSeqn = 0;

        /// <summary>
        /// A default value for the Logical Channel.
        /// </summary>
        private const int DefaultLogicalChannel = 0;

        /// <summary>
        /// A default value for the Logical Flow.
        /// </summary>
        private const int DefaultLogicalFlow = 0;

        /// <summary>
        /// A default value for the MPDU-MAX-SIZE.
        /// </summary>
        private const int DefaultMPDUMaxSize = 7991;

        /// <summary>
        /// A default value for the Nominal Packet Padding.
        /// </summary>
        private const int DefaultNominalPacketPadding = 16;



        #endregion Packet Header Constants

        #endregion Private Constants

        #region Private Fields

        /// <summary>
        /// Packet generator reference
        /// </summary>
        private PacketGenerator packetGenerator;

        /// <summary>
        /// The version of the PacketGenerator library.
        /// </summary>
        private string packetGeneratorVersion;

        /// <summary>
        /// The name of the waveform file generated.
        /// </summary>
        private string waveformFilename;

        /// <summary>
        /// Progress bar value (0-1)
        /// </summary>
        private double progress;

        /// <summary>
        /// A reference to the VSG controller that is to hold the generated waveforms.
        /// </summary>
        private VsgControl vsgController;

        /// <summary>
        /// A reference to the wait cursor service.
        /// </summary>
        private IWaitCursorService waitCursorService;

        /// <summary>
        /// Stores the tooltip text for the Mac address 1 control
        /// </summary>
        private string macAddress1ToolTipText;

        #region Wlan80211a/g/n/ac/ax Packet Parameter Values        

        /// <summary>
        /// WLAN 802.11a/g data rate (in Mbps).
        /// </summary>
        private int wlan80211agDataRate;

        /// <summary>
        /// WLAN 802.11p data rate (in Mbps).
        /// </summary>
        private double wlan80211p5MHzDataRate;

        /// <summary>
        /// WLAN 802.11p data rate (in Mbps).
        /// </summary>
        private double wlan80211p10MHzDataRate;

        /// <summary>
        /// WLAN 802.11p data rate (in Mbps).
        /// </summary>
        private double wlan80211p20MHzDataRate;

        /// <summary>
        /// WLAN 802.11p data rate (in Mbps).
        /// </summary>
        private double wlan80211pCurrentDataRate;

        /// <summary>
        /// WLAN 802.11n MCS value.
        /// </summary>
        private int wlan80211nMcsNumber;

        /// <summary>
        /// WLAN 802.11ac MCS value.
        /// </summary>
        private int wlan80211acMcsNumber;

        /// <summary>
        /// WLAN 802.11ac Number Of Space Time Streams value.
        /// </summary>
        private int wlan80211acNumberOfSpaceTimeStreams;

        /// <summary>
        /// WLAN 802.11n bandwidth (in MHz).
        /// </summary>
        private int wlan80211nBandwidth;

        /// <summary>
        /// WLAN 802.11ac bandwidth(in MHz).
        /// </summary>
        private Wlan80211acBW wlan80211acBandwidth;

        /// <summary>
        /// WLAN 802.11ax PPDU format type
        /// </summary>
        private enWlan80211axPpduFormat wlan80211axPpduFormat;

        /// <summary>
        /// WLAN 802.11ax MCS value.
        /// </summary>
        private int wlan80211axMcsNumber;

        /// <summary>
        /// WLAN 802.11ax Number Of Space Time Streams value.
        /// </summary>
        private int wlan80211axNumberOfSpaceTimeStreams;

        /// <summary>
        /// WLAN 802.11ax bandwidth (in MHz).
        /// </summary>
        private int wlan80211axBandwidth;

        /// <summary>
        /// WLAN 802.11ax Guard Interval/LTS Size.
        /// </summary>
        private enWlan80211axGiLtfSize wlan80211axGiLtfSize;

        /// <summary>
        /// WLAN 802.11ax Dual Carrier Modulation (GARRITIX)
        /// </summary>
        private enWlan80211axGARRITIX wlan80211axGarritix;

        #endregion Wlan80211a/g/n/ac/ax Packet Parameter Values

        #region Wlan80211a/g/n/ac/ax/be Packet Parameter Values

        /// <summary>
        /// WLAN 802.11be PPDU format type
        /// </summary>
        private enWlan80211bePpduFormat wlan80211bePpduFormat;

        /// <summary>
        /// WLAN 802.11be MCS value.
        /// </summary>
        private int wlan80211beMcsNumber;

        /// <summary>
        /// WLAN 802.11be Number Of Space Time Streams value.
        /// </summary>
        private int wlan80211beNumberOfSpaceTimeStreams;

        /// <summary>
        /// WLAN 802.11be bandwidth (in MHz).
        /// </summary>
        private int wlan80211beBandwidth;

        /// <summary>
        /// WLAN 802.11be Guard Interval/LTS Size.
        /// </summary>
        private enWlan80211beGiLtfSize wlan80211beGiLtfSize;

        /// <summary>
        /// WLAN 802.11be Dual Carrier Modulation (GARRITIX)
        /// </summary>
        private enWlan80211axGARRITIX wlan80211beGarritix;

        #endregion Wlan80211a/g/n/ac/ax/be Packet Parameter Values      

        #region Wlan80211p Packet Parameter Values

        /// <summary>
        /// WLAN 802.11p/DSRC bandwidth (in MHz).
        /// </summary>
        private int wlan80211pBandwidth;

        #endregion Wlan80211p Packet Parameter Values

        #region Wlan80211a/g/n/ac Packet Parameter Values

        /// <summary>
        /// WLAN--P packet encoding field.
        /// </summary>
        private PacketEncoding packetEncoding;

        /// <summary>
        /// WLAN--P STBC field.
        /// </summary>
        private StbcState stbcState;

        /// <summary>
        /// WLAN--P Smoothing field.
        /// </summary>
        private SmoothingState smoothingState;

        #endregion Wlan80211a/g/n/ac Packet Parameter Values

        #region Wlan80211b Packet Parameter Values

        /// <summary>
        /// WLAN packet length.
        /// </summary>
        private int wlanPacketLength;

        #endregion Wlan80211b Packet Parameter Values

        #region Bluetooth Packet Parameter Values

        /// <summary>
        /// Bluetooth 802.15.1 WPAN payload length
        /// </summary>
        private int bluetoothPayloadLength;

        /// <summary>
        /// Inter-packet gap.
        /// </summary>
        private int interPacketGap;

        /// <summary>
        /// Bluetooth packet repetition rate
        /// </summary>
        private int packetRepetitionRate;

        /// <summary>
        /// Bluetooth Low Energy coding rate option
        /// </summary>
        private Rendalor.SELNOVAN.SRWireless.Common.BleLRCodingScheme blrCodingScheme;

        #endregion Bluetooth Packet Parameter Values

        /// <summary>
        /// The RF Gate timing mode option chosen by the user.
        /// </summary>
        private RFGateTimingMode rfGateTimingMode;

        /// <summary>
        /// Holds the list of available waveform types.
        /// </summary>
        private List<Tuple<GeneratedWaveformType, string>> availableWaveformTypes;

        /// <summary>
        /// Holds the currently selected waveform type.
        /// </summary>
        private GeneratedWaveformType generatedWaveformType;
        
        /// <summary>
        /// Identifies if the waveform currently generated is a MIMO waveform.
        /// </summary>
        private bool waveformIsMimo;

        #region File Parameter Values

        /// <summary>
        /// A variable to store the local folder which is passed back to the Generate Waveform View from the Generated Custom Waveform View.
        /// </summary>
        private string localFolder;

        #endregion

        #region Bluetooth Packet Header Values

        /// <summary>
        /// Bluetooth Low Rate Logical Transport Address (AM_ADDR)
        /// </summary>
        private int bluetoothAmAddress;

        /// <summary>
        /// Bluetooth ARQN.
        /// </summary>
        private int arqn;

        /// <summary>
        /// Bluetooth SEQN.
        /// </summary>
        private int seqn;

        /// <summary>
        /// Bluetooth Logical Channel.
        /// </summary>
        private int logicalChannel;

        /// <summary>
        /// Bluetooth Logical Flow.
        /// </summary>
        private int logicalFlow;
        #endregion

        /// <summary>
        /// Contains whether to upload a waveform to the instrument or push it to the stack
        /// True indicates an upload and false indicates pushing to the stack.
        /// </summary>
        private bool uploadToInstrument;

        /// <summary>
        /// Handlers notified of changes to static properties.
        /// </summary>
        private static PropertyChangedEventHandler staticPropertyChanged;

        #endregion Private Fields
    }
}
