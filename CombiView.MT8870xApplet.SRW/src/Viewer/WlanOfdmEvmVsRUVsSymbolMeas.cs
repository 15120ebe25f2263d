/*
 * Draws per-symbol EVM for up to 74 resource units as one scatter trace per unit on a shared
 * graph. EVM in dB is on the y-axis and the symbol index is on the x-axis. It listens to the
 * underlying measurement, and on a result or enable change it redraws all traces synchronously on
 * the thread that built it. The x-axis range follows the entry count of the latest result that
 * changed it. Two markers sit at one third and two thirds of that range, and both drop to position
 * 1 when only one entry exists.
 */
using System;
using System.ComponentModel;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using System.Windows;
using Rendalor.SELNOVAN.CombiView.Data;
using System.Collections.Generic;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class WlanOfdmEvmVsRUVsSymbolMeas : BaseSegmentMeasurementWithScalableGraph
    {
        #region Constants

        private const int InitialxMin = 1;

        private const int InitialxMax = 100;

        private static readonly double InitialyScalePerDivision = 5;

        private static readonly double InitialyReferenceValue = 0;

        private static readonly double InitialyMax = InitialyReferenceValue;

        /// <summary>
        /// The top of the y-axis is the reference value and the bottom is one scale step per
        /// tick-mark gap below it. With, say, 11 tick marks this gives 0 - 5 * 10 = -50 dB.
        /// </summary>
        private static readonly double InitialyMin = InitialyMax - InitialyScalePerDivision * (ScalableTickMark.NumberOfTickMarks - 1);

        //EVM Graph y-axis restriction
        private const double MinimumScalePerDivision = 0.1;

        private const double MaximumScalePerDivision = 50;

        private const double MinimumReferenceValue = -200;
        private const double MaximumReferenceValue = 100;

        //Reference line position should be always top
        private const GraphReferenceLinePosition InitialReferenceLinePosition = GraphReferenceLinePosition.Top;

        #endregion

        #region Fields
        /// <summary>
        /// Fixed count of resource unit traces. The trace array, the RUEnable flags and the result
        /// array are all indexed from 0 to ruNum - 1.
        /// </summary>
        private const int ruNum = 74;
        private WlanOfdmEvmVsRUVsSymbolMeasurement wlanOfdmEvmVsRUVsSymbolMeasurement;
        
        // Trace Management variables
        private Dispatcher dispatcher;

        // Marker variables
        private MarkerInfo marker1Info;
        private MarkerInfo marker2Info;
        private DataTrace[] trace = new DataTrace[ruNum];
        private bool firstTraceUpdate;

        /// <summary>
        /// Holds the number of per-symbol EVM entries last used to size the x-axis, starting at
        /// InitialxMax. A value of 1 or less switches the tick marks and markers to a single-point
        /// layout.
        /// </summary>
        private int numberOfRUIndex;

        private bool disposed;      
        #endregion

        public WlanOfdmEvmVsRUVsSymbolMeas(WlanOfdmEvmVsRUVsSymbolMeasurement wlanOfdmEvmVsRUVsSymbolMeasurement)
            : base("EVM v Symbol v RU", wlanOfdmEvmVsRUVsSymbolMeasurement,
                        new GraphSize(new Point(InitialxMin, InitialyMin), new Point(InitialxMax, InitialyMax)),
                        "EVM (dB)", true,
                        InitialyScalePerDivision, "dB", MinimumScalePerDivision, MaximumScalePerDivision,
                        InitialyReferenceValue, "dBm", MinimumReferenceValue, MaximumReferenceValue, InitialReferenceLinePosition,
                        true,
                        "Symbol", InitialxMin, InitialxMax, InitialxMin)
        {
            UniqueIdentity = wlanOfdmEvmVsRUVsSymbolMeasurement.UniqueIdentity;

            // Set before CreateMarkers, which reads it to choose marker positions.
            numberOfRUIndex = InitialxMax;

            CreateAxes();
            CreateMarkers();

            firstTraceUpdate = true;
            this.wlanOfdmEvmVsRUVsSymbolMeasurement = wlanOfdmEvmVsRUVsSymbolMeasurement;
            this.wlanOfdmEvmVsRUVsSymbolMeasurement.PropertyChanged += this.SegmentMeasurementPropertyChanged;

            this.dispatcher = Dispatcher.CurrentDispatcher;

            // One trace per resource unit, named with its 0-based index and added in index order,
            // so UpdateTrace can pair trace[i] with result[i].
            for (var index = 0; index < ruNum; index++)
            {
                trace[index] = new DataTrace("EVM v RU v Symbol RU" + index, "RU Index", string.Empty, "EVM", "dB", "ScatterPlot");
                TraceCollection.Add(trace[index]);
            }
        }
        #region Implementation of IDisposable

        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                this.wlanOfdmEvmVsRUVsSymbolMeasurement.PropertyChanged -= SegmentMeasurementPropertyChanged;
                base.Dispose(disposing);
                disposed = true;
            }
        }

        #endregion

        /// <summary>
        /// Create Tick Marks for the X-Axis.  This function has been overridden 
        /// </summary>
        /// <returns></returns>
        protected override TickMark CreateXAxisTickMarks()
        {
            TickMark tickMark = null;

            // With more than one entry the base tick marks apply. Otherwise a single centred tick
            // is placed at 1, the only x position a one-entry trace uses, formatted with an F
            // format of XScaleAccuracy decimals.
            if (numberOfRUIndex > 1)
            {
                tickMark = base.CreateXAxisTickMarks();
            }
            else
            {
                tickMark = new TickMarkCollection(string.Format("F{0}", XScaleAccuracy));
                ((TickMarkCollection)tickMark).Add(1);
                tickMark.Placement = Placement.Center;
            }
            return tickMark;
        }     
        private void CreateMarkers()
        {
            marker1Info = new MarkerInfo();
            marker1Info.UnitsX = string.Empty;
            marker1Info.UnitsY = "dB";
            marker1Info.PositionFormat = "{0} {1}";
            marker1Info.ValueFormat = "{0:F2} {1}";
            MarkerCollection.Add(marker1Info);

            marker2Info = new MarkerInfo();
            marker2Info.UnitsX = string.Empty;
            marker2Info.UnitsY = "dB";
            marker2Info.PositionFormat = "{0} {1}";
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
            if(numberOfRUIndex > 1)
            {
                // Example: with XMin 1 and XMax 100, marker 1 lands at 99 / 3 + 1 = 34.
                marker1Info.Position = ((XMax - XMin) / 3) + XMin;
            }
            else
            {
                marker1Info.Position = 1;
            }
        }

        private void SetMarker2DefaultPosition()
        {
            if (numberOfRUIndex > 1)
            {
                // Example: with XMin 1 and XMax 100, marker 2 lands at 99 / 3 * 2 + 1 = 67.
                marker2Info.Position = ((XMax - XMin) / 3 * 2) + XMin;
            }
            else
            {
                marker2Info.Position = 1;
            }
        }
        private void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only names ending in "Result" or "Enable" trigger a redraw, so "RUEnable" matches
            // but "Enabled" does not. The Send-priority Invoke blocks until the redraw finishes on
            // the constructing thread.
            if (e.PropertyName.EndsWith("Result") || e.PropertyName.EndsWith("Enable"))
            {
                this.dispatcher.Invoke(DispatcherPriority.Send, new Action(() => { UpdateTrace(wlanOfdmEvmVsRUVsSymbolMeasurement.EvmVsRUVsSymbolResult); }));
            }
        }

        /// <summary>
        /// Plots the EVM Vs Symbol traces
        /// </summary>
        /// <param name="result"></param>
        private void UpdateTrace(WlanOfdmEvmVsSymbolRUResult[] result)
        {
            // Every pass walks all ruNum units, so result and RUEnable need at least ruNum
            // entries. A unit that is disabled, has no result or has zero symbols gets its trace
            // cleared.
            for (int i = 0; i < ruNum; i++)
            {
                if (wlanOfdmEvmVsRUVsSymbolMeasurement.RUEnable[i] == true)
                {
                    if (result[i] != null && result[i].NumberOfSymbols > 0)
                    {
                        bool refreshView = false;
                        // Detect change in EvmPerSymbolArraydB (Number of Symbols) 
                        if (numberOfRUIndex != result[i].EvmPerSymbolArraydB.Count && result[i].EvmPerSymbolArraydB.Count > 0)
                        {
                            numberOfRUIndex = result[i].EvmPerSymbolArraydB.Count;
                            refreshView = true;
                        }

                        if (refreshView)
                        {
                        // restore full view before changing the min/max values 
                            trace[i].Clear();
                        if (IsZoomed)
                        {
                            RestoreFullView();
                        }

                        IsZoomed = false;

                        // A single entry gets the range 0 to 2, so its point at x = 1 sits in the
                        // middle. Otherwise the range runs from 1 to the count, for example 1 to
                        // 52 for 52 entries.
                        XMin = numberOfRUIndex > 1 ? 1 : 0;
                        XMax = numberOfRUIndex > 1 ? numberOfRUIndex : 2;
                        MaximumXValue = XMax;

                        ReSize();
                    }

                    List<Point> points = new List<Point>();
                    int x = 1;

                        // Points are numbered from 1; a result holding fewer than numberOfRUIndex
                        // entries, which the last RU to change the count sets for all RUs, plots
                        // only the entries it has.
                        for (int OFDMsymbol = 0; OFDMsymbol < numberOfRUIndex && OFDMsymbol < result[i].EvmPerSymbolArraydB.Count; OFDMsymbol++)
                    {
                            points.Add(new Point(x++, result[i].EvmPerSymbolArraydB[OFDMsymbol]));
                    }

                        trace[i].Replace(points);

                        // Markers are reset once, after the first trace is plotted, so they are
                        // placed against the axis range set from real data rather than the
                        // constructor's initial range.
                        if (firstTraceUpdate == true)
                        {
                            SetDefaultMarkerPositions();   
                            firstTraceUpdate = false;
                        }
                    }
                    else
                    {

                        trace[i].Clear();

                    }
            }
            else
            {

                trace[i].Clear();

            }
            }
        }
    }
}
