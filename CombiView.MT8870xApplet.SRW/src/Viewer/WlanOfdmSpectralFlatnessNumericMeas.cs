/*
 * Shows one spectral flatness result taken from a WLAN OFDM EVM measurement, and keeps its Enabled
 * flag in step with that measurement's SpectralFlatnessEnabled. The constructor copies the core
 * flag in, and later property changes on this viewer write Enabled back. The results list is
 * cleared and rebuilt when the viewer is built, when Enabled changes, and on each numeric update
 * run through the dispatcher captured at construction.
 */
using System;
using System.ComponentModel;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class WlanOfdmSpectralFlatnessNumericMeas : BaseSegmentMeasurement
    {
        private WlanOfdmEvmMeasurement wlanOfdmEvmMeasurement;
        private Dispatcher dispatcher;
        private bool disposed;

        public WlanOfdmSpectralFlatnessNumericMeas(WlanOfdmEvmMeasurement wlanOfdmEvmMeasurement)
            : base("Spectral Flatness", wlanOfdmEvmMeasurement)
        {
            Enabled = wlanOfdmEvmMeasurement.SpectralFlatnessEnabled;
            this.wlanOfdmEvmMeasurement = wlanOfdmEvmMeasurement;

            HasLimits = false;

            // Subscribed only after Enabled is copied from the core, so that first assignment does
            // not trigger a write-back.
            PropertyChanged += new PropertyChangedEventHandler(ViewerPropertyChanged);

            // Captures the constructing thread's dispatcher so later updates can rebuild results
            // on that thread.
            this.dispatcher = Dispatcher.CurrentDispatcher;

            UpdateResults();
        }

        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                PropertyChanged -= new PropertyChangedEventHandler(ViewerPropertyChanged);
                base.Dispose(disposing);
                this.disposed = true;
            }
        }

        protected override void UpdateNumericResults()
        {
            // Invoke is synchronous, so results are rebuilt before the base update runs.
            dispatcher.Invoke(DispatcherPriority.Send,
                          new Action(delegate
                          {
                              UpdateResults();
                          }
                          ));

            base.UpdateNumericResults();
        }

        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // User changes local values - set core value
            wlanOfdmEvmMeasurement.SpectralFlatnessEnabled = Enabled;

            if (e.PropertyName == "Enabled")
            {
                UpdateResults();
            }
        }

        // Get latest values from core and update this
        private void UpdateResults()
        {
            ClearNumericResults();

            if (Enabled)
            {
                AddResults(wlanOfdmEvmMeasurement.EvmResult);
            }
        }

        private void AddResults(WlanOfdmEvmResult result)
        {
            // Validity is false when there is no result or its average EVM is NaN.
            bool avgIsValid = (result != null) ? (!double.IsNaN(result.EvmAvgdB)) : false;

            Func<double> formatReturnsNAN = null;

            if (result != null && (!Double.IsNaN(result.SpectralFlatness)))
            {
                this.Add(new BaseNumericResult("Spectral Flatness", () => result.SpectralFlatnessPassed, null, avgIsValid));
            }
            else
            {
                // Without a result or with a NaN flatness, an entry with the same name is still
                // added, so an enabled viewer always shows one row.
                this.Add(new BaseNumericResult("Spectral Flatness", null, null, null, null, 1, formatReturnsNAN));
            }
        }
    }
}
