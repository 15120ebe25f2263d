/*
 * Draws the spectral profile graph for a WLAN segment: up to eight per-gate power traces against
 * frequency, a spectral mask made of eleven limit-line segments, and two markers. The graphical
 * measurement raises PropertyChanged for "GraphicalResult", and the handler redraws on the
 * dispatcher captured at construction. Each redraw rebuilds every gate trace, tracks the highest
 * sample as the peak power, then chooses a mask builder by standard, PPDU width, 802.11p bandwidth
 * and power class and positions the limit lines relative to that peak. Gate assignment changes
 * from the numeric measurement decide which of the eight traces are shown, and the two
 * configuration commands open gate and limit dialogs.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Threading;

    using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
    using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
    using Rendalor.SELNOVAN.CombiView.Data;
    using Rendalor.SELNOVAN.CombiView.Graph;
    using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;
    
    /// <summary>
    /// Segment measurement class for the WLAN spectral profile measurement.
    /// </summary>
    public class WlanSpectralProfileGraphicalMeas : BaseSegmentMeasurementWithScalableGraph
    {
        /// <summary>
        /// Starting frequency span in MHz; a profile whose bandwidth differs from the stored value
        /// triggers a rescale of the X axis. Several mask builders also pass this value as a plain
        /// frequency of 160.
        /// </summary>
        private const double InitialBandwidth = 160.0;
        /// <summary>
        /// Half of the initial span, so the initial X axis runs from -80 to 80 MHz around the
        /// carrier. The 80 MHz-wide mask builders also pass this value as a frequency of 80.
        /// </summary>
        private const double InitialxMax = 80.0;
        private const double InitialxMin = -80.0;

        /// <summary>
        /// Initial scale per division (10 dB).
        /// </summary>
        private static readonly double InitialyScalePerDivision = 10.0;

        /// <summary>
        /// Initial reference value (10 dBm).
        /// </summary>
        private static readonly double InitialyReferenceValue = 10.0;

        /// <summary>
        /// Initial graph maximum value (the reference value).
        /// </summary>
        private static readonly double InitialyMax = InitialyReferenceValue;

        /// <summary>
        /// Initial graph minimum value (one scale per division below the maximum for each tick mark interval).
        /// </summary>
        private static readonly double InitialyMin = InitialyMax - (InitialyScalePerDivision * (ScalableTickMark.NumberOfTickMarks - 1));
 
        /// <summary>
        /// Minimum value allowed for the scale per division (0.1 dB).
        /// </summary>
        private const double MinimumScalePerDivision = 0.1;

        /// <summary>
        /// Maximum value allowed for the scale per division (50 dB).
        /// </summary>
        private const double MaximumScalePerDivision = 50.0;

        /// <summary>
        /// Minimum value allowed for the reference value (-200 dBm).
        /// </summary>
        private const double MinimumReferenceValue = -200;

        /// <summary>
        /// Maximum value allowed for the reference value (100 dBm).
        /// </summary>
        private const double MaximumReferenceValue = 100;

        /// <summary>
        /// Initial module position for the reference line (Top).
        /// </summary>
        private const GraphReferenceLinePosition InitialReferenceLinePosition = GraphReferenceLinePosition.Top;

        /// <summary>
        /// Span of the last profile in MHz, compared against each gate's bandwidth to detect when
        /// the X axis must be rebuilt.
        /// </summary>
        private double bandwidth;
        /// <summary>
        /// Source of the graphical result, the mask limit offsets, the full-mask flag, the power
        /// class and the capture segment. The constructor subscribes to it, and Dispose
        /// unsubscribes.
        /// </summary>
        private WlanSpectrumGraphicalMeasurement spectrumGraphicalMeasurement;
        private WlanSpectrumNumericMeasurement spectrumNumericMeasurement;
        /// <summary>
        /// Dispatcher of the thread that constructed this instance; every GraphicalResult redraw is
        /// marshalled onto it.
        /// </summary>
        private System.Windows.Threading.Dispatcher dispatcher;

        /// <summary>
        /// Eight traces, one per gate, at index gate number minus one. They are created once and
        /// kept even while hidden, so toggling a gate only adds or removes the same object from
        /// TraceCollection.
        /// </summary>
        private List<DataTrace> dataTraces;
        /// <summary>
        /// Mask segments, each created with both end points at (0,0) and moved once a mask is
        /// drawn. limitRef is the flat line at the peak power. L1 to L5 step outward on the
        /// negative-frequency side and U1 to U5 mirror them on the positive side, with L5 and U5
        /// used only by the 802.11p power-class masks.
        /// </summary>
        private LimitLine limitRef = new LimitLine("limitRef", new System.Windows.Point(0, 0), new System.Windows.Point(0, 0));
        private LimitLine limitL1 = new LimitLine("limitL1", new System.Windows.Point(0, 0), new System.Windows.Point(0, 0));
        private LimitLine limitL2 = new LimitLine("limitL2", new System.Windows.Point(0, 0), new System.Windows.Point(0, 0));
        private LimitLine limitL3 = new LimitLine("limitL3", new System.Windows.Point(0, 0), new System.Windows.Point(0, 0));
        private LimitLine limitL4 = new LimitLine("limitL4", new System.Windows.Point(0, 0), new System.Windows.Point(0, 0));
        private LimitLine limitL5 = new LimitLine("limitL5", new System.Windows.Point(0, 0), new System.Windows.Point(0, 0));
        private LimitLine limitU1 = new LimitLine("limitU1", new System.Windows.Point(0, 0), new System.Windows.Point(0, 0));
        private LimitLine limitU2 = new LimitLine("limitU2", new System.Windows.Point(0, 0), new System.Windows.Point(0, 0));
        private LimitLine limitU3 = new LimitLine("limitU3", new System.Windows.Point(0, 0), new System.Windows.Point(0, 0));
        private LimitLine limitU4 = new LimitLine("limitU4", new System.Windows.Point(0, 0), new System.Windows.Point(0, 0));
        private LimitLine limitU5 = new LimitLine("limitU5", new System.Windows.Point(0, 0), new System.Windows.Point(0, 0));
        /// <summary>
        /// The two markers, created once. Their positions are set from the X range after the first
        /// non-empty trace arrives.
        /// </summary>
        private MarkerInfo marker1Info;
        private MarkerInfo marker2Info;

        /// <summary>
        /// Highest sample seen across all gates in the current redraw, in dBm. It is reset to
        /// InitialyMin before each redraw, so with no gate data the mask is drawn relative to the
        /// bottom of the initial graph.
        /// </summary>
        private double limitPeakPower;
        /// <summary>
        /// Graph edges used as the outer end points of the outermost horizontal mask segments. They
        /// follow the profile bandwidth, not the zoomed view, so the mask reaches the full-span
        /// edges.
        /// </summary>
        private double minimumLimitFrequency;
        private double maximumLimitFrequency;

        /// <summary>
        /// True until the first non-empty gate trace is plotted, so default marker positions are
        /// applied once and later user moves are kept.
        /// </summary>
        private bool firstTraceUpdate;
        /// <summary>
        /// Guards Dispose so event handlers are detached and the base is disposed only once.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the WlanSpectralProfileGraphicalMeas class.
        /// </summary>
        public WlanSpectralProfileGraphicalMeas(WlanSpectrumGraphicalMeasurement spectrumGraphicalMeasurement, WlanSpectrumNumericMeasurement spectrumNumericMeasurement)
            : base(
            "Spectral Profile",
            spectrumGraphicalMeasurement,
            new GraphSize(new System.Windows.Point(-80.0, WlanSpectralProfileGraphicalMeas.InitialyMin), new System.Windows.Point(80.0, WlanSpectralProfileGraphicalMeas.InitialyMax)),
            "Power (dBm)",
            true,
            WlanSpectralProfileGraphicalMeas.InitialyScalePerDivision,
            "dB",
            WlanSpectralProfileGraphicalMeas.MinimumScalePerDivision,
            WlanSpectralProfileGraphicalMeas.MaximumScalePerDivision,
            WlanSpectralProfileGraphicalMeas.InitialyReferenceValue,
            "dBm",
            WlanSpectralProfileGraphicalMeas.MinimumReferenceValue,
            WlanSpectralProfileGraphicalMeas.MaximumReferenceValue,
            WlanSpectralProfileGraphicalMeas.InitialReferenceLinePosition,
            true,
            "Frequency (MHz)",
            InitialxMin,
            InitialxMax,
            1.0)
        {
            // Matching the initial axis span means a first profile of 160 MHz does not count as a
            // bandwidth change.
            bandwidth = InitialBandwidth;
            // The peak starts at the bottom of the initial graph so any real sample exceeds it.
            limitPeakPower = WlanSpectralProfileGraphicalMeas.InitialyMin;
            minimumLimitFrequency = WlanSpectralProfileGraphicalMeas.InitialxMin;
            maximumLimitFrequency = WlanSpectralProfileGraphicalMeas.InitialxMax;
            // These fields must be set before ConfigureDataTraceCollection, because
            // UpdateTraceCollection reads the gate configuration from the numeric measurement.
            this.spectrumGraphicalMeasurement = spectrumGraphicalMeasurement;
            this.spectrumNumericMeasurement = spectrumNumericMeasurement;
            // Traces and limit lines are registered before any result arrives; later redraws only
            // move points in these existing objects.
            this.ConfigureDataTraceCollection();
            this.ConfigureLimitLineCollection();
            this.CreateAxes();
            // Markers are added to the collection now, but their positions are set only on the
            // first plotted trace.
            this.CreateMarkers();
            this.firstTraceUpdate = true;
            // Three subscriptions: results trigger redraws, gate assignment changes re-filter the
            // visible traces, and this viewer's own Enabled change is forwarded to the
            // measurement. Dispose removes all three.
            this.spectrumGraphicalMeasurement.PropertyChanged += new PropertyChangedEventHandler(this.SegmentMeasurementPropertyChanged);
            this.spectrumNumericMeasurement.GateConfiguration.PropertyChanged += new PropertyChangedEventHandler(this.GateConfigurationPropertyChanged);
            this.PropertyChanged += new PropertyChangedEventHandler(this.ViewerPropertyChanged);   
            // CurrentDispatcher belongs to the constructing thread, so that is the thread on which
            // result handling runs.
            this.dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;
            HasGates = true;
            // The gate dialog edits the numeric measurement's GateConfiguration, whose
            // GateAssignments change then comes back through GateConfigurationPropertyChanged.
            this.GatesConfigurationCommand = new ConfigurationCommand(() => OpenGateConfigurationWindow());
            this.HasLimits = true;
            // The limits dialog edits SpectralMaskLimitsConfig on the graphical measurement; new
            // limits are applied when the next result is drawn.
            this.LimitsConfigurationCommand = new ConfigurationCommand(() => OpenConfigureLimitsWindow());
        }
        
        /// <summary>
        /// Disposes of the current instance.
        /// </summary>
        /// <param name="disposing">Indicates whether or not the object is being disposed.</param>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribing with new delegate instances still works, because delegate removal
            // matches on target and method.
            if (!this.disposed)
            {
                this.spectrumGraphicalMeasurement.PropertyChanged -= new PropertyChangedEventHandler(this.SegmentMeasurementPropertyChanged);
                this.spectrumNumericMeasurement.GateConfiguration.PropertyChanged -= new PropertyChangedEventHandler(this.GateConfigurationPropertyChanged);
                this.PropertyChanged -= new PropertyChangedEventHandler(this.ViewerPropertyChanged);
                // The base dispose runs after the handlers are detached, so no redraw can start
                // against a disposed graph.
                base.Dispose(disposing);
                this.disposed = true;
            }
        }
 
        /// <summary>
        /// Builds one gate trace named "Gate" plus its 1-based number, for example "Gate3", with
        /// frequency in MHz on X and power in dBm on Y, drawn as a line plot.
        /// </summary>
        private static DataTrace CreateDataTrace(int gateNumber)
        {
            return new DataTrace(string.Format("Gate{0}", gateNumber), "Frequency", "MHz", "Power", "dBm", "LinePlot");
        }

        /// <summary>
        /// Moves a two-point segment to new end points, or refills it when it has been cleared.
        /// Either way the segment ends up with exactly these two points, which is what lets the
        /// mask builders clear segments freely.
        /// </summary>
        private static void UpdateLimitLine(LimitLine trace, System.Windows.Point start, System.Windows.Point stop)
        {
            // A line emptied by the DSSS ARIB mask has no points to move, so they are added again.
            if (trace.Count == 0)
            {
                trace.Add(start);
                trace.Add(stop);
                return;
            }

            // For a non-empty line, only the end points are replaced and the object stays in
            // LimitCollection.
            trace.Start = start;
            trace.Stop = stop;
        }

        /// <summary>
        /// Both markers share MHz/dBm units, with the position shown to one decimal place and the
        /// value to two.
        /// </summary>
        private void CreateMarkers()
        {
            this.marker1Info = new MarkerInfo();          
            this.marker1Info.UnitsX = "MHz";
            this.marker1Info.UnitsY = "dBm";
            this.marker1Info.PositionFormat = "{0:F1} {1}";
            this.marker1Info.ValueFormat = "{0:F2} {1}";
            this.MarkerCollection.Add(this.marker1Info);
            
            this.marker2Info = new MarkerInfo();
            this.marker2Info.UnitsX = "MHz";
            this.marker2Info.UnitsY = "dBm";
            this.marker2Info.PositionFormat = "{0:F1} {1}";
            this.marker2Info.ValueFormat = "{0:F2} {1}";
            this.MarkerCollection.Add(this.marker2Info);
        }

        /// <summary>
        /// Spreads the markers at one third and two thirds of the current X range.
        /// </summary>
        private void SetDefaultMarkerPositions()
        {
            this.SetMarker1DefaultPosition();
            this.SetMarker2DefaultPosition();
        }

        private void SetMarker1DefaultPosition()
        {
            // With XMin -80 and XMax 80, (160 / 3) - 80 places marker 1 at about -26.7 MHz.
            this.marker1Info.Position = ((this.XMax - this.XMin) / 3.0) + this.XMin;
        }

        private void SetMarker2DefaultPosition()
        {
            // With the same range, (160 / 3) * 2 - 80 places marker 2 at about +26.7 MHz.
            this.marker2Info.Position = (((this.XMax - this.XMin) / 3.0) * 2.0) + this.XMin;
        }

        /// <summary>
        /// Keeps the measurement's Enabled in step with this viewer's Enabled, so the two are
        /// toggled together from the viewer side.
        /// </summary>
        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                this.spectrumGraphicalMeasurement.Enabled = this.Enabled;
            }
        }

        /// <summary>
        /// Only GateAssignments changes alter which gate traces are shown; other gate-configuration
        /// properties are ignored here.
        /// </summary>
        private void GateConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "GateAssignments")
            {
                this.UpdateTraceCollection();
            }
        }

        /// <summary>
        /// Runs on whichever thread raises the measurement's PropertyChanged, so all graph work is
        /// pushed to the stored dispatcher.
        /// </summary>
        private void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "GraphicalResult")
            {
                // Invoke with Send priority runs the delegate synchronously on the dispatcher
                // thread. The notifying thread waits until the traces and mask are updated before
                // it continues.
                this.dispatcher.Invoke(DispatcherPriority.Send, (Action)(() =>
                    {
                        this.UpdateTrace(this.spectrumGraphicalMeasurement.GraphicalResult);
                        // Must follow UpdateTrace, because the mask builders re-add points to
                        // L4/U4 and L5/U5. Clearing afterwards hides the outer segments for this
                        // frame when the full mask is off.
                        this.RemoveOuterLimitLinesIfNotFullMask();
                    }));
            }
        }

        /// <summary>
        /// Hides the outermost mask segments when full-mask display is off. For 802.11p with a
        /// power class, the outermost pair is L5/U5; for every other case it is L4/U4.
        /// </summary>
        private void RemoveOuterLimitLinesIfNotFullMask()
        {
            if (!this.spectrumGraphicalMeasurement.FullMaskEnable)
            {
                // Only the power-class 802.11p masks draw L5/U5, so they are the outer pair to
                // drop; with power class Off, 802.11p uses the four-segment mask like the other
                // standards.
                if (this.spectrumGraphicalMeasurement.Segment.CurrentStandard == WirelessStandard.WLan_P && this.spectrumGraphicalMeasurement.PowerClass != Wlan80211pPowerClass.Off)
                {
                    this.limitL5.Clear();
                    this.limitU5.Clear();
                }
                else
                {
                    this.limitL4.Clear();
                    this.limitU4.Clear();
                } 
            }
        }

        /// <summary>
        /// Rebuilds the eight gate traces from one result, then redraws the mask from the highest
        /// sample across all gates. A null result leaves traces, peak and mask unchanged.
        /// </summary>
        private void UpdateTrace(WlanSpectralProfileBinary spectralProfile)
        {
            if (spectralProfile != null)
            {
                // The post-increment passes indices 0 through 7, matching gates 1 through 8 in
                // dataTraces.
                int i = 0;

                // Reset so the peak reflects only this result; UpdateGateTrace raises it while
                // reading samples.
                this.limitPeakPower = WlanSpectralProfileGraphicalMeas.InitialyMin;

                this.UpdateGateTrace(i++, spectralProfile.Gate1Profile);
                this.UpdateGateTrace(i++, spectralProfile.Gate2Profile);
                this.UpdateGateTrace(i++, spectralProfile.Gate3Profile);
                this.UpdateGateTrace(i++, spectralProfile.Gate4Profile);
                this.UpdateGateTrace(i++, spectralProfile.Gate5Profile);
                this.UpdateGateTrace(i++, spectralProfile.Gate6Profile);
                this.UpdateGateTrace(i++, spectralProfile.Gate7Profile);
                this.UpdateGateTrace(i++, spectralProfile.Gate8Profile);

                // Called after every gate has been read, so the mask is based on the highest
                // sample of any gate, not just the last one.
                this.UpdateLimitLine(this.limitPeakPower);
            }
        }

        /// <summary>
        /// Replaces one gate's trace with points spread evenly across the profile bandwidth, and
        /// raises limitPeakPower above any sample. A null or empty gate profile clears the trace
        /// instead.
        /// </summary>
        private void UpdateGateTrace(int traceIndex, WlanSpectralGateProfileBinary spectralProfile)
        {
            if (spectralProfile != null && spectralProfile.Count > 0)
            {
                // Scales the bandwidth by 1e-6 into the MHz used on the axis; for example
                // 40,000,000 gives 40.
                double newBandwidth = spectralProfile.Bandwidth * 1E-06;
                bool isBandwidthChanged = false;

                // Exact comparison, so every gate in a result with the same bandwidth triggers at
                // most one rescale; the first differing gate does it and later gates match.
                if (this.bandwidth != newBandwidth)
                {               
                    this.bandwidth = newBandwidth;
                    isBandwidthChanged = true;       
                }

                // The profile is centred on zero, so a 40 MHz bandwidth spans -20 to 20 MHz.
                double xMax = this.bandwidth / 2.0;
                double xMin = -xMax;
          
                if (isBandwidthChanged)
                {
                    // Zoom is undone first so the new range is not applied on top of a zoomed
                    // view.
                    if (this.IsZoomed)
                    {
                        this.RestoreFullView();
                    }

                    // The outer mask segments will now run to the new graph edges.
                    this.minimumLimitFrequency = xMin;
                    this.maximumLimitFrequency = xMax;
                    this.XMin = xMin;
                    this.XMax = xMax;
                    // Sets both the visible range and the allowed range, so zooming stays within
                    // the profile bandwidth.
                    this.MinimumXValue = this.XMin;
                    this.MaximumXValue = this.XMax;

                    // Applies the new range to the graph before the points are replaced.
                    this.ReSize();
                }

                List<System.Windows.Point> points = new List<System.Windows.Point>();
                double currentXValue = xMin;
                // Samples are evenly spaced from xMin to xMax inclusive; for example 201 samples
                // over -20 to 20 MHz give a step of 40 / 200 = 0.2 MHz. A single-sample profile
                // divides by zero, giving an infinite step, but only its one point at xMin is
                // plotted.
                double stepXValue = (xMax - xMin) / (spectralProfile.Count - 1);

                for (int i = 0; i < spectralProfile.Count; i++)
                {
                    // The running X value is added before stepping, so the first point lands
                    // exactly on xMin.
                    points.Add(new System.Windows.Point(currentXValue, spectralProfile[i]));

                    currentXValue += stepXValue;
                    
                    // The comparison is done in single precision, matching the sample type; the
                    // peak is then stored as a double.
                    if (spectralProfile[i] > Convert.ToSingle(this.limitPeakPower))
                    {
                        this.limitPeakPower = Convert.ToDouble(spectralProfile[i]);
                    }
                }

                // Replaces the whole point list at once, even for a gate that is currently hidden
                // from TraceCollection.
                this.dataTraces[traceIndex].Replace(points);

                // Runs after the X range may have been rescaled above, so the default markers fall
                // inside the first plotted bandwidth.
                if (this.firstTraceUpdate)
                {
                    this.SetDefaultMarkerPositions();
                    this.firstTraceUpdate = false;
                }
            }
            else
            {
                // A missing gate result empties the trace, so no stale data remains from an
                // earlier result.
                this.dataTraces[traceIndex].Clear();
            }
        }

        /// <summary>
        /// Open the gate configuration window.
        /// </summary>
        private void OpenGateConfigurationWindow()
        {
            GateConfigurationWindow window = new GateConfigurationWindow(this.spectrumNumericMeasurement.GateConfiguration);
            this.OpenConfigurationDialog(window);
        }

        /// <summary>
        /// With exactly one mask-limit configuration, its limits are edited in a flat window; with
        /// any other count, zero included, a tree window over all configurations is used.
        /// </summary>
        private void OpenConfigureLimitsWindow()
        {
            Window window = null;

            if (this.spectrumGraphicalMeasurement.SpectralMaskLimitsConfig.Count == 1)
            {
                window = new LimitConfigurationWindow(this.spectrumGraphicalMeasurement.SpectralMaskLimitsConfig[0].Limits);
            }
            else
            {
                // The tree view model receives the whole configuration collection.
                WlanSpectralProfileGraphicalLTVM model = new WlanSpectralProfileGraphicalLTVM(this.spectrumGraphicalMeasurement.SpectralMaskLimitsConfig);
                window = new LimitConfigurationTreeWindow(model);
            }

            this.OpenConfigurationDialog(window);
        }

        /// <summary>
        /// Builds the eight gate traces in gate order, so index i holds gate i + 1, then filters
        /// them by the current assignments.
        /// </summary>
        private void ConfigureDataTraceCollection()
        {
            this.dataTraces = new List<DataTrace>();

            this.dataTraces.Add(CreateDataTrace(1));
            this.dataTraces.Add(CreateDataTrace(2));
            this.dataTraces.Add(CreateDataTrace(3));
            this.dataTraces.Add(CreateDataTrace(4));
            this.dataTraces.Add(CreateDataTrace(5));
            this.dataTraces.Add(CreateDataTrace(6));
            this.dataTraces.Add(CreateDataTrace(7));
            this.dataTraces.Add(CreateDataTrace(8));

            this.UpdateTraceCollection();
        }

        /// <summary>
        /// Rebuilds the visible trace list: all eight traces are added in order, then each
        /// unassigned gate's trace is removed. The result is that only assigned gates are shown, in
        /// gate order.
        /// </summary>
        private void UpdateTraceCollection()
        {
            // Starting from an empty collection avoids duplicates when the assignments change more
            // than once.
            this.TraceCollection.Clear();

            foreach (DataTrace trace in this.dataTraces)
            {
                this.TraceCollection.Add(trace);
            }

            foreach (MeasurementGateAssignment assignment in spectrumNumericMeasurement.GateConfiguration.GateAssignments)
            {
                if (!assignment.Assigned)
                {
                    // Gate numbers are 1-based, so gate 1 maps to dataTraces[0]; numbers are
                    // expected to lie between 1 and 8.
                    this.TraceCollection.Remove(this.dataTraces[assignment.Gate.Number - 1]);
                }
            }
        }

        /// <summary>
        /// All eleven segments are registered once; masks that do not use a segment clear its
        /// points instead of removing it.
        /// </summary>
        private void ConfigureLimitLineCollection()
        {
            this.LimitCollection.Add(this.limitRef);
            this.LimitCollection.Add(this.limitL1);
            this.LimitCollection.Add(this.limitL2);
            this.LimitCollection.Add(this.limitL3);
            this.LimitCollection.Add(this.limitL4);
            this.LimitCollection.Add(this.limitL5);
            this.LimitCollection.Add(this.limitU1);
            this.LimitCollection.Add(this.limitU2);
            this.LimitCollection.Add(this.limitU3);
            this.LimitCollection.Add(this.limitU4);
            this.LimitCollection.Add(this.limitU5);
        }

        /// <summary>
        /// Chooses the mask for the segment's standard and sub-configuration and draws it around
        /// peakPower. If the standard's measurement option is not installed, or the segment is MIMO
        /// with an unsupported standard, it returns early and the limit lines keep their previous
        /// positions.
        /// </summary>
        private void UpdateLimitLine(double peakPower)
        {
            CaptureSegment segment = spectrumGraphicalMeasurement.Segment;
            WirelessStandard standard = segment.CurrentStandard;

            // Each option check pairs one installed option with the standards it covers. 802.11a,
            // g and n share one option, while 802.11b has no check here.
            if (!segment.Mt8870xOptions.Wlan80211acTxMeasurementsOptionOn && standard == WirelessStandard.WLan_AC)
            {
                return;
            }

            if (!segment.Mt8870xOptions.Wlan80211axTxMeasurementsOptionOn && standard == WirelessStandard.WLan_AX)
            {
                return;
            }

            if (!segment.Mt8870xOptions.Wlan80211beTxMeasurementsOptionOn && standard == WirelessStandard.WLan_BE)
            {
                return;
            }

            if (!segment.Mt8870xOptions.Wlan80211pTxMeasurementsOptionOn && standard == WirelessStandard.WLan_P)
            {
                return;
            }

            if (!segment.Mt8870xOptions.Wlan80211agbnTxMeasurementsOptionOn && (standard == WirelessStandard.WLan_A || standard == WirelessStandard.WLan_G || standard == WirelessStandard.WLan_N))
            {
                return;
            }

            // For the four MIMO segment types, only 802.11n, ac, ax and be masks are drawn.
            if (this.IsMimoSegment(segment))
            {
                if (standard != WirelessStandard.WLan_N && standard != WirelessStandard.WLan_AC && standard != WirelessStandard.WLan_AX && standard != WirelessStandard.WLan_BE)
                {
                    return;
                }
            }

            // 802.11b goes to the DSSS builder, which has its own IEEE and ARIB shapes. The other
            // standards use the shared stepped mask.
            if (standard == WirelessStandard.WLan_B)
            {
                this.UpdateLimitMaskDSSS(peakPower);
            }
            else if (standard == WirelessStandard.WLan_G)
            {
                this.UpdateLimitMask80211g20MHz(peakPower);
            }
            else if (standard == WirelessStandard.WLan_A)
            {
                this.UpdateLimitMask80211a20MHz(peakPower);
            }
            else if (standard == WirelessStandard.WLan_N)
            {
                // The capture segment is cast to the standard's configuration interface to read
                // the PPDU width.
                IWlan80211nConfig config = segment as IWlan80211nConfig;

                if (config.nPpduType == Wlan80211nPpduType.Ppdu20MHz)
                {
                    this.UpdateLimitMask80211n20MHz(peakPower);
                }
                else
                {
                    this.UpdateLimitMask80211n40MHz(peakPower);
                }
            }
            else if (standard == WirelessStandard.WLan_AC)
            {
                IWlan80211acConfig config = segment as IWlan80211acConfig;
                
                // Each PPDU width selects a builder with its own breakpoint frequencies; a width
                // not listed leaves the mask unchanged.
                if (config.acPpduType == Wlan80211acPpduType.Ppdu20MHz)
                {
                    this.UpdateLimitMask80211ac20MHz(peakPower);
                }
                else if (config.acPpduType == Wlan80211acPpduType.Ppdu40MHz)
                {
                    this.UpdateLimitMask80211ac40MHz(peakPower);
                }
                else if (config.acPpduType == Wlan80211acPpduType.Ppdu80MHz)
                {
                    this.UpdateLimitMask80211ac80MHz(peakPower);
                }
                else if (config.acPpduType == Wlan80211acPpduType.Ppdu160MHz)
                {
                    this.UpdateLimitMask80211ac160MHz(peakPower);
                }
            }
            else if (standard == WirelessStandard.WLan_AX)
            {
                IWlan80211axConfig config = segment as IWlan80211axConfig;

                if (config.axPpduType == Wlan80211axPpduType.Ppdu20MHz)
                {
                    this.UpdateLimitMask80211ax20MHz(peakPower);
                }
                else if (config.axPpduType == Wlan80211axPpduType.Ppdu40MHz)
                {
                    this.UpdateLimitMask80211ax40MHz(peakPower);
                }
                else if (config.axPpduType == Wlan80211axPpduType.Ppdu80MHz)
                {
                    this.UpdateLimitMask80211ax80MHz(peakPower);
                }
                else if (config.axPpduType == Wlan80211axPpduType.Ppdu160MHz)
                {
                    this.UpdateLimitMask80211ax160MHz(peakPower);
                }
            }
            else if (standard == WirelessStandard.WLan_BE)
            {
                IWlan80211beConfig config = segment as IWlan80211beConfig;

                if (config.bePpduType == Wlan80211bePpduType.Ppdu20MHz)
                {
                    this.UpdateLimitMask80211be20MHz(peakPower);
                }
                else if (config.bePpduType == Wlan80211bePpduType.Ppdu40MHz)
                {
                    this.UpdateLimitMask80211be40MHz(peakPower);
                }
                else if (config.bePpduType == Wlan80211bePpduType.Ppdu80MHz)
                {
                    this.UpdateLimitMask80211be80MHz(peakPower);
                }
                else if (config.bePpduType == Wlan80211bePpduType.Ppdu160MHz || config.bePpduType == Wlan80211bePpduType.Ppdu320MHz)
                {
                    // A 320 MHz PPDU uses the same builder as 160 MHz, so its mask has the 160 MHz
                    // breakpoints.
                    this.UpdateLimitMask80211be160MHz(peakPower);
                }
            }
            else if (standard == WirelessStandard.WLan_P)
            {
                IWlan80211pConfig config = segment as IWlan80211pConfig;

                // 802.11p picks a mask by channel bandwidth, then by power class. Classes A to D
                // use the five-segment power-class builder; any other class value, Off included,
                // uses the ordinary four-segment mask.
                if (config.PBandwidth == Wlan80211pBandwidth.FiveMHz)
                {
                    switch (this.spectrumGraphicalMeasurement.PowerClass)
                    {
                        case Wlan80211pPowerClass.A:
                            this.UpdateLimitMask80211pPowerClassA5MHz(peakPower);
                            break;
                        case Wlan80211pPowerClass.B:
                            this.UpdateLimitMask80211pPowerClassB5MHz(peakPower);
                            break;
                        case Wlan80211pPowerClass.C:
                            this.UpdateLimitMask80211pPowerClassC5MHz(peakPower);
                            break;
                        case Wlan80211pPowerClass.D:
                            this.UpdateLimitMask80211pPowerClassD5MHz(peakPower);
                            break;
                        default:
                            this.UpdateLimitMask80211p5MHz(peakPower);
                            break;
                    }
                }
                else if (config.PBandwidth == Wlan80211pBandwidth.TenMHz)
                {
                    switch (this.spectrumGraphicalMeasurement.PowerClass)
                    {
                        case Wlan80211pPowerClass.A:
                            this.UpdateLimitMask80211pPowerClassA10MHz(peakPower);
                            break;
                        case Wlan80211pPowerClass.B:
                            this.UpdateLimitMask80211pPowerClassB10MHz(peakPower);
                            break;
                        case Wlan80211pPowerClass.C:
                            this.UpdateLimitMask80211pPowerClassC10MHz(peakPower);
                            break;
                        case Wlan80211pPowerClass.D:
                            this.UpdateLimitMask80211pPowerClassD10MHz(peakPower);
                            break;
                        default:
                            this.UpdateLimitMask80211p10MHz(peakPower);
                            break;
                    }
                }
                else
                {
                    // Any bandwidth other than 5 or 10 MHz is treated as 20 MHz.
                    switch (this.spectrumGraphicalMeasurement.PowerClass)
                    {
                        case Wlan80211pPowerClass.A:
                            this.UpdateLimitMask80211pPowerClassA20MHz(peakPower);
                            break;
                        case Wlan80211pPowerClass.B:
                            this.UpdateLimitMask80211pPowerClassB20MHz(peakPower);
                            break;
                        case Wlan80211pPowerClass.C:
                            this.UpdateLimitMask80211pPowerClassC20MHz(peakPower);
                            break;
                        case Wlan80211pPowerClass.D:
                            this.UpdateLimitMask80211pPowerClassD20MHz(peakPower);
                            break;
                        default:
                            this.UpdateLimitMask80211p20MHz(peakPower);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses between the IEEE mask, which is relative to the peak, and the ARIB mask, which
        /// uses absolute levels and ignores the peak.
        /// </summary>
        private void UpdateLimitMaskDSSS(double peakPower)
        {
            if (this.spectrumGraphicalMeasurement.SpectralProfileMaskMode == WlanDsssSpectralProfileMaskMode.Ieee)
            {
                this.UpdateLimitmaskDsssIeee(peakPower);
            }
            else
            {
                this.UpdateLimitmaskDsssArib();
            }
        }

        /// <summary>
        /// Draws the IEEE DSSS mask as flat steps joined by vertical lines: a flat reference at the
        /// peak from -11 to 11 MHz, a vertical drop at ±11 to peak plus the L1/U1 offset, flat out
        /// to ±22, a vertical drop to peak plus the L2/U2 offset, then flat to the graph edge. L5
        /// and U5 are left as they are.
        /// </summary>
        private void UpdateLimitmaskDsssIeee(double peakPower)
        {
            // Update limit reference
            if (this.limitRef.Count != 0)
            {
                // The ends of the reference line are the points where the L1 and U1 vertical drops
                // begin.
                UpdateLimitLine(this.limitRef, new System.Windows.Point(-11.0, peakPower), new System.Windows.Point(11.0, peakPower));
            }
            else
            {
                this.limitRef.Add(new System.Windows.Point(-11.0, peakPower));
                this.limitRef.Add(new System.Windows.Point(11.0, peakPower));
            }

            // Update limit 1
            if (this.limitL1.Count != 0)
            {
                // Both points share X = -11, so L1 is a vertical segment from the peak down to the
                // first offset level.
                UpdateLimitLine(this.limitL1, new System.Windows.Point(-11.0, peakPower), new System.Windows.Point(-11.0, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.L1)));
            }
            else
            {
                this.limitL1.Add(new System.Windows.Point(-11.0, peakPower));
                this.limitL1.Add(new System.Windows.Point(-11.0, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.L1)));
            }

            // Update limit 2
            UpdateLimitLine(this.limitL2, new System.Windows.Point(-11.0, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.L1)), new System.Windows.Point(-22.0, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.L1)));

            // Update limit 3
            UpdateLimitLine(this.limitL3, new System.Windows.Point(-22.0, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.L1)), new System.Windows.Point(-22.0, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.L2)));

            // Update limit 4
            if (this.limitL4.Count != 0)
            {
                // L4 is the flat outer tail from -22 MHz to the graph's lower frequency edge; it
                // is the segment that RemoveOuterLimitLinesIfNotFullMask clears.
                UpdateLimitLine(this.limitL4, new System.Windows.Point(-22.0, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.L2)), new System.Windows.Point(this.minimumLimitFrequency, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.L2)));
            }
            else
            {
                this.limitL4.Add(new System.Windows.Point(-22.0, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.L2)));
                this.limitL4.Add(new System.Windows.Point(this.minimumLimitFrequency, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.L2)));
            }

            // Update limit 1
            if (this.limitU1.Count != 0)
            {
                // The upper side mirrors the lower one at +11 and +22 MHz, using the U1 and U2
                // offsets.
                UpdateLimitLine(this.limitU1, new System.Windows.Point(11.0, peakPower), new System.Windows.Point(11.0, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.U1)));
            }
            else
            {
                this.limitU1.Add(new System.Windows.Point(11.0, peakPower));
                this.limitU1.Add(new System.Windows.Point(11.0, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.U1)));
            }

            // Update limit 2
            UpdateLimitLine(this.limitU2, new System.Windows.Point(11.0, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.U1)), new System.Windows.Point(22.0, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.U1)));

            // Update limit 3
            UpdateLimitLine(this.limitU3, new System.Windows.Point(22.0, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.U1)), new System.Windows.Point(22.0, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.U2)));

            // Update limit 4
            if (this.limitU4.Count != 0)
            {
                UpdateLimitLine(this.limitU4, new System.Windows.Point(22.0, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.U2)), new System.Windows.Point(this.maximumLimitFrequency, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.U2)));
            }
            else
            {
                this.limitU4.Add(new System.Windows.Point(22.0, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.U2)));
                this.limitU4.Add(new System.Windows.Point(this.maximumLimitFrequency, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.U2)));
            }
        }

        /// <summary>
        /// Draws the ARIB DSSS mask at absolute levels read from the measurement, with no
        /// peak-relative reference. The reference line and the first vertical drops are emptied;
        /// the mask starts with flat segments from ±13 to ±26 MHz, drops vertically at ±26, then
        /// runs flat to the graph edges.
        /// </summary>
        private void UpdateLimitmaskDsssArib()
        {
            // Clear unused lines
            this.limitRef.Clear();
            // Emptied segments stay registered; a later IEEE mask refills them through
            // UpdateLimitLine.
            this.limitL1.Clear();
            this.limitU1.Clear();
            
            // Update limit 2
            UpdateLimitLine(this.limitL2, new System.Windows.Point(-13.0, this.spectrumGraphicalMeasurement.SmLimit80211bArib(WlanSpectrumGraphicalMeasurement.SmPoint.L1)), new System.Windows.Point(-26.0, this.spectrumGraphicalMeasurement.SmLimit80211bArib(WlanSpectrumGraphicalMeasurement.SmPoint.L1)));

            // Update limit 3
            UpdateLimitLine(this.limitL3, new System.Windows.Point(-26.0, this.spectrumGraphicalMeasurement.SmLimit80211bArib(WlanSpectrumGraphicalMeasurement.SmPoint.L1)), new System.Windows.Point(-26.0, this.spectrumGraphicalMeasurement.SmLimit80211bArib(WlanSpectrumGraphicalMeasurement.SmPoint.L2)));

            // Update limit 4
            if (this.limitL4.Count != 0)
            {
                // The outer tail runs from -26 MHz to the graph's lower edge at the L2 level.
                UpdateLimitLine(this.limitL4, new System.Windows.Point(-26.0, this.spectrumGraphicalMeasurement.SmLimit80211bArib(WlanSpectrumGraphicalMeasurement.SmPoint.L2)), new System.Windows.Point(this.minimumLimitFrequency, this.spectrumGraphicalMeasurement.SmLimit80211bArib(WlanSpectrumGraphicalMeasurement.SmPoint.L2)));
            }
            else
            {
                this.limitL4.Add(new System.Windows.Point(-26.0, this.spectrumGraphicalMeasurement.SmLimit80211bArib(WlanSpectrumGraphicalMeasurement.SmPoint.L2)));
                this.limitL4.Add(new System.Windows.Point(this.minimumLimitFrequency, this.spectrumGraphicalMeasurement.SmLimit80211bArib(WlanSpectrumGraphicalMeasurement.SmPoint.L2)));
            }

            // Update limit 2
            UpdateLimitLine(this.limitU2, new System.Windows.Point(13.0, this.spectrumGraphicalMeasurement.SmLimit80211bArib(WlanSpectrumGraphicalMeasurement.SmPoint.U1)), new System.Windows.Point(26.0, this.spectrumGraphicalMeasurement.SmLimit80211bArib(WlanSpectrumGraphicalMeasurement.SmPoint.U1)));

            // Update limit 3
            UpdateLimitLine(this.limitU3, new System.Windows.Point(26.0, this.spectrumGraphicalMeasurement.SmLimit80211bArib(WlanSpectrumGraphicalMeasurement.SmPoint.U1)), new System.Windows.Point(26.0, this.spectrumGraphicalMeasurement.SmLimit80211bArib(WlanSpectrumGraphicalMeasurement.SmPoint.U2)));

            // Update limit 4
            if (this.limitU4.Count != 0)
            {
                // Mirrors L4 on the upper side from +26 MHz to the graph's upper edge at the U2
                // level.
                UpdateLimitLine(this.limitU4, new System.Windows.Point(26.0, this.spectrumGraphicalMeasurement.SmLimit80211bArib(WlanSpectrumGraphicalMeasurement.SmPoint.U2)), new System.Windows.Point(this.maximumLimitFrequency, this.spectrumGraphicalMeasurement.SmLimit80211bArib(WlanSpectrumGraphicalMeasurement.SmPoint.U2)));
            }
            else
            {
                this.limitU4.Add(new System.Windows.Point(26.0, this.spectrumGraphicalMeasurement.SmLimit80211bArib(WlanSpectrumGraphicalMeasurement.SmPoint.U2)));
                this.limitU4.Add(new System.Windows.Point(this.maximumLimitFrequency, this.spectrumGraphicalMeasurement.SmLimit80211bArib(WlanSpectrumGraphicalMeasurement.SmPoint.U2)));
            }
        }

        /// <summary>
        /// The four arguments are the breakpoint frequencies passed to UpdateLimitMask. For this
        /// mask they give a reference from -9 to 9 MHz, slopes out to ±11, ±20 and ±30 MHz, then
        /// flat tails to the graph edges.
        /// </summary>
        private void UpdateLimitMask80211g20MHz(double peakPower)
        {
            this.UpdateLimitMask(
                peakPower,
                9.0,
                11.0,
                20.0,
                30.0,
                x => this.spectrumGraphicalMeasurement.SmLimit20MHz80211g(x));
        }

        private void UpdateLimitMask80211a20MHz(double peakPower)
        {
            this.UpdateLimitMask(
                peakPower,
                9.0,
                11.0,
                20.0,
                30.0,
                x => this.spectrumGraphicalMeasurement.SmLimit20MHz80211a(x));
        }

        private void UpdateLimitMask80211n20MHz(double peakPower)
        {
            this.UpdateLimitMask(
                peakPower,
                9.0,
                11.0,
                20.0,
                30.0,
                x => this.spectrumGraphicalMeasurement.SmLimit20MHz80211n(x));
        }

        /// <summary>
        /// Same shape as the 20 MHz masks with every breakpoint roughly doubled: 19, 21, 40 and 60
        /// MHz.
        /// </summary>
        private void UpdateLimitMask80211n40MHz(double peakPower)
        {
            this.UpdateLimitMask(
                peakPower,
                19.0,
                21.0,
                40.0,
                60.0,
                x => this.spectrumGraphicalMeasurement.SmLimit40MHz80211n(x));
        }

        private void UpdateLimitMask80211ac20MHz(double peakPower)
        {
            this.UpdateLimitMask(
                peakPower,
                9.0,
                11.0,
                20.0,
                30.0,
                x => this.spectrumGraphicalMeasurement.SmLimit20MHz80211ac(x));
        }

        private void UpdateLimitMask80211ac40MHz(double peakPower)
        {
            this.UpdateLimitMask(
                peakPower,
                19.0,
                21.0,
                40.0,
                60.0,
                x => this.spectrumGraphicalMeasurement.SmLimit40MHz80211ac(x));
        }

        private void UpdateLimitMask80211ac80MHz(double peakPower)
        {
            // InitialxMax is passed only for its value, so the third breakpoint is 80 MHz and the
            // fourth is 120 MHz.
            this.UpdateLimitMask(
                peakPower,
                39.0,
                41.0,
                WlanSpectralProfileGraphicalMeas.InitialxMax,
                120.0,
                x => this.spectrumGraphicalMeasurement.SmLimit80MHz80211ac(x));
        }

        private void UpdateLimitMask80211ac160MHz(double peakPower)
        {
            // InitialBandwidth is passed only for its value, giving breakpoints of 79, 81, 160 and
            // 240 MHz.
            this.UpdateLimitMask(
                peakPower,
                79.0,
                81.0,
                WlanSpectralProfileGraphicalMeas.InitialBandwidth,
                240.0,
                x => this.spectrumGraphicalMeasurement.SmLimit160MHz80211ac(x));
        }

        private void UpdateLimitMask80211ax20MHz(double peakPower)
        {
            // The 802.11ax and 802.11be masks use narrower first breakpoints than 802.11a/g/n/ac,
            // here 9.75 and 10.5 MHz.
            this.UpdateLimitMask(
                peakPower,
                9.75,
                10.5,
                20.0,
                30.0,
                x => this.spectrumGraphicalMeasurement.SmLimit20MHz80211ax(x));
        }

        private void UpdateLimitMask80211ax40MHz(double peakPower)
        {
            this.UpdateLimitMask(
                peakPower,
                19.5,
                20.5,
                40.0,
                60.0,
                x => this.spectrumGraphicalMeasurement.SmLimit40MHz80211ax(x));
        }

        private void UpdateLimitMask80211ax80MHz(double peakPower)
        {
            this.UpdateLimitMask(
                peakPower,
                39.5,
                40.5,
                WlanSpectralProfileGraphicalMeas.InitialxMax,
                120.0,
                x => this.spectrumGraphicalMeasurement.SmLimit80MHz80211ax(x));
        }

        private void UpdateLimitMask80211ax160MHz(double peakPower)
        {
            this.UpdateLimitMask(
                peakPower,
                79.5,
                80.5,
                WlanSpectralProfileGraphicalMeas.InitialBandwidth,
                240.0,
                x => this.spectrumGraphicalMeasurement.SmLimit160MHz80211ax(x));
        }

        private void UpdateLimitMask80211be20MHz(double peakPower)
        {
            this.UpdateLimitMask(
                peakPower,
                9.75,
                10.5,
                20.0,
                30.0,
                x => this.spectrumGraphicalMeasurement.SmLimit20MHz80211be(x));
        }

        private void UpdateLimitMask80211be40MHz(double peakPower)
        {
            this.UpdateLimitMask(
                peakPower,
                19.5,
                20.5,
                40.0,
                60.0,
                x => this.spectrumGraphicalMeasurement.SmLimit40MHz80211be(x));
        }

        private void UpdateLimitMask80211be80MHz(double peakPower)
        {
            this.UpdateLimitMask(
                peakPower,
                39.5,
                40.5,
                WlanSpectralProfileGraphicalMeas.InitialxMax,
                120.0,
                x => this.spectrumGraphicalMeasurement.SmLimit80MHz80211be(x));
        }

        private void UpdateLimitMask80211be160MHz(double peakPower)
        {
            // Also used for 320 MHz PPDUs; the outermost breakpoint is 248 MHz instead of 240.
            this.UpdateLimitMask(
                peakPower,
                79.5,
                80.5,
                WlanSpectralProfileGraphicalMeas.InitialBandwidth,
                248,
                x => this.spectrumGraphicalMeasurement.SmLimit160MHz80211be(x));
        }

        /// <summary>
        /// The 802.11p masks without a power class scale with channel width; at 5 MHz the
        /// breakpoints are 2.25, 2.75, 5 and 7.5 MHz.
        /// </summary>
        private void UpdateLimitMask80211p5MHz(double peakPower)
        {
            this.UpdateLimitMask(
                peakPower,
                2.25,
                2.75,
                5.0,
                7.5,
                x => this.spectrumGraphicalMeasurement.SmLimit5MHz80211p(x));
        }

        private void UpdateLimitMask80211p10MHz(double peakPower)
        {
            this.UpdateLimitMask(
                peakPower,
                4.5,
                5.5,
                10.0,
                15.0,
                x => this.spectrumGraphicalMeasurement.SmLimit10MHz80211p(x));
        }

        private void UpdateLimitMask80211p20MHz(double peakPower)
        {
            this.UpdateLimitMask(
                peakPower,
                9.0,
                11.0,
                20.0,
                30.0,
                x => this.spectrumGraphicalMeasurement.SmLimit20MHz80211p(x));
        }

        /// <summary>
        /// Each power-class method only supplies that class's limit lookup; the shared
        /// width-specific helpers fix the frequencies.
        /// </summary>
        private void UpdateLimitMask80211pPowerClassA5MHz(double peakPower)
        {
            this.UpdateLimitMask80211pPowerClass5MHz(peakPower, x => this.spectrumGraphicalMeasurement.SmLimit5MHz80211pPowerClassA(x));
        }

        private void UpdateLimitMask80211pPowerClassA10MHz(double peakPower)
        {
            this.UpdateLimitMask80211pPowerClass10MHz(peakPower, x => this.spectrumGraphicalMeasurement.SmLimit10MHz80211pPowerClassA(x));
        }

        private void UpdateLimitMask80211pPowerClassA20MHz(double peakPower)
        {
            this.UpdateLimitMask80211pPowerClass20MHz(peakPower, x => this.spectrumGraphicalMeasurement.SmLimit20MHz80211pPowerClassA(x));
        }

        private void UpdateLimitMask80211pPowerClassB5MHz(double peakPower)
        {
            this.UpdateLimitMask80211pPowerClass5MHz(peakPower, x => this.spectrumGraphicalMeasurement.SmLimit5MHz80211pPowerClassB(x));
        }

        private void UpdateLimitMask80211pPowerClassB10MHz(double peakPower)
        {
            this.UpdateLimitMask80211pPowerClass10MHz(peakPower, x => this.spectrumGraphicalMeasurement.SmLimit10MHz80211pPowerClassB(x));
        }

        private void UpdateLimitMask80211pPowerClassB20MHz(double peakPower)
        {
            this.UpdateLimitMask80211pPowerClass20MHz(peakPower, x => this.spectrumGraphicalMeasurement.SmLimit20MHz80211pPowerClassB(x));
        }

        private void UpdateLimitMask80211pPowerClassC5MHz(double peakPower)
        {
            this.UpdateLimitMask80211pPowerClass5MHz(peakPower, x => this.spectrumGraphicalMeasurement.SmLimit5MHz80211pPowerClassC(x));
        }

        private void UpdateLimitMask80211pPowerClassC10MHz(double peakPower)
        {
            this.UpdateLimitMask80211pPowerClass10MHz(peakPower, x => this.spectrumGraphicalMeasurement.SmLimit10MHz80211pPowerClassC(x));
        }

        private void UpdateLimitMask80211pPowerClassC20MHz(double peakPower)
        {
            this.UpdateLimitMask80211pPowerClass20MHz(peakPower, x => this.spectrumGraphicalMeasurement.SmLimit20MHz80211pPowerClassC(x));
        }

        private void UpdateLimitMask80211pPowerClassD5MHz(double peakPower)
        {
            this.UpdateLimitMask80211pPowerClass5MHz(peakPower, x => this.spectrumGraphicalMeasurement.SmLimit5MHz80211pPowerClassD(x));
        }

        private void UpdateLimitMask80211pPowerClassD10MHz(double peakPower)
        {
            this.UpdateLimitMask80211pPowerClass10MHz(peakPower, x => this.spectrumGraphicalMeasurement.SmLimit10MHz80211pPowerClassD(x));
        }

        private void UpdateLimitMask80211pPowerClassD20MHz(double peakPower)
        {
            this.UpdateLimitMask80211pPowerClass20MHz(peakPower, x => this.spectrumGraphicalMeasurement.SmLimit20MHz80211pPowerClassD(x));
        }

        /// <summary>
        /// Power-class masks take five breakpoints. At 5 MHz they are 2.25, 2.5, 2.75, 5 and 7.5
        /// MHz, so L1 to L4 fall inside ±7.5 MHz and L5/U5 carry the tail to the graph edges.
        /// </summary>
        private void UpdateLimitMask80211pPowerClass5MHz(double peakPower, Func<WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass, double> limitvalueAt)
        {
            this.UpdatePowerClassLimitMask(peakPower, 2.25, 2.5, 2.75, 5.0, 7.5, limitvalueAt);
        }

        private void UpdateLimitMask80211pPowerClass10MHz(double peakPower, Func<WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass, double> limitvalueAt)
        {
            // The 10 MHz power-class breakpoints are 4.5, 5, 5.5, 10 and 15 MHz.
            this.UpdatePowerClassLimitMask(peakPower, 4.5, 5.0, 5.5, 10.0, 15.0, limitvalueAt);
        }

        private void UpdateLimitMask80211pPowerClass20MHz(double peakPower, Func<WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass, double> limitvalueAt)
        {
            // The 20 MHz power-class breakpoints are 9, 10, 11, 20 and 30 MHz.
            this.UpdatePowerClassLimitMask(peakPower, 9.0, 10.0, 11.0, 20.0, 30.0, limitvalueAt);
        }

        /// <summary>
        /// Builds the shared four-step mask from the peak power, four breakpoint frequencies and a
        /// lookup returning the dB offset for each mask point. The points are joined by sloped
        /// segments, with flat tails at the last offset out to the graph edges.
        /// </summary>
        private void UpdateLimitMask(double peakPower, double frequency1, double frequency2, double frequency3, double frequency4, Func<WlanSpectrumGraphicalMeasurement.SmPoint, double> limitvalueAt)
        {
            // Worked example for the 802.11g mask at a peak of 5 dBm: the reference runs from (-9,
            // 5) to (9, 5), and L1 goes from (-9, 5) to (-11, 5 + L1 offset).
            UpdateLimitLine(this.limitRef, new System.Windows.Point(-frequency1, peakPower), new System.Windows.Point(frequency1, peakPower));
            // L1 starts where the reference ends and finishes at the second breakpoint, so the
            // mask stays one connected line.
            UpdateLimitLine(this.limitL1, new System.Windows.Point(-frequency1, peakPower), new System.Windows.Point(-frequency2, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint.L1)));
            // Each segment starts at the previous segment's end point; changing one offset lookup
            // moves two adjacent end points.
            UpdateLimitLine(this.limitL2, new System.Windows.Point(-frequency2, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint.L1)), new System.Windows.Point(-frequency3, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint.L2)));
            // L3 ends at the fourth breakpoint, at the peak plus the L3 offset.
            UpdateLimitLine(this.limitL3, new System.Windows.Point(-frequency3, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint.L2)), new System.Windows.Point(-frequency4, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint.L3)));

            // A line emptied by RemoveOuterLimitLinesIfNotFullMask needs its two points added again.
            if (this.limitL4.Count != 0)
            {
                // The flat tail holds the L3 level out to minimumLimitFrequency, so it follows the
                // profile bandwidth.
                UpdateLimitLine(this.limitL4, new System.Windows.Point(-frequency4, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint.L3)), new System.Windows.Point(this.minimumLimitFrequency, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint.L3)));
            }
            else
            {
                this.limitL4.Add(new System.Windows.Point(-frequency4, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint.L3)));
                this.limitL4.Add(new System.Windows.Point(this.minimumLimitFrequency, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint.L3)));
            }
            
            // The upper side uses the U offsets at the same frequencies with the sign flipped, so
            // asymmetric offsets from the lookup are kept.
            UpdateLimitLine(this.limitU1, new System.Windows.Point(frequency1, peakPower), new System.Windows.Point(frequency2, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint.U1)));
            UpdateLimitLine(this.limitU2, new System.Windows.Point(frequency2, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint.U1)), new System.Windows.Point(frequency3, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint.U2)));
            // With the 802.11g frequencies, U3 runs from (20, peak + U2 offset) to (30, peak + U3
            // offset).
            UpdateLimitLine(this.limitU3, new System.Windows.Point(frequency3, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint.U2)), new System.Windows.Point(frequency4, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint.U3)));
            
            if (this.limitU4.Count != 0)
            {
                UpdateLimitLine(this.limitU4, new System.Windows.Point(frequency4, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint.U3)), new System.Windows.Point(this.maximumLimitFrequency, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint.U3)));
            }
            else
            {
                this.limitU4.Add(new System.Windows.Point(frequency4, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint.U3)));
                this.limitU4.Add(new System.Windows.Point(this.maximumLimitFrequency, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint.U3)));
            }

            // Clear unused lines
            this.limitL5.Clear();
            // Only the power-class masks use L5/U5, so switching from one of those masks leaves no
            // leftover outer segments.
            this.limitU5.Clear();
        }


        /// <summary>
        /// Builds the five-step 802.11p power-class mask. Both sides use the same UL offsets, so
        /// the shape is symmetric. L4/U4 now end at the fifth breakpoint, and L5/U5 carry the UL4
        /// level from there to the graph edges.
        /// </summary>
        private void UpdatePowerClassLimitMask(double peakPower, double frequency1, double frequency2, double frequency3, double frequency4, double frequency5, Func<WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass, double> limitvalueAt)
        {
            // Example at 10 MHz with peak 0 dBm: the reference runs from -4.5 to 4.5 at 0 dBm, and
            // L1 slopes to (-5, UL1 offset).
            UpdateLimitLine(this.limitRef, new System.Windows.Point(-frequency1, peakPower), new System.Windows.Point(frequency1, peakPower));
            UpdateLimitLine(this.limitL1, new System.Windows.Point(-frequency1, peakPower), new System.Windows.Point(-frequency2, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass.UL1)));
            UpdateLimitLine(this.limitL2, new System.Windows.Point(-frequency2, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass.UL1)), new System.Windows.Point(-frequency3, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass.UL2)));
            UpdateLimitLine(this.limitL3, new System.Windows.Point(-frequency3, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass.UL2)), new System.Windows.Point(-frequency4, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass.UL3)));

            // Unlike UpdateLimitMask, L4 here stops at -frequency5 rather than the graph edge,
            // since L5 continues the tail.
            if (this.limitL4.Count != 0)
            {
                UpdateLimitLine(this.limitL4, new System.Windows.Point(-frequency4, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass.UL3)), new System.Windows.Point(-frequency5, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass.UL4)));
            }
            else
            {
                this.limitL4.Add(new System.Windows.Point(-frequency4, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass.UL3)));
                this.limitL4.Add(new System.Windows.Point(-frequency5, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass.UL4)));
            }

            if (this.limitU5.Count != 0)
            {
                UpdateLimitLine(this.limitL5, new System.Windows.Point(-frequency5, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass.UL4)), new System.Windows.Point(this.minimumLimitFrequency, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass.UL4)));
            }
            else
            {
                this.limitL5.Add(new System.Windows.Point(-frequency5, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass.UL4)));
                this.limitL5.Add(new System.Windows.Point(this.minimumLimitFrequency, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass.UL4)));
            }

            // The upper segments reuse the lower side's UL offsets at positive frequencies, so U1
            // mirrors L1.
            UpdateLimitLine(this.limitU1, new System.Windows.Point(frequency1, peakPower), new System.Windows.Point(frequency2, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass.UL1)));
            UpdateLimitLine(this.limitU2, new System.Windows.Point(frequency2, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass.UL1)), new System.Windows.Point(frequency3, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass.UL2)));
            UpdateLimitLine(this.limitU3, new System.Windows.Point(frequency3, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass.UL2)), new System.Windows.Point(frequency4, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass.UL3)));
            
            // U4 mirrors L4, ending at +frequency5 at the UL4 level.
            if (this.limitU4.Count != 0)
            {
                UpdateLimitLine(this.limitU4, new System.Windows.Point(frequency4, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass.UL3)), new System.Windows.Point(frequency5, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass.UL4)));
            }
            else
            {
                this.limitU4.Add(new System.Windows.Point(frequency4, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass.UL3)));
                this.limitU4.Add(new System.Windows.Point(frequency5, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass.UL4)));
            }

            // U5 is the flat upper tail from +frequency5 to maximumLimitFrequency at the UL4
            // level; it is one of the segments RemoveOuterLimitLinesIfNotFullMask clears.
            if (this.limitU5.Count != 0)
            {
                UpdateLimitLine(this.limitU5, new System.Windows.Point(frequency5, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass.UL4)), new System.Windows.Point(this.maximumLimitFrequency, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass.UL4)));
            }
            else
            {
                this.limitU5.Add(new System.Windows.Point(frequency5, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass.UL4)));
                this.limitU5.Add(new System.Windows.Point(this.maximumLimitFrequency, peakPower + limitvalueAt(WlanSpectrumGraphicalMeasurement.SmPoint80211pPowerClass.UL4)));
            }
        }

        /// <summary>
        /// Treats the composite, sequential, true master and true slave MIMO segment types as MIMO;
        /// UpdateLimitLine skips masks for these unless the standard is 802.11n, ac, ax or be.
        /// </summary>
        private bool IsMimoSegment(CaptureSegment segment)
        {
            return segment is WlanCompositeMimoSegment
                || segment is WlanSequentialMimoSegment
                || segment is WlanTrueMimoMasterSegment
                || segment is WlanTrueMimoSlaveSegment;
        }
    }
}
