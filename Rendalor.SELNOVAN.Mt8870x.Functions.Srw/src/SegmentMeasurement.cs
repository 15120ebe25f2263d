/*
 * Models one measurement attached to a capture segment: it holds an enabled flag, a list of limits
 * and a set of combined flags whose state drives that enabled flag. Reading and applying settings
 * pass through to every limit in list order. Derived measurements override the settings,
 * validation and result methods. An instance is made with the parameterless constructor or the
 * two-argument one. Initialize then attaches the instrument and segment and hooks change events on
 * limits already in the list. Dispose removes the handlers that the constructor, AddLimit and
 * Initialize added.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
	// Each XmlInclude names a derived measurement type, so XmlSerializer can write and read those
	// subclasses wherever a SegmentMeasurement reference is serialized.
	[Serializable()]
    [XmlInclude(typeof(BtIcftMeasurement))]
    [XmlInclude(typeof(WlanEvmConstellationMeasurement))]
    [XmlInclude(typeof(WlanDsssEvmConstellationMeasurement))]
    [XmlInclude(typeof(WlanDsssEvmMeasurement))]
    [XmlInclude(typeof(WlanDsssSpectrumNumericMeasurement))]
    [XmlInclude(typeof(WlanSpectrumNumericMeasurement))]
    [XmlInclude(typeof(WlanOfdmAdvancedEvmMeasurement))]
    [XmlInclude(typeof(WlanOfdmAutoIdAdvancedEvmMeasurement))]
    [XmlInclude(typeof(Wlan80211aAdvancedEvmMeasurement))]
    [XmlInclude(typeof(Wlan80211gAdvancedEvmMeasurement))]
    [XmlInclude(typeof(Wlan80211nAdvancedEvmMeasurement))]
    [XmlInclude(typeof(Wlan80211acAdvancedEvmMeasurement))]
    [XmlInclude(typeof(Wlan80211axAdvancedEvmMeasurement))]
    [XmlInclude(typeof(Wlan80211beAdvancedEvmMeasurement))]
    [XmlInclude(typeof(Wlan80211axAdvancedUnusedToneMeasurement))]
    [XmlInclude(typeof(Wlan80211beAdvancedUnusedToneMeasurement))]
    [XmlInclude(typeof(Wlan80211pAdvancedEvmMeasurement))]
    [XmlInclude(typeof(WlanOfdmEvmConstellationMeasurement))]
    [XmlInclude(typeof(WlanOfdmPhaseErrorVsSymbolMeasurement))]
    [XmlInclude(typeof(WlanOfdmFrequencyErrorVsTimeMeasurement))]
    [XmlInclude(typeof(WlanPowerProfileGraphicalMeasurement))]
    [XmlInclude(typeof(WlanDsssPowerProfileNumericMeasurement))]
    [XmlInclude(typeof(WlanSpectrumGraphicalMeasurement))]
    [XmlInclude(typeof(WlanSpectrumGraphicalCombinedMeasurement))]
    [XmlInclude(typeof(WlanTransmitPowerMeasurement))]
    [XmlInclude(typeof(WlanStreamPowerMeasurement))]
    [XmlInclude(typeof(WlanCrossPowerMeasurement))]
    [XmlInclude(typeof(WlanHeaderAnalysisMeasurement))]
    [XmlInclude(typeof(BtBrEdrTransmitPowerMeasurement))]
    [XmlInclude(typeof(BtSpectralProfileMeasurement))]
    [XmlInclude(typeof(BtBr20dBBandwidthMeasurement))]
    [XmlInclude(typeof(BtPowerBurstProfileMeasurement))]
    [XmlInclude(typeof(BtAutoIdPowerBurstProfileMeasurement))]
    [XmlInclude(typeof(BtBrModulationMeasurement))]
    [XmlInclude(typeof(CWPowerMeasurement))]
    [XmlInclude(typeof(BtFrequencyDeviationProfileMeasurement))]
    [XmlInclude(typeof(BtAutoIdFrequencyDeviationProfileMeasurement))]
    [XmlInclude(typeof(BtEyeDiagramMeasurement))]
    [XmlInclude(typeof(BtEdrVectorDiagramMeasurement))]
    [XmlInclude(typeof(BtEdrRelativePowerMeasurement))]
    [XmlInclude(typeof(BtEdrModulationMeasurement))]
    [XmlInclude(typeof(BtEdrDifferentialPhaseEncodingMeasurement))]
    [XmlInclude(typeof(BtEdrDevmPerSymbolMeasurement))]
    [XmlInclude(typeof(BtEdrConstellationMeasurement))]
    [XmlInclude(typeof(BtCarrierDriftMeasurement))]
    [XmlInclude(typeof(BtAutoIdCarrierDriftMeasurement))]
    [XmlInclude(typeof(BtAdjacentChannelPowerMeasurement))]
    [XmlInclude(typeof(BtInBandSpuriousMeasurement))]
    [XmlInclude(typeof(BleTransmitPowerMeasurement))]
    [XmlInclude(typeof(BlePowerBurstProfileMeasurement))]
    [XmlInclude(typeof(WlanCcdfMeasurement))]
    [XmlInclude(typeof(BleModulationMeasurement))]
    [XmlInclude(typeof(BleFrequencyDeviationProfileMeasurement))]
    [XmlInclude(typeof(BleCarrierDriftMeasurement))]
    [XmlInclude(typeof(BleInBandEmissionsMeasurement))]
    [XmlInclude(typeof(BtFrequencyRangeMeasurement))]
    [XmlInclude(typeof(BleAoDTxPowerStabilityMeasurement))]
    [XmlInclude(typeof(BtAutoIdAoDTxPowerStabilityMeasurement))]
    [XmlInclude(typeof(WlanOfdmEvmVsRUMeasurement))]
    [XmlInclude(typeof(WlanOfdmIqAmplitudeImbalanceVsRUMeasurement))]
    [XmlInclude(typeof(WlanOfdmIqPhaseImbalanceVsRUMeasurement))]
    [XmlInclude(typeof(WlanOfdmPowerVsRUMeasurement))]
    [XmlInclude(typeof(WlanOfdmEvmVsRUVsSymbolMeasurement))]
    [XmlInclude(typeof(WlanOfdmDisplayResultVsRUMeasurement))]
    [XmlInclude(typeof(WlanOfdmIqConstellationVsRUMeasurement))]
    [XmlInclude(typeof(BtAutoIdTransmitPowerMeasurement))]
    [XmlInclude(typeof(CWSpectralProfileMeasurement))]
    [XmlInclude(typeof(WlanOfdmEvmMeasurement))]
    [XmlInclude(typeof(WlanOfdmAutoIdEvmMeasurement))]
    [XmlInclude(typeof(BtAutoIdModulationMeasurement))]
    [XmlInclude(typeof(CWFrequencyMeasurement))]
    [XmlInclude(typeof(Wlan80211aEvmMeasurement))]
    [XmlInclude(typeof(Wlan80211gEvmMeasurement))]
    [XmlInclude(typeof(Wlan80211nEvmMeasurement))]
    [XmlInclude(typeof(Wlan80211acEvmMeasurement))]
    [XmlInclude(typeof(Wlan80211axEvmMeasurement))]
    [XmlInclude(typeof(Wlan80211beEvmMeasurement))]
    [XmlInclude(typeof(Wlan80211pEvmMeasurement))]
    [XmlInclude(typeof(WlanOfdmCombinedEvmMeasurement))]
    public class SegmentMeasurement : BindableObject, ISegmentMeasurement, IReadApplySettings, INotifyPropertyChanged, IDataErrorInfo, IDisposable
    {
        /// <summary>
        /// A new Guid is made on every construction; the public setter lets a stored identity
        /// replace it after loading.
        /// </summary>
        private Guid uniqueIdentity;
        private bool enabled;
        /// <summary>
        /// Whenever the combined flag state changes, Enabled is set to CombinedState, so these
        /// flags can switch the measurement on or off.
        /// </summary>
        private CombinedFlagsCollection measurementStates;
        /// <summary>
        /// Becomes true on every real change of Enabled. Initialize clears it, and so can the
        /// EnabledChanged setter; it is not serialized.
        /// </summary>
        private bool enabledChanged;
        private bool shareEnabled;
        private System.Collections.ObjectModel.ObservableCollection<MeasurementLimit> measurementLimits;
        private CaptureSegment segment;
        private Mt8870xSrw mt8870xSrw;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. Segment and instrument stay null
        /// until the other constructor, Initialize or the property setters supply them.
        /// </summary>
        public SegmentMeasurement()
		{
			this.uniqueIdentity = Guid.NewGuid();
            this.segment = null;
            this.mt8870xSrw = null;
            this.enabledChanged = false;
            this.measurementLimits = new System.Collections.ObjectModel.ObservableCollection<MeasurementLimit>();
            this.measurementStates = new CombinedFlagsCollection();
            // Subscribed once here and removed in Dispose, so the collection must not be replaced;
            // the property has no setter for that reason.
            this.measurementStates.FlagStateChanged += MeasurementStateChanged;
			// The object listens to its own PropertyChanged so that PropertyChangedHandler can
			// correct Enabled after every change.
			this.PropertyChanged += PropertyChangedHandler;

		}

        /// <summary>
        /// Chains to this() first, so the collections and event hooks exist before the instrument
        /// and segment are stored.
        /// </summary>
        public SegmentMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : this()
        {
            this.mt8870xSrw = mt8870xSrw;
            this.segment = segment;
        }

		
		#region Properties

		/// <summary>
		/// Kept in serialized settings but hidden from display.
		/// </summary>
		[DoNotDisplay]
        public Guid UniqueIdentity
        {
            get
            {
                return this.uniqueIdentity;
            }
            set
            {
                this.uniqueIdentity = value;
            }
        }

		[XmlIgnore]
        public CaptureSegment Segment
        {
            get
            {
                return this.segment;
            }
            set
            {
                this.segment = value;
            }
        }

		[XmlIgnore]
        public Mt8870xSrw Mt8870xSrw
        {
            get
            {
                return this.mt8870xSrw;
            }
            set
            {
                this.mt8870xSrw = value;
            }
        }

		/// <summary>
		/// Serialized, unlike EnabledChanged, so the on/off choice survives a save and load.
		/// </summary>
		public bool Enabled
		{
            get
            {
                return this.enabled;
            }
			set
			{
                // Assigning the same value does nothing: no flag, no event. For example, false to
                // true sets enabledChanged and raises PropertyChanged, and that event also runs
                // PropertyChangedHandler.
                if (this.enabled != value)
                {
                    this.enabled = value;
                    this.enabledChanged = true;
                    // PropertyChangedHandler below reacts only when this change arrives with the
                    // name "Enabled".
                    OnPropertyChanged(() => this.Enabled);
                }
            }

        }

        [DoNotDisplay]
        public CombinedFlagsCollection MeasurementStates
        {
            get
            {
                return this.measurementStates;
            }
        }
		
		/// <summary>
		/// Lets a caller check whether Enabled changed since Initialize or since the caller last
		/// reset it to false.
		/// </summary>
		[XmlIgnore]
        public bool EnabledChanged
        {
            get
            {
                return this.enabledChanged;
            }
            set
            {
                this.enabledChanged = value;
            }
        }

		/// <summary>
		/// Only stored; nothing in this class reads it.
		/// </summary>
		[DoNotDisplay]
        [XmlIgnore]
        public bool ShareEnabled
        {
            get
            {
                return this.shareEnabled;
            }
            set
            {
                this.shareEnabled = value;
            }
        }
        /// <summary>
        /// IDataErrorInfo member; an empty string means no error. Derived classes may override it
        /// to report one.
        /// </summary>
        public virtual string Error
        {
            get
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// A list given to this setter gets no event hooks here; its limits report changes only
        /// after Initialize hooks them.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<MeasurementLimit> MeasurementLimits
        {
            get
            {
                return this.measurementLimits;
            }
            set
            {
                this.measurementLimits = value;
            }
        }

        /// <summary>
        /// Per-property IDataErrorInfo check; the empty string marks every property as valid unless
        /// a subclass overrides it.
        /// </summary>
        public virtual string this[string propertyName]
        {
            get
            {
                return string.Empty;
            }
        }

        #endregion

        #region Public Methods
        /// <summary>
        /// The hook is added before the limit is stored, so every later change to the limit raises
        /// a MeasurementLimits change. A null limit throws on the hook line, before anything is
        /// added.
        /// </summary>
        public void AddLimit(MeasurementLimit limit)
        {
            limit.PropertyChanged += MeasurementLimitPropertyChanged;
            this.measurementLimits.Add(limit);
        }

        /// <summary>
        /// Each limit reads its settings in list order; an empty list does nothing.
        /// </summary>
        public virtual void ReadSettings()
        {
            foreach (MeasurementLimit limit in this.measurementLimits)
            {
                limit.ReadSettings();
            }
        }

        public virtual void ApplyDefaultSettings() { }

        /// <summary>
        /// The forceUpdate value goes to each limit unchanged.
        /// </summary>
        public virtual void ApplySettings(bool forceUpdate)
        {
            foreach (MeasurementLimit limit in this.measurementLimits)
            {
                limit.ApplySettings(forceUpdate);
            }
        }

        /// <summary>
        /// Empty hook; measurement types that produce summary results override it.
        /// </summary>
        public virtual void ReadSummaryResults() { }

        /// <summary>
        /// Empty hook for a per-packet result at the given index.
        /// </summary>
        public virtual void ReadPacketResult(int packetIndex) { }

        #endregion

		/// <summary>
		/// Standard dispose pattern: release handlers, then skip finalization.
		/// </summary>
		public void Dispose()
		{
            Dispose(true);
            GC.SuppressFinalize(this);
		}

        #region Private/Internal Methods
        
        /// <summary>
        /// Clears enabledChanged so that changes made before the measurement was attached are not
        /// reported, then hooks the limits already in the list.
        /// </summary>
        internal virtual void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
		{
            this.mt8870xSrw = mt8870xSrw;
            this.segment = segment;
			this.enabledChanged = false;
			InitializeLimits();
		}
        #endregion
     
        private bool disposed;

        /// <summary>
        /// The disposed flag makes repeat calls do nothing. Only event subscriptions are released,
        /// and the limits themselves stay in the list.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.measurementStates.FlagStateChanged -= MeasurementStateChanged;
                this.PropertyChanged -= PropertyChangedHandler;
                foreach (MeasurementLimit limit in this.measurementLimits)
                {
                    limit.PropertyChanged -= MeasurementLimitPropertyChanged;
                }
                this.disposed = true;
            }
        }

        private void InitializeLimits()
        {
            foreach (MeasurementLimit limit in this.measurementLimits)
            {
                limit.PropertyChanged += MeasurementLimitPropertyChanged;
            }
        }

        /// <summary>
        /// A property change on any limit is reported as one MeasurementLimits change, without the
        /// limit's own property name.
        /// </summary>
        void MeasurementLimitPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged(() => this.MeasurementLimits);
        }

        /// <summary>
        /// Goes through the Enabled setter, so an actual change marks enabledChanged and raises
        /// PropertyChanged.
        /// </summary>
        private void MeasurementStateChanged(object sender, FlagStateChangedEventArgs e)
        {
            this.Enabled = this.measurementStates.CombinedState;
        }

        /// <summary>
        /// Stops Enabled from being false while the combined flags are on. Example: a caller sets
        /// Enabled to false while CombinedState is true. The event is raised with false, then this
        /// writes true straight to the field. No second event is raised, and enabledChanged stays
        /// true.
        /// </summary>
        private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                if (this.enabled == false && this.measurementStates.CombinedState == true)
                {
                    this.enabled = true;
                }
            }
        }
	}
}
