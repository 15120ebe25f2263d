using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

    /// <summary>
    /// Interaction Logic for WLAN DSSS EVM Settings
    /// </summary>
    public class WlanDsssEvmAnalysisSettings : BindableObject, IDataErrorInfo, IDisposable
    {
        #region Private variables

        private WlanDsssEvmMeasurement evmMeasurement;
        private int previousAnalysisLength;
        private bool disposed = false;

        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the WlanDsssEvmAnalysisSettings class.
        /// </summary>
        /// <param name="evmMeasurement">EVM measurement property</param>
        public WlanDsssEvmAnalysisSettings(WlanDsssEvmMeasurement evmMeasurement)
        {
            this.evmMeasurement = evmMeasurement;
            // The measurement holds a reference to this object through the handler until Dispose
            // removes it.
            this.evmMeasurement.PropertyChanged += this.EvmMeasurementPropertyChanged;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets Calculation Method
        /// </summary>
        public WlanDsssEvmCalculationMethod CalculationMethod
        {
            get 
            {
                return this.evmMeasurement.CalculationMethod;
            }

            set
            {
                this.evmMeasurement.CalculationMethod = value;
            }
        }

        /// <summary>
        /// Gets or sets the analysis length mode
        /// </summary>
        [ReNaming(DisplayedText = "Mode")]
        public WlanEvmAnalysisLengthMode AnalysisLengthMode
        {   get 
            {  
                return this.evmMeasurement.AnalysisLengthMode;
            }
            set
            {
                // Switching to Auto while the current length fails validation first puts back the
                // length held before the last edit, so the measurement does not keep a rejected
                // value. This must run before the mode is written.
                if (value == WlanEvmAnalysisLengthMode.FullPacket && !string.IsNullOrEmpty(this["AnalysisLength"]))
                {
                    // Going through the property raises the change notification; the rejected
                    // value is not kept in previousAnalysisLength.
                    this.AnalysisLength = this.previousAnalysisLength;  
                }

                this.evmMeasurement.AnalysisLengthMode = value;
            }
        }
        
        /// <summary>
        /// Gets or sets Length, in chips, to analyze per segment for EVM measurement
        /// </summary>
        [NumericEntry(0, 1, true)]
        [ReNaming(DisplayedText = "Length (Chips)")]
        public int AnalysisLength
        {
            get 
            { 
                return this.evmMeasurement.AnalysisLength;
            }

            set
            {
                // Only one step of history is kept, which is the last valid value before this
                // write. Until the first write it holds zero.
                if (string.IsNullOrEmpty(this["AnalysisLength"]))
                {
                    this.previousAnalysisLength = this.evmMeasurement.AnalysisLength;
                }
                this.evmMeasurement.AnalysisLength = value;
                // Raised here because the measurement handler below forwards only mode and method
                // changes.
                this.OnPropertyChanged(() => this.AnalysisLength);
            }
        }

        /// <summary>
        /// Gets the application whether analysis length is enabled
        /// </summary>
        [DoNotDisplay] 
        public bool AnalysisLength_IsEnabled_
        {
            get 
            {
                // Length is editable only for a manual length under the Standard method. Any other
                // combination locks it.
                return this.AnalysisLengthMode == WlanEvmAnalysisLengthMode.User && this.CalculationMethod == WlanDsssEvmCalculationMethod.User; 
            }
        }
        /// <summary>
        /// Gets the application whether Mode is enabled
        /// </summary>
        [DoNotDisplay]
        public bool AnalysisLengthMode_IsEnabled_
        {
            get
            {
                return this.CalculationMethod == WlanDsssEvmCalculationMethod.User;
            }
        }

        #endregion

        #region Public Functions
        /// <summary>
        /// Gets an error message indicating what is wrong with this object.
        /// </summary>
        [DoNotDisplay] 
        public string Error
        {
            get 
            {
                return this.evmMeasurement.Error;
            }
        }
        /// <summary>
        /// Gets the error message for the property with the given name.
        /// </summary>
        [DoNotDisplay] 
        public string this[string propertyName]
        {
            get 
            {
                return this.evmMeasurement[propertyName];
            }
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Dispose all objects and executables pending where the objects resides
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose all objects and executables pending where the objects resides
        /// </summary>
        /// <param name="disposing">User flag</param>
        protected virtual void Dispose(bool disposing)
        {
            // The flag makes repeated Dispose calls do nothing.
            if (!this.disposed)
            {
                this.evmMeasurement.PropertyChanged -= this.EvmMeasurementPropertyChanged;
                this.disposed = true;
            }
        }
        #endregion

        #region Private Functions

        private void EvmMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Both enable flags depend only on these two properties, so only they trigger
            // refreshes. Names are compared as strings and must match the measurement's property
            // names.
            if (e.PropertyName == "AnalysisLengthMode" || e.PropertyName == "CalculationMethod")
            {
                this.OnPropertyChanged(() => this.AnalysisLength_IsEnabled_);
                this.OnPropertyChanged(() => this.AnalysisLengthMode_IsEnabled_);
            }
        }

        #endregion
    }
}
