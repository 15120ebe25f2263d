/*
 * Shows a 20 dB bandwidth result as a spectrum plot with two markers, a result drop-down and three
 * limit lines that outline the allowed band. The constructor builds the axes, markers, drop-down,
 * trace and limit lines, and subscribes to the measurement's property changes. When the
 * measurement raises Spectrum20dBBandwidthResult, UpdateTrace runs on the constructing thread's
 * dispatcher. It rescales the x axis if the span changed, replots the points centred on zero,
 * finds the peak and redraws the limit lines around it. Changes to the viewer's Enabled property
 * are pushed back to the measurement, and Dispose removes both subscriptions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Graph;
using TickMarks = Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// VM for results display of a 20dB Bandwidth measurement.
    /// </summary>
    public class BtBr20dBBandwidthMeas : BaseSegmentMeasurementWithScalableGraph
    {
        #region Constants
        /// <summary>
        /// Multiplying a value in Hz by this gives MHz, so a span of 3,000,000 Hz becomes 3 MHz.
        /// </summary>
        private const double ConvertHzToMHz = 0.000001; 
        /// <summary>
        /// Starting span in MHz; it matches the initial x range of -1.5 to 1.5 MHz, which is
        /// centred on zero.
        /// </summary>
        private const double InitialBandwidth = 3;
        private const double InitialxMin = -1.5;
        private const double InitialxMax = 1.5;
        private static readonly double InitialyScalePerDivision = 10;
        private static readonly double InitialyReferenceValue = 10;
        private static readonly double InitialyMax = InitialyReferenceValue;
        /// <summary>
        /// The reference value is the top of the y axis, and the bottom is (tick count - 1)
        /// divisions of 10 dB below it.
        /// </summary>
        private static readonly double InitialyMin = InitialyMax - (InitialyScalePerDivision * (TickMarks.ScalableTickMark.NumberOfTickMarks - 1));
        private const double MinimumScalePerDivision = 0.1;
        private const double MaximumScalePerDivision = 50.0;
        private const double MinimumReferenceValue = -200;
        private const double MaximumReferenceValue = 100.0;
        private const GraphReferenceLinePosition InitialReferenceLinePosition = GraphReferenceLinePosition.Middle;
        #endregion

        #region Fields
        /// <summary>
        /// Current x span in MHz; UpdateTrace compares it with each new result to decide whether
        /// the axes must be reset.
        /// </summary>
        private double bandwidth;
        private BtBr20dBBandwidthMeasurement spectrum20dBBandwidthMeasurement;
        private BtBr20dBBandwidthDropDownResults bandwidthDropDownResult;
        /// <summary>
        /// Dispatcher of the thread that built this object; every result update is run through it.
        /// </summary>
        private System.Windows.Threading.Dispatcher dispatcher;
        private DataTrace trace;
        private LimitLine limitRef;
        private LimitLine limitL1;
        private LimitLine limitU1;
        private MarkerInfo marker1Info;
        private MarkerInfo marker2Info;
        /// <summary>
        /// Set in the constructor and cleared after the first non-empty result, so the markers are
        /// moved to their defaults once, after the real x range is known.
        /// </summary>
        private bool firstTraceUpdate;

        private bool disposed;
        #endregion

        #region Constructor
        /// <summary>
        /// Special Constructor that is only used in the SRWiteless Viewer
        /// </summary>
        /// <param name="spectrum20dBBandwidthMeasurement">The segment measurements.</param>
        public BtBr20dBBandwidthMeas(BtBr20dBBandwidthMeasurement spectrum20dBBandwidthMeasurement)
            : base("20dB Bandwidth", spectrum20dBBandwidthMeasurement,
            new GraphSize(new Point(InitialxMin, InitialyMin), new Point(InitialxMax, InitialyMax)),
                "Power (dBm)", true, InitialyScalePerDivision, "dB", MinimumScalePerDivision, MaximumScalePerDivision,
                InitialyReferenceValue, "dBm", MinimumReferenceValue, MaximumReferenceValue, GraphReferenceLinePosition.Middle,
                true, "Frequency (MHz)", InitialxMin, InitialxMax, MinimumScalePerDivision)
        {
            HasLimits = true;
            LimitsConfigurationCommand = new ConfigurationCommand(() => OpenConfigureLimitsWindow());
            this.spectrum20dBBandwidthMeasurement = spectrum20dBBandwidthMeasurement;
            ((BindableObject)(this.spectrum20dBBandwidthMeasurement)).PropertyChanged += SegmentMeasurementPropertyChanged;
            PropertyChanged += ViewerPropertyChanged;
            dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
            bandwidth = InitialBandwidth;
            CreateAxes();
            CreateMarkers();
            CreateResultDropDown();
            firstTraceUpdate = true;
            trace = new DataTrace("20dB Bandwidth", "Frequency", "MHz", "Power", "dBm", "LinePlot");
            TraceCollection.Add(trace);
            // The three limit lines start as zero-length points at the origin and get real
            // positions from UpdateLimit after the first result.
            limitRef = new LimitLine("limitRef", new Point(0, 0), new Point(0, 0));
            limitL1 = new LimitLine("limitL1", new Point(0, 0), new Point(0, 0));
            limitU1 = new LimitLine("limitU1", new Point(0, 0), new Point(0, 0));
            LimitCollection.Add(limitRef);
            LimitCollection.Add(limitL1);
            LimitCollection.Add(limitU1);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // The guard means repeated calls do nothing, so the handlers are removed and the base
            // is disposed only once.
            if (!disposed)
            {
                ((BindableObject)(spectrum20dBBandwidthMeasurement)).PropertyChanged -= SegmentMeasurementPropertyChanged;
                PropertyChanged -= ViewerPropertyChanged;

                base.Dispose(disposing);
                disposed = true;
            }
        }

        /// <summary>
        /// Builds an open box: a horizontal line at the peak power spanning limitFrequency centred
        /// on the peak, and a vertical line at each edge falling 20 dB. For a peak of -5 dBm at 0.1
        /// MHz and a limit of 1.0 MHz, the top runs from -0.4 to 0.6 MHz at -5 dBm and both sides
        /// drop to -25 dBm.
        /// </summary>
        private void UpdateLimit(double peakPower, double peakFrequency, double limitFrequency)
        {
            double limitLowerValue = peakPower - 20;
            double limitMinFrequency = peakFrequency - (limitFrequency / 2);
            double limitPlusFrequency = peakFrequency + (limitFrequency / 2);

            limitRef.Start = new Point(limitMinFrequency, peakPower);
            limitRef.Stop = new Point(limitPlusFrequency, peakPower);
            limitL1.Start = new Point(limitMinFrequency, peakPower);
            limitL1.Stop = new Point(limitMinFrequency, limitLowerValue);
            limitU1.Start = new Point(limitPlusFrequency, peakPower);
            limitU1.Stop = new Point(limitPlusFrequency, limitLowerValue);
        }

        private void CreateResultDropDown()
        {
            bandwidthDropDownResult = new BtBr20dBBandwidthDropDownResults();
            DropDownPanelCollection.Add(bandwidthDropDownResult);
        }

        private void CreateMarkers()
        {
            marker1Info = new MarkerInfo();
            marker1Info.UnitsX = "MHz";
            marker1Info.UnitsY = "dBm";
            marker1Info.PositionFormat = "{0:F2} {1}";
            marker1Info.ValueFormat = "{0:F2} {1}";
            MarkerCollection.Add(marker1Info);

            marker2Info = new MarkerInfo();
            marker2Info.UnitsX = "MHz";
            marker2Info.UnitsY = "dBm";
            marker2Info.PositionFormat = "{0:F2} {1}";
            marker2Info.ValueFormat = "{0:F2} {1}";
            MarkerCollection.Add(marker2Info);

            SetDefaultMarkerPositions();
        }

        private void SetDefaultMarkerPositions()
        {
            SetMarker1DefaultPosition();
            SetMarker2DefaultPosition();
        }

        private void SetMarker1DefaultPosition()
        {
            // One third of the way across the x axis; with -1.5 to 1.5 MHz this gives -0.5 MHz.
            marker1Info.Position = ((XMax - XMin) / 3) + XMin;
        }

        private void SetMarker2DefaultPosition()
        {
            // Two thirds of the way across; with -1.5 to 1.5 MHz this gives 0.5 MHz.
            marker2Info.Position = (((XMax - XMin) / 3) * 2) + XMin;
        }

        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Enabled is forwarded, and only from the viewer to the measurement.
            if (e.PropertyName == "Enabled")
            {
                spectrum20dBBandwidthMeasurement.Enabled = Enabled;
            }
        }

        private void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Spectrum20dBBandwidthResult")
            {
                // Invoke blocks the raising thread until the update has finished on this object's
                // dispatcher, and Send priority puts it ahead of other queued work. The result is
                // read inside the action, at the moment it runs.
                dispatcher.Invoke(
                      System.Windows.Threading.DispatcherPriority.Send,
                      new Action(() => this.UpdateTrace(spectrum20dBBandwidthMeasurement.Spectrum20dBBandwidthResult)));
            }
        }

        /// <summary>
        /// Rebuilds the plot from a result. Null or empty input only clears the trace and leaves
        /// the axes, limit lines, markers and drop-down as they were.
        /// </summary>
        private void UpdateTrace(BtBr20dBBandwidthResult spectrum20dBBandwidthResult)
        {
            double power = double.NegativeInfinity;
            double peakTraceY = double.NegativeInfinity;
            int peakTraceX = 0;

            if (spectrum20dBBandwidthResult != null && spectrum20dBBandwidthResult.NumberOfPoints > 0)
            {
                double frequencyBandwidth = spectrum20dBBandwidthResult.SpectrumBandwidth * ConvertHzToMHz;
                bool hasUpdatedBandwidth = false;
                // The comparison is exact, so any change in the reported span, however small,
                // triggers the axis reset below.
                if (bandwidth != frequencyBandwidth)
                {
                    bandwidth = frequencyBandwidth;
                    hasUpdatedBandwidth = true;
                }

                double xMaximunValue = bandwidth / 2;
                double xMinimunValue = -xMaximunValue;

                if (hasUpdatedBandwidth)
                {
                    // Restore full view before setting the maximun and minimun x value
                    // This is use to prevent major drawing problems explained in Jiras AT-501 and AT-70
                    if (IsZoomed)
                    {
                        RestoreFullView();
                    }
                    XMin = xMinimunValue;
                    XMax = xMaximunValue;

                    // The scalable graph's x bounds are set to the same values as the visible
                    // axis.
                    MinimumXValue = XMin;
                    MaximumXValue = XMax;

                    ReSize();
                }

                List<Point> values = new List<Point>();
                double x = xMinimunValue;
                // Points are spread evenly from -bandwidth/2 to +bandwidth/2. With a 2 MHz span
                // and 5 points the step is 0.5, and the x values are -1, -0.5, 0, 0.5 and 1 MHz.
                double xOffset = (xMaximunValue - xMinimunValue) / (spectrum20dBBandwidthResult.NumberOfPoints - 1);
                for (int i = 0; i < spectrum20dBBandwidthResult.NumberOfPoints; i++)
                {
                    power = spectrum20dBBandwidthResult.Power[i];
                    values.Add(new Point(x, power));
                    x += xOffset;
                    // The strict comparison keeps the first index when several points share the
                    // peak power. If no point beats negative infinity, the peak stays at index 0
                    // with negative infinity power.
                    if (power > peakTraceY)
                    {
                        peakTraceY = power;
                        peakTraceX = i;
                    }
                }

                // Maps the peak index to MHz using a step of span divided by point count, offset
                // by half the span. With 3 MHz, 300 points and index 150 this gives 0.01 × 150 -
                // 1.5 = 0 MHz.
                double peakFrequency = (frequencyBandwidth / spectrum20dBBandwidthResult.NumberOfPoints) * (peakTraceX) - (frequencyBandwidth / 2);
                trace.Replace(values);
                bandwidthDropDownResult.UpdateResults(spectrum20dBBandwidthResult);
                // The configured upper limit is used as the full width of the limit lines around
                // the peak.
                UpdateLimit(peakTraceY, peakFrequency, spectrum20dBBandwidthMeasurement.Spectrum20dBBandwidthUpperLimit.Value);

                // After the first result has set the axis range, the markers are placed at one and
                // two thirds of it; later results leave the marker positions unchanged.
                if (firstTraceUpdate)
                {
                    SetDefaultMarkerPositions();
                    firstTraceUpdate = false;
                }
            }
            else
            {
                trace.Clear();
            }
        }

        #region Methods
        private void OpenConfigureLimitsWindow()
        {
            // The window edits the measurement's own limits collection.
            LimitConfigurationWindow limitConfigurationWindow = new LimitConfigurationWindow(spectrum20dBBandwidthMeasurement.MeasurementLimits);
            OpenConfigurationDialog(limitConfigurationWindow);
        }
        #endregion
    }
}
