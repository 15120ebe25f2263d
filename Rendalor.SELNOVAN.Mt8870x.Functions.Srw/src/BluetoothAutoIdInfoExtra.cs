/*
 * Holds the decoded fields of a Bluetooth auto-identification result as display strings, each
 * paired with a boolean that says whether the field should be hidden, and raises change
 * notifications through the base class whenever either one changes. Update passes each raw value
 * through GetValueToDisplay into a private setter, which first sets the field's hidden flag from
 * whether the string is empty. Update then overwrites those flags from the wireless standard and
 * packet type, so the standard-based rule is the one in force once it returns. Clear empties the
 * values again, and the CTE pair is only read when the number from
 * WlanSTATSRWVERS.OptionCheckTB_160MHz() is at least 20060. Every field starts hidden, with an
 * empty value, until the first Update.
 */
using System;
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// Members come in pairs: a string property whose private setter only Update and Clear assign,
    /// and a public bool _IsHidden_ property marked DoNotDisplay that carries its visibility.
    /// CRCStatus, CTETime, CTEType and their flags are the only public properties without
    /// XmlIgnore.
    /// </summary>
    public class BluetoothAutoIdInfoExtra : BindableObject
    {
        // Packet Header LT_ADDR
        private string packetHeaderLTAddress = string.Empty;
        // Packet Header TYPE
        private string packetHeaderType = string.Empty;
        // Packet Header FLOW bit
        private string packetHeaderFlowBit = string.Empty;
        // Packet Header ARQN bit
        private string packetArqnBit = string.Empty;
        // Packet Header SEQN bit
        private string packetHeaderSeqnBit = string.Empty;
        // Packet Header HEC
        private string packetHeaderHec = string.Empty;

        // Payload Header LLID
        private string payloadHeaderLLID = string.Empty;
        // Payload Header Flow
        private string payloadHeaderFlow = string.Empty;

        // BLE Data Rate
        private string bleDataRate = string.Empty;
        // BLR Coding Scheme
        private string blrCodingScheme = string.Empty;
        // BLR Coding Indicator
        private string blrCodingIndicator = string.Empty;

        // CRC Status
        private string crcStatus = string.Empty;

        // Blank Entry
        private string blankEntry = "----";

        // Packet Header LT_ADDR = Is hidden
        private bool packetHeaderLTAddressIsHidden = true;
        // Packet Header TYPE = Is hidden
        private bool packetHeaderTypeIsHidden = true;
        // Packet Header FLOW bit = Is hidden
        private bool packetHeaderFlowBitIsHidden = true;
        // Packet Header ARQN bit = Is hidden
        private bool packetArqnBitIsHidden = true;
        // Packet Header SEQN bit = Is hidden
        private bool packetHeaderSeqnBitIsHidden = true;
        // Packet Header HEC = Is hidden
        private bool packetHeaderHecIsHidden = true;

        // Payload Header LLID = Is hidden
        private bool payloadHeaderLLIDIsHidden = true;
        // Packet Payload Flow = Is hidden
        private bool payloadHeaderFlowIsHidden = true;

        // BLE Data Rate = Is hidden
        private bool bleDataRateIsHidden = true;
        // BLR Coding Scheme = Is hidden
        private bool blrCodingSchemeIsHidden = true;
        // BLR Coding Indicator = Is hidden
        private bool blrCodingIndicatorIsHidden = true;

        // CRC Status = Is hidden
        private bool crcStatusIsHidden = true;


        // CTE Time
        private string cteTime = string.Empty;
        // CTE Type
        private string cteType = string.Empty;
        // CTE Time = Is hidden
        private bool cteTimeIsHidden = true;
        // CTE Type = Is hidden
        private bool cteTypeIsHidden = true;

        /// <summary>
        /// Nothing needs setting up here, because the field initialisers already give every value
        /// an empty string and every hidden flag true.
        /// </summary>
        public BluetoothAutoIdInfoExtra()
        {
        }

        // Packet Header LT_ADDR
        [XmlIgnore]
        [ReNaming(DisplayedText = "Packet LT Addr")]
        public string PacketHeaderLTAddress
        {
            // Returns the stored text as is; only PacketHeaderType and PacketHeaderHec format
            // their value on read.
            get { return packetHeaderLTAddress; }
            // The hidden flag is set from emptiness before the equality check, so it is refreshed
            // on every assignment, even when the value is unchanged and no value notification is
            // raised. Update later overrides this flag from the wireless standard, so the
            // emptiness rule is what remains only after Clear.
            private set
            {
                // Only the exact empty string hides the field. GetValueToDisplay turns NAN or
                // INVALID into the four-dash placeholder, which is not empty and so leaves the
                // field shown.
                if (value == string.Empty)
                {
                    this.PacketHeaderLTAddress_IsHidden_ = true;
                }
                else
                {
                    this.PacketHeaderLTAddress_IsHidden_ = false;
                }
                // The comparison is against the stored raw text, so a repeated Update with the
                // same reading raises no value notification.
                if (packetHeaderLTAddress != value)
                {
                    packetHeaderLTAddress = value;
                    this.OnPropertyChanged(() => this.PacketHeaderLTAddress);
                }
            }
        }
        /// <summary>
        /// The setter is public so that Update can set visibility separately from the value. It
        /// raises a notification only when the flag actually flips, so assigning the same flag
        /// twice is silent.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public bool PacketHeaderLTAddress_IsHidden_
        {
            get { return packetHeaderLTAddressIsHidden; }
            set
            {
                if (value != packetHeaderLTAddressIsHidden)
                {
                    packetHeaderLTAddressIsHidden = value;
                    this.OnPropertyChanged(() => this.PacketHeaderLTAddress_IsHidden_);
                }

            }
        }

        // Packet Header TYPE
        [ReNaming(DisplayedText = "Type Code")]
        [XmlIgnore]
        public string PacketHeaderType
        {
            // Turns the stored numeric type code into a label such as "3 (DM1)": the text is
            // parsed as an integer and looked up in a table for 0 to 15, where labels containing
            // slashes list several packet names for one code.
            get
            {
                string strValue;

                // Convert.ToInt32 throws FormatException for the empty string, the four-dash
                // placeholder or any non-numeric text, and OverflowException for numbers outside
                // the int range. The catch below then falls back to the raw text, so right after
                // Clear this getter returns an empty string.
                try
                {

                    int intValue = Convert.ToInt32(packetHeaderType);
                    string strPacketTypes = string.Empty;

                    // Worked example: a stored "10" parses to 10 and comes out as "10 (DM3/2DH3)".
                    switch (intValue)
                    {
                        case 0:
                            strPacketTypes = "NULL";
                            break;
                        case 1:
                            strPacketTypes = "POLL";
                            break;
                        case 2:
                            strPacketTypes = "FHS";
                            break;
                        case 3:
                            strPacketTypes = "DM1";
                            break;
                        case 4:
                            strPacketTypes = "DH1/2DH1";
                            break;
                        case 5:
                            strPacketTypes = "HV1";
                            break;
                        case 6:
                            strPacketTypes = "HV2/2EV3";
                            break;
                        case 7:
                            strPacketTypes = "HV3/EV3/3EV3";
                            break;
                        case 8:
                            strPacketTypes = "DV/3DH1";
                            break;
                        case 9:
                            strPacketTypes = "AUX1";
                            break;
                        case 10:
                            strPacketTypes = "DM3/2DH3";
                            break;
                        case 11:
                            strPacketTypes = "DH3/3DH3";
                            break;
                        case 12:
                            strPacketTypes = "EV4/2EV5";
                            break;
                        case 13:
                            strPacketTypes = "EV5/3EV5";
                            break;
                        case 14:
                            strPacketTypes = "DM5/2DH5";
                            break;
                        case 15:
                            strPacketTypes = "DH5/3DH5";
                            break;
                        // Codes outside 0 to 15, such as 16 or -1, return the raw text with no
                        // label and skip the formatting below.
                        default:
                            return packetHeaderType;
                    }

                    // The raw code is kept in front of the label, so the numeric value stays
                    // visible next to its name.
                    strValue = string.Format("{0} ({1})", packetHeaderType, strPacketTypes);

                   
                }
                catch
                {
                    strValue = packetHeaderType;
                }

                return strValue;
            }
            // The raw code is stored, not the label. The label is rebuilt on every read, so the
            // notification prompts listeners to fetch the newly formatted text.
            private set
            {
                if (value == string.Empty)
                {
                    this.PacketHeaderType_IsHidden_ = true;
                }
                else
                {
                    this.PacketHeaderType_IsHidden_ = false;
                }
                // This compares the raw field, not the formatted getter result, so a labelled
                // value read back never makes the setter see a difference.
                if (packetHeaderType != value)
                {
                    packetHeaderType = value;
                    this.OnPropertyChanged(() => this.PacketHeaderType);
                }
            }
        }
        /// <summary>
        /// The flag is driven by Update like the other classic header fields: after Update it
        /// depends only on the standard, not on whether the type code parsed.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public bool PacketHeaderType_IsHidden_
        {
            get { return packetHeaderTypeIsHidden; }
            set
            {
                if (value != packetHeaderTypeIsHidden)
                {
                    packetHeaderTypeIsHidden = value;
                    this.OnPropertyChanged(() => this.PacketHeaderType_IsHidden_);
                }

            }
        }

        // Packet Header FLOW bit
        [ReNaming(DisplayedText = "Packet Flow")]
        [XmlIgnore]
        public string PacketHeaderFlowBit
        {
            get { return packetHeaderFlowBit; }
            // The flow bit follows the same pattern: the emptiness rule here, then the standard
            // rule in Update.
            private set
            {
                if (value == string.Empty)
                {
                    this.PacketHeaderFlowBit_IsHidden_ = true;
                }
                else
                {
                    this.PacketHeaderFlowBit_IsHidden_ = false;
                }
                if (packetHeaderFlowBit != value)
                {
                    packetHeaderFlowBit = value;
                    this.OnPropertyChanged(() => this.PacketHeaderFlowBit);
                }
            }
        }
        [DoNotDisplay]
        [XmlIgnore]
        public bool PacketHeaderFlowBit_IsHidden_
        {
            get { return packetHeaderFlowBitIsHidden; }
            set
            {
                if (value != packetHeaderFlowBitIsHidden)
                {
                    packetHeaderFlowBitIsHidden = value;
                    this.OnPropertyChanged(() => this.PacketHeaderFlowBit_IsHidden_);
                }

            }
        }

        // Packet Header ARQN bit
        [XmlIgnore]
        [ReNaming(DisplayedText = "Packet Arqn")]
        public string PacketArqnBit
        {
            get { return packetArqnBit; }
            // The ARQN bit is stored raw; any 0 or 1 text, or the placeholder, is shown without
            // interpretation.
            private set
            {
                if (value == string.Empty)
                {
                    this.PacketArqnBit_IsHidden_ = true;
                }
                else
                {
                    this.PacketArqnBit_IsHidden_ = false;
                }
                if (packetArqnBit != value)
                {
                    packetArqnBit = value;
                    this.OnPropertyChanged(() => this.PacketArqnBit);
                }
            }
        }
        [XmlIgnore]
        [DoNotDisplay]
        public bool PacketArqnBit_IsHidden_
        {
            get { return packetArqnBitIsHidden; }
            set
            {
                if (value != packetArqnBitIsHidden)
                {
                    packetArqnBitIsHidden = value;
                    this.OnPropertyChanged(() => this.PacketArqnBit_IsHidden_);
                }

            }
        }

        // Packet Header SEQN bit
        [ReNaming(DisplayedText = "Packet Seqn")]
        [XmlIgnore]
        public string PacketHeaderSeqnBit
        {
            get { return packetHeaderSeqnBit; }
            private set
            {
                if (value == string.Empty)
                {
                    this.PacketHeaderSeqnBit_IsHidden_ = true;
                }
                else
                {
                    this.PacketHeaderSeqnBit_IsHidden_ = false;
                }
                if (packetHeaderSeqnBit != value)
                {
                    packetHeaderSeqnBit = value;
                    this.OnPropertyChanged(() => this.PacketHeaderSeqnBit);
                }
            }
        }
        [DoNotDisplay]
        [XmlIgnore]
        public bool PacketHeaderSeqnBit_IsHidden_
        {
            get { return packetHeaderSeqnBitIsHidden; }
            set
            {
                if (value != packetHeaderSeqnBitIsHidden)
                {
                    packetHeaderSeqnBitIsHidden = value;
                    this.OnPropertyChanged(() => this.PacketHeaderSeqnBit_IsHidden_);
                }

            }
        }

        // Packet Header HEC
        [ReNaming(DisplayedText = "Packet HEC")]
        [XmlIgnore]
        public string PacketHeaderHec
        {
            // Always prefixes 0x and upper-cases the stored text, with no check that it is
            // hexadecimal. For example, "3f" reads as "0x3F", the placeholder reads as "0x----",
            // and an empty value after Clear reads as "0x" while its hidden flag is true.
            get { return string.Format("0x{0}", packetHeaderHec.ToUpper()); }
            private set
            {
                if (value == string.Empty)
                {
                    this.PacketHeaderHec_IsHidden_ = true;
                }
                else
                {
                    this.PacketHeaderHec_IsHidden_ = false;
                }
                // The value is compared and stored without the prefix, so the prefix is added only
                // on read and never doubles through repeated updates.
                if (packetHeaderHec != value)
                {
                    
                    packetHeaderHec = value;
                    this.OnPropertyChanged(() => this.PacketHeaderHec);
                }
            }
        }
        [XmlIgnore]
        [DoNotDisplay]
        public bool PacketHeaderHec_IsHidden_
        {
            get { return packetHeaderHecIsHidden; }
            set
            {
                if (value != packetHeaderHecIsHidden)
                {
                    packetHeaderHecIsHidden = value;
                    this.OnPropertyChanged(() => this.PacketHeaderHec_IsHidden_);
                }

            }
        }

        // Payload Header LLID
        [ReNaming(DisplayedText = "Payload LLID")]
        [XmlIgnore]
        public string PayloadHeaderLLID
        {
            get { return payloadHeaderLLID; }
            // The LLID is shown as received, with no mapping to a name, unlike the packet type
            // code.
            private set
            {
                if (value == string.Empty)
                {
                    this.PayloadHeaderLLID_IsHidden_ = true;
                }
                else
                {
                    this.PayloadHeaderLLID_IsHidden_ = false;
                }
                if (payloadHeaderLLID != value)
                {
                    payloadHeaderLLID = value;
                    this.OnPropertyChanged(() => this.PayloadHeaderLLID);
                }
            }
        }
        [XmlIgnore]
        [DoNotDisplay]
        public bool PayloadHeaderLLID_IsHidden_
        {
            get { return payloadHeaderLLIDIsHidden; }
            set
            {
                if (value != payloadHeaderLLIDIsHidden)
                {
                    payloadHeaderLLIDIsHidden = value;
                    this.OnPropertyChanged(() => this.PayloadHeaderLLID_IsHidden_);
                }

            }
        }

        // Payload Header Flow
        [ReNaming(DisplayedText = "Payload Flow")]
        [XmlIgnore]
        public string PayloadHeaderFlow
        {
            get { return payloadHeaderFlow; }
            private set
            {
                if (value == string.Empty)
                {
                    this.PayloadHeaderFlow_IsHidden_ = true;
                }
                else
                {
                    this.PayloadHeaderFlow_IsHidden_ = false;
                }
                if (payloadHeaderFlow != value)
                {
                    payloadHeaderFlow = value;
                    this.OnPropertyChanged(() => this.PayloadHeaderFlow);
                }
            }
        }
        [DoNotDisplay]
        [XmlIgnore]
        public bool PayloadHeaderFlow_IsHidden_
        {
            get { return payloadHeaderFlowIsHidden; }
            set
            {
                if (value != payloadHeaderFlowIsHidden)
                {
                    payloadHeaderFlowIsHidden = value;
                    this.OnPropertyChanged(() => this.PayloadHeaderFlow_IsHidden_);
                }

            }
        }

        // BLE Data Rate
        [ReNaming(DisplayedText = "BLE Data Rate")]
        [XmlIgnore]
        public string BleDataRate
        {
            get { return bleDataRate; }
            // The value is set for every standard, but Update shows it only when the standard is
            // Low Energy, whatever the text.
            private set
            {
                if (value == string.Empty)
                {
                    this.BleDataRate_IsHidden_ = true;
                }
                else
                {
                    this.BleDataRate_IsHidden_ = false;
                }
                if (bleDataRate != value)
                {
                    bleDataRate = value;
                    this.OnPropertyChanged(() => this.BleDataRate);
                }
            }
        }
        [XmlIgnore]
        [DoNotDisplay]
        public bool BleDataRate_IsHidden_
        {
            get { return bleDataRateIsHidden; }
            set
            {
                if (value != bleDataRateIsHidden)
                {
                    bleDataRateIsHidden = value;
                    this.OnPropertyChanged(() => this.BleDataRate_IsHidden_);
                }
            }
        }

        // BLR Coding Scheme
        [ReNaming(DisplayedText = "BLR Coding Scheme")]
        [XmlIgnore]
        public string BlrCodingScheme
        {
            get { return blrCodingScheme; }
            // Even a non-empty coding scheme is hidden unless Update sees Low Energy and the
            // packet type is exactly "BLR".
            private set
            {
                if (value == string.Empty)
                {
                    this.BlrCodingScheme_IsHidden_ = true;
                }
                else
                {
                    this.BlrCodingScheme_IsHidden_ = false;
                }
                if (blrCodingScheme != value)
                {
                    blrCodingScheme = value;
                    this.OnPropertyChanged(() => this.BlrCodingScheme);
                }
            }
        }
        [DoNotDisplay]
        [XmlIgnore]
        public bool BlrCodingScheme_IsHidden_
        {
            get { return blrCodingSchemeIsHidden; }
            set
            {
                if (value != blrCodingSchemeIsHidden)
                {
                    blrCodingSchemeIsHidden = value;
                    this.OnPropertyChanged(() => this.BlrCodingScheme_IsHidden_);
                }
            }
        }

        // BLR Coding Indicator
        [XmlIgnore]
        [ReNaming(DisplayedText = "BLR Coding Indicator")]
        public string BlrCodingIndicator
        {
            get { return blrCodingIndicator; }
            private set
            {
                if (value == string.Empty)
                {
                    this.BlrCodingIndicator_IsHidden_ = true;
                }
                else
                {
                    this.BlrCodingIndicator_IsHidden_ = false;
                }
                if (blrCodingIndicator != value)
                {
                    blrCodingIndicator = value;
                    this.OnPropertyChanged(() => this.BlrCodingIndicator);
                }
            }
        }
        [DoNotDisplay]
        [XmlIgnore]
        public bool BlrCodingIndicator_IsHidden_
        {
            get { return blrCodingIndicatorIsHidden; }
            set
            {
                if (value != blrCodingIndicatorIsHidden)
                {
                    blrCodingIndicatorIsHidden = value;
                    this.OnPropertyChanged(() => this.BlrCodingIndicator_IsHidden_);
                }
            }
        }

        // CRC Status
        [ReNaming(DisplayedText = "CRC Status")]
        public string CRCStatus
        {
            get { return crcStatus; }
            // This uses the same rule that an empty value hides the field, but Update never
            // overrides this flag. CRC status therefore stays visible for every standard whenever
            // its value is non-empty, including the placeholder.
            private set
            {
                if (value == string.Empty)
                {
                    this.CRCStatus_IsHidden_ = true;
                }
                else
                {
                    this.CRCStatus_IsHidden_ = false;
                }
                if (crcStatus != value)
                {
                    crcStatus = value;
                    this.OnPropertyChanged(() => this.CRCStatus);
                }
            }
        }
        [DoNotDisplay]
        public bool CRCStatus_IsHidden_
        {
            get { return crcStatusIsHidden; }
            set
            {
                if (value != crcStatusIsHidden)
                {
                    crcStatusIsHidden = value;
                    this.OnPropertyChanged(() => this.CRCStatus_IsHidden_);
                }
            }
        }

        // CTE Time
        [ReNaming(DisplayedText = "CTE Time")]
        public string CTETime
        {
            get { return cteTime; }
            // Unlike the other setters, this one leaves the hidden flag alone, so emptying the
            // value does not hide it. Visibility comes only from the rule in Update, which runs
            // only when the version check passes.
            private set
            {
                if (cteTime != value)
                {
                    cteTime = value;
                    this.OnPropertyChanged(() => this.CTETime);
                }
            }
        }
        [DoNotDisplay]
        public bool CTETime_IsHidden_
        {
            get { return cteTimeIsHidden; }
            set
            {
                if (value != cteTimeIsHidden)
                {
                    cteTimeIsHidden = value;
                    this.OnPropertyChanged(() => this.CTETime_IsHidden_);
                }
            }
        }

        // CTE Type
        [ReNaming(DisplayedText = "CTE Type")]
        public string CTEType
        {
            get { return cteType; }
            // As with CTETime, only Update's CTE rule changes this field's flag; assigning a
            // value, even an empty one, never does.
            private set
            {
                if (cteType != value)
                {
                    cteType = value;
                    this.OnPropertyChanged(() => this.CTEType);
                }
            }
        }
        [DoNotDisplay]
        public bool CTEType_IsHidden_
        {
            get { return cteTypeIsHidden; }
            set
            {
                if (value != cteTypeIsHidden)
                {
                    cteTypeIsHidden = value;
                    this.OnPropertyChanged(() => this.CTEType_IsHidden_);
                }
            }
        }

        /// <summary>
        /// All values must be assigned before the hidden flags. Each setter first derives its flag
        /// from emptiness, and the later block replaces those flags by standard, so swapping the
        /// two blocks would let emptiness decide visibility instead. The argument and every string
        /// read from it must be non-null, because GetValueToDisplay trims each one.
        /// </summary>
        public void Update(AutoIdInformationBluetooth bluetoothAutoIdInfo)
        {
            this.PacketHeaderLTAddress = this.GetValueToDisplay(bluetoothAutoIdInfo.PacketHeaderLTAddress);
            this.PacketHeaderType = this.GetValueToDisplay(bluetoothAutoIdInfo.PacketHeaderType);
            this.PacketHeaderFlowBit = this.GetValueToDisplay(bluetoothAutoIdInfo.PacketHeaderFlowBit);
            this.PacketArqnBit = this.GetValueToDisplay(bluetoothAutoIdInfo.PacketArqnBit);
            this.PacketHeaderSeqnBit = this.GetValueToDisplay(bluetoothAutoIdInfo.PacketHeaderSeqnBit);
            this.PacketHeaderHec = this.GetValueToDisplay(bluetoothAutoIdInfo.PacketHeaderHec);

            this.PayloadHeaderLLID = this.GetValueToDisplay(bluetoothAutoIdInfo.PayloadHeaderLLID);
            this.PayloadHeaderFlow = this.GetValueToDisplay(bluetoothAutoIdInfo.PayloadHeaderFlow);

            this.BleDataRate = this.GetValueToDisplay(bluetoothAutoIdInfo.BleDataRate);
            this.BlrCodingScheme = this.GetValueToDisplay(bluetoothAutoIdInfo.BlrCodingScheme);
            this.BlrCodingIndicator = this.GetValueToDisplay(bluetoothAutoIdInfo.BlrCodingIndicator);

            this.CRCStatus = this.GetValueToDisplay(bluetoothAutoIdInfo.CRCStatus);

            // This number gates the CTE pair. Below 20060, neither CTE value nor its flag is
            // touched, so both keep what they held before; from construction that is an empty
            // string with the flag true.
            int nWLANSTATSRWVERS = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            if (nWLANSTATSRWVERS >= 20060)
            {
                this.CTETime = this.GetValueToDisplay(bluetoothAutoIdInfo.CTETime);
                this.CTEType = this.GetValueToDisplay(bluetoothAutoIdInfo.CTEType);
            }

            // Touch the at-Runtime elements for Bluetooth
            this.PacketHeaderLTAddress_IsHidden_ = IsBluetoothLowEnergy(bluetoothAutoIdInfo.AutoIdStandard);
            // These eight classic header and payload fields, together with the LT_ADDR line above,
            // are hidden exactly when the standard is Bluetooth Low Energy. For any other standard
            // they are shown, even if their value is empty.
            this.PacketHeaderType_IsHidden_ = IsBluetoothLowEnergy(bluetoothAutoIdInfo.AutoIdStandard);
            this.PacketHeaderFlowBit_IsHidden_ = IsBluetoothLowEnergy(bluetoothAutoIdInfo.AutoIdStandard);
            this.PacketArqnBit_IsHidden_ = IsBluetoothLowEnergy(bluetoothAutoIdInfo.AutoIdStandard);
            this.PacketHeaderSeqnBit_IsHidden_ = IsBluetoothLowEnergy(bluetoothAutoIdInfo.AutoIdStandard);
            this.PacketHeaderHec_IsHidden_ = IsBluetoothLowEnergy(bluetoothAutoIdInfo.AutoIdStandard);

            this.PayloadHeaderLLID_IsHidden_ = IsBluetoothLowEnergy(bluetoothAutoIdInfo.AutoIdStandard);
            this.PayloadHeaderFlow_IsHidden_ = IsBluetoothLowEnergy(bluetoothAutoIdInfo.AutoIdStandard);

            // The data rate follows the inverse rule: it is shown only for Low Energy and hidden
            // for every other standard.
            this.BleDataRate_IsHidden_ = IsBluetoothLowEnergy(bluetoothAutoIdInfo.AutoIdStandard) == false;
            // The coding fields need both Low Energy and a packet type of exactly "BLR". The
            // string comparison is ordinal and case-sensitive, so "blr" hides them. Example: Low
            // Energy with packet type "BLE" gives false || true, so the field is hidden.
            this.BlrCodingScheme_IsHidden_ =
                (IsBluetoothLowEnergy(bluetoothAutoIdInfo.AutoIdStandard) == false) ||
                (bluetoothAutoIdInfo.PacketType != "BLR");
            this.BlrCodingIndicator_IsHidden_ =
                (IsBluetoothLowEnergy(bluetoothAutoIdInfo.AutoIdStandard) == false) ||
                (bluetoothAutoIdInfo.PacketType != "BLR");

            // This reuses the number read earlier, so the CTE values and their flags are gated by
            // the same result.
            if (nWLANSTATSRWVERS >= 20060)
            {
                // The CTE fields are shown only for Low Energy with packet type "BLEC" or "2LEC".
                // For example, Low Energy with "BLR" gives false || (true && true), which hides
                // both CTE fields.
                this.CTETime_IsHidden_ =
                    (IsBluetoothLowEnergy(bluetoothAutoIdInfo.AutoIdStandard) == false) ||
                    ((bluetoothAutoIdInfo.PacketType != "BLEC") && (bluetoothAutoIdInfo.PacketType != "2LEC"));
                this.CTEType_IsHidden_ =
                    (IsBluetoothLowEnergy(bluetoothAutoIdInfo.AutoIdStandard) == false) ||
                    ((bluetoothAutoIdInfo.PacketType != "BLEC") && (bluetoothAutoIdInfo.PacketType != "2LEC"));
            }
        }

        /// <summary>
        /// Resets each value to the empty string. Through the setters, this hides every field
        /// except the CTE pair, whose setters do not touch their flags, so a CTE field shown by the
        /// last Update stays visible with an empty value. Afterwards PacketHeaderType reads as an
        /// empty string and PacketHeaderHec reads as "0x".
        /// </summary>
        public void Clear()
        {
            this.PacketHeaderLTAddress = string.Empty;
            this.PacketHeaderType = string.Empty;
            this.PacketHeaderFlowBit = string.Empty;
            this.PacketArqnBit = string.Empty;
            this.PacketHeaderSeqnBit = string.Empty;
            this.PacketHeaderHec = string.Empty;

            this.PayloadHeaderLLID = string.Empty;
            this.PayloadHeaderFlow = string.Empty;

            this.BleDataRate = string.Empty;
            this.BlrCodingScheme = string.Empty;
            this.BlrCodingIndicator = string.Empty;

            this.CRCStatus = string.Empty;

            this.CTETime = string.Empty;
            this.CTEType = string.Empty;
        }

        /// <summary>
        /// Trims surrounding whitespace and maps the markers NAN and INVALID, in any letter case,
        /// to the four-dash placeholder; anything else passes through trimmed. For example, " nan "
        /// becomes "----" and " 5 " becomes "5". An all-whitespace input becomes the empty string,
        /// which the setters treat as hidden.
        /// </summary>
        public string GetValueToDisplay(string autoIdValue)
        {
            autoIdValue = autoIdValue.Trim();
            // The placeholder stands in for unusable readings so the field still shows something,
            // since only the empty string hides a field in the setters.
            if (string.Equals(autoIdValue, "NAN", StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(autoIdValue, "INVALID", StringComparison.OrdinalIgnoreCase))
            {
                return blankEntry;
            }

            return autoIdValue;
        }

        /// <summary>
        /// This is an exact enum comparison: every other WirelessStandard value counts as not Low
        /// Energy, which makes Update show the classic header fields and hide the data rate, coding
        /// and CTE fields.
        /// </summary>
        private bool IsBluetoothLowEnergy(WirelessStandard wirelessStandard)
        {
            return wirelessStandard == WirelessStandard.BluetoothLowEnergy;
        }
    }
}
