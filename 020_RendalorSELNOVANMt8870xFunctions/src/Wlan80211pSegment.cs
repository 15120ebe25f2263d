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
    [SegmentTypeInfo("WLAN SISO 802.11p", WirelessStandard.Wlan80211_p)]
    public class Wlan80211pSegment : Wlan80211xSegment, IWlan80211pConfig
    {
        /// <summary>
        /// default frequency
        /// </summary>
        private const double DefaultFrequency = 5850.0;

        /// <summary>
        /// default bandwidth and data rate
        /// </summary>
        private const Wlan80211pBandwidthDataRate DefaultBandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps27Half10_MHz;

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
            // Subscribe before the combined value is set below, so that the handler fills
            // PBandwidth and PDataRate from it.
            this.PropertyChanged += this.PropertyChangedHandler;

            // The constructor's own default must not count as a user change, so the flag starts
            // cleared. Setting BandwidthDataRate below raises it again, and only a later
            // ReadSettings clears it.
            this.bandWidthdataRateChanged = false;

            this.DefaultFrequencyMHz = DefaultFrequency;

            // Assign through the property rather than the field so that PropertyChanged fires and
            // the handler derives the split bandwidth and rate from the default. For the default
            // this gives 10 MHz and 27 Mbps.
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
            // Each measurement gets the driver and this segment, so it can read the segment's
            // current settings.
            this.AddMeasurement(new WlanPowerProfileGraphicalMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanCcdfMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new Wlan80211pEvmMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new Wlan80211pAdvancedEvmMeasurement(mt8870xSrw, this));

            this.AddMeasurement(new WlanSpectrumNumericMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanSpectrumGraphicalMeasurement(mt8870xSrw, this));

            this.AddMeasurement(new WlanOfdmEvmConstellationMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanOfdmFrequencyErrorVsTimeMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanOfdmPhaseErrorVsSymbolMeasurement(mt8870xSrw, this));

            // Same order as in the default constructor: attach the handler first, then set the
            // default so that the split values follow it.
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
            get
            {
                return this.bandwidth;
            }

            set
            {
                // Raise the change only when the value really differs. The three handlers set each
                // other's properties, and this guard is what ends that chain once all three agree.
                if (value != this.bandwidth)
                {
                    this.bandwidth = value;
                    // The handler derives the combined value from this bandwidth and the current
                    // data rate. It may also force the data rate to one that the bandwidth allows.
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
            get
            {
                return this.dataRate;
            }

            set
            {
                // The equality guard stops the handler chain from looping back and forth between
                // PDataRate and PBandwidth.
                if (value != this.dataRate)
                {
                    this.dataRate = value;
                    // The handler picks the bandwidth and combined value for this rate. It may
                    // move PBandwidth if the current one has no such rate.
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
            get
            {
                return this.bandWidthdataRate;
            }

            set
            {
                // Only a real change marks the value as dirty. Setting the same value again leaves
                // ApplySettings free to skip the driver write.
                if (this.bandWidthdataRate != value)
                {
                    this.bandWidthdataRate = value;
                    // ApplySettings checks this flag to decide whether DataRate must be written to
                    // the driver.
                    this.bandWidthdataRateChanged = true;
                    // The handler splits the new combined value into PBandwidth and PDataRate.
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

            // The driver holds the combined bandwidth and rate as a single DataRate value, which
            // is why only BandwidthDataRate is persisted while the split properties are marked
            // XmlIgnore.
            SRWirelessConfig config = this.Mt8870xSrw.Config.SRWireless;

            // bandwidth and data rate
            this.BandwidthDataRate = config.Wlan80211p.DataRate;
            // The modulation scheme is derived from the combined value, so it has to be read after
            // BandwidthDataRate is set.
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

            // Runs after the base settings have been written, so only the 802.11p rate setting is
            // left for this method.
            SRWirelessConfig config = this.Mt8870xSrw.Config.SRWireless;

            // setup rf bandwidth and data rate
            if (this.bandWidthdataRateChanged || forceUpdate)
            {
                // Only the combined value is written. PBandwidth and PDataRate are always kept in
                // step with it by the change handler.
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
            // Combined values not listed in any case fall to the default branch and report Qam64.
            switch (this.BandwidthDataRate)
            {
                case Wlan80211pBandwidthDataRate.Mbps1p5Quarter5_MHz:
                case Wlan80211pBandwidthDataRate.Mbps2p25Quarter5_MHz:
                case Wlan80211pBandwidthDataRate.Mbps3Half10_MHz:
                case Wlan80211pBandwidthDataRate.Mbps4p5Half10_MHz:
                case Wlan80211pBandwidthDataRate.Mbps6:
                case Wlan80211pBandwidthDataRate.Mbps9:
                    // These combined values report BPSK.
                    return WlanModulationScheme.Bpsk;

                case Wlan80211pBandwidthDataRate.Mbps3Quarter5_MHz:
                case Wlan80211pBandwidthDataRate.Mbps4p5Quarter5_MHz:
                case Wlan80211pBandwidthDataRate.Mbps6Half10_MHz:
                case Wlan80211pBandwidthDataRate.Mbps9Half10_MHz:
                case Wlan80211pBandwidthDataRate.Mbps12:
                case Wlan80211pBandwidthDataRate.Mbps18:
                    // These combined values report QPSK.
                    return WlanModulationScheme.Qpsk;

                case Wlan80211pBandwidthDataRate.Mbps6Quarter5_MHz:
                case Wlan80211pBandwidthDataRate.Mbps9Quarter5_MHz:
                case Wlan80211pBandwidthDataRate.Mbps12Half10_MHz:
                case Wlan80211pBandwidthDataRate.Mbps18Half10_MHz:
                case Wlan80211pBandwidthDataRate.Mbps24:
                case Wlan80211pBandwidthDataRate.Mbps36:
                    // These combined values report 16-QAM.
                    return WlanModulationScheme.Qam16;

                case Wlan80211pBandwidthDataRate.Mbps54:
                default:
                    return WlanModulationScheme.Qam64;
            }
        }

        /// <summary>
        /// Disposes resources
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The guard makes repeated Dispose calls harmless. The handler is removed and the base
            // is disposed only once.
            if (!this.disposed)
            {
                // Detach the segment's handler from its own event before the base releases its
                // resources.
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
            // Property names are compared as plain strings. Renaming a property without updating
            // the matching string here silently stops that property from syncing.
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
            // Each combined value maps to exactly one bandwidth and one rate. Setting PBandwidth
            // first raises its own handler with the old rate still in place, and setting PDataRate
            // afterwards settles all three values.
            switch (this.BandwidthDataRate)
            {
                case Wlan80211pBandwidthDataRate.Mbps1p5Quarter5_MHz:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_5;
                    this.PDataRate = Wlan80211pDataRate.Mbps1p5;
                    break;
                case Wlan80211pBandwidthDataRate.Mbps2p25Quarter5_MHz:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_5;
                    this.PDataRate = Wlan80211pDataRate.Mbps2p25;
                    break;
                case Wlan80211pBandwidthDataRate.Mbps3Quarter5_MHz:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_5;
                    this.PDataRate = Wlan80211pDataRate.Mbps3;
                    break;
                case Wlan80211pBandwidthDataRate.Mbps4p5Quarter5_MHz:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_5;
                    this.PDataRate = Wlan80211pDataRate.Mbps4p5;
                    break;
                case Wlan80211pBandwidthDataRate.Mbps6Quarter5_MHz:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_5;
                    this.PDataRate = Wlan80211pDataRate.Mbps6;
                    break;
                case Wlan80211pBandwidthDataRate.Mbps9Quarter5_MHz:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_5;
                    this.PDataRate = Wlan80211pDataRate.Mbps9;
                    break;
                case Wlan80211pBandwidthDataRate.Mbps12Quarter5_MHz:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_5;
                    this.PDataRate = Wlan80211pDataRate.Mbps12;
                    break;
                case Wlan80211pBandwidthDataRate.Mbps13p5Quarter5_MHz:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_5;
                    this.PDataRate = Wlan80211pDataRate.Mbps13p5;
                    break;
                case Wlan80211pBandwidthDataRate.Mbps3Half10_MHz:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_10;
                    this.PDataRate = Wlan80211pDataRate.Mbps3;
                    break;
                case Wlan80211pBandwidthDataRate.Mbps4p5Half10_MHz:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_10;
                    this.PDataRate = Wlan80211pDataRate.Mbps4p5;
                    break;
                case Wlan80211pBandwidthDataRate.Mbps6Half10_MHz:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_10;
                    this.PDataRate = Wlan80211pDataRate.Mbps6;
                    break;
                case Wlan80211pBandwidthDataRate.Mbps9Half10_MHz:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_10;
                    this.PDataRate = Wlan80211pDataRate.Mbps9;
                    break;
                case Wlan80211pBandwidthDataRate.Mbps12Half10_MHz:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_10;
                    this.PDataRate = Wlan80211pDataRate.Mbps12;
                    break;
                case Wlan80211pBandwidthDataRate.Mbps18Half10_MHz:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_10;
                    this.PDataRate = Wlan80211pDataRate.Mbps18;
                    break;
                case Wlan80211pBandwidthDataRate.Mbps24Half10_MHz:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_10;
                    this.PDataRate = Wlan80211pDataRate.Mbps24;
                    break;
                case Wlan80211pBandwidthDataRate.Mbps27Half10_MHz:
                // Any combined value that is not listed ends up at 10 MHz and 27 Mbps, which is
                // the same as the default setting.
                default:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_10;
                    this.PDataRate = Wlan80211pDataRate.Mbps27;
                    break;
                case Wlan80211pBandwidthDataRate.Mbps6:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_20;
                    this.PDataRate = Wlan80211pDataRate.Mbps6;
                    break;
                case Wlan80211pBandwidthDataRate.Mbps9:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_20;
                    this.PDataRate = Wlan80211pDataRate.Mbps9;
                    break;
                case Wlan80211pBandwidthDataRate.Mbps12:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_20;
                    this.PDataRate = Wlan80211pDataRate.Mbps12;
                    break;
                case Wlan80211pBandwidthDataRate.Mbps18:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_20;
                    this.PDataRate = Wlan80211pDataRate.Mbps18;
                    break;
                case Wlan80211pBandwidthDataRate.Mbps24:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_20;
                    this.PDataRate = Wlan80211pDataRate.Mbps24;
                    break;
                case Wlan80211pBandwidthDataRate.Mbps36:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_20;
                    this.PDataRate = Wlan80211pDataRate.Mbps36;
                    break;
                case Wlan80211pBandwidthDataRate.Mbps48:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_20;
                    this.PDataRate = Wlan80211pDataRate.Mbps48;
                    break;
                case Wlan80211pBandwidthDataRate.Mbps54:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_20;
                    this.PDataRate = Wlan80211pDataRate.Mbps54;
                    break;
            }
        }

        /// <summary>
        /// Updates the data rate and combined.
        /// </summary>
        private void UpdateDataRateAndCombinedFromBandwidth()
        {
            // At 5 MHz a rate that has no quarter-rate entry is not kept. It is clamped to the
            // highest one, 13.5 Mbps.
            if (this.PBandwidth == Wlan80211pBandwidth.MHz_5)
            {
                Wlan80211pDataRate dataRate = this.PDataRate;
                switch (dataRate)
                {
                    case Wlan80211pDataRate.Mbps1p5:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps1p5Quarter5_MHz;
                        break;
                    case Wlan80211pDataRate.Mbps2p25:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps2p25Quarter5_MHz;
                        break;
                    case Wlan80211pDataRate.Mbps3:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps3Quarter5_MHz;
                        break;
                    case Wlan80211pDataRate.Mbps4p5:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps4p5Quarter5_MHz;
                        break;
                    case Wlan80211pDataRate.Mbps6:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps6Quarter5_MHz;
                        break;
                    case Wlan80211pDataRate.Mbps9:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps9Quarter5_MHz;
                        break;
                    case Wlan80211pDataRate.Mbps12:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps12Quarter5_MHz;
                        break;
                    case Wlan80211pDataRate.Mbps13p5:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps13p5Quarter5_MHz;
                        break;
                    case Wlan80211pDataRate.Mbps18:
                    case Wlan80211pDataRate.Mbps24:
                    case Wlan80211pDataRate.Mbps27:
                    case Wlan80211pDataRate.Mbps36:
                    case Wlan80211pDataRate.Mbps48:
                    case Wlan80211pDataRate.Mbps54:
                        // Changing PDataRate here re-enters the handler for the data rate. That
                        // handler maps 13.5 Mbps to 5 MHz and the same combined value, so the
                        // state stays consistent.
                        this.PDataRate = Wlan80211pDataRate.Mbps13p5;
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps13p5Quarter5_MHz;
                        break;
                    default:
                        // A rate outside the known enum values is an error. The same rule applies
                        // for the other bandwidths below.
                        throw new System.InvalidOperationException(string.Format("Unsupported data rate: {0}", this.PDataRate.ToString()));
                }
            }
            else if (this.PBandwidth == Wlan80211pBandwidth.MHz_10)
            {
                Wlan80211pDataRate dataRate = this.PDataRate;
                switch (dataRate)
                {
                    case Wlan80211pDataRate.Mbps3:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps3Half10_MHz;
                        break;
                    case Wlan80211pDataRate.Mbps4p5:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps4p5Half10_MHz;
                        break;
                    case Wlan80211pDataRate.Mbps6:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps6Half10_MHz;
                        break;
                    case Wlan80211pDataRate.Mbps9:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps9Half10_MHz;
                        break;
                    case Wlan80211pDataRate.Mbps12:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps12Half10_MHz;
                        break;
                    case Wlan80211pDataRate.Mbps18:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps18Half10_MHz;
                        break;
                    case Wlan80211pDataRate.Mbps24:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps24Half10_MHz;
                        break;
                    case Wlan80211pDataRate.Mbps27:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps27Half10_MHz;
                        break;
                    case Wlan80211pDataRate.Mbps1p5:
                    case Wlan80211pDataRate.Mbps2p25:
                    case Wlan80211pDataRate.Mbps13p5:
                    case Wlan80211pDataRate.Mbps36:
                    case Wlan80211pDataRate.Mbps48:
                    case Wlan80211pDataRate.Mbps54:
                        // Rates outside the half-rate set go to the highest one, 27 Mbps. For
                        // example, 54 Mbps becomes 27 Mbps and the combined value becomes
                        // Mbps27Half10_MHz.
                        this.PDataRate = Wlan80211pDataRate.Mbps27;
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps27Half10_MHz;
                        break;
                    default:
                        throw new System.InvalidOperationException(string.Format("Unsupported data rate: {0}", this.PDataRate.ToString()));
                }
            }
            else
            {
                // Any bandwidth other than 5 or 10 MHz is treated here as 20 MHz, which has rates
                // from 6 to 54 Mbps.
                switch (this.PDataRate)
                {
                    case Wlan80211pDataRate.Mbps6:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps6;
                        break;
                    case Wlan80211pDataRate.Mbps9:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps9;
                        break;
                    case Wlan80211pDataRate.Mbps12:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps12;
                        break;
                    case Wlan80211pDataRate.Mbps18:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps18;
                        break;
                    case Wlan80211pDataRate.Mbps24:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps24;
                        break;
                    case Wlan80211pDataRate.Mbps36:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps36;
                        break;
                    case Wlan80211pDataRate.Mbps48:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps48;
                        break;
                    case Wlan80211pDataRate.Mbps54:
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps54;
                        break;
                    case Wlan80211pDataRate.Mbps1p5:
                    case Wlan80211pDataRate.Mbps2p25:
                    case Wlan80211pDataRate.Mbps3:
                    case Wlan80211pDataRate.Mbps4p5:
                    case Wlan80211pDataRate.Mbps13p5:
                    case Wlan80211pDataRate.Mbps27:
                        // Rates that exist only at the narrower bandwidths go to the top 20 MHz
                        // rate, 54 Mbps.
                        this.PDataRate = Wlan80211pDataRate.Mbps54;
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps54;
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
            // Rates that exist at only one bandwidth force that bandwidth. Rates shared between
            // bandwidths keep the current one where it is allowed.
            switch (this.PDataRate)
            {
                case Wlan80211pDataRate.Mbps1p5:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_5;
                    this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps1p5Quarter5_MHz;
                    break;
                case Wlan80211pDataRate.Mbps2p25:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_5;
                    this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps2p25Quarter5_MHz;
                    break;
                case Wlan80211pDataRate.Mbps3:
                    // 3 Mbps has no 20 MHz entry, so a 20 MHz bandwidth moves to 5 MHz. A 10 MHz
                    // bandwidth is kept.
                    if (this.PBandwidth == Wlan80211pBandwidth.MHz_20)
                    {
                        this.PBandwidth = Wlan80211pBandwidth.MHz_5;
                    }

                    if (this.PBandwidth == Wlan80211pBandwidth.MHz_5)
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps3Quarter5_MHz;
                    }
                    else
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps3Half10_MHz;
                    }

                    break;
                case Wlan80211pDataRate.Mbps4p5:
                    // 4.5 Mbps also has no 20 MHz entry, so it follows the same rule as 3 Mbps.
                    if (this.PBandwidth == Wlan80211pBandwidth.MHz_20)
                    {
                        this.PBandwidth = Wlan80211pBandwidth.MHz_5;
                    }

                    if (this.PBandwidth == Wlan80211pBandwidth.MHz_5)
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps4p5Quarter5_MHz;
                    }
                    else
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps4p5Half10_MHz;
                    }

                    break;
                case Wlan80211pDataRate.Mbps6:
                    // 6, 9 and 12 Mbps have entries for every bandwidth in this method, so the
                    // current bandwidth is kept.
                    if (this.PBandwidth == Wlan80211pBandwidth.MHz_5)
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps6Quarter5_MHz;
                    }
                    else if (this.PBandwidth == Wlan80211pBandwidth.MHz_10)
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps6Half10_MHz;
                    }
                    else
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps6;
                    }

                    break;
                case Wlan80211pDataRate.Mbps9:
                    if (this.PBandwidth == Wlan80211pBandwidth.MHz_5)
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps9Quarter5_MHz;
                    }
                    else if (this.PBandwidth == Wlan80211pBandwidth.MHz_10)
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps9Half10_MHz;
                    }
                    else
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps9;
                    }

                    break;
                case Wlan80211pDataRate.Mbps12:
                    if (this.PBandwidth == Wlan80211pBandwidth.MHz_5)
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps12Quarter5_MHz;
                    }
                    else if (this.PBandwidth == Wlan80211pBandwidth.MHz_10)
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps12Half10_MHz;
                    }
                    else
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps12;
                    }

                    break;
                case Wlan80211pDataRate.Mbps13p5:
                    // 13.5 Mbps exists only at 5 MHz.
                    this.PBandwidth = Wlan80211pBandwidth.MHz_5;
                    this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps13p5Quarter5_MHz;
                    break;
                case Wlan80211pDataRate.Mbps18:
                    // 18 Mbps has no 5 MHz entry, so a 5 MHz bandwidth moves up to 10 MHz. 20 MHz
                    // is kept.
                    if (this.PBandwidth == Wlan80211pBandwidth.MHz_5)
                    {
                        this.PBandwidth = Wlan80211pBandwidth.MHz_10;
                    }

                    if (this.PBandwidth == Wlan80211pBandwidth.MHz_10)
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps18Half10_MHz;
                    }
                    else
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps18;
                    }

                    break;
                case Wlan80211pDataRate.Mbps24:
                    // 24 Mbps follows the same rule as 18 Mbps: 5 MHz moves to 10 MHz.
                    if (this.PBandwidth == Wlan80211pBandwidth.MHz_5)
                    {
                        this.PBandwidth = Wlan80211pBandwidth.MHz_10;
                    }

                    if (this.PBandwidth == Wlan80211pBandwidth.MHz_10)
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps24Half10_MHz;
                    }
                    else
                    {
                        this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps24;
                    }

                    break;
                case Wlan80211pDataRate.Mbps27:
                    // 27 Mbps exists only at 10 MHz.
                    this.PBandwidth = Wlan80211pBandwidth.MHz_10;
                    this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps27Half10_MHz;
                    break;
                case Wlan80211pDataRate.Mbps36:
                    // 36, 48 and 54 Mbps exist only at 20 MHz.
                    this.PBandwidth = Wlan80211pBandwidth.MHz_20;
                    this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps36;
                    break;
                case Wlan80211pDataRate.Mbps48:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_20;
                    this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps48;
                    break;
                case Wlan80211pDataRate.Mbps54:
                    this.PBandwidth = Wlan80211pBandwidth.MHz_20;
                    this.BandwidthDataRate = Wlan80211pBandwidthDataRate.Mbps54;
                    break;

                default:
                    throw new System.InvalidOperationException(string.Format("Unsupported data rate: {0}", this.PDataRate.ToString()));
            }
        }
    }
}
