/*
 * Shows three IQ imbalance values from a WLAN OFDM EVM measurement, with no limits: amplitude
 * imbalance, phase imbalance and phase error. Its Enabled state is mirrored into the measurement's
 * IqImbalanceEnabled flag. Each numeric refresh rebuilds the rows synchronously on the
 * constructing thread before the base refresh runs.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using System;
    using System.ComponentModel;
    using System.Windows.Threading;

    using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;


    public class WlanOfdmIqImbalanceMeas : BaseSegmentMeasurement
    {
        private WlanOfdmEvmMeasurement wlanOfdmEvmMeasurement;

        private Dispatcher dispatcher;

        private bool disposed;

        #region Constructors

        public WlanOfdmIqImbalanceMeas(WlanOfdmEvmMeasurement wlanOfdmEvmMeasurement)
            : base("IQ Imbalance", wlanOfdmEvmMeasurement)
        {
            // Read before the handler is attached and the field is assigned, so any notification
            // from this assignment cannot reach ViewerPropertyChanged while the field is still
            // null.
            Enabled = wlanOfdmEvmMeasurement.IqImbalanceEnabled;
            this.wlanOfdmEvmMeasurement = wlanOfdmEvmMeasurement;

            // Limit Settings
            HasLimits = false;
            this.PropertyChanged += this.ViewerPropertyChanged;

            this.dispatcher = Dispatcher.CurrentDispatcher;

            UpdateResults();
        }
        #endregion

        #region Implementation of IDisposable

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                this.PropertyChanged -= ViewerPropertyChanged;
                base.Dispose(disposing);
                disposed = true;
            }
        }

        #endregion

        protected override void UpdateNumericResults()
        {
            this.dispatcher.Invoke(DispatcherPriority.Send, new Action(() => 
            { 
                this.UpdateResults(); 
            }));
            
            base.UpdateNumericResults();
        }

        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The flag is written back on every property change, not only Enabled, but the rows
            // are rebuilt only when Enabled changed.
            wlanOfdmEvmMeasurement.IqImbalanceEnabled = Enabled;
            if (e.PropertyName == "Enabled")
            {
                this.UpdateResults();
            }
        }

        private void UpdateResults()
        {
            // Clearing first means a disabled view shows no rows and an enabled one shows exactly
            // the three added below.
            ClearNumericResults();

            if (Enabled)
            {               
                AddResults(wlanOfdmEvmMeasurement.EvmResult);
            }
        }

        private void AddResults(WlanOfdmEvmResult result)
        {
            // Each value lambda reads the result object captured here and is formatted to two
            // decimals.
            Add(new BaseNumericResult("Amplitude Imbalance (dB)", () => result.AmplitudeImbalance, "{0:F2}"));
            Add(new BaseNumericResult("Phase Imbalance (degrees)", () => result.PhaseImbalance, "{0:F2}"));
            Add(new BaseNumericResult("Phase Error (degrees)", () => result.PhaseError, "{0:F2}"));
        }
    }
}
