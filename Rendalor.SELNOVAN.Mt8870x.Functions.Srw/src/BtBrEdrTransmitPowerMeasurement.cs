namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw {
	using System;
	using System.Xml.Serialization;
	using Rendalor.SELNOVAN.CombiView.UI;
	using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
	using Rendalor.SELNOVAN.SRWireless.Common;

	/// <summary>
	///     Represents a single Srw BT Transmit Power measurement
	/// </summary>
	public class BtBrEdrTransmitPowerMeasurement : SegmentMeasurement {
		[NonSerialized]
		private BtTransmitPowerResult btTransmitPowerResult; // NOSONAR

		[NonSerialized]
		private ConfigLimitsStd transmitPowerLimitsConfigStd; // NOSONAR

		private MeasurementLimit peakPowerUpperLimit; // NOSONAR
		private MeasurementLimit averagePowerUpperLimit; // NOSONAR
		private MeasurementLimit averagePowerLowerLimit; // NOSONAR

		/// <summary>
		/// Used as the name of the ConfigLimitsStd group built in InitializeLimits.
		/// </summary>
		private readonly string limitsTabName = "BR/EDR"; // NOSONAR

		internal BtBrEdrTransmitPowerMeasurement() {
		}

		internal BtBrEdrTransmitPowerMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
			: base(mt8870xSrw, segment) {
			this.CreateLimits();
			// Limits are created before initialization because InitializeLimits dereferences the
			// three limit fields.
			this.InitializeLimits();
		}

		/// <summary>
		///     Gets Limits Tab Name
		/// </summary>
		[DoNotDisplay]
		[XmlIgnore]
		public string LimitsTabName {
			get { return this.limitsTabName; }
		}

		/// <summary>
		///     Gets the BT transmit power results.
		/// </summary>
		[DoNotDisplay]
		[XmlIgnore]
		public BtTransmitPowerResult BtTransmitPowerResult {
			get { return this.btTransmitPowerResult; }
			private set {
				this.btTransmitPowerResult = value;
				this.OnPropertyChanged(() => this.BtTransmitPowerResult);
			}
		}

		/// <summary>
		///     Measurement limits for Average Power.
		/// </summary>
		[DoNotDisplay]
		public MeasurementLimit AveragePowerUpperLimit {
			get { return this.averagePowerUpperLimit; }
		}

		/// <summary>
		///     Measurement limits for Average Power.
		/// </summary>
		[DoNotDisplay]
		public MeasurementLimit AveragePowerLowerLimit {
			get { return this.averagePowerLowerLimit; }
		}

		/// <summary>
		///     Measurement limits for Peak Power Upper Limit.
		/// </summary>
		[DoNotDisplay]
		public MeasurementLimit PeakPowerUpperLimit {
			get { return this.peakPowerUpperLimit; }
		}

		/// <summary>
		///     Gets the configured limits for Transmit Power Standard
		/// </summary>
		[DoNotDisplay]
		[XmlIgnore]
		public ConfigLimitsAll TransmitPowerLimitsConfig {
			get {
				// A new ConfigLimitsAll is built on every read, but it wraps the same
				// ConfigLimitsStd instance each time.
				return new ConfigLimitsAll() {
					this.transmitPowerLimitsConfigStd
				};
			}
		}

		/// <summary>
		///     Reads segment summary measurement results. Call after waiting for the summary
		///     to become ready to fetch using <see cref="Mt8870xSrw.WaitForSummaryToBecomeReady" />
		/// </summary>
		public override void ReadSummaryResults() {
			int actId = this.Segment.SegmentNumber;

			// Fetch and save the results
			this.BtTransmitPowerResult = this.Mt8870xSrw.Fetch.SRWireless.Summary.Bt.TransmitPower(actId);
		}

		/// <summary>
		///     Reads the packet measurement results
		/// </summary>
		/// <param name="packetIndex">Packet index</param>
		public override void ReadPacketResult(int packetIndex) {
			int actId = this.Segment.SegmentNumber;
			this.BtTransmitPowerResult = this.Mt8870xSrw.Fetch.SRWireless.Packet.Bt.TransmitPower(actId, packetIndex);
		}

		/// <summary>
		///     Read measurement settings from the hardware
		/// </summary>
		public override void ReadSettings() {
			this.Enabled = this.Mt8870xSrw.Config.SRWireless.Select.Bt.TransmitPower;
			base.ReadSettings();

			this.EnabledChanged = false;
		}

		/// <summary>
		///     Applies measurement settings to the hardware
		/// </summary>
		/// <param name="forceUpdate">indicates whether all settings should be updated regardless of whether they were modified or not</param>
		public override void ApplySettings(bool forceUpdate) {
			if (this.EnabledChanged || forceUpdate) {
				this.Mt8870xSrw.Config.SRWireless.Select.Bt.TransmitPower = this.Enabled;
			}

			base.ApplySettings(forceUpdate);

			// Cleared after applying, so the next apply writes the select flag only when Enabled
			// changes again.
			this.EnabledChanged = false;
		}

		/// <summary>
		///     Initializes the Segment Measurement instance
		/// </summary>
		/// <param name="mt8870xSrw">The Instrument driver</param>
		/// <param name="segment">The segment to which the instance belongs</param>
		internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment) {
			base.Initialize(mt8870xSrw, segment);

			this.CreateLimits();
			// Runs both steps; CreateLimits reuses existing limits, so the fields are set before
			// InitializeLimits uses them.
			this.InitializeLimits();
		}

		private void CreateLimits() {
			// With no limits present, the three are created and added in a fixed order. That order
			// sets the indices 0, 1 and 2 that the else branch relies on.
			if (this.MeasurementLimits.Count == 0) {
				this.peakPowerUpperLimit = new MeasurementLimit("Peak Power Upper Limit", "dBm");
				this.averagePowerUpperLimit = new MeasurementLimit("Average Power Upper Limit", "dBm");
				this.averagePowerLowerLimit = new MeasurementLimit("Average Power Lower Limit", "dBm");

				this.AddLimit(this.peakPowerUpperLimit);
				this.AddLimit(this.averagePowerUpperLimit);
				this.AddLimit(this.averagePowerLowerLimit);
			} else {
				// There is a bug in the downloader which causes all limits inherited from SegmentMeasurement to be duplicated.
				// This fix removes that duplicaiton.
				this.peakPowerUpperLimit = this.MeasurementLimits[0];
				// Positional reuse: index 1 must be the average upper limit and index 2 the
				// average lower limit.
				this.averagePowerUpperLimit = this.MeasurementLimits[1];
				this.averagePowerLowerLimit = this.MeasurementLimits[2];
			}
		}

		private void InitializeLimits() {
			// Each limit gets a getter and setter on the matching instrument Bt setting. The
			// trailing numbers are passed as given, for example the ranges -100..23, -100..20 and
			// -100..-6.
			this.peakPowerUpperLimit.Initialize(1.0, () => this.Mt8870xSrw.Config.SRWireless.Bt.PeakPower.UpperLimit, x => this.Mt8870xSrw.Config.SRWireless.Bt.PeakPower.UpperLimit = x, 2, 100, -100, 23);
			this.averagePowerUpperLimit.Initialize(1.0, () => this.Mt8870xSrw.Config.SRWireless.Bt.AveragePower.UpperLimit, x => this.Mt8870xSrw.Config.SRWireless.Bt.AveragePower.UpperLimit = x, 2, 100, -100, 20);
			this.averagePowerLowerLimit.Initialize(1.0, () => this.Mt8870xSrw.Config.SRWireless.Bt.AveragePower.LowerLimit, x => this.Mt8870xSrw.Config.SRWireless.Bt.AveragePower.LowerLimit = x, 2, 100, -100, -6);

			// A new group is created on each call rather than appended to, so calling Initialize
			// again does not duplicate the entries.
			this.transmitPowerLimitsConfigStd = new ConfigLimitsStd(this.limitsTabName, WirelessStandard.Bluetooth, LimitBandwidth.None);
			this.transmitPowerLimitsConfigStd.Add(this.peakPowerUpperLimit);
			this.transmitPowerLimitsConfigStd.Add(this.averagePowerUpperLimit);
			this.transmitPowerLimitsConfigStd.Add(this.averagePowerLowerLimit);
		}
	}
}
