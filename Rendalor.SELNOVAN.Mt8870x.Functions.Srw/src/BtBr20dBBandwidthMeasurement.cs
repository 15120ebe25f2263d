/*
 * Fetches the Bluetooth BR 20 dB bandwidth result for a segment and keeps one upper limit, shown
 * in MHz, that mirrors the instrument's bandwidth upper limit. Values pass between the instrument
 * and the display through a 1e-6 scale. Reading multiplies by it, so 1,000,000 on the instrument
 * shows as 1.0. Applying divides by it, so an entered 1.5 is written back as 1,500,000.
 * ReadSettings loads the limit and the enabled selection. ApplySettings writes the selection when
 * it changed or is forced, and writes the limit only when it changed.
 */
using System;
using System.Linq;

using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class BtBr20dBBandwidthMeasurement : SegmentMeasurement
    {
        #region Constants

        /// <summary>
        /// The factor that the limits will be scaled by for display.
        /// </summary>
        private const double LimitScaleFactor = 1e-6;

        /// <summary>
        /// No extension item is available for multi-modulation BT test.
        /// </summary>
        private const int ExtensionCode = 0;

        #endregion

        #region Private Fields

        [NonSerialized]
        private BtBr20dBBandwidthResult spectrum20dBBandwidthResult;
        private MeasurementLimit spectrum20dBBandwidthUpperLimit;

        #endregion

        #region Constructors

        /// <summary>
        /// Gives the field a placeholder limit so it is non-null before Initialize, whose
        /// CreateLimits call replaces or re-points it.
        /// </summary>
        internal BtBr20dBBandwidthMeasurement()
        {
            spectrum20dBBandwidthUpperLimit = new MeasurementLimit();
        }

        /// <summary>
        /// Runs the same steps as Initialize, so an instance built this way is ready without a
        /// separate call.
        /// </summary>
        internal BtBr20dBBandwidthMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment) :
            base(mt8870xSrw, segment)
        {
            base.Initialize(mt8870xSrw, segment);
            CreateLimits();
            InitializeLimits();
        }

        #endregion

        #region 20dB Bandwidth Properties

        [CombiView.UI.DoNotDisplay]
        [System.Xml.Serialization.XmlIgnore]
        public  BtBr20dBBandwidthResult Spectrum20dBBandwidthResult
        {
            get { return spectrum20dBBandwidthResult; }
            // Protected so derived measurements can store a result and still raise the change
            // notification.
            protected set
            {
                spectrum20dBBandwidthResult = value;
                OnPropertyChanged<BtBr20dBBandwidthResult>(() => Spectrum20dBBandwidthResult);
            }
        }

        [CombiView.UI.DoNotDisplay]
        public MeasurementLimit Spectrum20dBBandwidthUpperLimit 
        { 
            get { return spectrum20dBBandwidthUpperLimit; } 
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Reads in the summary results.
        /// </summary>
        public override void ReadSummaryResults()
        {
            var segmentNumber = Segment.SegmentNumber;

            Spectrum20dBBandwidthResult =
                Mt8870xSrw.Fetch.SRWireless.Summary.Bt.Spectrum20dBBandwidth(segmentNumber, ExtensionCode);
        }

        /// <summary>
        /// Reads in the packet result.
        /// </summary>
        /// <param name="packetIndex">The packet index.</param>
        public override void ReadPacketResult(int packetIndex)
        {
            var segmentNumber = Segment.SegmentNumber;

            // Same fetch as the summary, narrowed to the packet at packetIndex within the segment.
            Spectrum20dBBandwidthResult =
                           Mt8870xSrw.Fetch.SRWireless.Packet.Bt.Spectrum20dBBandwidth(segmentNumber, packetIndex, ExtensionCode);
        }

        /// <summary>
        /// Reads settings from the mt8870x srw.
        /// </summary>
        public override void ReadSettings()
        {
            spectrum20dBBandwidthUpperLimit.Value = Mt8870xSrw.Config.SRWireless.Bt.Spectrum20dBBandwidth.UpperLimit * LimitScaleFactor;
            Enabled = Mt8870xSrw.Config.SRWireless.Select.Bt.Spectrum20dBBandwidth;
            // Cleared so the values just loaded are not seen as pending changes by ApplySettings.
            EnabledChanged = false;
        }

        /// <summary>
        /// Applies the settings back to the device.
        /// </summary>
        public override void ApplySettings(bool forceUpdate)
        {
            if (spectrum20dBBandwidthUpperLimit == null)
            {
                spectrum20dBBandwidthUpperLimit.Value = Mt8870xSrw.Config.SRWireless.Bt.Spectrum20dBBandwidth.UpperLimit * LimitScaleFactor;
            }

            // Captured before any writes so the decision below reflects edits made since the last
            // read.
            var spectrum20dBBandwidthUpperLimitChanged = spectrum20dBBandwidthUpperLimit.ValueChanged;

            if (EnabledChanged || forceUpdate)
            {
                Mt8870xSrw.Config.SRWireless.Select.Bt.Spectrum20dBBandwidth = Enabled;
            }

            // Only a changed value is written back; forceUpdate alone does not rewrite the limit,
            // unlike the enabled selection.
            if (spectrum20dBBandwidthUpperLimitChanged)
            {
                // Dividing undoes the display scaling and returns the value to the instrument's
                // units.
                Mt8870xSrw.Config.SRWireless.Bt.Spectrum20dBBandwidth.UpperLimit = spectrum20dBBandwidthUpperLimit.Value / LimitScaleFactor;
            }

            EnabledChanged = false;
        }


        internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            base.Initialize(mt8870xSrw, segment);
            CreateLimits();
            InitializeLimits();
        }

        /// <summary>
        /// Creates the limits.
        /// </summary>
        private void CreateLimits()
        {
            // A fresh instance gets a new MHz limit added as the only entry; otherwise the
            // existing limit at index 0 is reused rather than adding a second one.
            if (MeasurementLimits.Count == 0)
            {
                spectrum20dBBandwidthUpperLimit = new MeasurementLimit("20dB Bandwidth Upper Limit", "MHz");
                AddLimit(spectrum20dBBandwidthUpperLimit);
                return;
            }

            spectrum20dBBandwidthUpperLimit = MeasurementLimits[0];
        }

        /// <summary>
        /// Initializes the limits.
        /// </summary>
        private void InitializeLimits()
        {
            // Binds the limit to the instrument's upper limit through getter and setter lambdas,
            // using the same scale factor as ReadSettings and ApplySettings.
            spectrum20dBBandwidthUpperLimit.Initialize(LimitScaleFactor, () => Mt8870xSrw.Config.SRWireless.Bt.Spectrum20dBBandwidth.UpperLimit, x => Mt8870xSrw.Config.SRWireless.Bt.Spectrum20dBBandwidth.UpperLimit = x, 1, 2, 0.8, 1);
        }
        #endregion
    }
}
