using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Contains the In-Band Spurious emissions analysis results.
	/// </summary>
	public class BtInBandSpuriousResult
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the BtInBandSpuriousResult class.
		/// </summary>
		/// <param name="values">An array of doubles containing the data for in-band spurious emissions.</param>
		internal BtInBandSpuriousResult(double[] values)
		{
			// The layout is fixed: 2 indexes, 11 powers from -5 to +5 MHz, the overall result,
			// then 11 per-channel results. That is 25 values in total. A shorter array throws.
			int index = 0;
			this.SegmentIndex = (int)values[index++];
			this.PacketIndex = (int)values[index++];

			// The powers are read in ascending offset order. Reordering these lines would
			// misassign the channels.
			this.PowerChannelNeg5 = values[index++];
			this.PowerChannelNeg4 = values[index++];
			this.PowerChannelNeg3 = values[index++];
			this.PowerChannelNeg2 = values[index++];
			this.PowerChannelNeg1 = values[index++];
			this.PowerChannel0 = values[index++];
			this.PowerChannelPos1 = values[index++];
			this.PowerChannelPos2 = values[index++];
			this.PowerChannelPos3 = values[index++];
			this.PowerChannelPos4 = values[index++];
			this.PowerChannelPos5 = values[index++];

			// The overall result comes before the per-channel flags. Any nonzero value counts as a
			// pass.
			this.Result = Convert.ToBoolean(values[index++]);
			this.ResultChannelNeg5 = Convert.ToBoolean(values[index++]);
			this.ResultChannelNeg4 = Convert.ToBoolean(values[index++]);
			this.ResultChannelNeg3 = Convert.ToBoolean(values[index++]);
			this.ResultChannelNeg2 = Convert.ToBoolean(values[index++]);
			this.ResultChannelNeg1 = Convert.ToBoolean(values[index++]);
			this.ResultChannel0 = Convert.ToBoolean(values[index++]);
			this.ResultChannelPos1 = Convert.ToBoolean(values[index++]);
			this.ResultChannelPos2 = Convert.ToBoolean(values[index++]);
			this.ResultChannelPos3 = Convert.ToBoolean(values[index++]);
			this.ResultChannelPos4 = Convert.ToBoolean(values[index++]);
			this.ResultChannelPos5 = Convert.ToBoolean(values[index++]);
		}
		#endregion Constructors

		#region Properties

		/// <summary>
		/// Gets the segment index.
		/// </summary>
		public int SegmentIndex
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the packet number of the measured packet that produced the failing result. If none of the measured packets fail, then this value is presented
		/// as 0. If there is more than one packet with a failing result, the packet corresponding to the worst case over all failing results will be presented.
		/// </summary>
		public int PacketIndex
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the power for the -5MHz channel (Wanted Channel - 5MHz).
		/// </summary>
		public double PowerChannelNeg5
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the power for the -4MHz channel (Wanted Channel - 4MHz).
		/// </summary>
		public double PowerChannelNeg4
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the power for the -3MHz channel (Wanted Channel - 3MHz).
		/// </summary>
		public double PowerChannelNeg3
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the power for the -2MHz channel (Wanted Channel - 2MHz).
		/// </summary>
		public double PowerChannelNeg2
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the power for the -1MHz channel (Wanted Channel - 1MHz).
		/// </summary>
		public double PowerChannelNeg1
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the power for the 0MHz channel (Wanted Channel).
		/// </summary>
		public double PowerChannel0
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the power for the 1MHz channel (Wanted Channel + 1MHz).
		/// </summary>
		public double PowerChannelPos1
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the power for the 2MHz channel (Wanted Channel + 2MHz).
		/// </summary>
		public double PowerChannelPos2
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the power for the 3MHz channel (Wanted Channel + 3MHz).
		/// </summary>
		public double PowerChannelPos3
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the power for the 4MHz channel (Wanted Channel + 4MHz).
		/// </summary>
		public double PowerChannelPos4
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the power for the 5MHz channel (Wanted Channel + 5MHz).
		/// </summary>
		public double PowerChannelPos5
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the overall pass/fail result for the In-Band Spurious emissions.
		/// </summary>
		public bool Result
		{
			get; 
			private set;
		}

		/// <summary>
		/// Gets the pass/fail result for the-5MHz channel (Wanted Channel - 5MHz).
		/// </summary>
		public bool ResultChannelNeg5
		{
			get; 
			private set;
		}

		/// <summary>
		/// Gets the pass/fail result for the-4MHz channel (Wanted Channel - 4MHz).
		/// </summary>
		public bool ResultChannelNeg4
		{
			get; 
			private set;
		}

		/// <summary>
		/// Gets the pass/fail result for the-3MHz channel (Wanted Channel - 3MHz).
		/// </summary>
		public bool ResultChannelNeg3
		{
			get; 
			private set;
		}

		/// <summary>
		/// Gets the pass/fail result for the-2MHz channel (Wanted Channel - 2MHz).
		/// </summary>
		public bool ResultChannelNeg2
		{
			get; 
			private set;
		}

		/// <summary>
		/// Gets the pass/fail result for the-1MHz channel (Wanted Channel - 1MHz).
		/// </summary>
		public bool ResultChannelNeg1
		{
			get; 
			private set;
		}

		/// <summary>
		/// Gets the pass/fail result for the wanted channel 0.
		/// </summary>
		public bool ResultChannel0
		{
			get; 
			private set;
		}

		/// <summary>
		/// Gets the pass/fail result for the +1MHz channel (Wanted Channel + 1MHz).
		/// </summary>
		public bool ResultChannelPos1
		{
			get; 
			private set;
		}

		/// <summary>
		/// Gets the pass/fail result for the +2MHz channel (Wanted Channel + 2MHz).
		/// </summary>
		public bool ResultChannelPos2
		{
			get; 
			private set;
		}

		/// <summary>
		/// Gets the pass/fail result for the +3MHz channel (Wanted Channel + 3MHz).
		/// </summary>
		public bool ResultChannelPos3
		{
			get; 
			private set;
		}

		/// <summary>
		/// Gets the pass/fail result for the +4MHz channel (Wanted Channel + 4MHz).
		/// </summary>
		public bool ResultChannelPos4
		{
			get; 
			private set;
		}

		/// <summary>
		/// Gets the pass/fail result for the +5MHz channel (Wanted Channel + 5MHz).
		/// </summary>
		public bool ResultChannelPos5
		{
			get; 
			private set;
		}
		#endregion
	}
}
