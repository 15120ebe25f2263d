/*
 * Shows amplitude and phase imbalance from a DSSS EVM measurement as two numeric results, which
 * appear only while the viewer is enabled. A PropertyChanged handler mirrors the enabled flag into
 * the measurement's IqImbalanceEnabled setting. Each numeric update rebuilds the result list on
 * the thread that created the viewer.
 */
using System;
using System.ComponentModel;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class WlanDsssIqImbalanceMeas : BaseSegmentMeasurement
    {
        private WlanDsssEvmMeasurement wlanDsssEvmMeasurement;
        private Dispatcher dispatcher;
        private bool disposed;

        public WlanDsssIqImbalanceMeas(WlanDsssEvmMeasurement wlanDsssEvmMeasurement)
            : base("IQ Imbalance", wlanDsssEvmMeasurement)
        {
            // Enabled is copied from the measurement before the handler is attached, so this first
            // assignment is not written back to the measurement.
            Enabled = wlanDsssEvmMeasurement.IqImbalanceEnabled;
            this.wlanDsssEvmMeasurement = wlanDsssEvmMeasurement;
            PropertyChanged += ViewerPropertyChanged;

            // The constructing thread's dispatcher is stored so that later updates can run
            // UpdateResults on that thread.
            dispatcher = Dispatcher.CurrentDispatcher;
            UpdateResults();
        }

        protected override void Dispose(bool disposing)
        {
            // The flag turns a second Dispose call into a no-op, so the handler is removed and the
            // base is disposed at most once.
            if (!disposed) 
            {
                PropertyChanged -= ViewerPropertyChanged;
                base.Dispose(disposing);
                disposed = true;
            }
        }

        protected override void UpdateNumericResults()
        {
            // Invoke with Send priority blocks until the list has been rebuilt on the stored
            // thread, so base.UpdateNumericResults runs only after that.
            dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
                                                                  {
                                                                      UpdateResults();
                                                                  }));
            base.UpdateNumericResults();
        }

        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                wlanDsssEvmMeasurement.IqImbalanceEnabled = Enabled;
                UpdateResults();
            }
        }

        private void UpdateResults()
        {
            ClearNumericResults();
            if (Enabled)
            {
                AddResults(wlanDsssEvmMeasurement.EvmResult);
            }
        }
        private void AddResults(WlanDsssEvmResult result)
        {
            // The lambdas capture this result object and read its values when evaluated. The F2
            // format shows 0.1234 as 0.12.
            Add(new BaseNumericResult("Amplitude Imbalance (dB)", () => result.AmplitudeImbalance, "{0:F2}"));
            Add(new BaseNumericResult("Phase Imbalance (degrees)", () => result.PhaseImbalance, "{0:F2}"));
        }
    }
}
