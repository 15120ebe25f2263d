/*
 * Acts as a pass-through panel: every property and the validation indexer read or write the DSSS
 * EVM measurement, and the panel stores no values of its own. It subscribes to the measurement's
 * change events in the constructor and re-raises only the three filter property names. Dispose
 * must be called to drop that subscription; otherwise the measurement keeps the panel reachable.
 */
using System;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// DSSS EVM filter settings: the filter type and the values of the filters, read and written on
    /// the measurement directly; its changes are passed on to the bound views.
    /// </summary>
    public class WlanDsssEvmFilterSettings : BindableObject, IDataErrorInfo, IDisposable
    {
        private WlanDsssEvmMeasurement evmMeasurement;
        private bool disposed;

        public WlanDsssEvmFilterSettings(WlanDsssEvmMeasurement evmMeasurement)
        {
            this.evmMeasurement = evmMeasurement;
            this.evmMeasurement.PropertyChanged += this.EvmMeasurementPropertyChanged;
        }

        [ReNaming(DisplayedText = "Filtering Type")]
        public WlanDsssEvmFilterType FilterType
        {
            get { return this.evmMeasurement.FilterType; }
            // The setter raises no event itself; the view is told only when the measurement raises
            // FilterType.
            set { this.evmMeasurement.FilterType = value; }
        }

        [ReNaming(DisplayedText = "RRC Filter Alpha Value"), NumericEntry(2, 0.1, true)]
        public double RrcFilterAlpha
        {
            get { return this.evmMeasurement.RrcFilterAlpha; }
            set { this.evmMeasurement.RrcFilterAlpha = value; }
        }

        [ReNaming(DisplayedText = "Gaussian Filter BT Value"), NumericEntry(1, 0.1, true)]
        public double GaussianFilterBt
        {
            get { return this.evmMeasurement.GaussianFilterBt; }
            set { this.evmMeasurement.GaussianFilterBt = value; }
        }

        [DoNotDisplay]
        public string Error
        {
            // Validation is delegated, so any error text for a property comes from the
            // measurement's own checks.
            get { return this.evmMeasurement.Error; }
        }

        [DoNotDisplay]
        public string this[string propertyName]
        {
            get { return this.evmMeasurement[propertyName]; }
        }

        public void Dispose()
        {
            // The flag makes a second Dispose call do nothing, so the handler is removed at most
            // once.
            if (!this.disposed)
            {
                this.evmMeasurement.PropertyChanged -= this.EvmMeasurementPropertyChanged;
                this.disposed = true;
            }
        }

        private void EvmMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Names are compared exactly; every other property change on the measurement is
            // ignored.
            if (e.PropertyName == "FilterType" || e.PropertyName == "RrcFilterAlpha" || e.PropertyName == "GaussianFilterBt")
            {
                this.OnPropertyChanged(e.PropertyName);
            }
        }
    }
}
