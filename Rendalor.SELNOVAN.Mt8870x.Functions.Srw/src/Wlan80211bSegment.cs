/*
 * Represents an 802.11b DSSS capture segment that holds a data rate, copies it to and from the
 * instrument's 802.11b configuration, and keeps the segment's modulation scheme in step with that
 * rate. The full constructor registers eight measurements against the segment. Both constructors
 * hook PropertyChangedHandler so that a DataRate change recomputes ModulationScheme through
 * GetModulationScheme. ReadSettings pulls the rate from the configuration and ApplySettings pushes
 * it back, with dataRateChanged deciding whether a push is needed; Dispose removes the event hook
 * once.
 */
using System.Xml.Serialization;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using System.Linq.Expressions;

namespace Rendalor.SELNOVAN.Mt8870x.Functions.Srw
{
    [SegmentTypeInfo("WLAN SISO 802.11b", WirelessStandard.WLan_B)]
    public class Wlan80211bSegment : Wlan80211xSegment, IWlanDsssConfig
    {
        #region Private Variables

        private const double Default80211bFrequencyMHz = 2412.0;
        private const WlanDsssDataRate DefaultDataRate = WlanDsssDataRate.ElevenMbps;

        private WlanDsssDataRate dataRate;
        /// <summary>
        /// Set by the DataRate setter and cleared at the end of both ReadSettings and
        /// ApplySettings, so it marks a rate edited since the last sync with the configuration.
        /// </summary>
        private bool dataRateChanged;
        private bool disposed;

        #endregion

        #region Constructors
 
        public Wlan80211bSegment()
        {
            // Both constructors subscribe the same handler, and Dispose removes it.
            this.PropertyChanged += this.PropertyChangedHandler;
            this.dataRateChanged = false;
            this.DefaultFrequencyMHz = Default80211bFrequencyMHz;
            this.dataRate = DefaultDataRate;
        }

        public Wlan80211bSegment(Mt8870xSrw mt8870xSrw, Mt8870xOptions mt8870xOptions, ISegmentContainer container)
            : base(mt8870xSrw, mt8870xOptions, container)
        {
            this.AddMeasurement(new WlanTransmitPowerMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanDsssPowerProfileNumericMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanPowerProfileGraphicalMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanCcdfMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanDsssEvmMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanDsssSpectrumNumericMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanSpectrumGraphicalMeasurement(mt8870xSrw, this));
            this.AddMeasurement(new WlanDsssEvmConstellationMeasurement(mt8870xSrw, this));
            
            this.PropertyChanged += this.PropertyChangedHandler;
            this.dataRateChanged = false;
            this.DefaultFrequencyMHz = Default80211bFrequencyMHz;
            this.dataRate = DefaultDataRate;
        }
        #endregion

        public WlanDsssDataRate DataRate
        {
            get
            {
                return this.dataRate;
            }
            set
            {
                // An equal value is ignored, so neither the changed flag nor PropertyChanged
                // fires, and the handler recomputes the modulation scheme only on a real change.
                if (this.dataRate != value)
                {
                    this.dataRate = value;
                    this.dataRateChanged = true;
                    OnPropertyChanged(() => this.DataRate);
                }
            }
        }

        [DoNotDisplay]
        public WlanDsssDataRate dsssDataRate
        {
            get
            {
                return this.DataRate;
            }
        }

        public override void ReadSettings()
        {
            base.ReadSettings();

            SRWirelessConfig srwConfig = this.Mt8870xSrw.Config.SRWireless;
            
            this.DataRate = srwConfig.Wlan80211b.DataRate;
            // Needed because the assignment above raises no event when the configured rate equals
            // the current one, and the handler would then leave ModulationScheme untouched.
            this.ModulationScheme = this.GetModulationScheme();
            // Cleared so the rate just read is not written back as a pending edit on the next
            // ApplySettings.
            this.dataRateChanged = false;
        }

        public override void ApplySettings(bool forceUpdate)
        {
            base.ApplySettings(forceUpdate);

            // With forceUpdate the rate is written even when it has not changed.
            if (this.dataRateChanged || forceUpdate)
            {
                SRWirelessConfig srwConfig = this.Mt8870xSrw.Config.SRWireless;
                srwConfig.Wlan80211b.DataRate = this.DataRate;
            }

            this.dataRateChanged = false;
        }

        internal override WlanModulationScheme GetModulationScheme()
        {
            // Only OneMbps maps to Bpsk; every other rate, including the default ElevenMbps, gives
            // Qpsk.
            switch (this.dataRate)
            {
            case WlanDsssDataRate.OneMbps:
                return WlanModulationScheme.Bpsk;
            default:
                return WlanModulationScheme.Qpsk;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls unhook the handler and call the base class
            // only once.
            if (!this.disposed)
            {
                this.PropertyChanged -= this.PropertyChangedHandler;

                base.Dispose(disposing);

                this.disposed = true;
            }
        }

        private void PropertyChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // Mandatory each time datarate changes
            if (e.PropertyName == "DataRate")
            {
                this.ModulationScheme = this.GetModulationScheme();
            }
        }
    }
}
