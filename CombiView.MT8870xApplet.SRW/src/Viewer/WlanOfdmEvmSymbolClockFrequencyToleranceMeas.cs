/*
 * Shows the symbol clock frequency tolerance in ppm, with its limit and pass flag, as one segment
 * of a WLAN OFDM EVM measurement view. Every property change copies Enabled into the shared
 * measurement object, and a change to Enabled rebuilds the result list. UpdateNumericResults
 * rebuilds that list on the dispatcher captured at construction. The limits command opens a
 * single-limit window or a tree window, depending on how many limit configurations exist.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using System.ComponentModel;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;


namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Wlan OFDM EVM symbol clock frequency tolerance measurement view
    /// </summary>
    public class WlanOfdmEvmSymbolClockFrequencyToleranceMeas : BaseSegmentMeasurement
    {
        /// <summary>
        /// A factor of 1.0 passes the ppm value through unchanged.
        /// </summary>
        private const double NumericResultScaleFactor = 1.0;

        private readonly WlanOfdmEvmMeasurement wlanOfdmEvmMeasurement;
        private readonly Dispatcher dispatcher;
        /// <summary>
        /// Makes Dispose run once, so the handler is removed and the base is disposed only one
        /// time.
        /// </summary>
        private bool disposed = false;


        /// <summary>
        /// Initializes a new instance of the <see cref="WlanOfdmEvmSymbolClockFrequencyToleranceMeas"/> class.
        /// </summary>
        public WlanOfdmEvmSymbolClockFrequencyToleranceMeas(WlanOfdmEvmMeasurement wlanOfdmEvmMeasurement) :
            base("Symbol Clock\r\nFrequency Tolerance", wlanOfdmEvmMeasurement)
        {
            Enabled = wlanOfdmEvmMeasurement.SymbolClockFrequencyToleranceEnabled;
            this.wlanOfdmEvmMeasurement = wlanOfdmEvmMeasurement;

            HasLimits = true;
            LimitsConfigurationCommand = new ConfigurationCommand(() => OpenConfigureLimitsWindow());

            PropertyChanged += ViewerPropertyChanged;
            // Dispatcher of the constructing thread; later updates are marshalled back to it.
            dispatcher = Dispatcher.CurrentDispatcher;
            
            UpdateResults();
        }


        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                PropertyChanged -= ViewerPropertyChanged;
                base.Dispose(disposing);

                disposed = true;
            }
        }

        protected override void UpdateNumericResults()
        {
            // Invoke is synchronous, so the list is rebuilt before the base refreshes values.
            dispatcher.Invoke(DispatcherPriority.Send, (Action) (() => UpdateResults()));
            base.UpdateNumericResults();
        }

        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Runs for every property, not only Enabled, keeping the measurement flag in sync.
            wlanOfdmEvmMeasurement.SymbolClockFrequencyToleranceEnabled = Enabled;

            if (e.PropertyName == "Enabled")
            {
                UpdateResults();
            }
        }

        private void UpdateResults()
        {
            // Clearing first prevents duplicate entries; when disabled the list stays empty.
            ClearNumericResults();

            if (Enabled)
            {
                AddResults(wlanOfdmEvmMeasurement.EvmResult);
            }
        }

        private void AddResults(WlanOfdmEvmResult result)
        {
            // The lambdas read the value, limit and pass flag on each refresh, but result is fixed
            // here. F1 shows 12.345 as 12.3.
            Add(new BaseNumericResult(@"Symbol Clock Frequency Tolerance (ppm)",
                () => result.SymbolClockFrequencyTolerancePpm,
                NumericResultScaleFactor,
                () => wlanOfdmEvmMeasurement.SymbolClockFrequencyToleranceLimit.Value,
                null,
                () => result.SymbolClockFrequencyTolerancePassed,
                null,
                "{0:F1}"));
        }

        private void OpenConfigureLimitsWindow()
        {
            Window limitsConfigurationWindow = null;

            // With exactly one configuration its Limits are edited directly; zero or several use
            // the tree view model.
            if (wlanOfdmEvmMeasurement.ScftLimitsConfig.Count == 1)
            {
                limitsConfigurationWindow = new LimitConfigurationWindow(wlanOfdmEvmMeasurement.ScftLimitsConfig[0].Limits);
            }
            else
            {
                var configurationViewModel = new WlanOfdmEvmSymbolClockFrequencyToleranceLTVM(wlanOfdmEvmMeasurement.ScftLimitsConfig);
                limitsConfigurationWindow = new LimitConfigurationTreeWindow(configurationViewModel);
            }

            OpenConfigurationDialog(limitsConfigurationWindow);
        }
    }
}
