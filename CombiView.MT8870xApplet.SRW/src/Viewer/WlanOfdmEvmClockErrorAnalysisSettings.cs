/*
 * Wraps a WLAN OFDM EVM measurement so a settings view can bind to its clock-error analysis mode
 * and length, passing validation messages straight through from the measurement. The constructor
 * subscribes to the measurement's change events and Dispose unsubscribes, so dispose this object
 * when the view is done with it. The length setter remembers the last valid length, and the mode
 * setter restores it when full-packet mode is chosen while the entered length is in error.
 */
using System;
using System.Windows;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class WlanOfdmEvmClockErrorAnalysisSettings : BindableObject, IDataErrorInfo, IDisposable
    {
        WlanOfdmEvmMeasurement evmMeasurement;
        /// <summary>
        /// The last length that passed validation just before being replaced. It stays 0 until a
        /// valid length is first overwritten.
        /// </summary>
        int previousAnalysisLength;
        bool disposed = false;

        public WlanOfdmEvmClockErrorAnalysisSettings(WlanOfdmEvmMeasurement evmMeasurement)
        {
            this.evmMeasurement = evmMeasurement;
            this.evmMeasurement.PropertyChanged += EvmMeasurementPropertyChanged;
        }

        [ReNaming(DisplayedText = "Mode")]
        public WlanEvmAnalysisLengthMode ClockErrorAnalysisLengthMode
        {
            get { return this.evmMeasurement.ClockErrorAnalysisLengthMode; }
            set
            {
                // Example: length 10 is valid and the user enters a rejected value, so 10 is kept.
                // Picking FullPacket then sees the error and writes 10 back through the setter,
                // which leaves the kept value at 10 because the current entry still fails.
                if ((value == WlanEvmAnalysisLengthMode.FullPacket) && !String.IsNullOrEmpty(this["ClockErrorAnalysisLength"])) {
                    this.ClockErrorAnalysisLength = this.previousAnalysisLength;
                }
                this.evmMeasurement.ClockErrorAnalysisLengthMode = value;
            }
        }

        [ReNaming(DisplayedText = "Length (Symbols)")]
        [NumericEntry(0, 1d, true)]
        public int ClockErrorAnalysisLength
        {
            get { return this.evmMeasurement.ClockErrorAnalysisLength; }
            set
            {
                // Keep the length from before this assignment, if it is valid, so a later switch to
                // Automatic can return to it.
                if (String.IsNullOrEmpty(this["ClockErrorAnalysisLength"]))
                {
                    this.previousAnalysisLength = this.evmMeasurement.ClockErrorAnalysisLength;
                }
                this.evmMeasurement.ClockErrorAnalysisLength = value;
                OnPropertyChanged(() => ClockErrorAnalysisLength);
            }
        }

        [DoNotDisplay]
        public bool ClockErrorAnalysisLength_IsEnabled_	
        {
            get
            {
                // Only User mode lets the length be edited. The view is told to recheck this when
                // the measurement reports a mode change.
                return ClockErrorAnalysisLengthMode == WlanEvmAnalysisLengthMode.User;
            }
        }
	
        #region IDataErrorInfo Members
 
        [DoNotDisplay]
        public string Error
        {
            get { return this.evmMeasurement.Error; }
        }

        [DoNotDisplay]
        public string this[string propertyName]
        {
            // A null or empty result means the named property is valid, and both setters rely on
            // this.
            get { return this.evmMeasurement[propertyName]; }
        }

        #endregion
        

        #region IDisposable Members

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(Boolean disposing)
        {
            // The flag makes repeated Dispose calls do nothing after the first unsubscribe.
            if (!this.disposed) {
                this.evmMeasurement.PropertyChanged -= EvmMeasurementPropertyChanged;
                this.disposed = true;
            }
        }
        #endregion

        void EvmMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName) {
                case "ClockErrorAnalysisLengthMode":
                    OnPropertyChanged(() => ClockErrorAnalysisLength_IsEnabled_);
                    break;
            }
        }
    }
}
