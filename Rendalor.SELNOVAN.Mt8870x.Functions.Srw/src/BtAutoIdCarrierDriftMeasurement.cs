/*
 * Presents one carrier drift measurement for a segment that can carry BT or BLE packets, by owning
 * a BtCarrierDriftMeasurement and a BleCarrierDriftMeasurement and passing work to them.
 * Segment.CurrentStandard picks the side: BT_Auto sends fetches, drift limits and the tab name to
 * the BLE child, and any other standard sends them to the BT child. One Enabled flag covers both
 * children: ReadSettings turns a mismatch into all disabled, and ApplySettings pushes the flag
 * down before each child applies. Child PropertyChanged events are raised again on this object
 * under the same property name, and Dispose removes those handlers and the segment handler.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class BtAutoIdCarrierDriftMeasurement : SegmentMeasurement
    {
        /// <summary>
        /// Every limit exposed here belongs to one of these two children; this class creates no
        /// limit objects of its own.
        /// </summary>
        private BtCarrierDriftMeasurement btCarrierDriftMeasurement;
        private BleCarrierDriftMeasurement bleCarrierDriftMeasurement;
        /// <summary>
        /// A fetch updates only the result that matches the current standard, and the other keeps
        /// its previous value.
        /// </summary>
        [NonSerialized]
        private BtCarrierDriftResult btCarrierDriftResult;
        [NonSerialized]
        private BleCarrierDriftResult bleCarrierDriftResult;
        private bool disposed = false;
        internal BtAutoIdCarrierDriftMeasurement()
        { }

        /// <summary>
        /// CreateLimits runs first because InitializeLimits calls Initialize on the children that
        /// CreateLimits creates.
        /// </summary>
        internal BtAutoIdCarrierDriftMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            CreateLimits(mt8870xSrw, segment);
            InitializeLimits(mt8870xSrw, segment);
            Segment.PropertyChanged += new PropertyChangedEventHandler(SegmentPropertyChanged);

        }

        public BtCarrierDriftMeasurement BtCarrierDriftMeasurement
        {
            get { return btCarrierDriftMeasurement; }
            set
            {
                btCarrierDriftMeasurement = value;
                OnPropertyChanged(() => BtCarrierDriftMeasurement);
            }
        }

        public BleCarrierDriftMeasurement BleCarrierDriftMeasurement
        {
            get { return bleCarrierDriftMeasurement; }
            set
            {
                bleCarrierDriftMeasurement = value;
                OnPropertyChanged(() => BleCarrierDriftMeasurement);
            }
        }

        [XmlIgnore]
        [DoNotDisplay]
        public BtCarrierDriftResult BtCarrierDriftResult
        {
            get { return btCarrierDriftResult; }
            private set
            {
                btCarrierDriftResult = value;
                OnPropertyChanged(() => BtCarrierDriftResult);
            }
        }
        [XmlIgnore]
        [DoNotDisplay]
        public BleCarrierDriftResult BleCarrierDriftResult
        {
            get { return bleCarrierDriftResult; }
            private set
            {
                bleCarrierDriftResult = value;
                OnPropertyChanged(() => BleCarrierDriftResult);
            }
        }

        #region MeasurementLimits
        [DoNotDisplay]
        public MeasurementLimit CarrierFrequencyDriftLimit
        {
            // Worked out on each read from the segment's current standard and packet type, so
            // callers can get a different limit object after either changes.
            get
            {
                WirelessStandard standard = Segment.CurrentStandard;
                // Under BT_Auto, Segment is read as a BluetoothAutoIdentifySegment; every other
                // standard returns the BT child's limit.
                if (standard == WirelessStandard.BT_Auto)
                {
                    BluetoothAutoIdentifySegment idSegment = Segment as BluetoothAutoIdentifySegment;
                    switch (idSegment.BlePacketType)
                    {
                        case BlePacketType.B1LE:
                        case BlePacketType.B2LE:
                            return BleCarrierDriftMeasurement.CarrierFrequencyDriftLimit;
                        // For BLR the coding scheme decides. S8 shares the B1LE/B2LE limit, and
                        // any other scheme uses the Blr limit.
                        case BlePacketType.BLR:
                            if (idSegment.BlrCodingScheme == BleLRCodingScheme.S8)
                            {
                                return BleCarrierDriftMeasurement.CarrierFrequencyDriftLimit;
                            }
                            else
                            {
                                return BleCarrierDriftMeasurement.BlrCarrierFrequencyDriftLimit;
                            }
                        case BlePacketType.B1LEC:
                            return BleCarrierDriftMeasurement.BleB1lecCarrierFrequencyDriftLimit;
                        case BlePacketType.B2LEC:
                            return BleCarrierDriftMeasurement.BleB2lecCarrierFrequencyDriftLimit;
                        // A packet type outside the five listed throws InvalidOperationException,
                        // so a new enum member needs a case here and in the three sibling
                        // properties.
                        default:
                            throw new InvalidOperationException("Unknown Packet type for the carrier frequency drift limit.");
                    }
                }
                else
                {
                    return BtCarrierDriftMeasurement.CarrierFrequencyDriftLimit;
                }
            }
        }
        [DoNotDisplay]
        public MeasurementLimit CarrierFrequencyDriftRateLimit
        {
            get
            {
                // Uses the same standard and packet type routing as CarrierFrequencyDriftLimit,
                // but returns the drift rate limits.
                WirelessStandard standard = Segment.CurrentStandard;
                if (standard == WirelessStandard.BT_Auto)
                {
                    BluetoothAutoIdentifySegment idSegment = Segment as BluetoothAutoIdentifySegment;
                    switch (idSegment.BlePacketType)
                    {
                        case BlePacketType.B1LE:
                        case BlePacketType.B2LE:
                            return BleCarrierDriftMeasurement.CarrierFrequencyDriftRateLimit;
                        case BlePacketType.BLR:
                            if (idSegment.BlrCodingScheme == BleLRCodingScheme.S8)
                            {
                                return BleCarrierDriftMeasurement.CarrierFrequencyDriftRateLimit;
                            }
                            else
                            {
                                return BleCarrierDriftMeasurement.BlrCarrierFrequencyDriftRateLimit;
                            }
                        case BlePacketType.B1LEC:
                            return BleCarrierDriftMeasurement.BleB1lecCarrierFrequencyDriftRateLimit;
                        case BlePacketType.B2LEC:
                            return BleCarrierDriftMeasurement.BleB2lecCarrierFrequencyDriftRateLimit;
                        default:
                            throw new InvalidOperationException("Unknown Packet type for the carrier frequency drift rate limit.");
                    }
                }
                else
                {
                    return BtCarrierDriftMeasurement.CarrierFrequencyDriftRateLimit;
                }
            }
        }
        [DoNotDisplay]
        public MeasurementLimit CarrierFrequencyOffsetLimit
        {
            get
            {
                // Unlike the two drift properties, this getter does not check CurrentStandard. It
                // routes only by the BLE packet type and never returns a BT child limit.
                BluetoothAutoIdentifySegment idSegment = Segment as BluetoothAutoIdentifySegment;
                switch (idSegment.BlePacketType)
                {
                    case BlePacketType.B1LE:
                    case BlePacketType.B2LE:
                        return BleCarrierDriftMeasurement.CarrierFrequencyOffsetLimit;
                    case BlePacketType.BLR:
                        if (idSegment.BlrCodingScheme == BleLRCodingScheme.S8)
                        {
                            return BleCarrierDriftMeasurement.CarrierFrequencyOffsetLimit;
                        }
                        else
                        {
                            return BleCarrierDriftMeasurement.BlrCarrierFrequencyOffsetLimit;
                        }
                    case BlePacketType.B1LEC:
                        return BleCarrierDriftMeasurement.BleB1lecCarrierFrequencyOffsetLimit;
                    case BlePacketType.B2LEC:
                        return BleCarrierDriftMeasurement.BleB2lecCarrierFrequencyOffsetLimit;
                    default:
                        throw new InvalidOperationException("Unknown Packet type for the carrier frequency offset limit.");
                }

            }
        }
        [DoNotDisplay]
        public MeasurementLimit InitialCarrierFrequencyDriftLimit
        {
            get
            {
                // Uses the same packet type routing as CarrierFrequencyOffsetLimit, again with no
                // standard check, and returns the initial drift limits.
                BluetoothAutoIdentifySegment idSegment = Segment as BluetoothAutoIdentifySegment;
                switch (idSegment.BlePacketType)
                {
                    case BlePacketType.B1LE:
                    case BlePacketType.B2LE:
                        return BleCarrierDriftMeasurement.InitialCarrierFrequencyDriftLimit;
                    case BlePacketType.BLR:
                        if (idSegment.BlrCodingScheme == BleLRCodingScheme.S8)
                        {
                            return BleCarrierDriftMeasurement.InitialCarrierFrequencyDriftLimit;
                        }
                        else
                        {
                            return BleCarrierDriftMeasurement.BlrInitialCarrierFrequencyDriftLimit;
                        }
                    case BlePacketType.B1LEC:
                        return BleCarrierDriftMeasurement.BleB1lecInitialCarrierFrequencyDriftLimit;
                    case BlePacketType.B2LEC:
                        return BleCarrierDriftMeasurement.BleB2lecInitialCarrierFrequencyDriftLimit;
                    default:
                        throw new InvalidOperationException("Unknown Packet type for the initial carrier frequency drift limit.");
                }

            }
        }

        [DoNotDisplay]
        [XmlIgnore]
        public ConfigLimitsAll CarrierDriftLimitsConfig
        {
            get
            {
                // A fresh collection is built on each read. It holds only the first group of the
                // BT child, then every group of the BLE child in its own order, and opens on the
                // tab of the child that the current standard selects.
                ConfigLimitsAll carrierDriftLimitsConfig = new ConfigLimitsAll();
                carrierDriftLimitsConfig.Add(BtCarrierDriftMeasurement.CarrierDriftLimitsConfig[0]);
                foreach (ConfigLimitsStd lim in BleCarrierDriftMeasurement.CarrierDriftLimitsConfig)
                {
                    carrierDriftLimitsConfig.Add(lim);
                }
                carrierDriftLimitsConfig.InitialTabName = GetCurrentTabName();
                return carrierDriftLimitsConfig;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Both children are read before the flags are compared. Both enabled gives true, and both
        /// disabled gives false. A mismatch, such as BT true with BLE false, switches both children
        /// and this object off. EnabledChanged is cleared so the value just read is not applied
        /// back as a change.
        /// </summary>
        public override void ReadSettings()
        {
            BtCarrierDriftMeasurement.ReadSettings();
            BleCarrierDriftMeasurement.ReadSettings();
            bool btEnabled = BtCarrierDriftMeasurement.Enabled;
            bool bleEnabled = BleCarrierDriftMeasurement.Enabled;
            if (btEnabled && bleEnabled == true)
            {
                this.Enabled = true;
            }
            else if ((btEnabled == false) && (bleEnabled == false))
            {
                this.Enabled = false;
            }
            else
            {
                BtCarrierDriftMeasurement.Enabled = false;
                BleCarrierDriftMeasurement.Enabled = false;
                Enabled = false;
            }
            this.EnabledChanged = false;
        }

        /// <summary>
        /// Copies this object's single Enabled flag to both children before each one applies, so
        /// both apply the same flag; forceUpdate is passed through unchanged.
        /// </summary>
        public override void ApplySettings(bool forceUpdate)
        {
            BtCarrierDriftMeasurement.Enabled = Enabled;
            BleCarrierDriftMeasurement.Enabled = Enabled;
            BtCarrierDriftMeasurement.ApplySettings(forceUpdate);
            BleCarrierDriftMeasurement.ApplySettings(forceUpdate);
            EnabledChanged = false;
        }

        /// <summary>
        /// Only one fetch happens per call, chosen by the current standard. For example, BT_Auto
        /// updates BleCarrierDriftResult and leaves BtCarrierDriftResult as it was.
        /// </summary>
        public override void ReadSummaryResults()
        {
            int segment = Segment.SegmentNumber;
            if (Segment.CurrentStandard == WirelessStandard.BT_Auto)
            {
                BleCarrierDriftResult = Mt8870xSrw.Fetch.SRWireless.Summary.Ble.CarrierDrift(segment);
            }
            else
            {
                BtCarrierDriftResult = Mt8870xSrw.Fetch.SRWireless.Summary.Bt.CarrierDrift(segment);
            }
        }

        /// <summary>
        /// Per-packet counterpart of ReadSummaryResults, with the same standard-based choice and
        /// packetIndex passed through.
        /// </summary>
        public override void ReadPacketResult(int packetIndex)
        {
            int segment = Segment.SegmentNumber;
            if (Segment.CurrentStandard == WirelessStandard.BT_Auto)
            {
                BleCarrierDriftResult = Mt8870xSrw.Fetch.SRWireless.Packet.Ble.CarrierDrift(segment, packetIndex);
            }
            else{
                BtCarrierDriftResult = Mt8870xSrw.Fetch.SRWireless.Packet.Bt.CarrierDrift(segment, packetIndex);
            }
        }
        #endregion

        /// <summary>
        /// Rebinds an existing object without creating children, so both child fields must already
        /// hold measurements before this runs.
        /// </summary>
        internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            base.Initialize(mt8870xSrw, segment);
            InitializeLimits(mt8870xSrw, segment);
            Segment.PropertyChanged += new PropertyChangedEventHandler(SegmentPropertyChanged);
        }

        /// <summary>
        /// Handlers are removed with new delegates, which match by target and method. The null
        /// checks cover children that were never assigned.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                Segment.PropertyChanged -= new PropertyChangedEventHandler(SegmentPropertyChanged);
                if (BtCarrierDriftMeasurement != null)
                {
                    BtCarrierDriftMeasurement.PropertyChanged -= new PropertyChangedEventHandler(ConfigLimitPropertyChanged);
                }
                if (BleCarrierDriftMeasurement != null)
                {
                    BleCarrierDriftMeasurement.PropertyChanged -= new PropertyChangedEventHandler(ConfigLimitPropertyChanged);
                }
                base.Dispose(disposing);
                disposed = true;
            }
        }

        #region Methods

        /// <summary>
        /// Picks the tab name the same way the drift limits pick a child: BT_Auto uses the BLE
        /// child and any other standard uses the BT child.
        /// </summary>
        private string GetCurrentTabName()
        {
            WirelessStandard standard = Segment.CurrentStandard;
            if (standard == WirelessStandard.BT_Auto)
            {
                return BleCarrierDriftMeasurement.LimitsTabName;
            }
            else
            {
                return BtCarrierDriftMeasurement.LimitsTabName;
            }           
        }

        /// <summary>
        /// Attaches the relay handler to each new child so that child property changes surface on
        /// this object.
        /// </summary>
        private void CreateLimits(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            BtCarrierDriftMeasurement = new BtCarrierDriftMeasurement(mt8870xSrw, segment);
            BleCarrierDriftMeasurement = new BleCarrierDriftMeasurement(mt8870xSrw, segment);
            BtCarrierDriftMeasurement.PropertyChanged += new PropertyChangedEventHandler(ConfigLimitPropertyChanged);
            BleCarrierDriftMeasurement.PropertyChanged += new PropertyChangedEventHandler(ConfigLimitPropertyChanged);
            
        }

        private void InitializeLimits(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            BtCarrierDriftMeasurement.Initialize(mt8870xSrw, segment);
            bleCarrierDriftMeasurement.Initialize(mt8870xSrw, segment);
            BtCarrierDriftMeasurement.PropertyChanged += new PropertyChangedEventHandler(ConfigLimitPropertyChanged);
            BleCarrierDriftMeasurement.PropertyChanged += new PropertyChangedEventHandler(ConfigLimitPropertyChanged);

        }

        /// <summary>
        /// Raises the child's change again under the same property name, so listeners on this
        /// object see child changes as if they were its own.
        /// </summary>
        private void ConfigLimitPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        private void SegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {}
        #endregion
    }
}
