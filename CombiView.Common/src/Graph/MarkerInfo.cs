using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.Graph
{
    /// <summary>
    /// Bindable description of a graph marker: position, pen, units, display formats, and a
    /// TraceChanged event that ChangeTrace raises.
    /// </summary>
    public class MarkerInfo : BindableObject
    {
        #region Fields

        /// <summary>
        /// Stores the marker name.
        /// </summary>
        private string name;

        /// <summary>
        /// Stores the marker position.
        /// </summary>
        private double position;

        /// <summary>
        /// Stores the marker pen information.
        /// </summary>
        private Pen pen;

        /// <summary>
        /// Stores the units for X coordinates.
        /// </summary>
        private string unitsX;

        /// <summary>
        /// Stores the units for Y coordinates.
        /// </summary>
        private string unitsY;

        /// <summary>
        /// Stores the format to use when displaying the X and Y coordinates for this marker.
        /// </summary>
        private string positionFormat;

        /// <summary>
        /// Stores the format to use when displaying the value of this marker on a marked trace.
        /// </summary>
        private string valueFormat;

        /// <summary>
        /// Event handler for the TraceChanged event.
        /// </summary>
        private EventHandler<MarkerInfoTraceChangedEventArgs> traceChanged = (s, e) => { return; };

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MarkerInfo"/> class.
        /// </summary>
        public MarkerInfo()
        {
            // The pen is assigned through the property so that it is frozen. Name starts as
            // "Marker", and the internal setter lets code in this assembly replace it. Position is
            // written to the field, so the default of zero raises no change.
            this.Pen = new Pen(CommonBrushes.Marker, 1);
            this.Name = "Marker";
            this.position = 0;
            // Both formats start as the two-argument pattern described on PositionFormat and
            // ValueFormat.
            this.positionFormat = "{0} {1}";
            this.valueFormat = "{0} {1}";
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MarkerInfo"/> class.
        /// </summary>
        /// <param name="position">The position of the marker.</param>
        public MarkerInfo(double position)
            : this()
        {
            // Goes through the setter, so a position of zero matches the default and raises
            // nothing.
            this.Position = position;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MarkerInfo"/> class.
        /// </summary>
        /// <param name="position">The position of the marker.</param>
        /// <param name="unitsX">The x-units for the marker.</param>
        /// <param name="unitsY">The y-units for the marker.</param>
        public MarkerInfo(double position, string unitsX, string unitsY)
            : this(position)
        {
            this.UnitsX = unitsX;
            this.UnitsY = unitsY;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MarkerInfo"/> class.
        /// </summary>
        /// <param name="name">The name of the marker which will be ignored.</param>
        /// <param name="position">The position of the marker.</param>
        [Obsolete("The name parameter will be ignored. Use the MarkerInfo(double position) constructor instead.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "This is an obsolete constructor")]
        public MarkerInfo(string name, double position)
            : this(position)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MarkerInfo"/> class.
        /// </summary>
        /// <param name="name">The name of the marker which will be ignored.</param>
        /// <param name="position">The position of the marker.</param>
        /// <param name="unitsX">The x-units for the marker.</param>
        /// <param name="unitsY">The y-units for the marker.</param>
        [Obsolete("The name parameter will be ignored. Use the MarkerInfo(double position, string unitsX, string unitsY) constructor instead.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification = "This is an obsolete constructor")]
        public MarkerInfo(string name, double position, string unitsX, string unitsY)
            : this(position, unitsX, unitsY)
        {
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when a new trace is requested.
        /// </summary>
        public event EventHandler<MarkerInfoTraceChangedEventArgs> TraceChanged
        {
            add 
            { 
                // Lock-free subscribe. The handler is combined with the current delegate and
                // swapped in only if no other thread has changed the field in the meantime;
                // otherwise the loop retries with the newer delegate, so concurrent subscriptions
                // are not lost.
                EventHandler<MarkerInfoTraceChangedEventArgs> handler = this.traceChanged;
                EventHandler<MarkerInfoTraceChangedEventArgs> previous;
                do
                {
                    previous = handler;
                    EventHandler<MarkerInfoTraceChangedEventArgs> desired = (EventHandler<MarkerInfoTraceChangedEventArgs>)System.Delegate.Combine(previous, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.traceChanged, desired, previous);
                }
                while (!object.ReferenceEquals(handler, previous));
            }
            
            remove 
            {
                // The same retry loop, used for removal. Removing a handler that was never added
                // leaves the delegate unchanged. Callers cannot name the initial no-op handler, so
                // it is never removed and the field never becomes null.
                EventHandler<MarkerInfoTraceChangedEventArgs> handler = this.traceChanged;
                EventHandler<MarkerInfoTraceChangedEventArgs> previous;
                do
                {
                    previous = handler;
                    EventHandler<MarkerInfoTraceChangedEventArgs> desired = (EventHandler<MarkerInfoTraceChangedEventArgs>)System.Delegate.Remove(previous, value);
                    handler = System.Threading.Interlocked.CompareExchange(ref this.traceChanged, desired, previous);
                }
                while (!object.ReferenceEquals(handler, previous));
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the units for x coordinates on the graph.
        /// </summary>
        /// <value>
        /// The units for x coordinates on the graph.
        /// </value>
        public string UnitsX
        {
            get { return this.unitsX; }
            set
            {
                if (this.unitsX != value)
                {
                    this.unitsX = value;
                    this.OnPropertyChanged(() => this.UnitsX);
                }
            }
        }

        /// <summary>
        /// Gets or sets the units for y coordinates on the graph.
        /// </summary>
        /// <value>
        /// The units for y coordinates on the graph.
        /// </value>
        public string UnitsY
        {
            get { return this.unitsY; }
            set
            {
                if (this.unitsY != value)
                {
                    this.unitsY = value;
                    this.OnPropertyChanged(() => this.UnitsY);
                }
            }
        }

        /// <summary>
        /// Gets or sets the format to use when displaying the X and Y coordinates for this marker.
        /// </summary>
        /// <value>The position format.</value>
        /// <remarks>This should be a .NET format string that takes two arguments. For example, "{0} {1}"</remarks>
        public string PositionFormat
        {
            get { return this.positionFormat; }
            set
            {
                if (this.positionFormat != value)
                {
                    this.positionFormat = value;
                    this.OnPropertyChanged(() => this.PositionFormat);
                }
            }
        }

        /// <summary>
        /// Gets or sets the format to use when displaying the value of this marker on a marked trace.
        /// </summary>
        /// <value>The value format.</value>
        /// <remarks>This should be a .NET format string that takes two arguments. For example, "{0} {1}"</remarks>
        public string ValueFormat
        {
            get { return this.valueFormat; }
            set
            {
                if (this.valueFormat != value)
                {
                    this.valueFormat = value;
                    this.OnPropertyChanged(() => this.ValueFormat);
                }
            }
        }

        /// <summary>
        /// Gets the marker pen information.
        /// </summary>
        /// <value>
        /// The marker pen information.
        /// </value>
        public Pen Pen
        {
            get { return this.pen; }
            private set
            {
                if (this.pen != value)
                {
                    this.pen = value;
                    // A frozen pen cannot change and can be used from threads other than the one
                    // that created it. Within this class only the constructor assigns a pen, so
                    // the marker keeps the same pen for its lifetime.
                    if (this.pen.CanFreeze && !this.pen.IsFrozen)
                    {
                        this.pen.Freeze();
                    }

                    this.OnPropertyChanged(() => this.Pen);
                }
            }
        }

        /// <summary>
        /// Gets or sets the marker position.
        /// </summary>
        /// <value>
        /// The marker position.
        /// </value>
        public double Position
        {
            get { return this.position; }
            set
            {
                if (this.position != value)
                {
                    this.position = value;
                    this.OnPropertyChanged(() => this.Position);
                }
            }
        }

        /// <summary>
        /// Gets the name of the marker.
        /// </summary>
        /// <value>
        /// The name of the marker.
        /// </value>
        public string Name
        {
            get { return this.name; }
            internal set
            {
                // The setter is internal, so names are assigned by code in this assembly and not
                // by callers of the public API.
                if (this.name != value)
                {
                    this.name = value;
                    this.OnPropertyChanged(() => this.Name);
                }
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Changes the trace on the graph.
        /// </summary>
        /// <param name="newTrace">The new trace.</param>
        public void ChangeTrace(IDataTrace newTrace)
        {
            // Handlers run synchronously on the calling thread before this method returns.
            this.OnTraceChanged(newTrace);
        }

        /// <summary>
        /// Called when trace is changed.
        /// </summary>
        /// <param name="selectedTrace">The selected trace.</param>
        private void OnTraceChanged(IDataTrace selectedTrace)
        {
            // No null check is needed because the field starts as a no-op handler that no
            // subscriber can remove. An exception from a handler reaches the ChangeTrace caller,
            // and the handlers after it do not run.
            this.traceChanged(this, new MarkerInfoTraceChangedEventArgs(selectedTrace));
        }

        #endregion
    }

    /// <summary>
    /// Trace change event arguments for the <see cref="MarkerInfo.TraceChanged"/> event. The <see cref="SelectedTrace"/>
    /// property is the new trace.
    /// </summary>
    public sealed class MarkerInfoTraceChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MarkerInfoTraceChangedEventArgs"/> class.
        /// </summary>
        /// <param name="selectedTrace">The selected trace.</param>
        public MarkerInfoTraceChangedEventArgs(IDataTrace selectedTrace)
        {
            this.SelectedTrace = selectedTrace;
        }

        /// <summary>
        /// Gets the selected trace.
        /// </summary>
        /// <value>The selected trace.</value>
        public IDataTrace SelectedTrace
        {
            get; private set;
        }
    }
}
