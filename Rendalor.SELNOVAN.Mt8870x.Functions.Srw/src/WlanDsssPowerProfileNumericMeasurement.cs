using System;
using System.Linq.Expressions;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary> Holds and controls the WlanPowerProfileNumeric UI data and settings
    /// Represents the Supersegment Measurement Settings UI card. 
    /// </summary>
    public class WlanDsssPowerProfileNumericMeasurement : SegmentMeasurement
    {
        // Multiply all measurement limits by 1e6 for connection to UI
        private const double powerProfileLimitScaleFactor = 1e6;

        // The device data members
        [NonSerialized] private WlanPowerProfileResult wlanPowerProfileResult = null;   // The Numeric Result

        // Local UI members
        private MeasurementLimit powerOnUpperLimit;
        private MeasurementLimit powerOffUpperLimit;

        // Default constructor, required for serialization
        internal WlanDsssPowerProfileNumericMeasurement() { }


        // Preferred constructor
        internal WlanDsssPowerProfileNumericMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            // Create and Initialize the measurement limits collection
            CreateLimits();
            // Both constructors and Initialize run CreateLimits before InitializeLimits, because
            // InitializeLimits dereferences the two limit fields that CreateLimits assigns.
            InitializeLimits();
        }

        // Form segment-specific instantiation that has not already occurred
        internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            base.Initialize(mt8870xSrw, segment);

            // Create and Initialize the measurement limits collection
            CreateLimits();
            // Calling this after deserialization reuses the limits already in MeasurementLimits
            // instead of adding duplicates, and re-attaches the device getters and setters to
            // them.
            InitializeLimits();
        }

        // Device Data Members 
        [XmlIgnore]
        [DoNotDisplay]
        public WlanPowerProfileResult NumericResult
        {
            get { return wlanPowerProfileResult; }
            private set
            {
                wlanPowerProfileResult = value;
                // The setter raises PropertyChanged on every assignment, so each read of results
                // refreshes bound UI even when the value is unchanged.
                OnPropertyChanged(() => NumericResult);
            }
        }


        /// <summary>
        /// The Wlan Power Profile  Number for PowerOnUpperLimit
        /// </summary>
        [DoNotDisplay]
        public MeasurementLimit PowerOnUpperLimit { get { return powerOnUpperLimit; } }

        /// <summary>
        /// The Wlan Power Profile  Number for PowerOffUpperLimit
        /// </summary>
        [DoNotDisplay]
        public MeasurementLimit PowerOffUpperLimit { get { return powerOffUpperLimit; } }

        #region SegmentMeasurement overrides

        /// <summary>
        /// Read this card's results from the device
        /// </summary>
        public override void ReadSummaryResults()
        {
            // SegmentNumber is passed through unchanged, so it is taken to be 1-based already.
            int segmentIndex = Segment.SegmentNumber;   // Fetch.Summary paramaters must be 1-based

            NumericResult = Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.Dsss.TransmitPowerRamp(segmentIndex);
        }

        /// <summary>
        /// Read this card's results from the device
        /// </summary>
        public override void ReadPacketResult(int packetIndex)
        {
            int segmentIndex = Segment.SegmentNumber;   // Fetch.PacketResults paramaters must be 1-based
            NumericResult = Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.Dsss.TransmitPowerRamp(segmentIndex, packetIndex);
        }

        /// <summary>
        /// Read and store this card's Settings from the device
        /// </summary>
        public override void ReadSettings()
        {
            // Read Segment on/off status 
            Enabled = Mt8870xSrw.Config.SRWireless.Select.Wlan.DsssPowerRamp;

            // base.ReadSettings sets EnabledChanged as a side effect of assigning Enabled, so it
            // is cleared afterwards to avoid writing the same value straight back on the next
            // apply.
            base.ReadSettings();

            // Clear the EnabledChanged flag set in the Read base method
            EnabledChanged = false;
        }


        /// <summary>
        /// Apply this card's Settings to the device
        /// </summary>
        /// <param name="forceUpdate">true to apply all settings</param>
        public override void ApplySettings(bool forceUpdate)
        {
            // Note: Push all or only changed values down, depending on forceUpdate.
            //       Don't push values that did not change.

            // Enabled
            if (EnabledChanged || forceUpdate)
                Mt8870xSrw.Config.SRWireless.Select.Wlan.DsssPowerRamp = Enabled;

            // Enabled is pushed before base.ApplySettings, and EnabledChanged is cleared only
            // after the base call so that the base still sees it.
            base.ApplySettings(forceUpdate);

            // Clear the changed flags that were set in the base method
            EnabledChanged = false;
        }
        #endregion SegmentMeasurement overrides

        #region Private Methods
        /// <summary>
        /// Rebuilds the named fields from the collection: order is fixed, so index 0 is always
        /// power-on and index 1 is power-off.
        /// </summary>
        private void CreateLimits()
        {
            if (MeasurementLimits.Count == 0)
            {
                powerOnUpperLimit = new MeasurementLimit("Power On Ramp Time Upper Limit", "µs");
                powerOffUpperLimit = new MeasurementLimit("Power Off Ramp Time Upper Limit", "µs");

                AddLimit(powerOnUpperLimit);
                AddLimit(powerOffUpperLimit);
            }
            else
            {
                // A restored collection is assumed to hold at least two limits in the order they
                // were added above.
                powerOnUpperLimit = MeasurementLimits[0];
                powerOffUpperLimit = MeasurementLimits[1];
            }
        }

        private void InitializeLimits()
        {
            // Device values are multiplied by the scale factor for display, so a device value of
            // 2e-6 seconds is shown as 2 µs.
            powerOnUpperLimit.Initialize(
                powerProfileLimitScaleFactor,
                () => Mt8870xSrw.Config.SRWireless.PowerProfileLimits.PowerOnRamp.UpperLimit,         // Getter
                x => Mt8870xSrw.Config.SRWireless.PowerProfileLimits.PowerOnRamp.UpperLimit = x,      // Setter
                2,
                10000, 0.1, 2); // Fixed limits

            powerOffUpperLimit.Initialize(
                powerProfileLimitScaleFactor,
                () => Mt8870xSrw.Config.SRWireless.PowerProfileLimits.PowerDownRamp.UpperLimit,         // Getter
                x => Mt8870xSrw.Config.SRWireless.PowerProfileLimits.PowerDownRamp.UpperLimit = x,      // Setter
                2,
                10000, 0.1, 2); // Fixed limits
        }
        #endregion Private Methods
    }
}
