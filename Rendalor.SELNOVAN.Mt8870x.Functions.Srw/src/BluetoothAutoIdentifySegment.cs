/*
 * Configures a capture segment that identifies Bluetooth and Bluetooth Low Energy packets and runs
 * a fixed set of measurements on them. The constructor registers the measurements in a set order,
 * adding the AoD Tx power stability measurement only when the option check returns 20060 or more.
 * ReadAutoIdentifySettings fetches identification info for a segment or a single packet into the
 * main and extra info objects, and the typed properties map that info's strings to packet, payload
 * and coding-scheme enums. Mode is kept locally with a changed flag: ReadSettings reads it from
 * the instrument, and ApplySettings writes it back after the base settings.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;
    using System;
    using System.Xml.Serialization;

    [SegmentTypeInfo("Bluetooth Auto-ID", WirelessStandard.BT_Auto)]
    public class BluetoothAutoIdentifySegment : CapturePacketSegment
    {
        /// <summary>
        /// Selected Bluetooth mode. The Mode setter is the path that keeps modeUpdated and both
        /// info objects in step with it.
        /// </summary>
        private BluetoothMode mode;
        /// <summary>
        /// Set when Mode takes a new value and cleared by ResetSettingsChangedFlags after
        /// ReadSettings and ApplySettings. While it is set, ApplySettings writes the mode even
        /// without forceUpdate.
        /// </summary>
        private bool modeUpdated;
        /// <summary>
        /// Identification result whose standard, packet type, payload type and payload length
        /// strings feed CurrentStandard and the typed properties below. ReadAutoIdentifySettings
        /// refills it, and the Mode setter passes it each new mode.
        /// </summary>
        private BluetoothAutoIdInfoMain mainBluetoothAutoIdInfo = new BluetoothAutoIdInfoMain();
        /// <summary>
        /// Further identification details, including the coding scheme text read by
        /// BlrCodingScheme. It is cleared whenever Mode changes or a standard other than Bluetooth
        /// or Low Energy is identified.
        /// </summary>
        private BluetoothAutoIdInfoExtra extraBluetoothAutoIdInfo = new BluetoothAutoIdInfoExtra();
        private const BluetoothMode DefaultMode = BluetoothMode.Standard;
        private const int transmitPowerItem = 0;
        private const int aodItem = 3;

        public BluetoothAutoIdentifySegment()
        {
        }

        /// <summary>
        /// Passes false as the base's addGates argument. ApplySettings depends on the registration
        /// order below: index 0 is the transmit power measurement and index 3 the AoD Tx power
        /// stability measurement.
        /// </summary>
        public BluetoothAutoIdentifySegment(Rendalor.SELNOVAN.Mt8870x.Driver.Srw.Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container) : base(mt8870xSrw, mt8870xOptions, container, false)
        {
            // The option value is read once here. ApplySettings repeats the same 20060 check
            // before it touches index 3.
            int num = Rendalor.SELNOVAN.SRWireless.Common.WlanSTATSRWVERS.OptionCheckTB_160MHz();
            base.AddMeasurement(new BtAutoIdTransmitPowerMeasurement(mt8870xSrw, this));
            base.AddMeasurement(new BtAutoIdPowerBurstProfileMeasurement(mt8870xSrw, this));
            base.AddMeasurement(new BtEdrRelativePowerMeasurement(mt8870xSrw, this));
            if (num >= 20060)
            {
                // Added fourth, after the three measurements above, which gives it the index 3
                // used by ApplySettings and AoDTxPowerStabilityCheck_And_Add. When the check
                // fails, the modulation measurement takes index 3 instead.
                base.AddMeasurement(new BtAutoIdAoDTxPowerStabilityMeasurement(mt8870xSrw, this));
            }
            base.AddMeasurement(new BtAutoIdModulationMeasurement(mt8870xSrw, this));
            base.AddMeasurement(new BtIcftMeasurement(mt8870xSrw, this));
            base.AddMeasurement(new BtAutoIdCarrierDriftMeasurement(mt8870xSrw, this));
            base.AddMeasurement(new BtAutoIdFrequencyDeviationProfileMeasurement(mt8870xSrw, this));
            base.AddMeasurement(new BtEyeDiagramMeasurement(mt8870xSrw, this));
            base.AddMeasurement(new BtEdrModulationMeasurement(mt8870xSrw, this));
            base.AddMeasurement(new BtEdrDifferentialPhaseEncodingMeasurement(mt8870xSrw, this));
            base.AddMeasurement(new BtEdrConstellationMeasurement(mt8870xSrw, this));
            base.AddMeasurement(new BtEdrDevmPerSymbolMeasurement(mt8870xSrw, this));
            base.AddMeasurement(new BtEdrVectorDiagramMeasurement(mt8870xSrw, this));
            base.AddMeasurement(new BtAdjacentChannelPowerMeasurement(mt8870xSrw, this));
            base.AddMeasurement(new BtInBandSpuriousMeasurement(mt8870xSrw, this));
            base.AddMeasurement(new BleInBandEmissionsMeasurement(mt8870xSrw, this));
            base.AddMeasurement(new BtBr20dBBandwidthMeasurement(mt8870xSrw, this));
            base.AddMeasurement(new BtFrequencyRangeMeasurement(mt8870xSrw, this));
            base.AddMeasurement(new BtSpectralProfileMeasurement(mt8870xSrw, this));
        }

        public Rendalor.SELNOVAN.SRWireless.Common.BluetoothMode Mode
        {
            get
            {
                return this.mode;
            }
            set
            {
                // Assigning the current value does nothing, so repeating it sets no flag, raises
                // no event and leaves both info objects untouched.
                if (this.mode != value)
                {
                    this.mode = value;
                    this.modeUpdated = true;
                    // The event is raised before the main info is updated and the extra info
                    // cleared. A handler that reads those objects at this point still sees the
                    // previous identification.
                    base.OnPropertyChanged<Rendalor.SELNOVAN.SRWireless.Common.BluetoothMode>(() => this.Mode);
                    this.mainBluetoothAutoIdInfo.UpdateMode(this.mode);
                    // The extra details describe the previous mode, so they are dropped until the
                    // next ReadAutoIdentifySettings refills them.
                    this.extraBluetoothAutoIdInfo.Clear();
                }
            }
        }

        [DoNotDisplay]
        public override Rendalor.SELNOVAN.SRWireless.Common.WirelessStandard CurrentStandard
        {
            get
            {
                // Follows the last identification, not the Mode setting. The packet-type
                // properties and ReadAutoIdentifySettings branch on this value.
                return this.mainBluetoothAutoIdInfo.AutoIdWirelessStandard;
            }
        }

        public BluetoothAutoIdInfoMain MainAutoIdInformation_BorderLess_
        {
            get
            {
                return this.mainBluetoothAutoIdInfo;
            }
        }

        [ReNaming(DisplayedText="Auto-ID Information")]
        public BluetoothAutoIdInfoExtra ExtraAutoIdInformation
        {
            get
            {
                return this.extraBluetoothAutoIdInfo;
            }
        }

        [XmlIgnore, DoNotDisplay]
        public string PacketType
        {
            get
            {
                // Upper-cased so the comparisons in BluetoothPacketType and BlePacketType ignore
                // the case held in the info object; for example, "2dh3" maps the same way as
                // "2DH3".
                return this.mainBluetoothAutoIdInfo.PacketType.ToUpper();
            }
        }

        [XmlIgnore, DoNotDisplay]
        public string PayloadType
        {
            get
            {
                // Upper-cased for the same reason, so "prbs9" still matches "PRBS9" in
                // BluetoothPayloadType.
                return this.mainBluetoothAutoIdInfo.PayloadType.ToUpper();
            }
        }

        [DoNotDisplay, XmlIgnore]
        public Rendalor.SELNOVAN.SRWireless.Common.BluetoothPayloadType BluetoothPayloadType
        {
            get
            {
                // Prbs9 is also the result for any text not matched below, such as "01010101" or
                // an empty string.
                BluetoothPayloadType type = BluetoothPayloadType.Prbs9;
                string payloadType = this.PayloadType;
                if (payloadType != null)
                {
                    if (!(payloadType == "10101010"))
                    {
                        if (payloadType == "11110000")
                        {
                            type = BluetoothPayloadType.F0Hex;
                        }
                        else if (payloadType == "PRBS9")
                        {
                            type = BluetoothPayloadType.Prbs9;
                        }
                        else if (payloadType == "00000000")
                        {
                            type = BluetoothPayloadType.Zeros;
                        }
                        else if (payloadType == "11111111")
                        {
                            type = BluetoothPayloadType.Ones;
                        }
                    }
                    else
                    {
                        type = BluetoothPayloadType.AaHex;
                    }
                }
                return type;
            }
        }

        [XmlIgnore, DoNotDisplay]
        public int PayloadLength
        {
            get
            {
                // The info text carries a unit suffix: "37 bytes" becomes "37" and parses to 37.
                // Text that is not an integer once the suffix is removed makes int.Parse throw a
                // FormatException.
                return int.Parse(this.mainBluetoothAutoIdInfo.PayloadLength.Replace(" bytes", string.Empty));
            }
        }

        [DoNotDisplay, XmlIgnore]
        public Rendalor.SELNOVAN.SRWireless.Common.BluetoothPacketType BluetoothPacketType
        {
            get
            {
                // Dh1 is returned when the identified standard is not Bluetooth, and also for any
                // packet text other than the nine names matched below.
                BluetoothPacketType invalid = BluetoothPacketType.Dh1;
                if (this.CurrentStandard == WirelessStandard.Bluetooth)
                {
                    string packetType = this.PacketType;
                    if (packetType != null)
                    {
                        if (!(packetType == "DH1"))
                        {
                            if (packetType == "DH3")
                            {
                                invalid = BluetoothPacketType.Dh3;
                            }
                            else if (packetType == "DH5")
                            {
                                invalid = BluetoothPacketType.Dh5;
                            }
                            else if (packetType == "2DH1")
                            {
                                invalid = BluetoothPacketType.Edr2dh1;
                            }
                            else if (packetType == "2DH3")
                            {
                                invalid = BluetoothPacketType.Edr2dh3;
                            }
                            else if (packetType == "2DH5")
                            {
                                invalid = BluetoothPacketType.Edr2dh5;
                            }
                            else if (packetType == "3DH1")
                            {
                                invalid = BluetoothPacketType.Edr3dh1;
                            }
                            else if (packetType == "3DH3")
                            {
                                invalid = BluetoothPacketType.Edr3dh3;
                            }
                            else if (packetType == "3DH5")
                            {
                                invalid = BluetoothPacketType.Edr3dh5;
                            }
                        }
                        else
                        {
                            invalid = BluetoothPacketType.Dh1;
                        }
                    }
                }
                return invalid;
            }
        }

        [DoNotDisplay, XmlIgnore]
        public Rendalor.SELNOVAN.SRWireless.Common.BlePacketType BlePacketType
        {
            get
            {
                // B1LE is returned when the standard is not Bluetooth Low Energy and for any
                // unmatched text. Note that "BLEC" maps to B1LEC, not to a BLEC-named value.
                BlePacketType le = BlePacketType.B1LE;
                if (this.CurrentStandard == WirelessStandard.BluetoothLowEnergy)
                {
                    string packetType = this.PacketType;
                    if (packetType == null)
                    {
                        return le;
                    }
                    if (packetType != "2LE")
                    {
                        if (packetType == "BLR")
                        {
                            return BlePacketType.BLR;
                        }
                        if (packetType == "BLEC")
                        {
                            return BlePacketType.B1LEC;
                        }
                        if (packetType == "2LEC")
                        {
                            return BlePacketType.B2LEC;
                        }
                        return le;
                    }
                    le = BlePacketType.B2LE;
                }
                return le;
            }
        }

        [DoNotDisplay, XmlIgnore]
        public Rendalor.SELNOVAN.SRWireless.Common.BleLRCodingScheme BlrCodingScheme
        {
            get
            {
                // Exact, case-sensitive comparison on the extra info text, which is not
                // upper-cased: only "S8" gives S8, and "s8" or any other text gives S2.
                if (this.ExtraAutoIdInformation.BlrCodingScheme == "S8")
                {
                    return BleLRCodingScheme.S8;
                }
                return BleLRCodingScheme.S2;
            }
        }

        [DoNotDisplay, XmlIgnore]
        public override string Error
        {
            get
            {
                // The base message already has its trailing line breaks trimmed, and exactly one
                // "\r\n" is appended here. An empty base message yields an empty string.
                string str = string.Empty;
                string str2 = base.Error;
                if (!string.IsNullOrEmpty(str2))
                {
                    object obj2 = str;
                    str = string.Concat(new object[] { obj2, str2, "\r\n" });
                }
                return str;
            }
        }

        /// <summary>
        /// Adds the AoD Tx power stability measurement when the option allows it (20060 or higher, as in
        /// the constructor) and the segment lacks it, at index 3 where ApplySettings looks for it.
        /// </summary>
        public void AoDTxPowerStabilityCheck_And_Add()
        {
            if (WlanSTATSRWVERS.OptionCheckTB_160MHz() >= 20060)
            {
                AddMeasurementIfMissing(3, new BtAutoIdAoDTxPowerStabilityMeasurement(Mt8870xSrw, this));
            }
        }

        public override void ReadSettings()
        {
            base.ReadSettings();
            // Goes through the Mode setter so both info objects follow the instrument's mode. The
            // flag this sets is cleared on the next line, so a plain read never counts as a change
            // to write back.
            this.Mode = base.Mt8870xSrw.Config.SRWireless.Bt.Mode;
            this.ResetSettingsChangedFlags();
        }

        public override void ReadAutoIdentifySettings(int segmentIndex, int packetIndex)
        {
            AutoIdInformation information;
            // Packet index 0 asks for the whole segment's identification; any other index asks for
            // that one packet within the segment.
            if (packetIndex == 0)
            {
                information = base.Mt8870xSrw.Fetch.SRWireless.Segment.Information(segmentIndex, 0x1f);
            }
            else
            {
                information = base.Mt8870xSrw.Fetch.SRWireless.Packet.Information(segmentIndex, packetIndex, 0x1f);
            }
            // The cast yields null when the result is not Bluetooth information. It is used only
            // in the Bluetooth and Low Energy branch below.
            AutoIdInformationBluetooth bluetooth = information as AutoIdInformationBluetooth;
            switch (information.AutoIdStandard)
            {
                case WirelessStandard.Bluetooth:
                case WirelessStandard.BluetoothLowEnergy:
                    // Both info objects are updated before the notifications, because
                    // CurrentStandard and the typed properties read from them.
                    this.mainBluetoothAutoIdInfo.Update(bluetooth);
                    this.extraBluetoothAutoIdInfo.Update(bluetooth);
                    base.OnPropertyChanged<Rendalor.SELNOVAN.SRWireless.Common.WirelessStandard>(() => this.CurrentStandard);
                    base.OnPropertyChanged<Rendalor.SELNOVAN.SRWireless.Common.BluetoothPayloadType>(() => this.BluetoothPayloadType);
                    base.OnPropertyChanged<int>(() => this.PayloadLength);
                    // Branches on the standard just stored, so only the packet-type property that
                    // applies is announced. Low Energy announces BlePacketType, plus
                    // BlrCodingScheme when the packet is BLR; classic Bluetooth announces
                    // BluetoothPacketType.
                    if (this.CurrentStandard != WirelessStandard.Bluetooth)
                    {
                        base.OnPropertyChanged<Rendalor.SELNOVAN.SRWireless.Common.BlePacketType>(() => this.BlePacketType);
                        if (this.BlePacketType == BlePacketType.BLR)
                        {
                            base.OnPropertyChanged<Rendalor.SELNOVAN.SRWireless.Common.BleLRCodingScheme>(() => this.BlrCodingScheme);
                        }
                        break;
                    }
                    base.OnPropertyChanged<Rendalor.SELNOVAN.SRWireless.Common.BluetoothPacketType>(() => this.BluetoothPacketType);
                    break;

                default:
                    // Any other identified standard empties both info objects, and no property
                    // change is raised.
                    this.mainBluetoothAutoIdInfo.Clear();
                    this.extraBluetoothAutoIdInfo.Clear();
                    break;
            }
        }

        public override void ApplyDefaultSettings()
        {
            base.ApplyDefaultSettings();
        }

        public override void ApplySettings(bool forceUpdate)
        {
            int num = Rendalor.SELNOVAN.SRWireless.Common.WlanSTATSRWVERS.OptionCheckTB_160MHz();
            if (num >= 20060)
            {
                // Ties the two measurements together: both get ShareEnabled true when either one
                // is enabled. For example, transmit power off and AoD on sets both to true, while
                // both off sets both to false.
                this.Measurements[0].ShareEnabled = this.Measurements[0].Enabled || this.Measurements[3].Enabled;
                this.Measurements[3].ShareEnabled = this.Measurements[0].Enabled || this.Measurements[3].Enabled;
            }
            base.ApplySettings(forceUpdate);
            Rendalor.SELNOVAN.Mt8870x.Driver.Srw.SRWirelessConfig sRWireless = base.Mt8870xSrw.Config.SRWireless;
            // The mode is written after the base settings, and only when it changed since the last
            // read or apply or when forceUpdate is true.
            if (this.modeUpdated || forceUpdate)
            {
                sRWireless.Bt.Mode = this.Mode;
            }
            this.ResetSettingsChangedFlags();
        }

        private void ResetSettingsChangedFlags()
        {
            this.modeUpdated = false;
        }

        private void SetDefaultValues()
        {
            this.mode = Rendalor.SELNOVAN.SRWireless.Common.BluetoothMode.Standard;
        }
    }
}
