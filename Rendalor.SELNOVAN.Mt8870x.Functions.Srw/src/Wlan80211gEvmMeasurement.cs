namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    using System;
    using CombiView.UI;
    using Mt8870x.Driver.Srw;
    using SRWireless.Common;

    /// <summary>
    /// This class defines the 802.11g limits settings.
    /// </summary>
    public class Wlan80211gEvmMeasurement : WlanOfdmEvmMeasurement
    {
        /// <summary>
        /// These values index MeasurementLimits directly, so this order must match the AddLimit
        /// order in CreateLimits.
        /// </summary>
        private enum ix80211gLimits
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

        /// <summary>
        /// Gets the name of the tab where this measurement's limits will be shown.
        /// </summary>
        private string limitsTabName = "802.11g";

        /// <summary>
        /// We use this to store "working" EvmLimits while user
        /// either commits or reverts changes. At any point calling
        /// <see cref="ApplySettings()"/> will commit the limits while calling
        /// <see cref="Rendalor.SELNOVAN.CombiView.UI.UISegment.ReadSettings()"/>
        /// will refresh the limits.
        /// </summary>
        [NonSerialized]
        private Wlan80211gEvmLimits mt8870xSrwEvmLimits;

        /// <summary>
        /// Initialises a new instance of the <see cref="Wlan80211gEvmMeasurement"/> class.
        /// This constructor is used by the standard serialiser to create an uninitialised instance.
        /// </summary>
        internal Wlan80211gEvmMeasurement()
        {
        }

        /// <summary>
        /// CreateLimits has to fill MeasurementLimits before InitializeLimits indexes into it.
        /// </summary>
        internal Wlan80211gEvmMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
            : base(mt8870xSrw, segment)
        {
            CreateLimits();
            this.InitializeLimits();
        }

        /// <summary>
        /// Gets the name of the tab where this measurement's limits will be shown.
        /// </summary>
        [DoNotDisplay]
        [System.Xml.Serialization.XmlIgnore]
        public string LimitsTabName
        {
            get { return this.limitsTabName; }
        }

        /// <summary>
        /// Gets the limit to display for the centre frequency tolerance.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [DoNotDisplay]
        public override MeasurementLimit CentreFrequencyToleranceLimit
        {
            get
            {
                return this.MeasurementLimits[(int)ix80211gLimits.ixCentreFrequencyToleranceLimit];
            }
        }

        /// <summary>
        /// Gets the limit to display for the symbol clock frequency tolerance.
        /// </summary>
        [DoNotDisplay]
        [System.Xml.Serialization.XmlIgnore]
        public override MeasurementLimit SymbolClockFrequencyToleranceLimit
        {
            get
            {
                return this.MeasurementLimits[(int)ix80211gLimits.ixSymbolClockFrequencyToleranceLimit];
            }
        }

        /// <summary>
        /// Gets the limit to display for the centre frequency leakage.
        /// </summary>
        [DoNotDisplay]
        [System.Xml.Serialization.XmlIgnore]
        public override MeasurementLimit CentreFrequencyLeakageLimit
        {
            get
            {
                return this.MeasurementLimits[(int)ix80211gLimits.ixCentreFrequencyLeakageLimit];
            }
        }

        /// <summary>
        /// Gets the limit to display for the EVM.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [DoNotDisplay]
        public override MeasurementLimit EvmUpperLimit
        {
            get
            {
                // Segments without an OFDM config, and data rates not listed below, both use the
                // 54 Mbps limit. The switch has no default branch, so unmatched rates keep this
                // initial value.
                var evmLimit = this.MeasurementLimits[(int)ix80211gLimits.ixEvmUpperLimit54Mbps];

                if (this.Segment is IWlanOfdmConfig)
                {
                    var config = this.Segment as IWlanOfdmConfig;
                    switch (config.ofdmDataRate)
                    {
                        case WlanOfdmDataRate.SixMbps: 
                            evmLimit = this.MeasurementLimits[(int)ix80211gLimits.ixEvmUpperLimit6Mbps];
                            break;
                        case WlanOfdmDataRate.NineMbps:
                            evmLimit = this.MeasurementLimits[(int)ix80211gLimits.ixEvmUpperLimit9Mbps];
                            break;
                        case WlanOfdmDataRate.TwelveMbps:
                            evmLimit = this.MeasurementLimits[(int)ix80211gLimits.ixEvmUpperLimit12Mbps];
                            break;
                        case WlanOfdmDataRate.EighteenMbps:
                            evmLimit = this.MeasurementLimits[(int)ix80211gLimits.ixEvmUpperLimit18Mbps];
                            break;
                        case WlanOfdmDataRate.TwentyFourMbps:
                            evmLimit = this.MeasurementLimits[(int)ix80211gLimits.ixEvmUpperLimit24Mbps];
                            break;
                        case WlanOfdmDataRate.ThirtySixMbps:
                            evmLimit = this.MeasurementLimits[(int)ix80211gLimits.ixEvmUpperLimit36Mbps];
                            break;
                        case WlanOfdmDataRate.FortyEightMbps:
                            evmLimit = this.MeasurementLimits[(int)ix80211gLimits.ixEvmUpperLimit48Mbps];
                            break;
                        case WlanOfdmDataRate.FiftyFourMbps: 
                            evmLimit = this.MeasurementLimits[(int)ix80211gLimits.ixEvmUpperLimit54Mbps];
                            break;
                    }
                }

                return evmLimit;
            }
        }

        /// <summary>
        /// Sends all limit changes to the device.
        /// </summary>
        /// <param name="forceUpdate">Switch to force the measurement's limit settings to be (re)sent to the device regardless.</param>
        public override void ApplySettings(bool forceUpdate)
        {
            // save limits in case user hits cancel
            if (this.mt8870xSrwEvmLimits == null)
            {
                // Only the EVM limits use a working copy here; the other 802.11g limits read from
                // and write to the driver config directly through their callbacks, so no pending
                // copy is kept for them.
                this.mt8870xSrwEvmLimits = this.Mt8870xSrw.Config.SRWireless.Wlan80211g.EvmLimits;
            }

            // Captured before base.ApplySettings, which runs first and uses the callbacks to write
            // edited values into the working object.
            bool evmUpperLimitChanged = this.evmLimitsConfigStd.Changed;
            base.ApplySettings(forceUpdate);

            // Assigning the whole object sends all eight data-rate limits to the device at once.
            if (evmUpperLimitChanged || forceUpdate)
            {
                // Send to device...for 80211g you need to write all 
                // limits, as the device does not use Limit Object to 
                // configure its limits.
                this.Mt8870xSrw.Config.SRWireless.Wlan80211g.EvmLimits = this.mt8870xSrwEvmLimits;
            }

            this.EnabledChanged = false;
        }

        /// <summary>
        /// Retrieves all limit settings from the device and loads the properties in the GUI.
        /// </summary>
        public override void ReadSettings()
        {
            // Discards uncommitted EVM edits before base.ReadSettings reloads the GUI through the
            // getters.
            this.mt8870xSrwEvmLimits = this.Mt8870xSrw.Config.SRWireless.Wlan80211g.EvmLimits;
            base.ReadSettings();
            this.EnabledChanged = false;
        }

        /// <summary>
        /// Does not call CreateLimits, so the eleven limits must already be in MeasurementLimits
        /// before this runs.
        /// </summary>
        internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            base.Initialize(mt8870xSrw, segment);
            this.InitializeLimits();
        }

        /// <summary>
        /// Creates all the limit settings - currently no safety checking is done
        /// to verify there are the right number of limits for the corresponding
        /// enum index - for the limits to appear correctly in the GUI the enum index
        /// and the order that they are added below must match i.e. Centre Frequency
        /// Tolerance is added before EVM Upper Limit.
        /// </summary>
        private void CreateLimits()
        {
            this.AddLimit(new MeasurementLimit("Transmitter Center Frequency Tolerance", "+/-ppm"));
            this.AddLimit(new MeasurementLimit("Symbol Clock Frequency Tolerance", "+/-ppm"));
            this.AddLimit(new MeasurementLimit("Transmitter Center Frequency Leakage Upper Limit", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (6Mbps)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (9Mbps)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (12Mbps)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (18Mbps)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (24Mbps)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (36Mbps)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (48Mbps)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (54Mbps)", "dB"));
        }

        /// <summary>
        /// Initializes the limits using the limit defined in the combiview.Wlan80211gLimits class - 
        /// the callback functions use the members declared at the top of this class 
        /// i.e. mt8870xSrwEvmLimits. This class is also used to initialize the limit objects used for
        /// the test plan segments.
        /// </summary>
        private void InitializeLimits()
        {
            // Unlike the EVM limits, these callbacks go straight to the driver configuration, so a
            // setter call changes the config immediately and the value does not wait for
            // ApplySettings.
            this.MeasurementLimits[(int)ix80211gLimits.ixCentreFrequencyToleranceLimit].Initialize(
                1,
                () => this.Mt8870xSrw.Config.SRWireless.Wlan80211g.CenterFrequencyTolerance.Limit,
                (x) => this.Mt8870xSrw.Config.SRWireless.Wlan80211g.CenterFrequencyTolerance.Limit = x,
                1,
                200,
                0,
                25);

            this.MeasurementLimits[(int)ix80211gLimits.ixSymbolClockFrequencyToleranceLimit].Initialize(
                1,
                () => this.Mt8870xSrw.Config.SRWireless.Wlan80211g.SymbolClockFrequencyTolerance.Limit,
                (x) => this.Mt8870xSrw.Config.SRWireless.Wlan80211g.SymbolClockFrequencyTolerance.Limit = x,
                1,
                200,
                0,
                25);

            // The default here is +2 dB, compared with the negative defaults used by the 802.11n
            // leakage limits.
            this.MeasurementLimits[(int)ix80211gLimits.ixCentreFrequencyLeakageLimit].Initialize(
                1,
                () => this.Mt8870xSrw.Config.SRWireless.Wlan80211g.CenterFrequencyLeakage.UpperLimit,
                (x) => this.Mt8870xSrw.Config.SRWireless.Wlan80211g.CenterFrequencyLeakage.UpperLimit = x,
                2,
                100,
                -100,
                2);

            // The defaults tighten as the data rate rises, from -5 dB at 6 Mbps to -25 dB at 54
            // Mbps.
            this.MeasurementLimits[(int)ix80211gLimits.ixEvmUpperLimit6Mbps].Initialize(
                1,
                () => this.mt8870xSrwEvmLimits.UpperLimit6Mbps,
                (x) => this.mt8870xSrwEvmLimits.UpperLimit6Mbps = x,
                1,
                100,
                -100,
                -5);

            this.MeasurementLimits[(int)ix80211gLimits.ixEvmUpperLimit9Mbps].Initialize(
                1,
                () => this.mt8870xSrwEvmLimits.UpperLimit9Mbps,
                (x) => this.mt8870xSrwEvmLimits.UpperLimit9Mbps = x,
                1,
                100,
                -100,
                -8);

            this.MeasurementLimits[(int)ix80211gLimits.ixEvmUpperLimit12Mbps].Initialize(
                1,
                () => this.mt8870xSrwEvmLimits.UpperLimit12Mbps,
                (x) => this.mt8870xSrwEvmLimits.UpperLimit12Mbps = x,
                1,
                100,
                -100,
                -10);

            this.MeasurementLimits[(int)ix80211gLimits.ixEvmUpperLimit18Mbps].Initialize(
                1,
                () => this.mt8870xSrwEvmLimits.UpperLimit18Mbps,
                (x) => this.mt8870xSrwEvmLimits.UpperLimit18Mbps = x,
                1,
                100,
                -100,
                -13);

            this.MeasurementLimits[(int)ix80211gLimits.ixEvmUpperLimit24Mbps].Initialize(
                1,
                () => this.mt8870xSrwEvmLimits.UpperLimit24Mbps,
                (x) => this.mt8870xSrwEvmLimits.UpperLimit24Mbps = x,
                1,
                100,
                -100,
                -16);

            this.MeasurementLimits[(int)ix80211gLimits.ixEvmUpperLimit36Mbps].Initialize(
                1,
                () => this.mt8870xSrwEvmLimits.UpperLimit36Mbps,
                (x) => this.mt8870xSrwEvmLimits.UpperLimit36Mbps = x,
                1,
                100,
                -100,
                -19);
        
            this.MeasurementLimits[(int)ix80211gLimits.ixEvmUpperLimit48Mbps].Initialize(
                1,
                () => this.mt8870xSrwEvmLimits.UpperLimit48Mbps,
                (x) => this.mt8870xSrwEvmLimits.UpperLimit48Mbps = x,
                1,
                100,
                -100,
                -22);

            this.MeasurementLimits[(int)ix80211gLimits.ixEvmUpperLimit54Mbps].Initialize(
                1,
                () => this.mt8870xSrwEvmLimits.UpperLimit54Mbps,
                (x) => this.mt8870xSrwEvmLimits.UpperLimit54Mbps = x,
                1,
                100,
                -100,
                -25);
                
            // 80211g evm limits
            this.evmLimitsConfigStd = new ConfigLimitsStd(this.limitsTabName, WirelessStandard.WLan_G, LimitBandwidth.None);
            this.evmLimitsConfigStd.Add(this.MeasurementLimits[(int)ix80211gLimits.ixEvmUpperLimit6Mbps]);
            this.evmLimitsConfigStd.Add(this.MeasurementLimits[(int)ix80211gLimits.ixEvmUpperLimit9Mbps]);
            this.evmLimitsConfigStd.Add(this.MeasurementLimits[(int)ix80211gLimits.ixEvmUpperLimit12Mbps]);
            this.evmLimitsConfigStd.Add(this.MeasurementLimits[(int)ix80211gLimits.ixEvmUpperLimit18Mbps]);
            this.evmLimitsConfigStd.Add(this.MeasurementLimits[(int)ix80211gLimits.ixEvmUpperLimit24Mbps]);
            this.evmLimitsConfigStd.Add(this.MeasurementLimits[(int)ix80211gLimits.ixEvmUpperLimit36Mbps]);
            this.evmLimitsConfigStd.Add(this.MeasurementLimits[(int)ix80211gLimits.ixEvmUpperLimit48Mbps]);
            this.evmLimitsConfigStd.Add(this.MeasurementLimits[(int)ix80211gLimits.ixEvmUpperLimit54Mbps]);

            // legacy tests - these limits do not have config limits set for each data rate
            this.tcftLimitsConfigStd = new ConfigLimitsStd(this.limitsTabName, WirelessStandard.WLan_G, LimitBandwidth.None);
            this.tcftLimitsConfigStd.Add(this.MeasurementLimits[(int)ix80211gLimits.ixCentreFrequencyToleranceLimit]);
            
            this.scftLimitsConfigStd = new ConfigLimitsStd(this.limitsTabName, WirelessStandard.WLan_G, LimitBandwidth.None);
            this.scftLimitsConfigStd.Add(this.MeasurementLimits[(int)ix80211gLimits.ixSymbolClockFrequencyToleranceLimit]);

            this.tcflLimitsConfigStd = new ConfigLimitsStd(this.limitsTabName, WirelessStandard.WLan_G, LimitBandwidth.None);
            this.tcflLimitsConfigStd.Add(this.MeasurementLimits[(int)ix80211gLimits.ixCentreFrequencyLeakageLimit]);
        }
    }
}
