/*
 * Manages one capture segment's CW frequency measurement: a selection flag, one frequency-offset
 * limit and the result fetched after a capture. ReadSettings loads the flag from the driver, and
 * ApplySettings writes it back only when it changed or an update is forced; both clear
 * EnabledChanged afterwards. The limit is created or reused, then bound through lambdas to the
 * driver's Cw.Frequency.Limit.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw {
	using System;
	using System.Xml.Serialization;
	using Rendalor.SELNOVAN.CombiView.UI;
	using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
	using Rendalor.SELNOVAN.SRWireless.Common;

	/// <summary>
	/// CW frequency and frequency offset, with the frequency offset limit.
	/// </summary>
	public class CWFrequencyMeasurement : SegmentMeasurement {
		/// <summary>
		/// This is not saved with the object, so NumericalResult stays unset until
		/// ReadSummaryResults runs for this segment.
		/// </summary>
		[NonSerialized]
		private CWFrequencyResult numericalResult;

		private MeasurementLimit frequencyLimit;

		public CWFrequencyMeasurement() {
		}

		internal CWFrequencyMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
			: base(mt8870xSrw, segment) {
			this.CreateLimits();
			this.InitializeLimits();
		}

		[DoNotDisplay]
		[XmlIgnore]
		public CWFrequencyResult NumericalResult {
			get { return this.numericalResult; }
			private set {
				this.numericalResult = value;
				this.OnPropertyChanged(() => this.NumericalResult);
			}
		}

		[DoNotDisplay]
		public MeasurementLimit FrequencyLimit {
			get { return this.frequencyLimit; }
		}

		public override void ReadSummaryResults() {
			this.NumericalResult = this.Mt8870xSrw.Fetch.SRWireless.Summary.CW.Frequency(this.Segment.SegmentNumber);
		}

		public override void ReadSettings() {
			this.Enabled = this.Mt8870xSrw.Config.SRWireless.Select.Cw.Frequency;
			base.ReadSettings();
			// The flag is cleared after loading, so the value just read from the driver is not
			// written back as an edit by the next ApplySettings.
			this.EnabledChanged = false;
		}

		public override void ApplySettings(bool forceUpdate) {
			if (this.EnabledChanged || forceUpdate) {
				this.Mt8870xSrw.Config.SRWireless.Select.Cw.Frequency = this.Enabled;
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
			// A count of zero means a new instance. A restored instance reuses element 0 instead
			// of adding a second limit.
			if (this.MeasurementLimits.Count == 0) {
				this.frequencyLimit = new MeasurementLimit("Frequency Offset Limit", "Hz");
				this.AddLimit(this.frequencyLimit);
			} else {
				this.frequencyLimit = this.MeasurementLimits[0];
			}
		}

		private void InitializeLimits() {
			this.frequencyLimit.Initialize(1.0, () => this.Mt8870xSrw.Config.SRWireless.Cw.Frequency.Limit, x => this.Mt8870xSrw.Config.SRWireless.Cw.Frequency.Limit = x, 0, 1e7, 0, 1e6);
		}
	}
}
