using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Threading;

using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// View model for Transmit Power Measurements.
    /// </summary>
    public class WlanTransmitPowerMeas : BaseSegmentMeasurement
    {
        private const int ResultsPerGate = 3;
        private const string AveragePowerMeasName = "Gate {0} Average Power (dBm)";
        private const string PeakPowerMeasName = "Gate {0} Peak Power (dBm)";

        private WlanTransmitPowerMeasurement transmitPowerMeasurement;
        private Dispatcher dispatcher;

        /// <summary>
        /// Indicates whether any placeholder results have been added.
        /// </summary>
        private bool usingPlaceholders;

        /// <summary>
        /// Indicates whether the configured segment supports configuring and measuring with the
        /// power classes of 802.11p.
        /// </summary>
        private bool supports80211pPowerClass;

        /// <summary>
        /// Indicates whether this object has been disposed.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the WlanTransmitPowerMeas class.
        /// </summary>
        /// <param name="wlanTransmitPowerMeasurement">The WlanTransmitPowerMeasurement object on which to base
        /// this viewer and that will handle receipt of new results.</param>
        public WlanTransmitPowerMeas(WlanTransmitPowerMeasurement wlanTransmitPowerMeasurement)
            : base(Properties.Resources.WlanTransmitPower, wlanTransmitPowerMeasurement)
        {
            // Enabled is copied from the measurement before ViewerPropertyChanged is attached, so
            // this first assignment does not write back to the measurement.
            Enabled = wlanTransmitPowerMeasurement.TransmitPowerEnabled;
            this.transmitPowerMeasurement = wlanTransmitPowerMeasurement;

            // 80+80MHz does not support 802.11p-style configuration or measurement.
            supports80211pPowerClass =
                transmitPowerMeasurement.Segment is IWlan80211pConfig
                && transmitPowerMeasurement.Segment.Mt8870xOptions.Wlan80211pTxMeasurementsOptionOn
                && !SegmentIs80_80();

            // Placeholder rows are added before any result arrives, so an enabled viewer shows one
            // row per assigned gate from the start.
            UpdatePlaceHolderResults();

            // Every gate configuration change rebuilds the placeholders. This handler and the
            // viewer's own handler are removed again in Dispose.
            transmitPowerMeasurement.GateConfiguration.PropertyChanged += GateConfigurationChanged;
            this.PropertyChanged += ViewerPropertyChanged;

            {
                HasGates = true;

                GatesConfigurationCommand =
                    new ConfigurationCommand(() => OpenGateAssignmentsWindow());
            }

            HasLimits = true;
            LimitsConfigurationCommand =
                new ConfigurationCommand(() => OpenConfigureLimitsWindow());

            // The dispatcher is taken from the thread that runs the constructor.
            // UpdateNumericResults later marshals onto it, so this object must be created on the
            // UI thread.
            dispatcher = Dispatcher.CurrentDispatcher;
        }

        /// <summary>
        /// Gets or sets the current gate configuration.
        /// </summary>
        /// <remarks>The setter was added for automated testing purposes; There is no real purpose for
        /// setters for these sort of properties.</remarks>
        public MeasurementGateConfiguration GateConfiguration
        {
            get { return transmitPowerMeasurement.GateConfiguration; }
            set { transmitPowerMeasurement.GateConfiguration = value; }
        }

        /// <summary>
        /// Disposes of this object.
        /// </summary>
        /// <param name="disposing">Indicates whether to dispose of managed resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The handlers are removed on every Dispose call, even a repeated one. Removing a
            // handler that is not attached does nothing in .NET.
            transmitPowerMeasurement.GateConfiguration.PropertyChanged -= GateConfigurationChanged;
            this.PropertyChanged -= ViewerPropertyChanged;

            if (!disposed)
            {
                base.Dispose(disposing);
                disposed = true;
            }
        }

        /// <summary>
        /// Updates the results from the WlanTransmitPowerMeasurement.
        /// </summary>
        protected override void UpdateNumericResults()
        {
            // Results can arrive on a worker thread. Invoke with Send priority runs UpdateResults
            // on the UI thread and blocks until it finishes, before the base update runs.
            dispatcher.Invoke(DispatcherPriority.Send, new Action(() => UpdateResults()));
            base.UpdateNumericResults();
        }

        /// <summary>
        /// Opens the gate assignments window.
        /// </summary>
        private void OpenGateAssignmentsWindow()
        {
            GateConfigurationWindow window = new GateConfigurationWindow(transmitPowerMeasurement.GateConfiguration);
            OpenConfigurationDialog(window);
        }

        /// <summary>
        /// Opens the configure limits window.
        /// </summary>
        private void OpenConfigureLimitsWindow()
        {
            // The tree window with power classes is offered only when the segment implements
            // IWlan80211pConfig, the 802.11p option is on, and the standard is not one of the
            // 80+80 group.
            if (supports80211pPowerClass)
            {
                var viewModel = new WlanTransmitPowerWithPowerClassLTVM(transmitPowerMeasurement.TxPowerLimitsConfig);
                var dialog = new LimitConfigurationTreeWindow(viewModel);

                OpenConfigurationDialog(dialog);
            }
            else
            {
                var window = new LimitConfigurationWindow(transmitPowerMeasurement.MeasurementLimits);
                OpenConfigurationDialog(window);
            }
        }

        /// <summary>
        /// Handles a change to the gate configuration by resetting the placeholders.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">Details about the event.</param>
        private void GateConfigurationChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdatePlaceHolderResults();
        }

        /// <summary>
        /// Handles a change to the Enabled property of this object by updating the measurement
        /// object or the placeholders as needed.
        /// </summary>
        /// <param name="sender">The event source.</param>
        /// <param name="e">Details about the event.</param>
        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a change of Enabled is pushed to the measurement. With Enabled false,
            // UpdatePlaceHolderResults leaves the result list empty.
            if (e.PropertyName == "Enabled")
            {
                transmitPowerMeasurement.TransmitPowerEnabled = this.Enabled;
                UpdatePlaceHolderResults();
            }
        }

        /// <summary>
        /// Updates the results.
        /// </summary>
        private void UpdateResults()
        {
            // The rows are rebuilt when placeholders are showing or the row layout no longer fits
            // the result. Otherwise the existing rows are kept, and their getters read the latest
            // values.
            if (usingPlaceholders || !ResultMatchesDisplay(transmitPowerMeasurement.WlanTransmitPowerResult))
            {
                ClearNumericResults();

                if (this.Enabled)
                {
                    AddResults(transmitPowerMeasurement.WlanTransmitPowerResult);
                    usingPlaceholders = true;
                }
            }
        }

        /// <summary>
        /// Updates the results placeholders.
        /// </summary>
        private void UpdatePlaceHolderResults()
        {
            ClearNumericResults();

            if (this.Enabled)
            {
                AddPlaceHolderResults(transmitPowerMeasurement.GateConfiguration);
                usingPlaceholders = true;
            }
        }

        /// <summary>
        /// Adds the placeholder results for the NumericResults collection.
        /// </summary>
        /// <param name="gateConfiguration">The gate configuration.</param>.
        private void AddPlaceHolderResults(MeasurementGateConfiguration gateConfiguration)
        {
            // Unassigned gates get no rows. Each assigned gate gets an average row that carries
            // the limits and a peak row, both with no value yet.
            foreach (MeasurementGateAssignment assignment in gateConfiguration.GateAssignments)
            {
                if (assignment.Assigned)
                {
                    string averagePowerMeasurementName = String.Format(
                        CultureInfo.CurrentCulture, AveragePowerMeasName, assignment.Gate.Number);

                    Add(new GatedNumericResult(
                        averagePowerMeasurementName,
                        assignment.Gate.Number,
                        null,
                        null,
                        null,
                        null,
                        1.0,
                        () => transmitPowerMeasurement.UpperLimit.Value,
                        () => transmitPowerMeasurement.LowerLimit.Value,
                        null,
                        null,
                        "{0:F2}")
                        );

                    string peakPowerMeasurementName = String.Format(
                        CultureInfo.CurrentCulture, PeakPowerMeasName, assignment.Gate.Number);

                    Add(new GatedNumericResult(
                        peakPowerMeasurementName,
                        assignment.Gate.Number,
                        null,
                        "{0:F2}"));
                }
            }
        }

        /// <summary>
        /// Adds the TX Power results.
        /// </summary>
        /// <param name="result">The WlanTransmitPower result.</param>
        private void AddResults(WlanTransmitPowerResult result)
        {
            // An empty gate result list falls back to placeholder rows, so the table never goes
            // blank while the viewer is enabled.
            if (result.GateResults.Count > 0)
            {
                foreach (WlanTransmitPowerGateResult gateResult in result.GateResults)
                {
                    AddResult(gateResult);
                }
            }
            else
            {
                //If the Measurement.DecodeResult doesn't load up gate results with 
                //NAN power values, AddResult won't be called and the NumericResult will contain
                //no result rows. Instead, this will add placeholder rows so the 
                //NumericResult is better indicative of the current Measurement.
                AddPlaceHolderResults(transmitPowerMeasurement.GateConfiguration);
                usingPlaceholders = true;
            }
        }

        /// <summary>
        /// Adds the TX Power result for a gate.
        /// </summary>
        /// <param name="gateResult">The Wlan transmit power gate result.</param>
        private void AddResult(WlanTransmitPowerGateResult gateResult)
        {
            // The getters capture gateResult. The row keeps showing that object's values until the
            // rows are rebuilt.
            Add(new GatedNumericResult(
                String.Format(CultureInfo.CurrentCulture, AveragePowerMeasName, gateResult.GateNumber),
                gateResult.GateNumber,
                () => gateResult.AveragePower,
                null,
                () => gateResult.LowestAveragePower,
                () => gateResult.HighestAveragePower,
                1.0,
                () => transmitPowerMeasurement.UpperLimit.Value,
                () => transmitPowerMeasurement.LowerLimit.Value,
                () => gateResult.AveragePowerUpperLimitPass,
                () => gateResult.AveragePowerLowerLimitPass,
                "{0:F2}"));

            Add(new GatedNumericResult(
                String.Format(CultureInfo.CurrentCulture, PeakPowerMeasName, gateResult.GateNumber),
                gateResult.GateNumber,
                () => gateResult.PeakPower,
                "{0:F2}"));
        }

        /// <summary>
        /// Indicates whether the current numeric results match what we expect, based on the specified WlanTransmitPower.
        /// </summary>
        /// <param name="result">The WlanTransmitPower result.</param>
        /// <returns>True if the results match what we expect; False otherwise.</returns>
        private bool ResultMatchesDisplay(WlanTransmitPowerResult result)
        {
            // A layout mismatch is found in two steps: first the row count must equal gates ×
            // ResultsPerGate (2 gates × 3 = 6 rows), then every gate in the result must already
            // have a row.
            if (NumericResults.Count != result.GateResults.Count * ResultsPerGate)
                return false;

            bool resultMatches = true;

            foreach (WlanTransmitPowerGateResult gateResult in result.GateResults)
            {
                resultMatches = ResultExistsForGate(gateResult.GateNumber);

                if (resultMatches == false)
                {
                    break;
                }
            }

            return resultMatches;
        }

        /// <summary>
        /// Returns true for the 80+80 standards, which rule out 802.11p power-class support.
        /// </summary>
        private bool SegmentIs80_80()
        {
            return transmitPowerMeasurement.Segment.Standard == WirelessStandard.Wlan_Seq_80_80_Siso
                   || transmitPowerMeasurement.Segment.Standard == WirelessStandard.Wlan_Concurrent_80_80_Siso_M
                   || transmitPowerMeasurement.Segment.Standard == WirelessStandard.Wlan_Concurrent_80_80_Siso_S
                   || transmitPowerMeasurement.Segment.Standard == WirelessStandard.Wlan_Seq_80_80_True_Mimo_M
                   || transmitPowerMeasurement.Segment.Standard == WirelessStandard.Wlan_Seq_80_80_True_Mimo_S
                   || transmitPowerMeasurement.Segment.Standard == WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_M
                   || transmitPowerMeasurement.Segment.Standard == WirelessStandard.Wlan_Concurrent_80_80_True_Mimo_S;
        }
    }
}
