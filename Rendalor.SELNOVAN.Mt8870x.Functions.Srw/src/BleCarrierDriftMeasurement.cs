/*
 * Exposes one capture segment's BLE carrier offset and drift results and the limits that apply to
 * them, in four groups: basic BLE, long range (present only while the long-range option is on),
 * and two LE-coded groups gated on a version check. Setup happens in the two-argument constructor,
 * or in Initialize after the parameterless one. CreateLimits first builds or reclaims twelve or
 * sixteen MeasurementLimit objects in the inherited MeasurementLimits list, then InitializeLimits
 * binds each one to a driver config property and collects them into per-packet-type groups. That
 * order is required because InitializeLimits dereferences the fields CreateLimits assigns. Results
 * are fetched from the driver on demand, the enable flag is synchronised with the driver's select
 * setting, and segment property changes keep the initial limits tab name matched to the segment's
 * packet type.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.UI;
using System.Xml.Serialization;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// Provides access to measurement and determined limit results for the parent
    /// measurement segment's carrier offset and carrier dift measurements.
    /// </summary>
    public class BleCarrierDriftMeasurement : SegmentMeasurement
    {
        #region Constants

        /// <summary>
        /// Passed as the first argument to all sixteen MeasurementLimit.Initialize calls in
        /// InitializeLimits, so changing it alters every limit group at once.
        /// </summary>
        private const double LimitScaleFactor = 0.001;
        //Don't forget to change  BLRLimitsName, B1LECLimitsName and B2LECLimitsName
        //too if you change along BLELimitsName
        private const string BLELimitsName = "BLE";
        //These names are the name for display in upper tabs but not for all description in the limit window
        private const string BLRLimitsName = "BLR"; 
        /// <summary>
        /// Each of these four names labels one ConfigLimitsStdBlePacketType group in
        /// InitializeLimits and is also the value UpdateInitialLimitsTabName writes into the tab
        /// name fields, so group names and tab names are the same strings.
        /// </summary>
        private const string B1LECLimitsName = "BLEC";
        private const string B2LECLimitsName = "2LEC";
        #endregion 

        #region Fields

        /// <summary>
        /// Holds the most recently fetched result, from either the summary or a single packet; it
        /// stays null until one of the Read methods runs.
        /// </summary>
        private BleCarrierDriftResult bleCarrierDriftResult;

        /// <summary>
        /// BLE group: these four occupy MeasurementLimits indices 0 to 3 in the order offset,
        /// drift, initial drift, drift rate, and CreateLimits relies on that order when it reclaims
        /// them from an existing list.
        /// </summary>
        private MeasurementLimit ble2leCarrierFrequencyOffsetLimit;
        private MeasurementLimit ble2leCarrierFrequencyDriftLimit;
        private MeasurementLimit ble2leCarrierFrequencyDriftRateLimit;
        private MeasurementLimit ble2leInitialCarrierFrequencyDriftLimit;
        /// <summary>
        /// Built in InitializeLimits from the four BLE limits; CarrierDriftLimitsConfig includes it
        /// on every read.
        /// </summary>
        private ConfigLimitsStdBlePacketType ble2leCarrierDriftLimitsConfigStd;

        /// <summary>
        /// Long-range group, stored at indices 12 to 15 only while BluetoothLowEnergyLongRangeOn is
        /// set; otherwise CreateLimits does not assign these fields and InitializeLimits does not
        /// initialize them.
        /// </summary>
        private MeasurementLimit blrCarrierFrequencyOffsetLimit;
        private MeasurementLimit blrCarrierFrequencyDriftLimit;
        private MeasurementLimit blrCarrierFrequencyDriftRateLimit;
        private MeasurementLimit blrInitialCarrierFrequencyDriftLimit;
        /// <summary>
        /// Assigned only when the long-range option is on, matching the check
        /// CarrierDriftLimitsConfig uses to decide whether to add it.
        /// </summary>
        private ConfigLimitsStdBlePacketType blrCarrierDriftLimitsConfigStd;

        /// <summary>
        /// B1LEC group at indices 4 to 7; CreateLimits assigns these fields on every path, but
        /// InitializeLimits binds them to the driver only when the version check passes.
        /// </summary>
        private MeasurementLimit bleB1lecCarrierFrequencyOffsetLimit;
        private MeasurementLimit bleB1lecCarrierFrequencyDriftLimit;
        private MeasurementLimit bleB1lecInitialCarrierFrequencyDriftLimit;
        private MeasurementLimit bleB1lecCarrierFrequencyDriftRateLimit;
        /// <summary>
        /// Built only under the version check in InitializeLimits; CarrierDriftLimitsConfig repeats
        /// the same check before adding it.
        /// </summary>
        private ConfigLimitsStdBlePacketType b1lecCarrierDriftLimitsConfigStd;

        /// <summary>
        /// B2LEC group at indices 8 to 11, handled the same way as the B1LEC group.
        /// </summary>
        private MeasurementLimit bleB2lecCarrierFrequencyOffsetLimit;
        private MeasurementLimit bleB2lecCarrierFrequencyDriftLimit;
        private MeasurementLimit bleB2lecInitialCarrierFrequencyDriftLimit;
        private MeasurementLimit bleB2lecCarrierFrequencyDriftRateLimit;
        private ConfigLimitsStdBlePacketType b2lecCarrierDriftLimitsConfigStd;
                
        /// <summary>
        /// Guards Dispose so the event handler is removed and base disposal runs at most once.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Both tab name fields start at the BLE name and change only in
        /// UpdateInitialLimitsTabName, which assigns both the same value, so they never differ.
        /// </summary>
        private string limitsTabName = BLELimitsName;
        private string initialLimitsTabName = BLELimitsName;

        #endregion 

        #region Constructors

        /// <summary>
        /// Leaves every limit field unassigned and subscribes to no events; Initialize performs the
        /// full setup for an object built this way.
        /// </summary>
        internal BleCarrierDriftMeasurement()
        { 
        }

        /// <summary>
        /// CreateLimits has to run before InitializeLimits, which calls Initialize on the fields
        /// CreateLimits assigns and would throw on a null field otherwise.
        /// </summary>
        internal BleCarrierDriftMeasurement( Mt8870xSrw mt8870xSrw, CaptureSegment segment )
          : base( mt8870xSrw, segment )
        {
            CreateLimits();
            InitializeLimits();

            //We need to fake the limitsTabName to reset measurement limits
            Segment.PropertyChanged += new PropertyChangedEventHandler(SegmentPropertyChanged);
        }
        #endregion 

        #region Properties

        /// <summary>
        /// Gets the tab name that this object's measurement limits should appear under
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public string LimitsTabName
        {
            // Always equal to initialLimitsTabName, since UpdateInitialLimitsTabName assigns both
            // from one value.
            get { return limitsTabName; }
        }
        /// <summary>
        /// Gets the carrier drift measurement result for the last invocation.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public BleCarrierDriftResult BleCarrierDriftResult
        {
            get
            {
                return bleCarrierDriftResult;
            }
            private set
            {
                bleCarrierDriftResult = value;
                // The notification is raised on every assignment, including when the same object
                // is assigned again, because the setter does not compare values.
                OnPropertyChanged(() => BleCarrierDriftResult);
            }
        }

        /// <summary>
        /// Gets the carrier offset limit
        /// </summary>
        [DoNotDisplay]
        public MeasurementLimit CarrierFrequencyOffsetLimit
        {
            // These four unprefixed properties expose the BLE group; the long-range and LEC groups
            // have their own prefixed properties.
            get { return ble2leCarrierFrequencyOffsetLimit; }
        }

        /// <summary>
        /// Gets the carrier drift limit
        /// </summary>
        [DoNotDisplay]
        public MeasurementLimit CarrierFrequencyDriftLimit
        {
            get { return ble2leCarrierFrequencyDriftLimit; }
        }

        /// <summary>
        /// Gets the carrier drift rate limit
        /// </summary>
        [DoNotDisplay]
        public MeasurementLimit CarrierFrequencyDriftRateLimit
        {
            get { return ble2leCarrierFrequencyDriftRateLimit; }
        }

        /// <summary>
        /// Gets the initial carrier drift limit
        /// </summary>
        [DoNotDisplay]
        public MeasurementLimit InitialCarrierFrequencyDriftLimit
        {
            get { return ble2leInitialCarrierFrequencyDriftLimit; }
        }

        /// <summary>
        /// Gets the BLR carrier offset limit
        /// </summary>
        [DoNotDisplay]
        public MeasurementLimit BlrCarrierFrequencyOffsetLimit
        {
            // Returns null whenever the long-range option is off, even if the field still holds a
            // limit from an earlier state, so callers must check for null; the other three Blr
            // properties behave the same way.
            get { return Segment.Mt8870xOptions.BluetoothLowEnergyLongRangeOn ? blrCarrierFrequencyOffsetLimit : null; }
        }

        /// <summary>
        /// Gets the BLR carrier drift limit
        /// </summary>
        [DoNotDisplay]
        public MeasurementLimit BlrCarrierFrequencyDriftLimit
        {
            get { return Segment.Mt8870xOptions.BluetoothLowEnergyLongRangeOn ? blrCarrierFrequencyDriftLimit : null; }
        }

        /// <summary>
        /// Gets the BLR carrier drift rate limit
        /// </summary>
        [DoNotDisplay]
        public MeasurementLimit BlrCarrierFrequencyDriftRateLimit
        {
            get { return Segment.Mt8870xOptions.BluetoothLowEnergyLongRangeOn ? blrCarrierFrequencyDriftRateLimit : null; }
        }

        /// <summary>
        /// Gets the BLR initial carrier drift limit
        /// </summary>
        [DoNotDisplay]
        public MeasurementLimit BlrInitialCarrierFrequencyDriftLimit
        {
            get { return Segment.Mt8870xOptions.BluetoothLowEnergyLongRangeOn ? blrInitialCarrierFrequencyDriftLimit : null; }
        }

        /// <summary>
        /// Gets the B1-LEC carrier offset limit
        /// </summary>
        [DoNotDisplay]
        public MeasurementLimit BleB1lecCarrierFrequencyOffsetLimit
        {
            // Unlike the Blr properties, the B1LEC and B2LEC getters return their fields without a
            // gate, so they return the objects CreateLimits assigned even when the version check
            // left them unbound.
            get { return bleB1lecCarrierFrequencyOffsetLimit; }
        }

        /// <summary>
        /// Gets the B1-LEC carrier drift limit
        /// </summary>
        [DoNotDisplay]
        public MeasurementLimit BleB1lecCarrierFrequencyDriftLimit
        {
            get { return bleB1lecCarrierFrequencyDriftLimit; }
        }

        /// <summary>
        /// Gets the B1-LEC carrier drift rate limit
        /// </summary>
        [DoNotDisplay]
        public MeasurementLimit BleB1lecCarrierFrequencyDriftRateLimit
        {
            get { return bleB1lecCarrierFrequencyDriftRateLimit; }
        }

        /// <summary>
        /// Gets the B1-LEC initial carrier drift limit
        /// </summary>
        [DoNotDisplay]
        public MeasurementLimit BleB1lecInitialCarrierFrequencyDriftLimit
        {
            get { return bleB1lecInitialCarrierFrequencyDriftLimit; }
        }

        /// <summary>
        /// Gets the B2-LEC carrier offset limit
        /// </summary>
        [DoNotDisplay]
        public MeasurementLimit BleB2lecCarrierFrequencyOffsetLimit
        {
            get { return bleB2lecCarrierFrequencyOffsetLimit; }
        }

        /// <summary>
        /// Gets the B2-LEC carrier drift limit
        /// </summary>
        [DoNotDisplay]
        public MeasurementLimit BleB2lecCarrierFrequencyDriftLimit
        {
            get { return bleB2lecCarrierFrequencyDriftLimit; }
        }

        /// <summary>
        /// Gets the B2-LEC carrier drift rate limit
        /// </summary>
        [DoNotDisplay]
        public MeasurementLimit BleB2lecCarrierFrequencyDriftRateLimit
        {
            get { return bleB2lecCarrierFrequencyDriftRateLimit; }
        }

        /// <summary>
        /// Gets the B2-LEC initial carrier drift limit
        /// </summary>
        [DoNotDisplay]
        public MeasurementLimit BleB2lecInitialCarrierFrequencyDriftLimit
        {
            get { return bleB2lecInitialCarrierFrequencyDriftLimit; }
        }

        /// <summary>
        /// Gets the config object needed to configure all standard Ble Carrier Drift measurement limits.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public ConfigLimitsAll CarrierDriftLimitsConfig
        {
            get
            {
                // A new collection is built on each read, so the groups it holds reflect the
                // option and version at the time of the call; BLE goes in first, then long range,
                // then the two LEC groups.
                ConfigLimitsAll configLimitsAll = new ConfigLimitsAll();

                configLimitsAll.Add( ble2leCarrierDriftLimitsConfigStd );
                if ( Segment.Mt8870xOptions.BluetoothLowEnergyLongRangeOn )
                {
                    configLimitsAll.Add( blrCarrierDriftLimitsConfigStd );
                }

                // The version is queried on every read and must use the same threshold as
                // InitializeLimits, because the two LEC group objects are only built when
                // InitializeLimits passed that check.
                int cmbVersion = WlanSTATSRWVERS.OptionCheckTB_160MHz();

                if (cmbVersion >= 20060) // as v2.60 or later enable b1-lec & b2-lec
                {
                    configLimitsAll.Add(b1lecCarrierDriftLimitsConfigStd);
                    configLimitsAll.Add(b2lecCarrierDriftLimitsConfigStd);
                }

                // Carries the name last chosen by UpdateInitialLimitsTabName, which is always one
                // of the four group names used in InitializeLimits.
                configLimitsAll.InitialTabName = initialLimitsTabName;
                return configLimitsAll;
            }
        }

        #endregion 

        #region Methods

        /// <summary>
        /// Reads the carrier drift measurement result for the
        /// parent segment.
        /// </summary>
        public override void ReadSummaryResults()
        {
            // The segment number is passed as the driver's segment index; the fetched summary
            // replaces any earlier result and raises the change notification through the property
            // setter.
            int segmentIndex = Segment.SegmentNumber;
            BleCarrierDriftResult = Mt8870xSrw.Fetch.SRWireless.Summary.Ble.CarrierDrift( segmentIndex );
        }

        /// <summary>
        /// Reads the carrier drift measurement result for the
        /// specified packet of the parent segment.
        /// </summary>
        /// <param name="packetIndex">The packet index</param>
        public override void ReadPacketResult(int packetIndex)
        {
            int segmentIndex = Segment.SegmentNumber;
            // Works like ReadSummaryResults but for one packet; packetIndex goes to the driver
            // unchanged, so its valid range is whatever the driver accepts for this segment.
            BleCarrierDriftResult = Mt8870xSrw.Fetch.SRWireless.Packet.Ble.CarrierDrift( segmentIndex, packetIndex );
        }

        /// <summary>
        /// Reads the carrier drift measurement settings for the parent segment.
        /// </summary>
        public override void ReadSettings()
        {
            // Enabled is read from the instrument before the base class reads its own settings.
            Enabled = Mt8870xSrw.Config.SRWireless.Select.Ble.CarrierOffsetAndDrift;
            base.ReadSettings();

            // Cleared last so a value just read from the instrument is not treated as a pending
            // change; ApplySettings writes the select flag only when EnabledChanged or forceUpdate
            // is set.
            EnabledChanged = false;
        }

        /// <summary>
        /// Applies the carrier drift measurement settings to the parent segment.
        /// </summary>
        /// <param name="forceUpdate">Force update to be performed regardless of if it's needed</param>
        public override void ApplySettings(bool forceUpdate)
        {
            // Skips the driver write when nothing changed and no update is forced; for example,
            // right after ReadSettings, a call with forceUpdate false leaves the select flag
            // untouched.
            if (EnabledChanged ||
                 forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Select.Ble.CarrierOffsetAndDrift = Enabled;
            }

            base.ApplySettings(forceUpdate);

            // Reset after both the write and the base apply, so a second call with no new change
            // does not write again.
            EnabledChanged = false;
        }

        /// <summary>
        /// Initializes the BleCarrierDriftMeasurement object
        /// </summary>
        /// <param name="mt8870xSrw">Mt8870xSrw driver object returned by the initialize call</param>
        /// <param name="segment">Segment that owns this object</param>
        internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            // Repeats the two-argument constructor's steps after base setup; when
            // MeasurementLimits is already populated, CreateLimits reuses its entries instead of
            // adding duplicates.
            base.Initialize(mt8870xSrw, segment);

            CreateLimits();
            InitializeLimits();

            //We need to fake the limitsTabName to reset measurement limits
            Segment.PropertyChanged += new PropertyChangedEventHandler(SegmentPropertyChanged);
        }

        protected override void Dispose(bool disposing)
        {
            // Removing a newly created delegate detaches the handler added earlier, because
            // delegates compare equal when they share target and method.
            if( !disposed )
            {
                Segment.PropertyChanged -= new PropertyChangedEventHandler(SegmentPropertyChanged);
                base.Dispose(disposing);
                disposed = true;
            }
        }

        /// <summary>
        /// Forwards the incoming property name unchanged as this object's own change notification.
        /// </summary>
        private void GateConfigurationPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }
        
        /// <summary>
        /// Builds or reclaims limits in MeasurementLimits with a fixed layout: 0-3 BLE, 4-7 B1LEC,
        /// 8-11 B2LEC and, with the long-range option on, 12-15 BLR, each group ordered offset,
        /// drift, initial drift, drift rate. An empty list gets fresh objects; a non-empty list is
        /// taken over by index, and missing entries are inserted so shorter lists are brought to
        /// this layout.
        /// </summary>
        private void CreateLimits()
        {
            // Empty list: all twelve BLE and LEC limits are created here, and the long-range block
            // below adds four more if the option is on, giving 12 or 16 entries.
            if (MeasurementLimits.Count == 0)
            {
                // Create BLE limits
                ble2leCarrierFrequencyOffsetLimit = new MeasurementLimit( "Carrier Frequency Offset Limit", "kHz" );
                ble2leCarrierFrequencyDriftLimit = new MeasurementLimit( "Carrier Frequency Drift Limit", "kHz" );
                ble2leInitialCarrierFrequencyDriftLimit = new MeasurementLimit("Initial Carrier Frequency Drift Limit", "kHz");
                ble2leCarrierFrequencyDriftRateLimit = new MeasurementLimit( "Carrier Frequency Drift Rate Limit", "kHz" );
                AddLimit(ble2leCarrierFrequencyOffsetLimit);
                AddLimit(ble2leCarrierFrequencyDriftLimit );
                AddLimit(ble2leInitialCarrierFrequencyDriftLimit);
                AddLimit(ble2leCarrierFrequencyDriftRateLimit );

                //Create BLEC limits
                bleB1lecCarrierFrequencyOffsetLimit = new MeasurementLimit("Carrier Frequency Offset Limit", "kHz");
                bleB1lecCarrierFrequencyDriftLimit = new MeasurementLimit("Carrier Frequency Drift Limit", "kHz");
                bleB1lecInitialCarrierFrequencyDriftLimit = new MeasurementLimit("Initial Carrier Frequency Drift Limit", "kHz");
                bleB1lecCarrierFrequencyDriftRateLimit = new MeasurementLimit("Carrier Frequency Drift Rate Limit", "kHz");
                AddLimit(bleB1lecCarrierFrequencyOffsetLimit);
                AddLimit(bleB1lecCarrierFrequencyDriftLimit);
                AddLimit(bleB1lecInitialCarrierFrequencyDriftLimit);
                AddLimit(bleB1lecCarrierFrequencyDriftRateLimit);

                //Create BLEC B2LEC limits
                bleB2lecCarrierFrequencyOffsetLimit = new MeasurementLimit("Carrier Frequency Offset Limit", "kHz");
                bleB2lecCarrierFrequencyDriftLimit = new MeasurementLimit("Carrier Frequency Drift Limit", "kHz");
                bleB2lecInitialCarrierFrequencyDriftLimit = new MeasurementLimit("Initial Carrier Frequency Drift Limit", "kHz");
                bleB2lecCarrierFrequencyDriftRateLimit = new MeasurementLimit("Carrier Frequency Drift Rate Limit", "kHz");
                AddLimit(bleB2lecCarrierFrequencyOffsetLimit);
                AddLimit(bleB2lecCarrierFrequencyDriftLimit);
                AddLimit(bleB2lecInitialCarrierFrequencyDriftLimit);
                AddLimit(bleB2lecCarrierFrequencyDriftRateLimit);

            }
            else
            {
                // Get the original BLE limits
                ble2leCarrierFrequencyOffsetLimit = MeasurementLimits[0];
                // In an existing list, the first two entries are always taken as the BLE offset
                // and drift limits.
                ble2leCarrierFrequencyDriftLimit = MeasurementLimits[1];

            // A three-entry list has no initial drift limit, so one is inserted at index 2; this
            // shifts the drift rate limit from index 2 to 3 before it is read below. Example: 3
            // entries become 4.
            if( MeasurementLimits.Count == 3 )
            {
                ble2leInitialCarrierFrequencyDriftLimit = new MeasurementLimit("Initial Carrier Frequency Drift Limit", "kHz");
                MeasurementLimits.Insert(2, ble2leInitialCarrierFrequencyDriftLimit);
            }
            else
                {
                    ble2leInitialCarrierFrequencyDriftLimit = MeasurementLimits[2];
                }
                ble2leCarrierFrequencyDriftRateLimit = MeasurementLimits[3];

                //Get original B1-LEC & B2-LEC limits
                if (MeasurementLimits.Count < 12)
                {
                    // Fewer than twelve entries means the LEC groups are absent, so eight new
                    // limits are inserted at 4 to 11, pushing any entries after the BLE group,
                    // such as a BLR block, to index 12 and beyond. Example: 4 BLE plus 4 BLR
                    // entries (8) become 16, with BLR at 12 to 15.
                    bleB1lecCarrierFrequencyOffsetLimit = new MeasurementLimit("Carrier Frequency Offset Limit", "kHz");
                    bleB1lecCarrierFrequencyDriftLimit = new MeasurementLimit("Carrier Frequency Drift Limit", "kHz");
                    bleB1lecInitialCarrierFrequencyDriftLimit = new MeasurementLimit("Initial Carrier Frequency Drift Limit", "kHz");
                    bleB1lecCarrierFrequencyDriftRateLimit = new MeasurementLimit("Carrier Frequency Drift Rate Limit", "kHz");
                    bleB2lecCarrierFrequencyOffsetLimit = new MeasurementLimit("Carrier Frequency Offset Limit", "kHz");
                    bleB2lecCarrierFrequencyDriftLimit = new MeasurementLimit("Carrier Frequency Drift Limit", "kHz");
                    bleB2lecInitialCarrierFrequencyDriftLimit = new MeasurementLimit("Initial Carrier Frequency Drift Limit", "kHz");
                    bleB2lecCarrierFrequencyDriftRateLimit = new MeasurementLimit("Carrier Frequency Drift Rate Limit", "kHz");

                    MeasurementLimits.Insert(4, bleB1lecCarrierFrequencyOffsetLimit);
                    MeasurementLimits.Insert(5, bleB1lecCarrierFrequencyDriftLimit);
                    MeasurementLimits.Insert(6, bleB1lecInitialCarrierFrequencyDriftLimit);
                    MeasurementLimits.Insert(7, bleB1lecCarrierFrequencyDriftRateLimit);

                    MeasurementLimits.Insert(8, bleB2lecCarrierFrequencyOffsetLimit);
                    MeasurementLimits.Insert(9, bleB2lecCarrierFrequencyDriftLimit);
                    MeasurementLimits.Insert(10, bleB2lecInitialCarrierFrequencyDriftLimit);
                    MeasurementLimits.Insert(11, bleB2lecCarrierFrequencyDriftRateLimit);
                }
                else
                {
                    // Twelve or more entries: the LEC groups are reclaimed in place, assuming the
                    // layout described for this method.
                    bleB1lecCarrierFrequencyOffsetLimit = MeasurementLimits[4];
                    bleB1lecCarrierFrequencyDriftLimit = MeasurementLimits[5];
                    bleB1lecInitialCarrierFrequencyDriftLimit = MeasurementLimits[6];
                    bleB1lecCarrierFrequencyDriftRateLimit = MeasurementLimits[7];

                    bleB2lecCarrierFrequencyOffsetLimit = MeasurementLimits[8];
                    bleB2lecCarrierFrequencyDriftLimit = MeasurementLimits[9];
                    bleB2lecInitialCarrierFrequencyDriftLimit = MeasurementLimits[10];
                    bleB2lecCarrierFrequencyDriftRateLimit = MeasurementLimits[11];
                }


            }

            // This block keeps indices 12 to 15 in step with the long-range option: it adds them
            // when missing, reclaims them when present and removes them when the option is off.
            if ( Segment.Mt8870xOptions.BluetoothLowEnergyLongRangeOn )
            {
                // Exactly 12 entries here means there is no BLR block yet, so four are appended to
                // reach 16; any other count with the option on is treated as already holding the
                // BLR limits at 12 to 15.
                if ( MeasurementLimits.Count == 12 || MeasurementLimits.Count == 4 )
                {
                    blrCarrierFrequencyOffsetLimit = new MeasurementLimit( "Carrier Frequency Offset Limit", "kHz" );
                    blrCarrierFrequencyDriftLimit = new MeasurementLimit( "Carrier Frequency Drift Limit", "kHz" );
                    blrInitialCarrierFrequencyDriftLimit = new MeasurementLimit("Initial Carrier Frequency Drift Limit", "kHz");
                    blrCarrierFrequencyDriftRateLimit = new MeasurementLimit( "Carrier Frequency Drift Rate Limit", "kHz" );
                    AddLimit(blrCarrierFrequencyOffsetLimit);
                    AddLimit(blrCarrierFrequencyDriftLimit);
                    AddLimit(blrInitialCarrierFrequencyDriftLimit);
                    AddLimit(blrCarrierFrequencyDriftRateLimit);
                }
                else
                {
                    blrCarrierFrequencyOffsetLimit = MeasurementLimits[12];
                    blrCarrierFrequencyDriftLimit = MeasurementLimits[13];
                    blrInitialCarrierFrequencyDriftLimit = MeasurementLimits[14];
                    blrCarrierFrequencyDriftRateLimit = MeasurementLimits[15];
                }
            }
            else
            {
                // With the option off, a 16-entry list loses its last four entries (the BLR
                // block), leaving 12. The BLR fields keep whatever they held before, and the Blr
                // properties hide them by returning null.
                if ( MeasurementLimits.Count == 16 || MeasurementLimits.Count == 8)
                {
                    for( int i = 0; i < 4; i++ )
                    {
                        MeasurementLimits.RemoveAt( MeasurementLimits.Count - 1 );
                    }
                }
            }
        }

        private void InitializeLimits()
        {
            // The version is read once here and governs both LEC groups below; the same threshold
            // gates them in CarrierDriftLimitsConfig.
            int cmbVersion = WlanSTATSRWVERS.OptionCheckTB_160MHz();
            // Each limit receives LimitScaleFactor, a getter and a setter lambda bound to the
            // matching driver config property, and four numbers. Across all sixteen calls only the
            // last number varies (150, 50 and so on); the others are always 3, 200.0 and 0.0.
            ble2leCarrierFrequencyOffsetLimit.Initialize(
                LimitScaleFactor,
                () => Mt8870xSrw.Config.SRWireless.Ble.CarrierOffset.Limit,
                x => Mt8870xSrw.Config.SRWireless.Ble.CarrierOffset.Limit = x,
                3,
                200.0, 0.0, 150.0 );
            ble2leCarrierFrequencyDriftLimit.Initialize(
                LimitScaleFactor,
                () => Mt8870xSrw.Config.SRWireless.Ble.CarrierDrift.Limit,
                x => Mt8870xSrw.Config.SRWireless.Ble.CarrierDrift.Limit = x,
                3,
                200.0, 0.0, 50.0 );
            ble2leInitialCarrierFrequencyDriftLimit.Initialize(
                LimitScaleFactor,
                () => Mt8870xSrw.Config.SRWireless.Ble.InitialCarrierFreqDrift.Limit,
                x => Mt8870xSrw.Config.SRWireless.Ble.InitialCarrierFreqDrift.Limit = x,
                3,
                200.0, 0.0, 23.0);
            ble2leCarrierFrequencyDriftRateLimit.Initialize(
                LimitScaleFactor,
                () => Mt8870xSrw.Config.SRWireless.Ble.CarrierDriftRate.Limit,
                x => Mt8870xSrw.Config.SRWireless.Ble.CarrierDriftRate.Limit = x,
                3,
                200.0, 0.0, 20.0 );

            // Groups the four BLE limits under BLELimitsName for packet type B1LE; the group
            // object is rebuilt on each InitializeLimits call.
            ble2leCarrierDriftLimitsConfigStd = new ConfigLimitsStdBlePacketType(BLELimitsName, BlePacketType.B1LE );
            ble2leCarrierDriftLimitsConfigStd.Add( ble2leCarrierFrequencyOffsetLimit );
            ble2leCarrierDriftLimitsConfigStd.Add( ble2leCarrierFrequencyDriftLimit );
            ble2leCarrierDriftLimitsConfigStd.Add(ble2leInitialCarrierFrequencyDriftLimit);
            ble2leCarrierDriftLimitsConfigStd.Add( ble2leCarrierFrequencyDriftRateLimit );

            // Uses the same condition as the BLR block in CreateLimits, which ensures the BLR
            // fields are assigned before they are initialized here.
            if ( Segment.Mt8870xOptions.BluetoothLowEnergyLongRangeOn )
            {
                blrCarrierFrequencyOffsetLimit.Initialize(
                    LimitScaleFactor,
                    () => Mt8870xSrw.Config.SRWireless.Ble.BLR.CarrierOffset.Limit,
                    x => Mt8870xSrw.Config.SRWireless.Ble.BLR.CarrierOffset.Limit = x,
                    3,
                    200.0, 0.0, 150.0 );
                blrCarrierFrequencyDriftLimit.Initialize(
                    LimitScaleFactor,
                    () => Mt8870xSrw.Config.SRWireless.Ble.BLR.CarrierDrift.Limit,
                    x => Mt8870xSrw.Config.SRWireless.Ble.BLR.CarrierDrift.Limit = x,
                    3,
                    200.0, 0.0, 50.0 );
                blrInitialCarrierFrequencyDriftLimit.Initialize(
                    LimitScaleFactor,
                    () => Mt8870xSrw.Config.SRWireless.Ble.BLR.InitialCarrierFreqDrift.Limit,
                    x => Mt8870xSrw.Config.SRWireless.Ble.BLR.InitialCarrierFreqDrift.Limit = x,
                    3,
                    200.0, 0.0, 19.2 );
                blrCarrierFrequencyDriftRateLimit.Initialize(
                    LimitScaleFactor,
                    () => Mt8870xSrw.Config.SRWireless.Ble.BLR.CarrierDriftRate.Limit,
                    x => Mt8870xSrw.Config.SRWireless.Ble.BLR.CarrierDriftRate.Limit = x,
                    3,
                    200.0, 0.0, 19.2 );

                // Built only when the option is on, which is the same condition
                // CarrierDriftLimitsConfig checks before adding it.
                blrCarrierDriftLimitsConfigStd = new ConfigLimitsStdBlePacketType(BLRLimitsName, BlePacketType.BLR );
                blrCarrierDriftLimitsConfigStd.Add( blrCarrierFrequencyOffsetLimit );
                blrCarrierDriftLimitsConfigStd.Add( blrCarrierFrequencyDriftLimit );
                blrCarrierDriftLimitsConfigStd.Add( blrInitialCarrierFrequencyDriftLimit );
                blrCarrierDriftLimitsConfigStd.Add( blrCarrierFrequencyDriftRateLimit );
            }

                //Add B1-LEC limit
                          
                if (cmbVersion >= 20060) // as v2.60 or later enable b1-lec & b2-lec
                {
                    // The LEC groups bind to the driver's Blec and B2lec config sections in the
                    // same pattern as BLE and BLR; below the version threshold they are left
                    // unbound and ungrouped.
                    bleB1lecCarrierFrequencyOffsetLimit.Initialize(                    
                    LimitScaleFactor,
                    () => Mt8870xSrw.Config.SRWireless.Ble.Blec.CarrierOffset.Limit,
                    x => Mt8870xSrw.Config.SRWireless.Ble.Blec.CarrierOffset.Limit = x,
                    3,
                    200.0, 0.0, 150.0);
                bleB1lecCarrierFrequencyDriftLimit.Initialize(
                    LimitScaleFactor,
                    () => Mt8870xSrw.Config.SRWireless.Ble.Blec.CarrierDrift.Limit,
                    x => Mt8870xSrw.Config.SRWireless.Ble.Blec.CarrierDrift.Limit = x,
                    3,
                    200.0, 0.0, 50.0);
                bleB1lecInitialCarrierFrequencyDriftLimit.Initialize(
                    LimitScaleFactor,
                    () => Mt8870xSrw.Config.SRWireless.Ble.Blec.InitialCarrierFreqDrift.Limit,
                    x => Mt8870xSrw.Config.SRWireless.Ble.Blec.InitialCarrierFreqDrift.Limit = x,
                    3,
                    200.0, 0.0, 19.2);
                bleB1lecCarrierFrequencyDriftRateLimit.Initialize(
                    LimitScaleFactor,
                    () => Mt8870xSrw.Config.SRWireless.Ble.Blec.CarrierDriftRate.Limit,
                    x => Mt8870xSrw.Config.SRWireless.Ble.Blec.CarrierDriftRate.Limit = x,
                    3,
                    200.0, 0.0, 19.2);

                // Named with B1LECLimitsName, the value UpdateInitialLimitsTabName picks for a
                // B1LEC segment.
                b1lecCarrierDriftLimitsConfigStd = new ConfigLimitsStdBlePacketType(B1LECLimitsName, BlePacketType.B1LEC );
                b1lecCarrierDriftLimitsConfigStd.Add(bleB1lecCarrierFrequencyOffsetLimit);
                b1lecCarrierDriftLimitsConfigStd.Add(bleB1lecCarrierFrequencyDriftLimit);
                b1lecCarrierDriftLimitsConfigStd.Add(bleB1lecInitialCarrierFrequencyDriftLimit);
                b1lecCarrierDriftLimitsConfigStd.Add(bleB1lecCarrierFrequencyDriftRateLimit);

                //Add B2-LEC limit
                bleB2lecCarrierFrequencyOffsetLimit.Initialize(
                    LimitScaleFactor,
                    () => Mt8870xSrw.Config.SRWireless.Ble.B2lec.CarrierOffset.Limit,
                    x => Mt8870xSrw.Config.SRWireless.Ble.B2lec.CarrierOffset.Limit = x,
                    3,
                    200.0, 0.0, 150.0);
                bleB2lecCarrierFrequencyDriftLimit.Initialize(
                    LimitScaleFactor,
                    () => Mt8870xSrw.Config.SRWireless.Ble.B2lec.CarrierDrift.Limit,
                    x => Mt8870xSrw.Config.SRWireless.Ble.B2lec.CarrierDrift.Limit = x,
                    3,
                    200.0, 0.0, 50.0);
                bleB2lecInitialCarrierFrequencyDriftLimit.Initialize(
                    LimitScaleFactor,
                    () => Mt8870xSrw.Config.SRWireless.Ble.B2lec.InitialCarrierFreqDrift.Limit,
                    x => Mt8870xSrw.Config.SRWireless.Ble.B2lec.InitialCarrierFreqDrift.Limit = x,
                    3,
                    200.0, 0.0, 13.6);
                bleB2lecCarrierFrequencyDriftRateLimit.Initialize(
                    LimitScaleFactor,
                    () => Mt8870xSrw.Config.SRWireless.Ble.B2lec.CarrierDriftRate.Limit,
                    x => Mt8870xSrw.Config.SRWireless.Ble.B2lec.CarrierDriftRate.Limit = x,
                    3,
                    200.0, 0.0, 19.2);

                // Named with B2LECLimitsName, the value UpdateInitialLimitsTabName picks for a
                // B2LEC segment.
                b2lecCarrierDriftLimitsConfigStd = new ConfigLimitsStdBlePacketType(B2LECLimitsName, BlePacketType.B2LEC);
                b2lecCarrierDriftLimitsConfigStd.Add(bleB2lecCarrierFrequencyOffsetLimit);
                b2lecCarrierDriftLimitsConfigStd.Add(bleB2lecCarrierFrequencyDriftLimit);
                b2lecCarrierDriftLimitsConfigStd.Add(bleB2lecInitialCarrierFrequencyDriftLimit);
                b2lecCarrierDriftLimitsConfigStd.Add(bleB2lecCarrierFrequencyDriftRateLimit);

                }


          

        }

        /// <summary>
        /// The two segment types use different property names, PacketType on a BleSegment and
        /// BlePacketType on an auto-identify segment, so each sender type is matched against its
        /// own names; changes from any other sender or property are ignored.
        /// </summary>
        private void SegmentPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (sender is BleSegment)
            {
                if (e.PropertyName == "PacketType" ||
                    e.PropertyName == "BlrCodingScheme")
                {
                    UpdateInitialLimitsTabName();
                }
            }
            else if ( sender is BluetoothAutoIdentifySegment )
            {
                if( e.PropertyName == "BlePacketType" ||
                    e.PropertyName == "BlrCodingScheme" )
                {
                    UpdateInitialLimitsTabName();
                }
            }

        }

        private void UpdateInitialLimitsTabName()
        {
            // The segment is tried as both types; if it is neither, the method returns without
            // changing either tab name.
            BleSegment bleSegment = Segment as BleSegment;
            BluetoothAutoIdentifySegment blAutoIdSegment = Segment as BluetoothAutoIdentifySegment;
            WlanSTATSRWVERS.OptionCheckTB_160MHz();

            BlePacketType packetType;
            BleLRCodingScheme blrCodingScheme;

            if (bleSegment != null)
            {
                packetType = bleSegment.PacketType;
                blrCodingScheme = bleSegment.BlrCodingScheme;
            }
            else if (blAutoIdSegment != null)
            {
                packetType = blAutoIdSegment.BlePacketType;
                blrCodingScheme = blAutoIdSegment.BlrCodingScheme;
            }
            else
            {
                return;
            }

            // Example: a BLR packet with S8 coding selects BLR, a BLR packet with any other coding
            // selects BLE, B2LEC selects 2LEC, and any packet type not listed falls back to BLE.
            switch (packetType)
            {
                case BlePacketType.B1LE:
                case BlePacketType.B2LE:
                    initialLimitsTabName = BLELimitsName;
                    break;
                case BlePacketType.BLR:
                    if (blrCodingScheme == BleLRCodingScheme.S8)
                    {
                        initialLimitsTabName = BLRLimitsName;
                    }
                    else
                    {
                        initialLimitsTabName = BLELimitsName;
                    }
                    break;
                case BlePacketType.B1LEC:
                        initialLimitsTabName = B1LECLimitsName;
                        break;
                case BlePacketType.B2LEC:
                        initialLimitsTabName = B2LECLimitsName;
                        break;
                default:
                    initialLimitsTabName = BLELimitsName;
                    break;
            }

            // Copied so that LimitsTabName and the InitialTabName from the next
            // CarrierDriftLimitsConfig read report the same name.
            limitsTabName = initialLimitsTabName;
        }

        #endregion
    }
}
