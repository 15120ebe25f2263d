namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    using System;
    using CombiView.UI;
    using Mt8870x.Driver.Srw;
    using SRWireless.Common;

    /// <summary>
    /// This class defines the 802.11n limits settings.
    /// </summary>
    public class Wlan80211nEvmMeasurement : WlanOfdmEvmMeasurement
    {
        /// <summary>
        /// Each member's value is an index into MeasurementLimits, so the declaration order here
        /// must match the order of the AddLimit calls in CreateLimits; inserting or reordering a
        /// member without moving its AddLimit call makes every later getter return the wrong limit.
        /// </summary>
        private enum ix80211nLimits
        {
            ixCentreFrequencyToleranceLimit2pt4GHz,
            ixCentreFrequencyToleranceLimit5GHz,
            ixSymbolClockFrequencyToleranceLimit2pt4GHz,
            ixSymbolClockFrequencyToleranceLimit5GHz,
            ixCentreFrequencyLeakageLimit20MHz,
            ixCentreFrequencyLeakageLimit40MHz,
            ixCentreFrequencyLeakageLimitOther,
            ixEvmUpperLimitMcs0,
            ixEvmUpperLimitMcs1,
            ixEvmUpperLimitMcs2,
            ixEvmUpperLimitMcs3,
            ixEvmUpperLimitMcs4,
            ixEvmUpperLimitMcs5,
            ixEvmUpperLimitMcs6,
            ixEvmUpperLimitMcs7,
            ixEvmUpperLimitMcs32
        }

        /// <summary>
        /// Switch frequency to determine which limits to use.
        /// </summary>
        private const double BandChangeFrequency = 4000;

        /// <summary>
        /// Gets the name of the tab where this measurement's limits will be shown.
        /// </summary>
        private string limitsTabName = "802.11n";

        /// <summary>
        /// We use this to store "working" EvmLimits while user
        /// either commits or reverts changes. At any point calling
        /// <see cref="ApplySettings()"/> will commit the limits while calling
        /// <see cref="Rendalor.SELNOVAN.CombiView.UI.UISegment.ReadSettings()"/>
        /// will refresh the limits.
        /// </summary>
        [NonSerialized]
        private Wlan80211nEvmLimits mt8870xSrwEvmLimits;

        /// <summary>
        /// We use this to store "working" TcftLimits while user
        /// either commits or reverts changes. At any point calling
        /// <see cref="ApplySettings()"/> will commit the limits while calling
        /// <see cref="Rendalor.SELNOVAN.CombiView.UI.UISegment.ReadSettings()"/>
        /// will refresh the limits.
        /// </summary>
        [NonSerialized]
        private Wlan80211nTcftLimits tcftLimits;

        /// <summary>
        /// We use this to store "working" ScftLimits while user
        /// either commits or reverts changes. At any point calling
        /// <see cref="ApplySettings()"/> will commit the limits while calling
        /// <see cref="Rendalor.SELNOVAN.CombiView.UI.UISegment.ReadSettings()"/>
        /// will refresh the limits.
        /// </summary>
        [NonSerialized]
        private Wlan80211nScftLimits scftLimits;

        /// <summary>
        /// We use this to store "working" TcflLimits while user
        /// either commits or reverts changes. At any point calling
        /// <see cref="ApplySettings()"/> will commit the limits while calling
        /// <see cref="Rendalor.SELNOVAN.CombiView.UI.UISegment.ReadSettings()"/>
        /// will refresh the limits.
        /// </summary>
        [NonSerialized]
        private Wlan80211nTcflLimits tcflLimits;

        /// <summary>
        /// Initialises a new instance of the <see cref="Wlan80211nEvmMeasurement"/> class.
        /// This constructor is used by the standard serialiser to create an uninitialised instance.
        /// </summary>
        internal Wlan80211nEvmMeasurement()
        {
        }

        /// <summary>
        /// CreateLimits must run before InitializeLimits, because InitializeLimits indexes
        /// MeasurementLimits by enum value and would fail on an empty list.
        /// </summary>
        internal Wlan80211nEvmMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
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
            // Segments below 4000 MHz take the 2.4 GHz limit and all others the 5 GHz limit, so
            // 2412 MHz reads index 0 and 5180 MHz reads index 1; exactly 4000 MHz counts as 5 GHz.
            get
            {
                if (this.Segment.FrequencyMHz < BandChangeFrequency)
                {
                    // 2g4 freq limit
                    return this.MeasurementLimits[(int)ix80211nLimits.ixCentreFrequencyToleranceLimit2pt4GHz];
                }

                // 5gh limit
                return this.MeasurementLimits[(int)ix80211nLimits.ixCentreFrequencyToleranceLimit5GHz];
            }
        }

        /// <summary>
        /// Gets the limit to display for the symbol clock frequency tolerance.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [DoNotDisplay]
        public override MeasurementLimit SymbolClockFrequencyToleranceLimit
        {
            // Uses the same 4000 MHz split as CentreFrequencyToleranceLimit, so 4000 MHz and above
            // reads the 5 GHz symbol clock limit.
            get
            {
                if (this.Segment.FrequencyMHz < BandChangeFrequency)
                {
                    // 2g4 freq limit
                    return this.MeasurementLimits[(int)ix80211nLimits.ixSymbolClockFrequencyToleranceLimit2pt4GHz];
                }

                // 5gh limit
                return this.MeasurementLimits[(int)ix80211nLimits.ixSymbolClockFrequencyToleranceLimit5GHz];
            }
        }

        /// <summary>
        /// Gets the limit to display for the centre frequency leakage.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        [DoNotDisplay]
        public override MeasurementLimit CentreFrequencyLeakageLimit
        {
            get
            {
                // A segment that is not an IWlan80211nConfig falls back to the 40 MHz leakage
                // limit, while a configured segment with an unlisted PPDU type gets the "Other"
                // limit instead.
                var cfLeakageLimit = this.MeasurementLimits[(int)ix80211nLimits.ixCentreFrequencyLeakageLimit40MHz];

                if (this.Segment is IWlan80211nConfig)
                {
                    var config = this.Segment as IWlan80211nConfig;
                    switch (config.nPpduType)
                    {
                        case Wlan80211nPpduType.Ppdu20MHz:
                            cfLeakageLimit = this.MeasurementLimits[(int)ix80211nLimits.ixCentreFrequencyLeakageLimit20MHz];
                            break;
                        case Wlan80211nPpduType.Ppdu40MHz:
                            cfLeakageLimit = this.MeasurementLimits[(int)ix80211nLimits.ixCentreFrequencyLeakageLimit40MHz];
                            break;
                        // Every PPDU type other than Ht20Mhz and Ht40Mhz lands here and reads the
                        // "Other" limit, which is backed by UpperLimit20MHzChannelUpperLower.
                        default:
                            cfLeakageLimit = this.MeasurementLimits[(int)ix80211nLimits.ixCentreFrequencyLeakageLimitOther];
                            break;
                    }
                }

                return cfLeakageLimit;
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
                // MCS32 is both the fallback for segments without an 802.11n config and the
                // default for any MCS index not listed below.
                var evmLimit = this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs32];

                if (this.Segment is IWlan80211nConfig)
                {
                    var config = this.Segment as IWlan80211nConfig;
                    switch (config.nMcsIndex)
                    {
                        case Wlan80211nMcsIndex.Mcs0:
                            evmLimit = this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs0];
                            break;
                        case Wlan80211nMcsIndex.Mcs1:
                            evmLimit = this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs1];
                            break;
                        case Wlan80211nMcsIndex.Mcs2:
                            evmLimit = this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs2];
                            break;
                        case Wlan80211nMcsIndex.Mcs3:
                            evmLimit = this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs3];
                            break;
                        case Wlan80211nMcsIndex.Mcs4:
                            evmLimit = this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs4];
                            break;
                        case Wlan80211nMcsIndex.Mcs5:
                            evmLimit = this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs5];
                            break;
                        case Wlan80211nMcsIndex.Mcs6:
                            evmLimit = this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs6];
                            break;
                        case Wlan80211nMcsIndex.Mcs7:
                            evmLimit = this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs7];
                            break;
                        // Only the MCS 0 to 7 enum members are matched; any other index value
                        // reaches this branch and uses the MCS32 limit, even though the MCS32
                        // limit's label suggests the higher indices share the MCS 0 to 7 limits.
                        default:
                            evmLimit = this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs32];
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
                // These lazy reads make sure the limit getters and setters have a backing object
                // before the base class applies values through them; after ReadSettings has run,
                // the existing working copies are kept.
                this.mt8870xSrwEvmLimits = this.Mt8870xSrw.Config.SRWireless.Wlan80211n.EvmLimits;
            }

            if (this.tcftLimits == null)
            {
                this.tcftLimits = this.Mt8870xSrw.Config.SRWireless.Wlan80211n.TcftLimits;
            }

            if (this.scftLimits == null)
            {
                this.scftLimits = this.Mt8870xSrw.Config.SRWireless.Wlan80211n.ScftLimits;
            }

            if (this.tcflLimits == null)
            {
                this.tcflLimits = this.Mt8870xSrw.Config.SRWireless.Wlan80211n.TcflLimits;
            }
            
            // The Changed flags are captured before base.ApplySettings, because the flags decide
            // which device writes happen after that call returns.
            bool evmUpperLimitChanged = this.evmLimitsConfigStd.Changed;
            bool tcftUpperLimitChanged = this.tcftLimitsConfigStd.Changed;
            bool scftUpperLimitChanged = this.scftLimitsConfigStd.Changed;
            bool tcflUpperLimitChanged = this.tcflLimitsConfigStd.Changed;

            // Base processing runs before the device writes, so values set through the limit
            // callbacks are already in the working objects when those objects are assigned back
            // below.
            base.ApplySettings(forceUpdate);

            // The whole limits object is written back in one assignment, so the device receives
            // all MCS limits together even when only one of them was edited.
            if (evmUpperLimitChanged || forceUpdate)
            {
                // Send to device...for 80211n you need to write all 
                // limits, as the device does not use Limit Object to 
                // configure its limits.
                this.Mt8870xSrw.Config.SRWireless.Wlan80211n.EvmLimits = this.mt8870xSrwEvmLimits;
            }

            if (tcftUpperLimitChanged || forceUpdate)
            {
                // Send to device...for 80211n you need to write all 
                // limits, as the device does not use Limit Object to 
                // configure its limits.
                this.Mt8870xSrw.Config.SRWireless.Wlan80211n.TcftLimits = this.tcftLimits;
            }

            if (scftUpperLimitChanged || forceUpdate)
            {
                // Send to device...for 80211n you need to write all 
                // limits, as the device does not use Limit Object to 
                // configure its limits.
                this.Mt8870xSrw.Config.SRWireless.Wlan80211n.ScftLimits = this.scftLimits;
            }

            if (tcflUpperLimitChanged || forceUpdate)
            {
                // Send to device...for 80211n you need to write all 
                // limits, as the device does not use Limit Object to 
                // configure its limits.
                this.Mt8870xSrw.Config.SRWireless.Wlan80211n.TcflLimits = this.tcflLimits;
            }

            // Cleared after every write so the next apply only sends what changes from now on.
            this.EnabledChanged = false;
        }

        /// <summary>
        /// Retrieves all limit settings from the device and loads the properties in the GUI.
        /// </summary>
        public override void ReadSettings()
        {
            // Replacing the working objects throws away any uncommitted edits, and
            // base.ReadSettings then reloads the GUI values through the getters, which now read
            // the fresh objects.
            this.mt8870xSrwEvmLimits = this.Mt8870xSrw.Config.SRWireless.Wlan80211n.EvmLimits;
            this.tcftLimits = this.Mt8870xSrw.Config.SRWireless.Wlan80211n.TcftLimits;
            this.scftLimits = this.Mt8870xSrw.Config.SRWireless.Wlan80211n.ScftLimits;
            this.tcflLimits = this.Mt8870xSrw.Config.SRWireless.Wlan80211n.TcflLimits;
                
            base.ReadSettings();

            this.EnabledChanged = false;
        }

        /// <summary>
        /// Rebuilds the callbacks and ConfigLimitsStd groups after the base has set the driver and
        /// segment, for example on an instance made by the parameterless serialiser constructor. It
        /// does not call CreateLimits, so MeasurementLimits must already hold all sixteen entries.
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
            this.AddLimit(new MeasurementLimit("Transmitter Center Frequency Tolerance (2.4GHz)", "+/-ppm"));
            this.AddLimit(new MeasurementLimit("Transmitter Center Frequency Tolerance (5GHz)", "+/-ppm"));
            this.AddLimit(new MeasurementLimit("Symbol Clock Frequency Tolerance (2.4GHz)", "+/-ppm"));
            this.AddLimit(new MeasurementLimit("Symbol Clock Frequency Tolerance (5GHz)", "+/-ppm"));
            this.AddLimit(new MeasurementLimit("Transmitter Center Frequency Leakage Upper Limit (20MHz)", "dB"));
            this.AddLimit(new MeasurementLimit("Transmitter Center Frequency Leakage Upper Limit (40MHz)", "dB"));
            this.AddLimit(new MeasurementLimit("Transmitter Center Frequency Leakage Upper Limit (Other)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS0,8,16,24)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS1,9,17,25)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS2,10,18,26)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS3,11,19,27)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS4,12,20,28)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS5,13,21,29)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS6,14,22,30)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS7,15,23,31)", "dB"));
            this.AddLimit(new MeasurementLimit("EVM Upper Limit (MCS32)", "dB"));
        }

        /// <summary>
        /// Initializes the limits using the limit defined in the combiview.Wlan80211nLimits class - 
        /// the callback functions use the members declared at the top of this class 
        /// i.e. mt8870xSrwEvmLimits and tcftLimits. This class is also used to initialize the limit objects used for
        /// the test plan segments.
        /// </summary>
        private void InitializeLimits()
        {
            // The getter and setter lambdas capture the field, not the current object, so they
            // follow whatever tcftLimits later holds after ReadSettings or ApplySettings. They
            // dereference it when called, so the field must be set before the getter or setter is
            // used.
            this.MeasurementLimits[(int)ix80211nLimits.ixCentreFrequencyToleranceLimit2pt4GHz].Initialize(
                1,
                () => this.tcftLimits.UpperLimit2pt4GHz,
                (x) => this.tcftLimits.UpperLimit2pt4GHz = x,
                1,
                200,
                0,
                25);

            this.MeasurementLimits[(int)ix80211nLimits.ixCentreFrequencyToleranceLimit5GHz].Initialize(
                1,
                () => this.tcftLimits.UpperLimit5GHz,
                (x) => this.tcftLimits.UpperLimit5GHz = x,
                1,
                200,
                0,
                20);

            this.MeasurementLimits[(int)ix80211nLimits.ixSymbolClockFrequencyToleranceLimit2pt4GHz].Initialize(
                1,
                () => this.scftLimits.UpperLimit2pt4GHz,
                (x) => this.scftLimits.UpperLimit2pt4GHz = x,
                1,
                200,
                0,
                25);

            this.MeasurementLimits[(int)ix80211nLimits.ixSymbolClockFrequencyToleranceLimit5GHz].Initialize(
                1,
                () => this.scftLimits.UpperLimit5GHz,
                (x) => this.scftLimits.UpperLimit5GHz = x,
                1,
                200,
                0,
                20);

            // Leakage limits use 2 where the tolerance limits use 1, and they accept values from
            // -100 to 100 instead of 0 to 200.
            this.MeasurementLimits[(int)ix80211nLimits.ixCentreFrequencyLeakageLimit20MHz].Initialize(
                1,
                () => this.tcflLimits.UpperLimit20MHzChannel,
                (x) => this.tcflLimits.UpperLimit20MHzChannel = x,
                2,
                100,
                -100,
                -15);

            this.MeasurementLimits[(int)ix80211nLimits.ixCentreFrequencyLeakageLimit40MHz].Initialize(
                1,
                () => this.tcflLimits.UpperLimit40MHzChannel,
                (x) => this.tcflLimits.UpperLimit40MHzChannel = x,
                2,
                100,
                -100,
                -20);

            this.MeasurementLimits[(int)ix80211nLimits.ixCentreFrequencyLeakageLimitOther].Initialize(
                1,
                () => this.tcflLimits.UpperLimit20MHzChannelUpperLower,
                (x) => this.tcflLimits.UpperLimit20MHzChannelUpperLower = x,
                2,
                100,
                -100,
                -17);

            // band change limits for the centre frequency tolerance limit
            this.tcftLimitsConfigStd = new ConfigLimitsStd(this.limitsTabName, WirelessStandard.WLan_N, LimitBandwidth.None);
            // Each ConfigLimitsStd groups the limits that share one device object, so its Changed
            // flag controls whether that object is rewritten in ApplySettings. A limit left out of
            // its group never causes its edit to reach the device.
            this.tcftLimitsConfigStd.Add(this.MeasurementLimits[(int)ix80211nLimits.ixCentreFrequencyToleranceLimit2pt4GHz]);
            this.tcftLimitsConfigStd.Add(this.MeasurementLimits[(int)ix80211nLimits.ixCentreFrequencyToleranceLimit5GHz]);

            // band change limit for the symbol transmit clock tolerance limit
            this.scftLimitsConfigStd = new ConfigLimitsStd(this.limitsTabName, WirelessStandard.WLan_N, LimitBandwidth.None);
            this.scftLimitsConfigStd.Add(this.MeasurementLimits[(int)ix80211nLimits.ixSymbolClockFrequencyToleranceLimit2pt4GHz]);
            this.scftLimitsConfigStd.Add(this.MeasurementLimits[(int)ix80211nLimits.ixSymbolClockFrequencyToleranceLimit5GHz]);

            // 80211n tcfl limits
            this.tcflLimitsConfigStd = new ConfigLimitsStd(this.limitsTabName, WirelessStandard.WLan_N, LimitBandwidth.None);
            this.tcflLimitsConfigStd.Add(this.MeasurementLimits[(int)ix80211nLimits.ixCentreFrequencyLeakageLimit20MHz]);
            this.tcflLimitsConfigStd.Add(this.MeasurementLimits[(int)ix80211nLimits.ixCentreFrequencyLeakageLimit40MHz]);
            this.tcflLimitsConfigStd.Add(this.MeasurementLimits[(int)ix80211nLimits.ixCentreFrequencyLeakageLimitOther]);
            
            // Sets up evmLimitsConfigStd, which ApplySettings reads; skipping this call would
            // leave that group unset.
            this.InitializeEvmLimits();
        }

        /// <summary>
        /// Initializes the limits using the limit defined in the combiview.Wlan80211nLimits class - 
        /// the callback functions use the members declared at the top of this class 
        /// i.e. mt8870xSrwEvmLimits. This class is also used to initialize the limit objects used for
        /// the test plan segments.
        /// </summary>
        private void InitializeEvmLimits()
        {
            // The defaults step down with MCS, for example -5 dB at MCS0 and -28 dB at MCS7, so
            // higher-order modulation is held to a tighter EVM; MCS32 shares the MCS0 default of
            // -5.
            this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs0].Initialize(
                1,
                () => this.mt8870xSrwEvmLimits.UpperLimitMcs0,
                (x) => this.mt8870xSrwEvmLimits.UpperLimitMcs0 = x,
                1,
                100,
                -100,
                -5);

            this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs1].Initialize(
                1,
                () => this.mt8870xSrwEvmLimits.UpperLimitMcs1,
                (x) => this.mt8870xSrwEvmLimits.UpperLimitMcs1 = x,
                1,
                100,
                -100,
                -10);

            this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs2].Initialize(
                1,
                () => this.mt8870xSrwEvmLimits.UpperLimitMcs2,
                (x) => this.mt8870xSrwEvmLimits.UpperLimitMcs2 = x,
                1,
                100,
                -100,
                -13);

            this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs3].Initialize(
                1,
                () => this.mt8870xSrwEvmLimits.UpperLimitMcs3,
                (x) => this.mt8870xSrwEvmLimits.UpperLimitMcs3 = x,
                1,
                100,
                -100,
                -16);

            this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs4].Initialize(
                1,
                () => this.mt8870xSrwEvmLimits.UpperLimitMcs4,
                (x) => this.mt8870xSrwEvmLimits.UpperLimitMcs4 = x,
                1,
                100,
                -100,
                -19);

            this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs5].Initialize(
                1,
                () => this.mt8870xSrwEvmLimits.UpperLimitMcs5,
                (x) => this.mt8870xSrwEvmLimits.UpperLimitMcs5 = x,
                1,
                100,
                -100,
                -22);

            this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs6].Initialize(
                1,
                () => this.mt8870xSrwEvmLimits.UpperLimitMcs6,
                (x) => this.mt8870xSrwEvmLimits.UpperLimitMcs6 = x,
                1,
                100,
                -100,
                -25);

            this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs7].Initialize(
                1,
                () => this.mt8870xSrwEvmLimits.UpperLimitMcs7,
                (x) => this.mt8870xSrwEvmLimits.UpperLimitMcs7 = x,
                1,
                100,
                -100,
                -28);

            this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs32].Initialize(
                1,
                () => this.mt8870xSrwEvmLimits.UpperLimitMcs32,
                (x) => this.mt8870xSrwEvmLimits.UpperLimitMcs32 = x,
                1,
                100,
                -100,
                -5);
                
            // 80211n evm limits
            this.evmLimitsConfigStd = new ConfigLimitsStd(this.limitsTabName, WirelessStandard.WLan_N, LimitBandwidth.None);
            this.evmLimitsConfigStd.Add(this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs0]);
            this.evmLimitsConfigStd.Add(this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs1]);
            this.evmLimitsConfigStd.Add(this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs2]);
            this.evmLimitsConfigStd.Add(this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs3]);
            this.evmLimitsConfigStd.Add(this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs4]);
            this.evmLimitsConfigStd.Add(this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs5]);
            this.evmLimitsConfigStd.Add(this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs6]);
            this.evmLimitsConfigStd.Add(this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs7]);
            this.evmLimitsConfigStd.Add(this.MeasurementLimits[(int)ix80211nLimits.ixEvmUpperLimitMcs32]);
        }
    }
}
