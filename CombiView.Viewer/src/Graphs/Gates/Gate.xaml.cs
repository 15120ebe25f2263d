using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using Rendalor.SELNOVAN.CombiView.Graph;

namespace Rendalor.SELNOVAN.CombiView.Viewer.Graphs.Gates
{
	/// <summary>
	/// The heart of the gate UI, gathers the start gate line, end gate line and the grey colored background.  Sensitive to the selection and deselection of the gate and will
	/// update the child elements as necessary.
	/// </summary>
	/// <remarks>
	/// Loaded with the GraphSize and GateInfo.
	/// 
	/// The hit tests are performed in the event handlers of the GateLine class.
	/// 
	/// When the graph size is changed, the graph calls UpdateGraphSize so that the gate updates itself.
	/// </remarks>
	public partial class Gate : UserControl, IDisposable
	{
		private GraphSize graphSize;
		private GateInfo gateInfo;

		private GateLine startGateLine;
		private GateLine endGateLine;
		private GateBackground gateBackground;
		private Label gateInfoLabel;
		private GraphBackground graphBackground;
		private bool disposed;

        public Gate()
		{
			InitializeComponent();
		}

		public Gate(GraphSize graphSize, GateInfo gateInfo, GraphBackground graphBackground) : this()
		{
			this.graphSize = graphSize;
			this.gateInfo = gateInfo;
			this.graphBackground = graphBackground;
			this.gateInfo.PropertyChanged += GateInfoChangedHandler;

			// The three creators add children to the grid in this order, and later children draw
			// on top. The result is the lines above the label and the label above the background.
			CreateGateBackground();
			CreateGateInfoLabel();
			CreateGateLines();

			Binding binding = new Binding("Enabled");
			binding.Source = this.gateInfo;
			binding.Converter = new BooleanToVisibilityConverter();
			binding.Mode = BindingMode.OneWay;
			// A gate whose Enabled is false is collapsed as a whole, lines included.
			SetBinding(VisibilityProperty, binding);

			// Change the gate info label text position as the OptimalGraphHeight for the graph is changing (ie the gate line is being hovered over) but the gate is not selected.
			CommandBinding commandBinding = new CommandBinding(CombiViewUICommands.GateHover);
			commandBinding.Executed += GateHoverHandler;
			CommandBindings.Add(commandBinding);
		}

		/// <summary>
		/// Gets the GateInfo for this gate.
		/// </summary>
		public GateInfo GateInformation
		{
			get { return gateInfo; }
		}

		/// <summary>
		/// Whenever the graph size is changed by other means than the drag/hover of a gate line, the gate must be updated with the latest graph info.
		/// </summary>
		/// <param name="newGraphSize">The latest (most up to date and accurate) graph info.</param>
		public void UpdateGraphSize(GraphSize newGraphSize)
		{
			graphSize = newGraphSize;
			startGateLine.GraphSize = newGraphSize;
			endGateLine.GraphSize = newGraphSize;
			gateBackground.GraphSize = newGraphSize;
			InvalidateVisual();
		}

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if(!this.disposed)
			{
				if(disposing)
				{
					this.startGateLine.Dispose();
					this.endGateLine.Dispose();
					this.gateBackground.Dispose();
					this.gateInfo.PropertyChanged -= GateInfoChangedHandler;
				}
				this.disposed = true;
			}
		}

		#endregion

		#region Event handlers

		private void GateInfoChangedHandler(object sender, PropertyChangedEventArgs e)
		{
			UpdateGateInfoLabel();
		}

		#endregion

		#region Gate label creation and management

		/// <summary>
		/// The label provides additional information to the user if they hover over the gate line.
		/// </summary>
		private void CreateGateInfoLabel()
		{
			gateInfoLabel = new Label();
			gateInfoLabel.Visibility = Visibility.Collapsed;
			UpdateGateInfoLabel();
			this.grid.Children.Add(gateInfoLabel);
		}

		/// <summary>
		/// Provides synch up method (whenever the gate position changes).
		/// </summary>
		private void UpdateGateInfoLabel()
		{
			gateInfoLabel.Content = gateInfo.ToString();
			SetGateInfoLabelPosition();
		}

		/// <summary>
		/// Places the label at the pixel position of the gate offset.
		/// </summary>
		private void SetGateInfoLabelPosition()
		{
			// This converts graph units to pixels, e.g. RenderSize.Width 400, Offset 25 and
			// graphSize.Width 100 give a margin of 100 pixels.
			double pixelOffset = RenderSize.Width * (gateInfo.Offset / graphSize.Width);
			gateInfoLabel.Margin = new Thickness(pixelOffset, 0.0, 0.0, 0.0);
		}
		#endregion

		#region Gate background creation/destruction and management
		
		private void CreateGateBackground()
		{
			gateBackground = new GateBackground(graphSize, gateInfo);
			grid.Children.Add(gateBackground);
		}
		#endregion

		#region Event handlers

		/// <summary>
		/// This is probably the best example of using CMDs to indirectly call a UI method.  Parameter must be the GateLine that is hovering...
		/// </summary>
		/// <param name="sender">CommandBinding that executes this event handler.</param>
		/// <param name="e">Contains the GateLine as parameter.  If the parameter is not a GateLine, nothing happens.</param>
		private void GateHoverHandler(object sender, ExecutedRoutedEventArgs e)
		{
			HoverOverGateHighLighting(e.Parameter as GateLine);
		}
		#endregion

		#region Hover over highlight management methods

		private void HoverOverGateHighLighting(GateLine gateLine)
		{
			if(gateLine != null)
			{
				// The position is refreshed on every hover command, because RenderSize may have
				// changed since the last gate info update.
				SetGateInfoLabelPosition();
				
				// Hover is true ONLY when the mouse is over the gate line
				if(gateLine.Hover)
				{
					// Force gate interior unselected color, even when the gate is unselected and the gate line is NOT selected and the mouse is hovering over the gate line, but ONLY when the mouse is hovering over the gate line.
					gateBackground.Visibility = Visibility.Visible;
					gateInfoLabel.Visibility = Visibility.Visible;
					startGateLine.Highlight = true;
					endGateLine.Highlight = true;
				}
				else
				{
					// When the mouse leaves, a selected line keeps the gate highlighted. Only an
					// unselected one hides the band and label again.
					if(!gateLine.Selected)
					{
						gateBackground.Visibility = Visibility.Collapsed;
						gateInfoLabel.Visibility = Visibility.Collapsed;
						startGateLine.Highlight = false;
						endGateLine.Highlight = false;
					}
				}
			}
		}
		#endregion

		#region Gate line creation/destruction and management

		/// <summary>
		/// Two GateLine instances are defined for this Gate, an offset line and a width line.
		/// </summary>
		private void CreateGateLines()
		{
			// The boolean marks the start line. Each line edits the named gate info property
			// through its coercer, so both drag limits live in this class.
			startGateLine = new GateLine(true, graphSize, gateInfo, "Offset", OffsetCoercer, graphBackground);
			grid.Children.Add(startGateLine);

			endGateLine = new GateLine(false, graphSize, gateInfo, "EndPosition", EndPositionCoercer, graphBackground);
			grid.Children.Add(endGateLine);
		}

		/// <summary>
		/// The offset gate line must be bounded by the visible graph area.
		/// </summary>
		/// <param name="value">The new gate position as dictated by the mouse.  Might be valid.</param>
		/// <returns>The bounded (valid) gate position.</returns>
		private double OffsetCoercer(double value)
		{
			// This keeps the whole gate inside the graph, not just the start line. E.g. Left 0,
			// Right 100, Width 30: a value of -5 gives 0 and a value of 85 gives 70.
			if(value < graphSize.Left)
			{
				return graphSize.Left;
			}
			if(value + gateInfo.Width > graphSize.Right)
			{
				return graphSize.Right - gateInfo.Width;
			}
			return value;
		}

		/// <summary>
		/// The end gate line may not go before the gate offset.
		/// </summary>
		/// <param name="value">The new gate end position as dictated by the mouse.  Might be valid.</param>
		/// <returns>The bounded (valid) gate end position.</returns>
		private double EndPositionCoercer(double value)
		{
			double newValue = value;
			// An end dragged before the offset is pulled back to it. The end may equal the offset
			// but never precede it.
			if(value < gateInfo.Offset)
			{
				newValue = gateInfo.Offset;
			}
			return newValue;
		}
		#endregion
	}
}
