namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using Rendalor.SELNOVAN.CombiView;
    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.Mt8870x.Driver;
    using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;

    /// <summary>
    /// Turns the WLAN CCDF test on or off and fetches the CCDF profile for the summary or for one
    /// packet.
    /// </summary>
    public class WlanCcdfMeasurement : SegmentMeasurement
    {
        [NonSerialized]
        private WlanCcdfProfileBinary wlanCcdfProfile;
        private MeasurementGateConfiguration measurementGateConfiguration;
        private bool disposed;

        /// <summary>
        /// This constructor is required for re-creation of object through XML serialization.
        /// </summary>
        internal WlanCcdfMeasurement() { }

        internal WlanCcdfMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            this.CreateGateConfiguration();
        }

        /// <summary>
        /// Used for screen indication only.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public WlanCcdfProfileBinary GraphicalResult
        {
            get
            {
                return this.wlanCcdfProfile;
            }

            private set
            {
                this.wlanCcdfProfile = value;
                this.OnPropertyChanged<WlanCcdfProfileBinary>(() => this.GraphicalResult);
            }
        }

        /// <summary>
        /// Getter and setter for GateConfiguration
        /// </summary>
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

        /// <summary>
        /// Reads the summary results.
        /// </summary>
        public override void ReadSummaryResults()
        {
            int currentSegment = this.Segment.SegmentNumber;
            this.GraphicalResult = this.Mt8870xSrw.Fetch.SRWireless.Summary.Wlan.CcdfProfileBinary(currentSegment);
        }

        /// <summary>
        /// Reads the packet level results.
        /// </summary>
        /// <param name="packetIndex">Packet number</param>
        public override void ReadPacketResult(int packetIndex)
        {
            int currentSegment = this.Segment.SegmentNumber;
            this.GraphicalResult = this.Mt8870xSrw.Fetch.SRWireless.Packet.Wlan.CcdfProfileBinary(currentSegment, packetIndex);
        }

        /// <summary>
        /// Read the settings from the instrument hardware.
        /// </summary>
        public override void ReadSettings()
        {
            // The enabled state comes from the instrument's CCDF select, not from stored settings.
            this.Enabled = this.Mt8870xSrw.Config.SRWireless.Select.Wlan.Ccdf;
            this.measurementGateConfiguration.ReadSettings();
            this.EnabledChanged = false;
        }

        /// <summary>
        /// Apply the settings to the instrument hardware.
        /// </summary>
        /// <param name="forceUpdate">Force update flag.</param>
        public override void ApplySettings(bool forceUpdate)
        {
            // The CCDF select is written only when the user changed the switch or a forced update
            // is asked for.
            if (this.EnabledChanged || forceUpdate)
            {
                this.Mt8870xSrw.Config.SRWireless.Select.Wlan.Ccdf = this.Enabled;
            }

            // Gate settings are always passed on; forceUpdate is left for the gate configuration
            // to handle.
            this.measurementGateConfiguration.ApplySettings(forceUpdate);
            this.EnabledChanged = false;
        }

        /// <summary>
        /// Initialize this instance.
        /// </summary>
        /// <param name="mt8870xSrw">The instrument driver</param>
        /// <param name="segment">The containing segment</param>
        internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            base.Initialize(mt8870xSrw, segment);
            // Rebuilds the gate link after XML re-creation, where the parameterless constructor
            // skips CreateGateConfiguration.
            this.InitializeGateConfiguration();
        }

        /// <summary>
        /// Cleans up any resources being used.
        /// </summary>
        /// <param name="disposing"><c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.</param>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (this.measurementGateConfiguration != null)
                {
                    // Guarded because an instance created without the full constructor or
                    // Initialize has no gate configuration.
                    this.measurementGateConfiguration.PropertyChanged -= this.GateConfigurationPropertyChanged;
                }

                // Always ensure the base class is disposed after this class
                base.Dispose(disposing);

                this.disposed = true;
            }
        }

        /// <summary>
        /// Gates the configuration property changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        private void GateConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.OnPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Creates the gate configuration.
        /// </summary>
        private void CreateGateConfiguration()
        {
            // Binds the gate configuration to the CCDF gate assignments and to the segment's
            // gates, so both the constructor and Initialize must pass the same arguments.
            this.measurementGateConfiguration = new MeasurementGateConfiguration(
                this,
                this.Mt8870xSrw.Config.SRWireless.Wlan.Ccdf.GateAssignments,
                this.Segment.MeasurementGates,
                "Gate Configuration for CCDF Measurements");

            this.measurementGateConfiguration.PropertyChanged += this.GateConfigurationPropertyChanged;
        }

        /// <summary>
        /// Initializes the gate configuration.
        /// </summary>
        private void InitializeGateConfiguration()
        {
            this.measurementGateConfiguration.Initialize(
                this,
                this.Mt8870xSrw.Config.SRWireless.Wlan.Ccdf.GateAssignments,
                this.Segment.MeasurementGates,
                "Gate Configuration for CCDF Measurements");

            this.measurementGateConfiguration.PropertyChanged += this.GateConfigurationPropertyChanged;
        }
    }
}
