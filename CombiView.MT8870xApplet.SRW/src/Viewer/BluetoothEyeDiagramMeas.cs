/*
 * Plots a Bluetooth eye diagram result as a multi-section frequency trace on a scalable graph. The
 * constructor subscribes to the measurement's PropertyChanged event and to the viewer's own
 * PropertyChanged event, and captures the current thread's dispatcher. When the measurement
 * reports "EyeDiagramResult", UpdateTrace runs on that dispatcher. It checks the sample indices
 * and cuts the samples into windows of two symbols each. GetSection spreads each window across the
 * fixed x range and scales its values to kHz. The viewer's Enabled flag is copied to the
 * measurement, and Dispose removes both handlers once.
 */
using System;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Utils;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.Graph;
using TickMarks = Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
    /// <summary>
    /// Graphical representation of the Bluetooth Eye Diagram output
    /// </summary>
    public class BluetoothEyeDiagramMeas : BaseSegmentMeasurementWithScalableGraph
    {
        /// <summary>
        /// Samples are multiplied by this to plot on the kHz axis, so a raw value of 40000 is drawn
        /// at 40.
        /// </summary>
        private const double KHzScaleFactor = 0.001;

        /// <summary>
        /// The x range is two units wide, one per symbol, because every section GetSection builds
        /// holds two symbols' worth of samples.
        /// </summary>
        private const double InitialxMin = -0.5;
        private const double InitialxMax = 1.5;

        private const double MinimumScalePerDivision = 0.1;
        private const double MaximumScalePerDivision = 200;
        private const double MaximumReferenceValue = 1000;
        private const double MinimumReferenceValue = -1000;

        private const GraphReferenceLinePosition InitialReferenceLinePosition = GraphReferenceLinePosition.Bottom;

        private static readonly double InitialyScalePerDivision = 40;
        private static readonly double InitialyReferenceValue = 0;
        /// <summary>
        /// Static readonly initializers run in textual order, so this must stay below
        /// InitialyScalePerDivision and InitialyReferenceValue. It places the top half the tick
        /// span above the reference, and InitialyMin mirrors it, so the y range is symmetric about
        /// zero.
        /// </summary>
        private static readonly double InitialyMax = InitialyReferenceValue + InitialyScalePerDivision * (TickMarks.ScalableTickMark.NumberOfTickMarks - 1) / 2;
        private static readonly double InitialyMin = -InitialyMax;

        private BtEyeDiagramMeasurement eyeDiagramMeasurement;
        private Dispatcher dispatcher;
        private MultiSectionDataTrace trace;
        private bool disposed;

        /// <summary>
        /// Initializes a new instance of the <see cref="BluetoothEyeDiagramMeas"/> class.
        /// </summary>
        /// <param name="eyeDiagramMeasurement">The associated Eye Diagram Measurement.</param>
        public BluetoothEyeDiagramMeas(BtEyeDiagramMeasurement eyeDiagramMeasurement)
            : base("Eye Diagram", eyeDiagramMeasurement,
              new GraphSize(new Point(InitialxMin, InitialyMin), new Point(InitialxMax, InitialyMax)),
              "Frequency (kHz)", true, InitialyScalePerDivision, "kHz", MinimumScalePerDivision, MaximumScalePerDivision,
              InitialyReferenceValue, "kHz", MinimumReferenceValue, MaximumReferenceValue, InitialReferenceLinePosition, false, "Symbols", InitialxMin, InitialxMax, MinimumScalePerDivision)
        {
            this.CreateAxes();
            this.eyeDiagramMeasurement = eyeDiagramMeasurement;

            // Dispose removes this handler; while it is attached, the measurement's event keeps a
            // reference to this viewer.
            this.eyeDiagramMeasurement.PropertyChanged += this.SegmentMeasurementPropertyChanged;
            this.PropertyChanged += this.ViewerPropertyChanged;
            // UpdateTrace is always invoked on the dispatcher captured here, which is the thread
            // that built the viewer.
            this.dispatcher = Dispatcher.CurrentDispatcher;

            // The trace is created once; later updates only replace or clear its sections.
            this.trace = new MultiSectionDataTrace("Eye Diagram", string.Empty, string.Empty, string.Empty, string.Empty);
            this.TraceCollection.Add(this.trace);
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // The flag stops the handlers from being removed, and base.Dispose from running, more
            // than once.
            if (!disposed)
            {
                this.eyeDiagramMeasurement.PropertyChanged -= this.SegmentMeasurementPropertyChanged;
                this.PropertyChanged -= this.ViewerPropertyChanged;
                base.Dispose(disposing);
                disposed = true;
            }
        }

        private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the Enabled property is copied to the measurement; other viewer property
            // changes are ignored.
            if (e.PropertyName == "Enabled")
            {
                this.eyeDiagramMeasurement.Enabled = this.Enabled;
            }
        }

        private void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "EyeDiagramResult":
                    // Invoke at Send priority blocks the thread that raised the event until the
                    // trace has been rebuilt on the dispatcher thread.
                    this.dispatcher.Invoke(DispatcherPriority.Send, new Action(() =>
                                {
                                    this.UpdateTrace(this.eyeDiagramMeasurement.EyeDiagramResult);
                                }));
                    break;
            }
        }

        private void UpdateTrace(SRWireless.Common.BtEyeDiagramBinary eyeDiagram)
        {
            // A missing or empty result clears the plot instead of keeping a stale trace.
            if (eyeDiagram == null || eyeDiagram.Count <= 0)
            {
                this.trace.ClearSections();
                return;
            }

            // Both GFSK indices must be non-negative, start must come before stop, and both must
            // lie inside the sample array; otherwise the plot is cleared.
            if (eyeDiagram.GfskDataStartIndex < 0 ||
                eyeDiagram.GfskDataStopIndex < 0 ||
                eyeDiagram.GfskDataStartIndex >= eyeDiagram.GfskDataStopIndex ||
                eyeDiagram.GfskDataStartIndex >= eyeDiagram.Count ||
                eyeDiagram.GfskDataStopIndex >= eyeDiagram.Count)
            {
                this.trace.ClearSections();
                return;
            }

            // A positive symbol length keeps the sections at least two samples long, so GetSection
            // never divides by zero.
            if (eyeDiagram.SymbolLength <= 0)
            {
                this.trace.ClearSections();
                return;
            }

            // Half a symbol is trimmed from each end. With SymbolLength 8, start 100 and stop 300,
            // the window runs from 104 to 296 in steps of 16 samples. The loop emits 12 sections,
            // and the last one starts at 280 and ends at sample 295.
            int startIndex = eyeDiagram.GfskDataStartIndex + eyeDiagram.SymbolLength / 2;
            int stopIndex = eyeDiagram.GfskDataStopIndex - eyeDiagram.SymbolLength / 2;
            int symbolsPerSection = eyeDiagram.SymbolLength * 2;
            Collection<System.Collections.Generic.ICollection<Point>> sections = new Collection<System.Collections.Generic.ICollection<Point>>();
            // Both bounds are checked so that the last index read, i + symbolsPerSection - 1,
            // stays below the stop index and below Count.
            for (int i = startIndex; i + symbolsPerSection <= stopIndex && i + symbolsPerSection <= eyeDiagram.Count; i += symbolsPerSection)
            {
                sections.Add(this.GetSection(eyeDiagram, i, symbolsPerSection));
            }

            // If no full two-symbol window fits, the trace is cleared rather than left showing old
            // sections.
            if (sections.Count > 0)
            {
                this.trace.ReplaceSections(sections);
            }
            else
            {
                this.trace.ClearSections();
            }
        }

        private Collection<Point> GetSection(SRWireless.Common.BtEyeDiagramBinary eyeDiagram, int startIndex, int numSamples)
        {
            double x = InitialxMin;
            // For 16 samples, step is 2 / 15 (about 0.133), so the first point lands at x = -0.5
            // and the last at 1.5.
            double step = (InitialxMax - InitialxMin) / (numSamples - 1);
            int srcIndex = startIndex;
            Collection<Point> section = new Collection<Point>();
            for (int i = 0; i < numSamples; ++i)
            {
                // srcIndex is post-incremented, so the samples are read in sequence starting at
                // startIndex.
                section.Add(new Point(x, eyeDiagram[srcIndex++] * KHzScaleFactor));
                x += step;
            }

            return section;
        }
    }
}
