using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// One half of an 80+80 pair. The primary shows the results and capture settings; the secondary
    /// mirrors measurement enable states and power gate Start and Width to its partner.
    /// </summary>
    public abstract class Wlan80_80Analysis : BaseSegmentAnalysis, ILinkedAnalysisSettings
    {
        #region Fields

        private Wlan80_80BaseSegment wlan80_80Segment;
        private bool isPrimary;
        private Wlan80_80Analysis pairedSettings;
        private MeasurementGateConfiguration powerGateConfiguration;
        private Wlan80_80Settings wlan80_80Settings;
        private WlanOfdmModAccuracyMeasGroup modAccuracyMeasGroup;

        #endregion Fields

        #region Constructors

        public Wlan80_80Analysis(string name, Wlan80_80BaseSegment wlan80_80Segment)
            : base(name, wlan80_80Segment)
        {
            // Set the wlan segment
            this.Segment = wlan80_80Segment;

            // Feed the segment to the Settings
            this.wlan80_80Settings =
                new Wlan80_80Settings(
                    this.Segment,
                    this.ChannelOFDMSettings,
                    this.CapturePacketSegmentSettings);

            // Create test 1
            base.Add(
                new WlanOutputPowerMeasGroup(
                    this.Segment.Measurement("WlanTransmitPowerMeasurement"), // Tx Power
                    null, // Gated Spectrum
                    null, // Log Plot
                    this.Segment.Measurement("WlanPowerProfileGraphicalMeasurement"), // Power Profile
                    this.Segment.Measurement("WlanCcdfMeasurement"))); // CCDF

            // Create test 2
            this.modAccuracyMeasGroup =
                new WlanOfdmModAccuracyMeasGroup(
                    this.Segment.Measurement("WlanOfdmAutoIdEvmMeasurement"), // Auto ID EVM
                    this.Segment.Measurement("WlanOfdmAutoIdAdvancedEvmMeasurement"), // Auto ID Advanced EVM
                    this.Segment.Measurement("WlanOfdmEvmConstellationMeasurement"), // EVM vs Subcarrier
                    this.Segment.Measurement("WlanOfdmFrequencyErrorVsTimeMeasurement"), // Frequency Error vs Time
                    this.Segment.Measurement("WlanOfdmPhaseErrorVsSymbolMeasurement"), // Phase Error vs Symbol
                    this.Segment.Measurement("WlanOfdmCombinedEvmMeasurement")); // Combined EVM
            base.Add(this.modAccuracyMeasGroup);

            // Create test 3
            base.Add(new Wlan80_80FrequencyMeasGroup(
                this.Segment.Measurement("WlanSpectrumNumericMeasurement"), // Output RF Spectrum
                this.Segment.Measurement("WlanSpectrumGraphicalMeasurement"),
                this.Segment.Measurement("WlanSpectrumGraphicalCombinedMeasurement"))); // Spectral Profile

            // Get a "copy" of the PowerGateConfiguration
            var transmitPowerMeas = (this.Tests[0].Measurements[0] as WlanTransmitPowerMeas);
            // Relies on test 1 being added first and the transmit power measurement being its
            // first measurement; changing the Add order breaks this cast.
            this.PowerGateConfiguration = transmitPowerMeas.GateConfiguration;

            // Add a handler to listed for property changes.
            base.PropertyChanged += this.PropertyChangedHandler;
        }

        #endregion Constructors

        #region Public Properties

        [DoNotDisplay]
        public bool IsLinked
        {
            // Always linked: an 80+80 segment never stands alone.
            get { return true; }
        }

        public abstract ReadOnlyCollection<IAnalysisSettings> LinkedSettings
        {
            get;
        }

        #endregion Public Properties

        #region internal Properties

        /// <summary>
        /// Gets or sets a value indicating whether this instance is primary.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is primary; otherwise, <c>false</c>.
        /// </value>
        internal bool IsPrimary
        {
            get
            {
                return this.isPrimary;
            }
            set
            {
                this.isPrimary = value;
                this.OnPropertyChanged(() => this.IsPrimary);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is secondary.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is secondary; otherwise, <c>false</c>.
        /// </value>
        internal bool IsSecondary
        {
            get
            {
                // There is no third state; setting either flag sets the other, so only IsPrimary
                // raises a change.
                return !this.IsPrimary;
            }
            set
            {
                this.IsPrimary = !value;
            }
        }

        /// <summary>
        /// Gets or sets the paired settings.
        /// </summary>
        /// <value>
        /// The paired settings.
        /// </value>
        internal Wlan80_80Analysis PairedSettings
        {
            get
            {
                return this.pairedSettings;
            }
            set
            {
                this.pairedSettings = value;
                this.OnPropertyChanged(() => this.PairedSettings);
            }
        }

        /// <summary>
        /// Gets the segment.
        /// </summary>
        /// <value>
        /// The segment.
        /// </value>
        internal Wlan80_80BaseSegment Segment
        {
            get { return this.wlan80_80Segment; }
            private set { this.wlan80_80Segment = value; }
        }

        /// <summary>
        /// Gets the power gate measurement.
        /// </summary>
        /// <value>
        /// The power gate measurement.
        /// </value>
        internal MeasurementGateConfiguration PowerGateConfiguration
        {
            get { return this.powerGateConfiguration; }
            private set { this.powerGateConfiguration = value; }
        }

        protected Wlan80_80Settings Wlan80_80Settings
        {
            get
            {
                return this.wlan80_80Settings;
            }
        }

        #endregion internal Properties

        #region Protected Methods

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            this.RemoveEventHandlers();
            base.Dispose(disposing);
        }

        #endregion Protected Methods

        #region Handlers

        /// <summary>
        /// Handles the PropertyChanged event of this instance.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        protected virtual void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "IsPrimary":
                    // Role changes drive segment role, visible settings, visible tests and the
                    // event wiring together. Handlers are wired here rather than in the
                    // constructor, so nothing syncs until IsPrimary is set.
                    this.Segment.IsPrimary = this.IsPrimary;
                    this.ConfigureSettingsToDisplay();
                    this.ConfigureMeasurementsToDisplay();
                    this.ConfigureEventHandlers();
                    base.HasDisplayResultsButton = IsPrimary;
                    break;

                case "PairedSettings":
                    // PairedSettings must not be set to null; the handler reads its Segment
                    // without a check.
                    this.Segment.PairedSegment = this.PairedSettings.Segment;
                    break;

                default:
                    break;
            }
        }

        protected virtual void ConfigureSettingsToDisplay()
        {
            if (this.IsSecondary == true)
            {
                // Hide Capture per segment
                this.CapturePacketSegmentSettings.Capture_IsHidden_ = true;
                this.CapturePacketSegmentSettings.DurationMilliSeconds_IsHidden_ = true;
                this.CapturePacketSegmentSettings.NumberOfPackets_IsHidden_ = true;
                this.CapturePacketSegmentSettings.NumberOfPacketsToSkip_IsHidden_ = true;
                this.CapturePacketSegmentSettings.MinimumPacketLength_IsHidden_ = true;
                this.CapturePacketSegmentSettings.Settling_IsHidden_ = true;
                this.CapturePacketSegmentSettings.Trigger_IsHidden_ = true;
                this.CapturePacketSegmentSettings.TriggerDelay_IsHidden_ = true;
                this.CapturePacketSegmentSettings.TriggerLevel_IsHidden_ = true;
                this.CapturePacketSegmentSettings.PacketDetectorThreshold_IsHidden_ = true;
                this.CapturePacketSegmentSettings.SettlingTimePacketSync_IsHidden_ = true;
            }
            else
            {
                // Show Capture per segment
                this.CapturePacketSegmentSettings.Capture_IsHidden_ = false;
                this.CapturePacketSegmentSettings.DurationMilliSeconds_IsHidden_ = false;
                this.CapturePacketSegmentSettings.NumberOfPackets_IsHidden_ = false;
                this.CapturePacketSegmentSettings.NumberOfPacketsToSkip_IsHidden_ = false;
                this.CapturePacketSegmentSettings.MinimumPacketLength_IsHidden_ = false;
                this.CapturePacketSegmentSettings.Settling_IsHidden_ = false;
                this.CapturePacketSegmentSettings.Trigger_IsHidden_ = false;
                this.CapturePacketSegmentSettings.TriggerDelay_IsHidden_ = false;
                this.CapturePacketSegmentSettings.TriggerLevel_IsHidden_ = false;
                this.CapturePacketSegmentSettings.PacketDetectorThreshold_IsHidden_ = false;
                this.CapturePacketSegmentSettings.SettlingTimePacketSync_IsHidden_ = false;
            }
            // The IP address is hidden for both roles.
            this.CapturePacketSegmentSettings.IpAddress_IsHidden_ = true;
        }

        protected virtual void ConfigureMeasurementsToDisplay()
        {    
            foreach (ITestConfiguration testSet in this.Tests)
            {                    
                // Only the primary shows the tests; the secondary's results are shown through its
                // partner.
                testSet.IsVisible = this.IsPrimary;
            }
        }

        #endregion Handlers

        /// <summary>
        /// Configures the event handlers.
        /// </summary>
        protected virtual void ConfigureEventHandlers()
        {   
            // Add segment handlers
            this.Segment.PropertyChanged += this.SegmentPropertyChangedHandler;

            // Add measurement handlers
            foreach (ITestConfiguration testSet in this.Tests)
            {
                foreach (IMeasurementBase m in testSet.Measurements)
                {
                    m.PropertyChanged += this.MeasurementPropertyChangedHandler;                    
                }
            }

            // Only synchronize if its slave and setting gates
            if (this.IsSecondary == true)
            {
                // Add event handlers for powergate
                this.PowerGateConfiguration.PropertyChanged += this.SecondaryTransmitPowerGatePropertyChanged;
            }
        }

        /// <summary>
        /// Removes the event handlers.
        /// </summary>
        protected virtual void RemoveEventHandlers()
        {
            // Remove segment handlers
            if (this.Segment != null)
            {
                this.Segment.PropertyChanged -= this.SegmentPropertyChangedHandler;
            }

            // Remove measurement handlers
            foreach (ITestConfiguration testSet in this.Tests)
            {
                foreach (IMeasurementBase m in testSet.Measurements)
                {
                    m.PropertyChanged -= this.MeasurementPropertyChangedHandler;       
                }
            }

            // Only synchronize if its slave and setting gates
            if (this.IsSecondary == true)
            {
                // Remove event handlers for powergate
                if (this.PowerGateConfiguration != null)
                {
                    this.PowerGateConfiguration.PropertyChanged -= this.SecondaryTransmitPowerGatePropertyChanged;
                }
            }
        }

        protected virtual void SegmentPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "Enabled":
                    // Uses the segment's pending state rather than Enabled, which may not yet hold
                    // the new value when this event fires.
                    this.IsEnabled = this.Segment.PendingEnabledState;
                    break;

                default:
                    break;
            }
        }
        
        /// <summary>
        /// Handles the PropertyChanged event of the MeasurementInstance control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        protected virtual void MeasurementPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // The primary does not pass the combined spectral profile graph's enable state to its
            // partner; the secondary does.
            if ((e.PropertyName == "Enabled") &&
                !(this.IsPrimary == true && sender is WlanSpectralProfileGraphicalCombinedMeas))
            {
                this.UpdatePairedSettingsMeasurementEnabled((IMeasurementBase)sender);
            }
        }

        /// <summary>
        /// Updates the paired settings measurement enabled.
        /// </summary>
        /// <param name="updatedMeasurement">The updated measurement.</param>
        private void UpdatePairedSettingsMeasurementEnabled(IMeasurementBase updatedMeasurement)
        {
            for (int testIndex = 0; testIndex < this.Tests.Count; testIndex++)
            {
                if (this.Tests[testIndex].Measurements.Contains(updatedMeasurement))
                {
                    int measurementIndex = this.Tests[testIndex].Measurements.IndexOf(updatedMeasurement);
                    // Assumes the paired analysis has the same test and measurement layout,
                    // matched by index, e.g. test 2, measurement 3 maps to test 2, measurement 3
                    // on the partner.
                    IMeasurementBase measurementToUpdate = this.PairedSettings.Tests[testIndex].Measurements[measurementIndex];

                    // The equality check ends the ping-pong: the partner's handler calls back here
                    // and finds the value already equal.
                    if (measurementToUpdate.Enabled != updatedMeasurement.Enabled)
                    {
                        measurementToUpdate.Enabled = updatedMeasurement.Enabled;

                        IGraph updatedGraph = updatedMeasurement as IGraph;
                        // Graph measurements also need their graph display toggled to match; the
                        // partner's measurement is cast without a check.
                        if (updatedGraph != null)
                        {
                            ((BaseSegmentMeasurementWithGraph)measurementToUpdate).OnToggleGraphDisplay(EventArgs.Empty);
                        }
                    }

                    break;
                }
            }
        }

        /// <summary>
        /// Handles the PropertyChanged event of the SecondaryTransmitPowerGate control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void SecondaryTransmitPowerGatePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Start" || e.PropertyName == "Width")
            {
                this.UpdatePrimaryTransmitPowerGates(e.PropertyName, this.PowerGateConfiguration.Gates);
            }
        }

        /// <summary>
        /// Updates the primary transmit power gates.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="updatedGates">The updated gates.</param>
        private void UpdatePrimaryTransmitPowerGates(string propertyName, ObservableCollection<MeasurementGate> updatedGates)
        {
            // All other properties are disabled for now
            ObservableCollection<MeasurementGate> gates = this.PairedSettings.PowerGateConfiguration.Gates;
            // Gates are matched by index; the primary must have at least as many gates as the
            // secondary.
            for (int index = 0; index < updatedGates.Count; index++)
            {
                switch (propertyName)
                {
                    case "Start":
                        gates[index].Start = updatedGates[index].Start;
                        break;

                    case "Width":
                        gates[index].Width = updatedGates[index].Width;
                        break;

                    default:
                        break;
                }
            }
        }
    }
}
