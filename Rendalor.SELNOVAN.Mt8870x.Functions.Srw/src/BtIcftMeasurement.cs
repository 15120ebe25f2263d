/*
 * Links the Bluetooth ICFT measurement of one capture segment to the instrument: its on/off
 * switch, its single limit and its results. Results are fetched from the summary or the per-packet
 * branch into BtIcftResult, whose setter raises a change notice. Settings are read into Enabled
 * and the limit, and are written back only when changed or forced. Both the internal constructor
 * and Initialize create and wire the limit, so it is ready whichever way the object was made.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw {
	using System;
	using System.Xml.Serialization;
	using Rendalor.SELNOVAN.CombiView.UI;
	using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
	using Rendalor.SELNOVAN.SRWireless.Common;

	/// <summary>
	/// Bluetooth initial carrier frequency tolerance (ICFT), with its limit.
	/// </summary>
	public class BtIcftMeasurement : SegmentMeasurement {
		/// <summary>
		/// The limit is shown in kHz, the instrument holds Hz.
		/// </summary>
		private const double LimitScaleFactor = 0.001;

		/// <summary>
		/// The result is kept out of serialization, so a restored object has no result until a Read
		/// method runs.
		/// </summary>
		[NonSerialized]
		private BtIcftResult btIcftResult;

		private MeasurementLimit icftLimit;

		/// <summary>
		/// Leaves the instrument and icftLimit unset; Initialize must run before the limit or any
		/// Read or Apply method is used.
		/// </summary>
		public BtIcftMeasurement() {
		}

		internal BtIcftMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
			: base(mt8870xSrw, segment) {
			this.CreateLimits();
			this.InitializeLimits();
		}

		[DoNotDisplay]
		[XmlIgnore]
		public BtIcftResult BtIcftResult {
			get { return this.btIcftResult; }
			private set {
				this.btIcftResult = value;
				this.OnPropertyChanged(() => this.BtIcftResult);
			}
		}

		[DoNotDisplay]
		public MeasurementLimit IcftLimit {
			get { return this.icftLimit; }
		}

		public override void ReadSummaryResults() {
			this.BtIcftResult = this.Mt8870xSrw.Fetch.SRWireless.Summary.Bt.Icft(this.Segment.SegmentNumber);
		}

		public override void ReadPacketResult(int packetIndex) {
			this.BtIcftResult = this.Mt8870xSrw.Fetch.SRWireless.Packet.Bt.Icft(this.Segment.SegmentNumber, packetIndex);
		}

		public override void ReadSettings() {
			this.Enabled = this.Mt8870xSrw.Config.SRWireless.Select.Bt.Icft;
			base.ReadSettings();
			// Cleared after the read so the switch just read from the instrument is not written
			// back by the next ApplySettings unless Enabled changes again.
			this.EnabledChanged = false;
		}

		public override void ApplySettings(bool forceUpdate) {
			// forceUpdate resends the switch even when it has not changed.
			if (this.EnabledChanged || forceUpdate) {
				this.Mt8870xSrw.Config.SRWireless.Select.Bt.Icft = this.Enabled;
			}

			base.ApplySettings(forceUpdate);
			this.EnabledChanged = false;
		}

		internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment) {
			base.Initialize(mt8870xSrw, segment);
			this.CreateLimits();
			this.InitializeLimits();
		}

		private void CreateLimits() {
			// Only an empty list gets a new limit; otherwise the first entry is reused, so running
			// Initialize after the constructor adds no second limit.
			if (this.MeasurementLimits.Count == 0) {
				this.icftLimit = new MeasurementLimit("Initial Carrier Frequency Tolerance Limit", "kHz");
				this.AddLimit(this.icftLimit);
			} else {
				this.icftLimit = this.MeasurementLimits[0];
			}
		}

		private void InitializeLimits() {
			// The getter and setter lambdas read and write the instrument's ICFT limit on each
			// call, with the scale factor above.
			this.icftLimit.Initialize(LimitScaleFactor, () => this.Mt8870xSrw.Config.SRWireless.Bt.Icft.Limit, x => this.Mt8870xSrw.Config.SRWireless.Bt.Icft.Limit = x, 3, 200, 0, 75);
		}
	}
}
