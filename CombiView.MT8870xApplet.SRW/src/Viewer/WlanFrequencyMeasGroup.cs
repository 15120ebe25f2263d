/*
 * Groups a WLAN segment's spectral measurements into one test configuration titled "Spectral
 * Measurements". The constructor wraps the numeric spectrum measurement in three child
 * measurements: occupied bandwidth, power spectral density and spectral mask. It then adds a
 * graphical profile child and, when one is supplied, a combined graphical child. It subscribes to
 * the graphical measurements' PropertyChanged events so that a change to their Enabled flag is
 * copied onto another measurement. Dispose removes those handlers again.
 */
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class WlanFrequencyMeasGroup : BaseTestConfiguration
    {
        private WlanSpectrumNumericMeasurement spectrumNumericMeasurement;
        private WlanSpectralProfileSettings spectralProfileSettings;
        private WlanOccupiedBandwidthMeas wlanOccupiedBandwidthMeas;
        private WlanPowerSpectralDensityMeas wlanPowerSpectralDensityMeas;
        private WlanSpectralMaskMeas wlanSpectralMaskMeas;
        private WlanSpectrumGraphicalMeasurement spectralProfileMeasurement;
        private WlanSpectrumGraphicalCombinedMeasurement spectralProfileCombinedMeasurement;

        private bool disposed;

        /// <summary>
        /// Passes null for the combined measurement, so no combined child is added and no combined
        /// handler is attached.
        /// </summary>
        public WlanFrequencyMeasGroup(ISegmentMeasurement wlanSpectrumNumericMeasurement, ISegmentMeasurement wlanSpectrumGraphicalMeasurement): this(wlanSpectrumNumericMeasurement, wlanSpectrumGraphicalMeasurement, null) {}

        public WlanFrequencyMeasGroup(ISegmentMeasurement wlanSpectrumNumericMeasurement, ISegmentMeasurement wlanSpectrumGraphicalMeasurement, ISegmentMeasurement wlanSpectrumGraphicalCombinedMeasurement)
            : base ("Spectral Measurements")
        {
            this.spectrumNumericMeasurement = wlanSpectrumNumericMeasurement as WlanSpectrumNumericMeasurement;
            wlanOccupiedBandwidthMeas = new WlanOccupiedBandwidthMeas(this.spectrumNumericMeasurement);
            Add(wlanOccupiedBandwidthMeas);

            wlanPowerSpectralDensityMeas = new WlanPowerSpectralDensityMeas(this.spectrumNumericMeasurement);
            Add(wlanPowerSpectralDensityMeas);

            wlanSpectralMaskMeas = new WlanSpectralMaskMeas(this.spectrumNumericMeasurement);
            Add(wlanSpectralMaskMeas);

            spectralProfileMeasurement = wlanSpectrumGraphicalMeasurement as WlanSpectrumGraphicalMeasurement;
            // The handler copies this measurement's Enabled state onto the numeric measurement's
            // SpectralProfileEnabled whenever it changes.
            spectralProfileMeasurement.PropertyChanged += ViewerSegmentSpectralProfilePropertyChanged;            
            Add(new WlanSpectralProfileGraphicalMeas(spectralProfileMeasurement, this.spectrumNumericMeasurement));

            if (wlanSpectrumGraphicalCombinedMeasurement != null)
            {
                spectralProfileCombinedMeasurement = wlanSpectrumGraphicalCombinedMeasurement as WlanSpectrumGraphicalCombinedMeasurement;
                spectralProfileCombinedMeasurement.PropertyChanged += ViewerSegmentSpectralProfileCombinedPropertyChanged;
                // The combined child is given the numeric measurement's GateConfiguration rather
                // than a separate one.
                Add(new WlanSpectralProfileGraphicalCombinedMeas(spectralProfileCombinedMeasurement, spectrumNumericMeasurement.GateConfiguration));
            }

            // The settings object wraps the same graphical measurement that the profile child and
            // the Enabled handler use.
            spectralProfileSettings = new WlanSpectralProfileSettings(wlanSpectrumGraphicalMeasurement as WlanSpectrumGraphicalMeasurement);
        }

        [ReNaming(DisplayedText="Spectral Profile Settings")]
        public WlanSpectralProfileSettings SpectralProfileSettings
        {
            get { return spectralProfileSettings; }
            set { spectralProfileSettings = value; }
        }
        
        /// <summary>
        /// The disposed flag makes repeated calls do nothing, so handlers are detached and base
        /// disposal runs only once. The combined handler is detached only when it was attached,
        /// matching the constructor's null check.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                spectralProfileMeasurement.PropertyChanged -= ViewerSegmentSpectralProfilePropertyChanged;
                if (spectralProfileCombinedMeasurement != null)
                {
                    spectralProfileCombinedMeasurement.PropertyChanged -= ViewerSegmentSpectralProfileCombinedPropertyChanged;
                }
                base.Dispose(disposing);
                disposed = true;
            }
        }

        /// <summary>
        /// Only the "Enabled" property is acted on, and other names are ignored. For example,
        /// disabling the profile measurement sets SpectralProfileEnabled to false on the numeric
        /// measurement.
        /// </summary>
        private void ViewerSegmentSpectralProfilePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                spectrumNumericMeasurement.SpectralProfileEnabled = spectralProfileMeasurement.Enabled;
            }
        }

        /// <summary>
        /// Same pattern one level up: the combined measurement's Enabled value is copied onto the
        /// profile measurement's CombinedMeasurementEnabled.
        /// </summary>
        private void ViewerSegmentSpectralProfileCombinedPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                spectralProfileMeasurement.CombinedMeasurementEnabled = spectralProfileCombinedMeasurement.Enabled;
            }
        }
    }
}
