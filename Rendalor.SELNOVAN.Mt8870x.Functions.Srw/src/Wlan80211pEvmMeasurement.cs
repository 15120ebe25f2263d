/*
 * Keeps the limits for 802.11p OFDM EVM measurements on the instrument: 31 limits, one set per
 * channel bandwidth (5, 10 and 20 MHz) for centre frequency tolerance, symbol clock tolerance and
 * EVM, plus one leakage limit. CreateLimits adds the limits, and InitializeLimits binds each one
 * through getter and setter lambdas to one of four limit objects taken from the instrument's
 * 802.11p configuration. Those limit objects are filled by ReadSettings, or on demand by
 * ApplySettings, which writes them back only when a tab's group changed or an update is forced.
 * The limit properties pick the entry to use from the segment's current PBandwidth and PDataRate.
 * A PropertyChanged subscription keeps the default limits tab in step with the bandwidth.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    /// <summary>
    /// Adds 802.11p bandwidth and data-rate handling to the shared OFDM EVM measurement by
    /// overriding its limit and limits-config properties. Limits are indexed by Ix80211pLimits, not
    /// found by name, because several entries share a label.
    /// </summary>
    public class Wlan80211pEvmMeasurement : WlanOfdmEvmMeasurement
    {
        /// <summary>
        /// Tab titles for the limit groups, which the ConfigLimitsStd objects take as their names.
        /// The plain title is used only for the leakage group, which has no bandwidth.
        /// </summary>
        private const string LimitsTabName = "802.11p";
        private const string FiveMHzLimitsTabName = "802.11p (5 MHz)";
        private const string TenMHzLimitsTabName = "802.11p (10 MHz)";
        private const string TwentyMHzLimitsTabName = "802.11p (20 MHz)";
        /// <summary>
        /// The four instrument limit objects that the MeasurementLimit lambdas read and write. They
        /// are excluded from serialization and are fetched again by ReadSettings, or by
        /// ApplySettings when null.
        /// </summary>
        [NonSerialized] private Wlan80211pEvmLimits mt8870xSrwEvmLimits;
        [NonSerialized] private Wlan80211pScftLimits scftLimits;
        [NonSerialized] private Wlan80211pTcftLimits tcftLimits;
        [NonSerialized] private Wlan80211pTcflLimits tcflLimits;
        /// <summary>
        /// Limit groups for the 10 and 20 MHz tabs. The 5 MHz groups go into the inherited
        /// tcftLimitsConfigStd, scftLimitsConfigStd and evmLimitsConfigStd fields, so each kind of
        /// limit spans one inherited field and two of these.
        /// </summary>
        [NonSerialized] private ConfigLimitsStd tcft10MHzLimitsConfigStd;
        [NonSerialized] private ConfigLimitsStd tcft20MHzLimitsConfigStd;
        [NonSerialized] private ConfigLimitsStd scft10MHzLimitsConfigStd;
        [NonSerialized] private ConfigLimitsStd scft20MHzLimitsConfigStd;
        [NonSerialized] private ConfigLimitsStd evm10MHzLimitsConfigStd;
        [NonSerialized] private ConfigLimitsStd evm20MHzLimitsConfigStd;
        /// <summary>
        /// Set by Dispose so that a second call does not unsubscribe again or dispose the base
        /// twice.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Positions of the limits in MeasurementLimits. The member order follows the order of the
        /// AddLimit calls in CreateLimits, so a limit added there needs a member at the same
        /// position here. Counting from zero, ixEvmUpperLimit27Mbs10MHz is 22 and
        /// ixEvmUpperLimit54Mbs20MHz is 30, the last of 31.
        /// </summary>
        private enum Ix80211pLimits
        {
            ixCentreFrequencyToleranceLimit5MHz,
            ixCentreFrequencyToleranceLimit10MHz,
            ixCentreFrequencyToleranceLimit20MHz,
            ixSymbolClockFrequencyToleranceLimit5MHz,
            ixSymbolClockFrequencyToleranceLimit10MHz,
            ixSymbolClockFrequencyToleranceLimit20MHz,
            ixCentreFrequencyLeakageLimit,
            ixEvmUpperLimit1p5Mbs5MHz,
            ixEvmUpperLimit2p25Mbs5MHz,
            ixEvmUpperLimit3Mbs5MHz,
            ixEvmUpperLimit4p5Mbs5MHz,
            ixEvmUpperLimit6Mbs5MHz,
            ixEvmUpperLimit9Mbs5MHz,
            ixEvmUpperLimit12Mbs5MHz,
            ixEvmUpperLimit13p5Mbs5MHz,
            ixEvmUpperLimit3Mbs10MHz,
            ixEvmUpperLimit4p5Mbs10MHz,
            ixEvmUpperLimit6Mbs10MHz,
            ixEvmUpperLimit9Mbs10MHz,
            ixEvmUpperLimit12Mbs10MHz,
            ixEvmUpperLimit18Mbs10MHz,
            ixEvmUpperLimit24Mbs10MHz,
            ixEvmUpperLimit27Mbs10MHz,
            ixEvmUpperLimit6Mbs20MHz,
            ixEvmUpperLimit9Mbs20MHz,
            ixEvmUpperLimit12Mbs20MHz,
            ixEvmUpperLimit18Mbs20MHz,
            ixEvmUpperLimit24Mbs20MHz,
            ixEvmUpperLimit36Mbs20MHz,
            ixEvmUpperLimit48Mbs20MHz,
            ixEvmUpperLimit54Mbs20MHz,
        };

        /// <summary>
        /// Tab the limits dialog opens on. It starts as the 10 MHz tab and changes only once
        /// UpdateInitialLimitsTabName sees a segment that implements IWlan80211pConfig.
        /// </summary>
        [NonSerialized] private string initialLimitsTabName = TenMHzLimitsTabName;

        #region Constructors and Destructors

        /// <summary>
        /// Creates no limits and subscribes to nothing. Initialize must run before the limit
        /// properties are read, and it expects MeasurementLimits to already hold all 31 entries in
        /// enum order.
        /// </summary>
        internal Wlan80211pEvmMeasurement()
        {
        }

        /// <summary>
        /// Builds a fully usable measurement. CreateLimits has to run before InitializeLimits,
        /// because InitializeLimits indexes into MeasurementLimits.
        /// </summary>
        internal Wlan80211pEvmMeasurement(Mt8870xSrw mt8870xSrw, CaptureSegment segment) : base(mt8870xSrw, segment)
        {
            CreateLimits();
            InitializeLimits();
            // Lets a later bandwidth change on the segment move the default limits tab. Dispose
            // removes this handler.
            Segment.PropertyChanged += SegmentPropertyChanged;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The new modifier hides the static member of the same name in the base type. Callers that
        /// go through the base type name still get the base value, not these 802.11p titles.
        /// </summary>
        public static new string FiveMHzBWLimitsTabName
        {
            get { return FiveMHzLimitsTabName; }
        }

        public static new string TenMHzBWLimitsTabName
        {
            get { return TenMHzLimitsTabName; }
        }

        public static new string TwentyMHzBWLimitsTabName
        {
            get { return TwentyMHzLimitsTabName; }
        }

        /// <summary>
        /// Appends the 10 and 20 MHz centre frequency tolerance groups to whatever the base
        /// returns, then sets the opening tab. Each read calls Add on the object returned by the
        /// base getter.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public override ConfigLimitsAll TcftLimitsConfig
        {
            get
            {
                ConfigLimitsAll retVal = base.TcftLimitsConfig;
                retVal.Add(tcft10MHzLimitsConfigStd);
                retVal.Add(tcft20MHzLimitsConfigStd);
                // The opening tab follows the segment's current bandwidth, as tracked by
                // UpdateInitialLimitsTabName.
                retVal.InitialTabName = initialLimitsTabName;
                return retVal;
            }
        }

        [XmlIgnore]
        [DoNotDisplay]
        public override ConfigLimitsAll ScftLimitsConfig
        {
            get
            {
                ConfigLimitsAll retVal = base.ScftLimitsConfig;
                retVal.Add(scft10MHzLimitsConfigStd);
                retVal.Add(scft20MHzLimitsConfigStd);
                retVal.InitialTabName = initialLimitsTabName;
                return retVal;
            }
        }

        [DoNotDisplay]
        [XmlIgnore]
        public override ConfigLimitsAll EvmLimitsConfig
        {
            get
            {
                ConfigLimitsAll retVal = base.EvmLimitsConfig;
                retVal.Add(evm10MHzLimitsConfigStd);
                retVal.Add(evm20MHzLimitsConfigStd);
                retVal.InitialTabName = initialLimitsTabName;
                return retVal;
            }
        }

        /// <summary>
        /// Returns the symbol clock tolerance limit for the segment's bandwidth. A segment that
        /// does not implement IWlan80211pConfig gets the 10 MHz limit (index 4).
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public override MeasurementLimit SymbolClockFrequencyToleranceLimit
        {
            get
            {
                var retVal = MeasurementLimits[(int) Ix80211pLimits.ixSymbolClockFrequencyToleranceLimit10MHz];

                var capture = Segment as IWlan80211pConfig;

                if (capture != null)
                {
                    // Any PBandwidth other than FiveMHz or TenMHz falls to the 20 MHz limit at
                    // index 5.
                    if (capture.PBandwidth == Wlan80211pBandwidth.FiveMHz)
                        retVal = MeasurementLimits[(int) Ix80211pLimits.ixSymbolClockFrequencyToleranceLimit5MHz];
                    else if (capture.PBandwidth == Wlan80211pBandwidth.TenMHz)
                        retVal = MeasurementLimits[
                            (int) Ix80211pLimits.ixSymbolClockFrequencyToleranceLimit10MHz];
                    else
                        retVal = MeasurementLimits[
                            (int) Ix80211pLimits.ixSymbolClockFrequencyToleranceLimit20MHz];
                }
                return retVal;
            }
        }

        /// <summary>
        /// Same bandwidth selection as SymbolClockFrequencyToleranceLimit, over indexes 0 to 2: 5
        /// MHz gives 0, 10 MHz gives 1, anything else gives 2. A segment that does not implement
        /// IWlan80211pConfig gets index 1.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public override MeasurementLimit CentreFrequencyToleranceLimit
        {
            get
            {
                var retVal =
                    MeasurementLimits[(int) Ix80211pLimits.ixCentreFrequencyToleranceLimit10MHz];

                var capture = Segment as IWlan80211pConfig;

                if (capture != null)
                {
                    if (capture.PBandwidth == Wlan80211pBandwidth.FiveMHz)
                        retVal = MeasurementLimits[(int) Ix80211pLimits.ixCentreFrequencyToleranceLimit5MHz];
                    else if (capture.PBandwidth == Wlan80211pBandwidth.TenMHz)
                        retVal =
                            MeasurementLimits[
                                (int) Ix80211pLimits.ixCentreFrequencyToleranceLimit10MHz];
                    else
                        retVal =
                            MeasurementLimits[
                                (int) Ix80211pLimits.ixCentreFrequencyToleranceLimit20MHz];
                }
                return retVal;
            }
        }

        /// <summary>
        /// There is only one leakage limit (index 6) and it does not depend on bandwidth.
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public override MeasurementLimit CentreFrequencyLeakageLimit
        {
            get { return MeasurementLimits[(int) Ix80211pLimits.ixCentreFrequencyLeakageLimit]; }
        }

        /// <summary>
        /// Picks the EVM limit from bandwidth first, then data rate. For example, TenMHz with
        /// EighteenMbps gives index 20, the "EVM Upper Limit (18 Mbps)" entry added for 10 MHz.
        /// </summary>
        [XmlIgnore]
        [DoNotDisplay]
        public override MeasurementLimit EvmUpperLimit
        {
            get
            {
                // A segment that does not implement IWlan80211pConfig gets the highest-rate 10 MHz
                // limit.
                var retVal = MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit27Mbs10MHz];

                var capture = Segment as IWlan80211pConfig;

                if (capture != null)
                {
                    // Each bandwidth names seven rates explicitly and sends any other rate to its
                    // own default. Rates that belong to another bandwidth land there too.
                    if (capture.PBandwidth == Wlan80211pBandwidth.FiveMHz)
                    {
                        switch (capture.PDataRate)
                        {
                            case Wlan80211pDataRate.OnePointFiveMbps:
                                retVal = MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit1p5Mbs5MHz];
                                break;
                            case Wlan80211pDataRate.TwoPointTwoFiveMbps:
                                retVal = MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit2p25Mbs5MHz];
                                break;
                            case Wlan80211pDataRate.ThreeMbps:
                                retVal = MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit3Mbs5MHz];
                                break;
                            case Wlan80211pDataRate.FourPointFiveMbps:
                                retVal = MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit4p5Mbs5MHz];
                                break;
                            case Wlan80211pDataRate.SixMbps:
                                retVal = MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit6Mbs5MHz];
                                break;
                            case Wlan80211pDataRate.NineMbps:
                                retVal = MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit9Mbs5MHz];
                                break;
                            case Wlan80211pDataRate.TwelveMbps:
                                retVal = MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit12Mbs5MHz];
                                break;
                            // Any rate not listed above, for example EighteenMbps at 5 MHz, uses
                            // the 13.5 Mbps limit at index 14.
                            default:
                                retVal = MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit13p5Mbs5MHz];
                                break;
                        }
                    }
                    else if (capture.PBandwidth == Wlan80211pBandwidth.TenMHz)
                    {
                        switch (capture.PDataRate)
                        {
                            case Wlan80211pDataRate.ThreeMbps:
                                retVal = MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit3Mbs10MHz];
                                break;
                            case Wlan80211pDataRate.FourPointFiveMbps:
                                retVal = MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit4p5Mbs10MHz];
                                break;
                            case Wlan80211pDataRate.SixMbps:
                                retVal = MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit6Mbs10MHz];
                                break;
                            case Wlan80211pDataRate.NineMbps:
                                retVal = MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit9Mbs10MHz];
                                break;
                            case Wlan80211pDataRate.TwelveMbps:
                                retVal = MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit12Mbs10MHz];
                                break;
                            case Wlan80211pDataRate.EighteenMbps:
                                retVal = MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit18Mbs10MHz];
                                break;
                            case Wlan80211pDataRate.TwentyFourMbps:
                                retVal = MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit24Mbs10MHz];
                                break;
                            // Any rate not listed, for example OnePointFiveMbps at 10 MHz, uses
                            // the 27 Mbps limit at index 22.
                            default:
                                retVal = MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit27Mbs10MHz];
                                break;
                        }
                    }
                    else
                    {
                        // Any bandwidth other than FiveMHz or TenMHz is handled as 20 MHz, with
                        // indexes 23 to 30.
                        switch (capture.PDataRate)
                        {
                            case Wlan80211pDataRate.SixMbps:
                                retVal = MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit6Mbs20MHz];
                                break;
                            case Wlan80211pDataRate.NineMbps:
                                retVal = MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit9Mbs20MHz];
                                break;
                            case Wlan80211pDataRate.TwelveMbps:
                                retVal = MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit12Mbs20MHz];
                                break;
                            case Wlan80211pDataRate.EighteenMbps:
                                retVal = MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit18Mbs20MHz];
                                break;
                            case Wlan80211pDataRate.TwentyFourMbps:
                                retVal = MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit24Mbs20MHz];
                                break;
                            // ThirtySixMbps shares its label with default, so an unmatched rate
                            // such as ThreeMbps at 20 MHz gets the 36 Mbps limit at index 28.
                            // FortyEightMbps and FiftyFourMbps still match their own cases below,
                            // because case order in a switch does not affect matching.
                            case Wlan80211pDataRate.ThirtySixMbps:
                            default:
                                retVal = MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit36Mbs20MHz];
                                break;
                            case Wlan80211pDataRate.FortyEightMbps:
                                retVal = MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit48Mbs20MHz];
                                break;
                            case Wlan80211pDataRate.FiftyFourMbps:
                                retVal = MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit54Mbs20MHz];
                                break;
                        }
                    }
                }
                return retVal;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The four limit objects must be non-null before the base call, because the setter lambdas
        /// that apply panel values dereference them. Each object goes back to the instrument
        /// configuration only when one of its tab groups changed, or when forceUpdate is true.
        /// </summary>
        public override void ApplySettings(bool forceUpdate)
        {
            //copy out the instrument internal state with only the limits that are to be changed by this object
            if (this.mt8870xSrwEvmLimits == null)
                this.mt8870xSrwEvmLimits = this.Mt8870xSrw.Config.SRWireless.Wlan80211p.EvmLimits;
            // Each object is fetched only when null, so edits made to an object fetched earlier
            // are kept, not replaced by a new fetch.
            if (this.tcftLimits == null)
                this.tcftLimits = this.Mt8870xSrw.Config.SRWireless.Wlan80211p.TcftLimits;
            if (this.scftLimits == null)
                this.scftLimits = this.Mt8870xSrw.Config.SRWireless.Wlan80211p.ScftLimits;
            if (this.tcflLimits == null)
                this.tcflLimits = this.Mt8870xSrw.Config.SRWireless.Wlan80211p.TcflLimits;

            // Reduce turnaround by checking if any limits have changed before updating the instrument.
            var evmLimitsChanged = this.evmLimitsConfigStd.Changed || this.evm10MHzLimitsConfigStd.Changed ||
                                   this.evm20MHzLimitsConfigStd.Changed;
            // Changed is read from all three bandwidth groups, so an edit on any tab sends the
            // whole TCFT object. The values are read before the base call, so the checks below use
            // the state on entry whatever the base call does to these groups.
            var cftLimitsChanged = this.tcftLimitsConfigStd.Changed || this.tcft10MHzLimitsConfigStd.Changed ||
                                   this.tcft20MHzLimitsConfigStd.Changed;
            var scftLimitsChanged = this.scftLimitsConfigStd.Changed || this.scft10MHzLimitsConfigStd.Changed ||
                                    this.scft20MHzLimitsConfigStd.Changed;
            // Leakage has a single group with no bandwidth variants, so one flag covers it.
            var tcflLimitsChanged = this.tcflLimitsConfigStd.Changed;

            //get the setting from the limits prop panel first to update the segment
            base.ApplySettings(forceUpdate);

            //copy back in the new limit values if enabled and changed
            if (evmLimitsChanged || forceUpdate)
                this.Mt8870xSrw.Config.SRWireless.Wlan80211p.EvmLimits = this.mt8870xSrwEvmLimits;
            // Assigning through the configuration properties is the step that reaches the
            // instrument. Objects whose groups did not change and are not forced are left
            // untouched.
            if (cftLimitsChanged || forceUpdate)
                this.Mt8870xSrw.Config.SRWireless.Wlan80211p.TcftLimits = this.tcftLimits;
            if (scftLimitsChanged || forceUpdate)
                this.Mt8870xSrw.Config.SRWireless.Wlan80211p.ScftLimits = this.scftLimits;
            if (tcflLimitsChanged || forceUpdate)
                this.Mt8870xSrw.Config.SRWireless.Wlan80211p.TcflLimits = this.tcflLimits;
            // Cleared after the write-back, so the next ApplySettings starts with no pending
            // enable change.
            this.EnabledChanged = false;
        }

        /// <summary>
        /// Always replaces all four local limit objects with those the instrument configuration
        /// returns now, even when they were already set.
        /// </summary>
        public override void ReadSettings()
        {
            //copy out the instrument internal state with only the limits that are to be changed by this object
            this.mt8870xSrwEvmLimits = this.Mt8870xSrw.Config.SRWireless.Wlan80211p.EvmLimits;
            this.tcftLimits = this.Mt8870xSrw.Config.SRWireless.Wlan80211p.TcftLimits;
            this.scftLimits = this.Mt8870xSrw.Config.SRWireless.Wlan80211p.ScftLimits;
            this.tcflLimits = this.Mt8870xSrw.Config.SRWireless.Wlan80211p.TcflLimits;
            // Runs after the fields are replaced, so any limit getter the base calls reads the
            // newly fetched objects.
            base.ReadSettings();
            this.EnabledChanged = false;
        }

        /// <summary>
        /// Re-links a measurement that was built without the full constructor. It does not call
        /// CreateLimits, so it depends on MeasurementLimits already holding the 31 limits.
        /// </summary>
        internal override void Initialize(Mt8870xSrw mt8870xSrw, CaptureSegment segment)
        {
            // The base call has to come first, because InitializeLimits and the subscription below
            // use Segment.
            base.Initialize(mt8870xSrw, segment);

            // Rebuilds every ConfigLimitsStd group and re-binds the lambdas, which replaces any
            // groups held before this call.
            InitializeLimits();

            Segment.PropertyChanged += SegmentPropertyChanged;
        }

        /// <summary>
        /// Unsubscribes from the segment before the base dispose, while Segment is still reachable
        /// through this object.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                Segment.PropertyChanged -= SegmentPropertyChanged;
                base.Dispose(disposing);
                this.disposed = true;
            }
        }

        /// <summary>
        /// Adds the 31 limits in the exact order of Ix80211pLimits. The labels repeat across
        /// bandwidths, so only the position tells them apart.
        /// </summary>
        private void CreateLimits()
        {
            // These three entries are the 5, 10 and 20 MHz centre frequency tolerance limits, at
            // indexes 0 to 2.
            AddLimit(new MeasurementLimit("Transmitter Center Frequency Tolerance", "+/-ppm"));
            AddLimit(new MeasurementLimit("Transmitter Center Frequency Tolerance", "+/-ppm"));
            AddLimit(new MeasurementLimit("Transmitter Center Frequency Tolerance", "+/-ppm"));
            // These three entries are the 5, 10 and 20 MHz symbol clock tolerance limits, at
            // indexes 3 to 5.
            AddLimit(new MeasurementLimit("Symbol Clock Frequency Tolerance", "+/-ppm"));
            AddLimit(new MeasurementLimit("Symbol Clock Frequency Tolerance", "+/-ppm"));
            AddLimit(new MeasurementLimit("Symbol Clock Frequency Tolerance", "+/-ppm"));
            // Index 6, the single leakage limit, measured in dB.
            AddLimit(new MeasurementLimit("Transmitter Center Frequency Leakage Upper Limit", "dB"));
            // Indexes 7 to 14 are the eight 5 MHz EVM rates, from 1.5 to 13.5 Mbps.
            AddLimit(new MeasurementLimit("EVM Upper Limit (1.5 Mbps)", "dB"));
            AddLimit(new MeasurementLimit("EVM Upper Limit (2.25 Mbps)", "dB"));
            AddLimit(new MeasurementLimit("EVM Upper Limit (3 Mbps)", "dB"));
            AddLimit(new MeasurementLimit("EVM Upper Limit (4.5 Mbps)", "dB"));
            AddLimit(new MeasurementLimit("EVM Upper Limit (6 Mbps)", "dB"));
            AddLimit(new MeasurementLimit("EVM Upper Limit (9 Mbps)", "dB"));
            AddLimit(new MeasurementLimit("EVM Upper Limit (12 Mbps)", "dB"));
            AddLimit(new MeasurementLimit("EVM Upper Limit (13.5 Mbps)", "dB"));
            // Indexes 15 to 22 are the eight 10 MHz EVM rates, from 3 to 27 Mbps. The labels
            // repeat some 5 MHz ones.
            AddLimit(new MeasurementLimit("EVM Upper Limit (3 Mbps)", "dB"));
            AddLimit(new MeasurementLimit("EVM Upper Limit (4.5 Mbps)", "dB"));
            AddLimit(new MeasurementLimit("EVM Upper Limit (6 Mbps)", "dB"));
            AddLimit(new MeasurementLimit("EVM Upper Limit (9 Mbps)", "dB"));
            AddLimit(new MeasurementLimit("EVM Upper Limit (12 Mbps)", "dB"));
            AddLimit(new MeasurementLimit("EVM Upper Limit (18 Mbps)", "dB"));
            AddLimit(new MeasurementLimit("EVM Upper Limit (24 Mbps)", "dB"));
            AddLimit(new MeasurementLimit("EVM Upper Limit (27 Mbps)", "dB"));
            // Indexes 23 to 30 are the eight 20 MHz EVM rates, from 6 to 54 Mbps.
            AddLimit(new MeasurementLimit("EVM Upper Limit (6 Mbps)", "dB"));
            AddLimit(new MeasurementLimit("EVM Upper Limit (9 Mbps)", "dB"));
            AddLimit(new MeasurementLimit("EVM Upper Limit (12 Mbps)", "dB"));
            AddLimit(new MeasurementLimit("EVM Upper Limit (18 Mbps)", "dB"));
            AddLimit(new MeasurementLimit("EVM Upper Limit (24 Mbps)", "dB"));
            AddLimit(new MeasurementLimit("EVM Upper Limit (36 Mbps)", "dB"));
            AddLimit(new MeasurementLimit("EVM Upper Limit (48 Mbps)", "dB"));
            AddLimit(new MeasurementLimit("EVM Upper Limit (54 Mbps)", "dB"));
        }

        /// <summary>
        /// Binds each limit to a field of the instrument limit objects and groups the limits into
        /// tabs by bandwidth. The lambdas capture this, not the current field values, so they
        /// always read the object most recently stored by ReadSettings or ApplySettings, and they
        /// fail if called while that field is still null.
        /// </summary>
        private void InitializeLimits()
        {
            // Each tolerance limit passes the same first five arguments. Only the last argument
            // differs by bandwidth: 10 for 5 MHz and 20 for 10 and 20 MHz.
            MeasurementLimits[(int) Ix80211pLimits.ixCentreFrequencyToleranceLimit5MHz].Initialize(1,
                () => tcftLimits.UpperLimit5MHz,
                x => tcftLimits.UpperLimit5MHz = x,
                1, 200, 0, 10);
            MeasurementLimits[(int) Ix80211pLimits.ixCentreFrequencyToleranceLimit10MHz].Initialize(1,
                () => tcftLimits.UpperLimit10MHz,
                x => tcftLimits.UpperLimit10MHz = x,
                1, 200, 0, 20);
            MeasurementLimits[(int) Ix80211pLimits.ixCentreFrequencyToleranceLimit20MHz].Initialize(1,
                () => tcftLimits.UpperLimit20MHz,
                x => tcftLimits.UpperLimit20MHz = x,
                1, 200, 0, 20);
            MeasurementLimits[(int) Ix80211pLimits.ixSymbolClockFrequencyToleranceLimit5MHz].Initialize(1,
                () => scftLimits.UpperLimit5MHz,
                x => scftLimits.UpperLimit5MHz = x,
                1, 200, 0, 10);
            MeasurementLimits[(int) Ix80211pLimits.ixSymbolClockFrequencyToleranceLimit10MHz].Initialize(1,
                () => scftLimits.UpperLimit10MHz,
                x => scftLimits.UpperLimit10MHz = x,
                1, 200, 0, 20);
            MeasurementLimits[(int) Ix80211pLimits.ixSymbolClockFrequencyToleranceLimit20MHz].Initialize(1,
                () => scftLimits.UpperLimit20MHz,
                x => scftLimits.UpperLimit20MHz = x,
                1, 200, 0, 20);
            // The leakage limit uses its own numeric arguments, with a negative range, unlike the
            // tolerance limits above.
            MeasurementLimits[(int) Ix80211pLimits.ixCentreFrequencyLeakageLimit].Initialize(1,
                () => tcflLimits.UpperLimit,
                x => tcflLimits.UpperLimit = x,
                2, 100, -100, -15);

            // Each tolerance group holds one limit and is tagged with the 802.11p standard and its
            // bandwidth. The 5 MHz groups are stored in inherited fields, which is why they are
            // not declared in this class.
            tcftLimitsConfigStd = new ConfigLimitsStd(FiveMHzLimitsTabName, WirelessStandard.WLan_P,
                LimitBandwidth.FiveMHz);
            tcftLimitsConfigStd.Add(
                MeasurementLimits[(int) Ix80211pLimits.ixCentreFrequencyToleranceLimit5MHz]);
            tcft10MHzLimitsConfigStd = new ConfigLimitsStd(TenMHzLimitsTabName, WirelessStandard.WLan_P,
                LimitBandwidth.TenMHz);
            tcft10MHzLimitsConfigStd.Add(
                MeasurementLimits[(int) Ix80211pLimits.ixCentreFrequencyToleranceLimit10MHz]);
            tcft20MHzLimitsConfigStd = new ConfigLimitsStd(TwentyMHzLimitsTabName, WirelessStandard.WLan_P,
                LimitBandwidth.TwentyMHz);
            tcft20MHzLimitsConfigStd.Add(
                MeasurementLimits[(int) Ix80211pLimits.ixCentreFrequencyToleranceLimit20MHz]);
            scftLimitsConfigStd = new ConfigLimitsStd(FiveMHzLimitsTabName, WirelessStandard.WLan_P,
                LimitBandwidth.FiveMHz);
            scftLimitsConfigStd.Add(
                MeasurementLimits[(int) Ix80211pLimits.ixSymbolClockFrequencyToleranceLimit5MHz]);
            scft10MHzLimitsConfigStd = new ConfigLimitsStd(TenMHzLimitsTabName, WirelessStandard.WLan_P,
                LimitBandwidth.TenMHz);
            scft10MHzLimitsConfigStd.Add(
                MeasurementLimits[(int) Ix80211pLimits.ixSymbolClockFrequencyToleranceLimit10MHz]);
            scft20MHzLimitsConfigStd = new ConfigLimitsStd(TwentyMHzLimitsTabName, WirelessStandard.WLan_P,
                LimitBandwidth.TwentyMHz);
            scft20MHzLimitsConfigStd.Add(
                MeasurementLimits[(int) Ix80211pLimits.ixSymbolClockFrequencyToleranceLimit20MHz]);
            // The leakage group uses LimitBandwidth.None and the plain tab title, because it has
            // only one limit.
            tcflLimitsConfigStd = new ConfigLimitsStd(LimitsTabName, WirelessStandard.WLan_P,
                LimitBandwidth.None);
            tcflLimitsConfigStd.Add(MeasurementLimits[(int) Ix80211pLimits.ixCentreFrequencyLeakageLimit]);


            // EVM limits are bound and grouped after the tolerance limits. The tab name is set
            // last, once every group exists.
            InitializeEvmLimits();

            // Chooses the opening tab from the segment's bandwidth at the time of initialization.
            UpdateInitialLimitsTabName();
        }

        /// <summary>
        /// Binds the 24 EVM limits to their fields on the EVM limit object and places them into one
        /// group per bandwidth.
        /// </summary>
        private void InitializeEvmLimits()
        {
            // Within each bandwidth, the last argument drops by 3 for each higher rate, except the
            // first step (-5 to -8): -5, -8, -10, -13, -16, -19, -22, -25. The same sequence is
            // used for 5, 10 and 20 MHz.
            MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit1p5Mbs5MHz].Initialize(1,
                () => mt8870xSrwEvmLimits.UpperLimit1p5Mbps5MHz,
                x => mt8870xSrwEvmLimits.UpperLimit1p5Mbps5MHz = x,
                1, 100, -100, -5);
            MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit2p25Mbs5MHz].Initialize(1,
                () => mt8870xSrwEvmLimits.UpperLimit2p25Mbps5MHz,
                x => mt8870xSrwEvmLimits.UpperLimit2p25Mbps5MHz = x,
                1, 100, -100, -8);
            MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit3Mbs5MHz].Initialize(1,
                () => mt8870xSrwEvmLimits.UpperLimit3Mbps5MHz,
                x => mt8870xSrwEvmLimits.UpperLimit3Mbps5MHz = x,
                1, 100, -100, -10);
            MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit4p5Mbs5MHz].Initialize(1,
                () => mt8870xSrwEvmLimits.UpperLimit4p5Mbps5MHz,
                x => mt8870xSrwEvmLimits.UpperLimit4p5Mbps5MHz = x,
                1, 100, -100, -13);
            MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit6Mbs5MHz].Initialize(1,
                () => mt8870xSrwEvmLimits.UpperLimit6Mbps5MHz,
                x => mt8870xSrwEvmLimits.UpperLimit6Mbps5MHz = x,
                1, 100, -100, -16);
            MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit9Mbs5MHz].Initialize(1,
                () => mt8870xSrwEvmLimits.UpperLimit9Mbps5MHz,
                x => mt8870xSrwEvmLimits.UpperLimit9Mbps5MHz = x,
                1, 100, -100, -19);
            MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit12Mbs5MHz].Initialize(1,
                () => mt8870xSrwEvmLimits.UpperLimit12Mbps5MHz,
                x => mt8870xSrwEvmLimits.UpperLimit12Mbps5MHz = x,
                1, 100, -100, -22);
            MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit13p5Mbs5MHz].Initialize(1,
                () => mt8870xSrwEvmLimits.UpperLimit13p5Mbps5MHz,
                x => mt8870xSrwEvmLimits.UpperLimit13p5Mbps5MHz = x,
                1, 100, -100, -25);
            // The 10 MHz limits repeat the 5 MHz numbers, one by one, at the matching position in
            // the rate list.
            MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit3Mbs10MHz].Initialize(1,
                () => mt8870xSrwEvmLimits.UpperLimit3Mbps10MHz,
                x => mt8870xSrwEvmLimits.UpperLimit3Mbps10MHz = x,
                1, 100, -100, -5);
            MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit4p5Mbs10MHz].Initialize(1,
                () => mt8870xSrwEvmLimits.UpperLimit4p5Mbps10MHz,
                x => mt8870xSrwEvmLimits.UpperLimit4p5Mbps10MHz = x,
                1, 100, -100, -8);
            MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit6Mbs10MHz].Initialize(1,
                () => mt8870xSrwEvmLimits.UpperLimit6Mbps10MHz,
                x => mt8870xSrwEvmLimits.UpperLimit6Mbps10MHz = x,
                1, 100, -100, -10);
            MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit9Mbs10MHz].Initialize(1,
                () => mt8870xSrwEvmLimits.UpperLimit9Mbps10MHz,
                x => mt8870xSrwEvmLimits.UpperLimit9Mbps10MHz = x,
                1, 100, -100, -13);
            MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit12Mbs10MHz].Initialize(1,
                () => mt8870xSrwEvmLimits.UpperLimit12Mbps10MHz,
                x => mt8870xSrwEvmLimits.UpperLimit12Mbps10MHz = x,
                1, 100, -100, -16);
            MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit18Mbs10MHz].Initialize(1,
                () => mt8870xSrwEvmLimits.UpperLimit18Mbps10MHz,
                x => mt8870xSrwEvmLimits.UpperLimit18Mbps10MHz = x,
                1, 100, -100, -19);
            MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit24Mbs10MHz].Initialize(1,
                () => mt8870xSrwEvmLimits.UpperLimit24Mbps10MHz,
                x => mt8870xSrwEvmLimits.UpperLimit24Mbps10MHz = x,
                1, 100, -100, -22);
            MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit27Mbs10MHz].Initialize(1,
                () => mt8870xSrwEvmLimits.UpperLimit27Mbps10MHz,
                x => mt8870xSrwEvmLimits.UpperLimit27Mbps10MHz = x,
                1, 100, -100, -25);
            // The 20 MHz limits use the same sequence, from -5 at 6 Mbps to -25 at 54 Mbps.
            MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit6Mbs20MHz].Initialize(1,
                () => mt8870xSrwEvmLimits.UpperLimit6Mbps20MHz,
                x => mt8870xSrwEvmLimits.UpperLimit6Mbps20MHz = x,
                1, 100, -100, -5);
            MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit9Mbs20MHz].Initialize(1,
                () => mt8870xSrwEvmLimits.UpperLimit9Mbps20MHz,
                x => mt8870xSrwEvmLimits.UpperLimit9Mbps20MHz = x,
                1, 100, -100, -8);
            MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit12Mbs20MHz].Initialize(1,
                () => mt8870xSrwEvmLimits.UpperLimit12Mbps20MHz,
                x => mt8870xSrwEvmLimits.UpperLimit12Mbps20MHz = x,
                1, 100, -100, -10);
            MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit18Mbs20MHz].Initialize(1,
                () => mt8870xSrwEvmLimits.UpperLimit18Mbps20MHz,
                x => mt8870xSrwEvmLimits.UpperLimit18Mbps20MHz = x,
                1, 100, -100, -13);
            MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit24Mbs20MHz].Initialize(1,
                () => mt8870xSrwEvmLimits.UpperLimit24Mbps20MHz,
                x => mt8870xSrwEvmLimits.UpperLimit24Mbps20MHz = x,
                1, 100, -100, -16);
            MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit36Mbs20MHz].Initialize(1,
                () => mt8870xSrwEvmLimits.UpperLimit36Mbps20MHz,
                x => mt8870xSrwEvmLimits.UpperLimit36Mbps20MHz = x,
                1, 100, -100, -19);
            MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit48Mbs20MHz].Initialize(1,
                () => mt8870xSrwEvmLimits.UpperLimit48Mbps20MHz,
                x => mt8870xSrwEvmLimits.UpperLimit48Mbps20MHz = x,
                1, 100, -100, -22);
            MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit54Mbs20MHz].Initialize(1,
                () => mt8870xSrwEvmLimits.UpperLimit54Mbps20MHz,
                x => mt8870xSrwEvmLimits.UpperLimit54Mbps20MHz = x,
                1, 100, -100, -25);

            // The 5 MHz EVM group goes into the inherited evmLimitsConfigStd field. ApplySettings
            // checks its Changed flag along with the two groups below.
            evmLimitsConfigStd = new ConfigLimitsStd(FiveMHzLimitsTabName, WirelessStandard.WLan_P,
                LimitBandwidth.FiveMHz);
            evmLimitsConfigStd.Add(MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit1p5Mbs5MHz]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit2p25Mbs5MHz]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit3Mbs5MHz]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit4p5Mbs5MHz]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit6Mbs5MHz]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit9Mbs5MHz]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit12Mbs5MHz]);
            evmLimitsConfigStd.Add(MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit13p5Mbs5MHz]);

            // Eight 10 MHz entries, added in enum order so the tab lists them from the lowest rate
            // to the highest.
            evm10MHzLimitsConfigStd = new ConfigLimitsStd(TenMHzLimitsTabName, WirelessStandard.WLan_P,
                LimitBandwidth.TenMHz);
            evm10MHzLimitsConfigStd.Add(MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit3Mbs10MHz]);
            evm10MHzLimitsConfigStd.Add(MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit4p5Mbs10MHz]);
            evm10MHzLimitsConfigStd.Add(MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit6Mbs10MHz]);
            evm10MHzLimitsConfigStd.Add(MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit9Mbs10MHz]);
            evm10MHzLimitsConfigStd.Add(MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit12Mbs10MHz]);
            evm10MHzLimitsConfigStd.Add(MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit18Mbs10MHz]);
            evm10MHzLimitsConfigStd.Add(MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit24Mbs10MHz]);
            evm10MHzLimitsConfigStd.Add(MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit27Mbs10MHz]);
            // Eight 20 MHz entries, indexes 23 to 30, also in enum order.
            evm20MHzLimitsConfigStd = new ConfigLimitsStd(TwentyMHzLimitsTabName, WirelessStandard.WLan_P,
                LimitBandwidth.TwentyMHz);
            evm20MHzLimitsConfigStd.Add(MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit6Mbs20MHz]);
            evm20MHzLimitsConfigStd.Add(MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit9Mbs20MHz]);
            evm20MHzLimitsConfigStd.Add(MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit12Mbs20MHz]);
            evm20MHzLimitsConfigStd.Add(MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit18Mbs20MHz]);
            evm20MHzLimitsConfigStd.Add(MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit24Mbs20MHz]);
            evm20MHzLimitsConfigStd.Add(MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit36Mbs20MHz]);
            evm20MHzLimitsConfigStd.Add(MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit48Mbs20MHz]);
            evm20MHzLimitsConfigStd.Add(MeasurementLimits[(int) Ix80211pLimits.ixEvmUpperLimit54Mbs20MHz]);
        }

        /// <summary>
        /// Reacts only to bandwidth changes. Data-rate changes need no handler, because
        /// EvmUpperLimit reads PDataRate each time it is read.
        /// </summary>
        private void SegmentPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Matches the property name as a literal string, so renaming PBandwidth on the segment
            // would stop this update with no error.
            if (e.PropertyName == "PBandwidth")
            {
                UpdateInitialLimitsTabName();
            }
        }

        /// <summary>
        /// Maps the segment's bandwidth to one of the three tab titles that the LimitsConfig
        /// getters pass on as InitialTabName.
        /// </summary>
        private void UpdateInitialLimitsTabName()
        {
            var config11pSegment = Segment as IWlan80211pConfig;
            // For a segment that does not implement IWlan80211pConfig, the previous tab name, 10
            // MHz by default, is kept.
            if (config11pSegment == null) return;

            switch (config11pSegment.PBandwidth)
            {
                case Wlan80211pBandwidth.FiveMHz:
                    initialLimitsTabName = FiveMHzLimitsTabName;
                    break;
                case Wlan80211pBandwidth.TenMHz:
                    initialLimitsTabName = TenMHzLimitsTabName;
                    break;
                // Any bandwidth value other than FiveMHz or TenMHz opens the 20 MHz tab, the same
                // fallback the limit getters use.
                default:
                    initialLimitsTabName = TwentyMHzLimitsTabName;
                    break;
            }
        }

        #endregion
    }
}
