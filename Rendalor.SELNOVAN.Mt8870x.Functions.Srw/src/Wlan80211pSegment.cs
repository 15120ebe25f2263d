/*
 * Keeps three views of one 802.11p channel setting in step: a combined bandwidth-and-data-rate
 * value, a bandwidth and a data rate. It also moves the combined value to and from the driver
 * configuration. Each property setter raises PropertyChanged only when the value differs, and
 * PropertyChangedHandler, subscribed by both constructors, answers a change to any one view by
 * rewriting the other two through their setters. Those writes can raise further changes until all
 * three agree. Only the combined value reaches the driver: ReadSettings loads it and clears the
 * changed flag, and ApplySettings writes it when flagged or forced, then clears the flag.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    using SRWireless.Common;
    using Mt8870x.Driver.Srw;

    using CombiView.UI;

    /// <summary>
    /// This class defines all the properties and methods available on this segment 
    /// </summary>
    [SegmentTypeInfo("WLAN SISO 802.11p", WirelessStandard.WLan_P)]
    public class Wlan80211pSegment : Wlan80211xSegment, IWlan80211pConfig
    {
        /// <summary>
        /// default frequency
        /// </summary>
        private const double DefaultFrequency = 5850.0;

        /// <summary>
        /// default bandwidth and data rate
        /// </summary>
        private const Wlan80211pBandwidthDataRate DefaultBandwidthDataRate = Wlan80211pBandwidthDataRate.TenMHzTwentySevenMbps;

        /// <summary>
        /// The bandwidth and data rate
        /// </summary>
        private Wlan80211pBandwidthDataRate bandWidthdataRate;

        /// <summary>
        /// The bandwidth
        /// </summary>
        private Wlan80211pBandwidth bandwidth;

        /// <summary>
        /// The data rate
        /// </summary>
        private Wlan80211pDataRate dataRate;

        /// <summary>
        /// Boolean to track when bandwidth and data rate has changed
        /// </summary>
        private bool bandWidthdataRateChanged;

        /// <summary>
        /// disposed boolean
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the Wlan80211pSegment class.
        /// </summary>
        public Wlan80211pSegment()
        {
            // The handler must be attached before the default is assigned below, so that the
            // assignment also fills PBandwidth and PDataRate through the handler.
            this.PropertyChanged += this.PropertyChangedHandler;

            this.bandWidthdataRateChanged = false;

            // The base's default frequency is set from DefaultFrequency, 5850.0, before the
            // channel setting is chosen.
            this.DefaultFrequencyMHz = DefaultFrequency;

            // This goes through the setter rather than the field. If the field's initial value
            // differs, the setter sets the changed flag again and raises PropertyChanged, so the
            // handler derives 10 MHz and 27 Mbps and the next ApplySettings writes this default to
            // the driver.
            this.BandwidthDataRate = DefaultBandwidthDataRate;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Wlan80211pSegment" /> class.
        /// </summary>
        /// <param name="mt8870xSrw">The Mt8870xSrw.</param>
        /// <param name="mt8870xOptions">The mt8870x options.</param>
        /// <param name="container">The container.</param>
        public Wlan80211pSegment(Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container)
            : base(mt8870xSrw, mt8870xOptions, container)
        {
            // meas
            this.AddMeasurement(new WlanTransmitPowerMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanPowerProfileGraphicalMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanCcdfMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new Wlan80211pEvmMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new Wlan80211pAdvancedEvmMeasurement(mt8870xSrw, this));

            this.AddMeasurement(new WlanSpectrumNumericMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanSpectrumGraphicalMeasurement(mt8870xSrw, this));

            this.AddMeasurement(new WlanOfdmEvmConstellationMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanOfdmFrequencyErrorVsTimeMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanOfdmPhaseErrorVsSymbolMeasurement(mt8870xSrw, this));

            // The handler is subscribed after the measurements are added but still before the
            // default is assigned, so the assignment below is split into PBandwidth and PDataRate
            // as in the parameterless constructor.
            this.PropertyChanged += this.PropertyChangedHandler;

            this.bandWidthdataRateChanged = false;

            this.DefaultFrequencyMHz = DefaultFrequency;

            this.BandwidthDataRate = DefaultBandwidthDataRate;
        }

        /// <summary>
        /// Gets or sets the bandwidth
        /// </summary>
        [ReNaming(DisplayedText = "Bandwidth")]
        [XmlIgnore]
        public Wlan80211pBandwidth PBandwidth
        {
            // This is the only one of the three linked properties without [DoNotDisplay]. With
            // [XmlIgnore] it is left out of XML serialization and is rebuilt from
            // BandwidthDataRate by the handler.
            get
            {
                return this.bandwidth;
            }

            set
            {
                // Equal values raise nothing, and this check is what lets the cascade of handler
                // updates stop once the three values agree.
                if (value != this.bandwidth)
                {
                    this.bandwidth = value;
                    // This relies on the lambda yielding the name "PBandwidth" that
                    // PropertyChangedHandler compares against, so renaming the property means
                    // changing that string too; the change runs
                    // UpdateDataRateAndCombinedFromBandwidth.
                    this.OnPropertyChanged(() => this.PBandwidth);
                }
            }
        }

        /// <summary>
        /// Gets or sets the data rate
        /// </summary>
        [DoNotDisplay]
        [XmlIgnore]
        public Wlan80211pDataRate PDataRate
        {
            // Like PBandwidth, this is not serialized; its value follows from BandwidthDataRate,
            // or is replaced by the bandwidth handler when the old rate does not fit the new
            // bandwidth.
            get
            {
                return this.dataRate;
            }

            set
            {
                if (value != this.dataRate)
                {
                    this.dataRate = value;
                    // This leads to UpdateBandwidthAndCombinedFromDataRate, which may also change
                    // PBandwidth so that it fits the new rate.
                    this.OnPropertyChanged(() => this.PDataRate);
                }
            }
        }

        /// <summary>
        /// Gets or sets the bandwidth and data rate combined
        /// </summary>
        [DoNotDisplay]
        public Wlan80211pBandwidthDataRate BandwidthDataRate
        {
            // This is the only one of the three without [XmlIgnore], so it alone is stored when
            // serialized, and assigning it through this setter splits it into the other two.
            get
            {
                return this.bandWidthdataRate;
            }

            set
            {
                if (this.bandWidthdataRate != value)
                {
                    this.bandWidthdataRate = value;
                    // Only this setter marks the setting dirty. Changes to PBandwidth or PDataRate
                    // reach the driver because their handlers end by assigning this property, and
                    // they count only when they alter its value.
                    this.bandWidthdataRateChanged = true;
                    this.OnPropertyChanged(() => this.BandwidthDataRate);
                }
            }
        }

        /// <summary>
        /// reads the settings from Driver
        /// </summary>
        public override void ReadSettings()
        {
            // call base
            base.ReadSettings();

            // The driver field named DataRate holds the combined bandwidth and data rate, not just
            // the rate.
            SRWirelessConfig config = this.Mt8870xSrw.Config.SRWireless;

            // bandwidth and data rate
            this.BandwidthDataRate = config.Wlan80211p.DataRate;
            // Assigning BandwidthDataRate above already split it into PBandwidth and PDataRate;
            // the modulation is then recomputed from the same value, so TwentyMHzTwelveMbps gives
            // Qpsk. The flag is cleared afterwards because the value was just read from the
            // driver, so the setter's change mark must not cause a write-back.
            this.ModulationScheme = this.GetModulationScheme();   // to ensure index is the same

            // reset flag
            this.bandWidthdataRateChanged = false;
        }

        /// <summary>
        /// Applies the settings to Driver
        /// </summary>
        /// <param name="forceUpdate">if set to <c>true</c> [force update].</param>
        public override void ApplySettings(bool forceUpdate)
        {
            // call base
            base.ApplySettings(forceUpdate);

            SRWirelessConfig config = this.Mt8870xSrw.Config.SRWireless;

            // setup rf bandwidth and data rate
            if (this.bandWidthdataRateChanged || forceUpdate)
            {
                // The value is written only when the combined value changed since the last read or
                // apply, or when forceUpdate is set. The flag is cleared either way, so a second
                // call without changes writes nothing.
                config.Wlan80211p.DataRate = this.BandwidthDataRate;
            }

            // reset flag
            this.bandWidthdataRateChanged = false;
        }

        /// <summary>
        /// Gets the modulation scheme. Gets it from over-the-air rate.
        /// </summary>
        /// <returns>
        /// returns the index of the enumeration
        /// </returns>
        internal override WlanModulationScheme GetModulationScheme()
        {
            // Within each bandwidth, the two lowest listed rates give Bpsk, the next two Qpsk and
            // the next two SixteenQam. Every combined value not listed, such as the default
            // TenMHzTwentySevenMbps or FiveMHzThirteenPointFiveMbps, falls to SixtyFourQam.
            switch (this.BandwidthDataRate)
            {
                case Wlan80211pBandwidthDataRate.FiveMHzOnePointFiveMbps:
                case Wlan80211pBandwidthDataRate.FiveMHzTwoPointTwoFiveMbps:
                case Wlan80211pBandwidthDataRate.TenMHzThreeMbps:
                case Wlan80211pBandwidthDataRate.TenMHzFourPointFiveMbps:
                case Wlan80211pBandwidthDataRate.TwentyMHzSixMbps:
                case Wlan80211pBandwidthDataRate.TwentyMHzNineMbps:
                    return WlanModulationScheme.Bpsk;

                case Wlan80211pBandwidthDataRate.FiveMHzThreeMbps:
                case Wlan80211pBandwidthDataRate.FiveMHzFourPointFiveMbps:
                case Wlan80211pBandwidthDataRate.TenMHzSixMbps:
                case Wlan80211pBandwidthDataRate.TenMHzNineMbps:
                case Wlan80211pBandwidthDataRate.TwentyMHzTwelveMbps:
                case Wlan80211pBandwidthDataRate.TwentyMHzEighteenMbps:
                    return WlanModulationScheme.Qpsk;

                case Wlan80211pBandwidthDataRate.FiveMHzSixMbps:
                case Wlan80211pBandwidthDataRate.FiveMHzNineMbps:
                case Wlan80211pBandwidthDataRate.TenMHzTwelveMbps:
                case Wlan80211pBandwidthDataRate.TenMHzEighteenMbps:
                case Wlan80211pBandwidthDataRate.TwentyMHzTwentyFourMbps:
                case Wlan80211pBandwidthDataRate.TwentyMHzThirtySixMbps:
                    return WlanModulationScheme.SixteenQam;

                case Wlan80211pBandwidthDataRate.TwentyMHzFiftyFourMbps:
                default:
                    return WlanModulationScheme.SixtyFourQam;
            }
        }

        /// <summary>
        /// Disposes resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The flag makes every Dispose call after the first do nothing. The handler is
            // detached before the base disposes, so no later property change reaches it.
            if (!this.disposed)
            {
                this.PropertyChanged -= this.PropertyChangedHandler;
                base.Dispose(disposing);
                this.disposed = true;
            }
        }

        /// <summary>
        /// Handler for when data rate and bandwidth changes
        /// </summary>
        private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // The handler dispatches on the raised property name, and changes to any other
            // property are ignored. Each branch writes the other two values through their setters,
            // so one change can re-enter this handler several times before the values settle.
            if (e.PropertyName == "BandwidthDataRate")
            {
                this.UpdateBandwidthAndDataRateFromCombined();
            }
            else if (e.PropertyName == "PBandwidth")
            {
                this.UpdateDataRateAndCombinedFromBandwidth();
            }
            else if (e.PropertyName == "PDataRate")
            {
                this.UpdateBandwidthAndCombinedFromDataRate();
            }
        }

        /// <summary>
        /// Updates the bandwidth and data rate from combo box selection
        /// </summary>
        private void UpdateBandwidthAndDataRateFromCombined()
        {
            // The combined value is split by setting PBandwidth first, whose change runs the
            // bandwidth handler with the old data rate, and then PDataRate. For example, moving
            // from TenMHzTwentySevenMbps to TwentyMHzThirtySixMbps: the bandwidth step briefly
            // turns 27 Mbps into 54 Mbps, then the data-rate step restores 36 Mbps and the
            // combined value.
            switch (this.BandwidthDataRate)
            {
                case Wlan80211pBandwidthDataRate.FiveMHzOnePointFiveMbps:
                    this.PBandwidth = Wlan80211pBandwidth.FiveMHz;
                    this.PDataRate = Wlan80211pDataRate.OnePointFiveMbps;
                    break;
                case Wlan80211pBandwidthDataRate.FiveMHzTwoPointTwoFiveMbps:
                    this.PBandwidth = Wlan80211pBandwidth.FiveMHz;
                    this.PDataRate = Wlan80211pDataRate.TwoPointTwoFiveMbps;
                    break;
                case Wlan80211pBandwidthDataRate.FiveMHzThreeMbps:
                    this.PBandwidth = Wlan80211pBandwidth.FiveMHz;
                    this.PDataRate = Wlan80211pDataRate.ThreeMbps;
                    break;
                case Wlan80211pBandwidthDataRate.FiveMHzFourPointFiveMbps:
                    this.PBandwidth = Wlan80211pBandwidth.FiveMHz;
                    this.PDataRate = Wlan80211pDataRate.FourPointFiveMbps;
                    break;
                case Wlan80211pBandwidthDataRate.FiveMHzSixMbps:
                    this.PBandwidth = Wlan80211pBandwidth.FiveMHz;
                    this.PDataRate = Wlan80211pDataRate.SixMbps;
                    break;
                case Wlan80211pBandwidthDataRate.FiveMHzNineMbps:
                    this.PBandwidth = Wlan80211pBandwidth.FiveMHz;
                    this.PDataRate = Wlan80211pDataRate.NineMbps;
                    break;
                case Wlan80211pBandwidthDataRate.FiveMHzTwelveMbps:
                    this.PBandwidth = Wlan80211pBandwidth.FiveMHz;
                    this.PDataRate = Wlan80211pDataRate.TwelveMbps;
                    break;
                case Wlan80211pBandwidthDataRate.FiveMHzThirteenPointFiveMbps:
                    this.PBandwidth = Wlan80211pBandwidth.FiveMHz;
                    this.PDataRate = Wlan80211pDataRate.ThirteenPointFiveMbps;
                    break;
                case Wlan80211pBandwidthDataRate.TenMHzThreeMbps:
                    this.PBandwidth = Wlan80211pBandwidth.TenMHz;
                    this.PDataRate = Wlan80211pDataRate.ThreeMbps;
                    break;
                case Wlan80211pBandwidthDataRate.TenMHzFourPointFiveMbps:
                    this.PBandwidth = Wlan80211pBandwidth.TenMHz;
                    this.PDataRate = Wlan80211pDataRate.FourPointFiveMbps;
                    break;
                case Wlan80211pBandwidthDataRate.TenMHzSixMbps:
                    this.PBandwidth = Wlan80211pBandwidth.TenMHz;
                    this.PDataRate = Wlan80211pDataRate.SixMbps;
                    break;
                case Wlan80211pBandwidthDataRate.TenMHzNineMbps:
                    this.PBandwidth = Wlan80211pBandwidth.TenMHz;
                    this.PDataRate = Wlan80211pDataRate.NineMbps;
                    break;
                case Wlan80211pBandwidthDataRate.TenMHzTwelveMbps:
                    this.PBandwidth = Wlan80211pBandwidth.TenMHz;
                    this.PDataRate = Wlan80211pDataRate.TwelveMbps;
                    break;
                case Wlan80211pBandwidthDataRate.TenMHzEighteenMbps:
                    this.PBandwidth = Wlan80211pBandwidth.TenMHz;
                    this.PDataRate = Wlan80211pDataRate.EighteenMbps;
                    break;
                case Wlan80211pBandwidthDataRate.TenMHzTwentyFourMbps:
                    this.PBandwidth = Wlan80211pBandwidth.TenMHz;
                    this.PDataRate = Wlan80211pDataRate.TwentyFourMbps;
                    break;
                // Unlisted combined values fall back to 10 MHz and 27 Mbps, the same pair as
                // DefaultBandwidthDataRate.
                case Wlan80211pBandwidthDataRate.TenMHzTwentySevenMbps:
                default:
                    this.PBandwidth = Wlan80211pBandwidth.TenMHz;
                    this.PDataRate = Wlan80211pDataRate.TwentySevenMbps;
                    break;
                case Wlan80211pBandwidthDataRate.TwentyMHzSixMbps:
                    this.PBandwidth = Wlan80211pBandwidth.TwentyMHz;
                    this.PDataRate = Wlan80211pDataRate.SixMbps;
                    break;
                case Wlan80211pBandwidthDataRate.TwentyMHzNineMbps:
                    this.PBandwidth = Wlan80211pBandwidth.TwentyMHz;
                    this.PDataRate = Wlan80211pDataRate.NineMbps;
                    break;
                case Wlan80211pBandwidthDataRate.TwentyMHzTwelveMbps:
                    this.PBandwidth = Wlan80211pBandwidth.TwentyMHz;
                    this.PDataRate = Wlan80211pDataRate.TwelveMbps;
                    break;
                case Wlan80211pBandwidthDataRate.TwentyMHzEighteenMbps:
                    this.PBandwidth = Wlan80211pBandwidth.TwentyMHz;
                    this.PDataRate = Wlan80211pDataRate.EighteenMbps;
                    break;
                case Wlan80211pBandwidthDataRate.TwentyMHzTwentyFourMbps:
                    this.PBandwidth = Wlan80211pBandwidth.TwentyMHz;
                    this.PDataRate = Wlan80211pDataRate.TwentyFourMbps;
                    break;
                case Wlan80211pBandwidthDataRate.TwentyMHzThirtySixMbps:
                    this.PBandwidth = Wlan80211pBandwidth.TwentyMHz;
                    this.PDataRate = Wlan80211pDataRate.ThirtySixMbps;
                    break;
                case Wlan80211pBandwidthDataRate.TwentyMHzFortyEightMbps:
                    this.PBandwidth = Wlan80211pBandwidth.TwentyMHz;
                    this.PDataRate = Wlan80211pDataRate.FortyEightMbps;
                    break;
                case Wlan80211pBandwidthDataRate.TwentyMHzFiftyFourMbps:
                    this.PBandwidth = Wlan80211pBandwidth.TwentyMHz;
                    this.PDataRate = Wlan80211pDataRate.FiftyFourMbps;
                    break;
            }
        }

        /// <summary>
        /// Updates the data rate and combined.
        /// </summary>
        private void UpdateDataRateAndCombinedFromBandwidth()
        {
            // The current data rate is kept when this bandwidth has a combined value for it.
            // Otherwise the rate is replaced by the bandwidth's top rate: 13.5 Mbps for 5 MHz, 27
            // Mbps for 10 MHz and 54 Mbps for any other bandwidth.
            if (this.PBandwidth == Wlan80211pBandwidth.FiveMHz)
            {
                Wlan80211pDataRate dataRate = this.PDataRate;
                switch (dataRate)
                {
                    case Wlan80211pDataRate.OnePointFiveMbps:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.FiveMHzOnePointFiveMbps;
                        break;
                    case Wlan80211pDataRate.TwoPointTwoFiveMbps:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.FiveMHzTwoPointTwoFiveMbps;
                        break;
                    case Wlan80211pDataRate.ThreeMbps:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.FiveMHzThreeMbps;
                        break;
                    case Wlan80211pDataRate.FourPointFiveMbps:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.FiveMHzFourPointFiveMbps;
                        break;
                    case Wlan80211pDataRate.SixMbps:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.FiveMHzSixMbps;
                        break;
                    case Wlan80211pDataRate.NineMbps:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.FiveMHzNineMbps;
                        break;
                    case Wlan80211pDataRate.TwelveMbps:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.FiveMHzTwelveMbps;
                        break;
                    case Wlan80211pDataRate.ThirteenPointFiveMbps:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.FiveMHzThirteenPointFiveMbps;
                        break;
                    // For example, switching from 20 MHz at 36 Mbps to 5 MHz lands here and gives
                    // 13.5 Mbps with FiveMHzThirteenPointFiveMbps.
                    case Wlan80211pDataRate.EighteenMbps:
                    case Wlan80211pDataRate.TwentyFourMbps:
                    case Wlan80211pDataRate.TwentySevenMbps:
                    case Wlan80211pDataRate.ThirtySixMbps:
                    case Wlan80211pDataRate.FortyEightMbps:
                    case Wlan80211pDataRate.FiftyFourMbps:
                        // Setting PDataRate first raises its own change, and that handler already
                        // sets 5 MHz and the combined value, so the next assignment finds it equal
                        // and raises nothing.
                        this.PDataRate = Wlan80211pDataRate.ThirteenPointFiveMbps;
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.FiveMHzThirteenPointFiveMbps;
                        break;
                    // Any data rate value not named above throws InvalidOperationException, as in
                    // the 10 MHz and other-bandwidth branches.
                    default:
                        throw new System.InvalidOperationException(string.Format("Unsupported data rate: {0}", this.PDataRate.ToString()));
                }
            }
            else if (this.PBandwidth == Wlan80211pBandwidth.TenMHz)
            {
                Wlan80211pDataRate dataRate = this.PDataRate;
                switch (dataRate)
                {
                    case Wlan80211pDataRate.ThreeMbps:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TenMHzThreeMbps;
                        break;
                    case Wlan80211pDataRate.FourPointFiveMbps:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TenMHzFourPointFiveMbps;
                        break;
                    case Wlan80211pDataRate.SixMbps:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TenMHzSixMbps;
                        break;
                    case Wlan80211pDataRate.NineMbps:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TenMHzNineMbps;
                        break;
                    case Wlan80211pDataRate.TwelveMbps:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TenMHzTwelveMbps;
                        break;
                    case Wlan80211pDataRate.EighteenMbps:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TenMHzEighteenMbps;
                        break;
                    case Wlan80211pDataRate.TwentyFourMbps:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TenMHzTwentyFourMbps;
                        break;
                    case Wlan80211pDataRate.TwentySevenMbps:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TenMHzTwentySevenMbps;
                        break;
                    // Rates that 10 MHz has no combined value for, such as 1.5 or 54 Mbps, become
                    // 27 Mbps.
                    case Wlan80211pDataRate.OnePointFiveMbps:
                    case Wlan80211pDataRate.TwoPointTwoFiveMbps:
                    case Wlan80211pDataRate.ThirteenPointFiveMbps:
                    case Wlan80211pDataRate.ThirtySixMbps:
                    case Wlan80211pDataRate.FortyEightMbps:
                    case Wlan80211pDataRate.FiftyFourMbps:
                        this.PDataRate = Wlan80211pDataRate.TwentySevenMbps;
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TenMHzTwentySevenMbps;
                        break;
                    default:
                        throw new System.InvalidOperationException(string.Format("Unsupported data rate: {0}", this.PDataRate.ToString()));
                }
            }
            else
            {
                // Any bandwidth other than 5 or 10 MHz is handled as 20 MHz.
                switch (this.PDataRate)
                {
                    case Wlan80211pDataRate.SixMbps:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TwentyMHzSixMbps;
                        break;
                    case Wlan80211pDataRate.NineMbps:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TwentyMHzNineMbps;
                        break;
                    case Wlan80211pDataRate.TwelveMbps:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TwentyMHzTwelveMbps;
                        break;
                    case Wlan80211pDataRate.EighteenMbps:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TwentyMHzEighteenMbps;
                        break;
                    case Wlan80211pDataRate.TwentyFourMbps:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TwentyMHzTwentyFourMbps;
                        break;
                    case Wlan80211pDataRate.ThirtySixMbps:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TwentyMHzThirtySixMbps;
                        break;
                    case Wlan80211pDataRate.FortyEightMbps:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TwentyMHzFortyEightMbps;
                        break;
                    case Wlan80211pDataRate.FiftyFourMbps:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TwentyMHzFiftyFourMbps;
                        break;
                    // For example, changing from 10 MHz at 27 Mbps to 20 MHz lands here and gives
                    // 54 Mbps with TwentyMHzFiftyFourMbps.
                    case Wlan80211pDataRate.OnePointFiveMbps:
                    case Wlan80211pDataRate.TwoPointTwoFiveMbps:
                    case Wlan80211pDataRate.ThreeMbps:
                    case Wlan80211pDataRate.FourPointFiveMbps:
                    case Wlan80211pDataRate.ThirteenPointFiveMbps:
                    case Wlan80211pDataRate.TwentySevenMbps:
                        this.PDataRate = Wlan80211pDataRate.FiftyFourMbps;
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TwentyMHzFiftyFourMbps;
                        break;
                    default:
                        throw new System.InvalidOperationException(string.Format("Unsupported data rate: {0}", this.PDataRate.ToString()));
                }
            }
        }

        /// <summary>
        /// Updates the bandwidth and combined from data rate.
        /// </summary>
        private void UpdateBandwidthAndCombinedFromDataRate()
        {
            // A bandwidth is chosen for the new rate. A rate that only one bandwidth offers forces
            // that bandwidth. A shared rate keeps the current bandwidth when it offers the rate,
            // and otherwise moves to a fixed one.
            switch (this.PDataRate)
            {
                case Wlan80211pDataRate.OnePointFiveMbps:
                    this.PBandwidth = Wlan80211pBandwidth.FiveMHz;
                    this.BandwidthDataRate = Wlan80211pBandwidthDataRate.FiveMHzOnePointFiveMbps;
                    break;
                case Wlan80211pDataRate.TwoPointTwoFiveMbps:
                    this.PBandwidth = Wlan80211pBandwidth.FiveMHz;
                    this.BandwidthDataRate = Wlan80211pBandwidthDataRate.FiveMHzTwoPointTwoFiveMbps;
                    break;
                case Wlan80211pDataRate.ThreeMbps:
                    // At 20 MHz, choosing 3 Mbps moves to 5 MHz rather than 10 MHz and gives
                    // FiveMHzThreeMbps; at 10 MHz the bandwidth stays and TenMHzThreeMbps results.
                    // The same applies to 4.5 Mbps below.
                    if (this.PBandwidth == Wlan80211pBandwidth.TwentyMHz)
                    {
                        this.PBandwidth = Wlan80211pBandwidth.FiveMHz;
                    }

                    if (this.PBandwidth == Wlan80211pBandwidth.FiveMHz)
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.FiveMHzThreeMbps;
                    }
                    else
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TenMHzThreeMbps;
                    }

                    break;
                case Wlan80211pDataRate.FourPointFiveMbps:
                    if (this.PBandwidth == Wlan80211pBandwidth.TwentyMHz)
                    {
                        this.PBandwidth = Wlan80211pBandwidth.FiveMHz;
                    }

                    if (this.PBandwidth == Wlan80211pBandwidth.FiveMHz)
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.FiveMHzFourPointFiveMbps;
                    }
                    else
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TenMHzFourPointFiveMbps;
                    }

                    break;
                // Six, nine and twelve Mbps exist on every bandwidth, so the current bandwidth is
                // kept, and any bandwidth other than 5 or 10 MHz maps to the 20 MHz value.
                case Wlan80211pDataRate.SixMbps:
                    if (this.PBandwidth == Wlan80211pBandwidth.FiveMHz)
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.FiveMHzSixMbps;
                    }
                    else if (this.PBandwidth == Wlan80211pBandwidth.TenMHz)
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TenMHzSixMbps;
                    }
                    else
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TwentyMHzSixMbps;
                    }

                    break;
                case Wlan80211pDataRate.NineMbps:
                    if (this.PBandwidth == Wlan80211pBandwidth.FiveMHz)
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.FiveMHzNineMbps;
                    }
                    else if (this.PBandwidth == Wlan80211pBandwidth.TenMHz)
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TenMHzNineMbps;
                    }
                    else
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TwentyMHzNineMbps;
                    }

                    break;
                case Wlan80211pDataRate.TwelveMbps:
                    if (this.PBandwidth == Wlan80211pBandwidth.FiveMHz)
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.FiveMHzTwelveMbps;
                    }
                    else if (this.PBandwidth == Wlan80211pBandwidth.TenMHz)
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TenMHzTwelveMbps;
                    }
                    else
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TwentyMHzTwelveMbps;
                    }

                    break;
                // 13.5 Mbps exists only at 5 MHz, so the bandwidth is forced. If that changes the
                // bandwidth, its handler already sets this combined value.
                case Wlan80211pDataRate.ThirteenPointFiveMbps:
                    this.PBandwidth = Wlan80211pBandwidth.FiveMHz;
                    this.BandwidthDataRate = Wlan80211pBandwidthDataRate.FiveMHzThirteenPointFiveMbps;
                    break;
                // At 5 MHz, 18 Mbps moves to 10 MHz; at 10 or 20 MHz the bandwidth stays, and 24
                // Mbps below works the same way.
                case Wlan80211pDataRate.EighteenMbps:
                    if (this.PBandwidth == Wlan80211pBandwidth.FiveMHz)
                    {
                        this.PBandwidth = Wlan80211pBandwidth.TenMHz;
                    }

                    if (this.PBandwidth == Wlan80211pBandwidth.TenMHz)
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TenMHzEighteenMbps;
                    }
                    else
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TwentyMHzEighteenMbps;
                    }

                    break;
                case Wlan80211pDataRate.TwentyFourMbps:
                    if (this.PBandwidth == Wlan80211pBandwidth.FiveMHz)
                    {
                        this.PBandwidth = Wlan80211pBandwidth.TenMHz;
                    }

                    if (this.PBandwidth == Wlan80211pBandwidth.TenMHz)
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TenMHzTwentyFourMbps;
                    }
                    else
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TwentyMHzTwentyFourMbps;
                    }

                    break;
                // 27 Mbps exists only at 10 MHz, and 36, 48 and 54 Mbps below force 20 MHz in the
                // same way.
                case Wlan80211pDataRate.TwentySevenMbps:
                    this.PBandwidth = Wlan80211pBandwidth.TenMHz;
                    this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TenMHzTwentySevenMbps;
                    break;
                case Wlan80211pDataRate.ThirtySixMbps:
                    this.PBandwidth = Wlan80211pBandwidth.TwentyMHz;
                    this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TwentyMHzThirtySixMbps;
                    break;
                case Wlan80211pDataRate.FortyEightMbps:
                    this.PBandwidth = Wlan80211pBandwidth.TwentyMHz;
                    this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TwentyMHzFortyEightMbps;
                    break;
                case Wlan80211pDataRate.FiftyFourMbps:
                    this.PBandwidth = Wlan80211pBandwidth.TwentyMHz;
                    this.BandwidthDataRate = Wlan80211pBandwidthDataRate.TwentyMHzFiftyFourMbps;
                    break;

                // Unknown data rate values throw before this method changes PBandwidth or the
                // combined value.
                default:
                    throw new System.InvalidOperationException(string.Format("Unsupported data rate: {0}", this.PDataRate.ToString()));
            }
        }
    }
}
