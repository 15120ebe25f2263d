using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Rendalor.SELNOVAN.CombiView.UI;

namespace Rendalor.SELNOVAN.CombiView.Graph
{
	/// <summary>
	/// Hands out colours from TraceColors, always the first unused one in list order, so released
	/// colours are reused first. Each read of NextAvailableTraceColor reserves one.
	/// </summary>
	public class TraceColorManager
	{
		private List<Brush> usedTraceColors;
		private bool firstScatterPlotColorUsed;

		public TraceColorManager()
		{
			usedTraceColors = new List<Brush>();
			firstScatterPlotColorUsed = false;
		}

		public Brush NextAvailableTraceColor
		{
			get
			{
				foreach (Brush traceColor in TraceColors.Colors)
				{
					if (!this.usedTraceColors.Contains(traceColor))
					{
						usedTraceColors.Add(traceColor);
						return traceColor;
					}
				}

				throw new InvalidOperationException(string.Format("No more trace colors are available. All {0} have been assigned.", TraceColors.Count));
			}
		}

		public Brush NextAvailableScatterPlotColor
		{
			get
			{
				// There are only two scatter colours. The first request gets ScatterPlot1, and
				// every later request gets ScatterPlot2 until ScatterPlot1 is released.
				// ScatterPlot2 is shared and never tracked.
				if (!firstScatterPlotColorUsed)
				{
					firstScatterPlotColorUsed = true;
					return CommonBrushes.ScatterPlot1;
				}
				else
				{
					return CommonBrushes.ScatterPlot2;
				}
			}
		}

		/// <summary>
		/// Releases the given trace color for use by others.
		/// </summary>
		/// <param name="colorToRelease">The color to release.</param>
		/// <exception cref="ArgumentException">The <paramref name="colorToRelease"/>
		/// was not a valid trace color handled by this <see cref="TraceColorManager"/>.</exception>
		public void ReleaseTraceColor(Brush colorToRelease)
		{
			if (!TraceColors.Contains(colorToRelease))
			{
				throw new ArgumentException("Invalid trace color.", "colorToRelease");
			}

			usedTraceColors.Remove(colorToRelease);
		}

		public void ReleaseScatterPlotColor(Brush colorToRelease)
		{
			// Releasing any colour other than ScatterPlot1 has no effect.
			if (colorToRelease == CommonBrushes.ScatterPlot1)
			{
				firstScatterPlotColorUsed = false;
			}
		}

		/// <summary>
		/// Resets the <see cref="TraceColorManager"/> all to its initial state.
		/// </summary>
		public void Reset()
		{
			usedTraceColors.Clear();
			this.firstScatterPlotColorUsed = false;
		}
	}
}
