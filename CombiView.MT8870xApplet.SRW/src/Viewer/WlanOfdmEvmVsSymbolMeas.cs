/*
 * Plots per-symbol EVM from a WlanOfdmAdvancedEvmMeasurement as a scatter trace against symbol
 * number. It starts on a 1 to 100 symbol axis with two markers at one third and two thirds of it.
 * The constructor captures the creating thread's dispatcher and subscribes to the measurement's
 * PropertyChanged; any property whose name ends in "Result" marshals UpdateTrace onto that thread
 * with the latest EvmAdvancedResult. UpdateTrace resizes the x axis when the symbol count changes,
 * replaces the points, and repositions the markers only on the first non-empty result. The
 * numberOfSymbols field is shared by tick creation, marker placement and trace updates, and
 * selects single-symbol layouts when it is 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.CombiView.Graph.ScatterPlot;
using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Class representing the Wlan Ofdm EVM vs Symbol Meas.
    /// </summary>
    public class WlanOfdmEvmVsSymbolMeas : BaseSegmentMeasurementWithScalableGraph
    {
        #region Private Members

        private static readonly double InitialyScalePerDivision = 5;
        private static readonly double InitialyReferenceValue = 0;
        private const int InitialxMin = 1;
        private const int InitialxMax = 100;

        private static readonly double InitialyMax = InitialyReferenceValue;
        /// <summary>
        /// The y axis starts with its top at the 0 dB reference and extends down NumberOfTickMarks
        /// - 1 divisions of 5 dB each.
        /// </summary>
        private static readonly double InitialyMin = InitialyMax - (InitialyScalePerDivision * (ScalableTickMark.NumberOfTickMarks - 1));
        private const double MinimumScalePerDivision = 0.1;
        private const double MaximumScalePerDivision = 50.0;
        private const double MinimumReferenceValue = -200.0;
        private const double MaximumReferenceValue = 100.0;
        private const GraphReferenceLinePosition InitialReferenceLinePosition = GraphReferenceLinePosition.Middle;

        private WlanOfdmAdvancedEvmMeasurement wlanOfdmAdvancedEvmMeasurement;
        private Dispatcher dispatcher;
        private DataTrace trace;
        private MarkerInfo marker1Info;
        private MarkerInfo marker2Info;
        /// <summary>
        /// This stays true until UpdateTrace first handles a result whose NumberOfSymbols is above
        /// zero.
        /// </summary>
        private bool firstTraceUpdate;
        /// <summary>
        /// It starts equal to InitialxMax, so the multi-symbol tick and marker paths are used
        /// before any result arrives; afterwards it holds the last non-zero EvmPerSymbol count.
        /// </summary>
        private int numberOfSymbols;
        private bool disposed;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the WlanOfdmEvmVsSymbolMeas class.
        /// </summary>
        /// <param name="wlanOfdmAdvancedEvmMeasurement">the wlan OFDM advanced evm measurement object for which to view its results.</param>
        public WlanOfdmEvmVsSymbolMeas(WlanOfdmAdvancedEvmMeasurement wlanOfdmAdvancedEvmMeasurement)
            : base(
            "EVM v Symbol",
            wlanOfdmAdvancedEvmMeasurement,
            new GraphSize(new Point(InitialxMin, InitialyMin), new Point(InitialxMax, InitialyMax)),
            "EVM (dB)",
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
            "Symbol",
            InitialxMin,
            InitialxMax,
            1
            )
        {
            // Initialize              
            UniqueIdentity = wlanOfdmAdvancedEvmMeasurement.EvmVsSymbolUniqueIdentity;
            numberOfSymbols = InitialxMax;

            // Create and add the graph Axes and markers
            CreateAxes();
            // Marker defaults are computed from XMin and XMax as they stand at this point.
            CreateMarkers();

            firstTraceUpdate = true;

            // Wire up segment parameter property changed notifications
            this.wlanOfdmAdvancedEvmMeasurement = wlanOfdmAdvancedEvmMeasurement;
            this.wlanOfdmAdvancedEvmMeasurement.PropertyChanged += this.SegmentMeasurementPropertyChanged;

            // Get the dispatcher so we can handle measuremente event updates on the right thread.
            dispatcher = Dispatcher.CurrentDispatcher;

            trace = new DataTrace(
                "EVM v Symbol",
                "Symbol",
                string.Empty,
                "EVM",
                "dB",
                "ScatterPlot");
            // Each symbol's EVM is drawn as its own square point of size 1.
            trace.Settings = new Rendalor.SELNOVAN.CombiView.Graph.ScatterPlot.Settings(Shape.Square, 1);
            TraceCollection.Add(trace);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// The disposed flag means the handler is removed and the base disposed only once; removing
        /// the handler stops result events from reaching this view.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                this.wlanOfdmAdvancedEvmMeasurement.PropertyChanged -= this.SegmentMeasurementPropertyChanged;
                base.Dispose(disposing);
                disposed = true;
            }
        }

        protected override TickMark CreateXAxisTickMarks()
        {
            TickMark tickMarkCollection = null;

            // Deal with possibiliy of the number of slots being 1 which means only 1 tick mark should be
            // drawn.
            if (numberOfSymbols > 1)
            {
                tickMarkCollection = base.CreateXAxisTickMarks();
            }
            else
            {
                // This branch is only reached after a single-symbol result, when the axis runs 0
                // to 2, so one tick at 1 marks the only point. XScaleAccuracy sets the decimal
                // count in the format string; for example, 0 gives "F0".
                tickMarkCollection = new TickMarkCollection(String.Format("F{0}", XScaleAccuracy));
                (tickMarkCollection as TickMarkCollection).Add(1);
                tickMarkCollection.Placement = Placement.Below;
            }

            return tickMarkCollection;
        }

        #endregion

        #region Private Methods

        private void CreateMarkers()
        {
            marker1Info = new MarkerInfo();
            marker1Info.UnitsX = string.Empty;
            marker1Info.UnitsY = "dB";
            marker1Info.PositionFormat = "{0} {1}";
            marker1Info.ValueFormat = "{0:F2} {1}";
            base.MarkerCollection.Add(marker1Info);

            marker2Info = new MarkerInfo();
            marker2Info.UnitsX = string.Empty;
            marker2Info.UnitsY = "dB";
            marker2Info.PositionFormat = "{0} {1}";
            marker2Info.ValueFormat = "{0:F2} {1}";
            base.MarkerCollection.Add(marker2Info);

            // Assign these now.
            SetDefaultMarkerPositions();
        }

        private void SetDefaultMarkerPositions()
        {
            SetMarker1DefaultPosition();
            SetMarker2DefaultPosition();
        }

        /// <summary>
        /// On the initial 1 to 100 axis this gives 99 / 3 + 1 = 34; with a single symbol the marker
        /// sits on the only point at x = 1.
        /// </summary>
        private void SetMarker1DefaultPosition()
        {
            if (numberOfSymbols > 1)
            {
                // position the marker at 1/3rds.
                marker1Info.Position = ((XMax - XMin) / 3) + XMin;
            }
            else
            {
                marker1Info.Position = 1;
            }
        }

        private void SetMarker2DefaultPosition()
        {
            if (numberOfSymbols > 1)
            {
                // This is two thirds along the axis: for 1 to 100 it is 33 * 2 + 1 = 67.
                marker2Info.Position = (((XMax - XMin) / 3) * 2) + XMin;
            }
            else
            {
                marker2Info.Position = 1;
            }
        }

        private void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The name check is only a suffix match, and whichever result property changed, the
            // handler always plots EvmAdvancedResult.
            if (e.PropertyName.EndsWith("Result"))
            {
                // Invoke at Send priority runs the update synchronously on the captured thread,
                // blocking the event-raising thread until the trace is replaced.
                dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
                {
                    UpdateTrace(wlanOfdmAdvancedEvmMeasurement.EvmAdvancedResult);
                }));
            }
        }

        private void UpdateTrace(WlanOfdmAdvancedEvmResult result)
        {
            // A null result, or one reporting zero symbols, clears the trace instead of plotting.
            if (result != null && result.NumberOfSymbols > 0)
            {
                bool autoscale = false;
                // Only a changed, non-zero count rescales the axis; an empty EvmPerSymbol keeps
                // the previous count and range.
                if (numberOfSymbols != result.EvmPerSymbol.Count && result.EvmPerSymbol.Count > 0)
                {
                    numberOfSymbols = result.EvmPerSymbol.Count;

                    autoscale = true;
                }

                if (autoscale)
                {
                    // A zoomed view is restored first, so the new range applies to the full view.
                    if (this.IsZoomed)
                    {
                        RestoreFullView();
                    }
                    // For 52 symbols the axis runs 1 to 52; for one symbol it runs 0 to 2, so the
                    // lone point at x = 1 sits in the middle.
                    XMin = numberOfSymbols > 1 ? 1 : 0;
                    XMax = numberOfSymbols > 1 ? numberOfSymbols : 2;
                    // MaximumXValue follows XMax, so the allowed x range matches the new symbol
                    // count.
                    MaximumXValue = XMax;
                    ReSize();
                }

                List<Point> Points = new List<Point>();
                // Symbol numbers start at 1, matching the axis minimum for multi-symbol results.
                int x = 1;
                // Iterates the entries actually present in EvmPerSymbol; numberOfSymbols keeps the
                // earlier count when that list is empty.
                for (int i = 0; i < result.EvmPerSymbol.Count; i++)
                {
                    Points.Add(new Point(x++, result.EvmPerSymbol[i]));
                }

                trace.Replace(Points);

                // The markers are repositioned only once, on the first plotted result; later count
                // changes rescale the axis but leave the markers where they are.
                if (firstTraceUpdate == true)
                {
                    SetDefaultMarkerPositions();
                    firstTraceUpdate = false;
                }
            }
            else
            {
                this.trace.Clear();
            }
        }

        #endregion
    }
}
