using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Rendalor.SELNOVAN.CombiView.Data;
using Rendalor.SELNOVAN.CombiView.Graph;
using Rendalor.SELNOVAN.CombiView.Graph.ScatterPlot;
using Rendalor.SELNOVAN.CombiView.Graph.TickMarks;
using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
using Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer;
using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
using Rendalor.SELNOVAN.SRWireless.Common;
using SRSS = Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW;

namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
	/// <summary>
	/// Wlan IQ Constellation Measurement class.
	/// </summary>
	public class WlanEvmConstellationMeas : BaseSegmentMeasurementWithGraph
	{
		#region Invariant Variables

		/// <summary>
		/// Initial value of the x-axis minimum value.
		/// </summary>
		private readonly double initialxMin = -Math.Sqrt(2);

		/// <summary>
		/// Initial value of the x-axis maximum value.
		/// </summary>
		private readonly double initialxMax = Math.Sqrt(2);

		/// <summary>
		/// Initial value of the y-axis minimum value.
		/// </summary>
		private readonly double initialyMin = -Math.Sqrt(2);

		/// <summary>
		/// Initial value of the y-axis maximum value.
		/// </summary>
		private readonly double initialyMax = Math.Sqrt(2);

		#endregion

		#region Constants (1)

		/// <summary>
		/// Maximum number of samples to display.
		/// </summary>
		public const int MaximumNumberOfSamples = 78400;

		#endregion Constants

		#region Fields (8)

		/// <summary>
		/// Wlan IQ Constellation measurement.
		/// </summary>
		private WlanEvmConstellationMeasurement wlanEvmConstellationMeasurement;

		/// <summary>
		/// Current modulation scheme.
		/// </summary>
		private WlanModulationScheme modulationScheme;

		/// <summary>
		/// Window dispatcher.
		/// </summary>
		private Dispatcher dispatcher;

		/// <summary>
		/// The horizontal axis.
		/// </summary>
		private AxisInfo horizontalAxis;

		/// <summary>
		/// The vertical axis info.
		/// </summary>
		private AxisInfo verticalAxis;

		/// <summary>
		/// Sub carrier data trace.
		/// </summary>
		private DataTrace subCarrierTrace;

		/// <summary>
		/// Pilot data trace.
		/// </summary>
		private DataTrace pilotTrace;

		/// <summary>
		/// Object is already disposed.
		/// </summary>
		private bool disposed;

		#endregion Fields

		#region Constructor (1)

		/// <summary>
		/// Initializes a new instance of the WlanEvmConstellationMeas class.
		/// </summary>
		/// <param name="wlanEvmConstellationMeasurement">Wlan IQ Constellation measurement.</param>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors", Justification = "See redmine issue #7506")]
		public WlanEvmConstellationMeas(WlanEvmConstellationMeasurement wlanEvmConstellationMeasurement)
			: base("IQ Constellation", wlanEvmConstellationMeasurement, new GraphSize(new Point(-Math.Sqrt(2), -Math.Sqrt(2)), new Point(Math.Sqrt(2), Math.Sqrt(2))))
		{
			// The range is plus and minus root 2, so ideal points at unit distance from the
			// origin, such as the QPSK corners, fit with margin.
			this.XMin = this.initialxMin;
			this.XMax = this.initialxMax;
			this.YMin = this.initialyMin;
			this.YMax = this.initialyMax;

			this.GraphSize.IsSquare = true;

			// Matches the default branch of CreateTickMarks, so the initial ticks are the 64-QAM
			// grid until a segment reports another scheme.
			this.modulationScheme = WlanModulationScheme.SixtyFourQam;

			this.CreateAxes();

			this.CreateTickMarks();

			// Sub carrier points.
			this.subCarrierTrace = new DataTrace("Subcarrier Constellation", "I", string.Empty, "Q", string.Empty, "ScatterPlot");
			this.subCarrierTrace.Settings = new Settings(Shape.Circle, 1.0);
			this.TraceCollection.Add(this.subCarrierTrace);

			// Pilot points.
			this.pilotTrace = new DataTrace("Pilot Constellation", "I", string.Empty, "Q", string.Empty, "ScatterPlot");
			this.pilotTrace.Settings = new Settings(Shape.Circle, 1.0);
			this.TraceCollection.Add(this.pilotTrace);

			this.wlanEvmConstellationMeasurement = wlanEvmConstellationMeasurement;

			// need to listen for changes for redrawing the constellation with the correct axis and trace marker information
			this.wlanEvmConstellationMeasurement.PropertyChanged += this.SegmentMeasurementPropertyChanged;
			// Forwards the viewer Enabled state to the measurement; removed again in Dispose.
			this.PropertyChanged += this.ViewerPropertyChanged;

			this.dispatcher = Dispatcher.CurrentDispatcher;
		}

		#endregion Constructor

		#region Methods (8)

		/// <summary>
		/// Releases unmanaged and - optionally - managed resources.
		/// </summary>
		/// <param name="disposing">True to release both managed and unmanaged resources; false to 
		/// release only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				this.wlanEvmConstellationMeasurement.PropertyChanged -= this.SegmentMeasurementPropertyChanged;
				this.PropertyChanged -= this.ViewerPropertyChanged;

				base.Dispose(disposing);

				this.disposed = true;
			}
		}

		/// <summary>
		/// Create the axes information.
		/// </summary>
		private void CreateAxes()
		{
			this.horizontalAxis = new AxisInfo(new Point(this.XMin, this.YMin), this.XMin, this.XMax, Orientation.Horizontal, "I", Orientation.Horizontal);
			this.verticalAxis = new AxisInfo(new Point(this.XMin, this.YMin), this.YMin, this.YMax, Orientation.Vertical, "Q", Orientation.Horizontal);

			TickMarkCollection xTickMarks = new TickMarkCollection();
			xTickMarks.Placement = Placement.Center;

			this.horizontalAxis.TickMark = new TickMarkCollection() { Placement = Placement.Center };
			this.verticalAxis.TickMark = xTickMarks;

			this.AxisCollection.Add(this.horizontalAxis);
			this.AxisCollection.Add(this.verticalAxis);
		}

		/// <summary>
		/// Update the modulation scheme.
		/// </summary>
		/// <returns>True if the modulation scheme has changed, false otherwise.</returns>
		private bool UpdateModulationScheme()
		{
			CaptureSegment captureSegment = this.wlanEvmConstellationMeasurement.Segment;

			if (captureSegment is Wlan80211xSegment)
			{
				Wlan80211xSegment wlanSegment = captureSegment as Wlan80211xSegment;
				// Non-802.11x segments never change the scheme, so ticks stay as they were last
				// drawn.
				if (this.modulationScheme != wlanSegment.ModulationScheme)
				{
					this.modulationScheme = wlanSegment.ModulationScheme;
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Redraw the graph and tick marks based on the current modulation scheme.
		/// </summary>
		private void RedrawGraph()
		{
			// Axes are rebuilt instead of edited, so CreateTickMarks finds fresh horizontalAxis
			// and verticalAxis objects.
			this.AxisCollection.Clear();
			this.GraphSize = new GraphSize(new Point(this.XMin, this.YMin), new Point(this.XMax, this.YMax));
			this.GraphSize.IsSquare = true;
			this.CreateAxes();
			this.CreateTickMarks();
		}

		/// <summary>
		/// Property changed handler for connected SegmentMeasurement.
		/// </summary>
		/// <param name="sender">Sender.</param>
		/// <param name="e">Event arguments.</param>
		private void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "ConstellationResult")
			{
				this.dispatcher.Invoke(DispatcherPriority.Send, (Action)(() =>
				{
					this.UpdateTrace(this.wlanEvmConstellationMeasurement.ConstellationResult);
				}));
			}
		}

		/// <summary>
		/// Handle the property change notification that the state has changed.
		/// </summary>
		/// <param name="sender">Not used.</param>
		/// <param name="e">Property changed event arguments.</param>
		private void ViewerPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "Enabled")
			{
				this.wlanEvmConstellationMeasurement.Enabled = this.Enabled;
			}
		}

		/// <summary>
		/// Update the trace.
		/// </summary>
		/// <param name="evmConstellation">IQ constellation.</param>
		private void UpdateTrace(WlanEvmConstellationBinary evmConstellation)
		{
			if (evmConstellation != null && evmConstellation.NumberOfPoints > 0)
			{
				if (this.UpdateModulationScheme())
				{
					this.RedrawGraph();
				}

				List<Point> subCarrierPoints = new List<Point>();
				List<Point> pilotPoints = new List<Point>();

				int pilotIndex = evmConstellation.PilotIndex;

				// Keep percentage of subcarriers per block of 100. Example: PilotIndex 156800
				// gives 7840000 / 156800 = 50, so half are skipped; at or below 78400 all 100 are
				// kept. The value is never below 1.
				int increment = WlanEvmConstellationMeas.MaximumNumberOfSamples < pilotIndex ? ((MaximumNumberOfSamples * 100) / pilotIndex > 0 ? (MaximumNumberOfSamples * 100) / pilotIndex : 1) : 100;
				int skipSubcarriersCount = 100 - increment;

				for (int i = 0; i < evmConstellation.NumberOfPoints; i++)
				{
					// A PilotIndex of zero or less puts every point in the subcarrier trace.
					if ((evmConstellation.PilotIndex > 0) && (i >= evmConstellation.PilotIndex))
					{
						// the points after the pilot index are pilots
						pilotPoints.Add(new Point(evmConstellation.IData[i], evmConstellation.QData[i]));
					}
					else
					{
						// the points before the pilot index are subcarriers
						subCarrierPoints.Add(new Point(evmConstellation.IData[i], evmConstellation.QData[i]));
					}

					// After each hundredth index the loop jumps ahead, but only while the jump
					// stays below the pilot index, so pilot points are never skipped.
					if (i % 100 == 0)
					{
						if (i + skipSubcarriersCount < evmConstellation.PilotIndex)
						{
							i += skipSubcarriersCount;
						}
					}
				}

				this.pilotTrace.Replace(pilotPoints);
				this.subCarrierTrace.Replace(subCarrierPoints);
			}
			else
			{
				this.pilotTrace.Clear();
				this.subCarrierTrace.Clear();
			}
		}

		/// <summary>
		/// Create the tick marks appropriate for the modulation scheme.
		/// </summary>
		private void CreateTickMarks()
		{
			double unit = 1.0;
			// Each scale normalises average power to one: QPSK root 2, 16-QAM root 10, 64-QAM root
			// 42, 1024-QAM root 170. Example: 16-QAM levels 1 and 3 times 1/root 10 give about
			// 0.316 and 0.949.
			double table = 1.0 / Math.Sqrt(2);
			double table64 = 1.0 / Math.Sqrt(10);
			double table256 = 1.0 / Math.Sqrt(42);
			double table1024 = 1.0 / Math.Sqrt(170);

			TickMarkCollection verticalTickMarks = new TickMarkCollection { Placement = Placement.Center };
			TickMarkCollection horizontalTickMarks = new TickMarkCollection { Placement = Placement.Center };

			switch (this.modulationScheme)
			{
				case WlanModulationScheme.Bpsk:
					{
						bool isDsss = false;
						CaptureSegment segment = this.wlanEvmConstellationMeasurement.Segment;

						if (segment is Wlan80211bSegment)
						{
							isDsss = true;
						}
						else if (segment is WlanDsssAutoIdentifySegment)
						{
							WlanDsssAutoIdentifySegment autoIdentifySegment = segment as WlanDsssAutoIdentifySegment;
							isDsss = autoIdentifySegment.AutoIdWirelessStandard == WirelessStandard.WLan_B;
						}

						if (isDsss)
						{
							horizontalTickMarks.Add(new double[] { -table, table });
							verticalTickMarks.Add(new double[] { -table, table });
						}
						else
						{
							horizontalTickMarks.Add(new double[] { -unit, unit });
							verticalTickMarks.Add(0.0);
						}
					}

					break;

				case WlanModulationScheme.Qpsk:
					horizontalTickMarks.Add(new double[] { -table, table });
					verticalTickMarks.Add(new double[] { -table, table });
					break;

				case WlanModulationScheme.SixteenQam:
					horizontalTickMarks.Add(new double[] { -(table64 * 3), -table64, table64, table64 * 3 });
					verticalTickMarks.Add(new double[] { -(table64 * 3), -table64, table64, table64 * 3 });
					break;

				// The Qam256 case uses the 1/root 170 scale with 16 levels per axis.
				case WlanModulationScheme.TwoFiftySixQam:
					horizontalTickMarks.Add(new double[]
					{
						-(table1024 * 15), -(table1024 * 13), -(table1024 * 11), -(table1024 * 9), -(table1024 * 7), -(table1024 * 5), -(table1024 * 3), -table1024,
						table1024, table1024 * 3, table1024 * 5, table1024 * 7, table1024 * 9, table1024 * 11, table1024 * 13, table1024 * 15
					});
					verticalTickMarks.Add(new double[]
					{
						-(table1024 * 15), -(table1024 * 13), -(table1024 * 11), -(table1024 * 9), -(table1024 * 7), -(table1024 * 5), -(table1024 * 3), -table1024,
						table1024, table1024 * 3, table1024 * 5, table1024 * 7, table1024 * 9, table1024 * 11, table1024 * 13, table1024 * 15
					});
					break;

				// Every scheme not listed, including Qam64, gets eight levels per axis at 1/root
				// 42.
				default:
					horizontalTickMarks.Add(new double[] { -(table256 * 7), -(table256 * 5), -(table256 * 3), -table256, table256, table256 * 3, table256 * 5, table256 * 7 });
					verticalTickMarks.Add(new double[] { -(table256 * 7), -(table256 * 5), -(table256 * 3), -table256, table256, table256 * 3, table256 * 5, table256 * 7 });
					break;
			}

			this.horizontalAxis.TickMark = horizontalTickMarks;
			this.verticalAxis.TickMark = verticalTickMarks;
		}
		#endregion Methods
	}
}
