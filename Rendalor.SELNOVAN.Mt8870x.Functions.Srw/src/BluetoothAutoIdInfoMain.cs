/*
 * Holds the Bluetooth auto-identification values shown in the UI. For each displayed value it
 * keeps a hidden flag, which the setters derive from whether the value is empty. Update copies one
 * AutoIdInformationBluetooth result into the properties. It takes packet, payload type and payload
 * length from the IQ-data fields in Standard mode and from the plain fields in other modes, after
 * GetValueToDisplay turns "NAN" and "Invalid" into a dash placeholder. UpdateMode stores the mode
 * and clears every value, which also hides them. Each setter raises a change notification only
 * when the stored value actually differs.
 */
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;
using System;
using System.Xml.Serialization;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class BluetoothAutoIdInfoMain : BindableObject
    {
        #region private fields...
        private WirelessStandard autoIdWirelessStandard;
        private string bluetoothAddress = string.Empty;
        private string payloadType = string.Empty;
        private string packetType = string.Empty;
        private string payloadLength = string.Empty;
        /// <summary>
        /// GetValueToDisplay returns this placeholder for "NAN" or "Invalid" input; because it is
        /// not empty, a value replaced by it stays visible rather than hidden.
        /// </summary>
        private string blankEntry = "----";
        /// <summary>
        /// All four hidden flags start true to match the empty initial strings, so nothing shows
        /// until a non-empty value is set.
        /// </summary>
        private bool bluetoothAddressIsHidden = true;
        private bool payloadTypeIsHidden = true;
        private bool packetTypeIsHidden = true;
        private bool payloadLengthIsHidden = true;
        /// <summary>
        /// Holds the enum's zero value until UpdateMode is called; Update compares it with
        /// BluetoothMode.Standard to pick its source fields.
        /// </summary>
        private BluetoothMode currentMode;
        #endregion        

        #region properties...
        [ReNaming(DisplayedText = "Auto-ID Standard")]
        [XmlIgnore]
        public WirelessStandard AutoIdWirelessStandard
        {
            get { return autoIdWirelessStandard; }
            private set
            {
                if (autoIdWirelessStandard != value)
                {
                    autoIdWirelessStandard = value;
                    OnPropertyChanged(() => AutoIdWirelessStandard);
                }
            }
        }

        [ReNaming(DisplayedText = "Address (LAP)")]
        [XmlIgnore]
        public string BluetoothAddress
        {
            get
            {
                // The prefix and uppercasing are applied on every read while the field keeps the
                // raw text, so a stored "9e8b33" reads as "0x9E8B33".
                return string.Format("0x{0}", bluetoothAddress.ToUpper());
            }
            private set
            {
                // The hidden flag is set before the equality check, so it is updated even when the
                // value is unchanged; empty hides the value, and anything else, including the
                // placeholder, shows it.
                if (value == string.Empty)
                {
                    BluetoothAddress_IsHidden_ = true;
                }
                else
                {
                    BluetoothAddress_IsHidden_ = false;
                }
                // The value's notification fires only on an actual change, and after any
                // notification from the hidden flag.
                if (bluetoothAddress != value)
                {
                    bluetoothAddress = value;
                    OnPropertyChanged(() => BluetoothAddress);
                }
            }
        }

        [DoNotDisplay]
        [XmlIgnore]
        public bool BluetoothAddress_IsHidden_
        {
            get { return bluetoothAddressIsHidden; }
            private set
            {
                if (value != bluetoothAddressIsHidden)
                {
                    bluetoothAddressIsHidden = value;
                    OnPropertyChanged(() => BluetoothAddress_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Packet Type")]
        [XmlIgnore]
        public string PacketType
        {
            // The value is stored as given; only the read is uppercased.
            get { return packetType.ToUpper(); }
            private set
            {
                if (value == string.Empty)
                {
                    PacketType_IsHidden_ = true;
                }
                else
                {
                    PacketType_IsHidden_ = false;
                }
                if (packetType != value)
                {
                    packetType = value;
                    OnPropertyChanged(() => PacketType);
                }
            }
        }

        [DoNotDisplay]
        [XmlIgnore]
        public bool PacketType_IsHidden_
        {
            get { return packetTypeIsHidden; }
            private set
            {
                if (value != packetTypeIsHidden)
                {
                    packetTypeIsHidden = value;
                    OnPropertyChanged(() => PacketType_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Payload Type")]
        [XmlIgnore]
        public string PayloadType
        {
            get
            {
                // Known pattern names are compared case-insensitively and replaced by the
                // eight-character bit string written here, so "aahex" reads as "10101010"; any
                // other text is returned uppercased.
                if (payloadType.Equals("55HEX", StringComparison.OrdinalIgnoreCase))
                {
                    return "01010101";
                }
                else if (payloadType.Equals("AAHEX", StringComparison.OrdinalIgnoreCase))
                {
                    return "10101010";
                }
                else if (payloadType.Equals("ZEROFHEX", StringComparison.OrdinalIgnoreCase))
                {
                    return "00001111";
                }
                else if (payloadType.Equals("FZEROHEX", StringComparison.OrdinalIgnoreCase))
                {
                    return "11110000";
                }
                else if (payloadType.Equals("ONES", StringComparison.OrdinalIgnoreCase))
                {
                    return "11111111";
                }
                else if (payloadType.Equals("ZEROS", StringComparison.OrdinalIgnoreCase))
                {
                    return "00000000";
                }
                else
                {
                    return payloadType.ToUpper();
                }
            }
            private set
            {
                // Trimming happens before the empty test, so a whitespace-only value hides the
                // field; a null value throws here.
                value = value.Trim();
                if (value == string.Empty)
                {
                    PayloadType_IsHidden_ = true;
                }
                else
                {
                    PayloadType_IsHidden_ = false;
                }
                if (payloadType != value)
                {
                    payloadType = value;
                    OnPropertyChanged(() => PayloadType);
                }
            }
        }

        [XmlIgnore]
        [DoNotDisplay]
        public bool PayloadType_IsHidden_
        {
            get { return payloadTypeIsHidden; }
            private set
            {
                if (value != payloadTypeIsHidden)
                {
                    payloadTypeIsHidden = value;
                    OnPropertyChanged(() => PayloadType_IsHidden_);
                }
            }
        }

        [ReNaming(DisplayedText = "Payload Length")]
        [XmlIgnore]
        public string PayloadLength
        {
            get
            {
                // A unit suffix is added on read while the field holds only the number text, so
                // "27" reads as "27 bytes".
                return string.Format("{0} bytes", payloadLength);
            }
            private set
            {
                if (value == string.Empty)
                {
                    PayloadLength_IsHidden_ = true;
                }
                else
                {
                    PayloadLength_IsHidden_ = false;
                }
                if (payloadLength != value)
                {
                    payloadLength = value;
                    OnPropertyChanged(() => PayloadLength);
                }
            }
        }

        [XmlIgnore]
        [DoNotDisplay]
        public bool PayloadLength_IsHidden_
        {
            get { return payloadLengthIsHidden; }
            private set
            {
                if (value != payloadLengthIsHidden)
                {
                    payloadLengthIsHidden = value;
                    OnPropertyChanged(() => PayloadLength_IsHidden_);
                }
            }
        }
        #endregion

        #region public methods...
        /// <summary>
        /// The argument and each string field it supplies must be non-null, because
        /// GetValueToDisplay trims them. The standard and the address always come from the same
        /// fields; the other three come from the IQ-data variants only when the stored mode is
        /// Standard.
        /// </summary>
        public void Update(AutoIdInformationBluetooth bluetoothAutoIdInfo)
        {
            AutoIdWirelessStandard = bluetoothAutoIdInfo.AutoIdStandard;
            BluetoothAddress = GetValueToDisplay(bluetoothAutoIdInfo.BluetoothAddress);
            if (currentMode == BluetoothMode.Standard)
            {
                PacketType = GetValueToDisplay(bluetoothAutoIdInfo.PacketTypeFromIqData);
                PayloadType = GetValueToDisplay(bluetoothAutoIdInfo.PayloadTypeFromIqData);
                PayloadLength = GetValueToDisplay(bluetoothAutoIdInfo.PayloadLengthFromIqData);
            }
            else
            {
                PacketType = GetValueToDisplay(bluetoothAutoIdInfo.PacketType);
                PayloadType = GetValueToDisplay(bluetoothAutoIdInfo.PayloadType);
                PayloadLength = GetValueToDisplay(bluetoothAutoIdInfo.PayloadLength);
            }
        }

        /// <summary>
        /// Setting each string to empty also sets its hidden flag to true, so clearing hides every
        /// value in the view.
        /// </summary>
        public void Clear()
        {
            AutoIdWirelessStandard = WirelessStandard.None;
            BluetoothAddress = string.Empty;
            PayloadType = string.Empty;
            PayloadLength = string.Empty;
            PacketType = string.Empty;
        }

        /// <summary>
        /// The mode is stored first so that the next Update reads from the matching fields;
        /// clearing keeps values read under the previous mode from staying on display.
        /// </summary>
        public void UpdateMode(BluetoothMode mode)
        {
            currentMode = mode;
            Clear();
        }
        #endregion

        #region private methods...
        private string GetValueToDisplay(string autoIdValue)
        {
            // The value is trimmed before the comparison, so " nan " also becomes the placeholder;
            // any other value is returned trimmed but otherwise unchanged.
            autoIdValue = autoIdValue.Trim();
            if (autoIdValue.Equals("NAN", StringComparison.OrdinalIgnoreCase) || autoIdValue.Equals("Invalid", StringComparison.OrdinalIgnoreCase))
            {
                return blankEntry;
            }
            else
            {
                return autoIdValue;
            }
        }
        #endregion
    }
}
