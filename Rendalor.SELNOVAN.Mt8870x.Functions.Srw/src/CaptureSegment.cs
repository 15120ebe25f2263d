namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    using Rendalor.SELNOVAN.CombiView;
    using Rendalor.SELNOVAN.CombiView.UI;
    using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
    using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
    using Rendalor.SELNOVAN.Mt8870x.Functions;
    using Rendalor.SELNOVAN.SRWireless.Common;
    using System;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Linq;
    using System.Xml.Serialization;

    /// <summary>
    /// Base of every capture segment: the settings common to all standards (port, frequency, power,
    /// capture length, trigger), the measurements and the measurement gates of one instrument
    /// segment. Each setting keeps a changed flag and an IsApplied switch; ApplySettings writes a
    /// value to the instrument only when its switch is on and it changed or forceUpdate is set.
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(CWSegment))]
    [XmlInclude(typeof(Wlan80211aSegment))]
    [XmlInclude(typeof(Wlan80211bSegment))]
    [XmlInclude(typeof(Wlan80211gSegment))]
    [XmlInclude(typeof(Wlan80211nSegment))]
    [XmlInclude(typeof(Wlan80211acSegment))]
    [XmlInclude(typeof(Wlan80211axSegment))]
    [XmlInclude(typeof(Wlan80211beSegment))]
    [XmlInclude(typeof(Wlan80211pSegment))]
    [XmlInclude(typeof(WlanDsssAutoIdentifySegment))]
    [XmlInclude(typeof(WlanOfdmAutoIdentifySegment))]
    [XmlInclude(typeof(WlanOfdmAutoIdentify320MHzSegment))]
    [XmlInclude(typeof(WlanCompositeMimoSegment))]
    [XmlInclude(typeof(WlanSequentialMimoSegment))]
    [XmlInclude(typeof(WlanTrueMimoMasterSegment))]
    [XmlInclude(typeof(WlanTrueMimoSlaveSegment))]
    [XmlInclude(typeof(WlanSeq80_80SisoSegment))]
    [XmlInclude(typeof(WlanConcurrent80_80SisoMasterSegment))]
    [XmlInclude(typeof(WlanConcurrent80_80SisoSlaveSegment))]
    [XmlInclude(typeof(WlanSeq80_80TMimoMasterSegment))]
    [XmlInclude(typeof(WlanSeq80_80TMimoSlaveSegment))]
    [XmlInclude(typeof(WlanConcurrent80_80TMimoMasterSegment))]
    [XmlInclude(typeof(WlanConcurrent80_80TMimoSlaveSegment))]
    [XmlInclude(typeof(BtBrEdrSegment))]
    [XmlInclude(typeof(BleSegment))]
    [XmlInclude(typeof(BluetoothAutoIdentifySegment))]
    public abstract class CaptureSegment : BindableObject, ICaptureSegmentInfo, IReadApplySettings, IDataErrorInfo, IDisposable
    {
        #region Constants

        /// <summary>
        /// The name raised in PropertyChanged when the frequency changes.
        /// </summary>
        public const string FrequencyPropertyName = "FrequencyMHz";

        /// <summary>
        /// The instrument has eight measurement gates per segment.
        /// </summary>
        private const int NumberOfGates = 8;

        /// <summary>
        /// The instrument holds Hz and seconds; the segment holds MHz, ms and µs.
        /// </summary>
        private const double MegaHertz = 1e6;
        private const double MilliSeconds = 1e3;
        private const double MicroSeconds = 1e6;

        private const double DefaultPowerdBm = -10.0;
        private const double DefaultDurationMilliSeconds = 4.0;
        private const double DefaultTriggerLevel = -40.0;

        #endregion

        #region Fields

        private Guid uniqueIdentity;
        private ObservableCollection<SegmentMeasurement> measurements;
        private ObservableCollection<MeasurementGate> measurementGates;

        [NonSerialized]
        private Mt8870xSrw mt8870xSrw;
        [NonSerialized]
        private Mt8870xOptions mt8870xOptions;
        [NonSerialized]
        private ISegmentContainer container;
        [NonSerialized]
        private PathLossTableItem pathLossCompensation;

        private bool enabled;
        private bool pendingEnabledState;
        private TestPort portNumber;
        private string ipAddress;
        private double frequencyMHz;
        private double defaultFrequencyMHz;
        private double powerdBm;
        private double durationMilliSeconds;
        private double settling;
        private SegmentTrigger trigger;
        private double triggerDelay;
        private double triggerLevel;
        private double autoLevelTime;
        private CaptureModeSettings capture;
        private bool corrIsApplied;
        private bool disposed;

        private bool enabledChanged;
        private bool portNumberChanged;
        private bool ipAddressChanged;
        private bool frequencyChanged;
        private bool powerChanged;
        private bool durationChanged;
        private bool settlingChanged;
        private bool triggerChanged;
        private bool triggerDelayChanged;
        private bool triggerLevelChanged;
        private bool autoLevelTimeChanged;
        private bool captureModeChanged;

        /// <summary>
        /// The IsApplied switches default to true except the True MIMO IP address, which only the
        /// segments that use it switch on.
        /// </summary>
        private bool enabledIsApplied = true;
        private bool portNumberIsApplied = true;
        private bool ipAddressIsApplied = false;
        private bool frequencyIsApplied = true;
        private bool powerIsApplied = true;
        private bool durationIsApplied = true;
        private bool settlingIsApplied = true;
        private bool triggerIsApplied = true;
        private bool triggerDelayIsApplied = true;
        private bool triggerLevelIsApplied = true;
        private bool autoLevelTimeIsApplied = true;
        private bool captureModeIsApplied = true;
        private bool measurementIsApplied = true;

        #endregion

        #region Construction / Disposal

        /// <summary>
        /// Used for deserialization; Initialize attaches the instrument afterwards.
        /// </summary>
        protected CaptureSegment()
        {
            this.uniqueIdentity = Guid.NewGuid();
            this.measurements = new ObservableCollection<SegmentMeasurement>();
            this.measurementGates = new ObservableCollection<MeasurementGate>();
            this.SetDefaultValues();
            this.ResetSettingsChangedFlags();
        }

        /// <summary>
        /// Creates a segment on the instrument; with addGates the segment gets its eight
        /// measurement gates.
        /// </summary>
        protected CaptureSegment(Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container, bool addGates)
            : this()
        {
            if (addGates)
            {
                for (int gateNumber = 1; gateNumber <= NumberOfGates; gateNumber++)
                {
                    this.measurementGates.Add(new MeasurementGate(gateNumber));
                }
            }

            // A new segment goes through the same Initialize as a restored one, so option-dependent
            // settings such as the BLE payload length limit are set from the start.
            this.Initialize(mt8870xSrw, mt8870xOptions, container);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing)
                {
                    foreach (SegmentMeasurement measurement in this.measurements)
                    {
                        measurement.Dispose();
                    }
                }

                this.disposed = true;
            }
        }

        #endregion

        #region Identity

        [DoNotDisplay]
        public Guid UniqueIdentity
        {
            get { return this.uniqueIdentity; }
            set { this.uniqueIdentity = value; }
        }

        /// <summary>
        /// The display text of the segment type, from its SegmentTypeInfo attribute.
        /// </summary>
        [XmlIgnore, DoNotDisplay]
        public string DisplayName
        {
            get { return this.SegmentTypeInfo.DisplayName; }
        }

        /// <summary>
        /// The standard the segment type is registered for, from its SegmentTypeInfo attribute.
        /// </summary>
        [XmlIgnore, DoNotDisplay]
        public WirelessStandard Standard
        {
            get { return this.SegmentTypeInfo.Standard; }
        }

        /// <summary>
        /// The standard the segment currently analyses; auto-ID segments report the detected one.
        /// </summary>
        [XmlIgnore, DoNotDisplay]
        public virtual WirelessStandard CurrentStandard
        {
            get { return this.Standard; }
        }

        /// <summary>
        /// The 1-based instrument segment number: the position in the container.
        /// </summary>
        [XmlIgnore, DoNotDisplay]
        public int SegmentNumber
        {
            get { return this.container == null ? 0 : this.container.GetIndex(this); }
        }

        [XmlIgnore, DoNotDisplay]
        public Mt8870xSrw Mt8870xSrw
        {
            get { return this.mt8870xSrw; }
        }

        [XmlIgnore, DoNotDisplay]
        public Mt8870xOptions Mt8870xOptions
        {
            get { return this.mt8870xOptions; }
        }

        [DoNotDisplay]
        public ObservableCollection<SegmentMeasurement> Measurements
        {
            get { return this.measurements; }
            set { this.measurements = value; }
        }

        [DoNotDisplay]
        public ObservableCollection<MeasurementGate> MeasurementGates
        {
            get { return this.measurementGates; }
            set { this.measurementGates = value; }
        }

        #endregion

        #region Settings

        /// <summary>
        /// The enabled state the instrument has; setting it only changes <see cref="PendingEnabledState"/>
        /// until the next ApplySettings.
        /// </summary>
        [DoNotDisplay]
        public bool Enabled
        {
            get { return this.enabled; }
            set
            {
                if (this.pendingEnabledState != value)
                {
                    this.pendingEnabledState = value;
                    this.enabledChanged = true;
                    this.OnPropertyChanged(() => this.Enabled);
                }
            }
        }

        /// <summary>
        /// The enabled state that the next ApplySettings sends.
        /// </summary>
        [XmlIgnore, DoNotDisplay]
        public bool PendingEnabledState
        {
            get { return this.pendingEnabledState; }
        }

        [ReNaming(DisplayedText = "Port")]
        public TestPort PortNumber
        {
            get { return this.portNumber; }
            set
            {
                if (this.portNumber != value)
                {
                    this.portNumber = value;
                    this.portNumberChanged = true;
                    this.OnPropertyChanged(() => this.PortNumber);
                }
            }
        }

        [DoNotDisplay]
        public string IpAddress
        {
            get { return this.ipAddress; }
            set
            {
                if (this.ipAddress != value)
                {
                    this.ipAddress = value;
                    this.ipAddressChanged = true;
                    this.OnPropertyChanged(() => this.IpAddress);
                }
            }
        }

        [ReNaming(DisplayedText = "Frequency (MHz)"), NumericEntry(0, 1, true)]
        public double FrequencyMHz
        {
            get { return this.frequencyMHz; }
            set
            {
                if (this.frequencyMHz != value)
                {
                    this.frequencyMHz = value;
                    this.frequencyChanged = true;
                    this.OnPropertyChanged(FrequencyPropertyName);
                }
            }
        }

        /// <summary>
        /// The frequency a new segment of this type starts with; ApplyDefaultSettings restores it.
        /// </summary>
        [XmlIgnore, DoNotDisplay]
        public double DefaultFrequencyMHz
        {
            get { return this.defaultFrequencyMHz; }
            set
            {
                this.defaultFrequencyMHz = value;
                this.frequencyMHz = value;
            }
        }

        [ReNaming(DisplayedText = "Power Level (dBm)"), NumericEntry(0, 1)]
        public double PowerdBm
        {
            get { return this.powerdBm; }
            set
            {
                if (this.powerdBm != value)
                {
                    this.powerdBm = value;
                    this.powerChanged = true;
                    this.OnPropertyChanged(() => this.PowerdBm);
                }
            }
        }

        [ReNaming(DisplayedText = "Duration (ms)"), NumericEntry(3, 1, true)]
        public double DurationMilliSeconds
        {
            get { return this.durationMilliSeconds; }
            set
            {
                if (this.durationMilliSeconds != value)
                {
                    this.durationMilliSeconds = value;
                    this.durationChanged = true;
                    this.OnPropertyChanged(() => this.DurationMilliSeconds);
                }
            }
        }

        [ReNaming(DisplayedText = "Settling (µs)"), NumericEntry(0, 1, true)]
        public double Settling
        {
            get { return this.settling; }
            set
            {
                if (this.settling != value)
                {
                    this.settling = value;
                    this.settlingChanged = true;
                    this.OnPropertyChanged(() => this.Settling);
                }
            }
        }

        [ReNaming(DisplayedText = "Trigger Mode")]
        public SegmentTrigger Trigger
        {
            get { return this.trigger; }
            set
            {
                if (this.trigger != value)
                {
                    this.trigger = value;
                    this.triggerChanged = true;
                    this.OnPropertyChanged(() => this.Trigger);
                }
            }
        }

        [ReNaming(DisplayedText = "Trigger Delay (ms)"), NumericEntry(3, 1)]
        public double TriggerDelay
        {
            get { return this.triggerDelay; }
            set
            {
                if (this.triggerDelay != value)
                {
                    this.triggerDelay = value;
                    this.triggerDelayChanged = true;
                    this.OnPropertyChanged(() => this.TriggerDelay);
                }
            }
        }

        [ReNaming(DisplayedText = "Trigger Level (dB)"), NumericEntry(0, 1)]
        public double TriggerLevel
        {
            get { return this.triggerLevel; }
            set
            {
                if (this.triggerLevel != value)
                {
                    this.triggerLevel = value;
                    this.triggerLevelChanged = true;
                    this.OnPropertyChanged(() => this.TriggerLevel);
                }
            }
        }

        [DoNotDisplay]
        public double AutoLevelTime
        {
            get { return this.autoLevelTime; }
            set
            {
                if (this.autoLevelTime != value)
                {
                    this.autoLevelTime = value;
                    this.autoLevelTimeChanged = true;
                    this.OnPropertyChanged(() => this.AutoLevelTime);
                }
            }
        }

        [ReNaming(DisplayedText = "Capture Mode")]
        public CaptureModeSettings Capture
        {
            get { return this.capture; }
            set
            {
                if (this.capture != value)
                {
                    this.capture = value;
                    this.captureModeChanged = true;
                    this.OnPropertyChanged(() => this.Capture);
                }
            }
        }

        /// <summary>
        /// Whether the instrument applies path loss correction; set by the applet.
        /// </summary>
        [XmlIgnore, DoNotDisplay]
        public bool CorrIsApplied
        {
            get { return this.corrIsApplied; }
            set { this.corrIsApplied = value; }
        }

        /// <summary>
        /// The path loss table entry for this segment's frequency, or null when no compensation applies.
        /// </summary>
        [XmlIgnore, DoNotDisplay]
        public PathLossTableItem PathLossCompensation
        {
            get { return this.pathLossCompensation; }
            set { this.pathLossCompensation = value; }
        }

        #endregion

        #region IsApplied switches

        [XmlIgnore, DoNotDisplay]
        protected bool EnabledIsApplied { get { return this.enabledIsApplied; } set { this.enabledIsApplied = value; } }

        [XmlIgnore, DoNotDisplay]
        protected bool PortNumberIsApplied { get { return this.portNumberIsApplied; } set { this.portNumberIsApplied = value; } }

        [XmlIgnore, DoNotDisplay]
        protected bool IpAddressIsApplied { get { return this.ipAddressIsApplied; } set { this.ipAddressIsApplied = value; } }

        [XmlIgnore, DoNotDisplay]
        protected bool FrequencyIsApplied { get { return this.frequencyIsApplied; } set { this.frequencyIsApplied = value; } }

        [XmlIgnore, DoNotDisplay]
        protected bool PowerIsApplied { get { return this.powerIsApplied; } set { this.powerIsApplied = value; } }

        [XmlIgnore, DoNotDisplay]
        protected bool DurationIsApplied { get { return this.durationIsApplied; } set { this.durationIsApplied = value; } }

        [XmlIgnore, DoNotDisplay]
        protected bool SettlingIsApplied { get { return this.settlingIsApplied; } set { this.settlingIsApplied = value; } }

        [XmlIgnore, DoNotDisplay]
        protected bool TriggerIsApplied { get { return this.triggerIsApplied; } set { this.triggerIsApplied = value; } }

        [XmlIgnore, DoNotDisplay]
        protected bool TriggerDelayIsApplied { get { return this.triggerDelayIsApplied; } set { this.triggerDelayIsApplied = value; } }

        [XmlIgnore, DoNotDisplay]
        protected bool TriggerLevelIsApplied { get { return this.triggerLevelIsApplied; } set { this.triggerLevelIsApplied = value; } }

        [XmlIgnore, DoNotDisplay]
        protected bool AutoLevelTimeIsApplied { get { return this.autoLevelTimeIsApplied; } set { this.autoLevelTimeIsApplied = value; } }

        [XmlIgnore, DoNotDisplay]
        protected bool CaptureModeIsApplied { get { return this.captureModeIsApplied; } set { this.captureModeIsApplied = value; } }

        [XmlIgnore, DoNotDisplay]
        protected bool MeasurementIsApplied { get { return this.measurementIsApplied; } set { this.measurementIsApplied = value; } }

        #endregion

        #region Validation

        /// <summary>
        /// The errors of the measurements and gates, one per line; empty when all are valid.
        /// </summary>
        [XmlIgnore, DoNotDisplay]
        public virtual string Error
        {
            get
            {
                return string.Join("\r\n", this.measurements.Select(measurement => measurement.Error)
                    .Concat(this.measurementGates.Select(gate => gate.Error))
                    .Where(error => !string.IsNullOrEmpty(error)));
            }
        }

        [XmlIgnore, DoNotDisplay]
        public virtual string this[string propertyName]
        {
            get { return string.Empty; }
        }

        /// <summary>
        /// Checks that a value lies from lowerLimit to upperLimit inclusive; empty when it does.
        /// </summary>
        public static string ValidateSetting(double value, double upperLimit, double lowerLimit, string name, string units = "")
        {
            if (value < lowerLimit)
            {
                return string.Format("{0} must be greater than or equal to {1} {2}", name, lowerLimit, units).TrimEnd();
            }

            if (value > upperLimit)
            {
                return string.Format("{0} must be less than or equal to {1} {2}", name, upperLimit, units).TrimEnd();
            }

            return string.Empty;
        }

        #endregion

        #region Methods

        /// <summary>
        /// The measurement of the given class name, or null.
        /// </summary>
        public SegmentMeasurement Measurement(string name)
        {
            return this.measurements.FirstOrDefault(measurement => measurement.GetType().Name == name);
        }

        public void AddMeasurement(SegmentMeasurement measurement)
        {
            this.measurements.Add(measurement);
        }

        /// <summary>
        /// Puts the measurement at the given place when the segment holds none of its class, as with
        /// settings saved before that measurement existed. The analyses call the *_Check_And_Add
        /// methods built on this before they look their measurements up by name.
        /// </summary>
        protected void AddMeasurementIfMissing(int index, SegmentMeasurement measurement)
        {
            if (Measurement(measurement.GetType().Name) == null)
            {
                this.measurements.Insert(Math.Min(index, this.measurements.Count), measurement);
            }
        }

        /// <summary>
        /// Attaches the instrument, options and container after deserialization, and passes the
        /// instrument on to the measurements and gates.
        /// </summary>
        public virtual void Initialize(Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container)
        {
            this.mt8870xSrw = mt8870xSrw;
            this.mt8870xOptions = mt8870xOptions;
            this.container = container;
            foreach (SegmentMeasurement measurement in this.measurements)
            {
                measurement.Initialize(mt8870xSrw, this);
            }

            this.InitializeGates();
        }

        /// <summary>
        /// With auto level on, the instrument chooses the power level, so it is not written.
        /// </summary>
        public void ConfigureApplyPowerSetting(bool autoLevel)
        {
            this.PowerIsApplied = !autoLevel;
        }

        /// <summary>
        /// Reads the power level the instrument chose by auto level, without marking it changed.
        /// </summary>
        public void ReadAutoLevePower()
        {
            this.SelectSegment();
            this.PowerdBm = this.mt8870xSrw.Config.SRWireless.Power;
            this.powerChanged = false;
        }

        public void SetNoPathLossCompensation()
        {
            this.pathLossCompensation = null;
        }

        /// <summary>
        /// Auto-ID segments read the detected standard and its settings for a segment and packet.
        /// </summary>
        public virtual void ReadAutoIdentifySettings(int segmentIndex, int packetIndex)
        {
        }

        public virtual void ApplyDefaultSettings()
        {
            this.SetDefaultValues();
            foreach (SegmentMeasurement measurement in this.measurements)
            {
                measurement.ApplyDefaultSettings();
            }
        }

        /// <summary>
        /// Loads every value of this segment from the instrument's active segment through the
        /// setters, then clears the flags, so values just read are not seen as user changes. The
        /// caller makes the segment active first (CaptureConfig sets Active or appends it), since a
        /// segment being read is not yet in its container and has no number.
        /// </summary>
        public virtual void ReadSettings()
        {
            SRWirelessConfig sRWireless = this.mt8870xSrw.Config.SRWireless;
            this.Enabled = sRWireless.Segment.State;
            this.enabled = this.pendingEnabledState;
            this.PortNumber = sRWireless.Segment.Port;
            if (this.IpAddressIsApplied)
            {
                this.IpAddress = sRWireless.Segment.TrueMimo.IpAddress;
            }

            this.FrequencyMHz = sRWireless.Frequency / MegaHertz;
            this.PowerdBm = sRWireless.Power;
            this.Capture = sRWireless.CaptureMode;
            this.DurationMilliSeconds = sRWireless.CaptureTime * MilliSeconds;
            this.Settling = sRWireless.Settling * MicroSeconds;
            this.Trigger = sRWireless.Trigger.Mode;
            this.TriggerDelay = sRWireless.Trigger.Delay * MilliSeconds;
            this.TriggerLevel = sRWireless.Trigger.Level;
            this.AutoLevelTime = sRWireless.AutoLevelTime;
            foreach (MeasurementGate gate in this.measurementGates)
            {
                gate.ReadSettings();
            }

            foreach (SegmentMeasurement measurement in this.measurements)
            {
                measurement.ReadSettings();
            }

            this.ResetSettingsChangedFlags();
        }

        public void ApplySettings()
        {
            this.ApplySettings(false);
        }

        /// <summary>
        /// Writes the values whose switch is on and that changed, or all of them when forceUpdate
        /// is set, then the gates and measurements, and clears the flags.
        /// </summary>
        public virtual void ApplySettings(bool forceUpdate)
        {
            this.SelectSegment();
            SRWirelessConfig sRWireless = this.mt8870xSrw.Config.SRWireless;
            if (this.EnabledIsApplied && (this.enabledChanged || forceUpdate))
            {
                sRWireless.Segment.State = this.pendingEnabledState;
            }

            this.enabled = this.pendingEnabledState;
            if (this.PortNumberIsApplied && (this.portNumberChanged || forceUpdate))
            {
                sRWireless.Segment.Port = this.PortNumber;
            }

            if (this.IpAddressIsApplied && (this.ipAddressChanged || forceUpdate))
            {
                sRWireless.Segment.TrueMimo.IpAddress = this.IpAddress;
            }

            if (this.FrequencyIsApplied && (this.frequencyChanged || forceUpdate))
            {
                sRWireless.Frequency = this.FrequencyMHz * MegaHertz;
            }

            if (this.PowerIsApplied && (this.powerChanged || forceUpdate))
            {
                sRWireless.Power = this.PowerdBm;
            }

            if (this.CaptureModeIsApplied && (this.captureModeChanged || forceUpdate))
            {
                sRWireless.CaptureMode = this.Capture;
            }

            if (this.DurationIsApplied && (this.durationChanged || forceUpdate))
            {
                sRWireless.CaptureTime = this.DurationMilliSeconds / MilliSeconds;
            }

            if (this.SettlingIsApplied && (this.settlingChanged || forceUpdate))
            {
                sRWireless.Settling = this.Settling / MicroSeconds;
            }

            if (this.TriggerIsApplied && (this.triggerChanged || forceUpdate))
            {
                sRWireless.Trigger.Mode = this.Trigger;
            }

            if (this.TriggerDelayIsApplied && (this.triggerDelayChanged || forceUpdate))
            {
                sRWireless.Trigger.Delay = this.TriggerDelay / MilliSeconds;
            }

            if (this.TriggerLevelIsApplied && (this.triggerLevelChanged || forceUpdate))
            {
                sRWireless.Trigger.Level = this.TriggerLevel;
            }

            if (this.AutoLevelTimeIsApplied && (this.autoLevelTimeChanged || forceUpdate))
            {
                sRWireless.AutoLevelTime = this.AutoLevelTime;
            }

            foreach (MeasurementGate gate in this.measurementGates)
            {
                gate.ApplySettings(forceUpdate);
            }

            if (this.MeasurementIsApplied)
            {
                foreach (SegmentMeasurement measurement in this.measurements)
                {
                    measurement.ApplySettings(forceUpdate);
                }
            }

            this.ResetSettingsChangedFlags();
        }

        /// <summary>
        /// Makes this segment the instrument's active one, so the configuration commands address it.
        /// </summary>
        private void SelectSegment()
        {
            this.mt8870xSrw.Config.SRWireless.Segment.Active = this.SegmentNumber;
        }

        private void InitializeGates()
        {
            if (this.mt8870xSrw != null)
            {
                GateConfigCommandGroup gates = this.mt8870xSrw.Config.SRWireless.Gate;
                GateSettings[] gateSettings = { gates.Gate1, gates.Gate2, gates.Gate3, gates.Gate4, gates.Gate5, gates.Gate6, gates.Gate7, gates.Gate8 };
                for (int index = 0; index < this.measurementGates.Count; index++)
                {
                    this.measurementGates[index].Initialize(gateSettings[index], false);
                }
            }
        }

        private SegmentTypeInfoAttribute SegmentTypeInfo
        {
            get { return (SegmentTypeInfoAttribute)Attribute.GetCustomAttribute(this.GetType(), typeof(SegmentTypeInfoAttribute)); }
        }

        private void SetDefaultValues()
        {
            this.pendingEnabledState = true;
            this.enabled = true;
            this.portNumber = TestPort.PortOne;
            this.ipAddress = "0.0.0.0";
            this.frequencyMHz = this.defaultFrequencyMHz;
            this.powerdBm = DefaultPowerdBm;
            this.durationMilliSeconds = DefaultDurationMilliSeconds;
            this.settling = 0.0;
            this.trigger = SegmentTrigger.Immediate;
            this.triggerDelay = 0.0;
            this.triggerLevel = DefaultTriggerLevel;
            this.capture = CaptureModeSettings.Time;
        }

        private void ResetSettingsChangedFlags()
        {
            this.enabledChanged = false;
            this.portNumberChanged = false;
            this.ipAddressChanged = false;
            this.frequencyChanged = false;
            this.powerChanged = false;
            this.durationChanged = false;
            this.settlingChanged = false;
            this.triggerChanged = false;
            this.triggerDelayChanged = false;
            this.triggerLevelChanged = false;
            this.autoLevelTimeChanged = false;
            this.captureModeChanged = false;
        }

        #endregion
    }
}
