/*
 * Shows the spectral mask results of a WLAN transmit spectrum measurement as gated numeric rows,
 * in a block of rows per gate. At construction, and whenever the gate configuration or the
 * viewer's Enabled flag changes, the rows are cleared and rebuilt as empty placeholders, one block
 * for each assigned gate. On each numeric refresh, UpdateResults runs on the constructing thread's
 * dispatcher and replaces the rows with rows bound to the measured gate results. The
 * usingPlaceholders flag, together with a check of the displayed rows against the result's gates,
 * decides whether that rebuild happens. Enabled is read from the measurement's SpectralMaskEnabled
 * at construction and written back to it whenever it changes.
 */
using System;
using System.Linq;

using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

using System.Windows.Threading;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Each gate gets a pass/fail row, a violation row and margin rows chosen by the segment's
    /// standard. Placeholder rows and measured rows use the same names and order.
    /// </summary>
    public class WlanSpectralMaskMeas : BaseSegmentMeasurement
    {
        #region Constants / Fields

        private const int ResultsPerGate = 1;

        /// <summary>
        /// The format strings take the gate number, so gate 2 gives "Gate 2 Spectral Mask". Both
        /// row builders share them, so row names stay the same when measured rows replace
        /// placeholders.
        /// </summary>
        private const string SpectralMaskMeasName = "Gate {0} Spectral Mask";
        private const string MaskViolationMeasName = "Gate {0} Mask Violation (%)";

        /// <summary>
        /// Source of the numerical result, the gate configuration, the standard and the
        /// SpectralMaskEnabled flag. Its gate configuration's change events are also subscribed to.
        /// </summary>
        private WlanSpectrumNumericMeasurement transmitterSpectrumMeasurement;
        
        /// <summary>
        /// Captured in the constructor. UpdateNumericResults marshals the row rebuild onto this
        /// dispatcher.
        /// </summary>
        private Dispatcher dispatcher;
        /// <summary>
        /// Set whenever rows are rebuilt while Enabled is true. While it is set, UpdateResults
        /// clears and rebuilds the rows on a refresh even when the layout already matches.
        /// </summary>
        private bool usingPlaceholders;
        /// <summary>
        /// Guards Dispose so that unsubscribing and the base call happen only once.
        /// </summary>
        private bool disposed;

        #endregion // Constants / Fields

        #region Constructor

        public WlanSpectralMaskMeas(WlanSpectrumNumericMeasurement wlanTransmitterSpectrumMeasurement)
            : base("Spectral Mask", wlanTransmitterSpectrumMeasurement)
        {
            // Enabled is assigned before ViewerPropertyChanged is attached, so this first value is
            // not written back to the measurement and does not trigger a second rebuild.
            Enabled = wlanTransmitterSpectrumMeasurement.SpectralMaskEnabled;
            transmitterSpectrumMeasurement = wlanTransmitterSpectrumMeasurement;

            // Builds the first rows from the gate configuration, so each assigned gate shows
            // placeholders before any result arrives.
            UpdatePlaceHolderResults();

            transmitterSpectrumMeasurement.GateConfiguration.PropertyChanged += GateConfigurationChanged;

            PropertyChanged += ViewerPropertyChanged;
            dispatcher = Dispatcher.CurrentDispatcher;
        }

        /// <summary>
        /// The work is keyed on the disposed flag only. Unsubscribing runs whatever the value of
        /// disposing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Detaching stops the gate configuration's event from holding a reference to this
                // viewer and calling back into it after disposal.
                transmitterSpectrumMeasurement.GateConfiguration.PropertyChanged -= GateConfigurationChanged;

                PropertyChanged -= ViewerPropertyChanged;

                base.Dispose(disposing);
                disposed = true;
            }
        }
        #endregion // Constructor

        #region Protected Methods

        protected override void UpdateNumericResults()
        {
            // Invoke at Send priority runs UpdateResults synchronously on the dispatcher thread
            // and blocks the caller until it finishes. The rows are therefore rebuilt before
            // base.UpdateNumericResults runs.
            dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
            {
                UpdateResults();
            }));
            // Call the base class.
            base.UpdateNumericResults();
        }
        #endregion // Protected Methods

        #region Private Methods

        private void GateConfigurationChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any change to the gate assignments drops the current rows, measured or placeholder,
            // and shows placeholders for the newly assigned gates.
            UpdatePlaceHolderResults();
        }

        private void UpdateResults()
        {
            // Rows are rebuilt when placeholders are flagged or when the displayed rows do not fit
            // the new result's gates. Otherwise the existing rows are kept as they are.
            if (usingPlaceholders ||
                (ResultMatchesDisplay(transmitterSpectrumMeasurement.NumericalResult) == false))
            {
                ClearNumericResults();
                // While disabled the rows stay empty and the flag keeps its previous value.
                if (Enabled == true)
                {
                    AddResults(transmitterSpectrumMeasurement.NumericalResult);
                    usingPlaceholders = true;
                }
            }
        }

        private void UpdatePlaceHolderResults()
        {
            // Clearing comes first, so rows from the old configuration or from measured results
            // never mix with the new placeholders.
            ClearNumericResults();
            if (Enabled == true)
            {
                AddPlaceHolderResults(transmitterSpectrumMeasurement.GateConfiguration);
                usingPlaceholders = true;
            }
        }

        private void AddResults(WlanTransmitSpectrumResult result)
        {
            // A result with no gate results falls back to placeholders for the configured gates,
            // so the display keeps its shape instead of going empty.
            if (result.GateResults.Count > 0)
            {
                foreach (WlanTransmitSpectrumGateResult gateResult in result.GateResults)
                {
                    AddResult(gateResult, result.PacketIndex);
                }
            }
            else
            {
                // Add a set of "..." place holders
                AddPlaceHolderResults(transmitterSpectrumMeasurement.GateConfiguration);
                usingPlaceholders = true;
            }
        }

        /// <summary>
        /// Builds the rows for one gate from its measured result. The first two rows are always
        /// added; the standard decides how many margin rows follow.
        /// </summary>
        private void AddResult(WlanTransmitSpectrumGateResult gateResult, int packetNumber)
        {
            // Packet index 0 selects the relative power from the summary average, and any other
            // index selects the worst-case relative power. Each lambda captures gateResult, so the
            // row reads its value when it is evaluated, not when it is created.
            Func<double> l5marginResults = packetNumber == 0 ? (Func<double>)(() => (gateResult.L5RelativePowerFromSummaryAverage)) : (() => (gateResult.L5WorstCaseRelativePower));
            Func<double> l4marginResults = packetNumber == 0 ? (Func<double>)(() => (gateResult.L4RelativePowerFromSummaryAverage)) : (() => (gateResult.L4WorstCaseRelativePower));
            Func<double> l3marginResults = packetNumber == 0 ? (Func<double>)(() => (gateResult.L3RelativePowerFromSummaryAverage)) : (() => (gateResult.L3WorstCaseRelativePower));
            Func<double> l2marginResults = packetNumber == 0 ? (Func<double>)(() => (gateResult.L2RelativePowerFromSummaryAverage)) : (() => (gateResult.L2WorstCaseRelativePower));
            Func<double> l1marginResults = packetNumber == 0 ? (Func<double>)(() => (gateResult.L1RelativePowerFromSummaryAverage)) : (() => (gateResult.L1WorstCaseRelativePower));
            Func<double> u1marginResults = packetNumber == 0 ? (Func<double>)(() => (gateResult.U1RelativePowerFromSummaryAverage)) : (() => (gateResult.U1WorstCaseRelativePower));
            Func<double> u2marginResults = packetNumber == 0 ? (Func<double>)(() => (gateResult.U2RelativePowerFromSummaryAverage)) : (() => (gateResult.U2WorstCaseRelativePower));
            Func<double> u3marginResults = packetNumber == 0 ? (Func<double>)(() => (gateResult.U3RelativePowerFromSummaryAverage)) : (() => (gateResult.U3WorstCaseRelativePower));
            Func<double> u4marginResults = packetNumber == 0 ? (Func<double>)(() => (gateResult.U4RelativePowerFromSummaryAverage)) : (() => (gateResult.U4WorstCaseRelativePower));
            Func<double> u5marginResults = packetNumber == 0 ? (Func<double>)(() => (gateResult.U5RelativePowerFromSummaryAverage)) : (() => (gateResult.U5WorstCaseRelativePower));

            // The pass/fail row is marked valid only when OccupiedBandwidth is a number. A NaN
            // bandwidth shows the row as invalid.
            Add(new GatedNumericResult(string.Format(SpectralMaskMeasName, gateResult.GateNumber),
                            gateResult.GateNumber,
                            () => gateResult.SpectralMaskLimitPass,
                            bValid: !double.IsNaN(gateResult.OccupiedBandwidth)));

            // The violation percentage is shown to two decimals, so 3.14159 displays as 3.14.
            Add(new GatedNumericResult(string.Format(MaskViolationMeasName, gateResult.GateNumber),
                            gateResult.GateNumber,
                            () => gateResult.MaskViolationPercentage,
                            1,
                            formatString: "{0:F2}"));

            // The set of margin segments depends on the standard: Bluetooth and the legacy WLAN
            // standards show L4 to U4, and 802.11n shows L5 to U5. A standard that is not listed
            // gets only the pass/fail and violation rows.
            switch (transmitterSpectrumMeasurement.Segment.Standard)
            {
                case WirelessStandard.Bluetooth:
                case WirelessStandard.WLan_B:
                case WirelessStandard.WLan_A:
                case WirelessStandard.WLan_G:
                    // For a legacy standard such as WLan_G, gate 1 gets eight margin rows, L4
                    // through U4. With the pass/fail and violation rows that makes ten rows for
                    // the gate.
                    Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin L4 (dB)", gateResult.GateNumber), gateResult.GateNumber, l4marginResults, formatString: "{0:F2}"));
                    Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin L3 (dB)", gateResult.GateNumber), gateResult.GateNumber, l3marginResults, formatString: "{0:F2}"));
                    Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin L2 (dB)", gateResult.GateNumber), gateResult.GateNumber, l2marginResults, formatString: "{0:F2}"));
                    Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin L1 (dB)", gateResult.GateNumber), gateResult.GateNumber, l1marginResults, formatString: "{0:F2}"));
                    Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin U1 (dB)", gateResult.GateNumber), gateResult.GateNumber, u1marginResults, formatString: "{0:F2}"));
                    Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin U2 (dB)", gateResult.GateNumber), gateResult.GateNumber, u2marginResults, formatString: "{0:F2}"));
                    Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin U3 (dB)", gateResult.GateNumber), gateResult.GateNumber, u3marginResults, formatString: "{0:F2}"));
                    Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin U4 (dB)", gateResult.GateNumber), gateResult.GateNumber, u4marginResults, formatString: "{0:F2}"));
                break;

                // WLan_N adds ten margin rows, L5 through U5, which makes twelve rows per gate.
                case WirelessStandard.WLan_N:
                    Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin L5 (dB)", gateResult.GateNumber), gateResult.GateNumber, l5marginResults, formatString: "{0:F2}"));
                    Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin L4 (dB)", gateResult.GateNumber), gateResult.GateNumber, l4marginResults, formatString: "{0:F2}"));
                    Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin L3 (dB)", gateResult.GateNumber), gateResult.GateNumber, l3marginResults, formatString: "{0:F2}"));
                    Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin L2 (dB)", gateResult.GateNumber), gateResult.GateNumber, l2marginResults, formatString: "{0:F2}"));
                    Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin L1 (dB)", gateResult.GateNumber), gateResult.GateNumber, l1marginResults, formatString: "{0:F2}"));
                    Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin U1 (dB)", gateResult.GateNumber), gateResult.GateNumber, u1marginResults, formatString: "{0:F2}"));
                    Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin U2 (dB)", gateResult.GateNumber), gateResult.GateNumber, u2marginResults, formatString: "{0:F2}"));
                    Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin U3 (dB)", gateResult.GateNumber), gateResult.GateNumber, u3marginResults, formatString: "{0:F2}"));
                    Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin U4 (dB)", gateResult.GateNumber), gateResult.GateNumber, u4marginResults, formatString: "{0:F2}"));
                    Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin U5 (dB)", gateResult.GateNumber), gateResult.GateNumber, u5marginResults, formatString: "{0:F2}"));
                break;
            }
        }

        /// <summary>
        /// Repeats AddResult's row names, order and standard switch but with null delegates, so the
        /// layout is the same before and after measured values arrive.
        /// </summary>
        private void AddPlaceHolderResults(MeasurementGateConfiguration gateConfiguration)
        {
            foreach (MeasurementGateAssignment gate in gateConfiguration.GateAssignments)
            {
                // Unassigned gates get no rows at all.
                if (gate.Assigned == false)
                {
                    continue;
                }
                // The cast selects the bool-valued constructor overload. The pass/fail placeholder
                // is marked invalid because there is nothing to evaluate.
                Add(new GatedNumericResult(string.Format(SpectralMaskMeasName, gate.Gate.Number),
                            gate.Gate.Number,
                            (Func<bool>)null,
                            bValid: false));

                Add(new GatedNumericResult(string.Format(MaskViolationMeasName, gate.Gate.Number),
                        gate.Gate.Number,
                        (Func<double>)null,
                        1,
                        formatString: "{0:F2}"));

                // This switch must list the same standards and segments as the one in AddResult,
                // or placeholder rows and measured rows would differ in name and count.
                switch (transmitterSpectrumMeasurement.Segment.Standard)
                {
                    case WirelessStandard.Bluetooth:
                    case WirelessStandard.WLan_B:
                    case WirelessStandard.WLan_A:
                    case WirelessStandard.WLan_G:
                        Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin L4 (dB)", gate.Gate.Number), gate.Gate.Number, (Func<double>)null, formatString: "{0:F2}"));
                        Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin L3 (dB)", gate.Gate.Number), gate.Gate.Number, (Func<double>)null, formatString: "{0:F2}"));
                        Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin L2 (dB)", gate.Gate.Number), gate.Gate.Number, (Func<double>)null, formatString: "{0:F2}"));
                        Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin L1 (dB)", gate.Gate.Number), gate.Gate.Number, (Func<double>)null, formatString: "{0:F2}"));
                        Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin U1 (dB)", gate.Gate.Number), gate.Gate.Number, (Func<double>)null, formatString: "{0:F2}"));
                        Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin U2 (dB)", gate.Gate.Number), gate.Gate.Number, (Func<double>)null, formatString: "{0:F2}"));
                        Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin U3 (dB)", gate.Gate.Number), gate.Gate.Number, (Func<double>)null, formatString: "{0:F2}"));
                        Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin U4 (dB)", gate.Gate.Number), gate.Gate.Number, (Func<double>)null, formatString: "{0:F2}"));
                        break;

                    case WirelessStandard.WLan_N:
                        Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin L5 (dB)", gate.Gate.Number), gate.Gate.Number, (Func<double>)null, formatString: "{0:F2}"));
                        Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin L4 (dB)", gate.Gate.Number), gate.Gate.Number, (Func<double>)null, formatString: "{0:F2}"));
                        Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin L3 (dB)", gate.Gate.Number), gate.Gate.Number, (Func<double>)null, formatString: "{0:F2}"));
                        Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin L2 (dB)", gate.Gate.Number), gate.Gate.Number, (Func<double>)null, formatString: "{0:F2}"));
                        Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin L1 (dB)", gate.Gate.Number), gate.Gate.Number, (Func<double>)null, formatString: "{0:F2}"));
                        Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin U1 (dB)", gate.Gate.Number), gate.Gate.Number, (Func<double>)null, formatString: "{0:F2}"));
                        Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin U2 (dB)", gate.Gate.Number), gate.Gate.Number, (Func<double>)null, formatString: "{0:F2}"));
                        Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin U3 (dB)", gate.Gate.Number), gate.Gate.Number, (Func<double>)null, formatString: "{0:F2}"));
                        Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin U4 (dB)", gate.Gate.Number), gate.Gate.Number, (Func<double>)null, formatString: "{0:F2}"));
                        Add(new GatedNumericResult(string.Format("Gate {0} Mask Margin U5 (dB)", gate.Gate.Number), gate.Gate.Number, (Func<double>)null, formatString: "{0:F2}"));
                    break;
                }
            }
        }

        /// <summary>
        /// Returns false when the number of displayed rows differs from the number of gate results.
        /// Otherwise every gate number in the result must already have a row according to
        /// ResultExistsForGate. With no rows and no gate results it returns true.
        /// </summary>
        private bool ResultMatchesDisplay(WlanTransmitSpectrumResult result)
        {
            bool match = true;
            if (NumericResults.Count != result.GateResults.Count)
            {
                match = false;
            }
            else
            {
                foreach (WlanTransmitSpectrumGateResult gateResult in result.GateResults)
                {
                    if (ResultExistsForGate(gateResult.GateNumber) == false)
                    {
                        match = false;
                        break;
                    }
                }
            }

            return match;
        }
        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only changes to Enabled are handled; every other property change is ignored.
            if (e.PropertyName == "Enabled")
            {
                // Writing back keeps the measurement's SpectralMaskEnabled in step with the
                // viewer.
                transmitterSpectrumMeasurement.SpectralMaskEnabled = Enabled;
                // Disabling leaves no rows. Enabling shows placeholders until the next refresh
                // brings measured rows.
                UpdatePlaceHolderResults();
            }
        }
        #endregion // Private Methods
    }
}
