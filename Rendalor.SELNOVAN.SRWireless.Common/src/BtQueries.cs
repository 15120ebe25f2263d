using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
    /// <summary>
    /// AutoIdInformation related to Bluetooth
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(AutoIdInformationTypeConverter))]
    public class AutoIdInformationBluetooth : AutoIdInformation
    {
        /// <summary>
        /// Extension code bit 0
        /// </summary>
        public const int ExtensionCodeBit0 = 1;

        /// <summary>
        /// Extension code bit 1
        /// </summary>
        public const int ExtensionCodeBit1 = 2;

        /// <summary>
        /// Extension code bit 2
        /// </summary>
        public const int ExtensionCodeBit2 = 4;

        /// <summary>
        /// Extension code bit 3
        /// </summary>
        public const int ExtensionCodeBit3 = 8;

        /// <summary>
        /// Extension code bit 4
        /// </summary>
        public const int ExtensionCodeBit4 = 16;

        /// <summary>
        /// Number of parts in the Bluetooth basic response
        /// </summary>
        public const int NumberOfPartsBtBase = 9;

        /// <summary>
        /// Number of parts in the Bluetooth extension code bit0 response
        /// </summary>
        public const int NumberOfPartsBtExtCodeBit0 = 9; // 6 packet header + 2 payload header + CRC Status

        /// <summary>
        /// Number of parts in the Bluetooth extension code bit1 response
        /// </summary>
        public const int NumberOfPartsBtExtCodeBit1 = 3;

        /// <summary>
        /// Number of parts in the Bluetooth extension code bit2 response
        /// </summary>
        public const int NumberOfPartsBtExtCodeBit2 = 2;

        /// <summary>
        /// Number of parts in the Bluetooth extension code bit3 response
        /// </summary>
        public const int NumberOfPartsBtExtCodeBit3 = 1; // blr coding indicator

        /// <summary>
        /// Number of parts in the Bluetooth extension code bit4 response
        /// </summary>
        public const int NumberOfPartsBtExtCodeBit4 = 2; // CTE Time & CTE Type

        /// <summary>
        /// The reply layout is: extension code at index 2, sequence count at 3, standard at 4, and
        /// Bluetooth fields from index 5 onward.
        /// </summary>
        internal AutoIdInformationBluetooth(string[] values)
            : base(values)
        {
            int numberOfSequences = Convert.ToInt32(values[3]);

            AutoIdStandard = GetMappedStandard(values[4]);
            // All string fields are reset to empty before parsing, so any block the extension code
            // leaves out reads as empty instead of null.
            ClearAutoIdInfo();
            AutoIdInfoBluetooth(values);
        }

        /// <summary>
        /// Packet header LTAddress
        /// </summary>
        public string PacketHeaderLTAddress { get; private set; }

        /// <summary>
        /// Packet header Type
        /// </summary>
        public string PacketHeaderType { get; private set; }

        /// <summary>
        /// Packet header Flow bit
        /// </summary>
        public string PacketHeaderFlowBit { get; private set; }

        /// <summary>
        /// Packet ARQ bit
        /// </summary>
        public string PacketArqnBit { get; private set; }

        /// <summary>
        /// Packet header seqn bit
        /// </summary>
        public string PacketHeaderSeqnBit { get; private set; }

        /// <summary>
        /// Packet header hec
        /// </summary>
        public string PacketHeaderHec { get; private set; }

        /// <summary>
        /// Payload header LLID
        /// </summary>
        public string PayloadHeaderLLID { get; private set; }

        /// <summary>
        /// Payload header Flow
        /// </summary>
        public string PayloadHeaderFlow { get; private set; }

        /// <summary>
        /// CRC Status
        /// </summary>
        public string CRCStatus { get; private set; }

        /// <summary>
        /// CTE Time
        /// </summary>
        public string CTETime { get; private set; }

        /// <summary>
        /// CTE Type
        /// </summary>
        public string CTEType { get; private set; }

        /// <summary>
        /// Modulation type
        /// </summary>
        public string ModulationType { get; private set; }

        /// <summary>
        /// Bluetooth address
        /// </summary>
        public string BluetoothAddress { get; private set; }

        /// <summary>
        /// Packet type (BR/EDR signal)
        /// </summary>
        public string PacketType { get; private set; }

        /// <summary>
        /// Payload type (BR/EDR signal)
        /// </summary>
        public string PayloadType { get; private set; }

        /// <summary>
        /// Payload length (BR/EDR signal)
        /// </summary>
        public string PayloadLength { get; private set; }

        /// <summary>
        /// IQ Data Packet type
        /// </summary>
        public string PacketTypeFromIqData { get; private set; }

        /// <summary>
        /// IQ Data Payload type
        /// </summary>
        public string PayloadTypeFromIqData { get; private set; }

        /// <summary>
        /// IQ Data Payload length
        /// </summary>
        public string PayloadLengthFromIqData { get; private set; }

        /// <summary>
        /// BLE Data Rate
        /// </summary>
        public string BleDataRate { get; private set; }

        /// <summary>
        /// Blr Coding Scheme
        /// </summary>
        public string BlrCodingScheme { get; private set; }

        /// <summary>
        /// Blr Coding Indicator
        /// </summary>
        public string BlrCodingIndicator { get; private set; }

        private void ClearAutoIdInfo()
        {
            // Bluetooth fields
            ModulationType = string.Empty;
            PacketType = string.Empty;
            PayloadLength = string.Empty;
            PayloadType = string.Empty;
            BluetoothAddress = string.Empty;
            PacketType = string.Empty;
            PayloadType = string.Empty;
            PayloadLength = string.Empty;
            PacketTypeFromIqData = string.Empty;
            PayloadTypeFromIqData = string.Empty;
            PayloadLengthFromIqData = string.Empty;
            PacketHeaderLTAddress = string.Empty;
            PacketHeaderType = string.Empty;
            PacketHeaderFlowBit = string.Empty;
            PacketArqnBit = string.Empty;
            PacketHeaderSeqnBit = string.Empty;
            PacketHeaderHec = string.Empty;
            PayloadHeaderLLID = string.Empty;
            PayloadHeaderFlow = string.Empty;
            CRCStatus = string.Empty;
            // end - Bluetooth fields

            BleDataRate = string.Empty;
            BlrCodingScheme = string.Empty;
            BlrCodingIndicator = string.Empty;
            CTETime = string.Empty;
            CTEType = string.Empty;
        }

        /// <summary>
        /// Every block advances one shared index, so the bit checks must stay in the order bit 0 to
        /// bit 4. That is the order in which the reply lists the blocks. For example, extension
        /// code 5 (bits 0 and 2) reads the base fields from 5 to 8, the bit 0 block from 9 to 17,
        /// and the bit 2 block from 18 to 19.
        /// </summary>
        private void AutoIdInfoBluetooth(string[] values)
        {
            // zero-based
            int index = 5; // start of optional area
            int extensionCode = Convert.ToInt32(values[2]);

            // These four base fields are always present and take indexes 5 to 8 before any
            // optional block.
            BluetoothAddress = values[index++];
            PacketType = values[index++];
            PayloadType = values[index++];
            PayloadLength = values[index++];

            // Bit 0 adds nine parts (NumberOfPartsBtExtCodeBit0). This block must be read first
            // because it comes right after the base fields.
            if ((extensionCode & ExtensionCodeBit0) == ExtensionCodeBit0)
            {
                // packet header LTAddress, Type, Flow, ARQN, SEQN, HEC
                // payload header LLID, Flow
                // CRC Status
                AutoIdInfoBluetoothExtCodeBit0(ref index, values);
            }

            // Bit 1 adds three parts, read from wherever the bit 0 block stopped, or from index 9
            // if bit 0 is clear.
            if ((extensionCode & ExtensionCodeBit1) == ExtensionCodeBit1)
            {
                // Packet Type
                // Payload Type
                // Payload Length
                AutoIdInfoBluetoothExtCodeBit1(ref index, values);
            }

            if ((extensionCode & ExtensionCodeBit2) == ExtensionCodeBit2)
            {
                // BLE Data Rate
                // Blr Coding Scheme
                AutoIdInfoBluetoothExtCodeBit2(ref index, values);
            }

            if ((extensionCode & ExtensionCodeBit3) == ExtensionCodeBit3)
            {
                // Blr Coding Indicator;
                AutoIdInfoBluetoothExtCodeBit3(ref index, values);
            }

            if ((extensionCode & ExtensionCodeBit4) == ExtensionCodeBit4)
            {
                // CTE Time & CTE Type
                AutoIdInfoBluetoothExtCodeBit4(ref index, values);
            }
        }

        /// <summary>
        /// This reads exactly nine consecutive values and leaves the index just past the CRC
        /// status.
        /// </summary>
        private void AutoIdInfoBluetoothExtCodeBit0(ref int index, string[] values)
        {
            // packet header LTAddress, Type, Flow, ARQN, SEQN, HEC
            // payload header LLID, Flow
            // CRC Status
            PacketHeaderLTAddress = values[index++];
            PacketHeaderType = values[index++];
            PacketHeaderFlowBit = values[index++];
            PacketArqnBit = values[index++];
            PacketHeaderSeqnBit = values[index++];
            PacketHeaderHec = values[index++];
            PayloadHeaderLLID = values[index++];
            PayloadHeaderFlow = values[index++];
            CRCStatus = values[index++];
        }

        private void AutoIdInfoBluetoothExtCodeBit1(ref int index, string[] values)
        {
            PacketTypeFromIqData = values[index++];
            PayloadTypeFromIqData = values[index++];
            PayloadLengthFromIqData = values[index++];
        }

        private void AutoIdInfoBluetoothExtCodeBit2(ref int index, string[] values)
        {
            BleDataRate = values[index++];
            BlrCodingScheme = values[index++];
        }

        private void AutoIdInfoBluetoothExtCodeBit3(ref int index, string[] values)
        {
            BlrCodingIndicator = values[index++];
        }

        /// <summary>
        /// This reads exactly two values. The index moves past the first value even when it fails
        /// to parse.
        /// </summary>
        private void AutoIdInfoBluetoothExtCodeBit4(ref int index, string[] values)
        {
            int convertedvalue, returnvalue;
            // The CTE time is stored as the reported integer times 8, with "us" appended. For
            // example, 2 becomes "16us". A non-integer leaves CTETime empty, and CTEType is still
            // read from the next slot.
            if (int.TryParse(values[index++], out convertedvalue))
            {
                returnvalue = convertedvalue * 8;
                CTETime = returnvalue.ToString() + "us";
            }

            CTEType = values[index++];
        }
    }

    public class VsgRUAllocationBE40
    {
        /// <summary>
        /// The PPDU type is always set to "EHT40". The RU allocation enum is stored as its integer
        /// value.
        /// </summary>
        public VsgRUAllocationBE40(Wlan80211beRUAllocation40 ru_index, Wlan80211beRuType40MHz RuType)
        {
            PpduType = "EHT40";
            this.RuType = RuType;
            this.ru_index = (int)ru_index;
        }
        public string PpduType
        {
            get;
            set;
        }
        public Wlan80211beRuType40MHz RuType
        {
            get;
            set;
        }
        public int ru_index
        {
            get;
            set;
        }
    }
    /// <summary>
    /// Type convertor for converting CsvResponse to RUAllocationBE40_query
    /// </summary>
    class RUAllocationBE40_queryTypeConverter : CSVResponseParser<RUAllocationBE40_query, string>
    {
        /// <summary>
        /// Number of response parts in the base response (3)
        /// </summary>
        private const int BaseResponseParts = 3;

        /// <summary>
        /// Maximum number of response parts for one segment (segment status + num of packets + packet segment status)
        /// </summary>
        private const int BasePartsPerSegment = 6;

        /// <summary>
        /// Number of response parts for one packet
        /// </summary>
        private const int PartsPerPacket = 4;

        /// <summary>
        /// Index of the number of segments field
        /// </summary>
        private const int NumSegmentsIndex = 2;

        /// <summary>
        /// index of the number of packet field
        /// </summary>
        private const int NumPacketsIndex = 4;

        /// <summary>
        /// Index of the WlanMuAvgPowerSegmentStatus field
        /// </summary>
        private const int SegmentStatusIndex = 1;

        /// <summary>
        /// Constructor for the RUAllocationBE40_queryTypeConverter
        /// </summary>
        public RUAllocationBE40_queryTypeConverter() : base(BaseResponseParts) { } 
        
        /// <inheritdoc/>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            string csvValue = value as string;
            if (csvValue == null)
            {
                return false;
            }

            // This accepts exactly two comma-separated parts. Any other count returns false.
            string[] parts = csvValue.Split(new char[] { ',' });

            if (parts.Length == 2)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// This returns true when the reply holds at least index + 4 + numPackets * 4 parts. For
        /// example, index 0 with 2 packets needs 12 parts. A packet count that is missing or
        /// non-numeric returns false.
        /// </summary>
        private bool CheckSegment(string[] parts, int index)
        {
            if (parts.Length > index + NumPacketsIndex)
            {
                int numPackets = 0;
                if (int.TryParse(parts[index + NumPacketsIndex], out numPackets))
                {
                    // The local copy of index is what changes here, so the caller's position is
                    // not moved.
                    index = index + NumPacketsIndex + (numPackets * PartsPerPacket);
                    return parts.Length >= index;
                }
            }

            return false;
        }
    }

    [System.ComponentModel.TypeConverter(typeof(RUAllocationBE40_queryTypeConverter))]
    public class RUAllocationBE40_query
    {
        internal RUAllocationBE40_query(string[] values)
        {
        }
        protected internal RUAllocationBE40_query()
        {
        }
    }
    [System.ComponentModel.TypeConverter(typeof(WlanOfdmPowerRUResultTypeConverter))]
    public class WlanOfdmPowerRUResult
    {
        /// <summary>
        /// The layout is 4 header values, then the average list, the maximum list and the minimum
        /// list, each NumberOfRUs long. For example, 2 RUs give 4 + 2 * 3 = 10 values.
        /// </summary>
        internal WlanOfdmPowerRUResult(double[] values)
        {
            int i = 0;
            SegmentIndex = (int)values[i++];
            PacketIndex = (int)values[i++];
            ExtensionCode = (int)values[i++];
            NumberOfRUs = (int)values[i++];

            // The three loops must keep the order average, maximum, minimum, because they consume
            // one running index.
            PowerAvgdB = new List<double>();
            for (int idx = 0; idx < NumberOfRUs; idx++)
            {
                PowerAvgdB.Add(values[i++]);
            }
            PowerMaxdB = new List<double>();
            for (int idx = 0; idx < NumberOfRUs; idx++)
            {
                PowerMaxdB.Add(values[i++]);
            }
            PowerMindB = new List<double>();
            for (int idx = 0; idx < NumberOfRUs; idx++)
            {
                PowerMindB.Add(values[i++]);
            }
        }

        public int SegmentIndex { get; private set; }
        public int PacketIndex { get; private set; }
        public int ExtensionCode { get; private set; }
        public int NumberOfRUs { get; private set; }

        public List<double> PowerMaxdB { get; private set; }
        public List<double> PowerMindB { get; private set; }
        public List<double> PowerAvgdB { get; private set; }
    }

    /// <summary>
    /// Type convertor for WlanOfdmPowerRUResult
    /// </summary>
    class WlanOfdmPowerRUResultTypeConverter : CSVDoubleResponseParser<WlanOfdmPowerRUResult>
    {
        public const int BaseResponseParts = 4; // 0/1(Seg/Pkt Index) + ExtCode + NumOfRU
        public const int NumberOfRUIndex = 3; // 0/1(Seg/Pkt Index) + ExtCode  index in Ext Code region
        public const int ExtensionCodeIndex = 2;
        public const int PowerNum = 3; // The number of powertypes. ex) Avg, Max, Min

        /// <summary>
        /// Constructor for the WlanOfdmPowerRUResultTypeConverter
        /// </summary>
        public WlanOfdmPowerRUResultTypeConverter() : base(BaseResponseParts) { }

        /// <inheritdoc/>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            string csvValue = value as string;
            if (csvValue == null)
            {
                return false;
            }

            string[] parts = csvValue.Split(new char[] { ',' });
            if (parts.Length == BaseResponseParts)
            {
                return true;
            }

            // check whole response length by using "NumberOfRU"
            if (parts.Length == BaseResponseParts + (Convert.ToInt32(parts[NumberOfRUIndex]) * PowerNum))
            {
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Class containing the parsed BLE in band emissions limits response
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(Ble2LeInBandEmissionsLimitsTypeConverter))]
    public class Ble2LeInBandEmissionsLimits
    {
        /// <summary>
        /// Exactly three values are read, in the order channel 4, channel 5, then channels 6 to 8.
        /// </summary>
        internal Ble2LeInBandEmissionsLimits(double[] values)
        {
            int index = 0;
            Channel4 = values[index++];
            Channel5 = values[index++];
            Channel678 = values[index++];
        }

        /// <summary>
        /// Limit for channel 4
        /// </summary>
        public double Channel4 { get; set; }

        /// <summary>
        /// Limit for channel 5
        /// </summary>
        public double Channel5 { get; set; }

        /// <summary>
        /// Limit for channel 6, 7 and 8
        /// </summary>
        public double Channel678 { get; set; }
    }

    /// <summary>
    /// Type convertor for converting CSVDouble to BleInBandEmissionsLimits
    /// </summary>
    class BleInBandEmissionsLimitsTypeConverter : CSVDoubleResponseParser<BleInBandEmissionsLimits>
    {
        /// <summary>
        /// This converter expects a reply of exactly two values.
        /// </summary>
        private const int ResponseParts = 2;

        public BleInBandEmissionsLimitsTypeConverter() : base(ResponseParts) { }
    }

    /// <summary>
    /// Type convertor for converting binary response to BtPowerBurstProfileBinary
    /// </summary>
    class BtPowerBurstProfileBinaryTypeConverter : BinaryResponseTypeConverter<BtPowerBurstProfileBinaryResponseParser>
    { }

    /// <summary>
    /// Binary response parser for BLE power burst profile
    /// </summary>
    class BlePowerBurstProfileBinaryResponseParser : BinaryResponseParser<float>
    {
        private BlePowerBurstProfileBinary btPowerBurstProfile;

        /// <summary>
        /// Constructor for BlePowerBurstProfileBinaryResponseParser
        /// </summary>
        /// <param name="response">byte array containing the response</param>
        internal BlePowerBurstProfileBinaryResponseParser(byte[] response) : base(response)
        {
            InitializeProfile();
        }

        /// <inheritdoc/>
        public override object ParsedObject { get { return btPowerBurstProfile; } }

        /// <summary>
        /// The reads follow the binary layout in order: segment, packet, start time, stop time,
        /// point count, the points, then ten index fields. Reordering any call shifts every later
        /// field.
        /// </summary>
        private void InitializeProfile()
        {
            int segmentIndex = GetNextInt32();
            int packetIndex = GetNextInt32();
            double startTime = GetNextFloat32();
            double stopTime = GetNextFloat32();
            int numberOfPoints = GetNextInt32();

            // store power profile temporarily
            List<float> profileTmp = new List<float>();
            // A point count of zero or less reads no samples and goes straight to the index
            // fields.
            for (int i = 0; i < numberOfPoints; i++)
            {
                profileTmp.Add(GetNextFloat32());
            }

            // get Index values
            int indexField1 = GetNextInt32();
            int indexField2 = GetNextInt32();
            int indexField3 = GetNextInt32();
            int indexField4 = GetNextInt32();
            int indexField5 = GetNextInt32();
            int indexField6 = GetNextInt32();
            int indexField7 = GetNextInt32();
            int indexField8 = GetNextInt32();
            int indexField9 = GetNextInt32();
            int indexField10 = GetNextInt32();

            // The base class sizes the profile to numberOfPoints. The samples are filled in by the
            // indexer below.
            btPowerBurstProfile = new BlePowerBurstProfileBinary(segmentIndex, packetIndex, startTime, stopTime, numberOfPoints,
                indexField1, indexField2, indexField3, indexField4, indexField5, indexField6, indexField7, indexField8,
                indexField9, indexField10);

            // store profile
            for (int i = 0; i < numberOfPoints; i++)
            {
                btPowerBurstProfile[i] = profileTmp[i];
            }
        }
    }

    /// <summary>
    /// Class containing the parsed Bluetooth frequency deviation profile
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(BtFrequencyDeviationProfileBinaryTypeConverter))]
    public class BtFrequencyDeviationProfileBinary : IndexedEnumerable<float>
    {
        /// <summary>
        /// The base is sized to numberOfPoints. This constructor stores only header and index
        /// values, so the samples are set afterwards through the indexer.
        /// </summary>
        internal BtFrequencyDeviationProfileBinary(int segmentIndex, int packetIndex,
            double startTime, double stopTime, int numberOfPoints, int pZeroPosition,
            int indexFieldsValid, int zoomStartOffset, int zoomStopOffset,
            int preambleIndex, int syncWordIndex, int trailerIndex,
            int packetHeaderIndex, int guardTimeIndex, int EdrSyncIndex,
            int payloadHeaderIndex, int payloadIndex, int crcStartIndex, int crcStopIndex) :
            base(numberOfPoints)
        {
            SegmentIndex = segmentIndex;
            PacketIndex = packetIndex;
            StartTime = startTime;
            StopTime = stopTime;
            PZeroPosition = pZeroPosition;
            IndexFieldsValid = indexFieldsValid;
            ZoomStartOffset = zoomStartOffset;
            ZoomStopOffset = zoomStopOffset;
            PreambleIndex = preambleIndex;
            SyncWordIndex = syncWordIndex;
            TrailerIndex = trailerIndex;
            PacketHeaderIndex = packetHeaderIndex;
            GuardTimeIndex = guardTimeIndex;
            this.EdrSyncIndex = EdrSyncIndex;
            PayloadHeaderIndex = payloadHeaderIndex;
            PayloadIndex = payloadIndex;
            CrcStartIndex = crcStartIndex;
            CrcStopIndex = crcStopIndex;
        }

        /// <summary>
        /// Segment index of the power profile
        /// </summary>
        public int SegmentIndex { get; private set; }

        /// <summary>
        /// Packet index of the power profile
        /// </summary>
        public int PacketIndex { get; private set; }

        /// <summary>
        /// Start time
        /// </summary>
        public double StartTime { get; private set; }

        /// <summary>
        /// Stop time
        /// </summary>
        public double StopTime { get; private set; }

        /// <summary>
        /// Power zero position
        /// </summary>
        public int PZeroPosition { get; private set; }

        /// <summary>
        /// Index Fields Valid
        /// </summary>
        public int IndexFieldsValid { get; private set; }

        /// <summary>
        /// Zoom start offset
        /// </summary>
        public int ZoomStartOffset { get; private set; }

        /// <summary>
        /// Zoom stop offset
        /// </summary>
        public int ZoomStopOffset { get; private set; }

        /// <summary>
        /// Index calculated from preamble and symbol rate
        /// </summary>
        public int PreambleIndex { get; private set; }

        /// <summary>
        /// Index calculated from sync word and symbol rate
        /// </summary>
        public int SyncWordIndex { get; private set; }

        /// <summary>
        /// Index calculated from trailer and symbol rate
        /// </summary>
        public int TrailerIndex { get; private set; }

        /// <summary>
        /// Index calculated from pkthdr and symbol rate
        /// </summary>
        public int PacketHeaderIndex { get; private set; }

        /// <summary>
        /// Index calculated at the transition between the pkthdr and the TX guard interval, based on EDR Mod Type and Symbol Rate indices
        /// </summary>
        public int GuardTimeIndex { get; private set; }

        /// <summary>
        /// Index calculated from symbol rate and EDR sync words
        /// </summary>
        public int EdrSyncIndex { get; private set; }

        /// <summary>
        /// Index calculated from P_HDR Slot Length
        /// </summary>
        public int PayloadHeaderIndex { get; private set; }

        /// <summary>
        /// Index calculated from Payload Slot Length
        /// </summary>
        public int PayloadIndex { get; private set; }

        /// <summary>
        /// Index of the start of the CRC field
        /// </summary>
        public int CrcStartIndex { get; private set; }

        /// <summary>
        /// Index of the end of the CRC field
        /// </summary>
        public int CrcStopIndex { get; private set; }
    }

    /// <summary>
    /// Class containing the parsed BLE Transmit Power SCPI response.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(BtTransmitPowerPacketResultTypeConverter))]
    public class BtTransmitPowerPacketResult : BtTransmitPowerResult
    {
        internal BtTransmitPowerPacketResult(double[] values)
			: base(values)
		{
		}
    }

    /// <summary>
    /// Class containing the parsed BLE Carrier Drift packet response
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(BtCarrierDriftSummaryResultTypeConverter))]
    public class BtCarrierDriftSummaryResult : BtCarrierDriftResult
    {
        internal BtCarrierDriftSummaryResult(double[] values)
            : base(values)
        {
            // The base result consumes the first six values: four base values plus the preamble
            // and sync word values. The worst-case fields therefore sit at indexes 6 to 9, and the
            // reply needs at least ten values.
            int index = 6; //Base is 4 plus preamble and sync words (6)

            WorstCaseCarrierDrift = values[index++];
            WorstCaseCarrierDriftRate = values[index++];
            WorstCaseCarrierDriftPacketNum = (int)values[index++];
            WorstCaseCarrierDriftRatePacketNum = (int)values[index++];
        }

        /// <summary>
        /// Worst Case Carrier Drift (Hz)
        /// </summary>
        public double WorstCaseCarrierDrift { get; private set; }

        /// <summary>
        /// Worst Case Carrier Drift Rate (Hz)
        /// </summary>
        public double WorstCaseCarrierDriftRate { get; private set; }

        /// <summary>
        /// Packet number
        /// </summary>
        public int WorstCaseCarrierDriftPacketNum { get; private set; }

        /// <summary>
        /// Packet number
        /// </summary>
        public int WorstCaseCarrierDriftRatePacketNum { get; private set; }
    }

    /// <summary>
    /// Type convertor for converting CSVDouble to BtEdrModulationPacketResultTypeConverter
    /// </summary>
    class BtEdrModulationPacketResultTypeConverter : CSVDoubleResponseParser<BtEdrModulationPacketResult>
    {
        public const int BaseResponseParts = 15;

        /// <summary>
        /// Index of the packet index field
        /// </summary>
        public const int PacketIndexIndex = 1;

        /// <summary>
        /// Index of the extension code field
        /// </summary>
        public const int ExtensionCodeIndex = 2;

        /// <summary>
        /// Extension code bit 0
        /// </summary>
        public const int ExtensionCodeBit0 = 1;

        /// <summary>
        /// Number of response parts in the response for extension code bit 0
        /// </summary>
        public const int ExtensionCodeBit0ResponseParts = 3;

        /// <summary>
        /// Constructor for BtEdrModulationPacketResultTypeConverter
        /// </summary>
        public BtEdrModulationPacketResultTypeConverter() : base(BaseResponseParts) { }

        /// <summary>
        /// Text tokens are mapped to numbers before the normal numeric parse. The check is
        /// case-insensitive through ToUpper and uses substring matching. "INVALID" is tested first,
        /// so any value containing it becomes 0 whatever else it contains.
        /// </summary>
        public override double TryParse(string stringValue)
        {
            if (stringValue.ToUpper().Contains("INVALID"))
            {
                return 0;
            }

            // A "PI4" or "8DPSK" token becomes the numeric value of the matching modulation enum,
            // so the result still fits in the double array.
            if (stringValue.ToUpper().Contains("PI4"))
            {
                return Convert.ToDouble(BluetoothModulationScheme.PiBy4);
            }

            if (stringValue.ToUpper().Contains("8DPSK"))
            {
                return Convert.ToDouble(BluetoothModulationScheme.EightDpsk);
            }
            return base.TryParse(stringValue);
        }

        /// <inheritdoc/>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            string csvValue = value as string;
            if (csvValue == null)
            {
                 return false;
            }

            string[] parts = csvValue.Split(new char[] { ',' });
            bool isValid = false;
            // Without extension bits a reply has exactly 15 parts.
            int numOfResponseParts = BaseResponseParts;
            //No ext-bit 
            if (parts.Length == numOfResponseParts) 
            {
                 isValid = true;
            }
            else
            {
               // The optional area counts one part on its own. Bit 0 adds three more, so the reply
               // has 15 + 1 + 3 = 19 parts with bit 0 set, or 16 parts with it clear.
               int index = 1; // start of optional area
               int extensionCode = 0;

                // This guard makes sure index 2 exists before the extension code is read. Shorter
                // replies return false.
                if (parts.Length > ExtensionCodeIndex)
                {
                    extensionCode = Convert.ToInt32(parts[ExtensionCodeIndex]);
                }
                else
                {
                    return isValid;
                }

                if ((extensionCode & ExtensionCodeBit0) == ExtensionCodeBit0)
                {
                    // N more parts
                   index += ExtensionCodeBit0ResponseParts;
                }

                numOfResponseParts = BaseResponseParts + index;

                if (parts.Length == numOfResponseParts)
                {
                    isValid = true;
                }
            }
            return isValid;
        }
    }

    class BtFrequencyRangeSummaryResultTypeConverter : CSVDoubleResponseParser<BtFrequencyRangeSummaryResult>
    {
        private const int BaseResponseParts = 12;
        private const int NumberOfPointsIndex = 10;

        public BtFrequencyRangeSummaryResultTypeConverter() : base(BaseResponseParts) { }

        /// <inheritdoc/>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            string csvValue = value as string;
            if (csvValue == null)
            {
                return false;
            }

            string[] parts = csvValue.Split(new char[] { ',' });
            // The point count sits at index 10, and the reply must be exactly 12 + N parts long.
            // For example, 5 points need 17 parts. A count that is missing or non-numeric returns
            // false.
            if (parts.Length > NumberOfPointsIndex)
            {
                int numPoints = 0;
                if (int.TryParse(parts[NumberOfPointsIndex], out numPoints) &&
                    parts.Length == BaseResponseParts + numPoints)
                {
                    return true;
                }
            }

            return false;
        }
    }

    class BtEdrRelativePowerSummaryResultTypeConverter : CSVDoubleResponseParser<BtEdrRelativePowerSummaryResult>
    {
        private const int BaseResponseParts = 10;

        public BtEdrRelativePowerSummaryResultTypeConverter() : base(BaseResponseParts) { }
    }

    /// <summary>
    /// Type converter for converting CSVDouble to BleCarrierDriftSummaryResult
    /// </summary>
    class BleCarrierDriftSummaryResultTypeConverter : CSVDoubleResponseParser<BleCarrierDriftSummaryResult>
    {
        private const int BaseResponseParts = 27;

        public BleCarrierDriftSummaryResultTypeConverter() : base(BaseResponseParts) { }
    }

    /// <summary>
    /// Type converter for converting CSVDouble to BtModulationSummaryResult
    /// </summary>
    class BtModulationSummaryResultTypeConverter : CSVDoubleResponseParser<BtModulationSummaryResult>
    {
        private const int BaseResponseParts = 19;

        public BtModulationSummaryResultTypeConverter() : base(BaseResponseParts) { }
    }

    /// <summary>
    /// Type Converter for converting CSV response to BtFrequencyDriftLimiits
    /// </summary>
    class BtFrequencyDriftLimitsTypeConverter : CSVDoubleResponseParser<BtFrequencyDriftLimits>
    {
        private const int ResponseParts = 3;

        public BtFrequencyDriftLimitsTypeConverter() : base(ResponseParts) { }
    }

    /// <summary>
    /// Class containing the parsed Bluetooth DEVM limits
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(BtDevmLimitsTypeConverter))]
    public class BtDevmLimits
    {
        /// <summary>
        /// Two values are read, in the order pi/4-DQPSK, then 8DPSK.
        /// </summary>
        internal BtDevmLimits(double[] values)
        {
            int i = 0;
            PiByFourDqpsk = values[i++];
            EightDpsk = values[i++];
        }

        /// <summary>
        /// DEVM limit for PiBy4-DQPSK modulation mode.
        /// </summary>
        public double PiByFourDqpsk { get; set; }

        /// <summary>
        /// DEVM limit for 8DPSK modulation mode.
        /// </summary>
        public double EightDpsk { get; set; }
    }

    /// <summary>
    /// Class containing the enabled state of each gate.
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(GateStatusTypeConverter))]
    public class GateStatus
    {
        internal GateStatus(int[] values)
        {
            // Eight integers are needed, one per gate. Any nonzero value becomes true and zero
            // becomes false.
            Gate1Enabled = Convert.ToBoolean(values[0]);
            Gate2Enabled = Convert.ToBoolean(values[1]);
            Gate3Enabled = Convert.ToBoolean(values[2]);
            Gate4Enabled = Convert.ToBoolean(values[3]);
            Gate5Enabled = Convert.ToBoolean(values[4]);
            Gate6Enabled = Convert.ToBoolean(values[5]);
            Gate7Enabled = Convert.ToBoolean(values[6]);
            Gate8Enabled = Convert.ToBoolean(values[7]);
        }

        public bool Gate1Enabled { get; private set; }
        public bool Gate2Enabled { get; private set; }
        public bool Gate3Enabled { get; private set; }
        public bool Gate4Enabled { get; private set; }
        public bool Gate5Enabled { get; private set; }
        public bool Gate6Enabled { get; private set; }
        public bool Gate7Enabled { get; private set; }
        public bool Gate8Enabled { get; private set; }
    }

    /// <summary>
    /// Class containing the IQ Measurement Info
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(IqInfoTypeConverter))]
    public class IqInfo
    {
        /// <summary>
        /// Extension code bit 0
        /// </summary>
        public const int ExtensionCodeBit0 = 1;

        /// <summary>
        /// Extension code bit 1
        /// </summary>
        public const int ExtensionCodeBit1 = 2;


        /// <summary>
        /// The layout is the extension code, the segment count, then one block per segment. The
        /// index is passed by reference, so each segment starts where the previous one stopped.
        /// </summary>
        internal IqInfo(int[] values)
        {
            int index = 0;
            ExtensionCode = values[index++];
            NumberOfSegments = values[index++];

            SegmentIqInfo = new List<SegmentIqInfo>();
            for (int i = 0; i < NumberOfSegments; i++)
            {
                // Each segment gets the same extension code, which decides which optional fields
                // that segment reads.
                SegmentIqInfo.Add(new Common.SegmentIqInfo(values, ref index, ExtensionCode));
            }
        }

        /// <summary>
        /// Extension code
        /// </summary>
        public int ExtensionCode { get; private set; }

        /// <summary>
        /// Number of segments
        /// </summary>
        public int NumberOfSegments { get; private set; }

        /// <summary>
        /// List of segment IQ information
        /// </summary>
        public List<SegmentIqInfo> SegmentIqInfo { get; private set; }
    }

    /// <summary>
    /// Class containing the parsed WLAN Combined Mask Profile
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(WlanSpectralProfileCombinedMaskBinaryTypeConverter))]
    public class WlanSpectralProfileCombinedMaskBinary : WlanSpectralProfileCombinedMask
    {
        internal WlanSpectralProfileCombinedMaskBinary(int segmentIndex, int packetIndex, int gateNumber, int numberOfProfiles, WlanSpectralProfileCombinedMaskProfile[] maskProfiles)
            : base(segmentIndex, packetIndex, gateNumber, numberOfProfiles, maskProfiles)
        {
        }
    }

    /// <summary>
    /// Class containing the parsed WLAN Spectral Gate Mask Profile
    /// </summary>
    public class WlanSpectralGateProfileAscii
    {
        /// <summary>
        /// This consumes 2 + NumberOfPoints values starting at the caller's index and leaves the
        /// index just past the last point. That lets gate profiles be read back to back from one
        /// array.
        /// </summary>
        internal WlanSpectralGateProfileAscii(int gateNumber, double[] values, ref int index)
        {
            GateNumber = gateNumber;
            Bandwidth = values[index++];
            NumberOfPoints = (int)values[index++];

            Profile = new double[NumberOfPoints];
            for (int i = 0; i < NumberOfPoints; i++)
            {
                Profile[i] = values[index++];
            }
        }

        public int GateNumber { get; private set; }
        public double Bandwidth { get; private set; }
        public int NumberOfPoints { get; private set; }
        public double[] Profile { get; private set; }
    }

    /// <summary>
    /// Class containing the parsed Wlan Power Profile
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(WlanPowerProfileAsciiTypeConverter))]
    public class WlanPowerProfileAscii
    {
        /// <summary>
        /// The layout is five header values followed by NumberOfPoints samples. For example, 100
        /// points need 105 values.
        /// </summary>
        internal WlanPowerProfileAscii(double[] values)
        {
            int index = 0;

            SegmentIndex = (int)values[index++];
            PacketIndex = (int)values[index++];
            StartTime = values[index++];
            StopTime = values[index++];
            NumberOfPoints = (int)values[index++];

            Profile = new double[NumberOfPoints];
            for (int i = 0; i < NumberOfPoints; i++)
            {
                Profile[i] = values[index++];
            }
        }

        public int SegmentIndex { get; private set; }
        public int PacketIndex { get; private set; }
        public double StartTime { get; private set; }
        public double StopTime { get; private set; }
        public int NumberOfPoints { get; private set; }
        public double[] Profile { get; private set; }
    }

    /// <summary>
    /// Class containing the parsed WLAN power profile
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(WlanPowerProfileBinaryTypeConverter))]
    public class WlanPowerProfileBinary : IndexedEnumerable<float>
    {
        internal WlanPowerProfileBinary(int segmentIndex, int packetIndex, double startTime, double stopTime, int numberOfPoints)
            : base(numberOfPoints)
        {
            SegmentIndex = segmentIndex;
            PacketIndex = packetIndex;
            StartTime = startTime;
            StopTime = stopTime;
        }

        public int SegmentIndex { get; private set; }
        public int PacketIndex { get; private set; }
        public double StartTime { get; private set; }
        public double StopTime { get; private set; }
    }

    /// <summary>
    /// WLAN cross power result of one stream.
    /// </summary>
    public class WlanCrossPowerStreamResult
    {
        /// <summary>
        /// A packet index of 0 (summary) consumes five values: the average plus four statistics.
        /// Any other packet index consumes only the average.
        /// </summary>
        internal WlanCrossPowerStreamResult(double[] values, ref int index, int streamNumber, int packetIndex)
        {
            AveragePower = values[index++];

            if (packetIndex == 0)
            {
                MaximumAveragePower = values[index++];
                MinimumAveragePower = values[index++];
                HighestAveragePowerPacketNumber = Convert.ToInt32(values[index++]);
                LowestAveragePowerPacketNumber = Convert.ToInt32(values[index++]);
            }
            else
            {
                // In packet mode these statistics are not in the reply, so NaN and 0 mark them as
                // absent.
                MaximumAveragePower = double.NaN;
                MinimumAveragePower = double.NaN;
                HighestAveragePowerPacketNumber = 0;
                LowestAveragePowerPacketNumber = 0;
            }

            StreamNumber = streamNumber;
        }

        public int StreamNumber { get; private set; }

        /// <summary>
        /// Channel Power average power in dBm
        /// </summary>
        public double AveragePower { get; private set; }

        /// <summary>
        /// Channel Power maximum average power in dBm
        /// DOES NOT APPLY FOR SCPI
        /// </summary>
        public double MaximumAveragePower { get; private set; }

        /// <summary>
        /// Channel Power minimum average power in dBm
        /// DOES NOT APPLY FOR SCPI
        /// </summary>
        public double MinimumAveragePower { get; private set; }

        /// <summary>
        /// Highest average power packet number
        /// DOES NOT APPLY FOR SCPI
        /// </summary>
        public int HighestAveragePowerPacketNumber { get; private set; }

        /// <summary>
        /// Lowest average power packet number
        /// DOES NOT APPLY FOR SCPI
        /// </summary>
        public int LowestAveragePowerPacketNumber { get; private set; }
    }

    /// <summary>
    /// Type Converter for converting CSVDouble into Wlan80211axTcflLimitsTypeConverter.
    /// </summary>
    class Wlan80211axTcflLimitsTypeConverter : CSVDoubleResponseParser<Wlan80211axTcflLimits>
    {
        /// <summary>
        /// Number of response for 11AX TCFL Limit.
        /// </summary>
        private const int ResponseParts = 4;

        /// <summary>
        /// Constructor for Wlan80211axTcflLimitsTypeConverter.
        /// </summary>
        public Wlan80211axTcflLimitsTypeConverter() : base(ResponseParts) { }
    }

    /// <summary>
    /// Class containing the advanced WLAN EVM data
    /// </summary>
    [System.ComponentModel.TypeConverter(typeof(WlanOfdmAdvancedEvmResultTypeConverter))]
    public class WlanOfdmAdvancedEvmResult
    {
        /// <summary>
        /// The header gives the counts in the order symbols, data, pilot, all subcarriers. The
        /// lists that follow are in a different order: flatness per subcarrier, EVM per data
        /// subcarrier, EVM per pilot subcarrier, then EVM per symbol.
        /// </summary>
        internal WlanOfdmAdvancedEvmResult(double[] values)
        {
            int index = 0;

            SegmentIndex = (int)values[index++];
            PacketIndex = (int)values[index++];
            NumberOfSymbols = (int)values[index++];  // number of OFDM symbols
            NumberOfDataSubCarriers = (int)values[index++];  // number of data subcarriers
            NumberOfPilotSubCarriers = (int)values[index++];  // number of pilot subcarriers
            NumberOfSubCarriers = (int)values[index++];  // number of subcarriers

            // The four loops share one running index and must keep the reply's list order. For
            // example, 4 subcarriers, 2 data, 1 pilot and 3 symbols take 6 + 4 + 2 + 1 + 3 = 16
            // values.
            SpectralFlatness = new List<double>();
            for (int i = 0; i < NumberOfSubCarriers; i++)
            {
                SpectralFlatness.Add((double)values[index++]);  // spectral flatness for each subcarrier (dB)
            }

            EvmPerDataSubCarrier = new List<double>();
            for (int i = 0; i < NumberOfDataSubCarriers; i++)
            {
                EvmPerDataSubCarrier.Add((double)values[index++]);  // EVM per data subcarrier in dB
            }

            EvmPerPilotSubCarrier = new List<double>();
            for (int i = 0; i < NumberOfPilotSubCarriers; i++)
            {
                EvmPerPilotSubCarrier.Add((double)values[index++]);  // EVM per pilot subcarrier in dB
            }

            EvmPerSymbol = new List<double>();
            for (int i = 0; i < NumberOfSymbols; i++)
            {
                EvmPerSymbol.Add((double)values[index++]);  // EVM per symbol in dB
            }
        }

        public int SegmentIndex { get; private set; }
        public int PacketIndex { get; private set; }
        public int NumberOfSubCarriers { get; private set; }
        public int NumberOfDataSubCarriers { get; private set; }
        public int NumberOfPilotSubCarriers { get; private set; }
        public int NumberOfSymbols { get; private set; }

        public List<double> EvmPerDataSubCarrier { get; private set; }
        public List<double> EvmPerPilotSubCarrier { get; private set; }
        public List<double> EvmPerSymbol { get; private set; }
        public List<double> SpectralFlatness { get; private set; }
    }

    /// <summary>
    /// Class containing minimal information about a Signal Router segment.
    ///  Includes the segment name and wireless standard.
    /// </summary>
    public class SrwSegment
    {
        /// <summary>
        /// Constructor for the SrwSegment class.
        /// </summary>
        public SrwSegment(WirelessStandard standard, string name)
        {
            Standard = standard;
            Name = name;
        }

        /// <summary>
        /// The name of the segment.
        /// </summary>
        public string Name { get; private set; }

        /// <summary>
        /// The wireless standard of the segment.
        /// </summary>
        public WirelessStandard Standard { get; private set; }
    }

    class WlanOfdmSUBCarrierTYPEResultTypeConverter : CSVDoubleResponseParser<WlanOfdmUTERrorResult>
    {
        /// <summary>
        /// Number of response parts in the base response
        /// </summary>
        public const int BaseResponsePartsPacket = 19;

        /// <summary>
        /// Number of response parts in the base response
        /// </summary>
        public const int BaseResponsePartsSummary = 21;
        /// <summary>
        /// Index of the packet index field
        /// </summary>
        public const int PacketIndexIndex = 1;

        /// <summary>
        /// Index of the extension code field
        /// </summary>
        public const int ExtensionCodeIndex = 2;

        /// <summary>
        /// Extension code bit 0
        /// </summary>
        public const int ExtensionCodeBit0 = 1;

        /// <summary>
        /// Number of response parts in the response for extension code bit 0
        /// </summary>
        public const int ExtensionCodeBit0ResponseParts = 3;

        /// <summary>
        /// Constructor for WlanOfdmSUBCarrierTYPEResultTypeConverter
        /// </summary>
        public WlanOfdmSUBCarrierTYPEResultTypeConverter() : base(BaseResponsePartsPacket) { }

        /// <inheritdoc/>
        public override bool IsValid(ITypeDescriptorContext context, object value)
        {
            string csvValue = value as string;
            if (csvValue == null)
            {
                return false;
            }

            string[] parts = csvValue.Split(new char[] { ',' });
            bool isValid = false;
            int numOfResponseParts = 0;
            int packetIndex = 0;
            // The packet index at index 1 selects the expected base length: 21 parts for a summary
            // (packet 0) and 19 for a single packet.
            if (parts.Length > PacketIndexIndex)
            {
                packetIndex = Convert.ToInt32(parts[PacketIndexIndex]);

                if (packetIndex == 0)
                {
                    numOfResponseParts = BaseResponsePartsSummary; // Average Packet mode
                }
                else
                {
                    numOfResponseParts = BaseResponsePartsPacket; // Packet mode
                }
            }
            else
            {
                return isValid;
            }

            if (parts.Length == numOfResponseParts)
            {
                isValid = true; // Default without ext-bit 
            }
            else
            {
                // The optional area counts one part, and bit 0 adds three more. A summary reply
                // with bit 0 set therefore has 21 + 1 + 3 = 25 parts, and a packet reply has 19 +
                // 1 + 3 = 23.
                int index = 1; // start of optional area
                int extensionCode = 0;

                if (parts.Length > ExtensionCodeIndex)
                {
                    extensionCode = Convert.ToInt32(parts[ExtensionCodeIndex]);
                }
                else
                {
                    return isValid;
                }
                if ((extensionCode & ExtensionCodeBit0) == ExtensionCodeBit0)
                {
                    // N more parts
                    index += ExtensionCodeBit0ResponseParts;
                }

                if (packetIndex == 0)
                {
                    numOfResponseParts = BaseResponsePartsSummary + index; // Average Packet mode
                }
                else
                {
                    numOfResponseParts = BaseResponsePartsPacket + index; // Packet mode
                }

                if (parts.Length == numOfResponseParts)
                {
                    isValid = true;
                }
            }

            return isValid;
        }
    }
}
