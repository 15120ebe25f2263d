/*
 * Holds the 802.11ac limit set for the EVM measurement. There are sixteen MeasurementLimit
 * entries: centre frequency tolerance, symbol clock tolerance, four bandwidth-specific centre
 * frequency leakage limits and ten per-MCS EVM limits. CreateLimits adds them in a fixed order
 * that the ix80211acLimits casts index into. InitializeLimits binds each entry to a getter and
 * setter: the tolerance limits go straight to driver config, while the leakage and EVM limits go
 * to cached TCFL and EVM objects. ReadSettings refreshes those caches from the driver, and
 * ApplySettings writes them back as whole objects when their groups report a change or an update
 * is forced. The leakage and EVM properties pick one entry from the segment's PPDU type or MCS
 * index.
 */
using System;
using System.Xml.Serialization;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    public partial class Wlan80211acEvmMeasurement : WlanOfdmEvmMeasurement
    {
		#region members
		/// <summary>
		/// Cached driver limit objects are not serialized; ApplySettings refetches them when null
		/// after deserialization.
		/// </summary>
		[NonSerialized]
		private SRWireless.Common.Wlan80211acEvmLimits mt8870xSrwEvmLimits = null;
		/// <summary>
		/// This follows the same refetch rule as the EVM cache and holds the four leakage limits
		/// between ReadSettings and ApplySettings.
		/// </summary>
		[NonSerialized]
		private SRWireless.Common.Wlan80211acTcflLimits mt8870xSrwTcflLimits = null;

		/// <summary>
		/// It is readonly, so every group built in InitializeLimits gets the same name however
		/// often that method runs.
		/// </summary>
		private readonly string limitsTabName = "802.11ac";
		#endregion

		#region constructors
		/// <summary>
		/// This constructor adds no limits, so MeasurementLimits must be filled before the indexed
		/// properties or InitializeLimits run.
		/// </summary>
		internal Wlan80211acEvmMeasurement() : base()
		{
		}

		/// <summary>
		/// CreateLimits must run before InitializeLimits, which indexes MeasurementLimits by the
		/// ix80211acLimits values.
		/// </summary>
		internal Wlan80211acEvmMeasurement(Driver.Srw.Mt8870xSrw mt8870xSrw, CaptureSegment segment) : 
			base(mt8870xSrw, segment)
		{
			CreateLimits();
			InitializeLimits();
		}
		#endregion

		#region properties
		/// <summary>
		/// XmlIgnore keeps this out of saved settings; the readonly field initializer supplies the
		/// value again on every new instance.
		/// </summary>
		[XmlIgnore]
		[Rendalor.SELNOVAN.CombiView.UI.DoNotDisplay]
		public string LimitsTabName
		{
			get { return limitsTabName; }
		}

		[Rendalor.SELNOVAN.CombiView.UI.DoNotDisplay]
		[XmlIgnore]
		public override MeasurementLimit CentreFrequencyToleranceLimit
		{
			// The index is fixed, because the tolerance limit does not vary with PPDU type or MCS.
			get { return MeasurementLimits[(int)ix80211acLimits.ixCentreFrequencyToleranceLimit]; }
		}

		[XmlIgnore]
		[Rendalor.SELNOVAN.CombiView.UI.DoNotDisplay]
		public override MeasurementLimit SymbolClockFrequencyToleranceLimit
		{
			get { return MeasurementLimits[(int)ix80211acLimits.ixSymbolClockFrequencyToleranceLimit]; }
		}

		[XmlIgnore]
		[Rendalor.SELNOVAN.CombiView.UI.DoNotDisplay]
		public override MeasurementLimit CentreFrequencyLeakageLimit
		{
			get
			{
				// Defaults to the 160MHz limit when the segment is not an IWlan80211acConfig or
				// the PPDU type matches no listed bandwidth.
				MeasurementLimit measurementLimit = MeasurementLimits[(int)ix80211acLimits.ixCentreFrequencyLeakageLimit160MHz];

				if (Segment is IWlan80211acConfig)
				{
					IWlan80211acConfig segment = Segment as IWlan80211acConfig;
					// For example, a segment reporting Ppdu40MHz returns the entry bound to
					// UpperLimit40MHzChannel. Any value outside the three listed cases falls
					// through to the default.
					switch (segment.acPpduType)
					{
						case SRWireless.Common.Wlan80211acPpduType.Ppdu20MHz:
							measurementLimit = MeasurementLimits[(int)ix80211acLimits.ixCentreFrequencyLeakageLimit20MHz];
							break;
						case SRWireless.Common.Wlan80211acPpduType.Ppdu40MHz:
							measurementLimit = MeasurementLimits[(int)ix80211acLimits.ixCentreFrequencyLeakageLimit40MHz];
							break;
						case SRWireless.Common.Wlan80211acPpduType.Ppdu80MHz:
							measurementLimit = MeasurementLimits[(int)ix80211acLimits.ixCentreFrequencyLeakageLimit80MHz];
							break;
						default:
							measurementLimit = MeasurementLimits[(int)ix80211acLimits.ixCentreFrequencyLeakageLimit160MHz];
							// This repeats the initial value, so a 160MHz or unlisted PPDU type
							// yields the same entry either way.
							break;
					}
				}

				return measurementLimit;
			}
		}

		[XmlIgnore]
		[Rendalor.SELNOVAN.CombiView.UI.DoNotDisplay]
		public override MeasurementLimit EvmUpperLimit
		{
			get
			{
				// Defaults to the MCS9 limit for non-802.11ac segments and for any index beyond
				// Mcs8.
				MeasurementLimit measurementLimit = MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs9];

				if (Segment is IWlan80211acConfig)
				{
					IWlan80211acConfig segment = Segment as IWlan80211acConfig;
					// For example, Mcs4 selects ixEvmUpperLimitMcs4, which InitializeEvmLimits
					// binds to mt8870xSrwEvmLimits.UpperLimitMcs4. The getter re-evaluates on
					// every read and raises no notification, so changing the segment's MCS
					// silently changes which limit is returned.
					switch (segment.acMcsIndex)
					{
						case SRWireless.Common.Wlan80211acMcsIndex.Mcs0:
							measurementLimit = MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs0];
							break;
						case SRWireless.Common.Wlan80211acMcsIndex.Mcs1:
							measurementLimit = MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs1];
							break;
						case SRWireless.Common.Wlan80211acMcsIndex.Mcs2:
							measurementLimit = MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs2];
							break;
						case SRWireless.Common.Wlan80211acMcsIndex.Mcs3:
							measurementLimit = MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs3];
							break;
						case SRWireless.Common.Wlan80211acMcsIndex.Mcs4:
							measurementLimit = MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs4];
							break;
						case SRWireless.Common.Wlan80211acMcsIndex.Mcs5:
							measurementLimit = MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs5];
							break;
						case SRWireless.Common.Wlan80211acMcsIndex.Mcs6:
							measurementLimit = MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs6];
							break;
						case SRWireless.Common.Wlan80211acMcsIndex.Mcs7:
							measurementLimit = MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs7];
							break;
						case SRWireless.Common.Wlan80211acMcsIndex.Mcs8:
							measurementLimit = MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs8];
							break;
						default:
							measurementLimit = MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs9];
							break;
					}
				}
				return measurementLimit;
			}
		}
		#endregion

		#region public methods
		public override void ApplySettings(bool forceUpdate)
		{
			// Fetched lazily because the fields are NonSerialized and null after deserialization.
			if (mt8870xSrwEvmLimits == null) { mt8870xSrwEvmLimits = Mt8870xSrw.Config.SRWireless.Wlan80211ac.EvmLimits; }
			if (mt8870xSrwTcflLimits == null) { mt8870xSrwTcflLimits = Mt8870xSrw.Config.SRWireless.Wlan80211ac.TcflLimits; }

			// Changed flags are captured before base.ApplySettings, which may clear them, so they
			// must be read first.
			bool evmLimitsChanged = evmLimitsConfigStd.Changed;
			bool tcflLimitsChanged = tcflLimitsConfigStd.Changed;

			// Base work runs between capturing the flags and pushing the cached objects, so it
			// finishes before the driver receives the new limit objects.
			base.ApplySettings(forceUpdate);

			// For example, with forceUpdate false and only one MCS entry edited, evmLimitsChanged
			// is true and tcflLimitsChanged is false, so only EvmLimits is written back.
			if (evmLimitsChanged || forceUpdate)
            {
				// Limit edits land on the cached objects through the Initialize setters; assigning
				// the object back pushes them to the driver.
				Mt8870xSrw.Config.SRWireless.Wlan80211ac.EvmLimits = mt8870xSrwEvmLimits;
			}

			// The TCFL push is decided separately from the EVM push. With forceUpdate true, both
			// objects are written even if neither group changed.
			if (tcflLimitsChanged || forceUpdate)
            {
				// Assigning the whole object sends all four leakage limits, even when only one of
				// them was edited.
				Mt8870xSrw.Config.SRWireless.Wlan80211ac.TcflLimits = mt8870xSrwTcflLimits;
			}

			// This is cleared after both pushes, as in ReadSettings, so the enable state just
			// applied is not treated as pending on the next call.
			EnabledChanged = false;
		}

		public override void ReadSettings()
		{
			// Refreshes the cached objects before base.ReadSettings so limit getters read the
			// current driver values.
			mt8870xSrwEvmLimits = Mt8870xSrw.Config.SRWireless.Wlan80211ac.EvmLimits;
			mt8870xSrwTcflLimits = Mt8870xSrw.Config.SRWireless.Wlan80211ac.TcflLimits;

			base.ReadSettings();

			// This is cleared last, so state loaded by base.ReadSettings is not sent back by the
			// next ApplySettings.
			EnabledChanged = false;
		}

		/// <summary>
		/// Used after deserialization to reattach the driver; limits already exist from
		/// serialization, so only InitializeLimits runs.
		/// </summary>
		internal override void Initialize(Driver.Srw.Mt8870xSrw mt8870xSrw, CaptureSegment segment)
		{
			// base.Initialize attaches the driver that the tolerance lambdas use whenever they
			// run. Initialize does not fetch the cached driver objects; the next ApplySettings or
			// ReadSettings fills them.
			base.Initialize(mt8870xSrw, segment);
			InitializeLimits();
		}
		#endregion

		#region private methods
		private void CreateLimits()
		{
			// The order is a contract: each AddLimit position must match its ix80211acLimits
			// value. Inserting or reordering an entry here shifts every later index used by the
			// properties and by InitializeLimits.
			AddLimit(new MeasurementLimit("Transmitter Center Frequency Tolerance", "+/-ppm"));
			AddLimit(new MeasurementLimit("Symbol Clock Frequency Tolerance", "+/-ppm"));
			AddLimit(new MeasurementLimit("Transmitter Center Frequency Leakage Upper Limit (20MHz)", "dB"));
			AddLimit(new MeasurementLimit("Transmitter Center Frequency Leakage Upper Limit (40MHz)", "dB"));
			AddLimit(new MeasurementLimit("Transmitter Center Frequency Leakage Upper Limit (80MHz)", "dB"));
			AddLimit(new MeasurementLimit("Transmitter Center Frequency Leakage Upper Limit (160MHz)", "dB"));
			AddLimit(new MeasurementLimit("EVM Upper Limit (MCS0)", "dB"));
			AddLimit(new MeasurementLimit("EVM Upper Limit (MCS1)", "dB"));
			AddLimit(new MeasurementLimit("EVM Upper Limit (MCS2)", "dB"));
			AddLimit(new MeasurementLimit("EVM Upper Limit (MCS3)", "dB"));
			AddLimit(new MeasurementLimit("EVM Upper Limit (MCS4)", "dB"));
			AddLimit(new MeasurementLimit("EVM Upper Limit (MCS5)", "dB"));
			AddLimit(new MeasurementLimit("EVM Upper Limit (MCS6)", "dB"));
			AddLimit(new MeasurementLimit("EVM Upper Limit (MCS7)", "dB"));
			AddLimit(new MeasurementLimit("EVM Upper Limit (MCS8)", "dB"));
			AddLimit(new MeasurementLimit("EVM Upper Limit (MCS9)", "dB"));
		}

        /// <summary>
        /// Rebinds all sixteen limits and rebuilds their groups. It runs from both the driver
        /// constructor and Initialize, so it must only bind existing entries and never add limits.
        /// </summary>
        private void InitializeLimits()
        {
            // The two tolerance limits read and write the driver config directly, unlike the
            // cached TCFL and EVM objects.
            MeasurementLimits[(int)ix80211acLimits.ixCentreFrequencyToleranceLimit].Initialize(1.0f,
                () => Mt8870xSrw.Config.SRWireless.Wlan80211ac.CenterFrequencyTolerance.Limit,
                x => Mt8870xSrw.Config.SRWireless.Wlan80211ac.CenterFrequencyTolerance.Limit = x,
                1, 200, 0, 20);
            MeasurementLimits[(int)ix80211acLimits.ixSymbolClockFrequencyToleranceLimit].Initialize(1.0f,
                () => Mt8870xSrw.Config.SRWireless.Wlan80211ac.SymbolClockFrequencyTolerance.Limit,
                x => Mt8870xSrw.Config.SRWireless.Wlan80211ac.SymbolClockFrequencyTolerance.Limit = x,
                1, 200, 0, 20);

            // Default leakage limits tighten as bandwidth doubles: -17.5, -20.6, -23.8 and -26.8
            // dB, each within -100 to 100.
            MeasurementLimits[(int)ix80211acLimits.ixCentreFrequencyLeakageLimit20MHz]
                .Initialize(1.0f, () => mt8870xSrwTcflLimits.UpperLimit20MHzChannel, x => mt8870xSrwTcflLimits.UpperLimit20MHzChannel = x, 2, 100, -100, -17.5);
            MeasurementLimits[(int)ix80211acLimits.ixCentreFrequencyLeakageLimit40MHz]
                .Initialize(1.0f, () => mt8870xSrwTcflLimits.UpperLimit40MHzChannel, x => mt8870xSrwTcflLimits.UpperLimit40MHzChannel = x, 2, 100, -100, -20.6);
            MeasurementLimits[(int)ix80211acLimits.ixCentreFrequencyLeakageLimit80MHz]
                .Initialize(1.0f, () => mt8870xSrwTcflLimits.UpperLimit80MHzChannel, x => mt8870xSrwTcflLimits.UpperLimit80MHzChannel = x, 2, 100, -100, -23.8);
            MeasurementLimits[(int)ix80211acLimits.ixCentreFrequencyLeakageLimit160MHz]
                .Initialize(1.0f, () => mt8870xSrwTcflLimits.UpperLimit160MHzChannel, x => mt8870xSrwTcflLimits.UpperLimit160MHzChannel = x, 2, 100, -100, -26.8);

            // Each ConfigLimitsStd groups limits under the 802.11ac tab; ApplySettings checks
            // Changed on the TCFL and EVM groups to decide what to send.
            tcftLimitsConfigStd = new ConfigLimitsStd(limitsTabName, SRWireless.Common.WirelessStandard.WLan_AC, SRWireless.Common.LimitBandwidth.None);
            tcftLimitsConfigStd.Add(MeasurementLimits[(int)ix80211acLimits.ixCentreFrequencyToleranceLimit]);

            scftLimitsConfigStd = new ConfigLimitsStd(limitsTabName, SRWireless.Common.WirelessStandard.WLan_AC, SRWireless.Common.LimitBandwidth.None);
            scftLimitsConfigStd.Add(MeasurementLimits[(int)ix80211acLimits.ixSymbolClockFrequencyToleranceLimit]);

            tcflLimitsConfigStd = new ConfigLimitsStd(limitsTabName, SRWireless.Common.WirelessStandard.WLan_AC, SRWireless.Common.LimitBandwidth.None);
            tcflLimitsConfigStd.Add(MeasurementLimits[(int)ix80211acLimits.ixCentreFrequencyLeakageLimit20MHz]);
            tcflLimitsConfigStd.Add(MeasurementLimits[(int)ix80211acLimits.ixCentreFrequencyLeakageLimit40MHz]);
            tcflLimitsConfigStd.Add(MeasurementLimits[(int)ix80211acLimits.ixCentreFrequencyLeakageLimit80MHz]);
            tcflLimitsConfigStd.Add(MeasurementLimits[(int)ix80211acLimits.ixCentreFrequencyLeakageLimit160MHz]);

            // This runs last and rebuilds evmLimitsConfigStd, which ApplySettings reads to compute
            // evmLimitsChanged.
            InitializeEvmLimits();
        }

        private void InitializeEvmLimits()
        {
            // The group is built before the limits are initialized; only references are added, so
            // order here does not affect values.
            evmLimitsConfigStd = new ConfigLimitsStd(limitsTabName, SRWireless.Common.WirelessStandard.WLan_AC, SRWireless.Common.LimitBandwidth.None);
            evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs0]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs1]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs2]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs3]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs4]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs5]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs6]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs7]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs8]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs9]);

            // Default EVM limits step down from -5 dB at MCS0 to -32 dB at MCS9, tighter for
            // denser modulation.
            MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs0]
                .Initialize(1.0f, () => mt8870xSrwEvmLimits.UpperLimitMcs0, x => mt8870xSrwEvmLimits.UpperLimitMcs0 = x, 1, 100, -100, -5);
            MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs1]
                .Initialize(1.0f, () => mt8870xSrwEvmLimits.UpperLimitMcs1, x => mt8870xSrwEvmLimits.UpperLimitMcs1 = x, 1, 100, -100, -10);
            MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs2]
                .Initialize(1.0f, () => mt8870xSrwEvmLimits.UpperLimitMcs2, x => mt8870xSrwEvmLimits.UpperLimitMcs2 = x, 1, 100, -100, -13);
            MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs3]
                .Initialize(1.0f, () => mt8870xSrwEvmLimits.UpperLimitMcs3, x => mt8870xSrwEvmLimits.UpperLimitMcs3 = x, 1, 100, -100, -16);
            MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs4]
                .Initialize(1.0f, () => mt8870xSrwEvmLimits.UpperLimitMcs4, x => mt8870xSrwEvmLimits.UpperLimitMcs4 = x, 1, 100, -100, -19);
            MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs5]
                .Initialize(1.0f, () => mt8870xSrwEvmLimits.UpperLimitMcs5, x => mt8870xSrwEvmLimits.UpperLimitMcs5 = x, 1, 100, -100, -22);
            MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs6]
                .Initialize(1.0f, () => mt8870xSrwEvmLimits.UpperLimitMcs6, x => mt8870xSrwEvmLimits.UpperLimitMcs6 = x, 1, 100, -100, -25);
            MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs7]
                .Initialize(1.0f, () => mt8870xSrwEvmLimits.UpperLimitMcs7, x => mt8870xSrwEvmLimits.UpperLimitMcs7 = x, 1, 100, -100, -27);
            MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs8]
                .Initialize(1.0f, () => mt8870xSrwEvmLimits.UpperLimitMcs8, x => mt8870xSrwEvmLimits.UpperLimitMcs8 = x, 1, 100, -100, -30);
            // MCS9 is also the entry EvmUpperLimit returns for non-802.11ac segments and for any
            // index past Mcs8, so this binding serves all of those cases.
            MeasurementLimits[(int)ix80211acLimits.ixEvmUpperLimitMcs9]
                .Initialize(1.0f, () => mt8870xSrwEvmLimits.UpperLimitMcs9, x => mt8870xSrwEvmLimits.UpperLimitMcs9 = x, 1, 100, -100, -32);
        }
		#endregion
	}
}
