/*
 * Runs the WLAN transmit spectrum numeric measurement for one capture segment. It switches the
 * measurement on or off in the instrument configuration and owns the gate configuration shared by
 * the spectral measurements, plus two upper limits bound to configuration values and four
 * sub-measurement states. ReadSettings and ApplySettings move the enable flag and the gate
 * settings between this object and the configuration, and call the base class after the local
 * work. Results are fetched either as a segment summary or for one packet, and each fetch replaces
 * NumericalResult and raises PropertyChanged. Change events from the gate configuration are
 * forwarded as events of this measurement.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Linq.Expressions;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public class WlanSpectrumNumericMeasurement : SegmentMeasurement
    {
        #region Variables

        /// <summary>
        /// NonSerialized here, together with XmlIgnore on the property, keeps fetched results out
        /// of both binary and XML serialization.
        /// </summary>
        [NonSerialized]
        private WlanTransmitSpectrumResult wlanTransmitSpectrumResult;

        private MeasurementGateConfiguration measurementGateConfiguration;
        private MeasurementLimit occupiedBandwidthUpperLimit;
        private MeasurementLimit powerSpectralDensityUpperLimit;
        private bool disposed;

        #endregion

        #region Constructors

        /// <summary>
        /// Builds no gate configuration or limits; Initialize later creates the limits but calls
        /// into an existing gate configuration, so GateConfiguration must already hold one by then.
        /// </summary>
        internal WlanSpectrumNumericMeasurement()
        {
            this.AddMeasurementStates();
        }

        /// <summary>
        /// Order matters: the gate configuration uses Segment and Mt8870xSrw set by the base
        /// constructor, and InitializeLimits needs the limit objects that CreateLimits assigns.
        /// </summary>
        internal WlanSpectrumNumericMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            this.CreateGateConfiguration();
            this.CreateLimits();
            this.InitializeLimits();
            this.AddMeasurementStates();
        }

        #endregion

        #region Properties

        [DoNotDisplay]
        [XmlIgnore]
        public WlanTransmitSpectrumResult NumericalResult
        {
            get 
            {
                return this.wlanTransmitSpectrumResult; 
            }
            // Raises PropertyChanged on every assignment, even when the same result object is
            // stored again.
            private set 
            {
                this.wlanTransmitSpectrumResult = value;
                OnPropertyChanged(() => this.NumericalResult);
            }
        }

        [DoNotDisplay]
        public MeasurementGateConfiguration GateConfiguration 
        {
            get 
            {
                return this.measurementGateConfiguration;
            }
            set 
            {
                this.measurementGateConfiguration = value;
            }
        }

        [DoNotDisplay]
        public MeasurementLimit OccupiedBandwidthUpperLimit
        {
            get
            {
                return this.occupiedBandwidthUpperLimit;
            }
        }

        [DoNotDisplay]
        public MeasurementLimit PowerSpectralDensityUpperLimit
        {
            get
            {
                return this.powerSpectralDensityUpperLimit;
            }
        }

        [DoNotDisplay]
        public bool OccupiedBandwidthEnabled
        {
            get
            {
                return this.MeasurementStates[OccupiedBandwidthStateName];
            }
            set
            {
                this.MeasurementStates[OccupiedBandwidthStateName] = value;
            }
        }

        [DoNotDisplay]
        public bool PowerSpectralDensityEnabled
        {
            get
            {
                return this.MeasurementStates[PowerSpectralDensityStateName];
            }
            set
            {
                this.MeasurementStates[PowerSpectralDensityStateName] = value;
            }
        }

        [DoNotDisplay]
        public bool SpectralMaskEnabled
        {
            get
            {
                return this.MeasurementStates[SpectralMaskStateName];
            }
            set
            {
                this.MeasurementStates[SpectralMaskStateName] = value;
            }
        }

        [DoNotDisplay]
        public bool SpectralProfileEnabled
        {
            get
            {
                return this.MeasurementStates[SpectralProfileStateName];
            }
            set
            {
                this.MeasurementStates[SpectralProfileStateName] = value;
            }
        }

        #endregion

        public override void ReadSummaryResults()
        {
            int segmentNumber = this.Segment.SegmentNumber;
            // 0x1f is the OR of the five extension-code bits 0x1, 0x2, 0x4, 0x8 and 0x10 declared
            // below.
            int extensionCode = 0x1f;
             
            this.NumericalResult = this.Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.TransmitterSpectrum.Numeric(segmentNumber, extensionCode);
        }

        public override void ReadPacketResult(int packetIndex)
        {
            int segmentNumber = this.Segment.SegmentNumber;
            // 0xf is the OR of the four bits 0x1, 0x2, 0x4 and 0x8, so unlike the summary call it
            // leaves out 0x10.
            int extensionCode = 0xf;

            this.NumericalResult = this.Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.TransmitterSpectrum.Numeric(segmentNumber, packetIndex, extensionCode);
        }

        public override void ReadSettings()
        {
            // A single selector in the configuration switches the whole measurement; three
            // sub-states copy it here, while SpectralProfileEnabled keeps its current value.
            this.Enabled = this.Mt8870xSrw.Config.SRWireless.Select.Wlan.TransmitSpectrumNumeric;

            this.SpectralMaskEnabled = this.Enabled;
            this.PowerSpectralDensityEnabled = this.Enabled;
            this.OccupiedBandwidthEnabled = this.Enabled;

            this.measurementGateConfiguration.ReadSettings();
            
            // EnabledChanged is cleared after the base call, so everything loaded here counts as
            // unchanged for the next ApplySettings.
            base.ReadSettings();

            this.EnabledChanged = false;
        }

        public override void ApplySettings(bool forceUpdate)
        {
            // The selector is written only when Enabled changed since the last sync or forceUpdate
            // is set; the gate configuration gets the same forceUpdate value.
            if (this.EnabledChanged || forceUpdate)
            {
                this.Mt8870xSrw.Config.SRWireless.Select.Wlan.TransmitSpectrumNumeric = this.Enabled;
            }

            this.measurementGateConfiguration.ApplySettings(forceUpdate);

            base.ApplySettings(forceUpdate);                            
            
            this.EnabledChanged = false;
        }

        internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            base.Initialize(mt8870xSrw, segment);

            // Creating the limits again is harmless because CreateLimits reuses existing entries
            // when the list is not empty.
            this.InitializeGateConfiguration();
            this.CreateLimits();
            this.InitializeLimits();
        }

        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                // The gate configuration can be null for an instance that never received one, so
                // the unsubscribe is guarded; the disposed flag stops a second call from reaching
                // the base again.
                if (this.measurementGateConfiguration != null)
                {
                    this.measurementGateConfiguration.PropertyChanged -= GateConfigurationPropertyChanged;
                }

                base.Dispose(disposing);

                this.disposed = true;
            }
        }

        #region Private Methods

        private void GateConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Re-raises under the gate's own property name, so listeners bound to this measurement
            // also see gate edits.
            OnPropertyChanged(e.PropertyName);
        }

        private void CreateGateConfiguration()
        {
            this.measurementGateConfiguration = new MeasurementGateConfiguration(this, this.Mt8870xSrw.Config.SRWireless.Wlan.Spectrum.GateAssignments,
                                                                                  this.Segment.MeasurementGates, "Gate Configuration for all Spectral Measurements");
            // Paired with the unsubscribe in Dispose.
            this.measurementGateConfiguration.PropertyChanged += GateConfigurationPropertyChanged;
        }

        private void InitializeGateConfiguration()
        {
            this.measurementGateConfiguration.Initialize(this, this.Mt8870xSrw.Config.SRWireless.Wlan.Spectrum.GateAssignments,
                                                          this.Segment.MeasurementGates, "Gate Configuration for all Spectral Measurements");
            this.measurementGateConfiguration.PropertyChanged += GateConfigurationPropertyChanged;
        }
       
        private void CreateLimits()
        {
            // With an empty list both limits are created and added in this order; otherwise index
            // 0 must hold the occupied bandwidth limit and index 1 the power spectral density
            // limit, the order used here, and derived classes append their own limits after these
            // two.
            if (this.MeasurementLimits.Count == 0)
            {
                this.occupiedBandwidthUpperLimit = new MeasurementLimit("Occupied Bandwidth Upper Limit", "MHz");
                this.powerSpectralDensityUpperLimit = new MeasurementLimit("Power Spectral Density Upper Limit", "dB/MHz");

                this.AddLimit(this.occupiedBandwidthUpperLimit);
                this.AddLimit(this.powerSpectralDensityUpperLimit);
            }
            else
            {
                this.occupiedBandwidthUpperLimit = this.MeasurementLimits[0];
                this.powerSpectralDensityUpperLimit = this.MeasurementLimits[1];
            }    

        }

        private void InitializeLimits()
        {
            // Each limit is bound by getter and setter lambdas to its value in the WLAN
            // configuration, read through Mt8870xSrw when they run; the occupied bandwidth limit
            // gets ObwLimitScaleFactor where the density limit gets 1.0.
            this.occupiedBandwidthUpperLimit.Initialize(WlanSpectrumNumericMeasurement.ObwLimitScaleFactor,
                                                        () => this.Mt8870xSrw.Config.SRWireless.Wlan.OccupiedBandwidth.UpperLimit,
                                                        x => this.Mt8870xSrw.Config.SRWireless.Wlan.OccupiedBandwidth.UpperLimit = x,
                                                        1, 200, 0, 200);

            this.powerSpectralDensityUpperLimit.Initialize(1.0,
                                                           () => this.Mt8870xSrw.Config.SRWireless.Wlan.PowerSpectralDensity.UpperLimit,
                                                           x => this.Mt8870xSrw.Config.SRWireless.Wlan.PowerSpectralDensity.UpperLimit = x,
                                                           2, 100, -100, 20);
        }

        private void AddMeasurementStates()
        {
            // These names are the keys the Enabled properties use to index MeasurementStates, so
            // the two lists must stay in step.
            this.MeasurementStates.Add(PowerSpectralDensityStateName);
            this.MeasurementStates.Add(OccupiedBandwidthStateName);
            this.MeasurementStates.Add(SpectralMaskStateName);
            this.MeasurementStates.Add(SpectralProfileStateName);
        }

        #endregion

        #region Fields

        /// <summary>
        /// Bit values that combine into the extension code of the fetch calls; the packet 802.11p
        /// value equals SummaryAverageExtensionCode, while the summary 802.11p value is 0x10.
        /// </summary>
        public const int MaskMarginExtensionCode = 0x1;
        public const int MaskViolationPercentageExtensionCode = 0x2;
        public const int PowerSpectralDensitymWExtensionCode = 0x4;
        public const int SummaryAverageExtensionCode = 0x8;

        public const int Summary80211pPowerClassMaskMarginExtensionCode = 0x10;
        public const int Packet80211pPowerClassMaskMarginExtensionCode = 0x8;
 
        private const double ObwLimitScaleFactor = 1e-6;
        // Used for visibility property              
        private const string OccupiedBandwidthStateName = "OccupiedBandwidth";
        private const string PowerSpectralDensityStateName = "PowerSpectralDensity";
        private const string SpectralMaskStateName = "SpectralMask";
        private const string SpectralProfileStateName = "SpectralProfile";

        #endregion
    }
}
