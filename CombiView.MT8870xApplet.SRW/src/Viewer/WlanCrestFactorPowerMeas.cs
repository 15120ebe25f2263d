/*
 * Shows one crest factor value per gate from a WLAN transmit power measurement as numeric result
 * rows. The constructor first fills placeholder rows for the assigned gates. Gate configuration
 * changes and changes to Enabled rebuild those placeholders, and Enabled is also written back to
 * the measurement. Each numeric update rebuilds the rows from the measurement's gate results on
 * the dispatcher captured at construction, but only when placeholders are showing or the rows no
 * longer match the result set. If there are no gate results, it falls back to placeholders.
 * Dispose removes both event handlers once.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;
    using System;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Threading;
    using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
    using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;

#pragma warning disable 1591  // Disable warning for missing comments in XML documentation.
    public class WlanCrestFactorPowerMeas : BaseSegmentMeasurement
    {
        /// <summary>
        /// ResultMatchesDisplay expects this many numeric results for each gate result; for
        /// example, 3 gate results match only when NumericResults holds 6 entries.
        /// </summary>
        private const int ResultsPerGate = 2;
        /// <summary>
        /// Filled with the gate number, so gate 2 gives "Gate 2 Crest Factor (dB)".
        /// </summary>
        private const string CrestFactorMeasName = "Gate {0} Crest Factor (dB)";
        private WlanTransmitPowerMeasurement transmitPowerMeasurement;
        private Dispatcher dispatcher;

        /// <summary>
        /// While true, the next UpdateResults rebuilds the rows even if they already match the
        /// result set.
        /// </summary>
        private bool usingPlaceholders;
        /// <summary>
        /// Makes Dispose idempotent so the handlers are removed and the base is disposed only once.
        /// </summary>
        private bool disposed;


        public WlanCrestFactorPowerMeas(WlanTransmitPowerMeasurement wlanTransmitPowerMeasurement)
            : base("Crest Factor", wlanTransmitPowerMeasurement)
        {
            // Initialize the enabled state from the Functions object.
            Enabled = wlanTransmitPowerMeasurement.CrestFactorEnabled;
            // Must be stored before UpdatePlaceHolderResults, which reads the gate configuration
            // through this field.
            transmitPowerMeasurement = wlanTransmitPowerMeasurement;

            UpdatePlaceHolderResults();

            transmitPowerMeasurement.GateConfiguration.PropertyChanged += GateConfigurationChanged;
            // Subscribed after Enabled was set above, so the initial assignment is not written
            // back to the measurement.
            PropertyChanged += ViewerPropertyChanged;

            HasGates = true;
            GatesConfigurationCommand = new ConfigurationCommand(() => OpenGateAssignmentsWindow());

            // Later row rebuilds are marshalled onto the dispatcher of the thread that built this
            // object.
            dispatcher = Dispatcher.CurrentDispatcher;
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                transmitPowerMeasurement.GateConfiguration.PropertyChanged -= GateConfigurationChanged;
                PropertyChanged -= ViewerPropertyChanged;

                // The handlers are removed before the base is disposed.
                base.Dispose(disposing);

                disposed = true;
            }
        }

        protected override void UpdateNumericResults()
        {
            // Invoke at Send priority runs the rebuild synchronously on the captured dispatcher,
            // so the rows are replaced before the base update runs.
            dispatcher.Invoke(DispatcherPriority.Send, new Action(() => { this.UpdateResults(); }));

            base.UpdateNumericResults();
        }

        #region EventHandlers

        private void GateConfigurationChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdatePlaceHolderResults();
        }

        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                // Copies the viewer's Enabled state into the measurement, then rebuilds
                // placeholders so the rows appear or disappear with it.
                transmitPowerMeasurement.CrestFactorEnabled = Enabled;
                UpdatePlaceHolderResults();
            }
        }

        #endregion

        private void UpdateResults()
        {
            // If we're display placeholder nan's or the result doesn't match the display any longer and we have 
            // results that are valid, replace the results with the new result set
            if (usingPlaceholders || !ResultMatchesDisplay(transmitPowerMeasurement.WlanTransmitPowerResult))
            {
                // The rows are cleared even when disabled, so a disabled viewer ends up with no
                // rows.
                ClearNumericResults();

                if (Enabled)
                {
                    AddResults(transmitPowerMeasurement.WlanTransmitPowerResult);
                    usingPlaceholders = true;
                }
            }
        }

        private void UpdatePlaceHolderResults()
        {
            // Always clears first; when Enabled is false the row list stays empty.
            ClearNumericResults();

            if (Enabled)
            {
                AddPlaceHolderResults(transmitPowerMeasurement.GateConfiguration);
                usingPlaceholders = true;
            }
        }

        private void AddResults(WlanTransmitPowerResult result)
        {
            // If we have results from the measurement, use those
            if (result.GateResults.Count > 0)
            {
                // Adds one row per gate result, in the order the measurement lists them.
                foreach (WlanTransmitPowerGateResult gateResult in result.GateResults)
                {
                    AddResult(gateResult);
                }
            }
            else
            {
                // The measurement has no gate results, so a placeholder row is shown for each
                // assigned gate instead.
                AddPlaceHolderResults(transmitPowerMeasurement.GateConfiguration);
                usingPlaceholders = true;
            }
        }

        private void AddResult(WlanTransmitPowerGateResult gateResult)
        {
            // The lambda captures this gate result, so the value is read from that object each
            // time the row asks for it.
            Add(new GatedNumericResult(string.Format(CrestFactorMeasName, gateResult.GateNumber),
                                       gateResult.GateNumber,
                                       () => gateResult.CrestFactor));
        }

        private void AddPlaceHolderResults(MeasurementGateConfiguration gateConfiguration)
        {
            foreach (MeasurementGateAssignment gateAssignment in gateConfiguration.GateAssignments)
            {
                // Unassigned gates get no row; with no assigned gates the list stays empty.
                if (gateAssignment.Assigned)
                {
                    // Built without a value accessor, unlike the rows from AddResult.
                    Add(new GatedNumericResult(string.Format(CrestFactorMeasName, gateAssignment.Gate.Number),
                                               gateAssignment.Gate.Number));
                }
            }
        }

        private bool ResultMatchesDisplay(WlanTransmitPowerResult result)
        {
            // A cheap count check comes first; a mismatch skips the per-gate lookup.
            if ((NumericResults.Count != result.GateResults.Count * ResultsPerGate))
            {
                return false;
            }

            foreach (WlanTransmitPowerGateResult gateResult in result.GateResults)
            {
                // Every gate number in the result must already have a row; one missing gate forces
                // a rebuild.
                if (!ResultExistsForGate(gateResult.GateNumber))
                {
                    return false;
                }
            }

            return true;
        }

        private void OpenGateAssignmentsWindow()
        {
            // The window gets the measurement's own gate configuration object, so edits that raise
            // its PropertyChanged rebuild the placeholders through GateConfigurationChanged.
            GateConfigurationWindow gateAssignmentWindow = new GateConfigurationWindow(transmitPowerMeasurement.GateConfiguration);
            OpenConfigurationDialog(gateAssignmentWindow);
        }
    }
}
#pragma warning restore 1591  // Enable warning for missing comments in XML documentation.
