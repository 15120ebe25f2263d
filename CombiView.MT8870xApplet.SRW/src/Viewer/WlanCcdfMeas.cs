using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.UI;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
	/// <summary>
	/// Represents the WLAN Complementary Cumulative Distribution Function measurement viewer.
	/// </summary>
	public class WlanCcdfMeas : BaseSegmentMeasurementWithGraph
	{
		#region Constants (7)

		/// <summary>
		/// Initial minimum x-axis Peak to Average Power.
		/// </summary>
		private const double InitialxMin = 0;

		/// <summary>
		/// Initial maximum x-axis Peak to Average Power.
		/// </summary>
		private const double InitialxMax = 12;

		/// <summary>
		/// Initial minimum y-axis Percent.
		/// </summary>
		private const double InitialyMin = -3;

		/// <summary>
		/// Initial maximum y-axis Percent.
		/// </summary>
		private const double InitialyMax = 2;

		/// <summary>
		/// X-axis step size.
		/// </summary>
		private const double XStep = 1;

		/// <summary>
		/// Y-axis step size.
		/// </summary>
		private const double YStep = 1;

		/// <summary>
		/// Result accuracy to round to.
		/// </summary>
		private const int ResultAccuracy = 3;

		#endregion Constants

		#region Fields (7)

		/// <summary>
		/// WLAN CCDF Measurement.
		/// </summary>
		private WlanCcdfMeasurement wlanCcdfMeasurement;

		/// <summary>
		/// Window dispatcher.
		/// </summary>
		private Dispatcher dispatcher;

		/// <summary>
		/// List of data traces for each gate.
		/// </summary>
		private List<DataTrace> dataTraces;

		/// <summary>
		/// Marker 1 information.
		/// </summary>
		private Rendalor.SELNOVAN.CombiView.Graph.MarkerInfo marker1Info;

		/// <summary>
		/// Marker 2 information.
		/// </summary>
		private Rendalor.SELNOVAN.CombiView.Graph.MarkerInfo marker2Info;

		/// <summary>
		/// Indicates if the trace data has been received and updated the first time.
		/// </summary>
		private bool firstTraceUpdate;

		/// <summary>
		/// Object is already disposed.
		/// </summary>
		private bool disposed;

		#endregion Fields

		#region Constructor (1)

		/// <summary>
		/// Initializes a new instance of the WlanCcdfMeas class.
		/// </summary>
		/// <param name="wlanCcdfMeasurement">WLAN CCDF measurement.</param>
		public WlanCcdfMeas(WlanCcdfMeasurement wlanCcdfMeasurement)
			: base("CCDF", wlanCcdfMeasurement, new GraphSize(new Point(InitialxMin, InitialyMin), new Point(InitialxMax, InitialyMax)))
		{
			// The y limits are decades: -3 and 2 become 10^-3 and 10^2 percent on the logarithmic
			// axis.
			this.XMin = InitialxMin;
			this.XMax = InitialxMax;
			this.YMin = InitialyMin;
			this.YMax = InitialyMax;

			this.wlanCcdfMeasurement = wlanCcdfMeasurement;

			this.ConfigureDataTraceCollection();
			this.CreateAxes();
			this.CreateMarkers();

			// Makes the first non-empty gate profile reset the markers once the graph has real
			// data.
			this.firstTraceUpdate = true;

			// Both subscriptions are removed in Dispose; any new subscription needs a matching
			// removal there.
			this.wlanCcdfMeasurement.PropertyChanged += this.SegmentMeasurementPropertyChanged;
			this.wlanCcdfMeasurement.GateConfiguration.PropertyChanged += this.GateConfigurationPropertyChanged;

			this.HasGates = true;
			this.GatesConfigurationCommand = new CaptureControl.ConfigurationCommand(() =>
				{
					this.OpenGateAssignmentsWindow();
				});

			// Captured on the constructing thread so that results raised on other threads can be
			// marshalled back to it.
			this.dispatcher = Dispatcher.CurrentDispatcher;
		}

		#endregion Constructor

		#region Methods (12)

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources.
		/// </summary>
		/// <param name="disposing">True to release both managed and unmanaged resources; false to 
		/// release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			// The disposed flag makes a second call a no-op, so the handlers are not removed twice
			// and base.Dispose runs once.
			if (!this.disposed)
			{
				this.wlanCcdfMeasurement.PropertyChanged -= this.SegmentMeasurementPropertyChanged;
				this.wlanCcdfMeasurement.GateConfiguration.PropertyChanged -= this.GateConfigurationPropertyChanged;

				base.Dispose(disposing);

				this.disposed = true;
			}
		}

		/// <summary>
		/// Create a DataTrace for a specific gate.
		/// </summary>
		/// <param name="gateNumber">Gate Number.</param>
		/// <returns>New data trace.</returns>
		private static DataTrace CreateDataTrace(int gateNumber)
		{
			return new DataTrace(
				string.Format("Gate{0}", gateNumber),
				"Power",
				"dB",
				ReadoutDisplayAction.Nothing,
				"CCDF",
				"%",
				ReadoutDisplayAction.ConvertLogToLinear,
				"LinePlot");
		}

		/// <summary>
		/// Create the axes information.
		/// </summary>
		private void CreateAxes()
		{
			AxisInfo xAxis = new AxisInfo(new Point(this.XMin, this.YMin), this.XMin, this.XMax, Orientation.Horizontal, "Peak-to-Average Power (dB)");
			xAxis.TickMark = new Consequtive("F0") { Placement = Placement.Below, TickMarkStep = 1 };

			// The y axis uses the same decade exponents as the trace data, so Log10 of the
			// percentage maps directly onto it.
			LogarithmicAxisInfo yAxis = new LogarithmicAxisInfo(new Point(this.XMin, this.YMin), Math.Pow(10, this.YMin), Math.Pow(10, this.YMax), Orientation.Vertical, "Samples (%)");
			yAxis.TickMark = new Logarithmic("0.0##") { Placement = Placement.Left };

			this.AxisCollection.Add(xAxis);
			this.AxisCollection.Add(yAxis);
		}

		/// <summary>
		/// Create the graph markers.
		/// </summary>
		private void CreateMarkers()
		{
			// Add first marker.
			this.marker1Info = new Rendalor.SELNOVAN.CombiView.Graph.MarkerInfo();
			this.marker1Info.UnitsX = "dB";
			this.marker1Info.UnitsY = "%";
			this.marker1Info.PositionFormat = "{0:F2} {1}";
			this.marker1Info.ValueFormat = "{0:F3} {1}";
			this.MarkerCollection.Add(this.marker1Info);

			// Add second marker.
			this.marker2Info = new Rendalor.SELNOVAN.CombiView.Graph.MarkerInfo();
			this.marker2Info.UnitsX = "dB";
			this.marker2Info.UnitsY = "%";
			this.marker2Info.PositionFormat = "{0:F2} {1}";
			this.marker2Info.ValueFormat = "{0:F3} {1}";
			this.MarkerCollection.Add(this.marker2Info);

			// Set default position.
			this.SetDefaultMarkerPositions();
		}

		/// <summary>
		/// Set the default marker positions.
		/// </summary>
		private void SetDefaultMarkerPositions()
		{
			// Markers sit at one third and two thirds of the x range; with 0 to 12 dB they land at
			// 4 dB and 8 dB.
			this.marker1Info.Position = (((this.XMax - this.XMin) / 3) + this.XMin);
			this.marker2Info.Position = (((this.XMax - this.XMin) / 3) * 2) + this.XMin;
		}

		/// <summary>
		/// Handle the GateConfigurationPropertyChanged.
		/// </summary>
		/// <param name="sender">Not used.</param>
		/// <param name="e">Property changed event arguments.</param>
		private void GateConfigurationPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "GateAssignments")
			{
				this.UpdateTraceCollection();
			}
		}

		/// <summary>
		/// Property changed handler for connected SegmentMeasurement.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event arguments.</param>
		private void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "GraphicalResult")
			{
				// Invoke blocks the raising thread until the trace is updated, at the highest
				// priority, so a result is drawn before the next one is read.
				this.dispatcher.Invoke(DispatcherPriority.Send, (Action)(() =>
				{
					this.UpdateTrace(this.wlanCcdfMeasurement.GraphicalResult);
				}));
			}
		}

		/// <summary>
		/// Update the trace.
		/// </summary>
		/// <param name="result">Trace data.</param>
		private void UpdateTrace(WlanCcdfProfileBinary result)
		{
			// A null result leaves all traces unchanged, whereas a null or empty gate profile
			// clears only its own trace.
			if (result != null)
			{
				int traceIndex = 0;
				// Trace index and gate number must stay in step: index 0 is Gate1, up to index 7
				// for Gate8, matching ConfigureDataTraceCollection.
				this.UpdateGateTrace(traceIndex++, result.Gate1Profile);
				this.UpdateGateTrace(traceIndex++, result.Gate2Profile);
				this.UpdateGateTrace(traceIndex++, result.Gate3Profile);
				this.UpdateGateTrace(traceIndex++, result.Gate4Profile);
				this.UpdateGateTrace(traceIndex++, result.Gate5Profile);
				this.UpdateGateTrace(traceIndex++, result.Gate6Profile);
				this.UpdateGateTrace(traceIndex++, result.Gate7Profile);
				this.UpdateGateTrace(traceIndex++, result.Gate8Profile);
			}
		}

		/// <summary>
		/// Update the gate trace data and check to see if the default marker positions need to be reset.
		/// </summary>
		/// <param name="traceIndex">Trace index.</param>
		/// <param name="gateResult">Gate results.</param>
		private void UpdateGateTrace(int traceIndex, WlanCcdfGateProfileBinary gateResult)
		{
			if (gateResult != null && gateResult.Count > 0)
			{
				List<Point> points = new List<Point>();

				double xValue = this.XMin;
				// Samples are spread evenly over the x range; 120 samples over 0 to 12 dB give a
				// 0.1 dB step.
				double xStep = (this.XMax - this.XMin) / gateResult.Count;

				for (int i = 0; i < gateResult.Count; i++)
				{
					// Zero gives negative infinity and negative values give NaN; such points are
					// dropped below but x still advances, so later points keep their positions.
					double y = Math.Log10(gateResult[i]);
					y = Math.Round(y, ResultAccuracy);

					if (!double.IsInfinity(y) && !double.IsNaN(y))
					{
						points.Add(new Point(xValue, y));
					}

					xValue += xStep;
				}

				this.dataTraces[traceIndex].Replace(points);

				// Markers are reset only on the first data; later results keep any position the
				// user set.
				if (this.firstTraceUpdate)
				{
					this.SetDefaultMarkerPositions();
					this.firstTraceUpdate = false;
				}
			}
			else
			{
				this.dataTraces[traceIndex].Clear();
			}
		}

		/// <summary>
		/// Opens the gate assignment window.
		/// </summary>
		private void OpenGateAssignmentsWindow()
		{
			GateConfigurationWindow gateConfigurationWindow = new GateConfigurationWindow(this.wlanCcdfMeasurement.GateConfiguration);
			this.OpenConfigurationDialog(gateConfigurationWindow);
		}

		/// <summary>
		/// Configures the data trace collection.
		/// </summary>
		private void ConfigureDataTraceCollection()
		{
			this.dataTraces = new List<DataTrace>();
			this.dataTraces.Add(WlanCcdfMeas.CreateDataTrace(1));
			this.dataTraces.Add(WlanCcdfMeas.CreateDataTrace(2));
			this.dataTraces.Add(WlanCcdfMeas.CreateDataTrace(3));
			this.dataTraces.Add(WlanCcdfMeas.CreateDataTrace(4));
			this.dataTraces.Add(WlanCcdfMeas.CreateDataTrace(5));
			this.dataTraces.Add(WlanCcdfMeas.CreateDataTrace(6));
			this.dataTraces.Add(WlanCcdfMeas.CreateDataTrace(7));
			this.dataTraces.Add(WlanCcdfMeas.CreateDataTrace(8));
			// Must run after the traces exist, because it indexes dataTraces by gate number.
			this.UpdateTraceCollection();
		}

		/// <summary>
		/// Update the trace collection based on the gate assignments.
		/// </summary>
		private void UpdateTraceCollection()
		{
			// Rebuilding from scratch keeps the trace order by gate number no matter which gates
			// were toggled.
			this.TraceCollection.Clear();

			foreach (DataTrace dataTrace in this.dataTraces)
			{
				this.TraceCollection.Add(dataTrace);
			}

			// remove unassigned traces
			foreach (MeasurementGateAssignment gate in this.wlanCcdfMeasurement.GateConfiguration.GateAssignments)
			{
				if (!gate.Assigned)
				{
					// Gate numbers are 1-based and must be 1 to 8, or the index is out of range.
					this.TraceCollection.Remove(this.dataTraces[gate.Gate.Number - 1]);
				}
			}
		}
		#endregion Methods
	}
}
