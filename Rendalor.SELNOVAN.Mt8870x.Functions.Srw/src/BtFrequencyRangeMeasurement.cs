/*
 * Holds the Bluetooth frequency-range measurement for one capture segment: its enable state,
 * detection threshold, lower and upper frequency limits, and the latest result fetched from the
 * instrument. ReadSettings pulls the limits, enable state and threshold from the driver's
 * configuration and then clears the change flags. ApplySettings writes back only what changed, or
 * everything when forced, and then clears the flags again. The two MeasurementLimit entries read
 * and write the limits through the FrequencyRangeLimits property, so they act on whatever limits
 * object was loaded last. Results are fetched either as a segment summary or per packet, and each
 * assignment raises a property-change notification.
 */
using System;
using System.Linq.Expressions;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class BtFrequencyRangeMeasurement : SegmentMeasurement
    {
        #region Private Data Members
        /// <summary>
        /// Extension code passed with each per-packet fetch; the summary fetch does not take one.
        /// </summary>
        private const int ExtensionCode = 0;
        /// <summary>
        /// Threshold in effect until ReadSettings replaces it with the configured value.
        /// </summary>
        private const double DefaultThreshold = -30.0;
        /// <summary>
        /// Multiplied into the limits when they are read from the configuration, divided out when
        /// they are written back, and also handed to each MeasurementLimit. At 1.0 a configured
        /// 2.4e9 stays 2.4e9 in both directions, so any other value has to be applied the same way
        /// in all of those places.
        /// </summary>
        private const double LimitScaleFactor = 1.0;

        /// <summary>
        /// Excluded from serialization, and its property carries XmlIgnore, so a restored
        /// measurement has no result until the next fetch.
        /// </summary>
        [NonSerialized]
        private BtFrequencyRangeResult frequencyRangeResult;
        /// <summary>
        /// Null until ReadSettings or ApplySettings loads it from the configuration; the limit
        /// lambdas dereference it through the property, so they must not run before then.
        /// </summary>
        private BtFrequencyRangeLimits frequencyRangeLimits;

        /// <summary>
        /// Set only by the Threshold setter on a real change and cleared by ReadSettings and
        /// ApplySettings; it decides whether ApplySettings writes the threshold.
        /// </summary>
        private bool thresholdChanged = false;

        private double threshold = DefaultThreshold;
        #endregion Private Data Members

        #region Constructors
        /// <summary>
        /// Leaves driver, segment and limit entries unset; Initialize must run before the limit
        /// entries exist.
        /// </summary>
        internal BtFrequencyRangeMeasurement()
        { 
        }

        /// <summary>
        /// CreateLimits adds entries only when the list is empty, so running the setup both here
        /// and in Initialize does not duplicate them.
        /// </summary>
        internal BtFrequencyRangeMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            base.Initialize(mt8870xSrw, segment);

            CreateLimits();
            InitializeLimits();
        }
        #endregion Constructors

        #region Public Properties
        [XmlIgnore]
        [DoNotDisplay]
        public BtFrequencyRangeResult FrequencyRangeResult
        {
            get
            { return this.frequencyRangeResult; }

            // Protected, so only the fetch methods and subclasses replace the result; every
            // assignment notifies, even when the same object is assigned again.
            protected set
            {
                this.frequencyRangeResult = value;
                OnPropertyChanged(() => FrequencyRangeResult);
            }
        }

        public double Threshold
        {
            get { return this.threshold; }

            set
            {
                // Equal assignments are ignored, so writing the current value neither marks the
                // threshold for ApplySettings nor raises a notification.
                if (this.threshold != value)
                {
                    this.threshold = value;
                    this.thresholdChanged = true;
                    OnPropertyChanged(() => Threshold);
                }
            }
        }

        [DoNotDisplay]
        public BtFrequencyRangeLimits FrequencyRangeLimits
        {
            get { return this.frequencyRangeLimits; }
        }
        #endregion Public Properties

        #region Public Methods
        public override void ReadSummaryResults()
        {
            int segmentNumber     = Segment.SegmentNumber;
            int offsetFrameNumber = 0;

            // Offset frame number 0 is passed for this segment's summary.
            FrequencyRangeResult    = Mt8870xSrw.Fetch.SRWireless.Summary.Bt.FrequencyRange(segmentNumber, offsetFrameNumber);
        }

        public override void ReadPacketResult(int packetIndex)
        {
            int segmentNumber = Segment.SegmentNumber;
            FrequencyRangeResult = Mt8870xSrw.Fetch.SRWireless.Packet.Bt.FrequencyRange(segmentNumber, packetIndex, ExtensionCode);
        }

        public override void ReadSettings()
        {
            // The configured limits are scaled in place right after loading, so the property holds
            // values already multiplied by LimitScaleFactor.
            this.frequencyRangeLimits       = Mt8870xSrw.Config.SRWireless.Bt.FrequencyRange.Limits;
            this.frequencyRangeLimits.LowerLimit    *= LimitScaleFactor;
            this.frequencyRangeLimits.UpperLimit    *= LimitScaleFactor;
            
            this.Enabled                                = Mt8870xSrw.Config.SRWireless.Select.Bt.FrequencyRange;
            // Assigned to the field rather than the property, so loading sets no thresholdChanged
            // flag and raises no notification.
            this.threshold                              = Mt8870xSrw.Config.SRWireless.Bt.FrequencyRange.Threshold;

            base.ReadSettings();
            // Both flags are cleared after the base read so that values just loaded are not
            // treated as edits and written back by the next ApplySettings.
            EnabledChanged  = false;
            this.thresholdChanged                       = false;
        }

        public override void ApplySettings(bool forceUpdate)
        {
            // Loads and scales the limits here too when ReadSettings has not run, so the limit
            // check and the write below have an object to work on.
            if (this.frequencyRangeLimits == null)
            {
                this.frequencyRangeLimits   = Mt8870xSrw.Config.SRWireless.Bt.FrequencyRange.Limits;
                this.frequencyRangeLimits.LowerLimit    *= LimitScaleFactor;
                this.frequencyRangeLimits.UpperLimit    *= LimitScaleFactor;            
            }

            // Captured before base.ApplySettings runs, so the decision below uses the limit change
            // flags as they stood on entry.
            bool limitChanged               = LimitsValueChanged();

            if (EnabledChanged || forceUpdate)
            { Mt8870xSrw.Config.SRWireless.Select.Bt.FrequencyRange = Enabled; }

            if (this.thresholdChanged || forceUpdate)
            { Mt8870xSrw.Config.SRWireless.Bt.FrequencyRange.Threshold = this.threshold; }

            base.ApplySettings(forceUpdate);

            // Limits are written when a limit value changed or when an update is forced.
            if (limitChanged || forceUpdate)
            {
                BtFrequencyRangeLimits limits = FrequencyRangeLimits;

                // Scaling is undone before writing, mirroring the multiplication on read; with the
                // factor at 1.0 the values go out unchanged.
                limits.LowerLimit  /= LimitScaleFactor;
                limits.UpperLimit  /= LimitScaleFactor;
                Mt8870xSrw.Config.SRWireless.Bt.FrequencyRange.Limits   = limits;
            }
            // After this, a later ApplySettings(false) writes neither enable nor threshold until a
            // setter marks a change again.
            EnabledChanged  = false;
            this.thresholdChanged                   = false;
        }
        #endregion Public Methods

        #region Protected Methods
        internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            base.Initialize(mt8870xSrw, segment);

            CreateLimits();
            InitializeLimits();
        }
        #endregion Protected Methods

        #region Private Methods
        private void CreateLimits()
        {
            // The guard keeps the two entries unique when both the constructor and Initialize run;
            // InitializeLimits depends on the lower limit at index 0 and the upper limit at index
            // 1.
            if (MeasurementLimits.Count == 0)
            {
                AddLimit(new MeasurementLimit("Lower Frequency Limit", "Hz"));
                AddLimit(new MeasurementLimit("Upper Frequency Limit", "Hz"));
            }
        }

        /// <summary>
        /// The getter and setter lambdas go through FrequencyRangeLimits each time they run, so
        /// they follow the limits object loaded later, not the one present now. Both entries pass
        /// the same first three numbers and differ only in the last.
        /// </summary>
        private void InitializeLimits()
        {
            //Lower Frequency Limit
            MeasurementLimits[0].Initialize(
                LimitScaleFactor, 
                () => FrequencyRangeLimits.LowerLimit,
                x => FrequencyRangeLimits.LowerLimit = x,
                0, 2.6e9, 2.3e9, 2.4e9);

            //Upper Frequency Limit
            MeasurementLimits[1].Initialize(
                LimitScaleFactor, 
                () => FrequencyRangeLimits.UpperLimit,
                x => FrequencyRangeLimits.UpperLimit = x,
                0, 2.6e9, 2.3e9, 2.4835E+9);
        }

        /// <summary>
        /// Returns true at the first entry that reports ValueChanged and stops scanning there; with
        /// no entries it returns false.
        /// </summary>
        private bool LimitsValueChanged()
        {
            bool limitChanged = false;

            for (int ii = 0; ii < MeasurementLimits.Count; ii++)
            {
                if (MeasurementLimits[ii].ValueChanged)
                {
                    limitChanged    = true;
                    break;
                }
            }
            return limitChanged;
        }
        #endregion Private Methods
    }
}
