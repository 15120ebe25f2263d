using System;
using System.Windows;
using System.Windows.Input;

using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.CombiView.Interfaces.UI;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs
{
	/// <summary>
	/// Interaction logic for GraphYScalingDialog.xaml
	/// </summary>
	public partial class GraphYScalingDialog : Window, System.ComponentModel.INotifyPropertyChanged, System.ComponentModel.IDataErrorInfo
	{
		#region Data Members

		private DelegateCommand closeCommand;
		private DelegateCommand autoscaleCommand;

		private IGraphYScale graph;
		private System.Collections.ObjectModel.ReadOnlyCollection<IDataTrace> graphTraces;

		private double scalePerDivision;
		private double referenceLevel;
		private CombiView.Graph.GraphReferenceLinePosition referenceLinePosition;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the GraphYScalingDialog class
		/// </summary>
		public GraphYScalingDialog(IGraph graph)
		{
			this.InitializeComponent();

			this.graph = graph as IGraphYScale;
			if (this.graph == null)
			{
				throw new ArgumentException("The graph does not support Y-scaling.", "graph");
			}
			this.graphTraces = graph.Traces;

			this.DataContext = this;

			this.closeCommand = new DelegateCommand(this.CloseCommandExecute);
			this.autoscaleCommand = new DelegateCommand(execute => this.AutoscaleCommandExecute(), canExecute => this.AutoscaleCommandCanExecute());

			this.ScalePerDivision = this.graph.ScalePerDivision;
			this.ReferenceLevel = this.graph.ReferenceValue;
			this.ReferenceLinePosition = this.graph.ReferenceLinePosition;

			// Handlers are attached only after the initial values are copied, so loading the
			// graph's settings does not call SetScale back on the graph. The next line's cast
			// throws InvalidCastException if the graph does not also implement
			// INotifyPropertyChanged.
			this.PropertyChanged += this.ScalingPropertyChangedHandler;
			((System.ComponentModel.INotifyPropertyChanged)this.graph).PropertyChanged += this.GraphPropertyChangedHandler;
		}

		#endregion Constructor

		#region INotifyPropertyChanged Interface

		/// <summary>
		/// Property changed event
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged = (s, e) => { };

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the scale factor for the graph (e.g. dB per Division)
		/// </summary>
		public double ScalePerDivision
		{
			get
			{
				return this.scalePerDivision;
			}
			set
			{
				// Raising only on a real change stops the dialog and graph handlers from echoing
				// the same value back and forth.
				if (this.scalePerDivision != value)
				{
					this.scalePerDivision = value;
					this.OnPropertyChanged("ScalePerDivision");
				}
			}
		}

		/// <summary>
		/// Gets the text string representing the scale factor units.
		/// Displayed to the right of the Y-scale.
		/// </summary>
		/// <remarks>
		/// This is a read-only value supplied by the graph object.
		/// </remarks>
		public string ScaleUnits
		{
			get
			{
				return this.graph.ScaleUnits;
			}
		}

		/// <summary>
		/// Gets or sets the reference level on the y-axis of waveform graphs
		/// </summary>
		public double ReferenceLevel
		{
			get
			{
				return this.referenceLevel;
			}
			set
			{
				if (this.referenceLevel != value)
				{
					this.referenceLevel = value;
					this.OnPropertyChanged("ReferenceLevel");
				}
			}
		}

		/// <summary>
		/// Gets the text string containing the reference level units.
		/// Displayed to the right of the Reference Level.
		/// </summary>
		public string ReferenceUnits
		{
			get
			{
				return this.graph.ReferenceUnits;
			}
		}

		/// <summary>
		/// Gets or sets the position of the reference line
		/// </summary>
		public CombiView.Graph.GraphReferenceLinePosition ReferenceLinePosition
		{
			get
			{
				return this.referenceLinePosition;
			}
			set
			{
				if (this.referenceLinePosition != value)
				{
					this.referenceLinePosition = value;
					this.OnPropertyChanged("ReferenceLinePosition");
				}
			}
		}

		/// <summary>
		/// Gets the format string used by the NumericEntryBox controls.
		/// The string is constructed from the value returned by the 
		/// graph's ScaleAccuracy ("F#" where # = graph.ScaleAccuracy).
		/// </summary>
		public string NumericEntryFormat
		{
			get
			{
				// For example, a ScaleAccuracy of 3 gives "F3", which means three decimal places.
				return string.Format("F{0}", this.graph.ScaleAccuracy);
			}
		}

		/// <summary>
		/// Gets the minimum scale per division allowed.
		/// This is the smallest value that the numeric entry box can display, 
		/// based on the formatting to the right of the decimal point.
		/// </summary>
		public double MinimumScalePerDivision
		{
			get
			{
				// This is the smallest step the entry format can show. For example, a
				// ScaleAccuracy of 2 gives 0.01, which matches "F2".
				return 1.0 / Math.Pow(10.0, this.graph.ScaleAccuracy);
			}
		}

		/// <summary>
		/// Gets whether the GraphReferenceLinePosition can be changed
		/// </summary>
		public bool CanChangeReferenceLinePosition
		{
			get
			{
				return this.graph.CanChangeReferenceLinePosition;
			}
		}

		/// <summary>
		/// Gets whether the graph supports autoscale
		/// </summary>
		public bool CanAutoscale
		{
			get
			{
				return this.graph.CanAutoscale;
			}
		}

		/// <summary>
		/// Gets the close command for the dialog
		/// </summary>
		public System.Windows.Input.ICommand CloseCommand
		{
			get
			{
				return this.closeCommand;
			}
		}

		/// <summary>
		/// Gets the autoscale command for the dialog
		/// </summary>
		public System.Windows.Input.ICommand AutoscaleCommand
		{
			get
			{
				return this.autoscaleCommand;
			}
		}

		#endregion Properties

		/// <summary>
		/// Executes the dialog's Close Command.
		/// Detaches the change handlers and closes the dialog.
		/// </summary>
		/// <param name="parameter"></param>
		private void CloseCommandExecute(object parameter)
		{
			((System.ComponentModel.INotifyPropertyChanged)this.graph).PropertyChanged -= this.GraphPropertyChangedHandler;
			// Both handlers are detached before closing so that the graph no longer calls into a
			// closed dialog.
			this.PropertyChanged -= this.ScalingPropertyChangedHandler;

			this.Close();
		}

		/// <summary>
		/// Executes the graph's Autoscale Command.
		/// </summary>
		private void AutoscaleCommandExecute()
		{
			this.graph.Autoscale();

			// Each assignment raises PropertyChanged, which validates and calls SetScale again
			// with the dialog's current values.
			double autoscaledReference = this.graph.ReferenceValue;
			double autoscaledScale = this.graph.ScalePerDivision;
			this.ScalePerDivision = autoscaledScale;
			this.ReferenceLevel = autoscaledReference;
		}

		/// <summary>
		/// Determines whether the Autoscale Command can execute.
		/// </summary>
		private bool AutoscaleCommandCanExecute()
		{
			bool hasData = false;
			// Autoscale is offered once any trace holds at least one point. With no traces, or
			// only empty ones, it stays disabled.
			foreach (var trace in this.graphTraces)
			{
				if (trace.Count > 0)
				{
					hasData = true;
					break;
				}
			}

			// Both conditions must hold: the traces need data and the graph must support
			// autoscale.
			return hasData && this.CanAutoscale;
		}

		#region Change Notification and Validation Methods

		/// <summary>
		/// Notifies the view that a property has changed, updating the UI if necessary
		/// </summary>
		private void OnPropertyChanged(string propertyName)
		{
			this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
		}
		private void ScalingPropertyChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "ScalePerDivision":
				case "ReferenceLevel":
				case "ReferenceLinePosition":
					// The three values are checked together, and only a valid combination is
					// applied to the graph. An invalid entry stays in the dialog only.
					if (this.graph.Validate(this.ScalePerDivision, this.ReferenceLevel, this.ReferenceLinePosition))
					{
						this.graph.SetScale(this.ScalePerDivision, this.ReferenceLevel, this.ReferenceLinePosition);
					}
					break;
			}
		}

		/// <summary>
		/// Handles when a graph property changes
		/// </summary>
		private void GraphPropertyChangedHandler(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			switch (e.PropertyName)
			{
				case "ScalePerDivision":
					// The graph's value is copied only while the graph reports no error for it, so
					// an invalid entry stays in the box with its error shown instead of being
					// overwritten.
					if (string.IsNullOrEmpty(this.graph["ScalePerDivision"]))
					{
						this.ScalePerDivision = this.graph.ScalePerDivision;
					}
					break;
				case "ReferenceValue":
					if (string.IsNullOrEmpty(this.graph["ReferenceValue"]))
					{
						this.ReferenceLevel = this.graph.ReferenceValue;
					}
					break;
				case "ReferenceLinePosition":
					// The line position is copied without checking the graph for an error.
					this.ReferenceLinePosition = this.graph.ReferenceLinePosition;
					break;
				default:
					return;
			}
		}

		#endregion Change Notification and Validation Methods

		/// <summary>
		/// Gets the error message for the graph's scaling.
		/// </summary>
		public string Error
		{
			get
			{
				return this.graph.Error;
			}
		}

		/// <summary>
		/// Gets the error message for a property name.
		/// </summary>
		/// <param name="name">The property to return the error message for</param>
		public string this[string name]
		{
			get
			{
				// Validate is run first so the graph's per-property error strings reflect the
				// dialog's current values. Its result is not needed here.
				this.graph.Validate(this.ScalePerDivision, this.ReferenceLevel, this.ReferenceLinePosition);
				switch (name)
				{
					case "ScalePerDivision":
						return this.graph["ScalePerDivision"];
					// The dialog's ReferenceLevel corresponds to the graph's "ReferenceValue"
					// entry.
					case "ReferenceLevel":
						return this.graph["ReferenceValue"];
					default:
						break;
				}
				return string.Empty;
			}
		}

		/// <summary>
		/// Moves the dialog if it is clicked and dragged on the window border
		/// </summary>
		private void WindowMouseLeftButtonDownHandler(object sender, MouseButtonEventArgs e)
		{
			// DragMove is only valid while the left button is pressed, which holds within this
			// handler.
			this.DragMove();
		}

		/// <summary>
		///if the graph y-scaling window gets closed, bring the owner/parent graph back into focus
		/// </summary>
		private void WindowClosingHandler(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Owner is null when the dialog is shown without an owner.
			if (this.Owner != null)
			{
				this.Owner.Activate();
			}
		}
	}
}
