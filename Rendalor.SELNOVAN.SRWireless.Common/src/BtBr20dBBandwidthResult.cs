/*
 * Decodes one positional array of doubles into a 20 dB bandwidth result: six fixed header values
 * in order, then a point count followed by that many power samples. Integer fields are truncated
 * from doubles, and the pass flag is true for any nonzero value.
 */
using System;
using System.Collections.Generic;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	public class BtBr20dBBandwidthResult
	{
		/// <summary>
		/// Left at the position just past the last power sample; with NumberOfPoints of 3 it ends
		/// at 10. It is protected, so a derived class can read it.
		/// </summary>
		protected int index; // the current position to access value array

		internal BtBr20dBBandwidthResult(double[] values)
		{
			index = 0;

			this.SegmentIndex = (int)values[index++];
			this.PacketIndex = (int)values[index++];
			this.ExtensionCode = (int)values[index++];
			this.Spectrum20dBBandwidth = (int)values[index++];
			this.Spectrum20dBBandwidthLimitPass = Convert.ToBoolean(values[index++]);
			this.SpectrumBandwidth = (int)values[index++];

			this.NumberOfPoints = (int)values[index++];
			this.Power = new List<double>();
			// The array must hold at least 7 + NumberOfPoints entries or indexing throws; a count
			// of zero leaves Power empty.
			for (int i = 0; i < this.NumberOfPoints; i++)
			{
				this.Power.Add(values[index++]);
			}
		}

		public int SegmentIndex
		{
			get;
			private set;
		}

		public int PacketIndex
		{
			get;
			private set;
		}

		public int ExtensionCode
		{
			get;
			private set;
		}

		public int Spectrum20dBBandwidth
		{
			get;
			private set;
		}

		public bool Spectrum20dBBandwidthLimitPass
		{
			get;
			private set;
		}

		public int SpectrumBandwidth
		{
			get;
			private set;
		}

		public int NumberOfPoints
		{
			get;
			private set;
		}

		public List<double> Power
		{
			get;
			private set;
		}
	}
}
