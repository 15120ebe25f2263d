using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.CombiView.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Defines the BT Transmit Power Measurement that is shown in the BT BR/EDR test configuration.
    /// </summary>
    public class BtBrEdrTransmitPowerMeas : BaseSegmentMeasurement
    {
        private BtBrEdrTransmitPowerMeasurement transmitPowerMeasurement;
        private Dispatcher dispatcher;
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the BtBrEdrTransmitPowerMeas class to display
        /// measurement results from the given <see cref="BtBrEdrTransmitPowerMeasurement"/>.
        /// </summary>
        /// <param name="transmitPowerMeasurement">The <see cref="BtBrEdrTransmitPowerMeasurement"/> instance
        /// to draw results from. The Enabled property specifies whether this measurement is enabled by default.</param>
        /// <exception cref="System.ArgumentNullException">Thrown when <paramref name="transmitPowerMeasurement"/> is null.</exception>
        public BtBrEdrTransmitPowerMeas(BtBrEdrTransmitPowerMeasurement transmitPowerMeasurement)
            : base("Transmit Power", transmitPowerMeasurement)
        {
            this.transmitPowerMeasurement = transmitPowerMeasurement;

            // HasLimits and the command must be set for the limits configuration entry to work.
            this.HasLimits = true;
            LimitsConfigurationCommand = new CaptureControl.ConfigurationCommand(() =>
                {
                    OpenConfigureLimitsWindow();
                });

            PropertyChanged += ViewerPropertyChanged;

            // The dispatcher of the constructing thread is captured; later updates marshal onto
            // it, so construction must happen on the UI thread.
            dispatcher = Dispatcher.CurrentDispatcher;

            // This runs after the dispatcher is set, and it always adds rows while enabled.
            UpdateResults();
        }

        #region IDisposable

        /// <summary>
        /// Cleans up any resources that are held by this instance of BtBrEdrTransmitPowerMeas.
        /// </summary>
        /// <param name="disposing">True if called from the Dispose() method, to signal that both managed and unmanaged resources should be cleaned up.
        /// False if called from the class finalizer, to signal that only unmanaged resources should be cleaned up.</param>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                PropertyChanged -= ViewerPropertyChanged;

                base.Dispose(disposing);
                disposed = true;
            }
        }

        #endregion

        /// <summary>
        /// Updates the collection of INumericResult objects that this instance holds.
        /// </summary>
        /// <remarks>
        /// This class overrides this method to update the results within transmitPowerMeasurement first.
        /// </remarks>
        protected override void UpdateNumericResults()
        {
            // First, copy the results within the base class into UI thread. This is to avoid the
            // cross thread exception when we subscribe to a UI bound data. Invoke causes this copy
            // to be synchronized with the UI update.
            dispatcher.Invoke(DispatcherPriority.Send, new Action(() => UpdateResults()));

            // Second, refresh the local results with what we have just put into it.
            base.UpdateNumericResults();
        }

        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                UpdateResults();
            }
        }

        private void UpdateResults()
        {
            // The list is rebuilt from scratch on every update and every Enabled change; rows read
            // live values through their lambdas.
            ClearNumericResults();

            if (Enabled)
            {
                AddResults();
            }
        }

        private void AddResults()
        {
            // Limits and pass flags are read through lambdas, so edits made in the limits window
            // appear without rebuilding the rows.
            this.Add(new BaseNumericResult("Average Power (dBm)", 
                                           () => transmitPowerMeasurement.BtTransmitPowerResult.AveragePower,
                                           1d,
                                           () => transmitPowerMeasurement.AveragePowerUpperLimit.Value,
                                           () => transmitPowerMeasurement.AveragePowerLowerLimit.Value,
                                           () => transmitPowerMeasurement.BtTransmitPowerResult.AveragePowerUpperLimitPass,
                                           () => transmitPowerMeasurement.BtTransmitPowerResult.AveragePowerLowerLimitPass,
                                           "{0:F2}"));
            this.Add(new BaseNumericResult("Peak Power (dBm)", 
                                           () => transmitPowerMeasurement.BtTransmitPowerResult.PeakPower,
                                           1d,
                                           () => transmitPowerMeasurement.PeakPowerUpperLimit.Value,
                                           (Func<double>)null,
                                           () => transmitPowerMeasurement.BtTransmitPowerResult.PeakPowerLimitPass,
                                           (Func<bool>)null,
                                           "{0:F2}"));
        }
        
        private void OpenConfigureLimitsWindow()
        {
            // Only the first entry of the limits configuration is edited, so the collection must
            // hold at least one element.
            var limits = transmitPowerMeasurement.TransmitPowerLimitsConfig[0].Limits;

			// Create and display the Limits Configuration Window.
			var wlanLimitWindow = new LimitConfigurationWindow(limits);
			OpenConfigurationDialog(wlanLimitWindow);
		}
	}
}
