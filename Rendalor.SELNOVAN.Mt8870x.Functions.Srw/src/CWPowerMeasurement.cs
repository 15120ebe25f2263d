/*
 * Manages one capture segment's CW power measurement: its selection flag, two average-power limits
 * kept in driver config, and the power result fetched after a capture. ReadSettings loads the
 * flag, and ApplySettings writes it when it changed or an update is forced; both then clear
 * EnabledChanged. The limits are created on a fresh instance or reused from restored settings,
 * then bound to the driver's Cw.Power UpperLimit and LowerLimit.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw {
	using System;
	using System.Xml.Serialization;
	using Rendalor.SELNOVAN.CombiView.UI;
	using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
	using Rendalor.SELNOVAN.SRWireless.Common;

	/// <summary>
	/// CW average and peak power, with the average power upper and lower limits.
	/// </summary>
	public class CWPowerMeasurement : SegmentMeasurement {
		/// <summary>
		/// This is not saved with the object, so PowerResult stays unset until ReadSummaryResults
		/// runs.
		/// </summary>
		[NonSerialized]
		private CWPowerResult powerResult;

		private MeasurementLimit upperLimit;
		private MeasurementLimit lowerLimit;

		public CWPowerMeasurement() {
		}

		internal CWPowerMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
			: base(mt8870xSrw, segment) {
			this.CreateLimits();
			this.InitializeLimits();
		}

		[DoNotDisplay]
		[XmlIgnore]
		public CWPowerResult PowerResult {
			get { return this.powerResult; }
			private set {
				this.powerResult = value;
				this.OnPropertyChanged(() => this.PowerResult);
			}
		}

		[DoNotDisplay]
		public MeasurementLimit UpperLimit {
			get { return this.upperLimit; }
		}

		[DoNotDisplay]
		public MeasurementLimit LowerLimit {
			get { return this.lowerLimit; }
		}

		public override void ReadSummaryResults() {
			// Only the result for this segment's number is fetched, so each segment measurement
			// holds its own result.
			this.PowerResult = this.Mt8870xSrw.Fetch.SRWireless.Summary.CW.Power(this.Segment.SegmentNumber);
		}

		public override void ReadSettings() {
			this.Enabled = this.Mt8870xSrw.Config.SRWireless.Select.Cw.Power;
			base.ReadSettings();
			this.EnabledChanged = false;
		}

		public override void ApplySettings(bool forceUpdate) {
			if (this.EnabledChanged || forceUpdate) {
				this.Mt8870xSrw.Config.SRWireless.Select.Cw.Power = this.Enabled;
			}

			base.ApplySettings(forceUpdate);
			this.EnabledChanged = false;
		}

		/// <summary>
		/// After a restore, base.Initialize attaches the driver and segment, and then the limits
		/// already in MeasurementLimits are rebound rather than duplicated.
		/// </summary>
		internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment) {
			base.Initialize(mt8870xSrw, segment);
			this.CreateLimits();
			this.InitializeLimits();
		}

		private void CreateLimits() {
			// Limits restored from saved settings are reused by position: 0 upper, 1 lower.
			if (this.MeasurementLimits.Count == 0) {
				this.upperLimit = new MeasurementLimit("Average Power Upper Limit", "dBm");
				this.lowerLimit = new MeasurementLimit("Average Power Lower Limit", "dBm");
				this.AddLimit(this.upperLimit);
				this.AddLimit(this.lowerLimit);
			} else {
				this.upperLimit = this.MeasurementLimits[0];
				this.lowerLimit = this.MeasurementLimits[1];
			}
		}

		private void InitializeLimits() {
			// The upper and lower limits write separate driver fields, so editing one leaves the
			// other unchanged.
			this.upperLimit.Initialize(1.0, () => this.Mt8870xSrw.Config.SRWireless.Cw.Power.UpperLimit, x => this.Mt8870xSrw.Config.SRWireless.Cw.Power.UpperLimit = x, 2, 100, -100, 100);
			this.lowerLimit.Initialize(1.0, () => this.Mt8870xSrw.Config.SRWireless.Cw.Power.LowerLimit, x => this.Mt8870xSrw.Config.SRWireless.Cw.Power.LowerLimit = x, 2, 100, -100, -100);
		}
	}
}
