/*
 * Measures 802.11a OFDM EVM against eleven limits held in the inherited MeasurementLimits list and
 * indexed by the private enum. CreateLimits adds the limits in enum order. InitializeLimits then
 * binds each one to a getter and setter over the instrument's Wlan80211a configuration, with the
 * EVM limits going through a cached EvmLimits object, and groups the limits into four
 * ConfigLimitsStd sets. ReadSettings refreshes that cached object, and ApplySettings writes it
 * back when the EVM group changed or an update is forced.
 */
using System;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using System.Xml.Serialization;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
	public class Wlan80211aEvmMeasurement : WlanOfdmEvmMeasurement
	{
		#region Limits enumeration

		/// <summary>
		/// Each value is the position of a limit in MeasurementLimits, so this order must match the
		/// AddLimit calls in CreateLimits; reordering one without the other makes every accessor
		/// return the wrong limit.
		/// </summary>
		private enum ix80211aLimits
		{
			ixCentreFrequencyToleranceLimit,
			ixSymbolClockFrequencyToleranceLimit,
			ixCentreFrequencyLeakageLimit,
			ixEvmUpperLimit6Mbps,
			ixEvmUpperLimit9Mbps,
			ixEvmUpperLimit12Mbps,
			ixEvmUpperLimit18Mbps,
			ixEvmUpperLimit24Mbps,
			ixEvmUpperLimit36Mbps,
			ixEvmUpperLimit48Mbps,
			ixEvmUpperLimit54Mbps
		}

		#endregion

		/// <summary>
		/// Object that the eight EVM limits read and write; it stays null until ReadSettings or
		/// ApplySettings loads it, and the EVM lambdas dereference it only when they are called.
		/// </summary>
		[NonSerialized]
		private Wlan80211aEvmLimits mt8870xSrwEvmLimits;

		/// <summary>
		/// Name given to all four ConfigLimitsStd groups built in InitializeLimits.
		/// </summary>
		private readonly string limitsTabName = "802.11a";

		internal Wlan80211aEvmMeasurement()
		{
		}

		/// <summary>
		/// Limits are created before they are initialized because InitializeLimits indexes
		/// MeasurementLimits by enum value and needs all eleven entries present.
		/// </summary>
		internal Wlan80211aEvmMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
			: base(mt8870xSrw, segment)
		{
			CreateLimits();
			InitializeLimits();
		}

		[DoNotDisplay]
		[XmlIgnore]
		public string LimitsTabName
		{
			get { return limitsTabName; }
		}

		[DoNotDisplay]
		[XmlIgnore]
		public override MeasurementLimit CentreFrequencyToleranceLimit
		{
			get { return MeasurementLimits[(int)ix80211aLimits.ixCentreFrequencyToleranceLimit]; }
		}

		[DoNotDisplay]
		[XmlIgnore]
		public override MeasurementLimit SymbolClockFrequencyToleranceLimit
		{
			get { return MeasurementLimits[(int)ix80211aLimits.ixSymbolClockFrequencyToleranceLimit]; }
		}

		[DoNotDisplay]
		[XmlIgnore]
		public override MeasurementLimit CentreFrequencyLeakageLimit
		{
			get { return MeasurementLimits[(int)ix80211aLimits.ixCentreFrequencyLeakageLimit]; }
		}

		/// <summary>
		/// Starts from the 54 Mbps limit and replaces it with the one for the segment's data rate;
		/// a segment that is not an IWlanOfdmConfig, or a rate outside the eight cases, keeps the
		/// 54 Mbps limit. For example, TwelveMbps selects index 5, the sixth limit added.
		/// </summary>
		[DoNotDisplay]
		[XmlIgnore]
		public override MeasurementLimit EvmUpperLimit
		{
			get
			{
				var uppperLimit = MeasurementLimits[(int)ix80211aLimits.ixEvmUpperLimit54Mbps];
				var capturedSegment = Segment as IWlanOfdmConfig;
				if (capturedSegment != null)
				{
					switch (capturedSegment.ofdmDataRate)
					{
						case WlanOfdmDataRate.SixMbps:
							uppperLimit = MeasurementLimits[(int)ix80211aLimits.ixEvmUpperLimit6Mbps];
							break;
						case WlanOfdmDataRate.NineMbps:
							uppperLimit = MeasurementLimits[(int)ix80211aLimits.ixEvmUpperLimit9Mbps];
							break;
						case WlanOfdmDataRate.TwelveMbps:
							uppperLimit = MeasurementLimits[(int)ix80211aLimits.ixEvmUpperLimit12Mbps];
							break;
						case WlanOfdmDataRate.EighteenMbps:
							uppperLimit = MeasurementLimits[(int)ix80211aLimits.ixEvmUpperLimit18Mbps];
							break;
						case WlanOfdmDataRate.TwentyFourMbps:
							uppperLimit = MeasurementLimits[(int)ix80211aLimits.ixEvmUpperLimit24Mbps];
							break;
						case WlanOfdmDataRate.ThirtySixMbps:
							uppperLimit = MeasurementLimits[(int)ix80211aLimits.ixEvmUpperLimit36Mbps];
							break;
						case WlanOfdmDataRate.FortyEightMbps:
							uppperLimit = MeasurementLimits[(int)ix80211aLimits.ixEvmUpperLimit48Mbps];
							break;
						case WlanOfdmDataRate.FiftyFourMbps:
							uppperLimit = MeasurementLimits[(int)ix80211aLimits.ixEvmUpperLimit54Mbps];
							break;
					}
				}
				return uppperLimit;
			}
		}

		public override void ApplySettings(bool forceUpdate)
		{
			// Loads the cached EVM object on first use so the EVM lambdas have an object to act on
			// if they run during base.ApplySettings.
			if (mt8870xSrwEvmLimits == null)
			{
				mt8870xSrwEvmLimits = Mt8870xSrw.Config.SRWireless.Wlan80211a.EvmLimits;
			}
			// Read before base.ApplySettings runs, so the write-back below depends on the group's
			// state before that call.
			bool changed = evmLimitsConfigStd.Changed;

			base.ApplySettings(forceUpdate);

			// Assigns the cached object, with any values the EVM setters wrote, back to the
			// configuration's EvmLimits; the three frequency limits already write to the
			// configuration directly through their setters.
			if (changed || forceUpdate)
			{
				Mt8870xSrw.Config.SRWireless.Wlan80211a.EvmLimits = mt8870xSrwEvmLimits;
			}
			EnabledChanged = false;
		}

		public override void ReadSettings()
		{
			// Refreshed before base.ReadSettings so the EVM getters see the current configuration
			// if they run during that call.
			mt8870xSrwEvmLimits = Mt8870xSrw.Config.SRWireless.Wlan80211a.EvmLimits;
			base.ReadSettings();
			EnabledChanged = false;
		}

		/// <summary>
		/// Unlike the constructor, this does not call CreateLimits, so MeasurementLimits must
		/// already hold the eleven limits in enum order; InitializeLimits rebinds them and rebuilds
		/// the four groups.
		/// </summary>
		internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
		{
			base.Initialize(mt8870xSrw, segment);

			InitializeLimits();
		}

		#region Create and Initialize limits

		/// <summary>
		/// Adds the limits in the exact order of ix80211aLimits; a limit inserted here also needs
		/// an enum entry at the same position.
		/// </summary>
		private void CreateLimits()
		{
			AddLimit(new MeasurementLimit("Transmitter Center Frequency Tolerance", "+/-ppm"));
			AddLimit(new MeasurementLimit("Symbol Clock Frequency Tolerance", "+/-ppm"));
			AddLimit(new MeasurementLimit("Transmitter Center Frequency Leakage Upper Limit", "dB"));
			AddLimit(new MeasurementLimit("EVM Upper Limit (6Mbps)", "dB"));
			AddLimit(new MeasurementLimit("EVM Upper Limit (9Mbps)", "dB"));
			AddLimit(new MeasurementLimit("EVM Upper Limit (12Mbps)", "dB"));
			AddLimit(new MeasurementLimit("EVM Upper Limit (18Mbps)", "dB"));
			AddLimit(new MeasurementLimit("EVM Upper Limit (24Mbps)", "dB"));
			AddLimit(new MeasurementLimit("EVM Upper Limit (36Mbps)", "dB"));
			AddLimit(new MeasurementLimit("EVM Upper Limit (48Mbps)", "dB"));
			AddLimit(new MeasurementLimit("EVM Upper Limit (54Mbps)", "dB"));
		}

		/// <summary>
		/// Each getter and setter is a lambda evaluated at call time, so it follows later changes
		/// to Mt8870xSrw or to the cached EVM object rather than values present now.
		/// </summary>
		private void InitializeLimits()
		{
			MeasurementLimits[(int)ix80211aLimits.ixCentreFrequencyToleranceLimit].Initialize(
				1, () => Mt8870xSrw.Config.SRWireless.Wlan80211a.CenterFrequencyTolerance.Limit,
				x => Mt8870xSrw.Config.SRWireless.Wlan80211a.CenterFrequencyTolerance.Limit = x,
				1, 200.0, 0.0, 20.0);

			MeasurementLimits[(int)ix80211aLimits.ixSymbolClockFrequencyToleranceLimit].Initialize(
				1, () => Mt8870xSrw.Config.SRWireless.Wlan80211a.SymbolClockFrequencyTolerance.Limit,
				x => Mt8870xSrw.Config.SRWireless.Wlan80211a.SymbolClockFrequencyTolerance.Limit = x,
				1, 200.0, 0.0, 20.0);

			MeasurementLimits[(int)ix80211aLimits.ixCentreFrequencyLeakageLimit].Initialize(
				1, () => Mt8870xSrw.Config.SRWireless.Wlan80211a.CenterFrequencyLeakage.UpperLimit,
				x => Mt8870xSrw.Config.SRWireless.Wlan80211a.CenterFrequencyLeakage.UpperLimit = x,
				2, 100.0, -100.0, 2.0);

			// The EVM limits differ only in the last argument, which steps from -5 for 6 Mbps down
			// to -25 for 54 Mbps.
			MeasurementLimits[(int)ix80211aLimits.ixEvmUpperLimit6Mbps].Initialize(
				1, () => mt8870xSrwEvmLimits.UpperLimit6Mbps,
				x => mt8870xSrwEvmLimits.UpperLimit6Mbps = x,
				1, 100.0, -100.0, -5);

			MeasurementLimits[(int)ix80211aLimits.ixEvmUpperLimit9Mbps].Initialize(
				1, () => mt8870xSrwEvmLimits.UpperLimit9Mbps,
				x => mt8870xSrwEvmLimits.UpperLimit9Mbps = x,
				1, 100.0, -100.0, -8);

			MeasurementLimits[(int)ix80211aLimits.ixEvmUpperLimit12Mbps].Initialize(
				1, () => mt8870xSrwEvmLimits.UpperLimit12Mbps,
				x => mt8870xSrwEvmLimits.UpperLimit12Mbps = x,
				1, 100.0, -100.0, -10);

			MeasurementLimits[(int)ix80211aLimits.ixEvmUpperLimit18Mbps].Initialize(
				1, () => mt8870xSrwEvmLimits.UpperLimit18Mbps,
				x => mt8870xSrwEvmLimits.UpperLimit18Mbps = x,
				1, 100.0, -100.0, -13);

			MeasurementLimits[(int)ix80211aLimits.ixEvmUpperLimit24Mbps].Initialize(
				1, () => mt8870xSrwEvmLimits.UpperLimit24Mbps,
				x => mt8870xSrwEvmLimits.UpperLimit24Mbps = x,
				1, 100.0, -100.0, -16);

			MeasurementLimits[(int)ix80211aLimits.ixEvmUpperLimit36Mbps].Initialize(
				1, () => mt8870xSrwEvmLimits.UpperLimit36Mbps,
				x => mt8870xSrwEvmLimits.UpperLimit36Mbps = x,
				1, 100.0, -100.0, -19);

			MeasurementLimits[(int)ix80211aLimits.ixEvmUpperLimit48Mbps].Initialize(
				1, () => mt8870xSrwEvmLimits.UpperLimit48Mbps,
				x => mt8870xSrwEvmLimits.UpperLimit48Mbps = x,
				1, 100.0, -100.0, -22);

			MeasurementLimits[(int)ix80211aLimits.ixEvmUpperLimit54Mbps].Initialize(
				1, () => mt8870xSrwEvmLimits.UpperLimit54Mbps,
				x => mt8870xSrwEvmLimits.UpperLimit54Mbps = x,
				1, 100.0, -100.0, -25);

			// Each call builds new groups and replaces any from an earlier call; this group holds
			// the eight EVM limits in rising rate order, and ApplySettings checks its Changed
			// flag.
			evmLimitsConfigStd = new ConfigLimitsStd(limitsTabName, WirelessStandard.WLan_A, LimitBandwidth.TwentyMHz);
			evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211aLimits.ixEvmUpperLimit6Mbps]);
			evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211aLimits.ixEvmUpperLimit9Mbps]);
			evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211aLimits.ixEvmUpperLimit12Mbps]);
			evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211aLimits.ixEvmUpperLimit18Mbps]);
			evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211aLimits.ixEvmUpperLimit24Mbps]);
			evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211aLimits.ixEvmUpperLimit36Mbps]);
			evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211aLimits.ixEvmUpperLimit48Mbps]);
			evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211aLimits.ixEvmUpperLimit54Mbps]);

			// Each of the three frequency limits gets its own group with the same name, standard
			// and bandwidth.
			tcftLimitsConfigStd = new ConfigLimitsStd(limitsTabName, WirelessStandard.WLan_A, LimitBandwidth.TwentyMHz);
			tcftLimitsConfigStd.Add(MeasurementLimits[(int)ix80211aLimits.ixCentreFrequencyToleranceLimit]);

			scftLimitsConfigStd = new ConfigLimitsStd(limitsTabName, WirelessStandard.WLan_A, LimitBandwidth.TwentyMHz);
			scftLimitsConfigStd.Add(MeasurementLimits[(int)ix80211aLimits.ixSymbolClockFrequencyToleranceLimit]);

			tcflLimitsConfigStd = new ConfigLimitsStd(limitsTabName, WirelessStandard.WLan_A, LimitBandwidth.TwentyMHz);
			tcflLimitsConfigStd.Add(MeasurementLimits[(int)ix80211aLimits.ixCentreFrequencyLeakageLimit]);
		}

		#endregion
	}
}
