/*
 * Runs a Bluetooth LE modulation-characteristics measurement on one capture segment of the MT8870X
 * instrument: it turns the measurement on or off, fetches summary or per-packet results, and keeps
 * limit objects that read and write the instrument's limit settings. Limits sit in
 * MeasurementLimits in a fixed block order: four standard limits, then four 2 Mbps limits when the
 * 2LE option is on, then three long-range limits when that option is on. CreateLimits builds or
 * reconciles that list and must run before InitializeLimits, which binds each limit to instrument
 * settings and groups them into per-packet-type tabs. Segment property changes feed
 * UpdateInitialLimitsTabName, which picks the tab that ModulationLimitsConfig opens on.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.CombiView;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;
using System.Linq.Expressions;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
	/// <summary>
	/// The BLE Modulation Characteristics measurement request.
	/// </summary>
	public class BleModulationMeasurement : SegmentMeasurement
	{
		/// <summary>
		/// Scale passed to each kHz limit in InitializeLimits; the unitless ratio limits pass 1.0
		/// instead.
		/// </summary>
		private const double LimitScaleFactor = 1e-3;
		/// <summary>
		/// Both tab-name fields start on the standard tab and are set together by
		/// UpdateInitialLimitsTabName.
		/// </summary>
		private string limitsTabName = BLELimitsName;
		private string initialLimitsTabName = BLELimitsName;
		private const string BLELimitsName = "BLE";
		private const string B2LELimitsName = "2LE";
		private const string BLRLimitsName = "BLR";

		private BleModulationResult bleModulationResult;

		/// <summary>
		/// Each ConfigLimitsStd groups one block of limits under a tab name; the 2 Mbps and
		/// long-range groups stay unassigned unless the matching option is on when InitializeLimits
		/// runs.
		/// </summary>
		private ConfigLimitsStd b1leModulationLimitsConfigStd;
		private MeasurementLimit b1leDeltaF1AverageUpperLimit;
		private MeasurementLimit b1leDeltaF1AverageLowerLimit;
		private MeasurementLimit b1leDeltaF2MaxLowerLimit;
		private MeasurementLimit b1leDeltaF2AverageDeltaF1AverageLowerLimit;

		private ConfigLimitsStd b2leModulationLimitsConfigStd;
		private MeasurementLimit b2leDeltaF1AverageUpperLimit;
		private MeasurementLimit b2leDeltaF1AverageLowerLimit;
		private MeasurementLimit b2leDeltaF2MaxLowerLimit;
		private MeasurementLimit b2leDeltaF2AverageDeltaF1AverageLowerLimit;

		private ConfigLimitsStd blrModulationLimitsConfigStd;
		private MeasurementLimit blrDeltaF1AverageUpperLimit;
		private MeasurementLimit blrDeltaF1AverageLowerLimit;
		private MeasurementLimit blrDeltaF1MaxLowerLimit;

		/// <summary>
		/// Guards Dispose so the segment handler is removed and the base is disposed only once.
		/// </summary>
		private bool disposed = false;

		/// <summary>
		/// Prevents a default instance of the <see cref="BleModulationMeasurement"/> class from being created.
		/// </summary>
		internal BleModulationMeasurement()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BleModulationMeasurement"/> class.
		/// </summary>
		/// <param name="mt8870xSrw">The MT8870X control object.</param>
		/// <param name="segment">Reference to the BLE or Bluetooth Auto Identify segment associated with the measurement.</param>
		internal BleModulationMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
			: base(mt8870xSrw, segment)
		{
			// CreateLimits must come first, since InitializeLimits calls Initialize on the limit
			// objects that CreateLimits assigns.
			CreateLimits();
			InitializeLimits();

			// The handler keeps the initial limits tab in step with the segment's packet type and
			// coding scheme; Dispose removes it.
			segment.PropertyChanged += SegmentPropertyChanged;
		}

		/// <summary>
		/// The tab name for the limits displayed in the limits page.
		/// </summary>
		[XmlIgnore]
		[DoNotDisplay]
		public string LimitsTabName
		{
			get
			{
				return limitsTabName;
			}
		}

		/// <summary>
		/// Gets the Bluetooth Modulation Characteristics measurement result.
		/// </summary>
		[XmlIgnore]
		[DoNotDisplay]
		public BleModulationResult BleModulationResult
		{
			get
			{
				return bleModulationResult;
			}

			private set
			{
				bleModulationResult = value;
				// Raises change notification so listeners see each newly fetched result.
				OnPropertyChanged(() => BleModulationResult);
			}
		}

		/// <summary>
		/// Gets the Δ F1 Average upper limit.
		/// </summary>
		[DoNotDisplay]
		public MeasurementLimit DeltaF1AverageUpperLimit
		{
			// The standard-block limits are returned regardless of options, unlike the 2 Mbps and
			// long-range properties below.
			get { return b1leDeltaF1AverageUpperLimit; }
		}

		/// <summary>
		/// Gets the Δ F1 Average lower limit.
		/// </summary>
		[DoNotDisplay]
		public MeasurementLimit DeltaF1AverageLowerLimit
		{
			get { return b1leDeltaF1AverageLowerLimit; }
		}

		/// <summary>
		/// Gets the Δ F2 Maximum lower limit.
		/// </summary>
		[DoNotDisplay]
		public MeasurementLimit DeltaF2MaxLowerLimit
		{
			get { return b1leDeltaF2MaxLowerLimit; }
		}

		/// <summary>
		/// Gets the Δ F2 Average / Δ F1 Average lower limit.
		/// </summary>
		[DoNotDisplay]
		public MeasurementLimit DeltaF2AverageDeltaF1AverageLowerLimit
		{
			get { return b1leDeltaF2AverageDeltaF1AverageLowerLimit; }
		}

		/// <summary>
		/// Gets the Δ F1 Average upper limit.
		/// </summary>
		[DoNotDisplay]
		public MeasurementLimit B2LEDeltaF1AverageUpperLimit
		{
			get
			{
				// Returns null when the 2LE option is off, so callers must handle a missing block;
				// the same holds for the other 2 Mbps properties.
				return !Segment.Mt8870xOptions.BluetoothLowEnergy2LEOn ? null : 
					b2leDeltaF1AverageUpperLimit;
			}
		}

		/// <summary>
		/// Gets the Δ F1 Average lower limit.
		/// </summary>
		[DoNotDisplay]
		public MeasurementLimit B2LEDeltaF1AverageLowerLimit
		{
			get
			{
				return !Segment.Mt8870xOptions.BluetoothLowEnergy2LEOn ? null : 
					b2leDeltaF1AverageLowerLimit;
			}
		}

		/// <summary>
		/// Gets the Δ F2 Maximum lower limit.
		/// </summary>
		[DoNotDisplay]
		public MeasurementLimit B2LEDeltaF2MaxLowerLimit
		{
			get
			{
				return !Segment.Mt8870xOptions.BluetoothLowEnergy2LEOn ? null : 
					b2leDeltaF2MaxLowerLimit;
			}
		}

		/// <summary>
		/// Gets the Δ F2 Average / Δ F1 Average lower limit.
		/// </summary>
		[DoNotDisplay]
		public MeasurementLimit B2LEDeltaF2AverageDeltaF1AverageLowerLimit
		{
			get
			{
				return !Segment.Mt8870xOptions.BluetoothLowEnergy2LEOn ? null :
					b2leDeltaF2AverageDeltaF1AverageLowerLimit;
			}
		}

		/// <summary>
		/// Gets the Δ F1 Average upper limit.
		/// </summary>
		[DoNotDisplay]
		public MeasurementLimit BLRDeltaF1AverageUpperLimit
		{
			get
			{
				// Null when the long-range option is off, as for the other long-range properties.
				return !Segment.Mt8870xOptions.BluetoothLowEnergyLongRangeOn ? null :
					blrDeltaF1AverageUpperLimit;
			}
		}

		/// <summary>
		/// Gets the Δ F1 Average lower limit.
		/// </summary>
		[DoNotDisplay]
		public MeasurementLimit BLRDeltaF1AverageLowerLimit
		{
			get
			{
				return !Segment.Mt8870xOptions.BluetoothLowEnergyLongRangeOn ? null : 
					blrDeltaF1AverageLowerLimit;
			}
		}

		/// <summary>
		/// Gets the Δ F1 Maximum lower limit.
		/// </summary>
		[DoNotDisplay]
		public MeasurementLimit BLRDeltaF1MaxLowerLimit
		{
			get
			{
				return !Segment.Mt8870xOptions.BluetoothLowEnergyLongRangeOn ? null :
					blrDeltaF1MaxLowerLimit;
			}
		}

		/// <summary>
		/// Gets the ConfigLimits object.
		/// </summary>
		[DoNotDisplay]
		[XmlIgnore]
		public ConfigLimitsAll ModulationLimitsConfig
		{
			get
			{
				// A fresh collection is built on every get, so it reflects the options as they
				// stand at the call; the standard group always comes first, followed by the
				// optional groups in block order.
				ConfigLimitsAll limitsConfig = new ConfigLimitsAll();

				limitsConfig.Add(b1leModulationLimitsConfigStd);

				if (Segment.Mt8870xOptions.BluetoothLowEnergy2LEOn)
				{
					limitsConfig.Add(b2leModulationLimitsConfigStd);
				}

				if (Segment.Mt8870xOptions.BluetoothLowEnergyLongRangeOn)
				{
					limitsConfig.Add(blrModulationLimitsConfigStd);
				}

				// Selects which tab opens first, as last set by UpdateInitialLimitsTabName.
				limitsConfig.InitialTabName = initialLimitsTabName;
				return limitsConfig;
			}
		}

		/// <summary>
		/// Sets all Bluetooth modulation characteristics limits to a preset value set.
		/// </summary>
		/// <param name="presetValueSet">The preset value set.</param>
		public void PresetLimits(BleModulationCharacteristicsLimitPreset presetValueSet)
		{
			// The preset is applied on the instrument, then the limits are re-read so the limit
			// objects hold the preset values rather than stale ones.
			Mt8870xSrw.Config.SRWireless.Ble.Limit.Preset(presetValueSet);
			ReadModCharacteristicLimits();
		}

		/// <inheritdoc />
		public override void ReadSummaryResults()
		{
			int segmentIndex = Segment.SegmentNumber;
			// Summary results are fetched for the first repetition only.
			int repetitionCounter = 1;
			BleModulationResult = Mt8870xSrw.Fetch.SRWireless.Summary.Ble.Modulation(segmentIndex, repetitionCounter);
		}

		/// <inheritdoc />
		public override void ReadPacketResult(int packetIndex)
		{
			int segmentIndex = Segment.SegmentNumber;
			// Fetches one packet's result within this segment; each call replaces whatever result
			// was held before, summary or packet.
			BleModulationResult = Mt8870xSrw.Fetch.SRWireless.Packet.Ble.Modulation(segmentIndex, packetIndex);
		}

		/// <inheritdoc />
		public override void ReadSettings()
		{
			// Enabled is read before the base settings. Clearing EnabledChanged afterwards means
			// the next ApplySettings writes the selection only when forced or after it changes
			// again.
			Enabled = Mt8870xSrw.Config.SRWireless.Select.Ble.ModulationCharacteristics;
			base.ReadSettings();
			EnabledChanged = false;
		}

		/// <inheritdoc />
		public override void ApplySettings(bool forceUpdate)
		{
			// Apply enable and limit settings.
			if (EnabledChanged || forceUpdate)
			{
				// The selection is written only when it changed or an update is forced, which
				// avoids a redundant instrument write.
				Mt8870xSrw.Config.SRWireless.Select.Ble.ModulationCharacteristics = Enabled;
			}

			base.ApplySettings(forceUpdate);
			// Cleared after the write so the same change is not sent again on the next apply.
			EnabledChanged = false;
		}

		/// <summary>
		/// Repeats the setup of the full constructor for an instance made with the parameterless
		/// one: base initialization, limit creation and binding, and the segment subscription.
		/// </summary>
		internal override void Initialize(Rendalor.SELNOVAN.Mt8870x.Driver.Srw.Mt8870xSrw mt8870xSrw, CaptureSegment segment)
		{
			base.Initialize(mt8870xSrw, segment);

			CreateLimits();
			InitializeLimits();

			segment.PropertyChanged += SegmentPropertyChanged;
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="BleModulationMeasurement"/> and
		/// optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">
		/// <see langword="true"/> to release both managed and unmanaged resources;
		/// <see langword="false"/> to release only unmanaged resources.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if (!disposed)
			{
				// Unsubscribes before base disposal, so the segment no longer holds a reference to
				// this measurement.
				Segment.PropertyChanged -= SegmentPropertyChanged;

				base.Dispose(disposing);
				disposed = true;
			}
		}

		/// <summary>
		/// Called when a gate configuration property changes.
		/// </summary>
		/// <param name="sender">The object sending the event.</param>
		/// <param name="e">An <see cref="T: PropertyChangedEventArgs"/> that contains the event data.</param>
		private void GateConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			OnPropertyChanged(e.PropertyName);
		}

		/// <summary>
		/// Creates the limits.
		/// </summary>
		private void CreateLimits()
		{
			// An empty list means a fresh build in block order. Otherwise the list already holds
			// limits, and they are trimmed, extended or reused to match the current options.
			if (MeasurementLimits.Count == 0)
			{
				b1leDeltaF1AverageUpperLimit = new MeasurementLimit("Δ F1 Average Upper Limit", "kHz");
				b1leDeltaF1AverageLowerLimit = new MeasurementLimit("Δ F1 Average Lower Limit", "kHz");
				b1leDeltaF2MaxLowerLimit = new MeasurementLimit("Δ F2 Maximum Lower Limit", "kHz");
				b1leDeltaF2AverageDeltaF1AverageLowerLimit = new MeasurementLimit("Δ F2 Average/Δ F1 Average Lower Limit", string.Empty);

				AddLimit(b1leDeltaF1AverageUpperLimit);
				AddLimit(b1leDeltaF1AverageLowerLimit);
				AddLimit(b1leDeltaF2MaxLowerLimit);
				AddLimit(b1leDeltaF2AverageDeltaF1AverageLowerLimit);

				if (Segment.Mt8870xOptions.BluetoothLowEnergy2LEOn)
				{
					Create2MbpsLimits(false);
				}

				if (Segment.Mt8870xOptions.BluetoothLowEnergyLongRangeOn)
				{
					CreateLongRangeLimits();
				}
			}
			else
			{
				// Expected count for the current options: 4 standard, plus 4 with 2LE, plus 3 with
				// long range, giving 4, 7, 8 or 11.
				int oldNumberOfLimits = 4;
				oldNumberOfLimits += Segment.Mt8870xOptions.BluetoothLowEnergy2LEOn ? 4 : 0;
				oldNumberOfLimits += Segment.Mt8870xOptions.BluetoothLowEnergyLongRangeOn ? 3 : 0;

				int mLimitsCount = MeasurementLimits.Count;
				// When only the standard limits are wanted, everything after index 3 is dropped,
				// whichever optional blocks were present.
				if (oldNumberOfLimits == 4 && mLimitsCount > 4 )
				{
					for (int i = (mLimitsCount - 1); i >= 4; i--)
					{
						MeasurementLimits.RemoveAt(i);
					}
				}
				else if(oldNumberOfLimits == 8)
				{
					// When only 2LE is wanted, a 7-entry list (standard plus long range) loses
					// indices 6 down to 4, leaving 4, and the 2 Mbps block is appended below. An
					// 11-entry list loses the long-range block at 8 to 10, leaving 8 entries to
					// reuse.
					if (mLimitsCount == 7 || mLimitsCount == 11)
					{
						for (int i = (mLimitsCount - 1); i >= (mLimitsCount == 11 ? 8 : 4); i--)
						{
							MeasurementLimits.RemoveAt(i);
						}
					}
				}
				else if (oldNumberOfLimits == 7)
				{
					// When only long range is wanted, the 2 Mbps block at 4 to 7 is removed. From
					// 11 entries the long-range block shifts down to 4 to 6 and is reused; from 8
					// entries only 4 remain and the long-range block is appended.
					if (mLimitsCount == 8 || mLimitsCount == 11)
					{
						for (int i = 7; i >= 4; i--)
						{
							MeasurementLimits.RemoveAt(i);
						}
					}
				}

				// j walks the list in block order, so each field picks up the entry at its block's
				// position.
				int j = 0;

				b1leDeltaF1AverageUpperLimit = MeasurementLimits[j++];
				b1leDeltaF1AverageLowerLimit = MeasurementLimits[j++];
				b1leDeltaF2MaxLowerLimit = MeasurementLimits[j++];
				b1leDeltaF2AverageDeltaF1AverageLowerLimit = MeasurementLimits[j++];

				if (Segment.Mt8870xOptions.BluetoothLowEnergy2LEOn)
				{
					// Fewer than 8 entries means there is no 2 Mbps block. Insertion happens only
					// when exactly 7 remain, which occurs when all options are expected and the
					// list held standard plus long range. The new block goes in at 4 to 7, pushing
					// long range to 8 to 10 so the read below finds it. With 4 entries the block
					// is appended.
					if (MeasurementLimits.Count < 8)
					{
						bool insert = MeasurementLimits.Count == 7;
						Create2MbpsLimits(insert);
						// Advances j past the new block so the long-range check below counts from
						// index 8.
						j += 4;
					}
					else
					{
						b2leDeltaF1AverageUpperLimit = MeasurementLimits[j++];
						b2leDeltaF1AverageLowerLimit = MeasurementLimits[j++];
						b2leDeltaF2MaxLowerLimit = MeasurementLimits[j++];
						b2leDeltaF2AverageDeltaF1AverageLowerLimit = MeasurementLimits[j++];
					}
				}

				if (Segment.Mt8870xOptions.BluetoothLowEnergyLongRangeOn)
				{
					// When fewer than three limits remain from j on, the long-range block is
					// absent and is appended. With both options on, j is 8 here, so 8 entries
					// mean the standard and 2 Mbps blocks only, and 11 mean the long-range block
					// is read from index 8 onward.
					if (MeasurementLimits.Count < j + 3)
					{
						CreateLongRangeLimits();
					}
					else
					{
						blrDeltaF1AverageUpperLimit = MeasurementLimits[j++];
						blrDeltaF1AverageLowerLimit = MeasurementLimits[j++];
						blrDeltaF1MaxLowerLimit = MeasurementLimits[j++];
					}
				}
			}
		}

		/// <summary>
		/// Creates the 2M bits per second limits.
		/// </summary>
		private void Create2MbpsLimits(bool insert)
		{
			b2leDeltaF1AverageUpperLimit = new MeasurementLimit("Δ F1 Average Upper Limit", "kHz");
			b2leDeltaF1AverageLowerLimit = new MeasurementLimit("Δ F1 Average Lower Limit", "kHz");
			b2leDeltaF2MaxLowerLimit = new MeasurementLimit("Δ F2 Maximum Lower Limit", "kHz");
			b2leDeltaF2AverageDeltaF1AverageLowerLimit = new MeasurementLimit("Δ F2 Average/Δ F1 Average Lower Limit", string.Empty);

			if (insert)
			{
				// Inserts at 4 to 7, directly after the standard block, so the list order stays
				// standard, 2 Mbps, long range.
				int index = 4;
				MeasurementLimits.Insert(index++, b2leDeltaF1AverageUpperLimit);
				MeasurementLimits.Insert(index++, b2leDeltaF1AverageLowerLimit);
				MeasurementLimits.Insert(index++, b2leDeltaF2MaxLowerLimit);
				MeasurementLimits.Insert(index, b2leDeltaF2AverageDeltaF1AverageLowerLimit);
			}
			else
			{
				// Appending keeps block order when the list holds only the standard block, as it
				// does when CreateLimits calls this before adding any long-range limits.
				AddLimit(b2leDeltaF1AverageUpperLimit);
				AddLimit(b2leDeltaF1AverageLowerLimit);
				AddLimit(b2leDeltaF2MaxLowerLimit);
				AddLimit(b2leDeltaF2AverageDeltaF1AverageLowerLimit);
			}
		}

		/// <summary>
		/// Creates the long range limits.
		/// </summary>
		private void CreateLongRangeLimits()
		{
			// Always appended, since the long-range block is last in the list order.
			blrDeltaF1AverageUpperLimit = new MeasurementLimit("Δ F1 Average Upper Limit", "kHz");
			blrDeltaF1AverageLowerLimit = new MeasurementLimit("Δ F1 Average Lower Limit", "kHz");
			blrDeltaF1MaxLowerLimit = new MeasurementLimit("Δ F1 Maximum Lower Limit", "kHz");

			AddLimit(blrDeltaF1AverageUpperLimit);
			AddLimit(blrDeltaF1AverageLowerLimit);
			AddLimit(blrDeltaF1MaxLowerLimit);
		}

		/// <summary>
		/// Initializes the limits.
		/// </summary>
		private void InitializeLimits()
		{
			// BLE limits
			b1leDeltaF1AverageUpperLimit.Initialize(
				LimitScaleFactor,
				() => { return Mt8870xSrw.Config.SRWireless.Ble.DeltaF1Average.UpperLimit; },
				x => { return Mt8870xSrw.Config.SRWireless.Ble.DeltaF1Average.UpperLimit = x; },
                3,
                300.0,
                0.0,
                275.0);

			// Each limit gets a scale, then a getter and setter lambda on the matching instrument
			// setting, then four numbers in the same order across all calls. The lambdas reach the
			// instrument on every read or write rather than holding a copied value.
			b1leDeltaF1AverageLowerLimit.Initialize(
				LimitScaleFactor,
				() => { return Mt8870xSrw.Config.SRWireless.Ble.DeltaF1Average.LowerLimit; },
				x => { return Mt8870xSrw.Config.SRWireless.Ble.DeltaF1Average.LowerLimit = x; },
                3,
                300.0,
                0.0,
                225.0);

			b1leDeltaF2MaxLowerLimit.Initialize(
				LimitScaleFactor,
				() => { return Mt8870xSrw.Config.SRWireless.Ble.DeltaF2Maximum.LowerLimit; },
				x => { return Mt8870xSrw.Config.SRWireless.Ble.DeltaF2Maximum.LowerLimit = x; },
                3,
                250.0,
                0.0,
                185.0);

			// The ratio limit has no unit and uses a scale of 1.0 instead of LimitScaleFactor.
			b1leDeltaF2AverageDeltaF1AverageLowerLimit.Initialize(
				1.0,
				() => { return Mt8870xSrw.Config.SRWireless.Ble.DeltaF2DeltaF1Ratio.LowerLimit; },
				x => { return Mt8870xSrw.Config.SRWireless.Ble.DeltaF2DeltaF1Ratio.LowerLimit = x; },
                2,
                2.0,
                0.0,
                0.80);

			// The group is tagged with its packet type and named with the tab name that
			// UpdateInitialLimitsTabName selects for that type.
			b1leModulationLimitsConfigStd = new ConfigLimitsStdBlePacketType(
				BLELimitsName,
				BlePacketType.B1LE);

			b1leModulationLimitsConfigStd.Add(b1leDeltaF1AverageUpperLimit);
			b1leModulationLimitsConfigStd.Add(b1leDeltaF1AverageLowerLimit);
			b1leModulationLimitsConfigStd.Add(b1leDeltaF2MaxLowerLimit);
			b1leModulationLimitsConfigStd.Add(b1leDeltaF2AverageDeltaF1AverageLowerLimit);
			
			// 2MBPS BLE limits
			if (Segment.Mt8870xOptions.BluetoothLowEnergy2LEOn)
			{
				// These calls need the 2 Mbps limit objects, which CreateLimits assigns only under
				// the same option check.
				b2leDeltaF1AverageUpperLimit.Initialize(
					LimitScaleFactor,
					() => { return Mt8870xSrw.Config.SRWireless.Ble.B2le.DeltaF1Average.UpperLimit; },
					x => { return Mt8870xSrw.Config.SRWireless.Ble.B2le.DeltaF1Average.UpperLimit = x; },
                    3,
                    600.0,
                    0.0,
                    550.0);

				b2leDeltaF1AverageLowerLimit.Initialize(
					LimitScaleFactor,
					() => { return Mt8870xSrw.Config.SRWireless.Ble.B2le.DeltaF1Average.LowerLimit; },
					x => { return Mt8870xSrw.Config.SRWireless.Ble.B2le.DeltaF1Average.LowerLimit = x; },
                    3,
                    600.0,
                    0.0,
                    450.0);

				b2leDeltaF2MaxLowerLimit.Initialize(
					LimitScaleFactor,
					() => { return Mt8870xSrw.Config.SRWireless.Ble.B2le.DeltaF2Maximum.LowerLimit; },
					x => { return Mt8870xSrw.Config.SRWireless.Ble.B2le.DeltaF2Maximum.LowerLimit = x; },
                    3,
                    600.0,
                    0.0,
                    370.0);

				b2leDeltaF2AverageDeltaF1AverageLowerLimit.Initialize(
					1.0,
					() => { return Mt8870xSrw.Config.SRWireless.Ble.B2le.DeltaF2DeltaF1Ratio.LowerLimit; },
					x => { return Mt8870xSrw.Config.SRWireless.Ble.B2le.DeltaF2DeltaF1Ratio.LowerLimit = x; },
                    2,
                    2.0,
                    0.0,
                    0.80);

				b2leModulationLimitsConfigStd = new ConfigLimitsStdBlePacketType(
					B2LELimitsName,
					BlePacketType.B2LE);

				b2leModulationLimitsConfigStd.Add(b2leDeltaF1AverageUpperLimit);
				b2leModulationLimitsConfigStd.Add(b2leDeltaF1AverageLowerLimit);
				b2leModulationLimitsConfigStd.Add(b2leDeltaF2MaxLowerLimit);
				b2leModulationLimitsConfigStd.Add(b2leDeltaF2AverageDeltaF1AverageLowerLimit);
			}

			// BLE LONG RANGE limits
			if (Segment.Mt8870xOptions.BluetoothLowEnergyLongRangeOn)
			{
				// Long-range limits bind to the BLR instrument settings; their third limit checks
				// Δ F1 maximum, where the other blocks check Δ F2.
				blrDeltaF1AverageUpperLimit.Initialize(
					LimitScaleFactor,
					() => { return Mt8870xSrw.Config.SRWireless.Ble.BLR.DeltaF1Average.UpperLimit; },
					x => { return Mt8870xSrw.Config.SRWireless.Ble.BLR.DeltaF1Average.UpperLimit = x; },
                    3,
                    300.0,
                    0.0,
                    275.0);

				blrDeltaF1AverageLowerLimit.Initialize(
					LimitScaleFactor,
					() => { return Mt8870xSrw.Config.SRWireless.Ble.BLR.DeltaF1Average.LowerLimit; },
					x => { return Mt8870xSrw.Config.SRWireless.Ble.BLR.DeltaF1Average.LowerLimit = x; },
                    3,
                    300.0,
                    0.0,
                    225.0);

				blrDeltaF1MaxLowerLimit.Initialize(
					LimitScaleFactor,
					() => { return Mt8870xSrw.Config.SRWireless.Ble.BLR.DeltaF1Maximum.LowerLimit; },
					x => { return Mt8870xSrw.Config.SRWireless.Ble.BLR.DeltaF1Maximum.LowerLimit = x; },
                    3,
                    300.0,
                    0.0,
                    185.0);

				blrModulationLimitsConfigStd = new ConfigLimitsStdBlePacketType(
					BLRLimitsName,
					BlePacketType.BLR);

				blrModulationLimitsConfigStd.Add(blrDeltaF1AverageUpperLimit);
				blrModulationLimitsConfigStd.Add(blrDeltaF1AverageLowerLimit);
				blrModulationLimitsConfigStd.Add(blrDeltaF1MaxLowerLimit);
			}
		}

		/// <summary>
		/// Re-reads from the instrument every limit that exists for the current options, using the
		/// same option checks as InitializeLimits so that only bound limits are read.
		/// </summary>
		private void ReadModCharacteristicLimits()
		{
			// B1LE
			b1leDeltaF1AverageUpperLimit.ReadSettings();
			b1leDeltaF1AverageLowerLimit.ReadSettings();
			b1leDeltaF2MaxLowerLimit.ReadSettings();
			b1leDeltaF2AverageDeltaF1AverageLowerLimit.ReadSettings();

			// B2Le
			if (Segment.Mt8870xOptions.BluetoothLowEnergy2LEOn)
			{
				b2leDeltaF1AverageUpperLimit.ReadSettings();
				b2leDeltaF1AverageLowerLimit.ReadSettings();
				b2leDeltaF2MaxLowerLimit.ReadSettings();
				b2leDeltaF2AverageDeltaF1AverageLowerLimit.ReadSettings();
			}

			// Blr
			if (Segment.Mt8870xOptions.BluetoothLowEnergyLongRangeOn)
			{
				blrDeltaF1AverageUpperLimit.ReadSettings();
				blrDeltaF1AverageLowerLimit.ReadSettings();
				blrDeltaF1MaxLowerLimit.ReadSettings();
			}
		}

		/// <summary>
		/// Called when a segment property changes.
		/// </summary>
		/// <param name="sender">The object sending the event.</param>
		/// <param name="e">An <see cref="T: PropertyChangedEventArgs"/> that contains the event data.</param>
		private void SegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// The sender is tested as both segment types because they name the packet-type
			// property differently: PacketType on a BLE segment, BlePacketType on an auto-identify
			// segment.
			BleSegment currentBleSegment = sender as BleSegment;
			BluetoothAutoIdentifySegment bltIdSegment = sender as BluetoothAutoIdentifySegment;

			if (currentBleSegment != null)
			{
				switch (e.PropertyName)
				{
					case "PacketType":
					case "BlrCodingScheme":
						UpdateInitialLimitsTabName();
						break;

				}
			}
			else if (bltIdSegment != null)
			{
				switch (e.PropertyName)
				{
					case "BlePacketType":
					case "BlrCodingScheme":
						UpdateInitialLimitsTabName();
						break;
				}
			}

		}

		/// <summary>
		/// Updates the tab name used by the GUI which handles character limits.
		/// </summary>
		private void UpdateInitialLimitsTabName()
		{
			BleSegment currentBleSegment = Segment as BleSegment;
			BluetoothAutoIdentifySegment bltIdSegment = Segment as BluetoothAutoIdentifySegment;

			WlanSTATSRWVERS.OptionCheckTB_160MHz();
			BlePacketType packetType;
			BleLRCodingScheme lrCodingScheme;
			if (currentBleSegment != null)
			{
				packetType = currentBleSegment.PacketType;
				lrCodingScheme = currentBleSegment.BlrCodingScheme;
			}
			else if (bltIdSegment != null)
			{
				packetType = bltIdSegment.BlePacketType;
				lrCodingScheme = bltIdSegment.BlrCodingScheme;
			}
			else
			{
				// Any other segment type leaves both tab names unchanged.
				return;
			}

			switch (packetType)
			{
				case BlePacketType.B2LE:
				case BlePacketType.B2LEC:
					initialLimitsTabName = B2LELimitsName;
					break;

				case BlePacketType.BLR:
					// A long-range packet opens the long-range tab only with the S8 coding scheme;
					// any other scheme falls back to the standard tab.
					if (lrCodingScheme == BleLRCodingScheme.S8)
					{
						initialLimitsTabName = BLRLimitsName;
					}
					else
					{
						initialLimitsTabName = BLELimitsName;
					}
					break;

				case BlePacketType.B1LE:
				case BlePacketType.B1LEC:
				// B1LE, B1LEC and any packet type not listed above use the standard tab.
				default:
					initialLimitsTabName = BLELimitsName;
					break;

			}

			// The displayed tab name follows the initial one, so LimitsTabName changes only
			// through this method.
			limitsTabName = initialLimitsTabName;
		}
	}
}
