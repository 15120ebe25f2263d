/*
 * Plots the EDR DEVM value of each symbol as a blue bar trace with two markers on a scalable
 * graph. The class listens to the measurement's PropertyChanged event. Any property whose name
 * ends in "Result" triggers a synchronous trace update on the dispatcher captured at construction.
 * When the symbol count changes, UpdateTrace first restores an unzoomed view, then resizes the x
 * axis to that count. It then replaces all points, numbering symbols from 1. The markers are moved
 * to one third and two thirds of the x range on the first non-empty result only.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Graph;
using TickMarks = Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
  public class BtEdrDevmPerSymbolMeas : BaseSegmentMeasurementWithScalableGraph
  {
    /// <summary>
    /// Until the first result arrives, the x axis spans symbols 1 to 100.
    /// </summary>
    private const int InitialxMin = 1;
    private const int InitialxMax = 100;
    /// <summary>
    /// These bound the y scale per division and the reference value the user may set on the
    /// scalable axis.
    /// </summary>
    private const double MinimumScalePerDivision = 0.01;
    private const double MaximumScalePerDivision = 0.1;
    private const double MinimumReferenceValue = 0;
    private const double MaximumReferenceValue = 1;
    private const GraphReferenceLinePosition InitialReferenceLinePosition = GraphReferenceLinePosition.Top;
    private static readonly double InitialyScalePerDivision = 0.1;
    private static readonly double InitialyReferenceValue = 0.0;
    private static readonly double InitialyMin = InitialyReferenceValue;
    /// <summary>
    /// The top of the y range lies NumberOfTickMarks - 1 divisions above the reference. For
    /// example, 11 tick marks would give a range of 0.0 to 1.0.
    /// </summary>
    private static readonly double InitialyMax = InitialyMin + InitialyScalePerDivision * (TickMarks.ScalableTickMark.NumberOfTickMarks - 1);

    private BtEdrDevmPerSymbolMeasurement edrDevmPerSymbolMeasurement;
    private Dispatcher dispatcher;
    private DataTrace trace;
    private MarkerInfo marker1Info;
    private MarkerInfo marker2Info;
    private bool firstTraceUpdate;
    /// <summary>
    /// Holds the symbol count the x axis is sized for. It starts at 100, so a first result of 100
    /// symbols causes no resize.
    /// </summary>
    private int lastSymbol;
    private bool disposed;

    public BtEdrDevmPerSymbolMeas(BtEdrDevmPerSymbolMeasurement edrDevmPerSymbolMeasurement)
      : base(
        "EDR DEVM v Symbol",
        edrDevmPerSymbolMeasurement,
        new GraphSize(
          new Point(1, InitialyMin),
          new Point(InitialxMax, InitialyMax)),
        "DEVM",
        true,
        InitialyScalePerDivision,
        string.Empty,
        MinimumScalePerDivision,
        MaximumScalePerDivision,
        InitialyReferenceValue,
        string.Empty,
        MinimumReferenceValue,
        MaximumReferenceValue,
        InitialReferenceLinePosition,
        false,
        "Symbol",
        InitialxMin,
        InitialxMax,
        InitialxMin
        )
    {
      CreateAxes();
      // The markers are placed from the XMin and XMax set by the base constructor. With 1 and 100,
      // they land at 34 and 67.
      CreateMarkers();

      firstTraceUpdate = true;
      lastSymbol = InitialxMax;

      this.edrDevmPerSymbolMeasurement = edrDevmPerSymbolMeasurement;
      this.edrDevmPerSymbolMeasurement.PropertyChanged += SegmentMeasurementPropertyChanged;
      dispatcher = Dispatcher.CurrentDispatcher;

      trace = new DataTrace(
        "DEVM v Symbol",
        "Symbol",
        string.Empty,
        "DEVM",
        string.Empty,
        "BarPlot");
      BarGraphSettings barGraphSettings = new BarGraphSettings(0.2);
      barGraphSettings.Fill = Brushes.Blue;
      trace.Settings = barGraphSettings;
      TraceCollection.Add(trace);
    }

    protected override void Dispose(bool disposing)
    {
      if (!disposed)
      {
        // Unsubscribing stops the measurement from keeping this viewer alive and updating a
        // disposed trace.
        edrDevmPerSymbolMeasurement.PropertyChanged -= SegmentMeasurementPropertyChanged;

        base.Dispose(disposing);

        disposed = true;
      }
    }

    private void CreateMarkers()
    {
      marker1Info = new MarkerInfo();
      marker1Info.UnitsX = string.Empty;
      marker1Info.UnitsY = string.Empty;
      marker1Info.PositionFormat = "{0} {1}";
      marker1Info.ValueFormat = "{0:F2} {1}";
      MarkerCollection.Add(marker1Info);

      marker2Info = new MarkerInfo();
      marker2Info.UnitsX = string.Empty;
      marker2Info.UnitsY = string.Empty;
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
      // For example, an x range of 1 to 301 puts marker 1 at 101 and marker 2 at 201.
      marker1Info.Position = (XMax - XMin)/3 + XMin;
    }

    private void SetMarker2DefaultPosition()
    {
      marker2Info.Position = (XMax - XMin) / 3 * 2 + XMin;
    }

    private void SegmentMeasurementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
      // Any result-type property change is handled the same way: the trace is always rebuilt from
      // DevmPerSymbolResult, whichever property fired.
      if (e.PropertyName.EndsWith("Result"))
      {
        dispatcher.Invoke(
          DispatcherPriority.Send,
          new System.Action(() =>
            {
              UpdateTrace(edrDevmPerSymbolMeasurement.DevmPerSymbolResult);
            }));
      }
    }

    private void UpdateTrace(BtEdrDevmPerSymbolBinary result)
    {
      // A null result or zero NumberOfPoints empties the trace instead of leaving stale bars.
      if ((result != null) && (result.NumberOfPoints > 0))
      {
        if ((lastSymbol != result.DevmPerSymbol.Length) && (result.DevmPerSymbol.Length > 0))
        {
          // The full view is restored before XMax changes, so the zoom state is not left
          // describing the old axis.
          if (IsZoomed)
          {
            RestoreFullView();
          }

          lastSymbol = result.DevmPerSymbol.Length;
          XMax = lastSymbol;
          // MaximumXValue is also raised or lowered, so later scaling stays within the new symbol
          // count.
          MaximumXValue = XMax;
          ReSize();
        }

        List<Point> points = new List<Point>();
        int i = 1;

        // Array element 0 is plotted at symbol 1. For example, three values a, b and c become the
        // points (1,a), (2,b) and (3,c).
        for (int temp = 0; temp < result.DevmPerSymbol.Length; temp++)
        {
          points.Add(new Point(i++, result.DevmPerSymbol[temp]));
        }

        // Replacing the whole point list means no bars remain from a longer earlier result.
        trace.Replace(points);

        // The markers are reset only once, after the first resize, so they start inside the real
        // symbol range. Later results keep any positions the user set.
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
  }
}
