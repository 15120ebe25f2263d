/*
 * Displays a Bluetooth frequency range measurement as a power-versus-frequency spectrum, with a
 * threshold line, two vertical frequency limit lines, two markers and a drop-down results panel.
 * At construction the x axis is centred on the segment frequency with a 10 MHz width. It is
 * re-centred whenever a result reports a different centre frequency or bandwidth. Measurement
 * results arrive through PropertyChanged and are marshalled onto the dispatcher captured in the
 * constructor, which then updates the trace, the results panel and the limit lines. Limit lines
 * are also redrawn when the graph size changes, because their end points depend on the current
 * frequency span and y range.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
   
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.CombiView.Data;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class BtFrequencyRangeMeas : BaseSegmentMeasurementWithScalableGraph
    {
        #region Fields
        /// <summary>
        /// Results report frequencies and limits in Hz while the axis is in MHz; for example
        /// 2.402e9 Hz × 1e-6 = 2402 MHz.
        /// </summary>
        private const double ConvertHzToMHz = 1e-6;
        private const double InitialFrequency = 0.0;
        /// <summary>
        /// Span used at construction, before any result has reported its own bandwidth. InitialxMin
        /// and InitialxMax only seed the base graph and are replaced in the constructor by a range
        /// centred on the segment frequency.
        /// </summary>
        private const double InitialBandwidth = 10.0;
        private const double InitialxMin = -5.0;
        private const double InitialxMax = 5.0;
        /// <summary>
        /// Bounds for the y scale per division in dB; the minimum is also reused as the last base
        /// argument, the x-axis minimum scale.
        /// </summary>
        private const double MinimumScalePerDivision = 0.10;
        private const double MaximumScalePerDivision = 50.00;
        /// <summary>
        /// Allowed range of the reference level in dBm.
        /// </summary>
        private const double MinimumReferenceValue = -200.00;
        private const double MaximumReferenceValue = 100.00;
        private const GraphReferenceLinePosition InitialReferenceLinePosition = GraphReferenceLinePosition.Top;

        /// <summary>
        /// Current centre and span in MHz, compared against each result to decide whether the axis
        /// must be rebuilt.
        /// </summary>
        private double frequencyMHz;
        private double bandwidthMHz;
        private BtFrequencyRangeMeasurement frequencyRangeMeasurement;
        private BtFrequencyRangeDropDownResults frequencyRangeDropDownResult;
        private Dispatcher dispatcher;
        private DataTrace trace;
        private LimitLine limitThreshold;
        private LimitLine limitLower;
        private LimitLine limitUpper;
        private MarkerInfo marker1Info;
        private MarkerInfo marker2Info;
        /// <summary>
        /// True until the first non-empty result has been drawn, at which point the markers are
        /// moved to their default positions once.
        /// </summary>
        private bool firstTraceUpdate;
        /// <summary>
        /// Full x span in MHz, kept equal to frequencyMHz ± bandwidthMHz / 2. The trace points and
        /// the threshold line are laid out across it.
        /// </summary>
        private double minimumFrequency;
        private double maximumFrequency;
        private bool disposed = false;

        private static readonly double InitialyScalePerDivision = 10.0;
        private static readonly double InitialyReferenceValue = 10.0;
        private static readonly double InitialyMax = InitialyReferenceValue;
        /// <summary>
        /// The top of the y axis sits at the reference value, and the bottom lies one scale step
        /// lower for each gap between tick marks: reference − scale × (NumberOfTickMarks − 1).
        /// </summary>
        private static readonly double InitialyMin = InitialyMax - InitialyScalePerDivision * (ScalableTickMark.NumberOfTickMarks - 1);
        #endregion

        #region Constructors
        public BtFrequencyRangeMeas(BtFrequencyRangeMeasurement frequencyRangeMeasurement)
            : base("Frequency Range",
                frequencyRangeMeasurement,
                new GraphSize(new Point(InitialxMin, InitialyMin),
                    new Point(InitialxMax, InitialyMax)),
                "Power (dBm)",
                true,
                InitialyScalePerDivision,
                "dB",
                MinimumScalePerDivision,
                MaximumScalePerDivision,
                InitialyReferenceValue,
                "dBm",
                MinimumReferenceValue,
                MaximumReferenceValue,
                InitialReferenceLinePosition,
                true,
                "Frequency (MHz)",
                InitialxMin,
                InitialxMax,
                MinimumScalePerDivision)
        {
            this.HasLimits = true;
            // The command opens the limit configuration window on this measurement's limits.
            this.LimitsConfigurationCommand = new ConfigurationCommand(() => this.OpenConfigureLimitsWindow());

            this.frequencyRangeMeasurement = frequencyRangeMeasurement;
            this.frequencyRangeMeasurement.PropertyChanged += this.SegmentMeasurementPropertyChanged;
            // The viewer listens to its own property changes so it can forward Enabled to the
            // measurement and redraw the limits after graph resizes.
            this.PropertyChanged += this.ViewerPropertyChanged;
        
            // Captures the dispatcher of the constructing thread; later results are applied
            // through it, whatever thread raises them.
            this.dispatcher = Dispatcher.CurrentDispatcher;
            
            this.frequencyMHz = this.frequencyRangeMeasurement.Segment.FrequencyMHz;
            this.bandwidthMHz = InitialBandwidth;

            // Frequency Range minimum, maximum.
            this.minimumFrequency = this.frequencyMHz - this.bandwidthMHz / 2.0;
            this.maximumFrequency = this.frequencyMHz + this.bandwidthMHz / 2.0;

            // Example: a segment at 2402 MHz with the initial 10 MHz span gives an axis and an
            // allowed x range of 2397 to 2407 MHz.
            this.XMin = this.minimumFrequency;
            this.XMax = this.maximumFrequency;
            this.MinimumXValue = this.minimumFrequency;
            this.MaximumXValue = this.maximumFrequency;

            // The graph size is rebuilt from the new x range and the y range already set by the
            // base constructor. Axes and markers are created afterwards, so they use this range.
            this.GraphSize = new GraphSize(new Point(this.XMin, this.YMin), new Point(this.XMax, this.YMax));
            this.CreateAxes();
            this.CreateMarkers();
            this.CreateResultDropDown();

            this.firstTraceUpdate = true;

            this.trace = new DataTrace("Frequency Range", "Frequency", "MHz", "Power", "dBm", "LinePlot");
            this.TraceCollection.Add(this.trace);

            // Limit lines start as zero-length placeholders and get real end points from
            // UpdateLimit once the graph resizes or a result arrives.
            this.limitThreshold = new LimitLine("limitThreshold", new Point(0.0, 0.0), new Point(0.0, 0.0));
            this.limitLower = new LimitLine("limitLower", new Point(0.0, 0.0), new Point(0.0, 0.0));
            this.limitUpper = new LimitLine("limitUpper", new Point(0.0, 0.0), new Point(0.0, 0.0));
            this.LimitCollection.Add(this.limitThreshold);
            this.LimitCollection.Add(this.limitLower);
            this.LimitCollection.Add(this.limitUpper);
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// The disposed flag makes repeated calls do nothing. Unsubscribing removes the
        /// measurement's reference to this viewer held through its event handler.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                this.frequencyRangeMeasurement.PropertyChanged -= this.SegmentMeasurementPropertyChanged;
                this.PropertyChanged -= this.ViewerPropertyChanged;
                base.Dispose(disposing);
                disposed = true;
            }
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// The threshold is a horizontal line at powerThreshold dBm across the full frequency span.
        /// The lower and upper limits are vertical lines at the given MHz frequencies, spanning the
        /// whole current y range. All three must therefore be redrawn whenever that span or range
        /// changes.
        /// </summary>
        private void UpdateLimit(double powerThreshold, double lowerFreqencyLimit, double upperFreqencyLimit)
        {
            this.limitThreshold.Start = new Point(this.minimumFrequency, powerThreshold);
            this.limitThreshold.Stop = new Point(this.maximumFrequency, powerThreshold);

            // Lower, Upper Limit.
            this.limitLower.Start = new Point(lowerFreqencyLimit, YMin);
            this.limitLower.Stop = new Point(lowerFreqencyLimit, YMax);

            this.limitUpper.Start = new Point(upperFreqencyLimit, YMin);
            this.limitUpper.Stop = new Point(upperFreqencyLimit, YMax);
        }

        private void CreateResultDropDown()
        {
            this.frequencyRangeDropDownResult = new BtFrequencyRangeDropDownResults();
            this.DropDownPanelCollection.Add(this.frequencyRangeDropDownResult);
        }

        private void CreateMarkers()
        {
            this.marker1Info = new MarkerInfo();
            this.marker1Info.UnitsX = "MHz";
            this.marker1Info.UnitsY = "dBm";
            this.marker1Info.PositionFormat = "{0:F2} {1}";
            this.marker1Info.ValueFormat = "{0:F2} {1}";
            this.MarkerCollection.Add(this.marker1Info);
            this.marker2Info = new MarkerInfo();
            this.marker2Info.UnitsX = "MHz";
            this.marker2Info.UnitsY = "dBm";
            this.marker2Info.PositionFormat = "{0:F2} {1}";
            this.marker2Info.ValueFormat = "{0:F2} {1}";
            this.MarkerCollection.Add(marker2Info);
            SetDefaultMarkerPositions();
        }

        /// <summary>
        /// Markers sit at one third and two thirds of the visible x span; for 2397 to 2407 MHz that
        /// is about 2400.33 and 2403.67 MHz.
        /// </summary>
        private void SetDefaultMarkerPositions()
        {
            this.SetMarker1DefaultPosition();
            this.SetMarker2DefaultPosition();
        }

        private void SetMarker1DefaultPosition()
        {
            this.marker1Info.Position = ((XMax - XMin) / 3.0) + XMin;
        }

        private void SetMarker2DefaultPosition()
        {
            this.marker2Info.Position = (((XMax - XMin) / 3.0) * 2.0) + XMin;
        }

        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Enabling or disabling the viewer is mirrored onto the measurement.
            if (e.PropertyName == "Enabled")
            {
                this.frequencyRangeMeasurement.Enabled = this.Enabled;
            }
            else if (e.PropertyName == "GraphSize")
            {
                // limit check.
                if (this.frequencyRangeMeasurement != null && this.limitThreshold != null)
                {
                    // If the constructor's GraphSize assignment raises this event, it arrives
                    // before the limit lines exist, and the null check skips it. The measurement
                    // limits are in Hz and are converted to MHz here.
                    this.UpdateLimit(this.frequencyRangeMeasurement.Threshold, 
                        this.frequencyRangeMeasurement.FrequencyRangeLimits.LowerLimit * ConvertHzToMHz, 
                        this.frequencyRangeMeasurement.FrequencyRangeLimits.UpperLimit * ConvertHzToMHz);
                }

            }
        }

        private void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "FrequencyRangeResult")
            {
                // Invoke with Send priority runs the update synchronously on the captured
                // dispatcher, so the thread that raised the change waits until the trace has been
                // redrawn.
                this.dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
                {
                    this.UpdateTrace(this.frequencyRangeMeasurement.FrequencyRangeResult);
                }));
            }
        }

        private void UpdateTrace(SRWireless.Common.BtFrequencyRangeResult frequencyRangeResult)
        {
            // A null result, or one with no points, clears the trace and leaves the axis, results
            // panel, limits and markers unchanged.
            if (frequencyRangeResult != null && frequencyRangeResult.NumberOfPoints > 0)
            {
                // Hz To MHz.
                double spectrumBandwidthMHz = frequencyRangeResult.SpectrumBandwidth * ConvertHzToMHz;
                double centreFrequencyMHz = frequencyRangeResult.CentreFrequency * ConvertHzToMHz;

                // The comparison is exact, so any change in the reported centre or span rebuilds
                // the axis. A zoomed view is restored to full view before the new range is
                // applied.
                if (this.frequencyMHz != centreFrequencyMHz || this.bandwidthMHz != spectrumBandwidthMHz)
                {
                    if (this.IsZoomed)
                    {
                        this.RestoreFullView();
                    }

                    this.frequencyMHz = centreFrequencyMHz;
                    this.bandwidthMHz = spectrumBandwidthMHz;
                    this.minimumFrequency = this.frequencyMHz - this.bandwidthMHz / 2.0;
                    this.maximumFrequency = this.frequencyMHz + this.bandwidthMHz / 2.0;

                    this.XMin = this.minimumFrequency;
                    this.XMax = this.maximumFrequency;
                    this.MinimumXValue = this.XMin;
                    this.MaximumXValue = this.XMax;

                    // Update graph size automatically.
                    this.ReSize();
                }

                // Draw Graph!.            
                List<Point> pointCollection = new List<Point>();
                // Points are spread evenly from minimumFrequency to maximumFrequency, with the
                // last point on the upper edge. For 101 points over 2397 to 2407 MHz the step is
                // 10 / 100 = 0.1 MHz. Power must hold at least NumberOfPoints values.
                double currentFrequency = minimumFrequency;
                double stepFrequency = ((maximumFrequency - minimumFrequency) / (frequencyRangeResult.NumberOfPoints - 1));

                for (int i = 0; i < frequencyRangeResult.NumberOfPoints; ++i)
                {
                    double power = frequencyRangeResult.Power[i];
                    pointCollection.Add(new Point(currentFrequency, power));

                    currentFrequency += stepFrequency;
                }

                this.trace.Replace(pointCollection);

                // Update results
                this.frequencyRangeDropDownResult.UpdateResults(frequencyRangeResult);

                // limits.
                this.UpdateLimit(this.frequencyRangeMeasurement.Threshold, 
                    this.frequencyRangeMeasurement.FrequencyRangeLimits.LowerLimit * ConvertHzToMHz, 
                    this.frequencyRangeMeasurement.FrequencyRangeLimits.UpperLimit * ConvertHzToMHz);

                // Done once, after the first non-empty result has fixed the real x range, so the
                // markers land inside it. Later results leave marker positions unchanged.
                if (this.firstTraceUpdate)
                {
                    this.SetDefaultMarkerPositions();
                    this.firstTraceUpdate = false;
                }
            }
            else
            {
                this.trace.Clear();
            }
        }

        /// <summary>
        /// Opens the limit dialog on the measurement's MeasurementLimits, using the base class's
        /// configuration dialog handling.
        /// </summary>
        private void OpenConfigureLimitsWindow()
        {
            LimitConfigurationWindow limitsConfiguration = new LimitConfigurationWindow(this.frequencyRangeMeasurement.MeasurementLimits);
            this.OpenConfigurationDialog(limitsConfiguration);
        }
        #endregion
    }
}
