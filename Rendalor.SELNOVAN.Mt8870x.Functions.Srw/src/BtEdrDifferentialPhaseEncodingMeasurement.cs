namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw {
	using System;
	using System.ComponentModel;
	using System.Xml.Serialization;
	using Rendalor.SELNOVAN.CombiView.UI;
	using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
	using Rendalor.SELNOVAN.SRWireless.Common;

	/// <summary>
	///     Represents a single Srw Bluetooth EDR Differential Phase Encoding measurement
	/// </summary>
	public class BtEdrDifferentialPhaseEncodingMeasurement : SegmentMeasurement {
		[NonSerialized]
		private BtEdrDifferentialPhaseEncodingResult btEdrDifferentialPhaseEncodingResult; // NOSONAR

		[NonSerialized]
		private MeasurementLimit edrDifferentialPhaseEncodingPerUpperLimit; // NOSONAR

		private bool disposed; // NOSONAR

		/// <summary>
		/// Parameterless constructor for deserialization. Initialize must be called afterwards to
		/// bind the driver, limit and segment handler.
		/// </summary>
		internal BtEdrDifferentialPhaseEncodingMeasurement() {
		}

		internal BtEdrDifferentialPhaseEncodingMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
			: base(mt8870xSrw, segment) {
			this.CreateLimits();
			this.InitializeLimits();

			// This subscription is undone in Dispose; Initialize subscribes again, so the object
			// must go through only one of these two paths.
			this.Segment.PropertyChanged += this.SegmentPropertyChanged;
		}

		/// <summary>
		///     Gets the Bluetooth EDR Differential Phase encoding results.
		/// </summary>
		[DoNotDisplay]
		[XmlIgnore]
		public BtEdrDifferentialPhaseEncodingResult BtEdrDifferentialPhaseEncodingResult {
			get { return this.btEdrDifferentialPhaseEncodingResult; }
			private set {
				this.btEdrDifferentialPhaseEncodingResult = value;
				this.OnPropertyChanged(() => this.BtEdrDifferentialPhaseEncodingResult);
			}
		}

		/// <summary>
		///     Measurement limits for EDR Differential Phase Encoding PER.
		/// </summary>
		[DoNotDisplay]
		[XmlIgnore]
		public MeasurementLimit EdrDifferentialPhaseEncodingPerUpperLimit {
			get { return this.edrDifferentialPhaseEncodingPerUpperLimit; }
		}

		/// <summary>
		///     Reads segment summary measurement results. Call after waiting for the summary
		///     to become ready to fetch using <see cref="Mt8870xSrw.WaitForSummaryToBecomeReady" />
		/// </summary>
		public override void ReadSummaryResults() {
			// The segment number is the ID passed to the instrument fetch.
			int actId = this.Segment.SegmentNumber;

			// Fetch and save the results
			this.BtEdrDifferentialPhaseEncodingResult = this.Mt8870xSrw.Fetch.SRWireless.Summary.Bt.EdrDifferentialPhaseEncoding(actId);
		}

		/// <summary>
		///     Reads the packet measurement results
		/// </summary>
		/// <param name="packetIndex">Packet index</param>
		public override void ReadPacketResult(int packetIndex) {
			int actId = this.Segment.SegmentNumber;
			this.BtEdrDifferentialPhaseEncodingResult = this.Mt8870xSrw.Fetch.SRWireless.Packet.Bt.EdrDifferentialPhaseEncoding(actId, packetIndex);
		}

		/// <summary>
		///     Read measurement settings from the hardware
		/// </summary>
		public override void ReadSettings() {
			// Enabled is loaded from the instrument, so the EnabledChanged flag that this
			// assignment may raise is cleared afterwards.
			this.Enabled = this.Mt8870xSrw.Config.SRWireless.Select.Bt.EdrDifferentialPhaseEncoding;
			base.ReadSettings();

			this.EnabledChanged = false;
		}

		/// <summary>
		///     Applies measurement settings to the hardware
		/// </summary>
		/// <param name="forceUpdate">indicates whether all settings should be updated regardless of whether they were modified or not</param>
		public override void ApplySettings(bool forceUpdate) {
			// The select flag is only written when it changed locally, unless forceUpdate asks for
			// a full write.
			if (this.EnabledChanged || forceUpdate) {
				this.Mt8870xSrw.Config.SRWireless.Select.Bt.EdrDifferentialPhaseEncoding = this.Enabled;
			}

			base.ApplySettings(forceUpdate);

			// Cleared after both the select flag and the base settings have been written.
			this.EnabledChanged = false;
		}

		/// <summary>
		///     Initializes the Segment Measurement instance
		/// </summary>
		/// <param name="mt8870xSrw">The Instrument driver</param>
		/// <param name="segment">The segment to which the instance belongs</param>
		internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment) {
			base.Initialize(mt8870xSrw, segment);
			// CreateLimits is skipped here because the deserialized instance already carries its
			// limit; InitializeLimits only rebinds it.
			this.InitializeLimits();

			this.Segment.PropertyChanged += this.SegmentPropertyChanged;
		}

		/// <summary>
		///     Disposes managed resources
		/// </summary>
		/// <param name="disposing">
		///     Indicates whether to dispose managed resources. If false, only unmanaged resources
		///     should be freed.
		/// </param>
		protected override void Dispose(bool disposing) {
			// The guard makes repeated Dispose calls unsubscribe and dispose the base only once.
			if (!this.disposed) {
				this.Segment.PropertyChanged -= this.SegmentPropertyChanged;

				base.Dispose(disposing);
				this.disposed = true;
			}
		}

		private void CreateLimits() {
			this.AddLimit(new MeasurementLimit("EDR Differential Phase Encoding PER Upper Limit", "%"));
		}

		private void InitializeLimits() {
			// This depends on the PER limit being the first entry of MeasurementLimits, as
			// CreateLimits adds it.
			this.edrDifferentialPhaseEncodingPerUpperLimit = this.MeasurementLimits[0];
			// Binds the limit to the instrument's PER upper-limit setting. The numeric arguments
			// (1.0, 2, 100, 0, 99) are passed through unchanged to MeasurementLimit.Initialize.
			this.edrDifferentialPhaseEncodingPerUpperLimit.Initialize(1.0, () => this.Mt8870xSrw.Config.SRWireless.Bt.BtEdrDifferentialPhaseEncodingPer.UpperLimit, x => this.Mt8870xSrw.Config.SRWireless.Bt.BtEdrDifferentialPhaseEncodingPer.UpperLimit = x, 2, 100, 0, 99);
		}

		private void SegmentPropertyChanged(object sender, PropertyChangedEventArgs e) {
		}
	}
}
