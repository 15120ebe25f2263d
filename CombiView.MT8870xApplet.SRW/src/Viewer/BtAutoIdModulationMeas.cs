/*
 * Builds the modulation result rows for a Bluetooth auto-identify measurement and manages its
 * limit-configuration window. The rows depend on the standard the segment currently reports
 * (BR/EDR, BLE or neither), and BLE rows also depend on packet type and long-range coding scheme.
 * Each value, limit and pass flag is passed as a delegate, so it reads the measurement's state
 * when invoked, not when the row is built. One preset control is created with the viewer and
 * reused by every limits window. Each time the window opens, a new view model is built, and the
 * control is shown only while the selected limits are BLE and not BLR.
 */
using System;
using System.Windows;
using System.ComponentModel;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using CVUI = Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using SrwUI = Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using System.Windows.Controls;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Adds automatic BR/EDR versus BLE selection to the base Bluetooth modulation viewer, plus BLE
    /// limit presets.
    /// </summary>
    public class BtAutoIdModulationMeas : BluetoothModulationMeas
    {
        #region fields

        /// <summary>
        /// Replaced each time the limits window is opened; the closing handler detaches from it but
        /// does not clear it.
        /// </summary>
        private Window limitConfigurationWindow;
        /// <summary>
        /// Rebuilt with each window; its PropertyChanged is subscribed only while that window is
        /// open.
        /// </summary>
        private SrwUI.BluetoothAutoIdModulationLTVM limitsTreeViewModel;
        /// <summary>
        /// Created once and handed to every limits window; its two preset events stay subscribed
        /// until Dispose.
        /// </summary>
        private SrwUI.BleModCharacteristicsLimitsPresetSetter limitsPreset;
        /// <summary>
        /// Last selection read from the view model; this is the only input to the preset control's
        /// visibility.
        /// </summary>
        private ConfigLimitsStd selectedLimits;
        /// <summary>
        /// Makes Dispose run its body once, so unsubscribing and base disposal are not repeated.
        /// </summary>
        private bool disposed;

        #endregion

        public BtAutoIdModulationMeas(BtAutoIdModulationMeasurement modulationMeasurement)
            : base(modulationMeasurement)
        {
            // Starts the viewer with the same enabled state as the measurement it shows.
            Enabled = modulationMeasurement.Enabled;

            limitsPreset = new SrwUI.BleModCharacteristicsLimitsPresetSetter();
            // Both handlers write to the BLE sub-measurement, whichever limits are selected in the
            // tree.
            limitsPreset.PresetToStandardValues += HandlePresetToStandardValues;
            limitsPreset.PresetToStableValues += HandlePresetToStableValues;
        }

        /// <summary>
        /// Detaches the preset handlers and disposes the base on the first call; later calls do
        /// nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                limitsPreset.PresetToStandardValues -= HandlePresetToStandardValues;
                limitsPreset.PresetToStableValues -= HandlePresetToStableValues;

                // Called whether disposing is true or false, but only on the first pass through
                // the guard.
                base.Dispose(disposing);

                disposed = true;
            }
        }

        protected override void AddResults()
        {
            // Requires the measurement to be a SegmentMeasurement; otherwise segment is null and
            // the next line throws.
            var segment = ModulationMeasurement as SegmentMeasurement;

            if(segment.Segment.CurrentStandard == WirelessStandard.Bluetooth)
            {
                AddBtBrEdrResults();
            }
            else if(segment.Segment.CurrentStandard ==  WirelessStandard.BluetoothLowEnergy)
            {
                AddBleResults();
            }
            else
            {
                // Any other standard still gets the same seven rows, but with no delegates, so
                // they have nothing to read.
                AddEmptyResults();
            }
        }

        protected override void OpenConfigureLimitsWindow()
        {
            var modMeasurement = ModulationMeasurement as BtAutoIdModulationMeasurement;
            // A measurement that is not a SegmentMeasurement fails here: null from the as-cast
            // throws on Segment, and any other type throws InvalidCastException.
            var options = ((SegmentMeasurement)modMeasurement).Segment.Mt8870xOptions;

            // The long-range option flag is passed so the tree can account for BLR limits.
            limitsTreeViewModel = new SrwUI.BluetoothAutoIdModulationLTVM(
                modMeasurement.ModulationLimitsConfig, options.BluetoothLowEnergyLongRangeOn);

            limitConfigurationWindow = new SrwUI.LimitConfigurationTreeWindow(limitsTreeViewModel, limitsPreset);

            // Lets later selection changes in the tree update the preset control; undone in the
            // closing handler.
            limitsTreeViewModel.PropertyChanged += SelectedLimitsChangedHandler;
            // Seeds the cache before the first visibility update, because PropertyChanged reports
            // only later changes.
            selectedLimits = limitsTreeViewModel.SelectedLimits;

            limitConfigurationWindow.Closing += LimitConfigurationWindowClosingHandler;
            // Sets visibility before the dialog opens, so the initial state matches the
            // preselected limits.
            UpdateLimitsPresetControlVisibility();
            OpenConfigurationDialog(limitConfigurationWindow);
        }

        /// <summary>
        /// Seven BR/EDR rows: measured values and pass flags come from BtModulationResult, and
        /// limits come from BtBrModulationMeasurement.
        /// </summary>
        private void AddBtBrEdrResults()
        {
            var modulationMeasurement = ModulationMeasurement as BtAutoIdModulationMeasurement;

            Add(CreateDeltaF2AverageResult(
                () => { return modulationMeasurement.BtModulationResult.DeltaF2Average; }));

            Add(CreateDeltaF2MaxResult(
                () => { return modulationMeasurement.BtModulationResult.DeltaF2Max; }));

            Add(CreateDeltaF1AverageResult(
                () => { return modulationMeasurement.BtModulationResult.DeltaF1Average; },
                () => { return modulationMeasurement.BtBrModulationMeasurement.DeltaF1AverageUpperLimit.Value; },
                () => { return modulationMeasurement.BtBrModulationMeasurement.DeltaF1AverageLowerLimit.Value; },
                () => { return modulationMeasurement.BtModulationResult.DeltaF1AverageUpperLimitPass; },
                () => { return modulationMeasurement.BtModulationResult.DeltaF1AverageLowerLimitPass; }));

            Add(CreateDeltaF1MaxResult(
                () => { return modulationMeasurement.BtModulationResult.DeltaF1Max; }));

            Add(CreateDeltaF2DeltaF1AverageResult(
                () => { return modulationMeasurement.BtModulationResult.DeltaF2DeltaF1Average; },
                () => { return modulationMeasurement.BtBrModulationMeasurement.DeltaF2AverageDeltaF1AverageLowerLimit.Value; },
                () => { return modulationMeasurement.BtModulationResult.DeltaF2DeltaF1AverageLimitPass; }));

            // This row and the next both use DeltaF2MaxLowerLimit, once per packet and once over
            // all packets.
            Add(CreatePercentDeltaF2MaxResult(
                () => { return modulationMeasurement.BtModulationResult.PctDeltaF2DeltaMaxGt115kHz; },
                () => { return modulationMeasurement.BtBrModulationMeasurement.DeltaF2MaxLowerLimit.Value; },
                () => { return modulationMeasurement.BtModulationResult.PctDeltaF2MaxGt115kHzLimitPass; }));

            Add(CreatePercentDeltaF2MaxOverAllPacketsResult(
                () => { return modulationMeasurement.BtModulationResult.PctDeltaF2DeltaMaxGt115kHzOverAllPackets; },
                () => { return modulationMeasurement.BtBrModulationMeasurement.DeltaF2MaxLowerLimit.Value; },
                () => { return modulationMeasurement.BtModulationResult.PctDeltaF2MaxGt115kHzOverAllPacketsLimitPass; }));
        }

        /// <summary>
        /// Limits are read from the auto-ID measurement itself, and values and pass flags from
        /// BleModulationResult.
        /// </summary>
        private void AddBleResults()
        {
            var modulationMeasurement = ModulationMeasurement as BtAutoIdModulationMeasurement;
            var segment = modulationMeasurement.Segment as BluetoothAutoIdentifySegment;
            Func<double> deltaF1AverageUpperLimit = null;
            Func<double> deltaF1AverageLowerLimit = null;
            Func<double> deltaF2AverageDeltaF1AverageLowerLimit = null;
            Func<double> deltaF2MaxLowerLimit = null;

            // Chooses the limit delegates; B1LE, B2LE and any packet type not listed share the
            // default branch.
            switch (segment.BlePacketType)
            {
                case BlePacketType.B2LE:
                case BlePacketType.B1LE:
                default:

                    deltaF1AverageUpperLimit = () => modulationMeasurement.DeltaF1AverageUpperLimit.Value;
                    deltaF1AverageLowerLimit = () => modulationMeasurement.DeltaF1AverageLowerLimit.Value;

                    deltaF2AverageDeltaF1AverageLowerLimit = () => modulationMeasurement.DeltaF2AverageDeltaF1AverageLowerLimit.Value;
                    deltaF2MaxLowerLimit = () => modulationMeasurement.DeltaF2MaxLowerLimit.Value;

                    break;

                // For BLR with S8 coding, only the ΔF1 average limits exist, and the two ΔF2-based
                // limits are left null.
                case BlePacketType.BLR:
                    if (segment.BlrCodingScheme == BleLRCodingScheme.S8)
                    {
                        deltaF1AverageUpperLimit = () => modulationMeasurement.DeltaF1AverageUpperLimit.Value;
                        deltaF1AverageLowerLimit = () => modulationMeasurement.DeltaF1AverageLowerLimit.Value;

                        deltaF2AverageDeltaF1AverageLowerLimit = null;
                        deltaF2MaxLowerLimit = null;
                    }
                    else
                    {
                        deltaF1AverageUpperLimit = () => modulationMeasurement.DeltaF1AverageUpperLimit.Value;
                        deltaF1AverageLowerLimit = () => modulationMeasurement.DeltaF1AverageLowerLimit.Value;

                        deltaF2AverageDeltaF1AverageLowerLimit = () => modulationMeasurement.DeltaF2AverageDeltaF1AverageLowerLimit.Value;
                        deltaF2MaxLowerLimit = () => modulationMeasurement.DeltaF2MaxLowerLimit.Value;
                    }

                    break;
            }

            // Must match the S8 test in the switch above, because this branch never uses the two
            // delegates left null there.
            if (segment.BlePacketType == BlePacketType.BLR && segment.BlrCodingScheme == BleLRCodingScheme.S8)
            {
                // The S8 set has five rows: ΔF1 average, ΔF1 max, lowest max and two percentage
                // rows.
                Add(CreateDeltaF1AverageResult(
                    () => { return modulationMeasurement.BleModulationResult.DeltaF1Average; },
                    deltaF1AverageUpperLimit, deltaF1AverageLowerLimit,
                    () => { return modulationMeasurement.BleModulationResult.DeltaF1AverageUpperLimitPass; },
                    () => { return modulationMeasurement.BleModulationResult.DeltaF1AverageLowerLimitPass; }));

                Add(CreateDeltaF1MaxResult(
                    () => { return modulationMeasurement.BleModulationResult.DeltaF1Max; }));

                // The lowest-max row takes its value from the result's DeltaF2Max field.
                Add(CreateDeltaF1LowestMaxResult(
                    () => { return modulationMeasurement.BleModulationResult.DeltaF2Max; }));

                // The percentage rows pair the result's PctDeltaF2… values and flags with the
                // measurement's DeltaF1MaxLowerLimit.
                Add(CreatePercentDeltaF1MaxResult(
                    () => { return modulationMeasurement.BleModulationResult.PctDeltaF2DeltaMaxGt115kHz; },
                    () => { return modulationMeasurement.DeltaF1MaxLowerLimit.Value; },
                    () => { return modulationMeasurement.BleModulationResult.PctDeltaF2MaxGt115kHzLimitPass; }));

                Add(CreatePercentDeltaF1MaxOverAllPacketsResult(
                    () => { return modulationMeasurement.BleModulationResult.PctDeltaF2DeltaMaxGt115kHzOverAllPackets; },
                    () => { return modulationMeasurement.DeltaF1MaxLowerLimit.Value; },
                    () => { return modulationMeasurement.BleModulationResult.PctDeltaF2MaxGt115kHzLimitPassOverAllPackets; }));

            }
            else
            {
                // LE 1M, LE 2M and BLR S2 get the same seven rows, in the same order, as BR/EDR.
                Add(CreateDeltaF2AverageResult(
                    () => { return modulationMeasurement.BleModulationResult.DeltaF2Average; }));

                Add(CreateDeltaF2MaxResult(
                    () => { return modulationMeasurement.BleModulationResult.DeltaF2Max; }));

                Add(CreateDeltaF1AverageResult(
                    () => { return modulationMeasurement.BleModulationResult.DeltaF1Average; },
                    deltaF1AverageUpperLimit, deltaF1AverageLowerLimit,
                    () => { return modulationMeasurement.BleModulationResult.DeltaF1AverageUpperLimitPass; },
                    () => { return modulationMeasurement.BleModulationResult.DeltaF1AverageLowerLimitPass; }));

                Add(CreateDeltaF1MaxResult(
                    () => { return modulationMeasurement.BleModulationResult.DeltaF1Max; }));

                Add(CreateDeltaF2DeltaF1AverageResult(
                    () => { return modulationMeasurement.BleModulationResult.DeltaF2DeltaF1Average; },
                    deltaF2AverageDeltaF1AverageLowerLimit,
                    () => { return modulationMeasurement.BleModulationResult.DeltaF2DeltaF1AverageLimitPass; }));

                Add(CreatePercentDeltaF2MaxResult(
                    () => { return modulationMeasurement.BleModulationResult.PctDeltaF2DeltaMaxGt115kHz; },
                    deltaF2MaxLowerLimit,
                    () => { return modulationMeasurement.BleModulationResult.PctDeltaF2MaxGt115kHzLimitPass; }));

                Add(CreatePercentDeltaF2MaxOverAllPacketsResult(
                    () => { return modulationMeasurement.BleModulationResult.PctDeltaF2DeltaMaxGt115kHzOverAllPackets; },
                    deltaF2MaxLowerLimit,
                    () => { return modulationMeasurement.BleModulationResult.PctDeltaF2MaxGt115kHzLimitPassOverAllPackets; }));
            }
        }

        /// <summary>
        /// Used when the standard is neither Bluetooth variant; all delegates are null, so no value
        /// or limit can be read.
        /// </summary>
        private void AddEmptyResults()
        {
            Add(CreateDeltaF2AverageResult(null));
            Add(CreateDeltaF2MaxResult(null));
            Add(CreateDeltaF1AverageResult(null, null, null, null, null));
            Add(CreateDeltaF1MaxResult(null));
            Add(CreateDeltaF2DeltaF1AverageResult(null, null, null));
            Add(CreatePercentDeltaF2MaxResult(null, null, null));
            Add(CreatePercentDeltaF2MaxOverAllPacketsResult(null, null, null));
        }

        /// <summary>
        /// Resets the BLE sub-measurement's limits to the Standard preset; it requires
        /// BleModulationMeasurement to be that type, or the call throws.
        /// </summary>
        private void HandlePresetToStandardValues(object sender, RoutedEventArgs e)
        {
            var modulationMeasurement = ModulationMeasurement as BtAutoIdModulationMeasurement;
            var bleMeasurement = modulationMeasurement.BleModulationMeasurement as BleModulationMeasurement;
            bleMeasurement.PresetLimits(BleModulationCharacteristicsLimitPreset.Standard);
        }

        /// <summary>
        /// Same as the Standard handler, but applies the Stable preset.
        /// </summary>
        private void HandlePresetToStableValues(object sender, RoutedEventArgs e)
        {
            var modulationMeasurement = ModulationMeasurement as BtAutoIdModulationMeasurement;
            var bleMeasurement = modulationMeasurement.BleModulationMeasurement as BleModulationMeasurement;
            bleMeasurement.PresetLimits(BleModulationCharacteristicsLimitPreset.Stable);
        }

        private void SelectedLimitsChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // Filters on the property name string, so other property changes on the view model are
            // ignored.
            if (e.PropertyName == "SelectedLimits")
            {
                selectedLimits = limitsTreeViewModel.SelectedLimits;
                UpdateLimitsPresetControlVisibility();
            }
        }

        /// <summary>
        /// Examples: BLE with B1LE shows the control; BLE with BLR hides it; BR/EDR limits hide it;
        /// no selection hides it.
        /// </summary>
        private void UpdateLimitsPresetControlVisibility()
        {
            if (selectedLimits == null)
            {
                limitsPreset.Visibility = Visibility.Collapsed;
            }
            else if (selectedLimits.WirelessStandard == WirelessStandard.BluetoothLowEnergy
                && (selectedLimits as ConfigLimitsStdBlePacketType).PacketType != BlePacketType.BLR)
            {
                limitsPreset.Visibility = Visibility.Visible;
            }
            else
            {
                limitsPreset.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Detaches both handlers, so the closed window and its view model no longer call back into
        /// this viewer.
        /// </summary>
        private void LimitConfigurationWindowClosingHandler(object sender, CancelEventArgs e)
        {
            // Guards against a null view model; the window field itself is used unchecked below.
            if (limitsTreeViewModel != null)
            {
                limitsTreeViewModel.PropertyChanged -= SelectedLimitsChangedHandler;
            }

            limitConfigurationWindow.Closing -= LimitConfigurationWindowClosingHandler;
        }
    }
}
