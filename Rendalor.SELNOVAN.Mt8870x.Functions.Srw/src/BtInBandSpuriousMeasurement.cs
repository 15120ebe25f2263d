/*
 * Links the Bluetooth in-band spurious measurement of one capture segment to the instrument. It
 * keeps three MeasurementLimit objects in a fixed list order, named by the private enum. Their
 * getters and setters work on a local BtInBandSpuriousLimits object rather than on the instrument.
 * ReadSettings fills that object from the instrument, and ApplySettings passes on the switch, lets
 * the base apply the limits, then sends the whole object back in one assignment. Results come from
 * the summary or the per-packet branch into a property that raises a change notice.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw {
	using System;
	using System.Linq;
	using System.Xml.Serialization;
	using Rendalor.SELNOVAN.CombiView.UI;
	using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
	using Rendalor.SELNOVAN.SRWireless.Common;

	/// <summary>
	/// Bluetooth in-band spurious emissions: the power in the channels -5 to +5 around the carrier,
	/// with upper limits for the channels +/-1, +/-2 and +/-3 to 5.
	/// </summary>
	public class BtInBandSpuriousMeasurement : SegmentMeasurement {
		[NonSerialized]
		private BtInBandSpuriousResult btInBandSpuriousResult;

		/// <summary>
		/// Holds the instrument's limits between ReadSettings and ApplySettings; it stays null
		/// until one of them fills it, and the limit lambdas dereference it when they run.
		/// </summary>
		[NonSerialized]
		private BtInBandSpuriousLimits btInBandSpuriousLimits;

		/// <summary>
		/// The values 0, 1 and 2 are positions in MeasurementLimits, which CreateLimits fills in
		/// this same order.
		/// </summary>
		private enum IxInBandSpuriousLimits {
			ixChannel1Limit = 0,
			ixChannel2Limit,
			ixChannel345Limit
		}

		public BtInBandSpuriousMeasurement() {
		}

		internal BtInBandSpuriousMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
			: base(mt8870xSrw, segment) {
			this.CreateLimits();
			this.InitializeLimits();
		}

		[XmlIgnore, DoNotDisplay]
		public BtInBandSpuriousResult BtInBandSpuriousResult {
			get { return this.btInBandSpuriousResult; }
			private set {
				this.btInBandSpuriousResult = value;
				this.OnPropertyChanged(() => this.BtInBandSpuriousResult);
			}
		}

		[DoNotDisplay]
		public MeasurementLimit PowerChannel1UpperLimit {
			// These three properties look up their limit by position on every call rather than
			// keeping a field.
			get { return this.MeasurementLimits[(int)IxInBandSpuriousLimits.ixChannel1Limit]; }
		}

		[DoNotDisplay]
		public MeasurementLimit PowerChannel2UpperLimit {
			get { return this.MeasurementLimits[(int)IxInBandSpuriousLimits.ixChannel2Limit]; }
		}

		[DoNotDisplay]
		public MeasurementLimit PowerChannel345UpperLimit {
			get { return this.MeasurementLimits[(int)IxInBandSpuriousLimits.ixChannel345Limit]; }
		}

		public override void ReadSummaryResults() {
			this.BtInBandSpuriousResult = this.Mt8870xSrw.Fetch.SRWireless.Summary.Bt.InBandSpurious(this.Segment.SegmentNumber);
		}

		public override void ReadPacketResult(int packetIndex) {
			this.BtInBandSpuriousResult = this.Mt8870xSrw.Fetch.SRWireless.Packet.Bt.InBandSpurious(this.Segment.SegmentNumber, packetIndex);
		}

		public override void ReadSettings() {
			// Replacing the field is enough, because the limit lambdas read
			// this.btInBandSpuriousLimits when called, not when created.
			this.btInBandSpuriousLimits = this.Mt8870xSrw.Config.SRWireless.Bt.InBandSpurious.Limits;
			this.Enabled = this.Mt8870xSrw.Config.SRWireless.Select.Bt.InBandSpurious;
			base.ReadSettings();
			this.EnabledChanged = false;
		}

		/// <summary>
		/// The three limits go to the instrument together, so all are sent when any one changed.
		/// </summary>
		public override void ApplySettings(bool forceUpdate) {
			// Fetched here too, so ApplySettings works even if ReadSettings has not run yet.
			if (this.btInBandSpuriousLimits == null) {
				this.btInBandSpuriousLimits = this.Mt8870xSrw.Config.SRWireless.Bt.InBandSpurious.Limits;
			}

			// Taken before base.ApplySettings runs, so it reflects the limit flags as they stood
			// on entry.
			bool anyLimitValueChanged = this.MeasurementLimits.Any(limit => limit.ValueChanged);
			if (this.EnabledChanged || forceUpdate) {
				this.Mt8870xSrw.Config.SRWireless.Select.Bt.InBandSpurious = this.Enabled;
			}

			base.ApplySettings(forceUpdate);
			if (anyLimitValueChanged || forceUpdate) {
				// All three limits go to the instrument in one assignment, made after
				// base.ApplySettings has run.
				this.Mt8870xSrw.Config.SRWireless.Bt.InBandSpurious.Limits = this.btInBandSpuriousLimits;
			}

			this.EnabledChanged = false;
		}

		internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment) {
			base.Initialize(mt8870xSrw, segment);
			this.CreateLimits();
			this.InitializeLimits();
		}

		private void CreateLimits() {
			// Unlike the ICFT measurement, no field is set here; the properties find the limits by
			// position, so a filled list must already hold these three in enum order.
			if (this.MeasurementLimits.Count == 0) {
				this.AddLimit(new MeasurementLimit("Channel +/- 1 Power Upper Limit", "dBm"));
				this.AddLimit(new MeasurementLimit("Channel +/- 2 Power Upper Limit", "dBm"));
				this.AddLimit(new MeasurementLimit("Channel +/- 3, 4, 5 Power Upper Limit", "dBm"));
			}
		}

		private void InitializeLimits() {
			// Each lambda reaches the limits object through the field at the time of the call.
			this.PowerChannel1UpperLimit.Initialize(1, () => this.btInBandSpuriousLimits.Channel1, x => this.btInBandSpuriousLimits.Channel1 = x, 1, 20, -100, -26);
			this.PowerChannel2UpperLimit.Initialize(1, () => this.btInBandSpuriousLimits.Channel2, x => this.btInBandSpuriousLimits.Channel2 = x, 1, 20, -100, -20);
			this.PowerChannel345UpperLimit.Initialize(1, () => this.btInBandSpuriousLimits.Channel345, x => this.btInBandSpuriousLimits.Channel345 = x, 1, 20, -100, -40);
		}
	}
}
