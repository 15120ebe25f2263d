/*
 * Wraps the Bluetooth BR/EDR modulation measurement of one capture segment on an Mt8870xSrw
 * instrument: its on/off switch, four pass/fail limits and the fetched result. The driver-taking
 * constructor and Initialize both run CreateLimits and then InitializeLimits, in that order. The
 * first picks or creates the limit objects, and the second binds each one to an instrument config
 * property and groups them for the limits view. ReadSummaryResults and ReadPacketResult each
 * replace BtModulationResult, which raises a property-change notification. ReadSettings and
 * ApplySettings move the Enabled flag between this object and the instrument config and then clear
 * EnabledChanged.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using System.Xml.Serialization;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class BtBrModulationMeasurement : SegmentMeasurement
    {
        /// <summary>
        /// Passed as the scale of the three kHz limits; the unitless ratio limit is given 1
        /// instead.
        /// </summary>
        private const double LimitScaleFactor = 0.001;

        #region private member

        [NonSerialized]
        private BtModulationResult btModulationResult;
        /// <summary>
        /// Rebuilt on every InitializeLimits call rather than kept when the object is serialized.
        /// </summary>
        [NonSerialized]
        private ConfigLimitsStd modulationLimitsConfigStd;
        private MeasurementLimit deltaF1AverageUpperLimit;
        private MeasurementLimit deltaF1AverageLowerLimit;
        private MeasurementLimit deltaF2MaxLowerLimit;
        private MeasurementLimit deltaF2AverageDeltaF1AverageLowerLimit;
        private readonly string limitsTabName = "BR/EDR";

        #endregion

        #region Construct

        /// <summary>
        /// Leaves the limit fields and the limits group null until Initialize runs.
        /// </summary>
        internal BtBrModulationMeasurement()
            : base()
        {
        }

        internal BtBrModulationMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            CreateLimits();
            InitializeLimits();
        }

    #endregion

        #region public property

        [DoNotDisplay, XmlIgnore]
        public string LimitsTabName
        {
            get
            {
                return limitsTabName;
            }
        }

        [XmlIgnore, DoNotDisplay]
        public BtModulationResult BtModulationResult
        {
            get
            {
                return btModulationResult;
            }
            private set
            {
                btModulationResult = value;
                OnPropertyChanged(() => BtModulationResult);
            }
        }

        [DoNotDisplay]
        public MeasurementLimit DeltaF1AverageUpperLimit
        {
            get
            {
                return deltaF1AverageUpperLimit;
            }
        }

        [DoNotDisplay]
        public MeasurementLimit DeltaF1AverageLowerLimit
        {
            get
            {
                return deltaF1AverageLowerLimit;
            }
        }

        [DoNotDisplay]
        public MeasurementLimit DeltaF2MaxLowerLimit
        {
            get
            {
                return deltaF2MaxLowerLimit;
            }
        }

        [DoNotDisplay]
        public MeasurementLimit DeltaF2AverageDeltaF1AverageLowerLimit
        {
            get
            {
                return deltaF2AverageDeltaF1AverageLowerLimit;
            }
        }

        [XmlIgnore, DoNotDisplay]
        public ConfigLimitsAll ModulationLimitsConfig
        {
            get
            {
                // Builds a new collection on each get, holding the single group made in
                // InitializeLimits; before that group exists, the entry is null.
                return new ConfigLimitsAll() { modulationLimitsConfigStd };
            }
        }
        
        #endregion

        #region public method
        public override void ReadSummaryResults()
        {
            int segmentNumber = Segment.SegmentNumber;
            // Summary results are always fetched for subsegment 1 of this segment.
            const int subsegment = 1;
            BtModulationResult = Mt8870xSrw.Fetch.SRWireless.Summary.Bt.Modulation(segmentNumber, subsegment);
        }

        public override void ReadPacketResult(int packetIndex)
        {
            var segmentNumber = Segment.SegmentNumber;
            // packetIndex goes straight to the driver; no range check is made here.
            BtModulationResult = Mt8870xSrw.Fetch.SRWireless.Packet.Bt.Modulation(segmentNumber, packetIndex);
        }

        public override void ReadSettings()
        {
            Enabled = Mt8870xSrw.Config.SRWireless.Select.Bt.ModulationCharacteristics;
            base.ReadSettings();
            // Cleared after the read, so the next ApplySettings writes the flag back only if
            // EnabledChanged is set again or forceUpdate is true.
            EnabledChanged = false;
        }

        public override void ApplySettings(bool forceUpdate)
        {
            // Skips the instrument write when nothing changed and no forced update is requested.
            if (EnabledChanged || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Select.Bt.ModulationCharacteristics = Enabled;
            }

            base.ApplySettings(forceUpdate);
            // Reset after base.ApplySettings, so an unchanged flag is not written again on the
            // next call.
            EnabledChanged = false;
        }

        internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            base.Initialize(mt8870xSrw, segment);
            CreateLimits();
            InitializeLimits();
        }

        #endregion

        #region private method

        private void GateConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        private void CreateLimits()
        {
            // On an empty list, creates the four limits and appends them in a fixed order;
            // otherwise reuses existing entries by position. The list must therefore already hold
            // these four at indexes 0 to 3, or the wrong limit is bound or the index is out of
            // range.
            if (MeasurementLimits.Count == 0)
            {
                deltaF1AverageUpperLimit = new MeasurementLimit("Δ F1 Average Upper Limit", "kHz");
                deltaF1AverageLowerLimit = new MeasurementLimit("Δ F1 Average Lower Limit", "kHz");
                deltaF2MaxLowerLimit = new MeasurementLimit("Δ F2 Maximum Lower Limit", "kHz");
                deltaF2AverageDeltaF1AverageLowerLimit = new MeasurementLimit("Δ F2 Average/Δ F1 Average Lower Limit", string.Empty);

                AddLimit(deltaF1AverageUpperLimit);
                AddLimit(deltaF1AverageLowerLimit);
                AddLimit(deltaF2MaxLowerLimit);
                AddLimit(deltaF2AverageDeltaF1AverageLowerLimit);
                return;
            }

            deltaF1AverageUpperLimit = MeasurementLimits[0];
            deltaF1AverageLowerLimit = MeasurementLimits[1];
            deltaF2MaxLowerLimit = MeasurementLimits[2];
            deltaF2AverageDeltaF1AverageLowerLimit = MeasurementLimits[3];
        }

        private void InitializeLimits()
        {
            // The getter and setter lambdas read Mt8870xSrw each time they run, so each limit
            // follows whatever driver the base class currently holds.
            deltaF1AverageUpperLimit.Initialize(LimitScaleFactor,
                () => Mt8870xSrw.Config.SRWireless.Bt.DeltaF1Average.UpperLimit,
                x => Mt8870xSrw.Config.SRWireless.Bt.DeltaF1Average.UpperLimit = x,
                3, 200.0, 0, 175.0);

            deltaF1AverageLowerLimit.Initialize(LimitScaleFactor,
                () => Mt8870xSrw.Config.SRWireless.Bt.DeltaF1Average.LowerLimit,
                x => Mt8870xSrw.Config.SRWireless.Bt.DeltaF1Average.LowerLimit = x,
                3, 200.0, 0, 140.0);

            deltaF2MaxLowerLimit.Initialize(LimitScaleFactor,
                () => Mt8870xSrw.Config.SRWireless.Bt.DeltaF2Maximum.LowerLimit,
                x => Mt8870xSrw.Config.SRWireless.Bt.DeltaF2Maximum.LowerLimit = x,
                3, 200.0, 0, 115.0);

            // The ratio limit is given a scale of 1, so its value is not scaled the way the kHz
            // limits are.
            deltaF2AverageDeltaF1AverageLowerLimit.Initialize(1,
                () => Mt8870xSrw.Config.SRWireless.Bt.DeltaF2DeltaF1Ratio.LowerLimit,
                x => Mt8870xSrw.Config.SRWireless.Bt.DeltaF2DeltaF1Ratio.LowerLimit = x,
                2, 2, 0, 0.80);

            // A new group is made on every call, so running Initialize again replaces the old
            // group instead of adding the same limits to it twice.
            modulationLimitsConfigStd = new ConfigLimitsStd(limitsTabName, WirelessStandard.Bluetooth, LimitBandwidth.None);
            modulationLimitsConfigStd.Add(deltaF1AverageUpperLimit);
            modulationLimitsConfigStd.Add(deltaF1AverageLowerLimit);
            modulationLimitsConfigStd.Add(deltaF2MaxLowerLimit);
            modulationLimitsConfigStd.Add(deltaF2AverageDeltaF1AverageLowerLimit);
        }

        #endregion
    }
}
