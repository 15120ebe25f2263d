/*
 * Keeps a WLAN sequential MIMO segment's settings page in step with the master of its group. A
 * master instance holds a list of its followers. A follower registers handlers in its constructor,
 * then in SetGroupSettings subscribes to the master's segment, measurements, measurement-state
 * flags, gates and test measurements, copying each change onto its own segment. Enabled toggles
 * travel both ways: follower to master through UpdateMasterMeasurementEnabled, and master back to
 * every follower through UpdateSlaveMeasurementEnabled. Equality checks end that echo.
 * SetGroupSettings must run after construction, because every Master* handler reads masterSegment
 * and masterAnalysisSettings, which it sets.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
	using System;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.ComponentModel;
	using System.Drawing.Design;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Windows.Forms;
	using Rendalor.SELNOVAN.CombiView.Graph;
	using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
	using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
	using Rendalor.SELNOVAN.CombiView.UI;
	using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
	using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
	using Rendalor.SELNOVAN.SRWireless.Common;

	/// <summary>
	/// UI model for a WLAN sequential MIMO segment.
	/// </summary>
	[Mapping(typeof(WlanSequentialMimoSegment))]
	public class WlanSequentialMimoAnalysis : BaseSegmentAnalysis, ILinkedAnalysisSettings
	{
		/// <summary>
		/// The wrapped segment. Its IsMasterSegment flag chooses the role in the constructor, in
		/// ConfigureSettingsToDisplay, in LinkedSettings and in SetDefaultPort.
		/// </summary>
		private WlanSequentialMimoSegment wlanSequentialMimoSegment;

		/// <summary>
		/// Created only when the segment is a master and filled by AddSlaveSegment. It stays null
		/// on a follower, whose LinkedSettings reads the master's list instead.
		/// </summary>
		private Collection<WlanSequentialMimoAnalysis> seqMimoSlaveAnalysis;

		/// <summary>
		/// Set by SetGroupSettings and null before it. While null,
		/// MeasurementPropertyChangedHandler does nothing and LinkedSettings returns an empty list.
		/// </summary>
		private WlanSequentialMimoAnalysis masterAnalysisSettings;

		/// <summary>
		/// The master's segment, cached at grouping. Every Master* handler reads the value to copy
		/// from here.
		/// </summary>
		private WlanSequentialMimoSegment masterSegment;

		/// <summary>
		/// Keyed by the short type name that GetMeasurementName returns. Only a follower fills it,
		/// and only for the six measurements whose detailed settings are copied.
		/// MasterMeasurementPropertyChanged ignores the cross power, power profile, constellation,
		/// frequency error and phase error measurements because they have no key.
		/// </summary>
		private Dictionary<string, MeasurementPropertyChangeHandler>
			measurementChangeHandlers;

		/// <summary>
		/// A follower gets one entry for each of the eleven measurement names. SetGroupSettings
		/// indexes this by the type name of every master measurement, so a master measurement type
		/// that is not a key makes the dictionary indexer throw KeyNotFoundException during
		/// grouping.
		/// </summary>
		private Dictionary<string, EventHandler<FlagStateChangedEventArgs>>
			measurementStateChangeHandlers;

		private bool hideChannelOFDMSettings;

		/// <summary>
		/// These names serve two purposes: the argument to Measurement(name) and the keys compared
		/// with GetMeasurementName output. Each must therefore equal the short class name of its
		/// measurement type.
		/// </summary>
		private const string WlanTransmitPowerMeasurementName =
			"WlanTransmitPowerMeasurement";

		private const string WlanCrossPowerMeasurementName =
			"WlanCrossPowerMeasurement";

		private const string WlanPowerProfileGraphicalMeasurementName =
			"WlanPowerProfileGraphicalMeasurement";

		private const string WlanCcdfMeasurementName =
			"WlanCcdfMeasurement";

		private const string WlanOfdmAutoIdEvmMeasurementName =
			"WlanOfdmAutoIdEvmMeasurement";

		private const string WlanOfdmAutoIdAdvancedEvmMeasurementName =
			"WlanOfdmAutoIdAdvancedEvmMeasurement";

		private const string WlanOfdmEvmConstellationMeasurementName =
			"WlanOfdmEvmConstellationMeasurement";

		private const string WlanOfdmFrequencyErrorVsTimeMeasurementName =
			"WlanOfdmFrequencyErrorVsTimeMeasurement";

		private const string WlanOfdmPhaseErrorVsSymbolMeasurementName =
			"WlanOfdmPhaseErrorVsSymbolMeasurement";

		private const string WlanSpectrumNumericMeasurementName =
			"WlanSpectrumNumericMeasurement";

		private const string WlanSpectrumGraphicalMeasurementName =
			"WlanSpectrumGraphicalMeasurement";

		/// <summary>
		/// Makes Dispose do its work only once; repeated calls fall through.
		/// </summary>
		private bool disposed;

		/// <summary>
		/// Initializes a new instance of the WlanSequentialMimoAnalysis class.
		/// </summary>
		/// <param name="wlanSequentialMimoSegment">
		/// The WLAN sequential MIMO segment.
		/// </param>
		public WlanSequentialMimoAnalysis(WlanSequentialMimoSegment wlanSequentialMimoSegment)
			: base("WLAN MIMO Sequential", wlanSequentialMimoSegment)
		{
			// Stored first, because the role check below and ConfigureSettingsToDisplay both read
			// this field.
			this.wlanSequentialMimoSegment = wlanSequentialMimoSegment;

			// Add Main Power Settings
			this.Add(
				new WlanOutputPowerMeasGroup(
					wlanSequentialMimoSegment.Measurement(WlanTransmitPowerMeasurementName),
					null,
					wlanSequentialMimoSegment.Measurement(WlanCrossPowerMeasurementName),
					wlanSequentialMimoSegment.Measurement(WlanPowerProfileGraphicalMeasurementName),
					wlanSequentialMimoSegment.Measurement(WlanCcdfMeasurementName)));

			// Add Main ModAccuracy Settings
			WlanOfdmModAccuracyMeasGroup modAccuracyGroup =
				new WlanOfdmModAccuracyMeasGroup(
				wlanSequentialMimoSegment.Measurement(WlanOfdmAutoIdEvmMeasurementName),
				wlanSequentialMimoSegment.Measurement(WlanOfdmAutoIdAdvancedEvmMeasurementName),
				wlanSequentialMimoSegment.Measurement(WlanOfdmEvmConstellationMeasurementName),
				wlanSequentialMimoSegment.Measurement(WlanOfdmFrequencyErrorVsTimeMeasurementName),
				wlanSequentialMimoSegment.Measurement(WlanOfdmPhaseErrorVsSymbolMeasurementName));
			// Frequency correction settings are hidden in the modulation accuracy group for both
			// roles.
			modAccuracyGroup.FrequencyCorrectionSettings_IsHidden_ = true;
			this.Add(modAccuracyGroup);

			// Add Main Spectrum Settings
			this.Add(
				new Wlan80211acFrequencyMeasGroup(
					wlanSequentialMimoSegment.Measurement(WlanSpectrumNumericMeasurementName),
					wlanSequentialMimoSegment.Measurement(WlanSpectrumGraphicalMeasurementName)));

			if (this.wlanSequentialMimoSegment.IsMasterSegment)
			{
				// A master needs only the follower list. It registers no handlers of its own,
				// because followers subscribe to it.
				this.seqMimoSlaveAnalysis = new Collection<WlanSequentialMimoAnalysis>();
			}
			else
			{
				// A follower gets no display-results button.
				this.HasDisplayResultsButton = false;

				// Maps measurement type names to the handler that copies that measurement's
				// detailed settings from master to follower.
				this.measurementChangeHandlers = new
					Dictionary<string, MeasurementPropertyChangeHandler>();

				this.measurementChangeHandlers.Add(
				WlanTransmitPowerMeasurementName,
				new MeasurementPropertyChangeHandler(
					this.HandleTransmitPowerMeasurementPropertyChanged));

				this.measurementChangeHandlers.Add(
					WlanCcdfMeasurementName,
					new MeasurementPropertyChangeHandler(
						this.HandleCcdfMeasurementPropertyChanged));

				this.measurementChangeHandlers.Add(
					WlanOfdmAutoIdEvmMeasurementName,
					new MeasurementPropertyChangeHandler(
						this.HandleOfdmAutoIdEvmMeasurementPropertyChanged));

				this.measurementChangeHandlers.Add(
					WlanOfdmAutoIdAdvancedEvmMeasurementName,
					new MeasurementPropertyChangeHandler(
						this.HandleOfdmAutoIdEvmAdvancedMeasurementPropertyChanged));

				this.measurementChangeHandlers.Add(
					WlanSpectrumNumericMeasurementName,
					new MeasurementPropertyChangeHandler(
						this.HandleSpectrumNumericMeasurementPropertyChanged));

				this.measurementChangeHandlers.Add(
					WlanSpectrumGraphicalMeasurementName,
					new MeasurementPropertyChangeHandler(
						this.HandleSpectrumGraphicalMeasurementPropertyChanged));

				// Flag-state handlers. Each one forwards to UpdateSlaveMeasurementState with its
				// own fixed measurement name.
				this.measurementStateChangeHandlers =
					new Dictionary<string, EventHandler<FlagStateChangedEventArgs>>();

				this.measurementStateChangeHandlers.Add(
				WlanTransmitPowerMeasurementName,
				new EventHandler<FlagStateChangedEventArgs>(
					this.TransmitPowerMeasurementStatesFlagStateChanged));

				this.measurementStateChangeHandlers.Add(
					WlanCrossPowerMeasurementName,
					new EventHandler<FlagStateChangedEventArgs>(
						this.CrossPowerMeasurementStatesFlagStateChanged));

				this.measurementStateChangeHandlers.Add(
					WlanPowerProfileGraphicalMeasurementName,
					new EventHandler<FlagStateChangedEventArgs>(
						this.PowerProfileGraphicalMeasurementStatesFlagStateChanged));

				this.measurementStateChangeHandlers.Add(
					WlanCcdfMeasurementName,
					new EventHandler<FlagStateChangedEventArgs>(
						this.CcdfMeasurementStatesFlagStateChanged));

				this.measurementStateChangeHandlers.Add(
					WlanOfdmAutoIdEvmMeasurementName,
					new EventHandler<FlagStateChangedEventArgs>(
						this.OfdmAutoIdEvmMeasurementStatesFlagStateChanged));

				this.measurementStateChangeHandlers.Add(
					WlanOfdmAutoIdAdvancedEvmMeasurementName,
					new EventHandler<FlagStateChangedEventArgs>(
						this.OfdmAutoIdAdvancedEvmMeasurementStatesFlagStateChanged));

				this.measurementStateChangeHandlers.Add(
					WlanOfdmEvmConstellationMeasurementName,
					new EventHandler<FlagStateChangedEventArgs>(
						this.OfdmEvmConstellationMeasurementStatesFlagStateChanged));

				this.measurementStateChangeHandlers.Add(
					WlanOfdmFrequencyErrorVsTimeMeasurementName,
					new EventHandler<FlagStateChangedEventArgs>(
						this.OfdmFrequencyErrorVsTimeMeasurementStatesFlagStateChanged));

				this.measurementStateChangeHandlers.Add(
					WlanOfdmPhaseErrorVsSymbolMeasurementName,
					new EventHandler<FlagStateChangedEventArgs>(
						this.OfdmPhaseErrorVsSymbolMeasurementStatesFlagStateChanged));

				this.measurementStateChangeHandlers.Add(
					WlanSpectrumNumericMeasurementName,
					new EventHandler<FlagStateChangedEventArgs>(
						this.SpectrumNumericMeasurementStatesFlagStateChanged));

				this.measurementStateChangeHandlers.Add(
					WlanSpectrumGraphicalMeasurementName,
					new EventHandler<FlagStateChangedEventArgs>(
						this.SpectrumGraphicalMeasurementStatesFlagStateChanged));

				// Watches this follower's own measurements so that an Enabled toggle is pushed to
				// the master. Before SetGroupSettings the handler sees a null master and does
				// nothing.
				foreach (ITestConfiguration testConfiguration in this.Tests)
				{
					foreach (IMeasurementBase measurement in
						testConfiguration.Measurements)
					{
						measurement.PropertyChanged +=
							this.MeasurementPropertyChangedHandler;
					}
				}
			}

			// Runs last for both roles, after the measurement groups above exist.
			this.ConfigureSettingsToDisplay();
		}

		/// <summary>
		/// Signature shared by the Handle*PropertyChanged methods: the changed property name plus
		/// the master and follower measurements found at the same index.
		/// </summary>
		private delegate void MeasurementPropertyChangeHandler(
			string propertyName,
			ISegmentMeasurement master,
			ISegmentMeasurement slave);

		private delegate void MeasurementStateChangeHandler(
			object sender, FlagStateChangedEventArgs e);

		/// <summary>Gets or sets the capture port number for the segment.</summary>
		[SpecificControl(ItemPartType.Entry, typeof(PortNumberEntryControl))]
		public TestPort PortNumber
		{
			get
			{
				return this.CaptureSegment.PortNumber;
			}

			set
			{
				// The value is written through to the capture segment before the change is
				// announced, so listeners read the new port.
				this.CaptureSegment.PortNumber = value;
				this.OnPropertyChanged("PortNumber");
			}
		}

		/// <summary>
		/// Gets the Channel OFDM settings for display on the UI.
		/// </summary>
		[ReNaming(DisplayedText = "Channel Info")]
		public ChannelOFDMSettings ChannelOFDMSettings_BorderLess_
		{
			get
			{
				return this.ChannelOFDMSettings;
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether or not the Channel OFDM settings
		/// should be hidden from display.
		/// </summary>
		[DoNotDisplay]
		public bool ChannelOFDMSettings_BorderLess__IsHidden_
		{
			get
			{
				return this.hideChannelOFDMSettings;
			}

			set
			{
				this.hideChannelOFDMSettings = value;
				// Listeners learn the property name from the lambda. The setter always raises the
				// event, even when the value is unchanged.
				this.OnPropertyChanged(() => ChannelOFDMSettings_BorderLess__IsHidden_);
			}
		}

		/// <summary>
		/// Gets the capture packet segment settings for display on the UI.
		/// </summary>
		[ReNaming(DisplayedText = "Segment Info")]
		public CapturePacketSegmentSettings GeneralSettings_BorderLess_
		{
			get
			{
				return this.CapturePacketSegmentSettings;
			}
		}

		/// <summary>
		/// Gets the general segment settings for display on the UI.
		/// </summary>
		public WlanSequentialMimoSegment Settings_BorderLess_
		{
			get
			{
				return this.Segment;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the analysis settings are linked.
		/// </summary>
		[DoNotDisplay]
		public bool IsLinked
		{
			get
			{
				// A sequential MIMO analysis is always reported as linked, whatever its role or
				// grouping state.
				return true;
			}
		}

		/// <summary>
		/// Gets the analysis settings linked with this one.
		/// </summary>
		[DoNotDisplay]
		public ReadOnlyCollection<IAnalysisSettings> LinkedSettings
		{
			get
			{
				// A master returns all its followers. A grouped follower returns the master first,
				// then the master's other followers. Before grouping, a follower returns an empty
				// list. For example, with master M and followers S1, S2, S3, S2 gets [M, S1, S3].
				Collection<WlanSequentialMimoAnalysis> primaryAndSecondaryAnalysis = null;
				List<IAnalysisSettings> seqMimoLinkedAnalysis =
					new List<IAnalysisSettings>();

				if (this.wlanSequentialMimoSegment.IsMasterSegment)
				{
					primaryAndSecondaryAnalysis = this.seqMimoSlaveAnalysis;
				}
				else if (this.masterAnalysisSettings != null)
				{
					primaryAndSecondaryAnalysis = this.masterAnalysisSettings.SlaveAnalysis;
					seqMimoLinkedAnalysis.Add(this.masterAnalysisSettings);
				}

				if (primaryAndSecondaryAnalysis != null)
				{
					// Skipping the current instance by equality keeps a follower out of its own
					// linked list. The same check leaves a master's list untouched.
					foreach (WlanSequentialMimoAnalysis item in primaryAndSecondaryAnalysis)
					{
						// Add all except the current.
						if (!object.Equals(item, this))
						{
							seqMimoLinkedAnalysis.Add(item);
						}
					}
				}

				// A new read-only list is built on every call, so callers cannot change the
				// follower collection through it.
				return new ReadOnlyCollection<IAnalysisSettings>(seqMimoLinkedAnalysis);
			}
		}

		/// <summary>
		/// Gets the WlanSequentialMimoSegment encapsulated by this object.
		/// </summary>
		[DoNotDisplay]
		internal WlanSequentialMimoSegment Segment
		{
			get
			{
				return this.wlanSequentialMimoSegment;
			}
		}

		/// <summary>
		/// Gets the slave analysis settings.
		/// </summary>
		[DoNotDisplay]
		internal Collection<WlanSequentialMimoAnalysis> SlaveAnalysis
		{
			get
			{
				return this.seqMimoSlaveAnalysis;
			}
		}

		/// <summary>
		/// Groups the settings with those from the specified master analysis
		/// object.
		/// </summary>
		/// <param name="masterAnalysisSettings">
		/// The primary analysis settings.
		/// </param>
		public void SetGroupSettings(WlanSequentialMimoAnalysis masterAnalysisSettings)
		{
			if (masterAnalysisSettings == null)
			{
				throw new ArgumentNullException("primaryAnalysisSettings");
			}

			// Only a follower can be grouped. A master would end up copying from itself.
			if (this.wlanSequentialMimoSegment.IsMasterSegment)
			{
				throw new InvalidOperationException(
					"This is a primary S-MIMO segment. " +
					"Only secondary segments can be grouped");
			}

			this.masterAnalysisSettings = masterAnalysisSettings;
			this.masterSegment = masterAnalysisSettings.wlanSequentialMimoSegment;

			// Subscribes to the master's test measurements so that a master Enabled change reaches
			// this follower's matching measurement.
			foreach (ITestConfiguration testConfiguration
				in this.masterAnalysisSettings.Tests)
			{
				foreach (IMeasurementBase measurement in
					testConfiguration.Measurements)
				{
					measurement.PropertyChanged +=
						this.MasterAnalysisMeasurementPropertyChangedHandler;
				}
			}

			// Segment-level capture settings such as frequency and trigger are copied one property
			// at a time by MasterSegmentSettingsPropertyChanged.
			this.masterSegment.PropertyChanged +=
				this.MasterSegmentSettingsPropertyChanged;

			// For each master measurement, both property changes and flag-state changes are
			// hooked. The flag handler is chosen by type name from the dictionary filled in the
			// constructor.
			foreach (SegmentMeasurement measurement in
				this.masterSegment.Measurements)
			{
				measurement.PropertyChanged +=
					this.MasterMeasurementPropertyChanged;

				measurement.MeasurementStates.FlagStateChanged +=
					this.measurementStateChangeHandlers[
					GetMeasurementName(measurement)];
			}

			// Gate type, start, width and assignments are copied through
			// MasterMeasurementGateSettingsPropertyChanged.
			foreach (MeasurementGate measurementGate in
				this.masterSegment.MeasurementGates)
			{
				measurementGate.PropertyChanged +=
					this.MasterMeasurementGateSettingsPropertyChanged;
			}

			// The follower's tests are hidden, since their contents now follow the master. Nothing
			// here removes earlier subscriptions, so call this once per follower.
			foreach (ITestConfiguration testConfiguration in this.Tests)
			{
				testConfiguration.IsVisible = false;
			}
		}

		/// <summary>
		/// Sets default port for Master and Slave Segments.
		/// </summary>
		public void SetDefaultPort()
		{
			if (this.wlanSequentialMimoSegment.IsMasterSegment)
			{
				// The default ports count down from the master. The master uses PortFour, and
				// followers at offsets 1, 2 and 3 use PortThree, PortTwo and PortOne. Any other offset,
				// including zero or a negative value, gets Off. For example, a
				// follower with segment number 7 and master number 5 has offset 2 and gets PortTwo.
				this.PortNumber = TestPort.PortFour;
			}
			else
			{
				// Offset of this follower from its master, for example segment 6 with master 5
				// gives 1.
				int seqMimoSegNum =
					this.wlanSequentialMimoSegment.SegmentNumber -
					this.wlanSequentialMimoSegment.MasterSegmentNumber;

				switch (seqMimoSegNum)
				{
					case 1:
						this.PortNumber = TestPort.PortThree;
						break;

					case 2:
						this.PortNumber = TestPort.PortTwo;
						break;

					case 3:
						this.PortNumber = TestPort.PortOne;
						break;

					default:
						this.PortNumber = TestPort.Off;
						break;
				}
			}
		}

		/// <summary>
		/// Add Slave Segments to Master Segment.
		/// </summary>
		/// <param name="slave">
		/// The Slave or Secondary analysis object that needs to be added
		/// to the Master or Primary analysis object.
		/// </param>
		public void AddSlaveSegment(WlanSequentialMimoAnalysis slave)
		{
			// A follower cannot hold followers. Its follower list is also null.
			if (this.wlanSequentialMimoSegment.IsSlaveSegment)
			{
				throw new InvalidOperationException(
					"Cannot add a secondary to a secondary.");
			}

			if (slave.Segment.IsMasterSegment)
			{
				throw new InvalidOperationException(
					"Cannot add a primary segement.");
			}

			// Appended without a duplicate check. Adding the same follower twice makes it appear
			// twice in other members' LinkedSettings.
			this.seqMimoSlaveAnalysis.Add(slave);
		}

		/// <summary>
		/// Detaches the measurement handlers and releases resources.
		/// </summary>
		/// <param name="disposing">
		/// True if the caller is Dispose, false if the caller is the finalizer.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			// Removes the Enabled handler attached in the constructor. On a master it was never
			// attached, and removing an unattached delegate from an event leaves it unchanged.
			if (!this.disposed)
			{
				foreach (ITestConfiguration testConfiguration in this.Tests)
				{
					foreach (IMeasurementBase measurement in
						testConfiguration.Measurements)
					{
						measurement.PropertyChanged -=
							this.MeasurementPropertyChangedHandler;
					}
				}

				// The base is disposed before the flag is set, so an exception there leaves
				// disposed false.
				base.Dispose(disposing);

				this.disposed = true;
			}
		}

		// Check if the measurement name matches the measurement
		private static void CheckMeasurementCast(
			string measurementName,
			ISegmentMeasurement measurement,
			bool isMaster)
		{
			// A null here means an `as` cast failed because the measurement was not of the
			// expected type. The message says whether the master or follower side failed.
			if (measurement == null)
			{
				throw new InvalidEnumArgumentException(
					string.Format(
					"{0} measurement is not a {1} measurement.",
					isMaster ? "Primary" : "Secondary",
					measurementName));
			}
		}

		private static void UpdateMeasurementGateAssignments(
			ObservableCollection<MeasurementGateAssignment> masterMeasurementGateAssignments,
			ObservableCollection<MeasurementGateAssignment> slaveMeasurementGateAssignments)
		{
			// Copies Assigned flag by flag, by index, for as many entries as the master has. A
			// follower collection with fewer entries makes the indexer throw
			// ArgumentOutOfRangeException.
			for (int measurementGateNumber = 0;
				measurementGateNumber < masterMeasurementGateAssignments.Count;
				measurementGateNumber++)
			{
				slaveMeasurementGateAssignments[measurementGateNumber].Assigned =
					masterMeasurementGateAssignments[measurementGateNumber].Assigned;
			}
		}

		private static void UpdateMeasurementLimits(
		ObservableCollection<MeasurementLimit> masterMeasurementLimits,
		ObservableCollection<MeasurementLimit> slaveMeasurementLimits)
		{
			// Copies each limit's Value by index, under the same rule that the follower must have
			// at least as many limits as the master.
			for (int measurementLimitsCount = 0; measurementLimitsCount <
				masterMeasurementLimits.Count; measurementLimitsCount++)
			{
				slaveMeasurementLimits[measurementLimitsCount].Value =
					masterMeasurementLimits[measurementLimitsCount].Value;
			}
		}

		private static string GetMeasurementName(ISegmentMeasurement measurement)
		{
			// Takes the text after the last dot of the runtime type name. For example,
			// "A.B.WlanCcdfMeasurement" becomes "WlanCcdfMeasurement". A name with no dot is
			// returned whole, because LastIndexOf gives -1 and Substring(0) keeps everything.
			string measurementTypeString =
				measurement.GetType().ToString();
			string measurementName =
				measurementTypeString.Substring(
				measurementTypeString.LastIndexOf('.') + 1);
			return measurementName;
		}

		private void ConfigureSettingsToDisplay()
		{
			// A master hides only the IP address. A follower also hides the channel info and every
			// capture setting that MasterSegmentSettingsPropertyChanged copies from the master.
			if (this.wlanSequentialMimoSegment.IsMasterSegment)
			{
				this.CapturePacketSegmentSettings.IpAddress_IsHidden_ = true;
			}
			else
			{
				this.ChannelOFDMSettings_BorderLess__IsHidden_ = true;
				this.CapturePacketSegmentSettings.FrequencyMHz_IsHidden_ = true;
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
				this.CapturePacketSegmentSettings.IpAddress_IsHidden_ = true;
				this.CapturePacketSegmentSettings.SettlingTimePacketSync_IsHidden_ = true;
			}
		}

		private void MeasurementPropertyChangedHandler(object sender, PropertyChangedEventArgs e)
		{
			// Runs on a follower when one of its own measurements changes. Only Enabled is
			// forwarded, and only after grouping.
			if (e.PropertyName == "Enabled" && this.masterAnalysisSettings != null)
			{
				this.masterAnalysisSettings.UpdateMasterMeasurementEnabled(
					(IMeasurementBase)sender);
			}
		}

		/// <summary>
		/// Runs on the master and returns at once when called on a follower.
		/// </summary>
		private void UpdateMasterMeasurementEnabled(IMeasurementBase slaveMeasurement)
		{
			if (this.wlanSequentialMimoSegment.IsSlaveSegment)
			{
				return;
			}

			bool isFound = false;

			// Finds the first master test measurement with the same runtime type as the
			// follower's. It copies Enabled only if it differs, then stops after the first type
			// match either way. The master's change raises its own PropertyChanged, which reaches
			// every grouped follower through MasterAnalysisMeasurementPropertyChangedHandler.
			for (int testConfigurationCount = 0;
				testConfigurationCount < this.Tests.Count; testConfigurationCount++)
			{
				for (int measCount = 0; measCount < this.Tests[testConfigurationCount]
					.Measurements.Count; measCount++)
				{
					IMeasurementBase masterMeasurement =
						this.Tests[testConfigurationCount].Measurements[measCount];

					if (masterMeasurement.GetType() == slaveMeasurement.GetType())
					{
						if (masterMeasurement.Enabled != slaveMeasurement.Enabled)
						{
							masterMeasurement.Enabled = slaveMeasurement.Enabled;
							// Graph measurements also get their graph display toggled so that the
							// shown graph matches the new Enabled state.
							IGraph slaveMeasGraph = slaveMeasurement as IGraph;
							if (slaveMeasGraph != null)
							{
								(masterMeasurement as BaseSegmentMeasurementWithGraph)
									.OnToggleGraphDisplay(
									EventArgs.Empty);
							}
						}

						isFound = true;
						break;
					}
				}

				if (isFound)
				{
					break;
				}
			}
		}

		private void MasterAnalysisMeasurementPropertyChangedHandler(
			object sender, PropertyChangedEventArgs e)
		{
			// Only Enabled is mirrored here. Other master measurement properties go through
			// MasterMeasurementPropertyChanged.
			if (e.PropertyName == "Enabled")
			{
				this.UpdateSlaveMeasurementEnabled((IMeasurementBase)sender);
			}
		}

		private void UpdateSlaveMeasurementEnabled(
			IMeasurementBase masterMeasurement)
		{
			// Matches by position rather than by type: the test at the same index, then the
			// measurement at the master's index within it. Master and follower tests must
			// therefore have the same layout.
			for (int testConfigurationCount = 0;
				testConfigurationCount < this.Tests.Count; testConfigurationCount++)
			{
				if (this.masterAnalysisSettings
					.Tests[testConfigurationCount]
					.Measurements.Contains(masterMeasurement))
				{
					int measurementIndex =
						this.masterAnalysisSettings.Tests[testConfigurationCount]
						.Measurements.IndexOf(masterMeasurement);

					IMeasurementBase slaveMeasurement =
						this.Tests[testConfigurationCount].Measurements[measurementIndex];

					// Stopping when the values already match ends the echo. The follower change
					// that started the update through UpdateMasterMeasurementEnabled comes back
					// here unchanged and stops.
					if (slaveMeasurement.Enabled == masterMeasurement.Enabled)
					{
						break;
					}

					slaveMeasurement.Enabled = masterMeasurement.Enabled;
					// Only graph measurements need their graph display toggled after the Enabled
					// copy.
					IGraph masterMeasGraph = masterMeasurement as IGraph;
					if (masterMeasGraph == null)
					{
						break;
					}

					(slaveMeasurement as BaseSegmentMeasurementWithGraph)
						.OnToggleGraphDisplay(
						EventArgs.Empty);

					break;
				}
			}
		}

		/// <summary>
		/// Copies the one master setting named by the event onto this follower's segment. Names not
		/// listed are ignored. The name MinimumPacketLength maps to the
		/// MinimumPacketLengthMicroseconds property.
		/// </summary>
		private void MasterSegmentSettingsPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "FrequencyMHz":
					this.wlanSequentialMimoSegment.FrequencyMHz =
						this.masterSegment.FrequencyMHz;
					break;

				case "Capture":
					this.wlanSequentialMimoSegment.Capture =
						this.masterSegment.Capture;
					break;

				case "DurationMilliSeconds":
					this.wlanSequentialMimoSegment.DurationMilliSeconds =
						this.masterSegment.DurationMilliSeconds;
					break;

				case "NumberOfPackets":
					this.wlanSequentialMimoSegment.NumberOfPackets =
						this.masterSegment.NumberOfPackets;
					break;

				case "NumberOfPacketsToSkip":
					this.wlanSequentialMimoSegment.NumberOfPacketsToSkip =
						this.masterSegment.NumberOfPacketsToSkip;
					break;

				case "MinimumPacketLength":
					this.wlanSequentialMimoSegment.MinimumPacketLengthMicroseconds =
						this.masterSegment.MinimumPacketLengthMicroseconds;
					break;

				case "Settling":
					this.wlanSequentialMimoSegment.Settling =
						this.masterSegment.Settling;
					break;

				case "Trigger":
					this.wlanSequentialMimoSegment.Trigger =
						this.masterSegment.Trigger;
					break;

				case "TriggerDelay":
					this.wlanSequentialMimoSegment.TriggerDelay =
						this.masterSegment.TriggerDelay;
					break;

				case "TriggerLevel":
					this.wlanSequentialMimoSegment.TriggerLevel =
						this.masterSegment.TriggerLevel;
					break;

				case "PacketDetectorThreshold":
					this.wlanSequentialMimoSegment.PacketDetectorThreshold =
						this.masterSegment.PacketDetectorThreshold;
					break;

				case "SettlingTimePacketSync":
					this.wlanSequentialMimoSegment.SettlingTimePacketSync =
						this.masterSegment.SettlingTimePacketSync;
					break;

				case "DownconversionMethod":
					this.wlanSequentialMimoSegment.DownconversionMethod =
						this.masterSegment.DownconversionMethod;
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// These flag handlers are attached to master measurements in SetGroupSettings. Each passes
		/// its fixed measurement name so that the matching follower measurement is updated.
		/// </summary>
		private void TransmitPowerMeasurementStatesFlagStateChanged(
			object sender, FlagStateChangedEventArgs e)
		{
			this.UpdateSlaveMeasurementState(
				WlanTransmitPowerMeasurementName,
				e.FlagName,
				e.NewState);
		}

		private void CrossPowerMeasurementStatesFlagStateChanged(
			object sender, FlagStateChangedEventArgs e)
		{
			this.UpdateSlaveMeasurementState(
				WlanCrossPowerMeasurementName,
				e.FlagName,
				e.NewState);
		}

		private void PowerProfileGraphicalMeasurementStatesFlagStateChanged(
			object sender, FlagStateChangedEventArgs e)
		{
			this.UpdateSlaveMeasurementState(
				WlanPowerProfileGraphicalMeasurementName,
				e.FlagName,
				e.NewState);
		}

		private void CcdfMeasurementStatesFlagStateChanged(
			object sender, FlagStateChangedEventArgs e)
		{
			this.UpdateSlaveMeasurementState(
				WlanCcdfMeasurementName,
				e.FlagName,
				e.NewState);
		}

		private void OfdmAutoIdEvmMeasurementStatesFlagStateChanged(
			object sender, FlagStateChangedEventArgs e)
		{
			this.UpdateSlaveMeasurementState(
				WlanOfdmAutoIdEvmMeasurementName,
				e.FlagName,
				e.NewState);
		}

		private void OfdmAutoIdAdvancedEvmMeasurementStatesFlagStateChanged(
			object sender, FlagStateChangedEventArgs e)
		{
			this.UpdateSlaveMeasurementState(
				WlanOfdmAutoIdAdvancedEvmMeasurementName,
				e.FlagName,
				e.NewState);
		}

		private void OfdmEvmConstellationMeasurementStatesFlagStateChanged(
			object sender, FlagStateChangedEventArgs e)
		{
			this.UpdateSlaveMeasurementState(
				WlanOfdmEvmConstellationMeasurementName,
				e.FlagName,
				e.NewState);
		}

		private void OfdmFrequencyErrorVsTimeMeasurementStatesFlagStateChanged(
			object sender, FlagStateChangedEventArgs e)
		{
			this.UpdateSlaveMeasurementState(
				WlanOfdmFrequencyErrorVsTimeMeasurementName,
				e.FlagName,
				e.NewState);
		}

		private void OfdmPhaseErrorVsSymbolMeasurementStatesFlagStateChanged(
			object sender, FlagStateChangedEventArgs e)
		{
			this.UpdateSlaveMeasurementState(
				WlanOfdmPhaseErrorVsSymbolMeasurementName,
				e.FlagName,
				e.NewState);
		}

		private void SpectrumNumericMeasurementStatesFlagStateChanged(
			object sender, FlagStateChangedEventArgs e)
		{
			this.UpdateSlaveMeasurementState(
				WlanSpectrumNumericMeasurementName,
				e.FlagName,
				e.NewState);
		}

		private void SpectrumGraphicalMeasurementStatesFlagStateChanged(
			object sender, FlagStateChangedEventArgs e)
		{
			this.UpdateSlaveMeasurementState(
				WlanSpectrumGraphicalMeasurementName,
				e.FlagName,
				e.NewState);
		}

		private void UpdateSlaveMeasurementState(
			string segmentMeasurementName,
			string measurementName,
			bool newState)
		{
			// Fetches the follower's measurement by name and sets the single named flag to the
			// master's new state. For example, a flag turned off on the master's CCDF measurement
			// is turned off on the follower's CCDF measurement.
			SegmentMeasurement slaveMeasurement =
				(SegmentMeasurement)this.wlanSequentialMimoSegment.Measurement(
				segmentMeasurementName);
			slaveMeasurement.MeasurementStates[measurementName] = newState;
		}

		private void MasterMeasurementPropertyChanged(
			object sender, PropertyChangedEventArgs e)
		{
			SegmentMeasurement masterMeasurement = sender as SegmentMeasurement;

			if (masterMeasurement == null)
			{
				return;
			}

			// The follower measurement is taken at the master's index, so both segments must list
			// their measurements in the same order.
			int measurementIndex =
				this.masterSegment.Measurements.IndexOf(masterMeasurement);
			SegmentMeasurement slaveMeasurement =
				this.wlanSequentialMimoSegment.Measurements[measurementIndex];

			string measurementName = GetMeasurementName(masterMeasurement);

			// Measurement types without a registered handler are ignored.
			if (this.measurementChangeHandlers.ContainsKey(measurementName))
			{
				this.measurementChangeHandlers[measurementName].Invoke(
				e.PropertyName,
				masterMeasurement,
				slaveMeasurement);
			}
		}

		/// <summary>
		/// Copies gate assignments and limits. Any other Transmit Power property change is ignored.
		/// </summary>
		private void HandleTransmitPowerMeasurementPropertyChanged(
			string propertyName,
			ISegmentMeasurement master,
			ISegmentMeasurement slave)
		{
			WlanTransmitPowerMeasurement masterMeasurement =
				master as WlanTransmitPowerMeasurement;

			CheckMeasurementCast("Transmit Power", masterMeasurement, true);

			WlanTransmitPowerMeasurement slaveMeasurement =
				slave as WlanTransmitPowerMeasurement;

			CheckMeasurementCast("Transmit Power", slaveMeasurement, false);

			switch (propertyName)
			{
				case "GateAssignments":
					UpdateMeasurementGateAssignments(
						masterMeasurement.GateConfiguration.GateAssignments,
						slaveMeasurement.GateConfiguration.GateAssignments);
					break;

				case "MeasurementLimits":
					UpdateMeasurementLimits(
						masterMeasurement.MeasurementLimits,
						slaveMeasurement.MeasurementLimits);
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// For CCDF only gate assignments are copied.
		/// </summary>
		private void HandleCcdfMeasurementPropertyChanged(
			string propertyName,
			ISegmentMeasurement master,
			ISegmentMeasurement slave)
		{
			WlanCcdfMeasurement masterMeasurement =
				master as WlanCcdfMeasurement;

			CheckMeasurementCast("CCDF", masterMeasurement, true);

			WlanCcdfMeasurement slaveMeasurement =
				slave as WlanCcdfMeasurement;

			CheckMeasurementCast("CCDF", slaveMeasurement, false);

			switch (propertyName)
			{
				case "GateAssignments":
					UpdateMeasurementGateAssignments(
						masterMeasurement.GateConfiguration.GateAssignments,
						slaveMeasurement.GateConfiguration.GateAssignments);
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// Copies limits plus each named analysis setting one at a time. Each case reads only the
		/// property that changed.
		/// </summary>
		private void HandleOfdmAutoIdEvmMeasurementPropertyChanged(
			string propertyName,
			ISegmentMeasurement master,
			ISegmentMeasurement slave)
		{
			WlanOfdmAutoIdEvmMeasurement masterMeasurement =
				master as WlanOfdmAutoIdEvmMeasurement;

			CheckMeasurementCast("OFDM EVM", masterMeasurement, true);

			WlanOfdmAutoIdEvmMeasurement slaveMeasurement =
				slave as WlanOfdmAutoIdEvmMeasurement;

			CheckMeasurementCast("OFDM EVM", slaveMeasurement, false);

			switch (propertyName)
			{
				case "MeasurementLimits":
					UpdateMeasurementLimits(
						masterMeasurement.MeasurementLimits,
						slaveMeasurement.MeasurementLimits);
					break;

				case "AnalysisLengthMode":
					slaveMeasurement.AnalysisLengthMode =
						masterMeasurement.AnalysisLengthMode;
					break;

				case "AnalysisLength":
					slaveMeasurement.AnalysisLength =
						masterMeasurement.AnalysisLength;
					break;

				case "MimoEvmCorrection":
					slaveMeasurement.MimoEvmCorrection =
						masterMeasurement.MimoEvmCorrection;
					break;

				case "ClockErrorAnalysisLengthMode":
					slaveMeasurement.ClockErrorAnalysisLengthMode =
						masterMeasurement.ClockErrorAnalysisLengthMode;
					break;

				case "ClockErrorAnalysisLength":
					slaveMeasurement.ClockErrorAnalysisLength =
						masterMeasurement.ClockErrorAnalysisLength;
					break;

				case "ChannelEstimationMode":
					slaveMeasurement.ChannelEstimationMode =
						masterMeasurement.ChannelEstimationMode;
					break;

				case "PilotTrackingMode":
					slaveMeasurement.PilotTrackingMode =
						masterMeasurement.PilotTrackingMode;
					break;

				case "TBEVMLimitMode":
					slaveMeasurement.TBEVMLimitMode =
						masterMeasurement.TBEVMLimitMode;
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// Only limits are copied for the advanced EVM measurement.
		/// </summary>
		private void HandleOfdmAutoIdEvmAdvancedMeasurementPropertyChanged(
			string propertyName,
			ISegmentMeasurement master,
			ISegmentMeasurement slave)
		{
			WlanOfdmAutoIdAdvancedEvmMeasurement masterMeasurement =
				master as WlanOfdmAutoIdAdvancedEvmMeasurement;

			CheckMeasurementCast(
				"OFDM EVM (Advanced)",
				masterMeasurement,
				true);

			WlanOfdmAutoIdAdvancedEvmMeasurement slaveMeasurement =
				slave as WlanOfdmAutoIdAdvancedEvmMeasurement;

			CheckMeasurementCast("OFDM EVM (Advanced)", slaveMeasurement, false);

			switch (propertyName)
			{
				case "MeasurementLimits":
					UpdateMeasurementLimits(
						masterMeasurement.MeasurementLimits,
						slaveMeasurement.MeasurementLimits);
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// Copies gate assignments and limits for the numeric spectrum measurement.
		/// </summary>
		private void HandleSpectrumNumericMeasurementPropertyChanged(
			string propertyName,
			ISegmentMeasurement master,
			ISegmentMeasurement slave)
		{
			WlanSpectrumNumericMeasurement masterMeasurement =
				master as WlanSpectrumNumericMeasurement;

			CheckMeasurementCast("Spectrum Numeric", masterMeasurement, true);

			WlanSpectrumNumericMeasurement slaveMeasurement =
				slave as WlanSpectrumNumericMeasurement;

			CheckMeasurementCast("Spectrum Numeric", slaveMeasurement, false);

			switch (propertyName)
			{
				case "GateAssignments":
					UpdateMeasurementGateAssignments(
						masterMeasurement.GateConfiguration.GateAssignments,
						slaveMeasurement.GateConfiguration.GateAssignments);
					break;

				case "MeasurementLimits":
					UpdateMeasurementLimits(
						masterMeasurement.MeasurementLimits,
						slaveMeasurement.MeasurementLimits);
					break;

				default:
					break;
			}
		}

		/// <summary>
		/// Copies limits, the spectrum window and the two full-mask and full-span switches.
		/// </summary>
		private void HandleSpectrumGraphicalMeasurementPropertyChanged(
			string propertyName,
			ISegmentMeasurement master,
			ISegmentMeasurement slave)
		{
			WlanSpectrumGraphicalMeasurement masterMeasurement =
				master as WlanSpectrumGraphicalMeasurement;

			CheckMeasurementCast(
				"Spectrum Graphical",
				masterMeasurement,
				true);

			WlanSpectrumGraphicalMeasurement slaveMeasurement =
				slave as WlanSpectrumGraphicalMeasurement;

			CheckMeasurementCast("Spectrum Graphical", slaveMeasurement, false);

			switch (propertyName)
			{
				case "MeasurementLimits":
					UpdateMeasurementLimits(
						masterMeasurement.MeasurementLimits,
						slaveMeasurement.MeasurementLimits);
					break;

				case "SpectrumWindow":
					slaveMeasurement.SpectrumWindow =
						masterMeasurement.SpectrumWindow;
					break;

				case "FullMaskEnable":
					slaveMeasurement.FullMaskEnable =
						masterMeasurement.FullMaskEnable;
					break;

				case "FullSpanEnable":
					slaveMeasurement.FullSpanEnable =
						masterMeasurement.FullSpanEnable;
					break;

				default:
					break;
			}
		}

		private void MasterMeasurementGateSettingsPropertyChanged(
			object sender,
			PropertyChangedEventArgs e)
		{
			MeasurementGate masterGate = sender as MeasurementGate;

			if (masterGate == null)
			{
				return;
			}

			// Gates are matched by number, which is one-based here: master gate 1 maps to follower
			// index 0.
			MeasurementGate slaveGate =
				this.wlanSequentialMimoSegment.MeasurementGates[
				masterGate.Number - 1];

			switch (e.PropertyName)
			{
				case "GateType":
					slaveGate.GateType = masterGate.GateType;
					break;

				case "Start":
					slaveGate.Start = masterGate.Start;
					break;

				case "Width":
					slaveGate.Width = masterGate.Width;
					break;

				// Rebuilds the follower gate's assignments. It first removes the three
				// gate-assigned measurements (transmit power, CCDF and numeric spectrum), then
				// assigns the follower measurement found at each master-assigned measurement's
				// index. For example, if the master gate holds only CCDF, the follower gate ends
				// with only its own CCDF.
				case "IsAssigned":
					slaveGate.UnAssignMeasurement(
					(SegmentMeasurement)this.wlanSequentialMimoSegment.Measurement(
					WlanTransmitPowerMeasurementName));

					slaveGate.UnAssignMeasurement(
					(SegmentMeasurement)this.wlanSequentialMimoSegment.Measurement(
					WlanCcdfMeasurementName));

					slaveGate.UnAssignMeasurement(
					(SegmentMeasurement)this.wlanSequentialMimoSegment.Measurement(
					WlanSpectrumNumericMeasurementName));

					foreach (SegmentMeasurement masterMeasurement
						in masterGate.AssignedMeasurements)
					{
						int measurementIndex = this.masterSegment.Measurements
							.IndexOf(masterMeasurement);
						SegmentMeasurement slaveMeasurement =
							this.wlanSequentialMimoSegment.Measurements[
							measurementIndex];
						slaveGate.AssignMeasurement(slaveMeasurement);
					}

					break;
				default:
					break;
			}
		}
	}
}
