using System;
using System.Linq.Expressions;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// The Bluetooth Basic Rate EDR Modulation Measurement Class.
    /// </summary>
    public class BtEdrModulationMeasurement : SegmentMeasurement
    {
        private const double GuardIntervalLimitScaleFactor = 1e6;
        private const double CarrierFrequencyStabilityLimitScaleFactor = 1e-3;
        /// <summary>
        /// This extension code is passed to both the summary and the per-packet EDR modulation
        /// fetches.
        /// </summary>
        private const int BtEdrModulationExtensionCode = 1;

        [NonSerialized]
        private BtEdrModulationResult btEdrModulationResult;

        [NonSerialized]
        private MeasurementLimit initialFrequencyErrorLimit;

        [NonSerialized]
        private MeasurementLimit frequencyErrorLimit;

        [NonSerialized]
        private MeasurementLimit blockFrequencyErrorLimit;

        [NonSerialized]
        private MeasurementLimit guardIntervalLimit;

        [NonSerialized]
        private MeasurementLimit rmsDevmUpperLimitPiBy4Dqspk;

        [NonSerialized]
        private MeasurementLimit rmsDevmUpperLimit8Dpsk;

        [NonSerialized]
        private MeasurementLimit peakDevmUpperLimitPiBy4Dqspk;

        [NonSerialized]
        private MeasurementLimit peakDevmUpperLimit8Dpsk;

        [NonSerialized]
        private MeasurementLimit peakDevm99PctPassUpperLimitPiBy4Dqspk;

        [NonSerialized]
        private MeasurementLimit peakDevm99PctPassUpperLimit8Dpsk;

        [NonSerialized]
        private BtCarrierStabilityLimits mt8870xSrwCarrierStabiltyLimits;

        [NonSerialized]
        private BtDevmLimits mt8870xSrwRmsDevmLimits;

        [NonSerialized]
        private BtDevmLimits mt8870xSrwPeakDevmLimits;

        [NonSerialized]
        private BtDevmLimits mt8870xSrwPeakDevm99PctPassLimits;

        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the BtEdrModulationMeasurement class. 
        /// </summary>
        internal BtEdrModulationMeasurement ()
        { }

        /// <summary>
        /// Initializes a new instance of the BtEdrModulationMeasurement class.
        /// </summary>
        /// <param name="mt8870xSrw">The Mt8870xSrw driver instance.</param>
        /// <param name="segment">The associated capture segment.</param>
        internal BtEdrModulationMeasurement (Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            // Limits must be created before InitializeLimits indexes into MeasurementLimits by
            // position.
            CreateLimits();
            InitializeLimits();

            // Monitor packet type changes
            Segment.PropertyChanged += SegmentPropertyChanged;
        }

        /// <summary>
        /// Gets the Bluetooth EDR modulation results.
        /// </summary>
        /// <value>The Bluetooth EDR modulation results.</value>
        [XmlIgnore]
        [DoNotDisplay]
        public BtEdrModulationResult BtEdrModulationResult
        {
            get { return btEdrModulationResult; }

            private set
            {
                btEdrModulationResult = value;
                // Raises a change notification on every fetch, even when the new result equals the
                // old one.
                OnPropertyChanged(() => BtEdrModulationResult);
            }
        }

        /// <summary>
        /// Gets the initial frequency error limit.
        /// </summary>
        /// <value>The initial frequency error limit.</value>
        [DoNotDisplay]
        public MeasurementLimit InitialFrequencyErrorLimit
        {
            get { return initialFrequencyErrorLimit; }
        }

        /// <summary>
        /// Gets the frequency error limit.
        /// </summary>
        /// <value>The frequency error limit.</value>
        [DoNotDisplay]
        public MeasurementLimit FrequencyErrorLimit
        {
            get { return frequencyErrorLimit; }
        }

        /// <summary>
        /// Gets the block frequency error limit.
        /// </summary>
        /// <value>The block frequency error limit.</value>
        [DoNotDisplay]
        public MeasurementLimit BlockFrequencyErrorLimit
        {
            get { return blockFrequencyErrorLimit; }
        }

        /// <summary>
        /// Gets the guard interval limit.
        /// </summary>
        /// <value>The guard interval limit.</value>
        [DoNotDisplay]
        public MeasurementLimit GuardIntervalLimit
        {
            get { return guardIntervalLimit; }
        }

        /// <summary>
        /// Gets the RMS DEVM upper limit for π/4 DQPSK measurements.
        /// </summary>
        /// <value>The RMS DEVM upper limit for π/4 DQPSK measurements.</value>
        [XmlIgnore]
        [DoNotDisplay]
        public MeasurementLimit RmsDevmUpperLimitPiBy4Dqspk
        {
            get { return rmsDevmUpperLimitPiBy4Dqspk; }
        }

        /// <summary>
        /// Gets the peak DEVM upper limit for π/4 DQPSK measurements.
        /// </summary>
        /// <value>The peak DEVM upper limit for π/4 DQPSK measurements.</value>
        [XmlIgnore]
        [DoNotDisplay]
        public MeasurementLimit PeakDevmUpperLimitPiBy4Dqspk
        {
            get { return peakDevmUpperLimitPiBy4Dqspk; }
        }

        /// <summary>
        /// Gets the peak DEVM 99% pass upper limit for π/4 DQPSK measurements.
        /// </summary>
        /// <value>The peak DEVM 99% pass upper limit for π/4 DQPSK measurements.</value>
        [XmlIgnore]
        [DoNotDisplay]
        public MeasurementLimit PeakDevm99PctPassUpperLimitPiBy4Dqspk
        {
            get { return peakDevm99PctPassUpperLimitPiBy4Dqspk; }
        }

        /// <summary>
        /// Gets the RMS DEVM upper limit for 8DPSK measurements.
        /// </summary>
        /// <value>The RMS DEVM upper limit for 8DPSK measurements.</value>
        [XmlIgnore]
        [DoNotDisplay]
        public MeasurementLimit RmsDevmUpperLimit8Dpsk
        {
            get { return rmsDevmUpperLimit8Dpsk; }
        }

        /// <summary>
        /// Gets the peak DEVM upper limit for 8DPSK measurements.
        /// </summary>
        /// <value>The peak DEVM upper limit for 8DPSK measurements.</value>
        [XmlIgnore]
        [DoNotDisplay]
        public MeasurementLimit PeakDevmUpperLimit8Dpsk
        {
            get { return peakDevmUpperLimit8Dpsk; }
        }

        /// <summary>
        /// Gets the peak DEVM 99% pass upper limit for 8DPSK measurements.
        /// </summary>
        /// <value>The peak DEVM 99% pass upper limit for 8DPSK measurements.</value>
        [XmlIgnore]
        [DoNotDisplay]
        public MeasurementLimit PeakDevm99PctPassUpperLimit8Dpsk
        {
            get { return peakDevm99PctPassUpperLimit8Dpsk; }
        }

        /// <summary>
        /// Reads the summary results from the measurement.
        /// </summary>
        public override void ReadSummaryResults ()
        {
            // The segment number is read from the live segment on each call, so the fetch follows
            // any change made to the segment.
            int segmentNumber = Segment.SegmentNumber;
            BtEdrModulationResult = Mt8870xSrw.Fetch.SRWireless.Summary.Bt.EdrModulation(segmentNumber,
                                                                                         BtEdrModulationExtensionCode);
        }

        /// <summary>
        /// Reads the results form a single measurement packet.
        /// </summary>
        /// <param name="packetIndex">The zero-based packet index to read the data from.</param>
        public override void ReadPacketResult (int packetIndex)
        {
            int segmentNumber = Segment.SegmentNumber;
            // packetIndex is zero-based and is passed through unchanged.
            BtEdrModulationResult = Mt8870xSrw.Fetch.SRWireless.Packet.Bt.EdrModulation(segmentNumber, packetIndex,
                                                                                        BtEdrModulationExtensionCode);
        }

        /// <summary>
        /// Reads the measurement settings from the instrument.
        /// </summary>
        public override void ReadSettings ()
        {
            // Caching these structures gives the limit getters and setters a live copy to edit.
            // ReadSettings must run before limits are displayed or edited so that they reflect the
            // instrument.
            Enabled = Mt8870xSrw.Config.SRWireless.Select.Bt.EdrModulationAccuracy;
            mt8870xSrwCarrierStabiltyLimits = Mt8870xSrw.Config.SRWireless.Bt.CarrierFrequencyStability.Limits;
            mt8870xSrwRmsDevmLimits = Mt8870xSrw.Config.SRWireless.Bt.RmsDevm.Limits;
            mt8870xSrwPeakDevmLimits = Mt8870xSrw.Config.SRWireless.Bt.PeakDevm.Limits;
            mt8870xSrwPeakDevm99PctPassLimits = Mt8870xSrw.Config.SRWireless.Bt.PeakDevm99PctPass.Limits;

            // The base call runs after the structures are cached, so anything the base reads
            // through the limit getters sees the fresh instrument values.
            base.ReadSettings();
            // The enable state has just been read from the instrument, so it is in sync and must
            // not be resent on the next apply.
            EnabledChanged = false;
        }

        /// <summary>
        /// Applies the measurement settings to the instrument.
        /// </summary>
        /// <param name="forceUpdate">Flag indicating to force an update of the instrument settings.</param>
        public override void ApplySettings (bool forceUpdate)
        {
            // Ensure some structures are valid before we derefrence them
            if(mt8870xSrwCarrierStabiltyLimits == null)
            {
                mt8870xSrwCarrierStabiltyLimits = Mt8870xSrw.Config.SRWireless.Bt.CarrierFrequencyStability.Limits;
            }

            if(mt8870xSrwRmsDevmLimits == null)
            {
                mt8870xSrwRmsDevmLimits = Mt8870xSrw.Config.SRWireless.Bt.RmsDevm.Limits;
            }            

            if(mt8870xSrwPeakDevmLimits == null)
            {
                mt8870xSrwPeakDevmLimits = Mt8870xSrw.Config.SRWireless.Bt.PeakDevm.Limits;
            }

            if(mt8870xSrwPeakDevm99PctPassLimits == null)
            {
                mt8870xSrwPeakDevm99PctPassLimits = Mt8870xSrw.Config.SRWireless.Bt.PeakDevm99PctPass.Limits;
            }

            // The enable state is sent only when it changed or an update is forced. This avoids an
            // instrument write on every apply.
            if (EnabledChanged || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Select.Bt.EdrModulationAccuracy = Enabled;
            }

            // These change flags are captured before base.ApplySettings runs, so whatever the base
            // does with the limits' ValueChanged state cannot affect which structures are written
            // below.
            bool updateCarrierStability =
                initialFrequencyErrorLimit.ValueChanged || blockFrequencyErrorLimit.ValueChanged ||
                frequencyErrorLimit.ValueChanged;

            bool updatePeakUpperLimits = peakDevmUpperLimitPiBy4Dqspk.ValueChanged || peakDevmUpperLimit8Dpsk.ValueChanged;

            bool updateRmsUpperLimits = rmsDevmUpperLimitPiBy4Dqspk.ValueChanged || rmsDevmUpperLimit8Dpsk.ValueChanged;

            bool updatePeakDevm99PctPassLimits =
                peakDevm99PctPassUpperLimitPiBy4Dqspk.ValueChanged || peakDevm99PctPassUpperLimit8Dpsk.ValueChanged;

            // The base call runs before the structure writes below, so the limit values are pushed
            // into the cached structures before those structures are sent whole to the instrument.
            base.ApplySettings(forceUpdate);

            // Each structure is written as a whole, so a change to any one of its limits resends
            // all its members. forceUpdate resends every structure regardless of the flags.
            if (updateCarrierStability || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Bt.CarrierFrequencyStability.Limits = mt8870xSrwCarrierStabiltyLimits;
            }

            if (updateRmsUpperLimits || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Bt.RmsDevm.Limits = mt8870xSrwRmsDevmLimits;
            }

            if (updatePeakUpperLimits || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Bt.PeakDevm.Limits = mt8870xSrwPeakDevmLimits;
            }

            if (updatePeakDevm99PctPassLimits || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Bt.PeakDevm99PctPass.Limits = mt8870xSrwPeakDevm99PctPassLimits;
            }

            // Cleared only after the write, so an apply that fails before this point still sends
            // the enable state next time.
            EnabledChanged = false;
        }

        /// <summary>
        /// This is the path used for instances built with the parameterless constructor. Limits are
        /// not created here, only rebound, so the MeasurementLimits collection must already hold
        /// all ten entries in CreateLimits order.
        /// </summary>
        internal override void Initialize (Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            base.Initialize(mt8870xSrw, segment);
            InitializeLimits();

            // Subscribes again on each call. Dispose removes only one subscription.
            Segment.PropertyChanged += SegmentPropertyChanged;
        }

        /// <summary>
        /// Releases all resources consumed by the <see cref="BtEdrModulationMeasurement"/> object.
        /// </summary>
        /// <param name="disposing">Flag indicating to dispose of managed resources.</param>
        protected override void Dispose (bool disposing)
        {
            // The disposed flag makes repeated Dispose calls unsubscribe and call the base only
            // once.
            if (!disposed)
            {
                Segment.PropertyChanged -= SegmentPropertyChanged;
                base.Dispose(disposing);

                disposed = true;
            }
        }

        private void GateConfigurationPropertyChanged (object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        private void CreateLimits ()
        {
            AddLimit(new MeasurementLimit("Initial Frequency Error Limit (ωi)", "kHz"));
            AddLimit(new MeasurementLimit("Block Frequency Error Limit (ωi+ω0)", "kHz"));
            AddLimit(new MeasurementLimit("Frequency Error Limit (ω0)", "kHz"));
            AddLimit(new MeasurementLimit("RMS DEVM Upper Limit (π/4 DQPSK)", string.Empty));
            AddLimit(new MeasurementLimit("RMS DEVM Upper Limit (8DPSK)", string.Empty));
            AddLimit(new MeasurementLimit("Peak DEVM Upper Limit (π/4 DQPSK)", string.Empty));
            AddLimit(new MeasurementLimit("Peak DEVM Upper Limit (8DPSK)", string.Empty));
            AddLimit(new MeasurementLimit("99% DEVM Test Upper Limit (π/4 DQPSK)", string.Empty));
            AddLimit(new MeasurementLimit("99% DEVM Test Upper Limit (8DPSK)", string.Empty));
            AddLimit(new MeasurementLimit("Guard Interval Tolerance", "+/-μs"));
        }

        /// <summary>
        /// Binds each named field to its slot in MeasurementLimits by position, so this index order
        /// must match the AddLimit order in CreateLimits exactly. Reordering either list without
        /// the other silently pairs a field with the wrong limit name and units.
        /// </summary>
        private void InitializeLimits ()
        {
            // This runs from both the constructor and Initialize. The limit fields are
            // NonSerialized, so after deserialization they are null until rebuilt from the
            // MeasurementLimits collection here.
            initialFrequencyErrorLimit = MeasurementLimits[0];
            blockFrequencyErrorLimit = MeasurementLimits[1];
            frequencyErrorLimit = MeasurementLimits[2];
            rmsDevmUpperLimitPiBy4Dqspk = MeasurementLimits[3];
            rmsDevmUpperLimit8Dpsk = MeasurementLimits[4];
            peakDevmUpperLimitPiBy4Dqspk = MeasurementLimits[5];
            peakDevmUpperLimit8Dpsk = MeasurementLimits[6];
            peakDevm99PctPassUpperLimitPiBy4Dqspk = MeasurementLimits[7];
            peakDevm99PctPassUpperLimit8Dpsk = MeasurementLimits[8];
            guardIntervalLimit = MeasurementLimits[9];

            // The getter and setter lambdas read and write the cached carrier stability structure,
            // not the instrument. Edits reach the instrument only when ApplySettings writes the
            // whole structure back.
            initialFrequencyErrorLimit.Initialize(CarrierFrequencyStabilityLimitScaleFactor,
                                                  () => mt8870xSrwCarrierStabiltyLimits.InitialFrequencyError,
                                                  (x) => mt8870xSrwCarrierStabiltyLimits.InitialFrequencyError = x, 3,
                                                  200e3, 0.0, 75e3);

            blockFrequencyErrorLimit.Initialize(CarrierFrequencyStabilityLimitScaleFactor,
                                                () => mt8870xSrwCarrierStabiltyLimits.BlockFrequencyError,
                                                (x) => mt8870xSrwCarrierStabiltyLimits.BlockFrequencyError = x, 3,
                                                200e3, 0.0, 75e3);

            frequencyErrorLimit.Initialize(CarrierFrequencyStabilityLimitScaleFactor,
                                           () => mt8870xSrwCarrierStabiltyLimits.FrequencyError,
                                           (x) => mt8870xSrwCarrierStabiltyLimits.FrequencyError = x, 3, 200e3, 0.0, 10e3);

            // DEVM limits use a scale factor of 1.0 and an empty unit, so they are shown as the
            // raw ratio the instrument holds, such as 0.2.
            rmsDevmUpperLimitPiBy4Dqspk.Initialize(1.0, () => mt8870xSrwRmsDevmLimits.PiByFourDqpsk,
                                                   (x) => mt8870xSrwRmsDevmLimits.PiByFourDqpsk = x, 3, 1.0, 0.0, 0.2);

            rmsDevmUpperLimit8Dpsk.Initialize(1.0, () => mt8870xSrwRmsDevmLimits.EightDpsk,
                                              (x) => mt8870xSrwRmsDevmLimits.EightDpsk = x, 3, 1.0, 0.0, 0.13);

            peakDevmUpperLimitPiBy4Dqspk.Initialize(1.0, () => mt8870xSrwPeakDevmLimits.PiByFourDqpsk,
                                                    (x) => mt8870xSrwPeakDevmLimits.PiByFourDqpsk = x, 3, 1.0, 0.0,
                                                    0.35);

            peakDevmUpperLimit8Dpsk.Initialize(1.0, () => mt8870xSrwPeakDevmLimits.EightDpsk,
                                               (x) => mt8870xSrwPeakDevmLimits.EightDpsk = x, 3, 1.0, 0.0, 0.25);

            peakDevm99PctPassUpperLimitPiBy4Dqspk.Initialize(1.0, () => mt8870xSrwPeakDevm99PctPassLimits.PiByFourDqpsk,
                                                             (x) =>
                                                             mt8870xSrwPeakDevm99PctPassLimits.PiByFourDqpsk = x, 3,
                                                             1.0, 0.0, 0.3);

            peakDevm99PctPassUpperLimit8Dpsk.Initialize(1.0, () => mt8870xSrwPeakDevm99PctPassLimits.EightDpsk,
                                                        (x) => mt8870xSrwPeakDevm99PctPassLimits.EightDpsk = x, 3, 1.0,
                                                        0.0, 0.2);

            // Unlike the other limits, the guard interval getter and setter go straight to the
            // instrument configuration. No cached structure or ApplySettings write stage is
            // involved, so an edit takes effect as the setter runs.
            guardIntervalLimit.Initialize(GuardIntervalLimitScaleFactor,
                                          () => Mt8870xSrw.Config.SRWireless.Bt.GuardInterval.Limit,
                                          (x) => Mt8870xSrw.Config.SRWireless.Bt.GuardInterval.Limit = x, 2, 5.0, 0.0,
                                          0.25);
        }

        /// <summary>
        /// Only "PacketType" changes are picked out here, and no action is taken for them, so a
        /// packet type change does not touch the limits or the result.
        /// </summary>
        private void SegmentPropertyChanged (object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "PacketType":
                    break;
            }
        }
    }
}
