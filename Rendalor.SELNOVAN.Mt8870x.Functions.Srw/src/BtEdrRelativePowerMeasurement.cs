/*
 * Wraps the Bluetooth EDR relative transmit power measurement for one capture segment of the
 * Mt8870xSrw instrument driver. Construction or Initialize binds it to a segment, then creates or
 * reuses two limit objects and links them to the driver's upper and lower limit configuration.
 * ReadSettings and ApplySettings move the enable flag between the driver's selection and this
 * object, with the base class doing the rest. ReadSummaryResults and ReadPacketResult fetch
 * results for the segment's number into a property that raises change notification.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class BtEdrRelativePowerMeasurement : SegmentMeasurement
    {
        #region Data members
        /// <summary>
        /// The fetched result is excluded from serialization here and ignored by XML serialization
        /// on its property.
        /// </summary>
        [NonSerialized]
        private BtEdrRelativePowerResult btEdrRelativePowerResult;
        private MeasurementLimit relativePowerUpperLimit;
        private MeasurementLimit relativePowerLowerLimit;
        #endregion

        #region Construction/Initialization
        /// <summary>
        /// No limits are created here, so Initialize must run before the limit properties or
        /// InitializeLimits are used.
        /// </summary>
        internal BtEdrRelativePowerMeasurement() : base() { }
        internal BtEdrRelativePowerMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment) : base(mt8870xSrw, segment)
        {
            // CreateLimits must come first because InitializeLimits dereferences the two fields it
            // assigns.
            CreateLimits();
            InitializeLimits();
        }

        internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            base.Initialize(mt8870xSrw, segment);
            // Re-initialization reuses any limits already in MeasurementLimits rather than adding
            // duplicates.
            CreateLimits();
            InitializeLimits();
        }
        #endregion

        #region Public properties
        #region Measurement Results
        [XmlIgnore, DoNotDisplay]
        public BtEdrRelativePowerResult BtEdrRelativePowerResult
        {
            get { return btEdrRelativePowerResult; }
            private set
            {
                btEdrRelativePowerResult = value;
                // Each fetch replaces the whole result object and raises notification, so bound
                // views refresh even when the values are equal.
                OnPropertyChanged(() => BtEdrRelativePowerResult);
            }
        }
        #endregion
        #region Measurement Limits
        /// <summary>
        /// Gets the measurement relative transmit power upper limit.
        /// </summary>
        [DoNotDisplay]
        public MeasurementLimit RelativePowerUpperLimit
        {
            get { return relativePowerUpperLimit; }
        }

        /// <summary>
        /// Gets the measurement relative transmit power lower limit.
        /// </summary>
        [DoNotDisplay]
        public MeasurementLimit RelativePowerLowerLimit
        {
            get { return relativePowerLowerLimit; }
        }
        #endregion
        #endregion

        #region Public methods
        public override void ReadSummaryResults()
        {
            int segmentNum = this.Segment.SegmentNumber;

            // Summary results cover the whole segment; ReadPacketResult fetches one packet of it
            // instead.
            BtEdrRelativePowerResult = Mt8870xSrw.Fetch.SRWireless.Summary.Bt.EdrRelativePower(segmentNum);
        }

        public override void ReadPacketResult(int packetIndex)
        {
            int segmentNum = this.Segment.SegmentNumber;

            BtEdrRelativePowerResult = Mt8870xSrw.Fetch.SRWireless.Packet.Bt.EdrRelativePower(segmentNum, packetIndex);
        }

        public override void ReadSettings()
        {
            // The instrument's selection is read before the base settings, and EnabledChanged is
            // cleared afterwards so the value just read is not taken as a pending edit.
            Enabled = Mt8870xSrw.Config.SRWireless.Select.Bt.EdrRelativeTransmitPower;
            base.ReadSettings();
            EnabledChanged = false;
        }

        public override void ApplySettings(bool forceUpdate)
        {
            // The selection is written only when Enabled was edited or an update is forced, then
            // the flag is cleared.
            if (EnabledChanged || forceUpdate)
                Mt8870xSrw.Config.SRWireless.Select.Bt.EdrRelativeTransmitPower = Enabled;
            base.ApplySettings(forceUpdate);
            EnabledChanged = false;
        }
        #endregion

        #region Private Methods
        private void GateConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }

        // limits stuff
        private void CreateLimits()
        {
            // An empty collection means the limits are new; otherwise they are taken by position,
            // index 0 upper and 1 lower, matching the AddLimit order below, so at least two
            // entries are required.
            if (MeasurementLimits.Count == 0)
            {
                relativePowerUpperLimit = new MeasurementLimit("Relative Power Upper Limit", "dB");
                relativePowerLowerLimit = new MeasurementLimit("Relative Power Lower Limit", "dB");
                AddLimit(relativePowerUpperLimit);
                AddLimit(relativePowerLowerLimit);
            }
            else
            {
                relativePowerUpperLimit = MeasurementLimits[0];
                relativePowerLowerLimit = MeasurementLimits[1];
            }
        }

        private void InitializeLimits()
        {
            // The read and set lambdas reach the driver through Mt8870xSrw each time they are
            // called, so they follow whichever driver Initialize last bound.
            relativePowerUpperLimit.Initialize
            
                (scaleFactor: 1, 
                limitPropertyToRead: () => Mt8870xSrw.Config.SRWireless.Bt.EdrRelativeTransmitPower.UpperLimit, 
                limitPropertyToSet: (x) => Mt8870xSrw.Config.SRWireless.Bt.EdrRelativeTransmitPower.UpperLimit = x, 
                valueAccuracy: 2, 
                valueUpperLimit: 100.0, 
                valueLowerLimit: -100.0, 
                defaultValue: 1.0);

            // The lower limit is set up the same way as the upper limit, with its own factory
            // value of -4.0 dB against the upper limit's 1.0 dB; both accept -100 to 100 dB at two
            // decimal places.
            relativePowerLowerLimit.Initialize
            
                (scaleFactor: 1, 
                limitPropertyToRead: () => Mt8870xSrw.Config.SRWireless.Bt.EdrRelativeTransmitPower.LowerLimit, 
                limitPropertyToSet: (x) => Mt8870xSrw.Config.SRWireless.Bt.EdrRelativeTransmitPower.LowerLimit = x, 
                valueAccuracy: 2, 
                valueUpperLimit: 100.0, 
                valueLowerLimit: -100.0, 
                defaultValue: -4.0);
        }
        #endregion
    }
}
