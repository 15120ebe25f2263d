/*
 * Shows carrier suppression as one gated numeric row per gate. It wraps a spectrum numeric
 * measurement and shares that measurement's enabled flag, lower limit and gate configuration.
 * Whenever the gate configuration or the enabled state changes, the list is filled with
 * placeholder rows built from the assigned gates. When new results arrive, UpdateNumericResults
 * marshals UpdateResults onto the dispatcher captured at construction. UpdateResults rebuilds the
 * rows from the capture if placeholders are showing or the gate numbers differ. Limits and gates
 * are edited in dialogs opened from the capture control commands.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using System;
    using System.ComponentModel;
    using System.Windows.Threading;
    using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
    using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
    using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
    using Rendalor.SELNOVAN.SRWireless.Common;
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

    public class WlanCarrierSuppressionMeas : BaseSegmentMeasurement
    {
        private const int ResultsPerGate = 1;
        /// <summary>
        /// Filled with the gate number, so gate 2 gives "Gate 2 Carrier Suppression IEEE (dB)".
        /// </summary>
        private const string CarrierSuppressionMeasName = "Gate {0} Carrier Suppression IEEE (dB)";

        private WlanDsssSpectrumNumericMeasurement spectrumNumericMeasurement;

        private Dispatcher dispatcher;

        /// <summary>
        /// Makes UpdateResults rebuild the rows on the next results even when the gate numbers
        /// match.
        /// </summary>
        private bool usingPlaceholders;

        /// <summary>
        /// Guards Dispose so the handlers are detached and the base is disposed only once.
        /// </summary>
        private bool disposed;

        public WlanCarrierSuppressionMeas(WlanDsssSpectrumNumericMeasurement spectrumNumericMeasurement)
            : base("Carrier Suppression IEEE", spectrumNumericMeasurement)
        {
            // Bring carrier suppression enabled setting over from DCN.  Set before the change handler is
            // attached so that the DCN property is not updated here.
            this.Enabled = spectrumNumericMeasurement.CarrierSuppressionEnabled;

            this.spectrumNumericMeasurement = spectrumNumericMeasurement;

            this.HasLimits = true;
            this.LimitsConfigurationCommand = new CaptureControl.ConfigurationCommand(() => { this.OpenConfigureLimitsWindow(); });

            this.HasGates = true;
            this.GatesConfigurationCommand = new CaptureControl.ConfigurationCommand(() => { this.OpenGateConfigurationWindow(); });

            // Placeholders are built before the handlers are attached, so the first display comes
            // straight from the gate configuration.
            this.UpdatePlaceHolderResults();

            this.spectrumNumericMeasurement.GateConfiguration.PropertyChanged += this.GateConfigurationChanged;
            this.PropertyChanged += this.ViewerPropertyChanged;

            // Captured on the constructing thread. UpdateNumericResults uses it to change the rows
            // on that thread.
            this.dispatcher = Dispatcher.CurrentDispatcher;
        }

        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.spectrumNumericMeasurement.GateConfiguration.PropertyChanged -= this.GateConfigurationChanged;
                this.PropertyChanged -= this.ViewerPropertyChanged;
                base.Dispose(disposing);
                this.disposed = true;
            }
        }

        protected override void UpdateNumericResults()
        {
            // Invoke blocks until UpdateResults finishes at Send priority, so the rows are rebuilt
            // before the base update runs.
            this.dispatcher.Invoke(DispatcherPriority.Send, new Action(() => { this.UpdateResults(); }));
            base.UpdateNumericResults();
        }

        private void GateConfigurationChanged(object sender, PropertyChangedEventArgs e)
        {
            // Use place holders as any change in the gate configuration has no bearing on the results coming
            // back.  Also changing the gate configuration will also change the results and thus mess up the display.
            this.UpdatePlaceHolderResults();
        }

        private void UpdateResults()
        {
            // If we're still using placeholders or our results do not match what is currently displayed, clear out
            // and repopulate the current measurement results.
            if (this.usingPlaceholders || !this.ResultMatchesDisplay(spectrumNumericMeasurement.NumericalResult))
            {
                // The rows are cleared even when the measurement is disabled, so a disabled
                // measurement ends with an empty list.
                this.ClearNumericResults();

                if (this.Enabled)
                {
                    this.AddResults(spectrumNumericMeasurement.NumericalResult);

                    this.usingPlaceholders = true;
                }
            }
        }

        private void UpdatePlaceHolderResults()
        {
            this.ClearNumericResults();

            if (this.Enabled)
            {
                this.AddPlaceHolderResults(spectrumNumericMeasurement.GateConfiguration);

                this.usingPlaceholders = true;
            }
        }

        private void AddResults(WlanTransmitSpectrumResult result)
        {
            // A capture that returns gate results gets one row per returned gate. A capture with
            // none falls back to the configured gates.
            if (result.GateResults.Count > 0)
            {
                foreach (WlanTransmitSpectrumGateResult gateResult in result.GateResults)
                {
                    this.AddResult(gateResult);
                }
            }
            else
            {
                // Somehow a successful capture has not returned any gate results.  Perhaps
                // an illegal gate configuration way?  Either way, we should be sure to use
                // what's in the gate configuration.
                this.AddPlaceHolderResults(spectrumNumericMeasurement.GateConfiguration);

                this.usingPlaceholders = true;
            }
        }

        private void AddResult(WlanTransmitSpectrumGateResult gateResult)
        {
            // The delegates capture this gateResult, so each row reads its own gate's value and
            // pass flag. The lower limit is read from the shared measurement each time. A scale
            // factor of 1.0 leaves the value in dB, and it is shown with two decimals.
            this.Add(new GatedNumericResult(
                string.Format(CarrierSuppressionMeasName, gateResult.GateNumber),
                gateResult.GateNumber,
                () => { return gateResult.CarrierSuppression; },
                1.0,
                null,
                () => { return this.spectrumNumericMeasurement.CarrierSuppressionLowerLimit.Value; },
                null,
                () => { return gateResult.CarrierSupressionLimitPass; },
                "{0:F2}"));
        }

        private void AddPlaceHolderResults(MeasurementGateConfiguration gateConfiguration)
        {
            foreach (MeasurementGateAssignment assignment in
                gateConfiguration.GateAssignments)
            {
                // Only assigned gates get a row. A placeholder has a name, a gate number, the
                // lower limit and a format, but no value reader.
                if (assignment.Assigned)
                {
                    this.Add(new GatedNumericResult(
                        string.Format(CarrierSuppressionMeasName, assignment.Gate.Number),
                        assignment.Gate.Number,
                        lowerLimitPropertyToRead: () => { return this.spectrumNumericMeasurement.CarrierSuppressionLowerLimit.Value; },
                        formatString: "{0:F2}"));
                }
            }
        }

        private bool ResultMatchesDisplay(WlanTransmitSpectrumResult result)
        {
            // A count mismatch alone marks the display as stale. For example, two rows shown but
            // three gates returned forces a rebuild.
            if (this.NumericResults.Count != result.GateResults.Count)
            {
                return false;
            }

            foreach (WlanTransmitSpectrumGateResult gateResult in result.GateResults)
            {
                // When the counts are equal, every returned gate number must already have a row.
                // Only gate numbers are compared, not values.
                if (!this.ResultExistsForGate(gateResult.GateNumber))
                {
                    return false;
                }
            }

            return true;
        }

        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                // The flag is copied back to the shared measurement before the rows are rebuilt. A
                // disabled measurement is left with no rows.
                spectrumNumericMeasurement.CarrierSuppressionEnabled = this.Enabled;
                this.UpdatePlaceHolderResults();
            }
        }

        private void OpenConfigureLimitsWindow()
        {
            // The window edits the shared lower-limit object, which the rows read through their
            // delegates.
            LimitConfigurationWindow configLimitsWindow = new LimitConfigurationWindow(this.spectrumNumericMeasurement.CarrierSuppressionLowerLimit);
            this.OpenConfigurationDialog(configLimitsWindow);
        }

        private void OpenGateConfigurationWindow()
        {
            GateConfigurationWindow gateConfigWindow = new GateConfigurationWindow(this.spectrumNumericMeasurement.GateConfiguration);
            this.OpenConfigurationDialog(gateConfigWindow);
        }
    }
}
