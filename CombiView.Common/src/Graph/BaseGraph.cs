using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Input;
using System.Windows.Media;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.Graph
{
	/// <summary>
	/// This abstract class provides the basic properties and behaviors for
	/// all classes that represent a graph type.  This class provides the
	/// mechanism for display properties and implements <see cref="IGraph"/>.
	/// </summary>
	public abstract class BaseGraph<TMeasurementResult> : Measurement<TMeasurementResult>, IGraph
		where TMeasurementResult : IMeasurementResult
	{
		/// <summary>
		/// Starts false, and no constructor sets it, so a new graph reports itself hidden until a
		/// caller sets Visible.
		/// </summary>
		private bool visible;

		///<summary>
		///Collection containing <see cref="IDataTrace"/> objects.
		///</summary>
		private ObservableCollection<IDataTrace> traces;
		
		///<summary>
		///Read-only view of the <see cref="traces"/> collection.
		///</summary>
		/// <remarks>
		/// This is what is exposed to clients of this type to view
		/// the data traces.
		/// </remarks>
		private ReadOnlyObservableCollection<IDataTrace> tracesReadOnly;

		/// <summary>
		/// Collection containing <see cref="IDataTrace"/> objects for limit lines.
		/// </summary>
		private ObservableCollection<IDataTrace> limits;

		/// <summary>
		/// Read-only collection of limit lines.
		/// </summary>
		/// <remarks>This is what is exposed to clients of this type to view
		/// the limit lines.</remarks>
		private ReadOnlyObservableCollection<IDataTrace> limitsReadOnly;

		/// <summary>
		/// Collection containing <see cref="MarkerInfo"/> objects.
		/// </summary>
		private ObservableCollection<MarkerInfo> markers;
		
		/// <summary>
		/// Read-only view of the <see cref="MarkerInfo"/> collection.
		/// </summary>
		/// <remarks>
		/// This is what is exposed to clients of this type to view
		/// the <see cref="MarkerInfo"/> objects.
		/// </remarks>
		private ReadOnlyObservableCollection<MarkerInfo> markersReadOnly;

		/// <summary>
		/// Collection containing <see cref="AxisInfo"/> objects.
		/// </summary>
		private ObservableCollection<AxisInfo> axes;

		/// <summary>
		/// Read-only view of the <see cref="AxisInfo"/> collection.
		/// </summary>
		/// <remarks>
		/// This is what is exposed to clients of this type to view
		/// the <see cref="AxisInfo"/> objects.
		/// </remarks>
		private ReadOnlyObservableCollection<AxisInfo> axesReadOnly;

		/// <summary>
		/// Collection containing <see cref="GateInfo"/> objects.
		/// </summary>
		private ObservableCollection<GateInfo> gates;

		/// <summary>
		/// Read-only view of the <see cref="GateInfo"/> collection.
		/// </summary>
		/// <remarks>
		/// This is what is exposed to clients of this type to view
		/// the <see cref="GateInfo"/> objects.
		/// </remarks>
		private ReadOnlyObservableCollection<GateInfo> gatesReadOnly;

		/// <summary>
		/// Collection containing <see cref="GraphLabelInfo"/> objects.
		/// </summary>
		private ObservableCollection<GraphLabelInfo> labels;

		/// <summary>
		/// Read-only view of the <see cref="GraphLabelInfo"/> collection.
		/// </summary>
		/// <remarks>
		/// This is what is exposed to clients of this type to view
		/// the <see cref="GraphLabelInfo"/> objects.
		/// </remarks>
		private ReadOnlyObservableCollection<GraphLabelInfo> labelsReadOnly;

		/// <summary>
		/// Collection containing the drop-down panels.
		/// </summary>
		private ObservableCollection<object> dropDownPanels;

		/// <summary>
		/// Read-only view of the dropDownPanels collection.
		/// </summary>
		/// <remarks>
		/// This is what is exposed to clients of this type to view
		/// the dropDownPanels collection.
		/// </remarks>
		private ReadOnlyObservableCollection<object> dropDownPanelsReadOnly;
	
		/// <summary>
		/// Display settings. Title, border thickness, border brush and background are set in the
		/// constructor; the setters below raise PropertyChanged only when the value actually
		/// differs.
		/// </summary>
		private GraphSize graphSize;
		private string graphTitle;
		private Brush background;
		private Brush border;
		private double borderThickness;
		/// <summary>
		/// One manager per graph instance, so trace colours, marker names and gate names are
		/// allocated per graph rather than shared across graphs.
		/// </summary>
		private TraceColorManager traceColorManager;
		private MarkerNameManager markerNameManager;
		private GateNameManager gateNameManager;

		/// <summary>
		/// Guards against a second Dispose unhooking handlers and calling the base Dispose twice.
		/// </summary>
		private bool disposed;

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseGraph"/> class
		/// given a title, a name, an enabled state, specified graph size, and indicators whether gates and limit lines are supported.
		/// </summary>
		/// <param name="title">The title string associated with the graph.</param>
		/// <param name="name">The name string associated with the graph.</param>
		/// <param name="enabled">Indicates if this graph is supposed to be displayed.</param>
		/// <param name="graphSize">The maximum number of graphs that can be displayed by a Graph Display Area.</param>
		/// <param name="hasGates">Indicates if this graph has gates.</param>
		/// <param name="gatesConfigurationCommand">Command for configuring gates.</param>
		/// <param name="hasLimits">Indicates if this graph has limit lines.</param>
		/// <param name="limitsConfigurationCommand">Command for configuring limit lines.</param>
		protected BaseGraph(string title, string name, bool enabled, GraphSize graphSize,
			bool hasGates, ICommand gatesConfigurationCommand,
			bool hasLimits, ICommand limitsConfigurationCommand)
			: base(name, enabled, hasGates, gatesConfigurationCommand, hasLimits, limitsConfigurationCommand)
		{
			this.graphTitle = title;
			this.graphSize = graphSize;
			// Default border is one unit thick and black.
			this.borderThickness = 1.0;
			
			this.border = Brushes.Black;
			this.background = CommonBrushes.GraticuleBackground;
			// Freezing makes the shared brush read-only, so it can be used across threads without
			// each graph copying it.
			this.background.Freeze();

			// Init private collections
			this.gates = new ObservableCollection<GateInfo>();
			// Every inner collection is created before its read-only wrapper below, because the
			// wrapper needs the inner collection to exist.
			this.traces = new ObservableCollection<IDataTrace>();
			this.limits = new ObservableCollection<IDataTrace>();
			this.axes = new ObservableCollection<AxisInfo>();
			this.markers = new ObservableCollection<MarkerInfo>();
			this.labels = new ObservableCollection<GraphLabelInfo>();
			this.dropDownPanels = new ObservableCollection<object>();

			// Init public collections
			this.gatesReadOnly = new ReadOnlyObservableCollection<GateInfo>(this.gates);
			// A read-only wrapper stays bound to its inner collection, so changes made through the
			// protected properties reach clients holding these views.
			this.tracesReadOnly = new ReadOnlyObservableCollection<IDataTrace>(this.traces);
			this.limitsReadOnly = new ReadOnlyObservableCollection<IDataTrace>(this.limits);
			this.axesReadOnly = new ReadOnlyObservableCollection<AxisInfo>(this.axes);
			this.markersReadOnly = new ReadOnlyObservableCollection<MarkerInfo>(this.markers);
			this.labelsReadOnly = new ReadOnlyObservableCollection<GraphLabelInfo>(this.labels);
			this.dropDownPanelsReadOnly = new ReadOnlyObservableCollection<object>(this.dropDownPanels);

			// Init managers
			this.traceColorManager = new TraceColorManager();
			// Name managers hand out names only through the handlers hooked just below, so items
			// added to the collections get names on insertion.
			this.markerNameManager = new MarkerNameManager();
			this.gateNameManager = new GateNameManager();

			// Register for the add/remove events for the observable collections
			this.traces.CollectionChanged += TracesCollectionChangedHandler;
			this.markers.CollectionChanged += MarkersCollectionChangedHandler;
			this.gates.CollectionChanged += GatesCollectionChangedHandler;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseGraph"/> class
		/// given a title, a name, an enabled state, and specified graph size.
		/// </summary>
		/// <param name="title">The title string associated with the graph.</param> 
		/// <param name="name">The name string associated with the graph.</param> 
		/// <param name="enabled">Indicates if this graph is supposed to be displayed</param> 
		/// <param name="graphSize">The maximum number of graphs that can be displayed by a Graph Display Area.</param>
		/// <remarks>
		/// This graph does not have any gates and the gate configuration command will be set to null.
		/// This graph does not have any limit lines and the limit line configuration command will be set to null.
		/// </remarks>
		protected BaseGraph(string title, string name, bool enabled, GraphSize graphSize)
			: this(title, name, enabled, graphSize, false, null, false, null)
		{
		}
		
		/// <summary>
		/// Initializes a new instance of the <see cref="BaseGraph"/> class
		/// given a title, a name, and a specified graph size.
		/// </summary>
		/// <param name="title">The title string associated with the graph.</param> 
		/// <param name="name">The name string associated with the graph.</param> 
		/// <param name="graphSize">The maximum number of graphs that can be displayed by a Graph Display Area.</param>
		/// <remarks>
		/// This graph does not have any gates and the gate configuration command will be set to null.
		/// This graph does not have any limit lines and the limit line configuration command will be set to null.
		/// </remarks>
		protected BaseGraph(string title, string name, GraphSize graphSize)
			: this(title, name, false, graphSize)
		{
		}

		/// <summary>
		/// Uses empty title and name, leaves the graph disabled, and sets up no gates or limit
		/// lines.
		/// </summary>
		protected BaseGraph(GraphSize graphSize)
			: this(string.Empty, string.Empty, graphSize)
		{
		}

		#endregion // Constructor

		#region Public Properties

		/// <summary>
		/// Gets a read-only collection of <see cref="IDataTrace"/> objects.
		/// </summary>
		/// <value>A read-only collection of <see cref="IDataTrace"/> objects.</value>
		public ReadOnlyObservableCollection<IDataTrace> Traces
		{
			get
			{
				return this.tracesReadOnly;
			}
		}
		
		/// <summary>
		/// Gets a read-only collection of <see cref="IDataTrace"/> objects representing limits.
		/// </summary>
		/// <value>A read-only collection of <see cref="IDataTrace"/> objects for limit lines.</value>
		public ReadOnlyObservableCollection<IDataTrace> Limits
		{
			get
			{
				return this.limitsReadOnly;
			}
		}

		/// <summary>
		/// Gets the read-only collection of <see cref="MarkerInfo"/> Objects.
		/// </summary>
		/// <value>A read-only collection of <see cref="MarkerInfo"/> objects.</value>
		public ReadOnlyObservableCollection<MarkerInfo> Markers
		{
			get
			{
				return this.markersReadOnly;
			}
		}

		/// <summary>
		/// Gets the read-only collection of <see cref="GraphLabelInfo"/> Objects.
		/// </summary>
		/// <value>A read-only collection of <see cref="GraphLabelInfo"/> objects.</value>
		public ReadOnlyObservableCollection<GraphLabelInfo> Labels
		{
			get
			{
				return this.labelsReadOnly;
			}
		}

		/// <summary>
		/// Gets the read-only collection of <see cref="GateInfo"/> Objects.
		/// </summary>
		/// <value>A read-only collection of <see cref="GateInfo"/> objects.</value>
		public ReadOnlyObservableCollection<GateInfo> Gates
		{
			get
			{
				return this.gatesReadOnly;
			}
		}

		/// <summary>
		/// Gets a read-only view of the axis <see cref="AxisInfo"/> collection.
		/// </summary>
		/// <value>A read-only collection of <see cref="AxisInfo"/> objects.</value>
		public ReadOnlyObservableCollection<AxisInfo> Axes
		{
			get
			{
				return this.axesReadOnly;
			}
		}

		/// <summary>
		/// Gets a read-only collection of the drop-down panels.
		/// </summary>
		/// <value>A read-only collection of drop-down panels.</value>
		public ReadOnlyObservableCollection<object> DropDownPanels
		{
			get
			{
				return this.dropDownPanelsReadOnly;
			}
		}
		/// <summary>
		/// Gets or protected sets the title of the graph.
		/// </summary>
		/// <value>The title of the graph.</value>
		public virtual string Title 
		{
			get
			{
				return this.graphTitle;
			}

			// Only derived graphs may change the title; reference and value inequality both raise
			// a change.
			protected set
			{
				if (this.graphTitle != value)
				{
					this.graphTitle = value;
					OnPropertyChanged(() => Title);
				}
			}
		}

		/// <summary>
		/// Gets or sets how many graphs to "share" the Graph Display Area with.
		/// </summary>
		public virtual GraphSize GraphSize
		{
			get { return this.graphSize; }
			set 
			{
				if (this.graphSize != value)
				{
					this.graphSize = value;
					OnPropertyChanged(() => GraphSize);
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the graph is displayed or not.
		/// </summary>
		/// <value>True if the graph is displayed, otherwise false.</value>
		public virtual bool Visible 
		{ 
			get
			{
				return this.visible;
			}

			set
			{
				if (this.visible != value)
				{
					this.visible = value;
					OnPropertyChanged(() => Visible);
				}
			}
		}

		/// <summary>
		/// Gets or sets the background brush of the graph.
		/// </summary>
		/// <value>The background brush of the graph.</value>
		public virtual Brush Background
		{
			get { return this.background; }
			set 
			{ 
				// This is a reference comparison. Assigning a different brush instance with the
				// same colour still raises a change.
				if (this.background != value)
				{
					this.background = value;
					OnPropertyChanged(() => Background); 
				}
			}
		}

		/// <summary>
		/// Gets or sets the border brush of the graph.
		/// </summary>
		/// <value>The border brush of the graph.</value>
		public virtual Brush Border 
		{
			get { return this.border; }
			set 
			{
				if (this.border != value)
				{
					this.border = value;
					OnPropertyChanged(() => Border); 
				}
			}
		}

		/// <summary>
		/// Gets or sets the border thickness of the graph.
		/// </summary>
		/// <value>The border thickness of the graph.</value>
		public virtual double BorderThickness
		{
			get { return this.borderThickness; }
			set 
			{
				// Exact double comparison, so any tiny difference raises PropertyChanged.
				if (this.borderThickness != value)
				{
					this.borderThickness = value;
					OnPropertyChanged(() => BorderThickness); 
				}
			}
		}

		#endregion // Public Properties

		#region Protected Properties

		/// <summary>
		/// Gets a collection of <see cref="IDataTrace"/> objects.
		/// </summary>
		/// <value>A Collection of <see cref="IDataTrace"/> objects.</value>
		protected ObservableCollection<IDataTrace> TraceCollection
		{
			// Derived classes add and remove traces here. Each add or remove runs
			// TracesCollectionChangedHandler, which assigns or releases the pen colour.
			get
			{
				return this.traces;
			}
		}

		/// <summary>
		/// Gets a collection of <see cref="IDataTrace"/> objects that represent limit lines.
		/// </summary>
		/// <value>A Collection of <see cref="IDataTrace"/> objects.</value>
		protected ObservableCollection<IDataTrace> LimitCollection
		{
			get
			{
				return this.limits;
			}
		}

		/// <summary>
		/// Gets the collection of <see cref="MarkerInfo"/> Objects.
		/// </summary>
		/// <value>A collection of <see cref="MarkerInfo"/> objects.</value>
		protected ObservableCollection<MarkerInfo> MarkerCollection
		{
			// Markers added here get their Name overwritten by the name manager, so any name set
			// before insertion is lost.
			get
			{
				return this.markers;
			}
		}

		/// <summary>
		/// Gets the collection of <see cref="GraphLabelInfo"/> Objects.
		/// </summary>
		/// <value>A collection of <see cref="GraphLabelInfo"/> objects.</value>
		protected ObservableCollection<GraphLabelInfo> LabelCollection
		{
			get
			{
				return this.labels;
			}
		}

		/// <summary>
		/// Gets the collection of <see cref="GateInfo"/> Objects.
		/// </summary>
		/// <value>A collection of <see cref="GateInfo"/> objects.</value>
		protected ObservableCollection<GateInfo> GateCollection
		{
			// Gates added here are renamed from GateNames. Adding beyond that list's capacity
			// makes the handler throw InvalidOperationException during the add.
			get
			{
				return this.gates;
			}
		}

		/// <summary>
		/// Gets a collection of <see cref="AxisInfo"/> objects.
		/// </summary>
		/// <value>A Collection of <see cref="AxisInfo"/> objects.</value>
		protected ObservableCollection<AxisInfo> AxisCollection
		{
			get
			{
				return this.axes;
			}
		}

		/// <summary>
		/// Gets a collection of the DropDownPanel objects.
		/// </summary>
		/// <value>A Collection of DropDownPanel object.</value>
		protected ObservableCollection<object> DropDownPanelCollection
		{
			get
			{
				return this.dropDownPanels;
			}
		}
		#endregion // Protected Properties

		#region IDisposable Implementation

		/// <summary>
		/// Dispose of our resources
		/// </summary>
		/// <param name="disposing">True if the resource is disposing.</param>
		protected override void Dispose(bool disposing)
		{
			// Unhook before calling the base Dispose, so no collection change made during teardown
			// reaches the managers.
			if (!disposed)
			{
				// Release our event handlers
				this.traces.CollectionChanged -= TracesCollectionChangedHandler;
				this.markers.CollectionChanged -= MarkersCollectionChangedHandler;
				this.gates.CollectionChanged -= GatesCollectionChangedHandler;
				
				base.Dispose(disposing);
				// The flag is set only after the base Dispose returns. If the base throws, a later
				// Dispose call runs the whole sequence again.
				disposed = true;
			}
		}
		#endregion // IDisposable Implementation

		// Traces
		private void TracesCollectionChangedHandler(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.Action == NotifyCollectionChangedAction.Add)
			{
				foreach (object item in e.NewItems)
				{
					IDataTrace newDataTrace = item as IDataTrace;

					if (newDataTrace is DataTrace)
					{
						// We want a pallette of scatter plot colors that doesn't match
						// the normal line colors.

						if (newDataTrace.TracePlotterTypeName == "ScatterPlot")
						{
							// Scatter traces take colours from a separate palette. On removal they
							// must go back to that same palette.
							newDataTrace.Pen = new Pen(this.traceColorManager.NextAvailableScatterPlotColor, 1.0);
						}

						// Bar traces get a constant outline color.
						else if (newDataTrace.TracePlotterTypeName == "BarPlot")
						{
							// Bar outlines are not drawn from the manager, so the remove branch
							// below deliberately releases nothing for "BarPlot".
							newDataTrace.Pen = new Pen(CommonBrushes.BarPlotOutline, 1.0);
						}
                        else
						{
							newDataTrace.Pen = new Pen(this.traceColorManager.NextAvailableTraceColor, 1.0);
						}
					}
					else if ((newDataTrace is MultiSectionDataTrace) && (newDataTrace.TracePlotterTypeName == "MultiSectionLinePlot"))
					{
                        // Shares the normal trace palette with line DataTraces.
                        newDataTrace.Pen = new Pen(this.traceColorManager.NextAvailableTraceColor, 1.0);
					}
				}
			}
			else if (e.Action == NotifyCollectionChangedAction.Remove)
			{
				foreach (object item in e.OldItems)
				{
					IDataTrace newDataTrace = item as IDataTrace;
					if (newDataTrace is DataTrace)
					{
						if (newDataTrace.TracePlotterTypeName.CompareTo("ScatterPlot") == 0)
						{
							// Release goes by the pen's brush, so a trace whose Pen was replaced
							// after insertion returns a brush the manager may not have issued.
							this.traceColorManager.ReleaseScatterPlotColor(newDataTrace.Pen.Brush);
						}
						else if (newDataTrace.TracePlotterTypeName.CompareTo("BarPlot") != 0)
						{
							this.traceColorManager.ReleaseTraceColor(newDataTrace.Pen.Brush);
						}
					}
					else if ((newDataTrace is MultiSectionDataTrace) && (newDataTrace.TracePlotterTypeName == "MultiSectionLinePlot"))
					{
						this.traceColorManager.ReleaseTraceColor(newDataTrace.Pen.Brush);
					}
				}
			}
			else if (e.Action == NotifyCollectionChangedAction.Reset)
			{
				this.traceColorManager.Reset();
			}
		}

        /// <summary>
        /// Items are cast with as, so a null entry in the collection throws NullReferenceException
        /// here. Replace and Move actions are ignored, so a replaced marker keeps its name
        /// allocation.
        /// </summary>
        private void MarkersCollectionChangedHandler(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.Action == NotifyCollectionChangedAction.Add)
			{
				foreach (object item in e.NewItems)
				{
					MarkerInfo newMarkerInfo = item as MarkerInfo;
					// Set the marker identifier
					newMarkerInfo.Name = this.markerNameManager.NextAvailableName;
				}
			}
			else if (e.Action == NotifyCollectionChangedAction.Remove)
			{
				foreach (object item in e.OldItems)
				{
					MarkerInfo oldMarkerInfo = item as MarkerInfo;
					// Release the marker identifier
					this.markerNameManager.ReleaseName(oldMarkerInfo.Name);
				}
			}
			else if (e.Action == NotifyCollectionChangedAction.Reset)
			{
				// After a Clear, names are reused from the start of the sequence.
				this.markerNameManager.Reset();
			}
		}

		/// <summary>
		/// Same pattern as markers. ReleaseName throws ArgumentException if a removed gate's name
		/// is not a standard gate name, so a gate renamed outside this manager cannot be removed
		/// cleanly.
		/// </summary>
		private void GatesCollectionChangedHandler(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (e.Action == NotifyCollectionChangedAction.Add)
			{
				foreach (object item in e.NewItems)
				{
					GateInfo newGateInfo = item as GateInfo;
					// Set the gate name
					newGateInfo.Name = this.gateNameManager.NextAvailableName;
				}
			}
			else if (e.Action == NotifyCollectionChangedAction.Remove)
			{
				foreach (object item in e.OldItems)
				{
					GateInfo oldGateInfo = item as GateInfo;
					// Release the gate name
					this.gateNameManager.ReleaseName(oldGateInfo.Name);
				}
			}
			else if (e.Action == NotifyCollectionChangedAction.Reset)
			{
				this.gateNameManager.Reset();
			}
		}

		/// <summary>
		/// Raise the <see cref="eventToggleGraphDisplay"/> Event.
		/// </summary>
		/// <param name="eventArgs">Event Arguments for Toggle Graph Display.</param>
		public void OnToggleGraphDisplay(EventArgs eventArgs)
		{
			// The field starts as an empty delegate and the remove accessor never returns to null
			// unless every handler including that one is removed, so this call does not check for
			// null.
			eventToggleGraphDisplay(this, eventArgs);
		}
		#region IGraph Members

		/// <summary>
		/// Event Occurs When the Graph Should be toggled on or off.
		/// E.G. a mouse click on the graph type inside of the Graph Templates
		/// Tree View.
		/// </summary>
		public event EventHandler ToggleGraphDisplay
		{
			add
			{
				// Lock-free add: combine the delegates, then publish with CompareExchange, and
				// retry if another thread changed the field in between. This keeps concurrent
				// subscribers from overwriting each other.
				EventHandler handler = eventToggleGraphDisplay;
				EventHandler check;

				do
				{
					check = handler;
					EventHandler combination =
						(EventHandler)Delegate.Combine(check, value);
					handler =
						System.Threading.Interlocked.CompareExchange
						<EventHandler>(ref eventToggleGraphDisplay, combination, check);
				}
				while (handler != check);
			}
			remove
			{
				// Same compare-and-swap retry as add. Delegate.Remove on a handler that is not
				// subscribed returns the list unchanged.
				EventHandler handler = eventToggleGraphDisplay;
				EventHandler check;

				do
				{
					check = handler;
					EventHandler combination =
						(EventHandler)Delegate.Remove(check, value);
					handler =
						System.Threading.Interlocked.CompareExchange
						<EventHandler>(ref eventToggleGraphDisplay, combination, check);
				}
				while (handler != check);
			}
		}

		/// <summary>
		/// Seeded with a no-op delegate, so the event is never null.
		/// </summary>
		private EventHandler eventToggleGraphDisplay =
			new EventHandler(delegate { });

		#endregion
	}

	/// <summary>
	/// This abstract class defines a graph that only accepts <see cref="INumericResult"/> 
	/// as a measurement result. 
	/// </summary>
	/// <remarks>
	/// A numeric result is a measurement result that expresses one measurement as one 
	/// numeric value accompanied by measurement result markers, upper and lower control
	/// limits and a beep signal.
	/// </remarks>
	public abstract class BaseGraph : BaseGraph<INumericResult>
	{
		/// <summary>
		/// Kept only as a flag for display. It does not filter the contents of Results.
		/// </summary>
		private NumericResultPartType validNumericResultParts;

		/// <summary>
		/// Separate from the base class's flag, so each level unhooks its own handlers exactly
		/// once.
		/// </summary>
		private bool disposed;

		/// <summary>
		/// Subscribes to the result collection of the Measurement base class, so HasNumericResults
		/// follows additions and removals.
		/// </summary>
		protected BaseGraph(
			string title, string name, bool enabled, GraphSize graphSize,
			bool hasGates, ICommand gatesConfigurationCommand,
			bool hasLimits, ICommand limitsConfigurationCommand, NumericResultPartType validNumericResultParts)
			: base(title, name, enabled, graphSize,
					hasGates, gatesConfigurationCommand,
					hasLimits, limitsConfigurationCommand)
		{
            // Register for the add/remove events for the observable collections provided by our base class.
			// We do this so that we can update our HasNumericResults property when necessary.
			((INotifyCollectionChanged)Results).CollectionChanged += NumericResultsCollectionChangedHandler;

			this.validNumericResultParts = validNumericResultParts;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="BaseGraph"/> class
		/// given a title, a name, an enabled state, and specified graph size.
		/// </summary>
		/// <param name="title">The title string associated with the graph.</param> 
		/// <param name="name">The name string associated with the graph.</param> 
		/// <param name="enabled">Indicates if this graph is supposed to be displayed</param> 
		/// <param name="graphSize">The maximum number of graphs that can be displayed by a Graph Display Area.</param>
		/// <remarks>
		/// This graph does not have any gates and the gate configuration command will be set to null.
		/// This graph does not have any limit lines and the limit line configuration command will be set to null.
		/// </remarks>
		protected BaseGraph(string title, string name, bool enabled, GraphSize graphSize)
			: this(title, name, enabled, graphSize, false, null, false, null, NumericResultPartType.All)
		{
		}
		
        /// <summary>
		/// Initializes a new instance of the <see cref="BaseGraph"/> class
		/// given a title, a name, and a specified graph size.
		/// </summary>
		/// <param name="title">The title string associated with the graph.</param> 
		/// <param name="name">The name string associated with the graph.</param> 
		/// <param name="graphSize">The maximum number of graphs that can be displayed by a Graph Display Area.</param>
		/// <remarks>
		/// This graph does not have any gates and the gate configuration command will be set to null.
		/// This graph does not have any limit lines and the limit line configuration command will be set to null.
		/// </remarks>
		protected BaseGraph(string title, string name, GraphSize graphSize)
			: this(title, name, false, graphSize)
		{
		}

		/// <summary>
		/// Accepts every numeric result part, with no gates and no limit lines.
		/// </summary>
		protected BaseGraph(GraphSize graphSize)
			: this(string.Empty, string.Empty, graphSize)
		{
		}

		#region Public Properties
		/// <summary>
		/// Gets whether the numeric measurement result has results or not.
		/// </summary>
		/// <value>True if the numeric measurement result has results; otherwise false.</value>
		[SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", Justification="Set only needs to raise property changed event.")]
		public bool HasNumericResults
		{
			get
			{
				return this.HasResults;
			}

			// The value passed is ignored. Assigning the setter only raises PropertyChanged, and
			// the getter re-reads HasResults.
			private set
			{
				OnPropertyChanged(() => HasNumericResults);
			}
		}
		/// <summary>
        /// Gets or sets the valid parts of a numeric result that graph
		/// can use.
		/// </summary>
		/// <remarks>
		/// Numeric results can be partial, so only the available parts of numeric 
		/// should be used for display.
		/// 
		/// In some cases, string results provide more details about what portions of 
		/// a string result are valid, but for some results only a "valid" 
		/// attribute is provided. This attribute indicates that the numeric result 
		/// is valid, but it doesn't give any indication about what part of the 
		/// numeric result are valid. If a "valid" attribute is present but the
		/// valid parts are not, then a graph should use the entire result in
		/// its display. A valid part attribute of <see cref="NumericResultPartType.None"/> 
		/// is used only when there is <b>no</b> <see cref="INumericResult"/>.
		/// </remarks>
		public NumericResultPartType ValidNumericResultParts
		{
			get    
			{
				return this.validNumericResultParts;
			}

			set
			{
				if (value != this.validNumericResultParts)
				{
					this.validNumericResultParts = value;
					OnPropertyChanged(() => ValidNumericResultParts);
				}
			}
		}

		/// <summary>
		/// Gets the read-only collection of <see cref="INumericResult"/> Objects.
		/// </summary>
		/// <value>A read-only collection of <see cref="INumericResult"/> objects.</value>
		public ReadOnlyObservableCollection<INumericResult> NumericResults
		{
			get
			{
				return this.Results;
			}
		}
		#endregion

		#region IDisposable Implementation

		/// <summary>
		/// Dispose of our resources
		/// </summary>
		/// <param name="disposing">True if the resource is disposing.</param>
		protected override void Dispose(bool disposing)
		{
			if (!disposed)
			{
				// Release our event handlers
				((INotifyCollectionChanged)this.Results).CollectionChanged -= NumericResultsCollectionChangedHandler;
				
				base.Dispose(disposing);
				disposed = true;
			}
		}

		#endregion // IDisposable Implementation

		#region Handlers for Collection Changed events
		
		private void NumericResultsCollectionChangedHandler(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Runs on every kind of change, including Reset, so the notification fires even when
			// the count stays on the same side of zero.
			HasNumericResults = (this.Results.Count > 0);
		}

		#endregion
	}
}
