/*
 * Builds the Bluetooth Low Energy modulation results and the limits dialog on top of the base
 * modulation view. AddResults picks limit getters by the segment's packet type and coding scheme,
 * then adds five results for long-range S=2 or seven results otherwise. One preset control,
 * created in the constructor, is passed to every limits window that OpenConfigureLimitsWindow
 * opens, and its visibility follows the selected limits node. Dispose detaches the preset handlers
 * once.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class BleModulationMeas : BluetoothModulationMeas
    {
        /// <summary>
        /// Created once and handed to every limits window; its Standard and Stable events write
        /// preset limits into this measurement.
        /// </summary>
        private BleModCharacteristicsLimitsPresetSetter limitsPreset;
        /// <summary>
        /// Assigned only on the tree-window path; opening the flat window leaves it unchanged.
        /// </summary>
        private BleModulationLTVM limitsTreeViewModel;
        /// <summary>
        /// Null while the flat window is in use, which keeps the preset control visible; otherwise
        /// it mirrors the tree's current selection.
        /// </summary>
        private ConfigLimitsStd selectedLimits;
        private Window limitConfigurationWindow;

        /// <summary>
        /// Makes Dispose idempotent, so the handlers are detached and base disposal runs at most
        /// once.
        /// </summary>
        private bool disposed = false;

        public BleModulationMeas(BleModulationMeasurement modulationMeasurement)
            : base(modulationMeasurement)
        {
            // Subscribing here rather than per dialog means the preset buttons act on this
            // measurement whichever window hosts them.
            limitsPreset = new BleModCharacteristicsLimitsPresetSetter();
            limitsPreset.PresetToStandardValues += HandlePresetToStandardValues;
            limitsPreset.PresetToStableValues += HandlePresetToStableValues;
        }
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Removes the constructor's subscriptions, since the preset control's event lists
                // would otherwise keep referencing this view.
                limitsPreset.PresetToStandardValues -= HandlePresetToStandardValues;
                limitsPreset.PresetToStableValues -= HandlePresetToStableValues;
                base.Dispose(disposing);
                disposed = true;
            }
        }

        protected override void AddResults()
        {
            BleModulationMeasurement modulationMeasurement = ModulationMeasurement as BleModulationMeasurement;
            BleSegment segment = modulationMeasurement.Segment as BleSegment;
            // Each getter is a lambda that reads the limit's Value when it is invoked, not when
            // AddResults runs, so later limit edits are picked up.
            Func<double> deltaF1AvgUpperLimit = null;
            Func<double> deltaF1AvgLowerLimit = null;
            Func<double> deltaF2AvgDeltaF1AvgLowerLimit = null;
            Func<double> deltaF2MaxLowerLimit = null;

            switch(segment.PacketType)
            {
                case BlePacketType.B1LE:
                // B1LE and any packet type not listed below fall through to the standard,
                // unprefixed limits.
                default:
                    deltaF1AvgUpperLimit = () => modulationMeasurement.DeltaF1AverageUpperLimit.Value;
                    deltaF1AvgLowerLimit = () => modulationMeasurement.DeltaF1AverageLowerLimit.Value;
                    deltaF2AvgDeltaF1AvgLowerLimit = () => modulationMeasurement.DeltaF2AverageDeltaF1AverageLowerLimit.Value;
                    deltaF2MaxLowerLimit = () => modulationMeasurement.DeltaF2MaxLowerLimit.Value;
                    break;
                // Example: a B2LE segment gets the four B2LE-prefixed limits in place of the
                // standard ones.
                case BlePacketType.B2LE:
                    deltaF1AvgUpperLimit = () => modulationMeasurement.B2LEDeltaF1AverageUpperLimit.Value;
                    deltaF1AvgLowerLimit = () => modulationMeasurement.B2LEDeltaF1AverageLowerLimit.Value;
                    deltaF2AvgDeltaF1AvgLowerLimit = () => modulationMeasurement.B2LEDeltaF2AverageDeltaF1AverageLowerLimit.Value;
                    deltaF2MaxLowerLimit = () => modulationMeasurement.B2LEDeltaF2MaxLowerLimit.Value;
                    break;
                case BlePacketType.BLR:
                    // According to Bluetooth Spec, for coding scheme S=2, the delta F1 Average Limit needs to be used for lower and upper limits
                    // for coding scheme S=8, there are no limits, but we still use the delta F1 Average limits. 
                    if (segment.BlrCodingScheme == BleLRCodingScheme.S2)
                    {
						deltaF1AvgUpperLimit = () => modulationMeasurement.BLRDeltaF1AverageUpperLimit.Value;
                        deltaF1AvgLowerLimit = () => modulationMeasurement.BLRDeltaF1AverageLowerLimit.Value;
                        // The S=2 result set below takes no delta F2 getters, so these are left
                        // null.
                        deltaF2AvgDeltaF1AvgLowerLimit = null;
                        deltaF2MaxLowerLimit = null;
                    }
                    else
                    {
                        // S=8 uses the long-range delta F1 Average limits, as the comment above describes.
                        deltaF1AvgUpperLimit = () => modulationMeasurement.BLRDeltaF1AverageUpperLimit.Value;
                        deltaF1AvgLowerLimit = () => modulationMeasurement.BLRDeltaF1AverageLowerLimit.Value;
                        // The delta F2 getters reuse the same limits as the B1LE case.
                        deltaF2AvgDeltaF1AvgLowerLimit = () => modulationMeasurement.DeltaF2AverageDeltaF1AverageLowerLimit.Value;
                        deltaF2MaxLowerLimit = () => modulationMeasurement.DeltaF2MaxLowerLimit.Value;
                    }
                    break;
            }
            // Same condition as the S=2 branch above; this path adds five results and returns,
            // skipping the seven-result set.
            if (segment.PacketType == BlePacketType.BLR && segment.BlrCodingScheme == BleLRCodingScheme.S2)
            {
                // Create results for Long Range LE Coded PHY with S=2
                Add(CreateDeltaF1AverageResult(
                    () => modulationMeasurement.BleModulationResult.DeltaF1Average,
                        deltaF1AvgUpperLimit,
                        deltaF1AvgLowerLimit,
                        () => modulationMeasurement.BleModulationResult.DeltaF1AverageUpperLimitPass,
                        () => modulationMeasurement.BleModulationResult.DeltaF1AverageLowerLimitPass));
                Add(CreateDeltaF1MaxResult(
                        () => modulationMeasurement.BleModulationResult.DeltaF1Max));
                Add(CreateDeltaF1LowestMaxResult(
                        () => modulationMeasurement.BleModulationResult.DeltaF2Max));
                // Both S=2 percentage results compare against BLRDeltaF1MaxLowerLimit, read
                // directly rather than through the getters chosen by the switch.
                Add(CreatePercentDeltaF1MaxResult(
                        () => modulationMeasurement.BleModulationResult.PctDeltaF2DeltaMaxGt115kHz,
                        () => modulationMeasurement.BLRDeltaF1MaxLowerLimit.Value,
                        () => modulationMeasurement.BleModulationResult.PctDeltaF2MaxGt115kHzLimitPass));
                Add(CreatePercentDeltaF1MaxOverAllPacketsResult(
                        () => modulationMeasurement.BleModulationResult.PctDeltaF2DeltaMaxGt115kHzOverAllPackets,
                        () => modulationMeasurement.BLRDeltaF1MaxLowerLimit.Value,
                        () => modulationMeasurement.BleModulationResult.PctDeltaF2MaxGt115kHzLimitPassOverAllPackets));
                return;
            }

            // Create results for other phy types or LE coded with coding scheme S=8
            Add(CreateDeltaF2AverageResult(
                    () => modulationMeasurement.BleModulationResult.DeltaF2Average));
            Add(CreateDeltaF2MaxResult(
                    () => modulationMeasurement.BleModulationResult.DeltaF2Max));
            Add(CreateDeltaF1AverageResult(
                    () => modulationMeasurement.BleModulationResult.DeltaF1Average,
                    deltaF1AvgUpperLimit,
                    deltaF1AvgLowerLimit,
                    () => modulationMeasurement.BleModulationResult.DeltaF1AverageUpperLimitPass,
                    () => modulationMeasurement.BleModulationResult.DeltaF1AverageLowerLimitPass));
            Add(CreateDeltaF1MaxResult(
                    () => modulationMeasurement.BleModulationResult.DeltaF1Max));
            Add(CreateDeltaF2DeltaF1AverageResult(
                    () => modulationMeasurement.BleModulationResult.DeltaF2DeltaF1Average,
                    deltaF2AvgDeltaF1AvgLowerLimit, 
                    () => modulationMeasurement.BleModulationResult.DeltaF2DeltaF1AverageLimitPass));
            Add(CreatePercentDeltaF2MaxResult(
                    () => modulationMeasurement.BleModulationResult.PctDeltaF2DeltaMaxGt115kHz,
                    deltaF2MaxLowerLimit,
                    () => modulationMeasurement.BleModulationResult.PctDeltaF2MaxGt115kHzLimitPass));
            // The per-packet and over-all-packets percentages share one lower-limit getter.
            Add(CreatePercentDeltaF2MaxOverAllPacketsResult(
                    () => modulationMeasurement.BleModulationResult.PctDeltaF2DeltaMaxGt115kHzOverAllPackets,
                    deltaF2MaxLowerLimit,
                    () => modulationMeasurement.BleModulationResult.PctDeltaF2MaxGt115kHzLimitPassOverAllPackets));
           }

        /// <summary>
        /// Uses the tree window over ModulationLimitsConfig when the 2LE or long-range option is
        /// on, else the flat window over MeasurementLimits.
        /// </summary>
        protected override void OpenConfigureLimitsWindow()
        {
            BleModulationMeasurement modulationMeasurement = ModulationMeasurement as BleModulationMeasurement;
            Mt8870xOptions options = modulationMeasurement.Segment.Mt8870xOptions;
            if (options.BluetoothLowEnergy2LEOn || options.BluetoothLowEnergyLongRangeOn)
            {
                limitsTreeViewModel = new BleModulationLTVM(modulationMeasurement.ModulationLimitsConfig, options.BluetoothLowEnergyLongRangeOn);
                limitConfigurationWindow = new LimitConfigurationTreeWindow(limitsTreeViewModel, limitsPreset);
                // Subscribed before SelectedLimits is read so later selection changes refresh the
                // preset control; the closing handler unsubscribes it.
                limitsTreeViewModel.PropertyChanged += SelectedLimitsChangedHandler;
                selectedLimits = limitsTreeViewModel.SelectedLimits;
            }
            else
            {
                // Null tells UpdateLimitsPresetControlVisibility that there is no tree selection,
                // so presets stay visible.
                selectedLimits = null;
                limitConfigurationWindow = new LimitConfigurationWindow(modulationMeasurement.MeasurementLimits, limitsPreset);
            }
            // The closing handler detaches itself and the tree subscription, so a reopened dialog
            // starts with fresh subscriptions.
            limitConfigurationWindow.Closing += LimitConfigurationWindowClosingHandler;
            // Run before the dialog opens so the initial visibility matches the starting
            // selection.
            UpdateLimitsPresetControlVisibility();

            OpenConfigurationDialog(limitConfigurationWindow);
        }
        private void SelectedLimitsChangedHandler(object sender, PropertyChangedEventArgs e)
        {
            // Other property changes are ignored; only a new selection can change preset
            // visibility.
            if (e.PropertyName == "SelectedLimits")
            {
                selectedLimits = limitsTreeViewModel.SelectedLimits;
                UpdateLimitsPresetControlVisibility();
            }
        }

        private void HandlePresetToStandardValues(object sender, RoutedEventArgs e)
        {
            BleModulationMeasurement modulationMeasurement = ModulationMeasurement as BleModulationMeasurement;
            // The preset is applied to the measurement's limits whichever window hosts the button.
            modulationMeasurement.PresetLimits(BleModulationCharacteristicsLimitPreset.Standard);
        }

        private void HandlePresetToStableValues(object sender, RoutedEventArgs e)
        {
            BleModulationMeasurement modulationMeasurement = ModulationMeasurement as BleModulationMeasurement;
            modulationMeasurement.PresetLimits(BleModulationCharacteristicsLimitPreset.Stable);
        }

        /// <summary>
        /// Example: a tree selection on a BLR packet node collapses the presets; any other node, or
        /// null for the flat window, shows them.
        /// </summary>
        private void UpdateLimitsPresetControlVisibility()
        {
            if (selectedLimits == null)
                limitsPreset.Visibility = Visibility.Visible;
            else if ((limitsTreeViewModel.SelectedLimits as ConfigLimitsStdBlePacketType).PacketType == BlePacketType.BLR)
                limitsPreset.Visibility = Visibility.Collapsed;
            else
                limitsPreset.Visibility = Visibility.Visible;
        }

        private void LimitConfigurationWindowClosingHandler(object sender, CancelEventArgs e)
        {
            // Null until a tree window has been opened; removing a handler that is not attached
            // has no effect, so a view model left from an earlier dialog causes no error.
            if (limitsTreeViewModel != null)
            {
                limitsTreeViewModel.PropertyChanged -= SelectedLimitsChangedHandler;
            }
            limitConfigurationWindow.Closing -= LimitConfigurationWindowClosingHandler;
        }

    }
}
