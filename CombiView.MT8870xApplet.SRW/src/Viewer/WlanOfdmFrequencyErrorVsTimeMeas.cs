/*
 * Draws a WLAN OFDM measurement's frequency error over time as two line traces, one for the short
 * and one for the long training sequence, in kHz against microseconds. Result property changes
 * from the measurement are marshalled to the UI thread captured at construction, where UpdateTrace
 * rebuilds both traces and recentres or rescales the axes when the offset or the length moves.
 * Each of the two markers remembers a separate position per training sequence: its handlers save
 * moves into the slot for the trace it is on and restore the saved slot when it switches trace.
 * Dispose detaches all these handlers once.
 */
namespace Rendalor.SELNOVAN.CombiView.MT8870xApplet.SRW.Viewer
{
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Controls;
	#region Libraries
	using Rendalor.SELNOVAN.CombiView.Data;
	using Rendalor.SELNOVAN.CombiView.Graph;
	using Rendalor.SELNOVAN.Mt8870x.Functions.Srw;
	using Rendalor.SELNOVAN.SRWireless.Common;
	#endregion
	using System.Windows.Threading;
	using System.ComponentModel;
	using Rendalor.SELNOVAN.Mt8870x.Driver.Srw;
	using Rendalor.SELNOVAN.CombiView.Interfaces.Data;
	using Rendalor.SELNOVAN.CombiView.Applet;

	public class WlanOfdmFrequencyErrorVsTimeMeas : BaseSegmentMeasurementWithScalableGraph
	{
		private static readonly double InitialyScalePerDivision = 4.0;
		private static readonly double InitialyReferenceValue = 0.00;
		/// <summary>
		/// Top of the initial Y range is half of (tick-mark count minus one), times the scale per
		/// division, above the reference; with 11 tick marks this is 4 × 10 / 2 = 20 kHz, and the
		/// minimum mirrors it at -20.
		/// </summary>
		private static readonly double InitialyMax = InitialyReferenceValue + (InitialyScalePerDivision * (Rendalor.SELNOVAN.CombiView.Graph.TickMarks.ScalableTickMark.NumberOfTickMarks - 1) / 2);
		private static readonly double InitialyMin = -InitialyMax;
		private const double MinimumScalePerDivision = 0.1;
		private const double MaximumScalePerDivision = 100.0;
		private const double MinimumReferenceValue = -500;
		private const double MaximumReferenceValue = 500;
		private const GraphReferenceLinePosition InitialReferenceLinePosition = GraphReferenceLinePosition.Bottom;
		/// <summary>
		/// Initial time axis, 0 to 16 µs, replaced by the result length on the first rescale.
		/// </summary>
		private const int InitialxMin = 0;
		private const int InitialxMax = 16;

		/// <summary>
		/// Identifies which trace a marker is on, which selects the stored position its moves
		/// update.
		/// </summary>
		private enum TrainingSequence
		{
			Short,
			Long
		};

		/// <summary>
		/// Centre of the Y range in kHz, always a multiple of 5; UpdateTrace shifts the axes when
		/// the offset moves more than 5 kHz away from it.
		/// </summary>
		private int currentFrequencyOffset = 0;

		/// <summary>
		/// Bounds of the short sequence's time range in µs, set from each result; they stay at 0
		/// until the first result arrives.
		/// </summary>
		private double shortTrainingSequenceMarkerMin = 0;
		private double shortTrainingSequenceMarkerMax = 0;
		/// <summary>
		/// NaN means no position yet, which IsMarkerValid rejects, so the setup methods then place
		/// the markers.
		/// </summary>
		private double shortTrainingSequenceMarker1Pos = Double.NaN;
		private double shortTrainingSequenceMarker2Pos = Double.NaN;

		/// <summary>
		/// Long range bounds start at the initial axis end, 16 µs.
		/// </summary>
		private double longTrainingSequenceMarkerMin = InitialxMax;
		private double longTrainingSequenceMarkerMax = InitialxMax;
		private double longTrainingSequenceMarker1Pos = Double.NaN;
		private double longTrainingSequenceMarker2Pos = Double.NaN;

		/// <summary>
		/// Both markers begin on the short trace, matching where SetupShortTrainingSequenceMarkers
		/// places them.
		/// </summary>
		private TrainingSequence marker1TrainingSequence = TrainingSequence.Short;
		private TrainingSequence marker2TrainingSequence = TrainingSequence.Short;

		/// <summary>
		/// Frequency Error vs. Time Segment Measurement.
		/// </summary>
		private WlanOfdmFrequencyErrorVsTimeMeasurement wlanOfdmFrequencyErrorVsTimeMeasurement;

		/// <summary>
		/// WPF dispatcher required for updating traces.
		/// </summary>
		private Dispatcher dispatcher;

		private DataTrace shortTrainingSequenceTrace;
		private DataTrace longTrainingSequenceTrace;

		private MarkerInfo marker1Info;
		private MarkerInfo marker2Info;

		/// <summary>
		/// Length of the time axis in µs, compared with each result's length to decide whether to
		/// rescale.
		/// </summary>
		private double currentTimeBase;

		/// <summary>
		/// Flag indicating if this instance has been disposed.
		/// </summary>
		private bool disposed;

		/// <summary>
		/// Initializes a new instance of the WlanOfdmFrequencyErrorVsTimeMeas class.
		/// </summary>
		/// <param name="wlanOfdmFrequencyErrorVsTimeMeasurement">WlanOfdmFrequencyErrorVsTimeMeasurement object
		/// </param>
		public WlanOfdmFrequencyErrorVsTimeMeas(WlanOfdmFrequencyErrorVsTimeMeasurement wlanOfdmFrequencyErrorVsTimeMeasurement)
			: base("Frequency Error v Time", wlanOfdmFrequencyErrorVsTimeMeasurement,
			new GraphSize(new Point(InitialxMin, WlanOfdmFrequencyErrorVsTimeMeas.InitialyMin),
				new Point(InitialxMax, WlanOfdmFrequencyErrorVsTimeMeas.InitialyMax)),
			"Frequency Error (kHz)", true, WlanOfdmFrequencyErrorVsTimeMeas.InitialyScalePerDivision, "kHz",
			MinimumScalePerDivision, MaximumScalePerDivision,
			WlanOfdmFrequencyErrorVsTimeMeas.InitialyReferenceValue, "kHz",
			MinimumReferenceValue, MaximumReferenceValue,
			InitialReferenceLinePosition, false,
			"Time (μs)", InitialxMin, InitialxMax, 1)
		{
			this.UniqueIdentity = wlanOfdmFrequencyErrorVsTimeMeasurement.FrequencyErrorVsTimeUniqueIdentity;

			// Starts at the initial span of 16 µs, so a first result of that length does not force
			// a rescale on that account.
			this.currentTimeBase = this.XMax - this.XMin;

			// create measurement axes
			this.CreateAxes();

			// create measurement markers
			this.CreateMarkers();

			// create frequency error graph traces
			this.shortTrainingSequenceTrace = new DataTrace("Short Training Sequence", "Time", "μs", "Frequency Error", "kHz", "LinePlot");
			this.TraceCollection.Add(this.shortTrainingSequenceTrace);
			this.longTrainingSequenceTrace = new DataTrace("Long Training Sequence", "Time", "μs", "Frequency Error", "kHz", "LinePlot");
			this.TraceCollection.Add(this.longTrainingSequenceTrace);


			this.wlanOfdmFrequencyErrorVsTimeMeasurement = wlanOfdmFrequencyErrorVsTimeMeasurement;
			this.wlanOfdmFrequencyErrorVsTimeMeasurement.PropertyChanged += this.SegmentMeasurementPropertyChanged;
			// Captured here, so the instance must be created on the UI thread; all event handlers
			// below run their work on this dispatcher.
			this.dispatcher = Dispatcher.CurrentDispatcher;
		}

		#region Protected Methods

		/// <summary>
		/// Dispose this.WlanOfdmFrequencyErrorVsTimeMeas object.
		/// </summary>
		/// <param name="disposing">
		/// true if the managed objects are disposed,
		/// false otherwise.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			// The flag makes a second Dispose call do nothing, so handlers are detached and the
			// base is disposed only once.
			if (!this.disposed)
			{
				this.wlanOfdmFrequencyErrorVsTimeMeasurement.PropertyChanged -= this.SegmentMeasurementPropertyChanged;
				this.marker1Info.PropertyChanged -= this.Marker1Changed;
				this.marker1Info.TraceChanged -= this.HandleMarker1InfoTraceChanged;
				this.marker2Info.PropertyChanged -= this.Marker2Changed;
				this.marker2Info.TraceChanged -= this.HandleMarker2InfoTraceChanged;

				base.Dispose(disposing);
				this.disposed = true;
			}
		}
		#endregion

		#region Private Methods
		private void CreateMarkers()
		{
			this.marker1Info = new MarkerInfo();
			this.marker1Info.UnitsX = "µS";
			this.marker1Info.UnitsY = "kHz";
			this.marker1Info.PositionFormat = "{0:F2} {1}";
			this.marker1Info.ValueFormat = "{0:F2} {1}";
			// Marker 1 starts at the left edge and marker 2 at the right; because the handlers are
			// attached after Position is set, these initial positions are not saved into the
			// per-sequence slots, which stay NaN.
			this.marker1Info.Position = this.XMin;
			this.MarkerCollection.Add(this.marker1Info);
			this.marker1Info.PropertyChanged += this.Marker1Changed;
			this.marker1Info.TraceChanged += this.HandleMarker1InfoTraceChanged;

			this.marker2Info = new MarkerInfo();
			this.marker2Info.UnitsX = "µS";
			this.marker2Info.UnitsY = "kHz";
			this.marker2Info.PositionFormat = "{0:F2} {1}";
			this.marker2Info.ValueFormat = "{0:F2} {1}";
			this.marker2Info.Position = this.XMax;
			this.MarkerCollection.Add(this.marker2Info);
			this.marker2Info.PropertyChanged += this.Marker2Changed;
			this.marker2Info.TraceChanged += this.HandleMarker2InfoTraceChanged;
		}

		private void HandleMarker1InfoTraceChanged(object sender, MarkerInfoTraceChangedEventArgs e)
		{
			// Invoke blocks until the lambda has run on the UI thread at the highest priority.
			this.dispatcher.Invoke(DispatcherPriority.Send,
				new Action(() =>
				{
					// Any trace other than the short one is treated as the long trace; the marker
					// then jumps to the position last saved for the trace it moved to.
					if (e.SelectedTrace == this.shortTrainingSequenceTrace)
					{
						this.marker1TrainingSequence = TrainingSequence.Short;
						this.marker1Info.Position = this.shortTrainingSequenceMarker1Pos;
					}
					else
					{
						this.marker1TrainingSequence = TrainingSequence.Long;
						this.marker1Info.Position = this.longTrainingSequenceMarker1Pos;
					}
				}));
		}

		private void HandleMarker2InfoTraceChanged(object sender, MarkerInfoTraceChangedEventArgs e)
		{
			// Same as for marker 1, using marker 2's slots.
			this.dispatcher.Invoke(DispatcherPriority.Send,
				new Action(() =>
				{
					if (e.SelectedTrace == this.shortTrainingSequenceTrace)
					{
						this.marker2TrainingSequence = TrainingSequence.Short;
						this.marker2Info.Position = this.shortTrainingSequenceMarker2Pos;
					}
					else
					{
						this.marker2TrainingSequence = TrainingSequence.Long;
						this.marker2Info.Position = this.longTrainingSequenceMarker2Pos;
					}
				}));
		}

		/// <summary>
		/// Marker 1 Property Changed event handler
		/// </summary>
		/// <param name="sender">
		/// The source of the event.
		/// </param>
		/// <param name="e">
		/// A PropertyChangedEventArgs that contains the event data
		/// </param>
		private void Marker1Changed(object sender, PropertyChangedEventArgs e)
		{
			// Only position changes matter; the new position is saved into the slot of the trace
			// marker 1 is currently on, so each trace keeps its own marker place.
			if (e.PropertyName == "Position")
			{
				this.dispatcher.Invoke(DispatcherPriority.Send,
					new Action(() =>
					{
						if (this.marker1TrainingSequence == TrainingSequence.Short)
						{
							this.shortTrainingSequenceMarker1Pos = this.marker1Info.Position;
						}
						else
						{
							this.longTrainingSequenceMarker1Pos = this.marker1Info.Position;
						}
					}));
			}
		}

		/// <summary>
		/// Marker 2 Property Changed event handler
		/// </summary>
		/// <param name="sender">
		/// The source of the event.
		/// </param>
		/// <param name="e">
		/// A PropertyChangedEventArgs that contains the event data
		/// </param>
		private void Marker2Changed(object sender, PropertyChangedEventArgs e)
		{
			// Mirror of Marker1Changed for marker 2.
			if (e.PropertyName == "Position")
			{
				this.dispatcher.Invoke(DispatcherPriority.Send,
					new Action(() =>
					{
						if (this.marker2TrainingSequence == TrainingSequence.Short)
						{
							this.shortTrainingSequenceMarker2Pos = this.marker2Info.Position;
						}
						else
						{
							this.longTrainingSequenceMarker2Pos = this.marker2Info.Position;
						}
					}));
			}
		}

		private void SetupShortTrainingSequenceMarkers(double markerMin, double markerMax)
		{
			// Bounds are stored before the check, so IsMarkerValid tests against the new short
			// range and the long range from the previous result, because the long setup runs after
			// this one.
			this.shortTrainingSequenceMarkerMin = markerMin;
			this.shortTrainingSequenceMarkerMax = markerMax;

			// If either saved short position is NaN or outside both ranges, both are reset to one
			// third and two thirds of the range; for example, 0.8 to 8.0 µs gives 0.8 + 2.4 = 3.2
			// and 0.8 + 4.8 = 5.6. Both markers are also moved onto the short trace.
			if (!(this.IsMarkerValid(shortTrainingSequenceMarker1Pos) && this.IsMarkerValid(shortTrainingSequenceMarker2Pos)))
			{
				this.shortTrainingSequenceMarker1Pos = (markerMax - markerMin) / 3 + markerMin;
				this.shortTrainingSequenceMarker2Pos = ((markerMax - markerMin) / 3 * 2) + markerMin;
				this.marker1Info.Position = this.shortTrainingSequenceMarker1Pos;
				this.marker2Info.Position = this.shortTrainingSequenceMarker2Pos;
				this.marker1TrainingSequence = TrainingSequence.Short;
				this.marker2TrainingSequence = TrainingSequence.Short;
			}
		}

		private void SetupLongTrainingSequenceMarkers(double markerMin, double markerMax)
		{
			this.longTrainingSequenceMarkerMin = markerMin;
			this.longTrainingSequenceMarkerMax = markerMax;

			// Unlike the short case, the markers are not moved here; the reset positions only take
			// effect when a marker is switched to the long trace.
			if (!(this.IsMarkerValid(longTrainingSequenceMarker1Pos) && this.IsMarkerValid(longTrainingSequenceMarker2Pos)))
			{
				this.longTrainingSequenceMarker1Pos = (markerMax - markerMin) / 3 + markerMin;
				this.longTrainingSequenceMarker2Pos = ((markerMax - markerMin) / 3 * 2) + markerMin;
			}
		}

		/// <summary>
		/// A position is valid if it is a number inside the short range or the long range,
		/// inclusive; a position in the gap between them or beyond either end fails. With short 0.8
		/// to 8.0 and long 8.8 to 16, both 8.4 and 17 fail while 10 passes. The checks assume the
		/// short range lies before the long one.
		/// </summary>
		private bool IsMarkerValid(double markerPos)
		{
			if (double.IsNaN(markerPos))
			{
				return false;
			}

			if (markerPos < this.shortTrainingSequenceMarkerMin)
			{
				return false;
			}

			if ((markerPos > this.shortTrainingSequenceMarkerMax) && (markerPos < this.longTrainingSequenceMarkerMin))
			{
				return false;
			}

			if ((markerPos > this.longTrainingSequenceMarkerMax))
			{
				return false;
			}

			return true;
		}

		private TrainingSequence GetTrainingSequence(double marker)
		{
			// Splits at the middle of the gap between the two ranges: with the short range ending
			// at 8.0 and the long starting at 8.8, the split is 8.4, so 8.3 is Short and 8.4 is
			// Long.
			double mid = (this.shortTrainingSequenceMarkerMax + this.longTrainingSequenceMarkerMin) / 2;
			if (marker < mid) return TrainingSequence.Short;
			else return TrainingSequence.Long;
		}


		/// <summary>
		/// SegmentMeasurementProperty Changed event handler
		/// </summary>
		/// <param name="sender">
		/// The source of the event.
		/// </param>
		/// <param name="e">
		/// A PropertyChangedEventArgs that contains the event data.
		/// </param>
		private void SegmentMeasurementPropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			// Any property whose name ends in Result triggers a redraw, and the redraw always
			// reads FrequencyErrorVsTimeResult whichever property changed; the graph update runs
			// on the UI thread.
			if (e.PropertyName.EndsWith("Result"))
			{
				this.dispatcher.Invoke(DispatcherPriority.Send,
					new Action(() =>
					{
						this.UpdateTrace(this.wlanOfdmFrequencyErrorVsTimeMeasurement.FrequencyErrorVsTimeResult);
					}));
			}
		}

		/// <summary>
		/// Update the trace 
		/// </summary>
		/// <param name="result">
		/// WlanOfdmFrequencyErrorVsTimeResult object
		/// </param>
		private void UpdateTrace(WlanOfdmFrequencyErrorVsTimeResult result)
		{
			double xValue = 0.0;
			bool rescaleView = false;

			// A null or empty result clears both traces in the else branch, while the axes and
			// markers stay as they were.
			if ((result != null) && (result.LengthInSamples > 0))
			{
				// Scaled by 1E-3 to match the kHz axis.
				var frequencyError = result.FrequencyOffset * 1E-3;

				// Outside a ±5 kHz window around the current centre, the centre moves to the
				// nearest multiple of 5: 12.3 kHz gives Math.Round(2.46) × 5 = 10. Math.Round
				// rounds halves to even, so 12.5 kHz gives 2.5 → 2 → 10.
				if ((frequencyError < (this.currentFrequencyOffset - 5)) || (frequencyError > (this.currentFrequencyOffset + 5)))
				{
					rescaleView = true;
					this.currentFrequencyOffset = (int)Math.Round(frequencyError / 5) * 5;
				}
				// A change in capture length in µs also forces the time axis to be reset to run
				// from 0 to that length.
				if (result.LengthInMicroSeconds != this.currentTimeBase)
				{
					rescaleView = true;
					this.currentTimeBase = result.LengthInMicroSeconds;
				}

				if (rescaleView)
				{
					// The view is unzoomed before the new limits are set and then applied by
					// ReSize.
					if (this.IsZoomed) this.RestoreFullView();

					this.XMin = 0;
					this.XMax = result.LengthInMicroSeconds;
					// The Y range keeps its initial height, shifted by the offset centre.
					this.YMin = WlanOfdmFrequencyErrorVsTimeMeas.InitialyMin + this.currentFrequencyOffset;
					this.YMax = WlanOfdmFrequencyErrorVsTimeMeas.InitialyMax + this.currentFrequencyOffset;

					this.MinimumXValue = this.XMin;
					this.MaximumXValue = this.XMax;

					this.ReSize();
				}

				List<Point> shortTrainingSequence = new List<Point>();
				for (int pos = 0; pos < result.ShortTraningSequenceLengthInSamples; pos++)
				{
					// Converts a sample index to µs as (offset + pos) / samples per µs; for
					// example, offset 16, pos 4 and 20 samples per µs give 1.0 µs. The sum is
					// formed in float before the division.
					xValue = ((float)result.ShortTraningSequenceOffsetInSamples + (float)pos) / result.SamplesPerMicroSecond;
					shortTrainingSequence.Add(new Point(xValue, result.ShortTraningSequenceFrequencyError[pos] * 1E-3));
				}

				// The first and last points give the short marker range, so the short sequence
				// needs at least one sample; the short setup runs before the long setup and may
				// move both markers.
				this.SetupShortTrainingSequenceMarkers(shortTrainingSequence[0].X, shortTrainingSequence[result.ShortTraningSequenceLengthInSamples - 1].X);

				List<Point> longTrainingSequence = new List<Point>();
				for (int pos = 0; pos < result.LongTraningSequenceLengthInSamples; pos++)
				{
					xValue = ((float)result.LongTraningSequenceOffsetInSamples + (float)pos) / result.SamplesPerMicroSecond;
					longTrainingSequence.Add(new Point(xValue, result.LongTraningSequenceFrequencyError[pos] * 1E-3));
				}

				// Same for the long sequence, which also needs at least one sample.
				this.SetupLongTrainingSequenceMarkers(longTrainingSequence[0].X, longTrainingSequence[result.LongTraningSequenceLengthInSamples - 1].X);

				// The traces are replaced with the full point lists only after the marker setup.
				this.shortTrainingSequenceTrace.Replace(shortTrainingSequence);
				this.longTrainingSequenceTrace.Replace(longTrainingSequence);
			}
			else
			{
				this.shortTrainingSequenceTrace.Clear();
				this.longTrainingSequenceTrace.Clear();
			}
		}
		#endregion
	}
}
