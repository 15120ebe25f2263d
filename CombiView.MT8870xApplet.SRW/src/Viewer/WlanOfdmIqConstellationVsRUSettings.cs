using System;
using System.ComponentModel;
using System.Windows.Controls;

using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Settings UI for Measurement IQ Constellation Vs RU feature.
    /// </summary>
    public class WlanOfdmIqConstellationVsRUSettings : BindableObject, IDataErrorInfo, IDisposable
    {
        /// <summary>
        /// Smallest RU index allowed. Lower values are raised to this during validation.
        /// </summary>
        private const int RUIndexLowerLimit = 1;

        private WlanOfdmIqConstellationVsRUMeasurement wlanOfdmIqConstellationVsRUMeasurement;         
        private bool disposed = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="WlanOfdmIqConstellationVsRUSettings"/> class.
        /// </summary>
        /// <param name="wlanOfdmIqConstellationVsRUMeasurement">Instance for WlanIqConstellationVsRUMeasurement.</param>
        public WlanOfdmIqConstellationVsRUSettings(WlanOfdmIqConstellationVsRUMeasurement wlanOfdmIqConstellationVsRUMeasurement)
        {
            this.wlanOfdmIqConstellationVsRUMeasurement = wlanOfdmIqConstellationVsRUMeasurement;     
            this.wlanOfdmIqConstellationVsRUMeasurement.PropertyChanged += this.RUMeasurementPropertyChanged;
        }
        
        /// <summary>
        /// Gets or sets the resource unit index.
        /// </summary>
        [ReNaming(DisplayedText = "RUIndex")]
        [NumericEntry(0, RUIndexLowerLimit, true)]
        public int RUIndex
        {
            get
            {
                // The measurement holds the value and this class keeps no copy, so changes made on
                // the measurement show here directly.
                return this.wlanOfdmIqConstellationVsRUMeasurement.RUIndex;
            }

            set
            {
                this.wlanOfdmIqConstellationVsRUMeasurement.RUIndex = value;
                // Raised after the write so bound views re-read the stored value.
                OnPropertyChanged(() => this.RUIndex);
            }
        }

        /// <summary>
        /// Display error message of settings if exist
        /// </summary>
        [DoNotDisplay]
        public string Error
        {
            get
            {
                return this.wlanOfdmIqConstellationVsRUMeasurement.Error;
            }
        }

        [DoNotDisplay]
        public string this[string propertyName]
        {
            get
            {
                // Only RUIndex is validated. Every other property reports no error.
                if (propertyName == "RUIndex")
                {
                    return this.ValidateRUIndex();
                }

                return string.Empty;            
            }
        }

        /// <summary>
        /// Disposing Wlan IQ Constellation Vs RU Settings
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Virtual dispose method for different scenarios of disposable
        /// </summary>
        /// <param name="disposing">Dispose unmanaged resource flag</param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing after the first.
            if (!this.disposed)
            {
                this.wlanOfdmIqConstellationVsRUMeasurement.PropertyChanged -= this.RUMeasurementPropertyChanged;
                this.disposed = true;
            }
        }        

        private void RUMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "RUIndex")
            {
                this.OnPropertyChanged(() => this.RUIndex);
            }            
        }

        private string ValidateRUIndex()
        {
            // A value of 0 or less is replaced with 1 rather than reported, and no message is
            // returned. Reading this indexer can therefore change RUIndex and raise
            // PropertyChanged.
            if (this.RUIndex < RUIndexLowerLimit)
            {
                this.RUIndex = RUIndexLowerLimit;

                return string.Empty;
            }

            return string.Empty;
        }
    }
}
