/*
 * Wlan80211gSegment holds the 802.11g data rate of a capture segment, copies it between the
 * instrument's SRWireless configuration and the segment, and keeps ModulationScheme in step with
 * it. Setting DataRate to a new value marks it dirty and raises PropertyChanged. The segment's own
 * handler catches that event and recomputes ModulationScheme through GetModulationScheme.
 * ReadSettings pulls the rate from the configuration and clears the dirty flag. ApplySettings
 * writes the rate back only when it is dirty or the update is forced.
 */
using System;
using System.ComponentModel;

using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    [SegmentTypeInfo("WLAN SISO 802.11g", WirelessStandard.WLan_G )]
    public class Wlan80211gSegment : Wlan80211xSegment, IWlanOfdmConfig
    {
        #region - Data Members -

        private const Double Default80211gFrequencyMHz = 2412;    // channel 1, 2412 MHz
        private const WlanOfdmDataRate DefaultDataRate = WlanOfdmDataRate.FiftyFourMbps;

        private WlanOfdmDataRate dataRate;
        /// <summary>
        /// Dirty flag: the DataRate setter sets it, and ReadSettings and ApplySettings clear it;
        /// ApplySettings uses it to decide whether to write the rate to the configuration.
        /// </summary>
        private Boolean dataRateChanged;
        /// <summary>
        /// Guards Dispose, so the handler is unsubscribed and base disposal runs only once.
        /// </summary>
        private Boolean disposed = false;

        #endregion

        #region - Construction / Disposal -

        /// <summary>
        /// This constructor sets only the defaults and subscribes the handler; it adds no
        /// measurements and takes no instrument.
        /// </summary>
        public Wlan80211gSegment()
        {
            this.PropertyChanged += new PropertyChangedEventHandler(this.PropertyChangedHandler);

            this.dataRateChanged = false;

            this.DefaultFrequencyMHz = Default80211gFrequencyMHz;
            // The field is assigned directly, so no event fires, dataRateChanged stays false and
            // ModulationScheme is not recomputed here.
            this.dataRate = DefaultDataRate;
        }

        public Wlan80211gSegment(Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container)
            : base(mt8870xSrw, mt8870xOptions, container)
        {
            // Each measurement gets the driver and this segment, which it later uses to read its
            // segment number when fetching results.
            AddMeasurement(new WlanTransmitPowerMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanPowerProfileGraphicalMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanCcdfMeasurement(mt8870xSrw, this));
            AddMeasurement(new Wlan80211gEvmMeasurement(mt8870xSrw, this));
            AddMeasurement(new Wlan80211gAdvancedEvmMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanSpectrumNumericMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanSpectrumGraphicalMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanOfdmEvmConstellationMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanOfdmFrequencyErrorVsTimeMeasurement(mt8870xSrw, this));
            AddMeasurement(new WlanOfdmPhaseErrorVsSymbolMeasurement(mt8870xSrw, this));
            // The handler is subscribed after the base constructor, so later DataRate changes
            // recompute the modulation scheme.
            this.PropertyChanged += new PropertyChangedEventHandler(this.PropertyChangedHandler);

            this.dataRateChanged = false;

            this.DefaultFrequencyMHz = Default80211gFrequencyMHz;
            this.dataRate = DefaultDataRate;
        }

        #endregion

        #region - Public Interface -

        #region - IWlanOfdmConfig Implementation -
        [DoNotDisplay]
        public WlanOfdmDataRate ofdmDataRate
        {
            get { return DataRate; }
        }

        #endregion

        public WlanOfdmDataRate DataRate
        {
            get { return this.dataRate; }
            set
            {
                // Assigning the current value neither marks the rate dirty nor raises the event.
                if (this.dataRate != value)
                {
                    this.dataRate = value;
                    this.dataRateChanged = true;

                    // PropertyChangedHandler reacts to this by matching the property name
                    // "DataRate".
                    OnPropertyChanged(() => DataRate);
                }
            }
        }

        public override void ReadSettings()
        {
            base.ReadSettings();

            SRWirelessConfig config = this.Mt8870xSrw.Config.SRWireless;

            this.DataRate = config.Wlan80211g.DataRate;

            // This recomputes explicitly, because the setter raises no event when the stored rate
            // already equals the configured one.
            this.ModulationScheme = this.GetModulationScheme();

            this.dataRateChanged = false;
        }

        public override void ApplySettings(Boolean forceUpdate)
        {
            base.ApplySettings(forceUpdate);

            // For example, when only the frequency changed and forceUpdate is false, the data rate
            // is not rewritten.
            if (this.dataRateChanged || forceUpdate)
            {
                SRWirelessConfig config = this.Mt8870xSrw.Config.SRWireless;

                config.Wlan80211g.DataRate = this.DataRate;
            }

            // The flag is cleared even when nothing was written.
            this.dataRateChanged = false;
        }

        /// <summary>
        /// Gets the modulation scheme that corresponds with the currently-selected data rate
        /// </summary>
        internal override WlanModulationScheme GetModulationScheme()
        {
            // Rates map in pairs; for example, TwelveMbps falls into the Qpsk case. Any value not
            // listed, like 48 and 54 Mbps, yields SixtyFourQam.
            switch (this.dataRate)
            {
                case WlanOfdmDataRate.SixMbps:
                case WlanOfdmDataRate.NineMbps:
                    return WlanModulationScheme.Bpsk;

                case WlanOfdmDataRate.TwelveMbps:
                case WlanOfdmDataRate.EighteenMbps:
                    return WlanModulationScheme.Qpsk;

                case WlanOfdmDataRate.TwentyFourMbps:
                case WlanOfdmDataRate.ThirtySixMbps:
                    return WlanModulationScheme.SixteenQam;

                case WlanOfdmDataRate.FortyEightMbps:
                case WlanOfdmDataRate.FiftyFourMbps:
                default:
                    return WlanModulationScheme.SixtyFourQam;
            }
        }

        #endregion

        #region - IDisposable Support -

        protected override void Dispose(Boolean disposing)
        {
            if (!this.disposed)
            {
                // A new delegate for the same target and method compares equal to the one added in
                // the constructor, so this removes that subscription.
                this.PropertyChanged -= new PropertyChangedEventHandler(this.PropertyChangedHandler);
                base.Dispose(disposing);
                this.disposed = true;
            }
        }

        #endregion

        #region - Private Support Methods -

        private void PropertyChangedHandler(Object sender, PropertyChangedEventArgs e)
        {
            // This is a literal string match, so renaming the property would stop the recompute.
            if (e.PropertyName == "DataRate")
            {
                this.ModulationScheme = GetModulationScheme();
            }
        }


        #endregion
    }
}
