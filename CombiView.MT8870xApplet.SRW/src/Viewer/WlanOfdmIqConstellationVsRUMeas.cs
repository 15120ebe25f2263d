/*
 * Plots the I/Q constellation for an OFDM resource unit as two scatter traces: data subcarrier
 * points and pilot points. The graph is square and spans ±√2 on both axes. When the measurement
 * reports a new ConstellationResult or RUIndex, the traces are rebuilt on the dispatcher captured
 * at construction. If the segment's modulation scheme has changed, the axes and tick marks are
 * rebuilt first, with tick positions for that scheme. Enabled on the viewer is copied to the
 * measurement, and Dispose removes both handlers once.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    using Rendalor.SELNOVAN.CombiView.Data;
    using Rendalor.SELNOVAN.CombiView.Graph;
    using Rendalor.SELNOVAN.CombiView.Graph.ScatterPlot;
    using ScatterPlot = Rendalor.SELNOVAN.CombiView.Graph.ScatterPlot;
    using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
    using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
    using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
    using Rendalor.SELNOVAN.SRWireless.Common;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Threading;

    public class WlanOfdmIqConstellationVsRUMeas : BaseSegmentMeasurementWithGraph
    {
        private WlanOfdmIqConstellationVsRUMeasurement wlanOfdmIqConstellationVsRUMeasurement;
        /// <summary>
        /// The scheme the tick marks were last built for; it starts at 64QAM, so the first trace
        /// update redraws only if the segment uses another scheme.
        /// </summary>
        private WlanModulationScheme modulationScheme;
        private Dispatcher dispatcher;
        /// <summary>
        /// √2 ≈ 1.414 bounds every tick position used below; the outermost, 15/√170 ≈ 1.150, still
        /// fits inside.
        /// </summary>
        private readonly double initialxMin = -Math.Sqrt(2);
        private readonly double initialxMax = Math.Sqrt(2);
        private readonly double initialyMin = -Math.Sqrt(2);
        private readonly double initialyMax = Math.Sqrt(2);
        private AxisInfo horizontalAxis;
        private AxisInfo verticalAxis;
        /// <summary>
        /// Holds the points before PilotIndex; pilotTrace holds the rest.
        /// </summary>
        private DataTrace subCarrierTrace;
        private DataTrace pilotTrace;
        private bool disposed;


        /// <summary>
        /// Initializes a new instance of the WlanOfdmIqConstellationVsRUMeas class.
        /// </summary>
        /// <param name="wlanOfdmIqConstellationVsRUMeasurement">WLAN OFDM Constellation vs. RU measurement object.</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors",
            Justification = "See redmine issue #7506")]
        public WlanOfdmIqConstellationVsRUMeas(
                WlanOfdmIqConstellationVsRUMeasurement wlanOfdmIqConstellationVsRUMeasurement)
            : base("IQ Constellation v RU", wlanOfdmIqConstellationVsRUMeasurement,
                        new GraphSize(new Point(-Math.Sqrt(2), -Math.Sqrt(2)), new Point(Math.Sqrt(2), Math.Sqrt(2))))
        {
            // Matches the GraphSize given to the base; CreateAxes reads these bounds.
            this.XMin = this.initialxMin;
            this.XMax = this.initialxMax;
            this.YMin = this.initialyMin;
            this.YMax = this.initialyMax;
            this.GraphSize.IsSquare = true;
            modulationScheme = WlanModulationScheme.SixtyFourQam;

            // Runs before the measurement field is set at the end of the constructor. This works
            // because the scheme is 64QAM, which takes the default tick branch and never reads the
            // segment.
            CreateAxes();

            CreateTickMarks();

            // Create traces for I and Q  (BPSK, QPSK, 16/64/256QAM modulations).
            subCarrierTrace = new DataTrace("Subcarrier Constellation",
                                          "I",
                                          string.Empty,
                                          "Q",
                                          string.Empty,
                                          "ScatterPlot");

            // Each point is drawn as a Point shape of size 1.
            subCarrierTrace.Settings = new ScatterPlot.Settings(Shape.Point, 1);
            // The subcarrier trace is added before the pilot trace.
            TraceCollection.Add(subCarrierTrace);

            pilotTrace = new DataTrace("Pilot Constellation",
                                          "I",
                                          string.Empty,
                                          "Q",
                                          string.Empty,
                                          "ScatterPlot");

            pilotTrace.Settings = new ScatterPlot.Settings(Shape.Point, 1);
            TraceCollection.Add(pilotTrace);

            // Add PropertyChanged event handlers.
            this.wlanOfdmIqConstellationVsRUMeasurement = wlanOfdmIqConstellationVsRUMeasurement;
            // Updates arrive on the measurement's thread, so the handler marshals onto the
            // dispatcher stored below.
            this.wlanOfdmIqConstellationVsRUMeasurement.PropertyChanged += this.SegmentMeasurementPropertyChanged;
            this.PropertyChanged += this.ViewerPropertyChanged;
            dispatcher = Dispatcher.CurrentDispatcher;
        }

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // Unhooked before the base is disposed; the disposed flag makes repeat calls do
                // nothing.
                this.wlanOfdmIqConstellationVsRUMeasurement.PropertyChanged -=
                                                            this.SegmentMeasurementPropertyChanged;
                this.PropertyChanged -= this.ViewerPropertyChanged;

                base.Dispose(disposing);

                disposed = true;
            }
        }

        private void CreateAxes()
        {
            // Both axes start at the lower-left corner (XMin, YMin).
            horizontalAxis = new AxisInfo(new Point(this.XMin, this.YMin), this.XMin, this.XMax,
                Orientation.Horizontal, "I", Orientation.Horizontal);
            verticalAxis = new AxisInfo(new Point(this.XMin, this.YMin), this.YMin, this.YMax,
                Orientation.Vertical, "Q", Orientation.Horizontal);

            // These empty tick collections are replaced by CreateTickMarks, which both callers run
            // straight after this method.
            var zeroLabelMarks = new TickMarkCollection();
            zeroLabelMarks.Placement = Placement.Center;
            var verticalAxis_TickMarks = new TickMarkCollection();
            verticalAxis_TickMarks.Placement = Placement.Center;

            this.horizontalAxis.TickMark = verticalAxis_TickMarks;
            this.verticalAxis.TickMark = zeroLabelMarks;

            // Adds to the collection without clearing it, which is why RedrawGraph clears it
            // first.
            base.AxisCollection.Add(this.horizontalAxis);
            base.AxisCollection.Add(this.verticalAxis);
        }

        /// <summary>
        /// Update WlanModulationScheme if it is different from modulationScheme, and return a flag indicating whether
        /// the WlanModulationScheme was updated or not.
        /// </summary>
        /// <returns><b>true</b> If the WlanModulationScheme was updated. <b>false</b> otherwise.</returns>
        private bool UpdateModulationScheme()
        {
            // Segments that are not Wlan80211xSegment keep the current scheme and return false, so
            // the graph is not redrawn.
            CaptureSegment currentSegment = wlanOfdmIqConstellationVsRUMeasurement.Segment;
            if (currentSegment is Wlan80211xSegment)
            {
                Wlan80211xSegment wlanSegment = currentSegment as Wlan80211xSegment;
                if (this.modulationScheme != wlanSegment.ModulationScheme)
                {
                    this.modulationScheme = wlanSegment.ModulationScheme;
                    return true;
                }
            }
            return false;
        }

        private void RedrawGraph()
        {
            // Clearing first stops CreateAxes from adding a second pair of axes.
            this.AxisCollection.Clear();
            // A new GraphSize is built from the current bounds and made square again.
            GraphSize = new GraphSize(new Point(this.XMin, this.YMin), new Point(this.XMax,
                                        this.YMax));
            GraphSize.IsSquare = true;

            CreateAxes();
            CreateTickMarks();
        }

        private void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Update trace when the measurement is updated.
            if (e.PropertyName == "ConstellationResult" || e.PropertyName == "RUIndex")
            {
                // The lambda reads ConstellationResult when it runs, so the latest result is
                // drawn. Send priority makes the call wait until the trace is updated.
                dispatcher.Invoke(DispatcherPriority.Send, 
                                                           new Action(
                                                           () => UpdateTrace(wlanOfdmIqConstellationVsRUMeasurement.ConstellationResult))
                                                           );
            }
        }

        /// <summary>
        /// <param name="sender">Object sending the event.</param>
        /// <param name="e">Details for the ViewerPropertyChanged event.</param>
        /// </summary>
        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                // The viewer's Enabled state is copied to the measurement object.
                this.wlanOfdmIqConstellationVsRUMeasurement.Enabled = Enabled;
            }
        }

        /// <summary>
        /// Update traces with measurement data.
        /// </summary>
        /// <param name="evmConstellationRU">Constellation RU data.</param>
        private void UpdateTrace(WlanOfdmIqConstellationRUResult evmConstellationRU)
        {
            // check if there is any measured result data.
            if (evmConstellationRU != null && evmConstellationRU.NumberOfPoints > 0)
            {
                // Tick marks must fit the new scheme before the points are drawn.
                if (UpdateModulationScheme())
                {
                    RedrawGraph();
                }

                List<Point> points = new List<Point>();
                List<Point> pilotPoints = new List<Point>();

                for (int iIndex = 0; iIndex < evmConstellationRU.NumberOfPoints; iIndex++)
                {
                    // Points at PilotIndex and beyond go to the pilot trace. With 10 points and
                    // PilotIndex 8, points 0–7 are subcarriers and 8–9 are pilots. A PilotIndex of
                    // 0 puts every point in the subcarrier trace.
                    if ((evmConstellationRU.PilotIndex > 0) && iIndex >= evmConstellationRU.PilotIndex)
                    {
                        pilotPoints.Add(new Point(evmConstellationRU.IData[iIndex], evmConstellationRU.QData[iIndex]));
                    }
                    else
                    {
                        points.Add(new Point(evmConstellationRU.IData[iIndex], evmConstellationRU.QData[iIndex]));
                    }

                }

                // Both traces are replaced as a whole, so no points from the previous RU remain.
                pilotTrace.Replace(pilotPoints);
                subCarrierTrace.Replace(points);
            }
            else
            {
                // A null result or one with no points empties both traces.
                pilotTrace.Clear();
                subCarrierTrace.Clear();
            }
        }


        /// <summary>
        /// Create horizontal and vertical axis tick marks.
        /// </summary>
        private void CreateTickMarks()
        {
            // ideal x/y axis position.
            double unitLevel = 1;

            // BPSK
            double BPSK = 1 / Math.Sqrt(2);
            // QPSK
            double QPSK = 1 / Math.Sqrt(10);
            // 16QAM
            double QAM16 = 1 / Math.Sqrt(42);
            // 64QAM
            double QAM64 = 1 / Math.Sqrt(170);

            TickMarkCollection zeroLabelMarks = new TickMarkCollection();
            zeroLabelMarks.Placement = Placement.Center;
            TickMarkCollection verticalAxis_TickMarks = new TickMarkCollection();
            verticalAxis_TickMarks.Placement = Placement.Center;

            // 64QAM has no case of its own and falls to the default branch, as do any other
            // schemes not listed.
            switch (this.modulationScheme)
            {
                case WlanModulationScheme.Bpsk:
                    // For 802.11b, either a direct 802.11b segment or an auto-ID segment that
                    // identified WLan_B, the ticks go at ±1/√2 ≈ ±0.707 on both axes. Otherwise
                    // they go at ±1 on one axis and 0 on the other.
                    bool is802_11b = false;
                    // WLAN SISO phase error tick mark setting
                    if (wlanOfdmIqConstellationVsRUMeasurement.Segment is Wlan80211bSegment)
                    {
                        is802_11b = true;
                    }
                    // WLAN SISO Auto-ID D-OFDM with fixed 802.11B
                    else if ((wlanOfdmIqConstellationVsRUMeasurement.Segment is WlanDsssAutoIdentifySegment))
                    {
                        WlanDsssAutoIdentifySegment autoSegment = wlanOfdmIqConstellationVsRUMeasurement.Segment as WlanDsssAutoIdentifySegment;
                        is802_11b = (autoSegment.AutoIdWirelessStandard == WirelessStandard.WLan_B);
                    }
                    if (is802_11b)
                    {
                        verticalAxis_TickMarks.Add(new double[] { -BPSK, BPSK });
                        zeroLabelMarks.Add(new double[] { -BPSK, BPSK });
                    }
                    else
                    {
                        verticalAxis_TickMarks.Add(new double[] { -unitLevel, unitLevel });
                        zeroLabelMarks.Add(0);
                    }
                    break;

                case WlanModulationScheme.Qpsk:
                    verticalAxis_TickMarks.Add(new double[] { -BPSK, BPSK});
                    zeroLabelMarks.Add(new double[] { -BPSK, BPSK});
                    break;

                case WlanModulationScheme.SixteenQam:
                    // Four levels: ±1/√10 ≈ ±0.316 and ±3/√10 ≈ ±0.949.
                    verticalAxis_TickMarks.Add(new double[] { -3 * QPSK, -QPSK, QPSK, 3 * QPSK});
                    zeroLabelMarks.Add(new double[] { -3 * QPSK, -QPSK, QPSK, 3 * QPSK});
                    break;

                case WlanModulationScheme.TwoFiftySixQam:
                    // Sixteen odd multiples of 1/√170; for example, 15/√170 ≈ 1.150 is the
                    // outermost.
                    verticalAxis_TickMarks.Add(new double[] { -15 * QAM64, -13 * QAM64, -11 * QAM64, -9 * QAM64, 
                                                              -7 * QAM64, -5 * QAM64, -3 * QAM64, -QAM64, QAM64, 
                                                              3 * QAM64, 5 * QAM64, 7 * QAM64, 9 * QAM64, 
                                                              11 * QAM64, 13 * QAM64, 15 * QAM64});
                    zeroLabelMarks.Add(new double[] { -15 * QAM64, -13 * QAM64, -11 * QAM64, -9 * QAM64, 
                                                              -7 * QAM64, -5 * QAM64, -3 * QAM64, -QAM64, QAM64, 
                                                              3 * QAM64, 5 * QAM64, 7 * QAM64, 9 * QAM64, 
                                                              11 * QAM64, 13 * QAM64, 15 * QAM64});
                    break;

                default:
                    // Eight odd multiples of 1/√42; for example, 7/√42 ≈ 1.080 is the outermost.
                    verticalAxis_TickMarks.Add(new double[] { -7 * QAM16, -5 * QAM16, -3 * QAM16, -QAM16, 
                                                              QAM16, 3 * QAM16, 5 * QAM16, 7 * QAM16 });
                    zeroLabelMarks.Add(new double[] { -7 * QAM16, -5 * QAM16, -3 * QAM16, -QAM16, 
                                                      QAM16, 3 * QAM16, 5 * QAM16, 7 * QAM16 });
                    break;
            }

            // Swaps in the new collections, replacing the empty ones CreateAxes left.
            this.horizontalAxis.TickMark = verticalAxis_TickMarks;
            this.verticalAxis.TickMark = zeroLabelMarks;
        }

    }
}
