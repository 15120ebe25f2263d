/*
 * Presents DSSS EVM results of one WLAN measurement as numeric rows and keeps those rows in step
 * with the measurement's EVM switch. Toggling Enabled writes back to the measurement and rebuilds
 * the rows. Each numeric refresh rebuilds the rows on the dispatcher thread that created this
 * object, then runs the base refresh. A packet index of zero gives summary rows with min/max
 * spreads; any other index gives per-packet rows.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using System.Windows.Threading;
using Rendalor.SELNOVAN.Mt8870x.Functions;
using System.Collections.ObjectModel;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class WlanDsssEvmMeas : BaseSegmentMeasurement
    {
        /// <summary>
        /// A factor of 1.0 leaves the values unscaled.
        /// </summary>
        private const double NumericResultScaleFactor = 1.0;
        private WlanDsssEvmMeasurement wlanDsssEvmMeasurement;
        private Dispatcher dispatcher;
        private bool disposed;

        public WlanDsssEvmMeas(WlanDsssEvmMeasurement wlanDsssEvmMeasurement)
            : base("EVM",wlanDsssEvmMeasurement)
        {
            // Enabled is set before the handler is attached below, so this initial copy does not
            // run ViewerPropertyChanged while the measurement field is still unassigned.
            Enabled = wlanDsssEvmMeasurement.EvmEnabled;
            this.wlanDsssEvmMeasurement = wlanDsssEvmMeasurement;
            HasLimits = true;
            LimitsConfigurationCommand = new ConfigurationCommand(() =>OpenConfigureLimitsWindow());
            PropertyChanged += new PropertyChangedEventHandler(ViewerPropertyChanged);
            // Captures the constructing thread's dispatcher so that later refreshes can rebuild
            // rows on that thread.
            dispatcher = Dispatcher.CurrentDispatcher;
            UpdateResults();
        }

        protected override void Dispose(bool disposing)
        {
            // The flag makes a repeated Dispose skip both the unsubscribe and the base call.
            if (!disposed)
            {
                PropertyChanged -= ViewerPropertyChanged;
                base.Dispose(disposing);
                disposed = true;
            }
        }

        protected override void UpdateNumericResults()
        {
            // Invoke blocks until the rows have been rebuilt on the captured thread at Send
            // priority, so the base update sees the new set.
            dispatcher.Invoke(DispatcherPriority.Send, new Action(() => UpdateResults()));
            base.UpdateNumericResults();
        }

        void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                // This pushes the viewer's switch back to the measurement before the rows are
                // rebuilt.
                wlanDsssEvmMeasurement.EvmEnabled = Enabled;
                UpdateResults();
            }
        }

        private void UpdateResults()
        {
            // Rows are always cleared first, so a disabled measurement shows none.
            ClearNumericResults();
            if (Enabled)
            {
                AddResults(wlanDsssEvmMeasurement.EvmResult);
            }
        }

        private void AddResults(WlanDsssEvmResult result)
        {
            // A null result or a packet index of 0 selects the summary layout.
            if (result == null ||  result.PacketIndex == 0)
                AddSummaryResults(result);
            else
                AddPacketResults(result);    
        }

        private void AddSummaryResults(WlanDsssEvmResult result)
        {
            // The lambdas read the captured result when they are evaluated, so the rows show that
            // object's current fields.
            Add(new BaseNumericResult("EVM (RMS) (dB)", null, () => (result.EvmAvgdB), () => result.EvmMindB, () => result.EvmMaxdB, NumericResultScaleFactor, null, null, null, null, "{0:F1}"));

            Add(new BaseNumericResult("EVM (RMS) (%)", null, () => (result.EvmAvgPct), () => result.EvmMinPct, () => result.EvmMaxPct, NumericResultScaleFactor, null, null, null, null, "{0:F1}")); 
            
            Add(new BaseNumericResult("EVM (Peak) (dB)", () => (result.EvmPeakdB), null, null, null, NumericResultScaleFactor, null,null,null,null, "{0:F1}"));

            // Only the peak % row has a limit (EvmUpperLimit) and a pass flag (EvmPassed).
            Add(new BaseNumericResult("EVM (Peak) (%)", () => (result.EvmPeakPct), null, null, null, NumericResultScaleFactor,
                                      () => wlanDsssEvmMeasurement.EvmUpperLimit.Value, null, () => (result.EvmPassed), null, "{0:F1}"));
        }

        private void AddPacketResults(WlanDsssEvmResult result)
        {
            Add(new BaseNumericResult("EVM (RMS) (dB)", null, () => (result.EvmAvgdB), null, null, NumericResultScaleFactor, null, null, null, null, "{0:F1}"));
            Add(new BaseNumericResult("EVM (RMS) (%)", null, () => (result.EvmAvgPct), null, null, NumericResultScaleFactor, null, null, null, null, "{0:F1}"));
            // In the per-packet layout, the peak rows take their values from the result's min and
            // max fields.
            Add(new BaseNumericResult("EVM (Peak) (dB)", null, null, () => result.EvmMindB, () => result.EvmMaxdB, NumericResultScaleFactor, null, null, null, null, "{0:F1}"));
            Add(new BaseNumericResult("EVM (Peak) (%)", null, null, () => result.EvmMinPct, () => result.EvmMaxPct, NumericResultScaleFactor,
                                      () => wlanDsssEvmMeasurement.EvmUpperLimit.Value, null, () => (result.EvmPassed), null, "{0:F1}"));
        }

        private void OpenConfigureLimitsWindow()
        {
            // Only the first limits configuration is edited; the window receives its live
            // collection.
            ObservableCollection<MeasurementLimit> limits = wlanDsssEvmMeasurement.EvmLimitsConfig[0].Limits;
            LimitConfigurationWindow window = new LimitConfigurationWindow(limits);
            OpenConfigurationDialog(window);
        }
    }
}
