using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Bluetooth spectral profile settings: the spectrum window of the spectral profile and, where
    /// the segment measures the frequency range, its power threshold. Both are read and written on
    /// the measurements directly.
    /// </summary>
    public class BtSpectralProfileSettings : IDataErrorInfo
    {
        private BtSpectralProfileMeasurement spectralProfileMeasurement;

        /// <summary>
        /// Null when the segment has no frequency range measurement; the threshold is then hidden.
        /// </summary>
        private BtFrequencyRangeMeasurement frequencyRangeMeasurement;

        public BtSpectralProfileSettings(BtSpectralProfileMeasurement spectralProfileMeasurement, BtFrequencyRangeMeasurement frequencyRangeMeasurement)
        {
            this.spectralProfileMeasurement = spectralProfileMeasurement;
            this.frequencyRangeMeasurement = frequencyRangeMeasurement;
        }

        [ReNaming(DisplayedText = "Spectrum Window")]
        public SpectrumWindowType SpectrumWindow
        {
            get { return this.spectralProfileMeasurement.SpectrumWindow; }
            set { this.spectralProfileMeasurement.SpectrumWindow = value; }
        }

        [ReNaming(DisplayedText = "Frequency Range Threshold (dBm)")]
        public double Threshold
        {
            get { return this.frequencyRangeMeasurement == null ? double.NaN : this.frequencyRangeMeasurement.Threshold; }
            set { this.frequencyRangeMeasurement.Threshold = value; }
        }

        [DoNotDisplay]
        public bool Threshold_IsHidden_
        {
            get { return this.frequencyRangeMeasurement == null; }
        }

        [DoNotDisplay]
        public string Error
        {
            get { return string.Empty; }
        }

        [DoNotDisplay]
        public string this[string propertyName]
        {
            get { return string.Empty; }
        }
    }
}
