/*
 * Plots AmpAvgdB values from a WlanOfdmIqAmplitudeImbalanceVsRUMeasurement as a line trace against
 * RU index. It starts on a 1 to 100 x axis and a y axis from -10 to +10 dB, with two markers at
 * one third and two thirds across. Result notifications arrive through the measurement's
 * PropertyChanged and run on the constructing thread's dispatcher. There, UpdateTrace rescales the
 * axis when the RU count changes and replaces the points. The numberOfRUIndex field is shared by
 * tick creation, marker placement and the update, and selects single-RU layouts when it is 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;

using Rendalor.SELNOVAN.Mt8870x.Driver.Types;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Class representing the Wlan Ofdm IQ Amplitude Imbalance vs RU.
    /// </summary>
    public class WlanOfdmIqAmplitudeImbalanceVsRUMeas : BaseSegmentMeasurementWithScalableGraph
    {
        #region Private Members

        private static readonly double InitialyScalePerDivision = 5;
        private static readonly double InitialyReferenceValue = 10;
        private const int InitialxMin = 1;
        private const int InitialxMax = 100;

        private static readonly double InitialyMax = InitialyReferenceValue;
        /// <summary>
        /// The y range is symmetric about zero, from -10 to +10 dB, instead of stepping down from
        /// the reference in divisions.
        /// </summary>
        private static readonly double InitialyMin = -InitialyReferenceValue;
        private const double MinimumScalePerDivision = 0.1;
        private const double MaximumScalePerDivision = 50.0;
        private const double MinimumReferenceValue = -200.0;
        private const double MaximumReferenceValue = 100.0;
        private const GraphReferenceLinePosition InitialReferenceLinePosition = GraphReferenceLinePosition.Middle;

        private WlanOfdmIqAmplitudeImbalanceVsRUMeasurement wlanOfdmIqAmplitudeImbalanceVsRUMeasurement;
        private Dispatcher dispatcher;
        private DataTrace trace;
        private MarkerInfo marker1Info;
        private MarkerInfo marker2Info;
        /// <summary>
        /// This stays true until UpdateTrace first handles a result whose NumberOfRUs is above
        /// zero.
        /// </summary>
        private bool firstTraceUpdate;
        /// <summary>
        /// It starts at InitialxMax, so the multi-RU tick and marker paths are used before any
        /// result arrives; afterwards it holds the last non-zero AmpAvgdB count.
        /// </summary>
        private int numberOfRUIndex;
        private bool disposed;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the WlanOfdmIqAmplitudeImbalanceVsRUMeas class.
        /// </summary>
        /// <param name="wlanOfdmIqAmplitudeImbalanceVsRUMeasurement">the wlan OFDM IQ amplitude imbalance vs RU measurement object for which to view its results.</param>
        public WlanOfdmIqAmplitudeImbalanceVsRUMeas(WlanOfdmIqAmplitudeImbalanceVsRUMeasurement wlanOfdmIqAmplitudeImbalanceVsRUMeasurement)
            : base(
            "IQ Amplitude Imbalance v RU",
            wlanOfdmIqAmplitudeImbalanceVsRUMeasurement,
            new GraphSize(new Point(InitialxMin, InitialyMin), new Point(InitialxMax, InitialyMax)),
            "Amplitude [dB]",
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
            "RU Index",
            InitialxMin,
            InitialxMax,
            1
            )
        {
            // Initialize              
            UniqueIdentity = wlanOfdmIqAmplitudeImbalanceVsRUMeasurement.UniqueIdentity;
            // Because this is the same 100 as InitialxMax, the first result with a different
            // non-zero count triggers a rescale.
            numberOfRUIndex = InitialxMax;

            // Create and add the graph Axes and markers
            CreateAxes();
            CreateMarkers();

            firstTraceUpdate = true;

            // Wire up segment parameter property changed notifications
            this.wlanOfdmIqAmplitudeImbalanceVsRUMeasurement = wlanOfdmIqAmplitudeImbalanceVsRUMeasurement;
            this.wlanOfdmIqAmplitudeImbalanceVsRUMeasurement.PropertyChanged += this.SegmentMeasurementPropertyChanged;

            // Get the dispatcher so we can handle measuremente event updates on the right thread.
            dispatcher = Dispatcher.CurrentDispatcher;

            // No Settings are assigned, so this trace keeps DataTrace's defaults for a line plot.
            trace = new DataTrace(
                "IQ Amplitude Imbalance v RU",
                "RU Index",
                string.Empty,
                "Amplitude",
                "dB",
                "LinePlot");
            TraceCollection.Add(trace);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// The disposed flag makes repeated calls do nothing, so the handler is removed and the
        /// base disposed only once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!disposed)
            {
                this.wlanOfdmIqAmplitudeImbalanceVsRUMeasurement.PropertyChanged -= this.SegmentMeasurementPropertyChanged;
                base.Dispose(disposing);
                disposed = true;
            }
        }

        protected override TickMark CreateXAxisTickMarks()
        {
            TickMark tickMarkCollection = null;

            // Deal with possibiliy of the number of slots being 1 which means only 1 tick mark should be
            // drawn.
            if (numberOfRUIndex > 1)
            {
                tickMarkCollection = base.CreateXAxisTickMarks();
            }
            else
            {
                // This branch is only reached after a single-RU result, when the axis runs 0 to 2;
                // one tick is placed at 1, formatted with XScaleAccuracy decimals.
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
        /// On the initial 1 to 100 axis this lands at 34; with a single RU the marker sits on the
        /// only point at x = 1.
        /// </summary>
        private void SetMarker1DefaultPosition()
        {
            if (numberOfRUIndex > 1)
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
            if (numberOfRUIndex > 1)
            {
                // For a 1 to 100 axis this is 33 * 2 + 1 = 67; for a 1 to 37 axis it is 12 * 2 + 1
                // = 25.
                marker2Info.Position = (((XMax - XMin) / 3) * 2) + XMin;
            }
            else
            {
                marker2Info.Position = 1;
            }
        }

        private void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Any property name ending in "Result" triggers a redraw from AmplitudeVsRUResult,
            // whichever result actually changed.
            if (e.PropertyName.EndsWith("Result"))
            {
                // Invoke at Send priority runs synchronously on the captured thread, so the event
                // source waits until the trace is updated.
                dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
                {
                    UpdateTrace(wlanOfdmIqAmplitudeImbalanceVsRUMeasurement.AmplitudeVsRUResult);
                }));
            }
        }

        private void UpdateTrace(WlanOfdmIqImbalanceRUResult result)
        {
            // A null result or a zero NumberOfRUs clears the trace; otherwise points are read from
            // AmpAvgdB, whose count can differ from NumberOfRUs.
            if (result != null && result.NumberOfRUs > 0)
            {
                bool autoscale = false;
                // For example, going from 100 to 26 RUs sets numberOfRUIndex to 26 and rescales,
                // while an empty AmpAvgdB keeps the old count and axis.
                if (numberOfRUIndex != result.AmpAvgdB.Count && result.AmpAvgdB.Count > 0)
                {
                    numberOfRUIndex = result.AmpAvgdB.Count;

                    autoscale = true;
                }

                if (autoscale)
                {
                    // Clearing happens before the zoom restore and range change; Replace below
                    // then supplies the new points.
                    trace.Clear();

                    if (this.IsZoomed)
                    {
                        RestoreFullView();
                    }
                    // The zoom flag is cleared to match the restored full view.
                    this.IsZoomed = false;

                    // For 26 RUs the axis runs 1 to 26; a single RU gets 0 to 2, so its point at x
                    // = 1 is centred.
                    XMin = numberOfRUIndex > 1 ? 1 : 0;
                    XMax = numberOfRUIndex > 1 ? numberOfRUIndex : 2;
                    // MaximumXValue is kept equal to XMax, so the x limit tracks the RU count.
                    MaximumXValue = XMax;
                    ReSize();
                }

                List<Point> Points = new List<Point>();
                int x = 1;
                // After a rescale both bounds are equal; with an empty AmpAvgdB the loop adds
                // nothing and Replace receives an empty list.
                for (int i = 0; i < numberOfRUIndex && i < result.AmpAvgdB.Count; i++) 
                {
                    Points.Add(new Point(x++, result.AmpAvgdB[i]));
                }

                trace.Replace(Points);

                // The markers are placed again only on the first plotted result; later rescales
                // leave them where they are.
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
