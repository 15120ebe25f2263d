using System.Diagnostics.CodeAnalysis;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Rendalor.SELNOVAN.CombiTest.Log;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Applet.VSG;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.BusinessObject;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Properties;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.Srw;
using Rendalor.SELNOVAN.CombiView.Mt8870xApplet.Srw.Simulation.Applet.VSG;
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

        #region Named Controls

        /// <summary>
        /// Named references to the elements declared in the window's markup, populated when the
        /// markup is loaded; each is null until that load has run, so nothing here should be
        /// touched from the constructor before component initialisation.
        /// </summary>
        internal PacketGeneratorWindow PacketGenerator_win;
        internal Border windowBorder;
        internal GroupBox wirelessStandardGroupBox;
        internal ComboBox generatedWaveformTypeComboBox;
        internal GroupBox packetParametersGroupBox;

        /// <summary>
        /// Each wireless standard has its own parameter grid, and only the grid matching the
        /// selected waveform type is meant to be in use at a time. A new standard therefore needs
        /// its own grid and a matching set of controls here.
        /// </summary>
        internal Grid wlan80211bPacketParametersGrid;
        internal Label wlan80211bPacketLengthLabel;
        internal IntegerNumericEntryBox wlan80211bPacketLengthNumericEntryBox;
        internal Label wlan80211bDataRateLabel;
        internal ComboBox wlan80211bDataRateComboBox;
        internal Label wlan80211bBandwidthLabel;
        internal ComboBox wlan80211bBandwidthComboBox;
        internal Label wlan80211bPreambleLabel;
        internal ComboBox wlan80211bPreambleComboBox;
        internal Label wlan80211bInterPacketGapLabel;
        internal IntegerNumericEntryBox wlan80211bInterPacketGapNumericEntryBox;
        internal Label wlan80211bRFGateTimingModeLabel;
        internal ComboBox wlan80211bRFGateTimingComboBox;

        /// <summary>
        /// The 802.11a/g grid has no preamble selector, unlike the 802.11b grid above it, so code
        /// shared between the two cannot assume that control exists for both standards.
        /// </summary>
        internal Grid wlan80211agPacketParametersGrid;
        internal Label wlan80211agPacketLengthLabel;
        internal IntegerNumericEntryBox wlan80211agPacketLengthNumericEntryBox;
        internal Label wlan80211agDataRateLabel;
        internal ComboBox wlan80211agDataRateComboBox;
        internal Label wlan80211agBandwidthLabel;
        internal ComboBox wlan80211agBandwidthComboBox;
        internal Label wlan80211agInterPacketGapLabel;
        internal IntegerNumericEntryBox wlan80211agInterPacketGapNumericEntryBox;
        internal Label wlan80211agRFGateTimingModeLabel;
        internal ComboBox wlan80211agRFGateTimingComboBox;

        /// <summary>
        /// The 802.11n grid is the only WLAN grid with a smoothing selector, which is backed by the
        /// smoothingState field. It also carries the encoding and STBC selectors that feed
        /// packetEncoding and stbcState.
        /// </summary>
        internal Grid wlan80211nPacketParametersGrid;
        internal Label wlan80211nPacketLengthLabel;
        internal IntegerNumericEntryBox wlan80211nPacketLengthNumericEntryBox;
        internal Label wlan80211nMcsLabel;
        internal ComboBox wlan80211nMcsNumberComboBox;
        internal Label wlan80211nBandwidthLabel;
        internal ComboBox wlan80211nBandwidthComboBox;
        internal Label wlan80211nGuardIntervalLabel;
        internal ComboBox wlan80211nGuardIntervalComboBox;
        internal Label wlan80211nEncodingLabel;
        internal ComboBox wlan80211nEncodingComboBox;
        internal Label wlan80211nStbcLabel;
        internal ComboBox wlan80211nStbcComboBox;
        internal Label wlan80211nInterPacketGapLabel;
        internal IntegerNumericEntryBox wlan80211nInterPacketGapNumericEntryBox;
        internal Label wlan80211nRFGateTimingModeLabel;
        internal ComboBox wlan80211nRFGateTimingComboBox;
        internal Label wlan80211nSmoothingStateLabel;
        internal ComboBox wlan80211nSmoothingStateComboBox;

        /// <summary>
        /// The 802.11ac grid adds a space-time-streams selector, backed by
        /// wlan80211acNumberOfSpaceTimeStreams, next to the MCS, bandwidth and guard interval
        /// selectors.
        /// </summary>
        internal Grid wlan80211acPacketParametersGrid;
        internal Label wlan80211acPacketLengthLabel;
        internal IntegerNumericEntryBox wlan80211acPacketLengthNumericEntryBox;
        internal Label wlan80211acMcsLabel;
        internal ComboBox wlan80211acMcsNumberComboBox;
        internal Label wlan80211acSpaceTimeStreamsLabel;
        internal ComboBox wlan80211acSpaceTimeStreamsComboBox;
        internal Label wlan80211acBandwidthLabel;
        internal ComboBox wlan80211acBandwidthComboBox;
        internal Label wlan80211acGuardIntervalLabel;
        internal ComboBox wlan80211acGuardIntervalComboBox;
        internal Label wlan80211acEncodingLabel;
        internal ComboBox wlan80211acEncodingComboBox;
        internal Label wlan80211acStbcLabel;
        internal ComboBox wlan80211acStbcComboBox;
        internal Label wlan80211acInterPacketGapLabel;
        internal IntegerNumericEntryBox wlan80211acInterPacketGapNumericEntryBox;
        internal Label wlan80211acRFGateTimingModeLabel;
        internal ComboBox wlan80211acRFGateTimingComboBox;

        /// <summary>
        /// 802.11p has three separate data-rate combo boxes, one for each of the 5, 10 and 20 MHz
        /// bandwidths. They match the wlan80211p5MHzDataRate, wlan80211p10MHzDataRate and
        /// wlan80211p20MHzDataRate fields, with wlan80211pCurrentDataRate holding the rate for
        /// whichever bandwidth is active, so a change to the bandwidth choice also changes which
        /// rate box applies.
        /// </summary>
        internal Grid wlan80211pPacketParametersGrid;
        internal Label wlan80211pPacketLengthLabel;
        internal IntegerNumericEntryBox wlan80211pPacketLengthNumericEntryBox;
        /// <summary>
        /// One label serves all three bandwidth-specific data-rate boxes below it.
        /// </summary>
        internal Label wlan80211pDataRateLabel;
        internal ComboBox wlan80211p5MHzDataRateComboBox;
        internal ComboBox wlan80211p10MHzDataRateComboBox;
        internal ComboBox wlan80211p20MHzDataRateComboBox;
        internal Label wlan80211pBandwidthLabel;
        internal ComboBox wlan80211pBandwidthComboBox;
        internal Label wlan80211pInterPacketGapLabel;
        internal IntegerNumericEntryBox wlan80211pInterPacketGapNumericEntryBox;
        internal Label wlan80211pRFGateTimingModeLabel;
        internal ComboBox wlan80211pRFGateTimingComboBox;

        /// <summary>
        /// Classic Bluetooth parameters are set through a payload length rather than a packet
        /// length, with the lower bound set by MinBtPayloadLength. The repetition rate is a plain
        /// TextBox rather than a numeric entry box, so its input is not limited to numbers by the
        /// control itself.
        /// </summary>
        internal Grid bluetoothPacketParametersGrid;
        internal Label bluetoothPayloadLengthLabel;
        internal IntegerNumericEntryBox bluetoothPayloadLengthNumericEntryBox;
        internal Label bluetoothPacketTypeLabel;
        internal ComboBox bluetoothPacketTypeComboBox;
        internal Label bluetoothBandwidthLabel;
        internal ComboBox bluetoothBandwidthComboBox;
        /// <summary>
        /// Backed by bluetoothAmAddress, the logical transport address that is written into the
        /// packet header.
        /// </summary>
        internal Label bluetoothAmAddressLabel;
        internal ComboBox bluetoothAmAddressComboBox;
        internal Label bluetoothPacketRepetitionRateLabel;
        internal TextBox bluetoothPacketRepetitionRateTextbox;
        internal Label bluetoothRFGateTimingModeLabel;
        internal ComboBox bluetoothRFGateTimingComboBox;
        /// <summary>
        /// This button opens the advanced options for the classic Bluetooth grid. Its name does not
        /// follow the pattern used for the matching EDR button below.
        /// </summary>
        internal Button advanceOptions_btn;

        /// <summary>
        /// The EDR grid repeats the classic Bluetooth layout control for control. Both grids feed
        /// the same payload length, AM address and repetition rate fields, so any change to those
        /// fields has to work for both.
        /// </summary>
        internal Grid bluetoothEdrPacketParametersGrid;
        internal Label bluetoothEdrPayloadLengthLabel;
        internal IntegerNumericEntryBox bluetoothEdrPayloadLengthNumericEntryBox;
        internal Label bluetoothEdrpacketTypeLabel;
        internal ComboBox bluetoothEdrPacketTypeComboBox;
        internal Label bluetoothEdrBandwidthLabel;
        internal ComboBox bluetoothEdrBandwidthComboBox;
        internal Label bluetoothEdrAmAddressLabel;
        internal ComboBox bluetoothEdrAmAddressComboBox;
        internal Label bluetoothEdrPacketRepetitionRateLabel;
        internal TextBox bluetoothEdrPacketRepetitionRateTextbox;
        internal Label bluetoothEdrRFGateTimingModeLabel;
        internal ComboBox bluetoothEdrRFGateTimingComboBox;
        internal Button bluetoothEdrAdvancedOptionsButton;

        /// <summary>
        /// Bluetooth LE has no AM address selector. Instead it adds a coding scheme selector,
        /// backed by blrCodingScheme. The CRC corruption value is a hidden field and has no control
        /// in this list.
        /// </summary>
        internal Grid bluetoothLEPacketParametersGrid;
        internal Label bluetoothLEPayloadLengthLabel;
        internal IntegerNumericEntryBox bluetoothLEPayloadLengthNumericEntryBox;
        internal Label bluetoothLEpacketTypeLabel;
        internal ComboBox bluetoothLEPacketTypeComboBox;
        internal Label bluetoothLRCodingSchemeLabel;
        internal ComboBox bluetoothLRCodingSchemeComboBox;
        internal Label bluetoothLEBandwidthLabel;
        internal ComboBox bluetoothLEBandwidthComboBox;
        internal Label bluetoothLEPacketRepetitionRateLabel;
        internal TextBox bluetoothLEPacketRepetitionRateTextbox;
        internal Label bluetoothLERFGateTimingModeLabel;
        internal ComboBox bluetoothLERFGateTimingComboBox;

        /// <summary>
        /// 802.11ax sets a PSDU length instead of a packet length. It adds GARRITIX and GI/LTF-size
        /// selectors, which use 802.11ax-specific enums, and it has its own RF gate control
        /// selector in place of the RF gate timing combo boxes the other grids use.
        /// </summary>
        internal Grid wlan80211axPacketParametersGrid;
        internal Label wlan80211axPsduLengthLabel;
        internal IntegerNumericEntryBox wlan80211axPsduLengthNumericEntryBox;
        internal Label wlan80211axMcsLabel;
        internal ComboBox wlan80211axMcsComboBox;
        internal Label wlan80211axSpectTimeStreamsLabel;
        internal ComboBox wlan80211axSpectTimeStreamsComboBox;
        internal Label wlan80211axBandwidthLabel;
        internal ComboBox wlan80211axBandwidthComboBox;
        internal Label wlan80211axGiLtfSizeLabel;
        internal ComboBox wlan80211axGiLtfSizeComboBox;
        internal Label wlan80211axEncodingLabel;
        internal ComboBox wlan80211axEncodingComboBox;
        internal Label wlan80211axGarritixLabel;
        internal ComboBox wlan80211axGarritixComboBox;
        internal Label wlan80211axStbcLabel;
        internal ComboBox wlan80211axStbcComboBox;
        /// <summary>
        /// The doubled prefix in this name is how the control is named in the markup. Renaming it
        /// here alone would break the link to the markup, so the name must be kept in step on both
        /// sides.
        /// </summary>
        internal Label wlan80211axwlan80211axInterPacketGapLabelBandwidthLabel;
        internal IntegerNumericEntryBox wlan80211axInterPacketGapNumericEntryBox;
        internal Label wlan80211axAdvRfGateControlLabel;
        internal ComboBox wlan80211axAdvRfGateControlComboBox;
        internal Button advanceOptions_btn_WlanAx;

        /// <summary>
        /// The 802.11be grid mirrors the 802.11ax grid. Its GARRITIX value reuses the 802.11ax GARRITIX enum,
        /// as the wlan80211beGarritix field shows, while its PPDU format and GI/LTF size use 802.11be
        /// enums.
        /// </summary>
        internal Grid wlan80211bePacketParametersGrid;
        internal Label wlan80211bePsduLengthLabel;
        internal IntegerNumericEntryBox wlan80211bePsduLengthNumericEntryBox;
        internal Label wlan80211beMcsLabel;
        internal ComboBox wlan80211beMcsComboBox;
        internal Label wlan80211beSpectTimeStreamsLabel;
        internal ComboBox wlan80211beSpectTimeStreamsComboBox;
        internal Label wlan80211beBandwidthLabel;
        internal ComboBox wlan80211beBandwidthComboBox;
        internal Label wlan80211beGiLtfSizeLabel;
        internal ComboBox wlan80211beGiLtfSizeComboBox;
        internal Label wlan80211beEncodingLabel;
        internal ComboBox wlan80211beEncodingComboBox;
        internal Label wlan80211beGarritixLabel;
        internal ComboBox wlan80211beGarritixComboBox;
        internal Label wlan80211beStbcLabel;
        internal ComboBox wlan80211beStbcComboBox;
        /// <summary>
        /// As with the 802.11ax label above, this doubled prefix matches the name in the markup and
        /// has to change on both sides together.
        /// </summary>
        internal Label wlan80211bewlan80211beInterPacketGapLabelBandwidthLabel;
        internal IntegerNumericEntryBox wlan80211beInterPacketGapNumericEntryBox;
        internal Label wlan80211beAdvRfGateControlLabel;
        internal ComboBox wlan80211beAdvRfGateControlComboBox;
        internal Button advanceOptions_btn_WlanBe;

        /// <summary>
        /// The four address boxes are masked editors, so the values they hold are twelve hex digits
        /// with no separators, the same form as the DefaultMacAddress1 to DefaultMacAddress4
        /// constants. Tooltip text for the first box is kept in macAddress1ToolTipText.
        /// </summary>
        internal GroupBox macAddressGroupBox;
        internal Label macAddress1Label;
        internal ActiproSoftware.Windows.Controls.Editors.MaskedTextBox macAddress1Textbox;
        internal Label macAddress2Label;
        internal ActiproSoftware.Windows.Controls.Editors.MaskedTextBox macAddress2Textbox;
        internal Label macAddress3Label;
        internal ActiproSoftware.Windows.Controls.Editors.MaskedTextBox macAddress3Textbox;
        internal Label macAddress4Label;
        internal ActiproSoftware.Windows.Controls.Editors.MaskedTextBox macAddress4Textbox;

        /// <summary>
        /// The PPDU format selector and the RU allocation button are kept in their own group, apart
        /// from the main 802.11ax grid. The PPDU format choice is backed by wlan80211axPpduFormat.
        /// </summary>
        internal GroupBox packetParametersGroupBoxSub;
        internal Label wlan80211axPpduFormatLabel;
        internal ComboBox wlan80211axPpduFormatComboBox;
        internal Label wlan80211axRuAllocation;
        internal Button wlan80211axRuAllocation_btn;

        /// <summary>
        /// The local folder shown in this group is the one handed back to the Generate Waveforms
        /// view through localFolder. The save-to-instrument check box decides between uploading the
        /// waveform to the instrument and pushing it to the stack, as recorded in
        /// uploadToInstrument.
        /// </summary>
        internal GroupBox fileParametersGroupBox;
        internal Label fileVersion_lbl;
        internal ActiproSoftware.Windows.Controls.Editors.MaskedTextBox fileVersionTextbox;
        internal Label localFolder_lbl;
        internal TextBlock localFolderTextBlock;
        internal Button browse_btn;
        internal Label fileName_lbl;
        internal TextBox fileName_txtbox;
        internal CheckBox saveToIntrumentCheckBox;
        internal Label remoteFolderlabel;
        internal Border remoteFolderBorder;
        internal TextBlock remoteFolderTextBlock;
        internal Button browseMt8870Button;

        internal Button generateWaveformButton;
        /// <summary>
        /// Shows progress on a 0 to 1 scale, following the progress field, so the bar's maximum has
        /// to be 1 rather than the ProgressBar default of 100.
        /// </summary>
        internal ProgressBar progressBar1;
        internal Button generateWaveformByParameterFileButton;
        internal Button closeButton;

        #endregion Named Controls
    }
}
