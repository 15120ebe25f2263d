/*
 * Shows one numeric result, carrier suppression from IQ offset, taken from a DSSS EVM measurement.
 * Its on/off state is kept in step with the measurement's CarrierSuppressionFromIqOffsetEnabled
 * flag. Toggling Enabled writes the flag back and rebuilds the result list. Each numeric refresh
 * rebuilds the list on the thread that built the object before the base refresh continues. The
 * limits dialog edits the measurement's first limits configuration.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using System;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Threading;

    using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
    using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
    using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;


    public class WlanDsssEvmCarrierSuppressionIQOffsetMeas : BaseSegmentMeasurement
    {
        #region Constants

        private const double NumericResultScaleFactor = 1;

        private const string CarrierSuppressionMeasName = "Carrier Suppression from IQ Offset (dB)";

        #endregion

        private WlanDsssEvmMeasurement dsssEvmMeasurement;

        private Dispatcher dispatcher;

        private bool disposed;

        public WlanDsssEvmCarrierSuppressionIQOffsetMeas(WlanDsssEvmMeasurement dsssEvmMeasurement)
            : base("Carrier Suppression from\r\nIQ Offset", dsssEvmMeasurement)
        {
            // Enabled is set before the field is assigned and before ViewerPropertyChanged is
            // attached. Any change notification from this assignment therefore cannot reach the
            // handler, which dereferences the field.
            Enabled = dsssEvmMeasurement.CarrierSuppressionFromIqOffsetEnabled;
            this.dsssEvmMeasurement = dsssEvmMeasurement;

            // Limit Setting
            HasLimits = true;
            LimitsConfigurationCommand = new ConfigurationCommand(() => OpenConfigureLimitsWindow());

            this.PropertyChanged += this.ViewerPropertyChanged;

            // The constructing thread's dispatcher, which UpdateNumericResults uses to run
            // UpdateResults on that thread.
            this.dispatcher = Dispatcher.CurrentDispatcher;

            UpdateResults();
        }

        #region Implementation of IDisposable

        protected override void Dispose(bool disposing)
        {
            // The flag turns every Dispose call after the first into a no-op.
            if (!disposed)
            {
                PropertyChanged -= ViewerPropertyChanged;
                this.dsssEvmMeasurement = null;
                base.Dispose(disposing);
                disposed = true;
            }
        }

        #endregion

        protected override void UpdateNumericResults()
        {
            // Invoke with Send blocks until UpdateResults has finished on the dispatcher thread,
            // so the list is rebuilt before base.UpdateNumericResults runs.
            this.dispatcher.Invoke(DispatcherPriority.Send, new Action(() => 
            { 
                this.UpdateResults(); 
            }));
            
            base.UpdateNumericResults();
        }

        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                this.dsssEvmMeasurement.CarrierSuppressionFromIqOffsetEnabled = Enabled;
                this.UpdateResults();
            }
        }

        private void UpdateResults()
        {
            // Clearing first means a disabled measurement shows no rows and an enabled one ends
            // with exactly one.
            ClearNumericResults();
            if (Enabled)
            {
                AddResult(dsssEvmMeasurement.EvmResult);
            }
        }

        private void AddResult(WlanDsssEvmResult result)
        {
            // The value and pass lambdas read the result object passed in here. The limit lambda
            // reads the measurement's current limit each time it is evaluated.
            Add(new BaseNumericResult(string.Format(CarrierSuppressionMeasName),
                () => result.CarrierSuppressionFromIq,
                NumericResultScaleFactor, null,
                () => this.dsssEvmMeasurement.CarrierSuppressionfromIQOffsetLimit.Value,
                null,
                () => result.CarrierSuppressionFromIqPassed,
                "{0:F2}"));
        }

        private void OpenConfigureLimitsWindow()
        {
            var items = dsssEvmMeasurement.CsiqoLimitsConfig[0].Limits;
            var limitsConfigurationWindow = new LimitConfigurationWindow(items);
            OpenConfigurationDialog(limitsConfigurationWindow);
        }
    }
}
