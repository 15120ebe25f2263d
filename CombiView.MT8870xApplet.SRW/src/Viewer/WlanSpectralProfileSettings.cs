/*
 * Passes the spectrum window and full mask settings straight through to a spectrum graphical
 * measurement, holding no values of its own. Its IDataErrorInfo members report no error for the
 * object or for any property name.
 */
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class WlanSpectralProfileSettings : IDataErrorInfo
    {
        /// <summary>
        /// Spectrum graphical measurement reference
        /// </summary>
        private WlanSpectrumGraphicalMeasurement spectrumGraphicalMeasurement;

        /// <summary>
        /// The reference is kept as given; each property reads or writes it on every access.
        /// </summary>
        public WlanSpectralProfileSettings(WlanSpectrumGraphicalMeasurement spectrumGraphicalMeasurement)
        {
            this.spectrumGraphicalMeasurement = spectrumGraphicalMeasurement;
        }

        [ReNaming(DisplayedText = "Spectrum Window")]
        public virtual SpectrumWindowType SpectrumWindow
        {
            get
            {
                // Reads the measurement's current value, so changes made directly on the
                // measurement show here.
                return this.spectrumGraphicalMeasurement.SpectrumWindow;
            }

            set
            {
                this.spectrumGraphicalMeasurement.SpectrumWindow = value;
            }
        }

        [ReNaming(DisplayedText = "Full Mask Enable")]
        public virtual bool FullMaskEnable
        {
            get
            {
                return this.spectrumGraphicalMeasurement.FullMaskEnable;
            }

            set
            {
                this.spectrumGraphicalMeasurement.FullMaskEnable = value;
            }
        }

        [DoNotDisplay]
        public string Error
        {
            // Always empty, so validation never reports an error.
            get { return string.Empty; }
        }

        /// <summary>
        /// Lets derived classes reach the measurement behind the virtual properties.
        /// </summary>
        protected WlanSpectrumGraphicalMeasurement SpectrumGraphicalMeasurement
        {
            get
            {
                return this.spectrumGraphicalMeasurement;
            }
        }

        [DoNotDisplay]
        public string this[string propertyName]
        {
            get { return string.Empty; }
        }
    }
}
