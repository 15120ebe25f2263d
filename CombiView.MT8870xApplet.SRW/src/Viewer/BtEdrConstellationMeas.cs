using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Graph.ScatterPlot;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer.CaptureControl;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using System;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    public class BtEdrConstellationMeas : BaseSegmentMeasurementWithGraph
    {
        private readonly BtEdrConstellationMeasurement btEdrConstellationMeasurement;
        /// <summary>
        /// Last modulation scheme seen, starting at PiBy4. A redraw happens only when the segment
        /// reports a different one.
        /// </summary>
        private BluetoothModulationScheme modulationScheme;
        /// <summary>
        /// Dispatcher of the constructing thread, used to run trace updates on the UI thread.
        /// </summary>
        private Dispatcher dispatcher;
        private DataTrace trace;
        private bool disposed;

        /// <summary>
        /// Ctor
        /// </summary>
        /// <param name="btEdrConstellationMeasurement">BluetoothEdrConstellationMeas</param>
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "See redmine issue #7506")]
        public BtEdrConstellationMeas(BtEdrConstellationMeasurement btEdrConstellationMeasurement)
            : base("EDR IQ Constellation", btEdrConstellationMeasurement, new GraphSize(new Point(-Math.Sqrt(2.0), -Math.Sqrt(2.0)), new Point(Math.Sqrt(2.0), Math.Sqrt(2.0))))
        {
            // The bounds must be set before CreateAxes, because the axes are built from them.
            XMin = -Math.Sqrt(2.0);
            XMax = Math.Sqrt(2.0);
            YMin = -Math.Sqrt(2.0);
            YMax = Math.Sqrt(2.0);
            GraphSize.IsSquare = true;
            modulationScheme = BluetoothModulationScheme.PiBy4;
            CreateAxes();

            // Single scatter trace of circles with size 1.0. It is kept in a field so later
            // results can replace or clear its points.
            trace = new DataTrace("Constellation", "I", String.Empty, "Q", String.Empty, "ScatterPlot");
            trace.Settings = new Graph.ScatterPlot.Settings(Graph.ScatterPlot.Shape.Circle, 1.0);
            TraceCollection.Add(trace);
            this.btEdrConstellationMeasurement = btEdrConstellationMeasurement;
            // Subscribes with a named method so Dispose can detach the same handler.
            this.btEdrConstellationMeasurement.PropertyChanged += new PropertyChangedEventHandler(SegmentMeasurementPropertyChanged);
            PropertyChanged += ViewerPropertyChanged;
            dispatcher = Dispatcher.CurrentDispatcher;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">Release both managed and unmanaged resources if true; else release only the unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The disposed flag makes repeated calls a no-op, so handlers are not removed twice
            // and the base is not disposed twice.
            if (!disposed)
            {
                this.btEdrConstellationMeasurement.PropertyChanged -= SegmentMeasurementPropertyChanged;
                PropertyChanged -= ViewerPropertyChanged;
                base.Dispose(disposing);
                disposed = true;
            }
        }

        /// <summary>
        /// Create axes
        /// </summary>
        private void CreateAxes()
        {
            var xAxisInfo = new AxisInfo(new Point(XMin, YMin), XMin, XMax, Orientation.Horizontal, "I", Orientation.Horizontal);
            var yAxisInfo = new AxisInfo(new Point(XMin, YMin), YMin, YMax, Orientation.Vertical, "Q", Orientation.Horizontal);
            var xAxisTickMarks = new TickMarkCollection { Placement = Placement.Center };
            xAxisTickMarks.Add(0.0);
            var yAxistickMarks = new TickMarkCollection { Placement = Placement.Center };
            yAxistickMarks.Add(0.0);
            xAxisInfo.TickMark = yAxistickMarks;
            yAxisInfo.TickMark = xAxisTickMarks;
            AxisCollection.Add(xAxisInfo);
            AxisCollection.Add(yAxisInfo);
        }

        /// <summary>
        /// Update modulation scheme
        /// </summary>
        /// <returns>true if modulation scheme changed, false if modulation scheme did not change.</returns>
        private bool UpdateModulationScheme()
        {
            var segment = btEdrConstellationMeasurement.Segment;
            // Other segment types never report a change, so their graph is never redrawn here.
            if (segment is BtBrEdrSegment)
            {
                var brEdrSegment = segment as BtBrEdrSegment;
                // For example, PiBy4 stored and the segment now reporting another scheme returns
                // true once. The next result with the same scheme returns false.
                if (modulationScheme != brEdrSegment.ModulationScheme)
                {
                    modulationScheme = brEdrSegment.ModulationScheme;
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Redraw graph
        /// </summary>
        private void RedrawGraph()
        {
            // The axes are cleared first, because CreateAxes appends and would otherwise leave
            // duplicates.
            AxisCollection.Clear();
            GraphSize = new GraphSize(new Point(XMin, YMin), new Point(XMax, YMax));
            // The new GraphSize does not keep the square flag, so it is set again.
            GraphSize.IsSquare = true;
            CreateAxes();
        }

        /// <summary>
        /// Segment measurement property changed handler
        /// </summary>
        /// <param name="sender">sender instance</param>
        /// <param name="e">event arguments</param>
        private void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ConstellationResult")
            {
                // Invoke runs UpdateTrace synchronously on the UI thread at Send priority,
                // blocking the notifying thread until the trace is replaced.
                dispatcher.Invoke(DispatcherPriority.Send, 
                                            new Action(() => 
                                            { 
                                                UpdateTrace(btEdrConstellationMeasurement.ConstellationResult);
                                            }));
            }
        }

        /// <summary>
        /// External property changed handler
        /// </summary>
        /// <param name="sender">sender instance</param>
        /// <param name="e">event arguments</param>
        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                btEdrConstellationMeasurement.Enabled = Enabled;
            }
        }

        /// <summary>
        /// Update the trace with the result
        /// </summary>
        /// <param name="evmConstellation">evm constellation result</param>
        private void UpdateTrace(BtEdrConstellationBinary evmConstellation)
        {
            // A null result or zero points clears the trace instead of leaving stale points.
            if (evmConstellation != null && evmConstellation.NumberOfPoints > 0)
            {
                if (UpdateModulationScheme())
                {
                    RedrawGraph();
                }
                
                var points = new List<Point>();
                // Pairs IData[i] with QData[i] up to NumberOfPoints. For example, 3 gives (I0,Q0),
                // (I1,Q1) and (I2,Q2).
                for (var i = 0; i < evmConstellation.NumberOfPoints; i++)
                {
                    points.Add(new Point(evmConstellation.IData[i], evmConstellation.QData[i]));
                }
                // Replace swaps the whole point set, so points never accumulate across results.
                trace.Replace(points);
            }
            else
            {
                trace.Clear();
            }
        }
    }
}
