/*
 * Plots the I/Q samples of a packet as two traces, basic rate and EDR, on a fixed square graph
 * from -2 to 2 on both axes. The constructor sets that range, builds the axes, adds the two traces
 * and subscribes to property changes from the measurement and from the viewer itself. A new vector
 * diagram result is marshalled onto the dispatcher captured at construction, and its samples are
 * split by index range into the two traces. An Enabled change on the viewer is copied to the
 * measurement, and Dispose removes both handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using TickMarks = Rendalor.SELNOVAN.CombiView.Graph.TickMarks;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// I/Q vector diagram that draws the basic rate and EDR parts of a packet as two traces on a
    /// square plot from -2 to 2.
    /// </summary>
    public class BtEdrVectorDiagramMeas : BaseSegmentMeasurementWithGraph
    {
        #region Fields
        /// <summary>
        /// Half the side of the square plot, so every axis limit is plus or minus 2.
        /// </summary>
        private const double QuadrantSize = 2.0;
        private const double XStep = 0.50;
        private const double YStep = 0.50;

        private BtEdrVectorDiagramMeasurement btEdrVectorDiagramMeasurement;
        private Dispatcher dispatcher;
        private MultiSectionDataTrace basicRateTrace;
        private MultiSectionDataTrace edrTrace;
        private bool disposed = false;
        #endregion

        #region Constructors
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "See redmine issue #7506")]
        public BtEdrVectorDiagramMeas(BtEdrVectorDiagramMeasurement btEdrVectorDiagramMeasurement)
            : base("EDR Vector Diagram",
                btEdrVectorDiagramMeasurement,
                new GraphSize(new Point(-QuadrantSize, -QuadrantSize), new Point(QuadrantSize, QuadrantSize)))
        {
            // These limits must be set before CreateAxes, which reads them to place and size both
            // axes.
            this.XMin = -QuadrantSize;
            this.XMax = QuadrantSize;
            this.YMin = -QuadrantSize;
            this.YMax = QuadrantSize;
            this.GraphSize.IsSquare = true;
            this.CreateAxes();
            // The traces are added basic rate first and EDR second, so the basic rate trace sits
            // first in TraceCollection.
            this.basicRateTrace = new MultiSectionDataTrace("Basic Rate", "I", string.Empty, "Q", string.Empty);
            this.TraceCollection.Add(this.basicRateTrace);
            this.edrTrace = new MultiSectionDataTrace("EDR", "I", string.Empty, "Q", string.Empty);
            this.TraceCollection.Add(this.edrTrace);
            this.btEdrVectorDiagramMeasurement = btEdrVectorDiagramMeasurement;
            // UpdateTrace runs only in response to this subscription; nothing else in this class
            // redraws the traces.
            this.btEdrVectorDiagramMeasurement.PropertyChanged += this.SegmentMeasurementPropertyChanged;
            this.PropertyChanged += this.ViewerPropertyChanged;
            // Dispatcher.CurrentDispatcher belongs to the thread running the constructor, so later
            // result updates are marshalled to the thread that built the viewer.
            this.dispatcher = Dispatcher.CurrentDispatcher;
        }
        #endregion

        #region Protected Methods
        protected override void Dispose(bool disposing)
        {
            // The flag makes a second Dispose do nothing, so handlers are removed and base
            // disposal runs only once.
            if (!this.disposed)
            {
                this.btEdrVectorDiagramMeasurement.PropertyChanged -= this.SegmentMeasurementPropertyChanged;
                this.PropertyChanged -= this.ViewerPropertyChanged;
                base.Dispose(disposing);
                disposed = true;
            }
        }
        #endregion

        #region Private Methods
        private void CreateAxes()
        {
            // Both axes are anchored at (XMin, YMin), the bottom-left corner at (-2, -2), so they
            // frame the plot rather than crossing at the origin.
            AxisInfo horizontalAxis = new AxisInfo(new Point(this.XMin, this.YMin), this.XMin, this.XMax, Orientation.Horizontal, string.Empty);
            AxisInfo verticalAxis = new AxisInfo(new Point(this.XMin, this.YMin), this.YMin, this.YMax, Orientation.Vertical, string.Empty);
            // Both axes use a 0.5 step with one decimal place, which gives 9 ticks from -2 to 2.
            TickMarks.Consequtive verticalTickMarks = new TickMarks.Consequtive("F1");
            verticalTickMarks.TickMarkStep = XStep;
            verticalTickMarks.Placement = TickMarks.Placement.Center;
            horizontalAxis.TickMark = verticalTickMarks;
            TickMarks.Consequtive horizontalTickMarks = new TickMarks.Consequtive("F1");
            horizontalTickMarks.TickMarkStep = YStep;
            horizontalTickMarks.Placement = TickMarks.Placement.Above;
            verticalAxis.TickMark = horizontalTickMarks;
            this.AxisCollection.Add(horizontalAxis);
            this.AxisCollection.Add(verticalAxis);
        }

        private void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only a new vector diagram result redraws the traces; changes to any other
            // measurement property are ignored.
            if (e.PropertyName == "VectorDiagramResult")
            {
                // Runs on the UI thread, blocking the measurement thread until the update is done.
                this.dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
                {
                    this.UpdateTrace(this.btEdrVectorDiagramMeasurement.VectorDiagramResult);
                }));
            }
        }

        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
            {
                // The copy runs one way only, from the viewer's Enabled to the measurement's.
                this.btEdrVectorDiagramMeasurement.Enabled = this.Enabled;
            }
        }

        private void UpdateTrace(SRWireless.Common.BtEdrVectorDiagramBinary vectorDiagram)
        {
            // Both a null result and one with zero points take the clearing branch below.
            if (vectorDiagram != null && vectorDiagram.NumberOfPoints > 0)
            {
                Collection<ICollection<Point>> upQCollection = new Collection<ICollection<Point>>();
                Collection<ICollection<Point>> downQCollection = new Collection<ICollection<Point>>();
                List<Point> upQPointCollection = new List<Point>();
                List<Point> downQPointCollection = new List<Point>();

                // For example, with basic rate indices 0 to 99, EDR indices 120 to 499 and 600
                // points, 100 samples go to basic rate, 380 to EDR, and indices 100 to 119 and 500
                // to 599 are dropped.
                for (int i = 0; i < vectorDiagram.NumberOfPoints; ++i)
                {
                    // A sample is counted as basic rate before EDR, so indices inside both ranges
                    // go only to the basic rate trace; indices inside neither, such as guard
                    // samples, are dropped.
                    if (i >= vectorDiagram.BasicRateStartIndex && i <= vectorDiagram.BasicRateStopIndex)
                    {
                        upQPointCollection.Add(new Point(vectorDiagram.IData[i], vectorDiagram.QData[i]));
                    }
                    else if (i >= vectorDiagram.EdrStartIndex && i <= vectorDiagram.EdrStopIndex)
                    {
                        downQPointCollection.Add(new Point(vectorDiagram.IData[i], vectorDiagram.QData[i]));
                    }
                }

                // Each trace gets one section, so every point within it is drawn as a single
                // continuous set.
                upQCollection.Add(upQPointCollection);
                downQCollection.Add(downQPointCollection);

                // ReplaceSections is given the whole new set for each trace, so points from
                // earlier results are not kept alongside the new ones.
                this.basicRateTrace.ReplaceSections(upQCollection);
                this.edrTrace.ReplaceSections(downQCollection);
            }
            else
            {
                // A null or empty result clears both traces together so that stale basic rate and
                // EDR data never appear side by side.
                this.basicRateTrace.ClearSections();
                this.edrTrace.ClearSections();
            }
        }
        #endregion
    }
}
