using System;
using System.Linq;
using System.ComponentModel;
using System.Xml.Serialization;

using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// Auto Identify Bluetooth Br/EDR Modulation measurement class.
    /// </summary>
    public class BtAutoIdModulationMeasurement : SegmentMeasurement
    {
        #region Private Properties

        /// <summary>
        /// The BT/ EDR modulation measurement configuration
        /// </summary>
        private BtBrModulationMeasurement btBrModulationMeasurement;

        /// <summary>
        /// The BLE modulation measurement configuration
        /// </summary>
        private BleModulationMeasurement bleModulationMeasurement;

        #endregion

        #region Measurement Results

        /// <summary>
        /// The most recent BT result.
        /// </summary>
        [NonSerialized]
        private BtModulationResult btModulationResult;
        /// <summary>
        /// The most recent BLE result.
        /// </summary>
        [NonSerialized]
        private BleModulationResult bleModulationResult;
        
        #endregion

        /// <summary>
        /// Whether the object has been disposed.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Default Constructor
        /// </summary>
        internal BtAutoIdModulationMeasurement()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="mt8870xSrw">Main Class</param>
        /// <param name="segment">Segment that contains this measurement.</param>
        internal BtAutoIdModulationMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            //the limits objects need to know about the instrument and have it there when constructing them.
            CreateLimits(mt8870xSrw, segment);
            InitializeLimits(mt8870xSrw, segment);
            Segment.PropertyChanged += new PropertyChangedEventHandler(SegmentPropertyChanged);
        }

        #region Config Limits
        /// <summary>
        /// The BT/EDR modulation limits (Mask/Template) for measurement.
        /// </summary>
        public BtBrModulationMeasurement BtBrModulationMeasurement
        {
            get
            {
                return this.btBrModulationMeasurement;
            }

            set
            {
                this.btBrModulationMeasurement = value;
                OnPropertyChanged(() => BtBrModulationMeasurement);
            }
        }

        /// <summary>
        /// The Low Energy modulation limits (Mask/Template) for measurement.
        /// </summary>
        public BleModulationMeasurement BleModulationMeasurement
        {
            get
            {
                return this.bleModulationMeasurement;
            }

            set
            {
                this.bleModulationMeasurement = value;
                OnPropertyChanged(() => BleModulationMeasurement);
            }
        }
        #endregion

        #region Measurement Results

        /// <summary>
        /// Stores the summary result for the most recent BT modulation measurement.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public BtModulationResult BtModulationResult
        {
            get
            {
                return this.btModulationResult;
            }

            private set
            {
                this.btModulationResult = value;
                OnPropertyChanged(() => BtModulationResult);
            }
        }

        /// <summary>
        /// Stores the summary result for the most recent BLE modulation measurement.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public BleModulationResult BleModulationResult
        {
            get
            {
                return this.bleModulationResult;
            }

            private set
            {
                this.bleModulationResult = value;
                OnPropertyChanged(() => BleModulationResult);
            }
        }
        #endregion

        /// <summary>
        /// Gets the delta f1 average upper limit maximum.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public MeasurementLimit DeltaF1AverageUpperLimit
        {
            get
            {
                // Standard Bluetooth selects the low-energy limits, and any other standard selects
                // the BT/EDR limits. ReadSummaryResults, ReadPacketResult and GetCurrentTabName
                // use the same split, so all of them must change together.
                if (Segment.CurrentStandard == WirelessStandard.Bluetooth)
                {
                    // With the Bluetooth standard the segment must be a
                    // BluetoothAutoIdentifySegment. The 'as' cast gives null for any other segment
                    // type, and the switch then throws a NullReferenceException.
                    BluetoothAutoIdentifySegment autoIdSeg = Segment as BluetoothAutoIdentifySegment;
                    // The packet type picks the limit set. Advertisement and HighDutyCycle use the
                    // base limits, the 2 Mbps types use the B2LE limits, and LRCoded uses the BLR
                    // limits. Any other value throws.
                    switch (autoIdSeg.BlePacketType)
                    {
                        case BlePacketType.B1LE:
                        case BlePacketType.B1LEC:
                            return this.BleModulationMeasurement.DeltaF1AverageUpperLimit;
                        case BlePacketType.B2LE:
                        case BlePacketType.B2LEC:
                            return this.BleModulationMeasurement.B2LEDeltaF1AverageUpperLimit;
                        case BlePacketType.BLR:
                            return this.BleModulationMeasurement.BLRDeltaF1AverageUpperLimit;
                        default:
                            throw new InvalidOperationException("Unknown Packet type for the Δ F1 average upper limit.");                                
                    }

                }
                else
                {
                    return this.BtBrModulationMeasurement.DeltaF1AverageUpperLimit;
                }
            }
        }

        /// <summary>
        /// Gets the delta f1 average lower limit maximum.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public MeasurementLimit DeltaF1AverageLowerLimit
        {
            get
            {
                if (Segment.CurrentStandard == WirelessStandard.Bluetooth)
                {
                    BluetoothAutoIdentifySegment autoIdSeg = Segment as BluetoothAutoIdentifySegment;
                    switch (autoIdSeg.BlePacketType)
                    {
                        case BlePacketType.B1LE:
                        case BlePacketType.B1LEC:
                            return this.BleModulationMeasurement.DeltaF1AverageLowerLimit;
                        case BlePacketType.B2LE:
                        case BlePacketType.B2LEC:
                            return this.BleModulationMeasurement.B2LEDeltaF1AverageLowerLimit;
                        case BlePacketType.BLR:
                            return this.BleModulationMeasurement.BLRDeltaF1AverageLowerLimit;
                        default:
                            throw new InvalidOperationException("Unknown Packet type for the Δ F1 average lower limit.");
                    }
                }
                else
                {
                    return this.BtBrModulationMeasurement.DeltaF1AverageLowerLimit;
                }
            }
        }

        /// <summary>
        /// Gets the DeltaF2Max lower limit
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public MeasurementLimit DeltaF2MaxLowerLimit
        {
            get
            {
                if (Segment.CurrentStandard == WirelessStandard.Bluetooth)
                {
                    BluetoothAutoIdentifySegment autoIdSeg = Segment as BluetoothAutoIdentifySegment;
                    switch (autoIdSeg.BlePacketType)
                    {
                        case BlePacketType.B1LE:
                        case BlePacketType.B1LEC:
                            return this.BleModulationMeasurement.DeltaF2MaxLowerLimit;
                        case BlePacketType.B2LE:
                        case BlePacketType.B2LEC:
                            return this.BleModulationMeasurement.B2LEDeltaF2MaxLowerLimit;
                        case BlePacketType.BLR:
                            // For LRCoded packets only the S2 coding scheme has a Δ F2 max limit,
                            // and it shares the base limit. Any other scheme throws instead of
                            // returning a limit.
                            if (autoIdSeg.BlrCodingScheme == BleLRCodingScheme.S2)
                            {
                                return this.BleModulationMeasurement.DeltaF2MaxLowerLimit;
                            }
                            else
                            {
                                //Cannot have a S8 packet, it must be this way until we build out the choice of packet again.
                                throw new InvalidOperationException("Illegal Packet type for the Δ F2 max lower limit.");
                            }
                        default:
                            throw new InvalidOperationException("Unknown Packet type for the Δ F2 max lower limit.");
                    }
                }
                else
                {
                    return this.BtBrModulationMeasurement.DeltaF2MaxLowerLimit;
                }
            }
        }

        /// <summary>
        /// Gets the DeltaF2Average / DeltaF1Average lower limit.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public MeasurementLimit DeltaF2AverageDeltaF1AverageLowerLimit
        {
            get
            {
                if (Segment.CurrentStandard == WirelessStandard.Bluetooth)
                {
                    BluetoothAutoIdentifySegment autoIdSeg = Segment as BluetoothAutoIdentifySegment;
                    switch (autoIdSeg.BlePacketType)
                    {
                        case BlePacketType.B1LE:
                        case BlePacketType.B1LEC:
                            return this.BleModulationMeasurement.DeltaF2AverageDeltaF1AverageLowerLimit;
                        case BlePacketType.B2LE:
                        case BlePacketType.B2LEC:
                            return this.BleModulationMeasurement.B2LEDeltaF2AverageDeltaF1AverageLowerLimit;
                        case BlePacketType.BLR:
                            // Same rule as the Δ F2 max limit: LRCoded with S2 reuses the base
                            // ratio limit, and any other coding scheme throws.
                            if (autoIdSeg.BlrCodingScheme == BleLRCodingScheme.S2)
                            {
                                return this.BleModulationMeasurement.DeltaF2AverageDeltaF1AverageLowerLimit;
                            }
                            else
                            {
                                //Cannot have a S8 packet, it must be this way until we build out the choice of packet again.
                                throw new InvalidOperationException("Illegal Packet type for the Δ F2 average / Δ F1 average lower limit.");
                            }
                        default:
                            throw new InvalidOperationException("Unknown Packet type for the Δ F2 average / Δ F1 average lower limit.");
                    }
                }
                else
                {
                    return this.BtBrModulationMeasurement.DeltaF2AverageDeltaF1AverageLowerLimit;
                }
            }
        }

        /// <summary>
        /// Gets the DeltaF1Max lower limit
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public MeasurementLimit DeltaF1MaxLowerLimit
        {
            get
            {
                if (Segment.CurrentStandard == WirelessStandard.Bluetooth)
                {
                    BluetoothAutoIdentifySegment autoIdSeg = Segment as BluetoothAutoIdentifySegment;
                    switch (autoIdSeg.BlePacketType)
                    {
                        // This limit exists only for LRCoded packets. Every other packet type
                        // throws, and so does the BT/EDR branch below.
                        case BlePacketType.BLR:
                            return this.BleModulationMeasurement.BLRDeltaF1MaxLowerLimit;
                        case BlePacketType.B1LE:
                        case BlePacketType.B1LEC:
                        case BlePacketType.B2LE:
                        case BlePacketType.B2LEC:
                            //Cannot have a advertisement/HDC or BLE2M/B2LE2M, it must be this way.
                            throw new InvalidOperationException("Unknown Packet type for the Δ F1 max lower limit.");
                        default:
                            throw new InvalidOperationException("Unknown Packet type for the Δ F1 max lower limit.");
                    }

                }
                else
                {
                    // Callers must check the standard and packet type before reading this
                    // property, because here it never returns a value.
                    throw new InvalidOperationException("The Δ F1 max lower limit is not valid for BT/EDR.");                
                }
            }
        }

        /// <summary>
        /// Gets the modulation limits (Mask/Template) configuration for measurement.
        /// </summary>
        /// <value>The 'configuration' for the measured values</value>
        [DoNotDisplay]
        [XmlIgnore]
        public ConfigLimitsAll ModulationLimitsConfig
        {
            get
            {
                // A new aggregate is built on each read, so changes to the returned collection do
                // not persist here. Only the first BT/EDR configuration goes in, followed by every
                // low-energy configuration in order.
                ConfigLimitsAll configLimitsAll = new ConfigLimitsAll();
                configLimitsAll.Add(this.BtBrModulationMeasurement.ModulationLimitsConfig[0]);
                foreach(ConfigLimitsStd lim in this.BleModulationMeasurement.ModulationLimitsConfig)
                {
                    configLimitsAll.Add(lim);
                }
                // The initial tab follows the current standard, so the limits view opens on the
                // set that applies to this segment.
                configLimitsAll.InitialTabName = GetCurrentTabName();
                return configLimitsAll;
            }
        }

        /// <summary>
        /// Reads the measurement settings from the instrument.
        /// </summary>
        public override void ReadSettings()
        {
            // Both sub-measurements read their settings before their Enabled flags are compared,
            // so the comparison uses the instrument state.
            this.BtBrModulationMeasurement.ReadSettings();
            this.BleModulationMeasurement.ReadSettings();

            bool btBrEnabled = this.BtBrModulationMeasurement.Enabled;
            bool bleEnabled = this.BleModulationMeasurement.Enabled;

            // The combined measurement is enabled only when both sub-measurements are enabled.
            if (btBrEnabled && bleEnabled)
            {
                //if both are enabled then the main is enabled.
                Enabled = true;
            }
            else if (!btBrEnabled && !bleEnabled)
            {
                //if both are disabled then the main is disabled.
                Enabled = false;
            }
            else
            {
                //When there is mismatch defer to Disabled. This way we know the test is 
                //disabled.
                //they need to match.
                this.BtBrModulationMeasurement.Enabled = false;
                // On a mismatch both sub-measurements are forced off locally, so afterwards they
                // again agree with the combined Enabled flag.
                this.BleModulationMeasurement.Enabled = false;
                Enabled = false;
            }

            // The flags now reflect what was read back, so there is no pending enable change to
            // apply.
            EnabledChanged = false;
        }

        /// <summary>
        /// Applies the measurement settings to the instrument.
        /// </summary>
        /// <param name="forceUpdate">if set to <c>true</c> [force update].</param>
        public override void ApplySettings(bool forceUpdate)
        {
            // The combined flag is copied to both sub-measurements before applying, so the
            // instrument always receives matching enable states for BT/EDR and low energy.
            this.BtBrModulationMeasurement.Enabled = Enabled;
            this.BleModulationMeasurement.Enabled = Enabled;
            // Both sets are applied whatever the current standard is, because the segment can be
            // identified as either one.
            this.BtBrModulationMeasurement.ApplySettings(forceUpdate);
            this.BleModulationMeasurement.ApplySettings(forceUpdate);
            // Cleared only after both applies return. If an apply throws, the change stays
            // pending.
            EnabledChanged = false;
        }

        /// <summary>
        /// Reads the summary results.
        /// </summary>
        public override void ReadSummaryResults()
        {
            int segment = Segment.SegmentNumber;
            // The burst index is always 1 because only one burst is expected per segment.
            int bop = 1;//Bluetooth only says 1 BOP can exist. So no need to check it.
            // Only the result for the detected standard is fetched. The other result property
            // keeps its earlier value and may be stale or null.
            if (Segment.CurrentStandard == WirelessStandard.Bluetooth)
            {
                //BLE
                this.BleModulationResult = Mt8870xSrw.Fetch.SRWireless.Summary.Ble.Modulation(segment, bop);
            }
            else
            {
                //All others are BT/EDR at the moment.
                this.BtModulationResult = Mt8870xSrw.Fetch.SRWireless.Summary.Bt.Modulation(segment, bop);
            }
        }

        /// <summary>
        /// Reads the packet modulation results.
        /// </summary>
        /// <param name="packetIndex">Index of the packet.</param>
        public override void ReadPacketResult(int packetIndex)
        {
            int segment = Segment.SegmentNumber;
            if (Segment.CurrentStandard == WirelessStandard.Bluetooth)
            {
                //BLE
                this.BleModulationResult = Mt8870xSrw.Fetch.SRWireless.Packet.Ble.Modulation(segment, packetIndex);
            }
            else
            {
                //All others are BT/EDR at the moment.
                this.BtModulationResult = Mt8870xSrw.Fetch.SRWireless.Packet.Bt.Modulation(segment, packetIndex);
            }
        }

        /// <summary>
        /// Initialize the object.
        /// </summary>
        /// <param name="mt8870xSrw">The instrument driver.</param>
        internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            // Unlike the constructor this path does not create the limit objects. Both must
            // already be set, or the calls below throw.
            base.Initialize(mt8870xSrw, segment);
            InitializeLimits(mt8870xSrw, segment);
            // The handler is attached again on every call, so each call adds another subscription
            // to the segment.
            Segment.PropertyChanged += new PropertyChangedEventHandler(SegmentPropertyChanged);
        }

        /// <summary>
        /// Dispose Method for IDisposable.
        /// </summary>
        /// <param name="disposing">If it is disposing then perform the cleanup of managed and unmanaged resources</param>
        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing.
            if (!this.disposed)
            {
                // Removing a new delegate works because delegates compare equal when the target
                // and method match.
                Segment.PropertyChanged -= new PropertyChangedEventHandler(SegmentPropertyChanged);
                // Null checks let disposal succeed when the limit objects were never set.
                if (this.BtBrModulationMeasurement != null)
                {
                    this.BtBrModulationMeasurement.PropertyChanged -= new PropertyChangedEventHandler(ConfigLimitPropertyChanged);
                }
                if (this.BleModulationMeasurement != null)
                {
                    this.BleModulationMeasurement.PropertyChanged -= new PropertyChangedEventHandler(ConfigLimitPropertyChanged);
                }

                // The base is disposed only after the handlers are detached, so Segment is still
                // usable for the unsubscribe above.
                base.Dispose(disposing);
                this.disposed = true;
            }
        }

        /// <summary>
        /// Returns the tab name of the limit set chosen by the same standard test as the limit
        /// properties.
        /// </summary>
        private string GetCurrentTabName()
        {
            if (Segment.CurrentStandard == WirelessStandard.Bluetooth)
            {
                return this.BleModulationMeasurement.LimitsTabName;
            }
            else
            {
                return this.BtBrModulationMeasurement.LimitsTabName;
            }
        }

        /// <summary>
        /// Create the config limits object to use.
        /// </summary>
        /// <param name="mt8870xSrw">The instrument.</param>
        /// <param name="segment">The segment.</param>
        private void CreateLimits(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            // Both limit objects are built with the instrument and segment at hand, so they can
            // use the instrument while they are constructed.
            this.BtBrModulationMeasurement = new BtBrModulationMeasurement(mt8870xSrw, segment);
            this.BleModulationMeasurement = new BleModulationMeasurement(mt8870xSrw, segment);

            // Subscribing here adds one handler. InitializeLimits adds another one right after it
            // in the constructor.
            this.BtBrModulationMeasurement.PropertyChanged += new PropertyChangedEventHandler(ConfigLimitPropertyChanged);
            this.BleModulationMeasurement.PropertyChanged += new PropertyChangedEventHandler(ConfigLimitPropertyChanged);
        }

        /// <summary>
        /// Initialize the config and limits object.
        /// </summary>
        /// <param name="mt8870xSrw">The instrument.</param>
        /// <param name="segment">The segment.</param>
        private void InitializeLimits(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            // Each limit object is initialized before this object listens to it again.
            this.BtBrModulationMeasurement.Initialize(mt8870xSrw, segment);
            this.BleModulationMeasurement.Initialize(mt8870xSrw, segment);
            this.BtBrModulationMeasurement.PropertyChanged += new PropertyChangedEventHandler(ConfigLimitPropertyChanged);
            this.BleModulationMeasurement.PropertyChanged += new PropertyChangedEventHandler(ConfigLimitPropertyChanged);
        }

        /// <summary>
        /// Method used when property changes in the config limits trickle up to the main object.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConfigLimitPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The property name is forwarded unchanged, so listeners on this object see names from
            // the limit objects as if they were its own.
            OnPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Method used when property changes in the segment itself.
        /// </summary>
        /// <param name="sender">The segment.</param>
        /// <param name="e">The property changed event args</param>
        private void SegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }
}
