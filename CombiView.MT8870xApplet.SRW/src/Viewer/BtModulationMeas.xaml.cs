/*
 * Shows Bluetooth basic-rate modulation results as a list of numeric rows, each built from
 * delegates that read the measurement's results and limits when they are evaluated. The
 * constructor captures the current thread's dispatcher and builds the first set of rows.
 * UpdateNumericResults rebuilds the rows on that dispatcher before handing off to the base class,
 * and a change of Enabled rebuilds them too. Every getter first checks that the segment is a
 * BtBrEdrSegment and that its mode or payload type fits the quantity; otherwise it returns NaN, or
 * null for a pass function. The limits command opens a modal window over the measurement's limits.
 */
using System;
using System.ComponentModel;
using System.Windows.Threading;

using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Display of Bluetooth modulation test results.
    /// </summary>
    public partial class BtBrModulationMeas : BaseSegmentMeasurement
    {
        /// <summary>
        /// The same object is handed to the base constructor. Getters read its Segment,
        /// BtModulationResult and limit properties at call time, not when the rows are built.
        /// </summary>
        private BtBrModulationMeasurement modulationMeasurement;
        /// <summary>
        /// Dispatcher of the thread that ran the constructor. UpdateNumericResults uses it so the
        /// rows are rebuilt on that thread, whichever thread calls it.
        /// </summary>
        private Dispatcher dispatcher;

        /// <summary>
        /// Passed as the scale argument of the four kHz rows. The ratio row and the percentage row
        /// pass 1.0 instead.
        /// </summary>
        private const double resultScaleFactor = 0.001;
         /// <summary>
         /// Initializes a new instance of the BtModulationMeas class.
         /// </summary>
         /// <param name="modulationMeasurement">Bluetooth modulation measurement.</param>
        public BtBrModulationMeas(BtBrModulationMeasurement modulationMeasurement)
            : base ("Modulation Characteristics", modulationMeasurement)
        {
            this.modulationMeasurement = modulationMeasurement;
            // Together with the command below, this makes limit configuration available for this
            // viewer.
            HasLimits = true;
            LimitsConfigurationCommand = new ConfigurationCommand(delegate { OpenConfigureLimitsWindow(); });
            // Subscribing here lets a change of Enabled rebuild the rows. Other property changes
            // are ignored by the handler.
            PropertyChanged += ViewerPropertyChanged;

            // This must be captured before any rebuild, because UpdateNumericResults depends on
            // it.
            dispatcher = Dispatcher.CurrentDispatcher;
            // With Enabled false, the list is only cleared and stays empty.
            UpdateResults();
        }

        protected override void UpdateNumericResults()
        {
            // Invoke is synchronous at Send priority, so the rows are fully rebuilt before the
            // base update runs on them.
            dispatcher.Invoke(DispatcherPriority.Send, new Action(delegate { UpdateResults(); }));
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
            // Clearing first keeps repeated rebuilds from adding duplicate rows. When disabled,
            // the list stays empty.
            ClearNumericResults();
            if (Enabled)
            {
                AddResults();
            }
        }

        private  void AddResults()
        {
            // Rows with null limit and pass arguments show a value only and get no limit check.
            Add(new BaseNumericResult("Δ F2 Average (kHz)", delegate { return GetDeltaF2AverageResult(); }, resultScaleFactor, null, null, null, null, "{0:F3}"));

            Add(new BaseNumericResult("Δ F2 Maximum (kHz)", delegate { return GetDeltaF2MaxResult(); }, resultScaleFactor, null, null, null, null, "{0:F3}"));

            // The value and limit delegates are evaluated later, but both pass-function getters
            // are called now. Their result is fixed by the segment's mode and payload type at
            // build time. If these later change, the rows must be rebuilt or the pass check stays
            // as it was.
            Add(new BaseNumericResult("Δ F1 Average (kHz)", delegate { return GetDeltaF1AverageResult(); }, resultScaleFactor,
                delegate { return GetDeltaF1AverageUpperLimit(); }, delegate { return GetDeltaF1AverageLowerLimit(); },
                GetDeltaF1AverageUpperLimitPassFunction(),  GetDeltaF1AverageLowerLimitPassFunction(), "{0:F3}"));

            Add(new BaseNumericResult("Δ F1 Maximum (kHz)", delegate { return GetDeltaF1MaxResult(); }, resultScaleFactor, null, null, null, null, "{0:F3}"));

            // This row has a lower limit only, no upper one, and is shown with two decimals. It
            // takes the ratio and its limit without scaling.
            Add(new BaseNumericResult("Δ F2 Average/Δ F1 Average (Hz)", delegate { return GetDeltaF2DeltaF1AverageResult(); }, 1.0,
                null, delegate { return GetDeltaF2DeltaF1AverageLowerLimit(); },
                 null, GetDeltaF2DeltaF1AverageResultLimitPassFunction(), "{0:F2}"));

            // The percentage is checked against the ΔF2 maximum lower limit. It uses the same
            // Speed-or-AaHex condition as the ΔF2 values.
            Add(new BaseNumericResult("% Δ F2 Maximum > Δ F2 Maximum Limit (%)", delegate { return GetPctDeltaF2DeltaMaxGt115kHzResult(); }, 1.0,
                null, delegate { return GetDeltaF2MaxLowerLimit(); },
                null, GetPctDeltaF2DeltaMaxGt115kHzLimitPassFunction(), "{0:F2}"));
        }

        private double GetDeltaF2AverageResult()
        {
            // Any segment that is not a BtBrEdrSegment yields NaN. ΔF2 values apply in Speed mode or
            // with the AaHex payload type. ΔF1 values apply in Speed mode or with F0Hex.
            if (modulationMeasurement.Segment is BtBrEdrSegment)
            {
                BtBrEdrSegment segment = modulationMeasurement.Segment as BtBrEdrSegment;

                // Example: Mode not Speed with PayloadType F0Hex gives NaN here, while the ΔF1
                // getters return values for the same segment.
                if ((segment.Mode == SRWireless.Common.BluetoothMode.Speed) || (segment.PayloadType == SRWireless.Common.BluetoothPayloadType.AaHex))
                {
                    return modulationMeasurement.BtModulationResult.DeltaF2Average;
                }
            }

            return Double.NaN;
        }

        private double GetDeltaF2MaxResult()
        {
            if (modulationMeasurement.Segment is BtBrEdrSegment)
            {
                BtBrEdrSegment segment = modulationMeasurement.Segment as BtBrEdrSegment;

                if ((segment.Mode == SRWireless.Common.BluetoothMode.Speed) || (segment.PayloadType == SRWireless.Common.BluetoothPayloadType.AaHex))
                {
                    // Read fresh from the current result each time the row's delegate runs.
                    return modulationMeasurement.BtModulationResult.DeltaF2Max;
                }
            }

            return Double.NaN;
        }

        private double GetDeltaF1AverageResult()
        {
            if (modulationMeasurement.Segment is BtBrEdrSegment)
            {
                BtBrEdrSegment segment = modulationMeasurement.Segment as BtBrEdrSegment;

                // This uses F0Hex, not AaHex as the ΔF2 getters do. The limit and pass getters
                // below must keep the same condition as this result.
                if ((segment.Mode == SRWireless.Common.BluetoothMode.Speed) || (segment.PayloadType == SRWireless.Common.BluetoothPayloadType.F0Hex))
                {
                    return modulationMeasurement.BtModulationResult.DeltaF1Average;
                }
            }

            return Double.NaN;
        }

        /// <summary>
        /// Limits come from the measurement's own limit properties, not from BtModulationResult.
        /// They use the same condition as the ΔF1 result they bound.
        /// </summary>
        private double GetDeltaF1AverageUpperLimit()
        {
            if (modulationMeasurement.Segment is BtBrEdrSegment)
            {
                BtBrEdrSegment segment = modulationMeasurement.Segment as BtBrEdrSegment;

                if ((segment.Mode == SRWireless.Common.BluetoothMode.Speed) || (segment.PayloadType == SRWireless.Common.BluetoothPayloadType.F0Hex))
                {
                    return modulationMeasurement.DeltaF1AverageUpperLimit.Value;
                }
            }

            return Double.NaN;
        }

        private double GetDeltaF1AverageLowerLimit()
        {
            if (modulationMeasurement.Segment is BtBrEdrSegment)
            {
                BtBrEdrSegment segment = modulationMeasurement.Segment as BtBrEdrSegment;

                if ((segment.Mode == SRWireless.Common.BluetoothMode.Speed) || (segment.PayloadType == SRWireless.Common.BluetoothPayloadType.F0Hex))
                {
                    return modulationMeasurement.DeltaF1AverageLowerLimit.Value;
                }
            }

            return Double.NaN;
        }

        /// <summary>
        /// Returning null instead of a delegate leaves the row without an upper-limit pass check.
        /// The condition is tested once, when the rows are built.
        /// </summary>
        private Func<bool> GetDeltaF1AverageUpperLimitPassFunction()
        {
            if (modulationMeasurement.Segment is BtBrEdrSegment)
            {
                BtBrEdrSegment segment = modulationMeasurement.Segment as BtBrEdrSegment;

                if ((segment.Mode == SRWireless.Common.BluetoothMode.Speed) || (segment.PayloadType == SRWireless.Common.BluetoothPayloadType.F0Hex))
                {
                    // The delegate reads BtModulationResult whenever it runs, so the pass state
                    // follows the latest result and not the one at build time.
                    return delegate { return modulationMeasurement.BtModulationResult.DeltaF1AverageUpperLimitPass; };
                }
            }

            return null;
        }

        /// <summary>
        /// Mirrors the upper-limit version and also returns null when the condition fails.
        /// </summary>
        private Func<bool> GetDeltaF1AverageLowerLimitPassFunction()
        {
            if (modulationMeasurement.Segment is BtBrEdrSegment)
            {
                BtBrEdrSegment segment = modulationMeasurement.Segment as BtBrEdrSegment;

                if ((segment.Mode == SRWireless.Common.BluetoothMode.Speed) || (segment.PayloadType == SRWireless.Common.BluetoothPayloadType.F0Hex))
                {
                    return delegate { return modulationMeasurement.BtModulationResult.DeltaF1AverageLowerLimitPass; };
                }
            }

            return null;
        }

        private double GetDeltaF1MaxResult()
        {
            if (modulationMeasurement.Segment is BtBrEdrSegment)
            {
                BtBrEdrSegment segment = modulationMeasurement.Segment as BtBrEdrSegment;

                if ((segment.Mode == SRWireless.Common.BluetoothMode.Speed) || (segment.PayloadType == SRWireless.Common.BluetoothPayloadType.F0Hex))
                {
                    return modulationMeasurement.BtModulationResult.DeltaF1Max;
                }
            }

            return Double.NaN;
        }

        private double GetDeltaF2DeltaF1AverageResult()
        {
            if (modulationMeasurement.Segment is BtBrEdrSegment)
            {
                BtBrEdrSegment segment = modulationMeasurement.Segment as BtBrEdrSegment;

                // The ratio applies only in Speed mode, whatever the payload type.
                if (segment.Mode == SRWireless.Common.BluetoothMode.Speed)
                {
                    return modulationMeasurement.BtModulationResult.DeltaF2DeltaF1Average;
                }
            }

            return Double.NaN;
        }

        /// <summary>
        /// Only Speed mode yields a limit, matching the ratio result above. Any other mode gives
        /// NaN.
        /// </summary>
        private double GetDeltaF2DeltaF1AverageLowerLimit()
        {
            if (modulationMeasurement.Segment is BtBrEdrSegment)
            {
                BtBrEdrSegment segment = modulationMeasurement.Segment as BtBrEdrSegment;

                if (segment.Mode == SRWireless.Common.BluetoothMode.Speed)
                {
                    return modulationMeasurement.DeltaF2AverageDeltaF1AverageLowerLimit.Value;
                }
            }

            return Double.NaN;
        }

        /// <summary>
        /// A null return leaves the ratio row without a pass check, and this is decided at build
        /// time.
        /// </summary>
        private Func<bool> GetDeltaF2DeltaF1AverageResultLimitPassFunction()
        {
            if (modulationMeasurement.Segment is BtBrEdrSegment)
            {
                BtBrEdrSegment segment = modulationMeasurement.Segment as BtBrEdrSegment;

                if (segment.Mode == SRWireless.Common.BluetoothMode.Speed)
                {
                    return delegate { return modulationMeasurement.BtModulationResult.DeltaF2DeltaF1AverageLimitPass; };
                }
            }

            return null;
        }

        private double GetPctDeltaF2DeltaMaxGt115kHzResult()
        {
            if (modulationMeasurement.Segment is BtBrEdrSegment)
            {
                BtBrEdrSegment segment = modulationMeasurement.Segment as BtBrEdrSegment;

                if ((segment.Mode == SRWireless.Common.BluetoothMode.Speed) || (segment.PayloadType == SRWireless.Common.BluetoothPayloadType.AaHex))
                {
                    return modulationMeasurement.BtModulationResult.PctDeltaF2DeltaMaxGt115kHz;
                }
            }

            return Double.NaN;
        }

        /// <summary>
        /// This lower limit is used for the percentage row, so the percentage row's condition is
        /// repeated here.
        /// </summary>
        private double GetDeltaF2MaxLowerLimit()
        {
            if (modulationMeasurement.Segment is BtBrEdrSegment)
            {
                BtBrEdrSegment segment = modulationMeasurement.Segment as BtBrEdrSegment;

                if ((segment.Mode == SRWireless.Common.BluetoothMode.Speed) || (segment.PayloadType == SRWireless.Common.BluetoothPayloadType.AaHex))
                {
                    return modulationMeasurement.DeltaF2MaxLowerLimit.Value;
                }
            }

            return Double.NaN;
        }

        /// <summary>
        /// The condition is evaluated when the rows are built. The returned delegate reads the pass
        /// flag on each call.
        /// </summary>
        private Func<bool> GetPctDeltaF2DeltaMaxGt115kHzLimitPassFunction()
        {
            if (modulationMeasurement.Segment is BtBrEdrSegment)
            {
                BtBrEdrSegment segment = modulationMeasurement.Segment as BtBrEdrSegment;

                if ((segment.Mode == SRWireless.Common.BluetoothMode.Speed) || (segment.PayloadType == SRWireless.Common.BluetoothPayloadType.AaHex))
                {
                    return delegate { return modulationMeasurement.BtModulationResult.PctDeltaF2MaxGt115kHzLimitPass; };
                }
            }

            return null;
        }

        private void OpenConfigureLimitsWindow()
        {
            // The window receives the measurement's MeasurementLimits object. ShowDialog blocks
            // until the window is closed, and this method does not rebuild the rows afterwards.
            UI.LimitConfigurationWindow limitConfigurationWindow = new UI.LimitConfigurationWindow(modulationMeasurement.MeasurementLimits);
            limitConfigurationWindow.ShowDialog();
        }
    }
}
