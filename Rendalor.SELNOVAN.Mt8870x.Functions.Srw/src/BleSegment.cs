/*
 * Holds the Bluetooth Low Energy capture settings for one segment and moves them between the
 * segment and Mt8870xSrw.Config.SRWireless. The constructor registers the BLE measurements, adding
 * the AoD Tx power stability measurement only when WlanSTATSRWVERS.OptionCheckTB_160MHz returns
 * 20060 or more. The same threshold gates the CTE settings in ReadSettings and ApplySettings. Each
 * property setter records a change flag and raises a notification. ReadSettings fills the
 * properties from the configuration and then clears the flags, while ApplySettings writes back
 * only flagged settings unless forced. Error and the string indexer expose the payload-length and
 * CTE-length range checks.
 */
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;
using System;
using System.Linq.Expressions;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.Mt8870x.Driver;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// Segment for Bluetooth Low Energy measurements.
    /// </summary>
    [SegmentTypeInfo("Bluetooth Low Energy", WirelessStandard.BluetoothLowEnergy)]
    public class BleSegment : BluetoothSegment
    {
        #region Member Fields

        /// <summary>
        /// SetDefaultValues writes these defaults straight into the backing fields in both
        /// constructors, so they set no change flag and raise no notification.
        /// </summary>
        private const BluetoothMode DefaultMode = BluetoothMode.Standard;
        private const BlePacketType DefaultPacketType = BlePacketType.B1LE;
        private const BluetoothPayloadType DefaultPayloadType = BluetoothPayloadType.Prbs9;
        private const BleLRCodingScheme DefaultBlrCodingScheme = BleLRCodingScheme.S2;
        private const BleCTEType DefaultBleCTEType = BleCTEType.AOA;
        private const Int32 DefaultBleCTELength = 2;

        /// <summary>
        /// The PayloadLength upper bound is 37 bytes, or 255 when the data-length extension option
        /// is on, as chosen in Initialize; the lower bound is 0, and the default of 37 sits at the
        /// normal maximum.
        /// </summary>
        private const int NormalMaxPayloadLength = 37;
        private const int ExtendedMaxPayloadLength = 255;
        private const int MinPayloadLength = 0;
        /// <summary>
        /// ValidateBleCTELength checks BleCTELength against the range 2 to 20, so the default of 2
        /// sits exactly at the minimum.
        /// </summary>
        private const int MinBleCTELength = 2;
        private const int MaxBleCTELength = 20;
        private const int DefaultPayloadLength = 37;

        private const int transmitPowerItem = 0;
        private const int aodItem = 2;

        /// <summary>
        /// Initialize sets this limit and ValidatePayloadLength reads it; it keeps its default of 0
        /// until Initialize runs.
        /// </summary>
        private int maxPayloadLength;

        /// <summary>
        /// Backing value for PacketType_IsHidden_, which starts as true.
        /// </summary>
        private bool PacketTypeIsHidden = true;

        /// <summary>
        /// Backing fields for the settings; the property setters compare before assigning, so only
        /// a real change marks the matching flag.
        /// </summary>
        BluetoothMode mode;
        BlePacketType packetType;
        BluetoothPayloadType payloadType;
        Int32 payloadLength;
        BleLRCodingScheme blrCodingScheme;
        BleCTEType bleCTEType;
        Int32 bleCTELength;

        // Used to detect setting changes
        bool modeUpdated = false;
        bool packetTypeUpdated = false;
        bool blecPacketTypeUpdated = false;
        bool payloadTypeUpdated = false;
        bool payloadLengthUpdated = false;
        bool blrCodingSchemeUpdated = false;
        bool bleCTETypeUpdated = false;
        Boolean bleCTELengthUpdated = false;

        #endregion

        #region Constructors

        /// <summary>
        /// The flags are cleared and the defaults are written to the fields, so no setting counts
        /// as changed before the first ApplySettings; no measurements are added in this
        /// constructor.
        /// </summary>
        public BleSegment()
        {
            ResetSettingsChangedFlags();
            SetDefaultValues();
        }

        public BleSegment(Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container)
            : base(mt8870xSrw, mt8870xOptions, container)
        {
            // The value is compared against 20060 here and in ReadSettings, ApplySettings and
            // AoDTxPowerStabilityCheck_And_Add; below that value the AoD measurement and the CTE
            // settings are left out.
            Int32 dataValue = WlanSTATSRWVERS.OptionCheckTB_160MHz();

            // Add supported measurements
            AddMeasurement(new BleTransmitPowerMeasurement(mt8870xSrw, this));
            AddMeasurement(new BlePowerBurstProfileMeasurement(mt8870xSrw, this));
            // ApplySettings reads Measurements[0] and Measurements[2] by position, so the order of
            // these AddMeasurement calls matters.
            if (dataValue >= 20060)
            {
                AddMeasurement(new BleAoDTxPowerStabilityMeasurement(mt8870xSrw, this));
            }
            AddMeasurement(new BleModulationMeasurement(mt8870xSrw, this));
            AddMeasurement(new BleCarrierDriftMeasurement(mt8870xSrw, this));
            AddMeasurement(new BtEyeDiagramMeasurement(mt8870xSrw, this));
            AddMeasurement(new BleFrequencyDeviationProfileMeasurement(mt8870xSrw, this));
            AddMeasurement(new BleInBandEmissionsMeasurement(mt8870xSrw, this));
            AddMeasurement(new BtSpectralProfileMeasurement(mt8870xSrw, this));

            // Clearing the flags before writing the defaults to the fields leaves a new segment
            // with nothing marked for update.
            ResetSettingsChangedFlags();
            SetDefaultValues();
        }

        #endregion

        #region Basic Frame Settings

        /// <summary>
        /// Gets or sets the BLE frame mode.
        /// </summary>
        public override BluetoothMode Mode
        {
            get { return mode; }
            set 
            {
                // Only a real change sets the flag and notifies, so assigning the current value
                // lets ApplySettings skip Mode unless forceUpdate is true; the other setters here
                // follow the same pattern.
                if (mode != value)
                {
                    mode = value;

                    modeUpdated = true;

                    this.OnPropertyChanged(() => Mode);
                }
            }
        }

        /// <summary>
        /// Gets or sets the BLE payload type.
        /// </summary>
        public override BluetoothPayloadType PayloadType
        {
            get { return payloadType; }
            set
            {
                if (payloadType != value)
                {
                    payloadType = value;

                    payloadTypeUpdated = true;

                    this.OnPropertyChanged(() => PayloadType);
                }
            }
        }
        #endregion

        #region LE Specific Settings

        /// <summary>
        /// Gets whether the packet type setting is hidden.
        /// </summary>
        [XmlIgnore, DoNotDisplay]
        public Boolean PacketType_IsHidden_
        {
            get { return PacketTypeIsHidden; }
            private set
            {
                if (value != PacketTypeIsHidden)
                {
                    PacketTypeIsHidden = value;
                    this.OnPropertyChanged(() => PacketType_IsHidden_);
                }
            }
        }

        /// <summary>
        /// Gets or sets a packet type that will be used in a BLE frame that is sent from the analyzer.
        /// </summary>
        public BlePacketType PacketType
        {
            get { return packetType; }
            set
            {
                if (packetType != value)
                {
                    packetType = value;

                    packetTypeUpdated = true;

                    this.OnPropertyChanged(() => PacketType);
                }
            }
        }

        /// <summary>
        /// Gets or sets the length of the data payload. Setting range [0 - 255].
        /// </summary>
        public Int32 PayloadLength
        {
            get { return payloadLength; }
            set
            {
                // Any value is accepted here; an out-of-range length is not rejected but is
                // reported through Error and the indexer via ValidatePayloadLength.
                if (payloadLength != value)
                {
                    payloadLength = value;

                    payloadLengthUpdated = true;

                    this.OnPropertyChanged(() => PayloadLength);
                }
            }
        }

        /// <summary>
        /// Gets or sets the coding scheme for BLE Long Range frames.
        /// </summary>
        public BleLRCodingScheme BlrCodingScheme
        {
            get { return blrCodingScheme; }
            set 
            {
                if (blrCodingScheme != value)
                {
                    blrCodingScheme = value;

                    blrCodingSchemeUpdated = true;

                    this.OnPropertyChanged(() => BlrCodingScheme);
                }
            }
        }

        /// <summary>
        /// Gets or sets the CTE (Constant Tone Extension ) type for BLE AoA packets.
        /// </summary>
        public BleCTEType BleCTEType
        {
            get { return bleCTEType; }
            set
            {
                if (bleCTEType != value)
                {
                    bleCTEType = value;

                    bleCTETypeUpdated = true;

                    this.OnPropertyChanged(() => BleCTEType);
                }
            }
        }

        /// <summary>
        /// Gets or sets the length of the Constant Tone Extension for BLE AoA/AoD.
        /// </summary>
        public Int32 BleCTELength
        {
            get { return bleCTELength; }
            set
            {
                // Any value is accepted; lengths outside 2 to 20 surface only through
                // ValidateBleCTELength.
                if (bleCTELength != value)
                {
                    bleCTELength = value;

                    bleCTELengthUpdated = true;

                    this.OnPropertyChanged(() => BleCTELength);
                }
            }
        }

        #endregion

        #region DataContainer Methods

        [XmlIgnore, DoNotDisplay]
        public override String Error
        {
            get
            {
                // Builds one message from the base error and both range checks, adding CRLF after
                // each non-empty part, so an all-valid segment yields an empty string; for
                // example, a PayloadLength of 300 against a 255 limit, with a valid CTE length and
                // no base error, gives the payload message plus CRLF.
                String result = String.Empty;

                String baseView = base.Error;
                if (String.IsNullOrEmpty(baseView) == false)
                    result += String.Format("{0}\r\n", baseView);

                baseView = this.ValidatePayloadLength();
                if (String.IsNullOrEmpty(baseView) == false)
                    result += String.Format("{0}\r\n", baseView);

                baseView = this.ValidateBleCTELength();
                if (String.IsNullOrEmpty(baseView) == false)
                    result += String.Format("{0}\r\n", baseView);

                return result;
            }
        }

        [XmlIgnore, DoNotDisplay]
        public override String this[String propertyName]
        {
            get
            {
                // Names are matched exactly and case-sensitively; only these two properties are
                // validated here, and every other name goes to the base indexer.
                if (propertyName == "PayloadLength")
                {
                    return ValidatePayloadLength();
                }

                if (propertyName == "BleCTELength")
                {
                    return ValidateBleCTELength();
                }

                return base[propertyName];
            }
        }

        #endregion

        #region Functional Methods
        public override void Initialize(Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container)
        {
            base.Initialize(mt8870xSrw, mt8870xOptions, container);
            // For example, a PayloadLength of 100 lies within the 255 limit with the extension on,
            // but above the 37 limit without it.
            if (Mt8870xOptions.BluetoothLowEnergyDataLengthExtensionOn)
            {
                maxPayloadLength = ExtendedMaxPayloadLength;
            }
            else
            {
                maxPayloadLength = NormalMaxPayloadLength;
            }
        }

        /// <summary>
        /// Applies the default settings for this segment.
        /// </summary>
        public override void ApplyDefaultSettings()
        {
            base.ApplyDefaultSettings();
        }

        /// <summary>
        /// Adds the AoD Tx power stability measurement when the option allows it (20060 or higher, as in
        /// the constructor) and the segment lacks it, at index 2 where ApplySettings looks for it.
        /// </summary>
        public void AoDTxPowerStabilityCheck_And_Add()
        {
            if (WlanSTATSRWVERS.OptionCheckTB_160MHz() >= 20060)
            {
                AddMeasurementIfMissing(2, new BleAoDTxPowerStabilityMeasurement(Mt8870xSrw, this));
            }
        }

        /// <summary>
        /// Reads the current settings for this segment.
        /// The CaptureSegment captures current configuration.
        /// </summary>
        public override void ReadSettings()
        {
            base.ReadSettings();

            Int32 dataValue = WlanSTATSRWVERS.OptionCheckTB_160MHz();

            SRWirelessConfig config = this.Mt8870xSrw.Config.SRWireless;

            // The values go through the property setters, which set the change flags and raise
            // notifications; the flags are cleared at the end so the values just read are not
            // written back by the next ApplySettings(false).
            Mode = config.Bt.Mode;
            // PacketType is read only with the 2LE, Long Range or CTE option, the same gate
            // ApplySettings uses; otherwise the property keeps its previous value.
            if (Mt8870xOptions.BluetoothLowEnergy2LEOn || Mt8870xOptions.BluetoothLowEnergyLongRangeOn || Mt8870xOptions.BluetoothLowEnergyCTEOn)
            {
                PacketType = config.Ble.PacketType;
            }
            PayloadType = config.Ble.PayloadType;
            PayloadLength = config.Ble.PayloadLength;
            if (Mt8870xOptions.BluetoothLowEnergyLongRangeOn)
            {
                blrCodingScheme = config.Ble.LRCodingScheme;
            }
            // The CTE type and length are read only at the 20060 threshold that also decides
            // whether the AoD measurement exists.
            if (dataValue >= 20060)
            {
                BleCTEType = config.Ble.CTEType;
                BleCTELength = config.Ble.CTELength;
            }

            ResetSettingsChangedFlags();
        }

        /// <summary>
        /// Applies the current settings to this segment.
        /// </summary>
        public override void ApplySettings(bool forceUpdate)
        {
            // Both ShareEnabled values are the OR of the two Enabled flags, so enabling either
            // measurement marks both; for example, 0 disabled and 2 enabled gives true for both.
            // This is set before base.ApplySettings runs.
            this.Measurements[0].ShareEnabled = (this.Measurements[0].Enabled || this.Measurements[2].Enabled);
            this.Measurements[2].ShareEnabled = (this.Measurements[0].Enabled || this.Measurements[2].Enabled);

            base.ApplySettings(forceUpdate);

            Int32 dataValue = WlanSTATSRWVERS.OptionCheckTB_160MHz();

            SRWirelessConfig config = this.Mt8870xSrw.Config.SRWireless;

            // A setting is written when its flag is set or forceUpdate is true. For example, after
            // only PayloadLength changes, ApplySettings(false) writes just
            // config.Ble.PayloadLength, while ApplySettings(true) writes every setting its option
            // gate allows. Mode goes to the Bt section and the rest to Ble.
            if (modeUpdated || forceUpdate)
            {
                config.Bt.Mode = Mode;
            }
            // These option gates mirror those in ReadSettings, so a setting that the instrument
            // options exclude is neither read nor written.
            if (Mt8870xOptions.BluetoothLowEnergy2LEOn || Mt8870xOptions.BluetoothLowEnergyLongRangeOn || Mt8870xOptions.BluetoothLowEnergyCTEOn)
            {
                if (packetTypeUpdated || forceUpdate)
                {
                    config.Ble.PacketType = PacketType;
                }
            }

            if (payloadTypeUpdated || forceUpdate)
            {
                config.Ble.PayloadType = PayloadType;
            }

            if (payloadLengthUpdated || forceUpdate)
            {
                config.Ble.PayloadLength = PayloadLength;
            }

            if (Mt8870xOptions.BluetoothLowEnergyLongRangeOn)
            {
                if (blrCodingSchemeUpdated || forceUpdate)
                {
                    config.Ble.LRCodingScheme = blrCodingScheme;
                }
            }

            if (dataValue >= 20060)
            {
                if (bleCTETypeUpdated || forceUpdate)
                {
                    config.Ble.CTEType = BleCTEType;
                }
                if (bleCTELengthUpdated || forceUpdate)
                {
                    config.Ble.CTELength = BleCTELength;
                }
            }
            
            // Because the flags are cleared after the writes, a second ApplySettings(false) with
            // no property changes in between writes none of these settings.
            ResetSettingsChangedFlags();
        }

        /// <summary>
        /// Clears the change flags; runs after construction, ReadSettings and ApplySettings.
        /// </summary>
        void ResetSettingsChangedFlags()
        {
            modeUpdated = false;
            packetTypeUpdated = false;
            payloadTypeUpdated = false;
            payloadLengthUpdated = false;
            blrCodingSchemeUpdated = false;
            bleCTETypeUpdated = false;
            bleCTELengthUpdated = false;
        }

        /// <summary>
        /// Writes the defaults to the backing fields, bypassing the setters, so no flags are set
        /// and no notifications are raised.
        /// </summary>
        void SetDefaultValues()
        {
            mode = DefaultMode;
            packetType = DefaultPacketType;
            payloadType = DefaultPayloadType;
            payloadLength = DefaultPayloadLength;
            blrCodingScheme = DefaultBlrCodingScheme;
            bleCTEType = DefaultBleCTEType;
            bleCTELength = DefaultBleCTELength;
        }
        
        /// <summary>
        /// Passes the maximum before the minimum; the maximum is whatever Initialize chose, 37 or
        /// 255.
        /// </summary>
        private String ValidatePayloadLength()
        {
            return ValidateSetting(PayloadLength, maxPayloadLength, MinPayloadLength,
                "Payload Length", "bytes");
        }

        /// <summary>
        /// Uses the 2 to 20 range with an empty unit string.
        /// </summary>
        private String ValidateBleCTELength()
        {
            return ValidateSetting(BleCTELength, MaxBleCTELength, MinBleCTELength, "CTE Length", "");
        }
        #endregion
    }
}
