/*
 * Draws a WLAN spectral profile: up to eight per-gate power traces plus a spectral mask made of
 * nine limit-line segments. The graphical measurement raises PropertyChanged for GraphicalResult,
 * and the handler moves the work onto the dispatcher captured at construction. There, UpdateTrace
 * replots each gate, resizes the frequency axis to the bandwidth the data reports, and tracks the
 * highest sample across all gates. UpdateLimitLine then picks a mask layout from the segment's
 * standard and PPDU type and hangs every segment off that peak. Gate and limit settings are edited
 * in modal windows bound to the two measurements' configuration objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.Viewer;

using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Graph viewer for one segment measurement; the base class owns the axis, trace, limit and
    /// marker collections that this class fills and replaces.
    /// </summary>
    public class WlanSpectralProfileMeas : BaseSegmentMeasurementWithGraph
    {
        /// <summary>
        /// Start-up span is 160 MHz centred on zero, which gives -80 to +80 MHz; the power range
        /// -120 to +20 dBm is constant and ReSize never changes it.
        /// </summary>
        private const double initialBandwidth = 160;
        private const double initialxMin = -80;
        private const double initialxMax = 80;
        private const double yMin = -120;
        private const double yMax = 20;
        private const double xStep = 10;
        private const double yStep = 10;

        private const int maxGates = 8;

        /// <summary>
        /// Current frequency span in MHz; after ReSize, xMin is -bandwidth/2 and xMax is
        /// +bandwidth/2, and the initial values follow the same rule.
        /// </summary>
        private double xMin;
        private double xMax;
        private double bandwidth;

        /// <summary>
        /// The graphical measurement supplies the results, the standard and the mask offsets; the
        /// numeric one is used here only for its gate configuration.
        /// </summary>
        private WlanSpectrumGraphicalMeasurement spectrumGraphicalMeasurement;
        private WlanSpectrumNumericMeasurement spectrumNumericMeasurement;

        /// <summary>
        /// Dispatcher of the thread that built the viewer; result updates are marshalled onto it
        /// before they touch the graph collections.
        /// </summary>
        private Dispatcher dispatcher;

        /// <summary>
        /// Trace at index i shows gate i+1, matching the order of the Gate1Profile..Gate8Profile
        /// calls in UpdateTrace.
        /// </summary>
        private List<DataTrace> dataTraces;

        /// <summary>
        /// Mask pieces: limitRef is the flat in-band line at the peak, L1..L4 step outward on the
        /// negative-frequency side and U1..U4 on the positive side, and each segment starts where
        /// the previous one ends.
        /// </summary>
        private LimitLine limitRef;
        private LimitLine limitL1;
        private LimitLine limitL2;
        private LimitLine limitL3;
        private LimitLine limitL4;
        private LimitLine limitU1;
        private LimitLine limitU2;
        private LimitLine limitU3;
        private LimitLine limitU4;

        /// <summary>
        /// Two markers, each reading its position in MHz and its value in dBm.
        /// </summary>
        private MarkerInfo marker1Info;
        private MarkerInfo marker2Info;

        /// <summary>
        /// Running maximum over every sample of every gate in the current result, starting from
        /// yMin, so the mask reference never sits below -120 dBm.
        /// </summary>
        private double limitPeakPower;
        /// <summary>
        /// Set until the first non-empty gate trace has been drawn; that draw places the markers
        /// once at their defaults.
        /// </summary>
        private bool firstTraceUpdate;

        /// <summary>
        /// The base gets the graphical measurement and an initial graph area of -80..80 MHz by
        /// -120..20 dBm.
        /// </summary>
        public WlanSpectralProfileMeas(WlanSpectrumGraphicalMeasurement spectrumGraphicalMeasurement, WlanSpectrumNumericMeasurement spectrumNumericMeasurement)
            : base("Spectral Profile", spectrumGraphicalMeasurement, new GraphSize(new Point(initialxMin, yMin), new Point(initialxMax, yMax)))
        {
            // The span fields must be set before CreateAxes, which reads xMin and xMax.
            xMin = initialxMin;
            xMax = initialxMax;
            bandwidth = initialBandwidth;

            // Traces and limit lines are created before any handler is attached, so a result event
            // can never find them null.
            ConfigureDataTraceCollection();
            ConfigureLimitLineCollection();
            CreateAxes();
            CreateMarkers();

            // CreateMarkers has not positioned the markers; the first drawn trace does that.
            firstTraceUpdate = true;

            limitPeakPower = yMin;                                                      

            this.spectrumGraphicalMeasurement = spectrumGraphicalMeasurement;
            this.spectrumNumericMeasurement = spectrumNumericMeasurement;
                                
            // Results come only through this subscription, and Enabled on the viewer is forwarded
            // back to the measurement by ViewerPropertyChanged.
            this.spectrumGraphicalMeasurement.PropertyChanged += SegmentMeasurementPropertyChanged;
            PropertyChanged += ViewerPropertyChanged;

            // Dispatcher.CurrentDispatcher returns the dispatcher for the calling thread, so the
            // viewer must be built on the thread that owns the graph.
            dispatcher = Dispatcher.CurrentDispatcher;

            // Tells the capture control to show the gate and limit buttons; each command opens a
            // modal dialog.
            this.HasGates = true;
            this.GatesConfigurationCommand = new CaptureControl.ConfigurationCommand(() => OpenGateConfigurationWindow());

            this.HasLimits = true;
            this.LimitsConfigurationCommand = new CaptureControl.ConfigurationCommand(() => OpenConfigureLimitsWindow());
        }

        /// <summary>
        /// Builds both axes from the current xMin/xMax. Both axes have their origin at the
        /// bottom-left corner (xMin, yMin), so the axes must be rebuilt whenever the span changes.
        /// </summary>
        private void CreateAxes()
        {
            // x-axis
            AxisInfo xAxisInfo = new AxisInfo(new Point(xMin, yMin), xMin, xMax, Orientation.Horizontal, "Frequency (MHz)");            
            // Frequency ticks fall every 10 MHz, are labelled with no decimals and sit below the
            // axis.
            Consequtive xGrid = new Consequtive("F0") { Placement = Placement.Below, TickMarkStep = xStep };
            xAxisInfo.TickMark = xGrid;

            // y-axis
            AxisInfo yAxisInfo = new AxisInfo(new Point(xMin, yMin), yMin, yMax, Orientation.Vertical, "Power (dBm)");            
            // Power ticks fall every 10 dBm, are labelled with one decimal and sit left of the
            // axis.
            Consequtive yGrid = new Consequtive("F1") { TickMarkStep = yStep, Placement = Placement.Left };
            yAxisInfo.TickMark = yGrid;

            this.AxisCollection.Add(xAxisInfo);
            this.AxisCollection.Add(yAxisInfo);
        }
        
        /// <summary>
        /// Re-centres the frequency axis on zero for a new bandwidth in MHz; for example, 40 gives
        /// -20..+20. The y range is left alone.
        /// </summary>
        private void ReSize(double bandwidth)        
        {
            this.bandwidth = bandwidth;
            this.xMin = -bandwidth / 2.0;
            this.xMax = bandwidth / 2.0;

            // The old axes still carry the old limits, so they are removed before CreateAxes adds
            // new ones; without this the collection would hold two pairs.
            this.AxisCollection.Clear();

            this.GraphSize = new GraphSize(new Point(xMin, yMin), new Point(xMax, yMax));
            
            CreateAxes();
            // Markers go back to the thirds of the new span, so they cannot be stranded outside
            // it.
            SetDefaultMarkerPositions();
        }

        /// <summary>
        /// Creates the two markers with the same units and formats: positions are shown with one
        /// decimal and values with two.
        /// </summary>
        private void CreateMarkers()
        {
            marker1Info = new MarkerInfo();
            marker1Info.UnitsX = "MHz";
            marker1Info.UnitsY = "dBm";
            marker1Info.PositionFormat = "{0:F1} {1}";
            marker1Info.ValueFormat = "{0:F2} {1}";

            this.MarkerCollection.Add(marker1Info);

            marker2Info = new MarkerInfo();
            marker2Info.UnitsX = "MHz";
            marker2Info.UnitsY = "dBm";
            marker2Info.PositionFormat = "{0:F1} {1}";
            marker2Info.ValueFormat = "{0:F2} {1}";

            MarkerCollection.Add(marker2Info);                      
        }

        /// <summary>
        /// Puts the markers at one third and two thirds of the span; for -80..80 that is 160/3 - 80
        /// ≈ -26.7 MHz and about +26.7 MHz.
        /// </summary>
        private void SetDefaultMarkerPositions()
        {
            marker1Info.Position = (xMax - xMin) / 3.0 + xMin;
            marker2Info.Position = (xMax - xMin) / 3.0 * 2.0 + xMin;
        }

        /// <summary>
        /// Keeps the measurement's Enabled in step with the viewer's, so turning the viewer off
        /// also turns its measurement off.
        /// </summary>
        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                this.spectrumGraphicalMeasurement.Enabled = Enabled;
            }
        }

        /// <summary>
        /// Reacts only to GraphicalResult; other property changes on the measurement are ignored.
        /// </summary>
        private void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "GraphicalResult")
            {
                // Invoke at Send priority runs the update on the UI thread and blocks the raising
                // thread until it finishes, so the result is read before the next one can arrive.
                dispatcher.Invoke(
                    DispatcherPriority.Send,
                    new Action(
                    delegate
                    {
                        UpdateTrace(spectrumGraphicalMeasurement.GraphicalResult);

                        // This runs after UpdateTrace has set every mask segment; it then
                        // collapses the outermost L4/U4 pieces to a zero-length line at the origin
                        // when the full mask is off, hiding them until the next update.
                        if (false == spectrumGraphicalMeasurement.FullMaskEnable) 
                        {
                            UpdateLimitLine(limitL4, new Point(0, 0), new Point(0, 0)); 
                            UpdateLimitLine(limitU4, new Point(0, 0), new Point(0, 0)); 
                        }
                    }
                ));                                            
            }
        }

        /// <summary>
        /// Replots all eight gates from one result, then redraws the mask. A null result changes
        /// nothing, so the traces and mask from the previous result stay on screen.
        /// </summary>
        private void UpdateTrace(WlanSpectralProfileBinary spectralProfile)
        {
            if (null != spectralProfile)
            {
                int traceIndex = 0;
                // The peak is reset for each result, so the mask follows the current data instead
                // of the highest value ever seen.
                limitPeakPower = yMin;

                UpdateGateTrace(traceIndex++, spectralProfile.Gate1Profile);
                UpdateGateTrace(traceIndex++, spectralProfile.Gate2Profile);
                UpdateGateTrace(traceIndex++, spectralProfile.Gate3Profile);
                UpdateGateTrace(traceIndex++, spectralProfile.Gate4Profile);
                UpdateGateTrace(traceIndex++, spectralProfile.Gate5Profile);
                UpdateGateTrace(traceIndex++, spectralProfile.Gate6Profile);
                UpdateGateTrace(traceIndex++, spectralProfile.Gate7Profile);
                UpdateGateTrace(traceIndex++, spectralProfile.Gate8Profile);
                // Called only after all eight gates have been scanned, so the mask reference is
                // the maximum over every gate.
                UpdateLimitLine(this.limitPeakPower);
            }
        }

        /// <summary>
        /// Draws one gate's samples spread evenly across the current span and raises limitPeakPower
        /// to any higher sample. A null or empty profile clears that trace, so a gate with no data
        /// disappears.
        /// </summary>
        private void UpdateGateTrace(int traceIndex, WlanSpectralGateProfileBinary spectralProfile)
        {
            if (null != spectralProfile && spectralProfile.Count > 0)
            {
                // The bandwidth is scaled by 1e-6 to the MHz units of the axis; for example, 20e6
                // becomes 20.
                double tmpBandwidth = spectralProfile.Bandwidth * 1e-6;           
                // The graph is resized only when the reported bandwidth differs from the current
                // one, so the axes are not rebuilt for every result at a steady bandwidth. If
                // gates report different bandwidths, the later gate's value wins.
                if (bandwidth != tmpBandwidth)
                {
                    ReSize(tmpBandwidth);
                }

                List<Point> dataPoints = new List<Point>();

                // Each gate's samples start at the left edge of the span.
                double x = xMin;
                // The span is split into Count equal steps. For example, -10..10 MHz with 200
                // samples gives a step of 0.1, so the points run from -10 to 9.9 and the last one
                // falls one step short of xMax.
                double step = (xMax - xMin) / spectralProfile.Count;
                for (int i = 0; i < spectralProfile.Count; i++)
                {
                    dataPoints.Add(new Point(x, spectralProfile[i]));
                    x += step;

                    // Compares each sample with the running peak, which is shared across gates, so
                    // a later gate only raises it.
                    if (spectralProfile[i] > Convert.ToSingle(limitPeakPower))
                    {
                        limitPeakPower = Convert.ToDouble(spectralProfile[i]);
                    }
                }

                // Replace swaps in the whole point list at once, so the trace never shows a mix of
                // old and new samples.
                dataTraces[traceIndex].Replace(dataPoints);
                // Default marker positions are applied once, after the first real data and after
                // any ReSize for that gate has already fixed the span.
                if (firstTraceUpdate)
                {
                    firstTraceUpdate = false;
                    SetDefaultMarkerPositions();
                }
            }
            else
            {
                // An empty or missing gate leaves its trace with no points instead of showing
                // stale data.
                dataTraces[traceIndex].Clear();
            }           
        }

        /// <summary>
        /// Edits the numeric measurement's gate configuration in a modal dialog; ShowDialog blocks
        /// until the window closes.
        /// </summary>
        private void OpenGateConfigurationWindow()
        {
            GateConfigurationWindow gateConfigurationWindow = new GateConfigurationWindow(spectrumNumericMeasurement.GateConfiguration);
            gateConfigurationWindow.ShowDialog();
        }

        /// <summary>
        /// Edits the graphical measurement's spectral-mask limit settings in a modal dialog; those
        /// settings feed the SmLimit offsets used when the mask is built.
        /// </summary>
        private void OpenConfigureLimitsWindow()
        {
            LimitConfigurationTabWindow spectralMaskLimitConfigurationWindow = new LimitConfigurationTabWindow(spectrumGraphicalMeasurement.SpectralMaskLimitsConfig);
            spectralMaskLimitConfigurationWindow.ShowDialog();
        }

        /// <summary>
        /// Creates one line-plot trace per gate, named Gate1..Gate8 in frequency/MHz versus
        /// power/dBm, and makes them the only traces in the base collection.
        /// </summary>
        private void ConfigureDataTraceCollection()
        {
            // create the traces
            this.dataTraces = new List<DataTrace>();
            dataTraces.Add(CreateDataTrace(1));
            dataTraces.Add(CreateDataTrace(2));
            dataTraces.Add(CreateDataTrace(3));
            dataTraces.Add(CreateDataTrace(4));
            dataTraces.Add(CreateDataTrace(5));
            dataTraces.Add(CreateDataTrace(6));
            dataTraces.Add(CreateDataTrace(7));
            dataTraces.Add(CreateDataTrace(8));           

            // Clearing first keeps the collection to exactly these eight traces.
            TraceCollection.Clear();
            foreach (DataTrace trace in dataTraces)
            {
                TraceCollection.Add(trace);
            }
        }

        /// <summary>
        /// All nine segments start as zero-length lines at the origin, so no mask is visible until
        /// the first result arrives; they are only moved afterwards, never replaced.
        /// </summary>
        private void ConfigureLimitLineCollection()
        {
            limitRef = new LimitLine("limitRef", new Point(0, 0), new Point(0, 0));
            limitL1 = new LimitLine("limitL1", new Point(0, 0), new Point(0, 0));
            limitL2 = new LimitLine("limitL2", new Point(0, 0), new Point(0, 0));
            limitL3 = new LimitLine("limitL3", new Point(0, 0), new Point(0, 0));
            limitL4 = new LimitLine("limitL4", new Point(0, 0), new Point(0, 0));
            limitU1 = new LimitLine("limitU1", new Point(0, 0), new Point(0, 0));
            limitU2 = new LimitLine("limitU2", new Point(0, 0), new Point(0, 0));
            limitU3 = new LimitLine("limitU3", new Point(0, 0), new Point(0, 0));
            limitU4 = new LimitLine("limitU4", new Point(0, 0), new Point(0, 0));

            this.LimitCollection.Add(limitRef);
            this.LimitCollection.Add(limitL1);
            this.LimitCollection.Add(limitL2);
            this.LimitCollection.Add(limitL3);
            this.LimitCollection.Add(limitL4);
            this.LimitCollection.Add(limitU1);
            this.LimitCollection.Add(limitU2);
            this.LimitCollection.Add(limitU3);
            this.LimitCollection.Add(limitU4);
        }

        /// <summary>
        /// The name pattern Gate{n} ties the trace label to the gate number passed in.
        /// </summary>
        private static DataTrace CreateDataTrace(int gateNumber)
        {
            return new DataTrace(String.Format("Gate{0}", gateNumber), "Frequency", "MHz", "Power", "dBm", "LinePlot");
        }

        /// <summary>
        /// Chooses the mask layout for the segment's current standard and moves all nine segments
        /// relative to peakPower. For a standard other than B, G, A, N or AC, or an AC PPDU type
        /// outside the four handled, no segment moves and the previous mask stays.
        /// </summary>
        private void UpdateLimitLine(double peakPower)
        {
            WirelessStandard standard = WirelessStandard.None;
            Wlan80211nPpduType nPduFormat = Wlan80211nPpduType.Ppdu20MHz;
            Wlan80211acPpduType acPduFormat = Wlan80211acPpduType.Ppdu20MHz;
            // The PPDU type is read only for N and AC, through the segment's config interface; the
            // defaults of 20 MHz are used in every other case.
            standard = this.spectrumGraphicalMeasurement.Segment.CurrentStandard;
            if (standard == WirelessStandard.WLan_N)
            {
                IWlan80211nConfig nTemp = this.spectrumGraphicalMeasurement.Segment as IWlan80211nConfig;
                nPduFormat = nTemp.nPpduType;
            }
            else if (standard == WirelessStandard.WLan_AC)
            {
                IWlan80211acConfig nTemp = this.spectrumGraphicalMeasurement.Segment as IWlan80211acConfig;
                acPduFormat = nTemp.acPpduType;
            }

            if (standard == WirelessStandard.WLan_B)
            {
                UpdateLimitLineDSSS(peakPower);
            }
            else if (standard == WirelessStandard.WLan_G)
            {
                UpdateLimitLine80211g20MHz(peakPower);
            }       
            else if (standard == WirelessStandard.WLan_A)
            {
                UpdateLimitLine80211a20MHz(peakPower);
            }          
            else if (standard == WirelessStandard.WLan_N)
            {
                // For 802.11n, every PPDU type other than 20 MHz gets the 40 MHz mask.
                if (nPduFormat == Wlan80211nPpduType.Ppdu20MHz)
                {
                    UpdateLimitLine80211n20MHz(peakPower);
                }
                else
                {
                    UpdateLimitLine80211n40MHz(peakPower);
                }
            }        
            else if (standard == WirelessStandard.WLan_AC)
            {
                // For 802.11ac, the 20, 40, 80 and 160 MHz PPDU types each have their own layout.
                if (acPduFormat == Wlan80211acPpduType.Ppdu20MHz)
                {
                    UpdateLimitLine80211ac20MHz(peakPower);
                }
                else if (acPduFormat == Wlan80211acPpduType.Ppdu40MHz)
                {
                    UpdateLimitLine80211ac40MHz(peakPower);
                }
                else if (acPduFormat == Wlan80211acPpduType.Ppdu80MHz)
                {
                    UpdateLimitLine80211ac80MHz(peakPower);
                }
                else if (acPduFormat == Wlan80211acPpduType.Ppdu160MHz)
                {
                    UpdateLimitLine80211ac160MHz(peakPower);
                }
            }         
        }

        /// <summary>
        /// 802.11b (DSSS) mask made of vertical steps at ±11 and ±22 MHz joined by flat runs, with
        /// each level set as peakPower plus the SmLimit80211bIeee offset for that point.
        /// </summary>
        private void UpdateLimitLineDSSS(double peakPower)
        {
            // The reference line is flat at the peak from -11 to +11 MHz; every other level is
            // measured from this power.
            UpdateLimitLine(limitRef, new Point(-11, peakPower), new Point(11, peakPower));

            // A vertical drop at -11 MHz from the peak down to the L1 level; for example, a peak
            // of -10 dBm and an offset of -30 would put the bottom at -40 dBm.
            UpdateLimitLine(limitL1,
                new Point(-11, peakPower),
                new Point(-11, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.L1)));           
            
            // A flat run at the L1 level from -11 out to -22 MHz.
            UpdateLimitLine(limitL2, 
                new Point(-11, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.L1)), 
                new Point(-22, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.L1)));

            // A second vertical step at -22 MHz, from the L1 level to the L2 level.
            UpdateLimitLine(limitL3,
                new Point(-22, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.L1)),
                new Point(-22, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.L2)));
            
            // The L2 level carries on flat to the left edge of the span, so it follows any ReSize.
            UpdateLimitLine(limitL4, 
                new Point(-22, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.L2)), 
                new Point(xMin, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.L2)));

            UpdateLimitLine(limitU1,
                new Point(+11, peakPower),
                new Point(+11, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.U1)));            
            
            UpdateLimitLine(limitU2, 
                new Point(+11, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.U1)), 
                new Point(+22, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.U1)));

            UpdateLimitLine(limitU3,
                new Point(+22, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.U1)),
                new Point(+22, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.U2)));
            
            UpdateLimitLine(limitU4, 
                new Point(+22, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.U2)), 
                new Point(xMax, peakPower + this.spectrumGraphicalMeasurement.SmLimit80211bIeee(WlanSpectrumGraphicalMeasurement.SmPoint.U2)));
        }

        /// <summary>
        /// 20 MHz mask for 802.11g: flat reference over ±9 MHz, then sloped segments through break
        /// points at ±11, ±20 and ±30 MHz, then a flat run to the span edge at the L3/U3 level.
        /// </summary>
        private void UpdateLimitLine80211g20MHz(double peakPower)
        {
            // The reference is flat at the peak from -9 to +9 MHz.
            UpdateLimitLine(limitRef, new Point(-9, peakPower), new Point(9, peakPower));

            // L1 slopes from the peak at -9 MHz down to the L1 level at -11 MHz.
            UpdateLimitLine(limitL1,
                new Point(-9, peakPower),
                new Point(-11, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211g(WlanSpectrumGraphicalMeasurement.SmPoint.L1)));
            
            UpdateLimitLine(limitL2, 
                new Point(-11, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211g(WlanSpectrumGraphicalMeasurement.SmPoint.L1)), 
                new Point(-20, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211g(WlanSpectrumGraphicalMeasurement.SmPoint.L2)));

            UpdateLimitLine(limitL3,
                new Point(-20, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211g(WlanSpectrumGraphicalMeasurement.SmPoint.L2)),
                new Point(-30, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211g(WlanSpectrumGraphicalMeasurement.SmPoint.L3)));
            
            // The last lower segment holds the L3 level from -30 MHz to the left edge; it is one
            // of the two segments hidden when the full mask is off.
            UpdateLimitLine(limitL4, 
                new Point(-30, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211g(WlanSpectrumGraphicalMeasurement.SmPoint.L3)), 
                new Point(xMin, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211g(WlanSpectrumGraphicalMeasurement.SmPoint.L3)));

            UpdateLimitLine(limitU1,
                new Point(+9, peakPower),
                new Point(+11, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211g(WlanSpectrumGraphicalMeasurement.SmPoint.U1)));
            
            UpdateLimitLine(limitU2, 
                new Point(+11, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211g(WlanSpectrumGraphicalMeasurement.SmPoint.U1)), 
                new Point(yMax, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211g(WlanSpectrumGraphicalMeasurement.SmPoint.U2)));

            UpdateLimitLine(limitU3,
                new Point(yMax, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211g(WlanSpectrumGraphicalMeasurement.SmPoint.U2)),
                new Point(+30, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211g(WlanSpectrumGraphicalMeasurement.SmPoint.U3)));

            UpdateLimitLine(limitU4,
                new Point(+30, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211g(WlanSpectrumGraphicalMeasurement.SmPoint.U3)),
                new Point(xMax, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211g(WlanSpectrumGraphicalMeasurement.SmPoint.U3)));
        }

        /// <summary>
        /// 802.11a 20 MHz mask; same break points and segment order as the 802.11g layout, with
        /// offsets from SmLimit20MHz80211a.
        /// </summary>
        private void UpdateLimitLine80211a20MHz(double peakPower)
        {
            UpdateLimitLine(limitRef, new Point(-9, peakPower), new Point(9, peakPower));

            UpdateLimitLine(limitL1,
                new Point(-9, peakPower),
                new Point(-11, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211a(WlanSpectrumGraphicalMeasurement.SmPoint.L1)));
            
            UpdateLimitLine(limitL2, 
                new Point(-11, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211a(WlanSpectrumGraphicalMeasurement.SmPoint.L1)), 
                new Point(-20, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211a(WlanSpectrumGraphicalMeasurement.SmPoint.L2)));

            UpdateLimitLine(limitL3,
                new Point(-20, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211a(WlanSpectrumGraphicalMeasurement.SmPoint.L2)),
                new Point(-30, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211a(WlanSpectrumGraphicalMeasurement.SmPoint.L3)));
            
            UpdateLimitLine(limitL4, 
                new Point(-30, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211a(WlanSpectrumGraphicalMeasurement.SmPoint.L3)), 
                new Point(xMin, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211a(WlanSpectrumGraphicalMeasurement.SmPoint.L3)));

            UpdateLimitLine(limitU1,
                new Point(+9, peakPower),
                new Point(+11, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211a(WlanSpectrumGraphicalMeasurement.SmPoint.U1)));
            
            UpdateLimitLine(limitU2, 
                new Point(+11, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211a(WlanSpectrumGraphicalMeasurement.SmPoint.U1)), 
                new Point(yMax, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211a(WlanSpectrumGraphicalMeasurement.SmPoint.U2)));

            UpdateLimitLine(limitU3,
                new Point(yMax, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211a(WlanSpectrumGraphicalMeasurement.SmPoint.U2)),
                new Point(+30, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211a(WlanSpectrumGraphicalMeasurement.SmPoint.U3)));

            UpdateLimitLine(limitU4,
                new Point(+30, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211a(WlanSpectrumGraphicalMeasurement.SmPoint.U3)),
                new Point(xMax, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211a(WlanSpectrumGraphicalMeasurement.SmPoint.U3)));
        }

        /// <summary>
        /// 802.11n 20 MHz mask; same break points and segment order as the 20 MHz 802.11g layout,
        /// with offsets from SmLimit20MHz80211n.
        /// </summary>
        private void UpdateLimitLine80211n20MHz(double peakPower)
        {
            UpdateLimitLine(limitRef, new Point(-9, peakPower), new Point(9, peakPower));

            UpdateLimitLine(limitL1,
                new Point(-9, peakPower),
                new Point(-11, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.L1)));
            
            UpdateLimitLine(limitL2, 
                new Point(-11, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.L1)), 
                new Point(-20, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.L2)));

            UpdateLimitLine(limitL3,
                new Point(-20, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.L2)),
                new Point(-30, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.L3)));
            
            UpdateLimitLine(limitL4, 
                new Point(-30, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.L3)), 
                new Point(xMin, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.L3)));

            UpdateLimitLine(limitU1,
                new Point(+9, peakPower),
                new Point(+11, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.U1)));
            
            UpdateLimitLine(limitU2, 
                new Point(+11, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.U1)), 
                new Point(yMax, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.U2)));

            UpdateLimitLine(limitU3,
                new Point(yMax, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.U2)),
                new Point(+30, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.U3)));

            UpdateLimitLine(limitU4,
                new Point(+30, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.U3)),
                new Point(xMax, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.U3)));
        }

        /// <summary>
        /// 802.11n 40 MHz mask: reference over ±19 MHz, break points at ±21, ±40 and ±60 MHz, then
        /// the L3/U3 level runs flat to each edge of the span.
        /// </summary>
        private void UpdateLimitLine80211n40MHz(double peakPower)
        {
            UpdateLimitLine(limitRef, new Point(-19, peakPower), new Point(19, peakPower));

            UpdateLimitLine(limitL1,
                new Point(-19, peakPower),
                new Point(-21, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.L1)));
            
            UpdateLimitLine(limitL2, 
                new Point(-21, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.L1)), 
                new Point(-40, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.L2)));

            UpdateLimitLine(limitL3,
                new Point(-40, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.L2)),
                new Point(-60, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.L3)));
            
            UpdateLimitLine(limitL4, 
                new Point(-60, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.L3)), 
                new Point(xMin, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.L3)));

            UpdateLimitLine(limitU1,
                new Point(+19, peakPower),
                new Point(+21, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.U1)));
            
            UpdateLimitLine(limitU2, 
                new Point(+21, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.U1)), 
                new Point(+40, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.U2)));

            UpdateLimitLine(limitU3,
                new Point(+40, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.U2)),
                new Point(+60, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.U3)));

            UpdateLimitLine(limitU4,
                new Point(+60, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.U3)),
                new Point(xMax, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211n(WlanSpectrumGraphicalMeasurement.SmPoint.U3)));

        }

        /// <summary>
        /// 802.11ac 20 MHz mask; same break points and segment order as the other 20 MHz layouts,
        /// with offsets from SmLimit20MHz80211ac.
        /// </summary>
        private void UpdateLimitLine80211ac20MHz(double peakPower)
        {
            UpdateLimitLine(limitRef, new Point(-9, peakPower), new Point(9, peakPower));

            UpdateLimitLine(limitL1,    
                new Point(-9, peakPower),
                new Point(-11, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L1)));

            UpdateLimitLine(limitL2,    
                new Point(-11, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L1)), 
                new Point(-20, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L2)));

            UpdateLimitLine(limitL3,
                new Point(-20, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L2)),
                new Point(-30, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L3)));
            
            UpdateLimitLine(limitL4, 
                new Point(-30, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L3)), 
                new Point(xMin, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L3)));

            UpdateLimitLine(limitU1,
                new Point(+9, peakPower),
                new Point(+11, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U1)));
            
            UpdateLimitLine(limitU2, 
                new Point(+11, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U1)), 
                new Point(yMax, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U2)));

            UpdateLimitLine(limitU3,
                new Point(yMax, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U2)),
                new Point(+30, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U3)));

            UpdateLimitLine(limitU4,
                new Point(+30, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U3)),
                new Point(xMax, peakPower + this.spectrumGraphicalMeasurement.SmLimit20MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U3)));

        }

        /// <summary>
        /// 802.11ac 40 MHz mask; same break points and segment order as the 802.11n 40 MHz layout,
        /// with offsets from SmLimit40MHz80211ac.
        /// </summary>
        private void UpdateLimitLine80211ac40MHz(double peakPower)
        {
            UpdateLimitLine(limitRef, new Point(-19, peakPower), new Point(19, peakPower));

            UpdateLimitLine(limitL1,
                new Point(-19, peakPower),
                new Point(-21, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L1)));

            UpdateLimitLine(limitL2, 
                new Point(-21, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L1)), 
                new Point(-40, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L2)));

            UpdateLimitLine(limitL3,
                new Point(-40, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L2)),
                new Point(-60, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L3)));
            
            UpdateLimitLine(limitL4, 
                new Point(-60, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L3)), 
                new Point(xMin, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L3)));

            UpdateLimitLine(limitU1,
                new Point(+19, peakPower),
                new Point(+21, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U1)));
            
            UpdateLimitLine(limitU2, 
                new Point(+21, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U1)), 
                new Point(+40, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U2)));

            UpdateLimitLine(limitU3,
                new Point(+40, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U2)),
                new Point(+60, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U3)));

            UpdateLimitLine(limitU4,
                new Point(+60, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U3)),
                new Point(xMax, peakPower + this.spectrumGraphicalMeasurement.SmLimit40MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U3)));

        }

        /// <summary>
        /// 802.11ac 80 MHz mask: reference over ±39 MHz and the first drop at ±41 MHz, with later
        /// break points given by the class constants and ±120, all measured from the peak using
        /// SmLimit80MHz80211ac offsets.
        /// </summary>
        private void UpdateLimitLine80211ac80MHz(double peakPower)
        {
            UpdateLimitLine(limitRef, new Point(-39, peakPower), new Point(39, peakPower));

            UpdateLimitLine(limitL1,    
                new Point(-39, peakPower),
                new Point(-41, peakPower + this.spectrumGraphicalMeasurement.SmLimit80MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L1)));

            UpdateLimitLine(limitL2,    
                new Point(-41, peakPower + this.spectrumGraphicalMeasurement.SmLimit80MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L1)), 
                new Point(initialxMin, peakPower + this.spectrumGraphicalMeasurement.SmLimit80MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L2)));

            UpdateLimitLine(limitL3,
                new Point(initialxMin, peakPower + this.spectrumGraphicalMeasurement.SmLimit80MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L2)),
                new Point(yMin, peakPower + this.spectrumGraphicalMeasurement.SmLimit80MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L3)));
            
            UpdateLimitLine(limitL4, 
                new Point(yMin, peakPower + this.spectrumGraphicalMeasurement.SmLimit80MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L3)), 
                new Point(xMin, peakPower + this.spectrumGraphicalMeasurement.SmLimit80MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L3)));

            UpdateLimitLine(limitU1,
                new Point(+39, peakPower),
                new Point(+41, peakPower + this.spectrumGraphicalMeasurement.SmLimit80MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U1)));
            
            UpdateLimitLine(limitU2, 
                new Point(+41, peakPower + this.spectrumGraphicalMeasurement.SmLimit80MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U1)), 
                new Point(initialxMax, peakPower + this.spectrumGraphicalMeasurement.SmLimit80MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U2)));

            UpdateLimitLine(limitU3,
                new Point(initialxMax, peakPower + this.spectrumGraphicalMeasurement.SmLimit80MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U2)),
                new Point(+120, peakPower + this.spectrumGraphicalMeasurement.SmLimit80MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U3)));

            UpdateLimitLine(limitU4,
                new Point(+120, peakPower + this.spectrumGraphicalMeasurement.SmLimit80MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U3)),
                new Point(xMax, peakPower + this.spectrumGraphicalMeasurement.SmLimit80MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U3)));
        }

        /// <summary>
        /// 802.11ac 160 MHz mask: reference over ±79 MHz, drop at ±81 MHz and break points at ±160
        /// and ±240 MHz, with the L3/U3 level carried to the span edges, using SmLimit160MHz80211ac
        /// offsets.
        /// </summary>
        private void UpdateLimitLine80211ac160MHz(double peakPower)
        {
            UpdateLimitLine(limitRef, new Point(-79, peakPower), new Point(79, peakPower));

            UpdateLimitLine(limitL1,
                new Point(-79, peakPower),
                new Point(-81, peakPower + this.spectrumGraphicalMeasurement.SmLimit160MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L1)));

            UpdateLimitLine(limitL2,
                new Point(-81, peakPower + this.spectrumGraphicalMeasurement.SmLimit160MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L1)),
                new Point(-160, peakPower + this.spectrumGraphicalMeasurement.SmLimit160MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L2)));

            UpdateLimitLine(limitL3,
                new Point(-160, peakPower + this.spectrumGraphicalMeasurement.SmLimit160MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L2)),
                new Point(-240, peakPower + this.spectrumGraphicalMeasurement.SmLimit160MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L3)));

            UpdateLimitLine(limitL4,
                new Point(-240, peakPower + this.spectrumGraphicalMeasurement.SmLimit160MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L3)),
                new Point(xMin, peakPower + this.spectrumGraphicalMeasurement.SmLimit160MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.L3)));

            UpdateLimitLine(limitU1,
                new Point(+79, peakPower),
                new Point(+81, peakPower + this.spectrumGraphicalMeasurement.SmLimit160MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U1)));

            UpdateLimitLine(limitU2,
                new Point(+81, peakPower + this.spectrumGraphicalMeasurement.SmLimit160MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U1)),
                new Point(initialBandwidth, peakPower + this.spectrumGraphicalMeasurement.SmLimit160MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U2)));

            UpdateLimitLine(limitU3,
                new Point(initialBandwidth, peakPower + this.spectrumGraphicalMeasurement.SmLimit160MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U2)),
                new Point(+240, peakPower + this.spectrumGraphicalMeasurement.SmLimit160MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U3)));

            UpdateLimitLine(limitU4,
                new Point(+240, peakPower + this.spectrumGraphicalMeasurement.SmLimit160MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U3)),
                new Point(xMax, peakPower + this.spectrumGraphicalMeasurement.SmLimit160MHz80211ac(WlanSpectrumGraphicalMeasurement.SmPoint.U3)));
        }

        /// <summary>
        /// Moves an existing limit line in place by setting its endpoints; the line object in the
        /// base collection stays the same, only its position changes.
        /// </summary>
        private static void UpdateLimitLine(LimitLine trace, Point start, Point stop)
        {
            trace.Start = start;
            trace.Stop = stop;
        }
    }
}
