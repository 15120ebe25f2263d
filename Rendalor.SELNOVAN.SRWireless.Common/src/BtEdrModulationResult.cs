using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Contains EDR modulation result information.
	/// </summary>
	public class BtEdrModulationResult
	{
		#region Constants
		private const int ExtensionCodeBit0 = 0x01;
		#endregion

		#region Fields
		protected int index;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="BtEdrModulationResult"/> class.
		/// </summary>
		/// <param name="values">An array of doubles containing the data for modulation result.</param>
		internal BtEdrModulationResult(double[] values)
		{
			// The read position is an instance field, so the reads here and any further reads in a
			// subclass continue in wire order.
			this.SegmentIndex = (int)values[index++];
			this.PacketIndex = (int)values[index++];

			int minLength = 0;
			// The extension code is present only when the array is longer than a minimum that
			// depends on the packet index. It is 29 values for packet index 0 and 15 values
			// otherwise. For example, 30 values with packet index 0 include it, and 29 do not.
			if (this.PacketIndex == 0)
			{
				minLength = 29;
			}
			else
			{
				minLength = 15;
			}

			if (values.Length > minLength)
			{																												
				this.ExtensionCode = (int)values[index++];
			}																												
			else
			{
				// When the extension code is absent, bit 0 is clear, so the three frequency-error
				// pass flags below are not read and stay false.
				this.ExtensionCode = 0x00;
			}
			
			this.InitialFrequencyError = values[index++];
			this.FrequencyError = values[index++];
			this.BlockFrequencyError = values[index++];
			// Convert.ToInt32 rounds the double to the nearest integer (for example 1.0 becomes 1)
			// before the cast to the enum. The value is not checked against the defined members.
			this.PayloadModulationScheme = (BluetoothModulationScheme)Convert.ToInt32(values[index++]);
			
			this.RmsDevm = values[index++];
			this.PeakDevm = values[index++];
			this.PctSymbolsLtLimit = values[index++];
			this.GuardInterval = values[index++];
			
			// Bit 0 of the extension code decides whether three extra pass flags come next in the
			// array. If it is set, every later field shifts by three positions.
			if ((this.ExtensionCode & ExtensionCodeBit0) == 0x01)
			{
				// Convert.ToBoolean on a double gives true for any nonzero value, including a
				// negative or fractional one.
				this.InitialFrequencyErrorLimitPass = Convert.ToBoolean(values[index++]);
				this.FrequencyErrorLimitPass = Convert.ToBoolean(values[index++]);
				this.BlockFrequencyErrorLimitPass = Convert.ToBoolean(values[index++]);
			}
			else
			{
				this.InitialFrequencyErrorLimitPass = false;
				this.FrequencyErrorLimitPass = false;
				this.BlockFrequencyErrorLimitPass = false;
			}

			// These five pass flags are always read, whatever the extension code.
			this.CarrierFrequencyStabilityLimitPass = Convert.ToBoolean(values[index++]);
			this.RmsDevmLimitPass = Convert.ToBoolean(values[index++]);
			this.PeakDevmLimitPass = Convert.ToBoolean(values[index++]);
			this.PctSymbolsLtLimitPass = Convert.ToBoolean(values[index++]);
			this.GuardIntervalLimitPass = Convert.ToBoolean(values[index++]);
		}
		#endregion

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
		/// Gets the packet number of the measured packet.
		/// </summary>
		public int PacketIndex
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the extension code.
		/// </summary>
		public int ExtensionCode
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the initial frequency error for the measured packet in Hz.
		/// </summary>
		public double InitialFrequencyError
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the relative Tx-to-Rx center frequency, or drift, error 
		/// for the measured packet.
		/// </summary>
		public double FrequencyError
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the carrier frequency stability error for the measured packet in Hz.
		/// </summary>
		public double BlockFrequencyError
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the payload modulation scheme.
		/// </summary>
		public BluetoothModulationScheme PayloadModulationScheme
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the RMS DEVM for the measured packet.
		/// </summary>
		public double RmsDevm
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the peak DEVM for the measured packet.
		/// </summary>
		public double PeakDevm
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the percent of symbols less than 99 percent for the measured packet.
		/// </summary>
		public double PctSymbolsLtLimit
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the guard interval for the measured packet in µs.
		/// </summary>
		public double GuardInterval
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the pass/fail indicator regarding whether the initial frequency error 
		/// for the measured packet is within the applicable limit (Enhanced Data Rates).
		/// </summary>
		public bool InitialFrequencyErrorLimitPass
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the pass/fail indicator regarding whether the frequency error 
		/// for the measured packet is within the applicable limit (Enhanced Data Rates).
		/// </summary>
		public bool FrequencyErrorLimitPass
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the pass/fail indicator regarding whether the block frequency error
		/// for the measured packet is within the applicable limit (Enhanced Data Rates).
		/// </summary>
		public bool BlockFrequencyErrorLimitPass
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the pass/fail indicator regarding whether the frequency drift 
		/// for the measured packet is within the carrier frequency stability limit (Enhanced Data Rates).
		/// </summary>
		public bool CarrierFrequencyStabilityLimitPass
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the pass/fail indicator regarding whether the RMS DEVM 
		/// for the measured packet is within the preamble limit (Enhanced Data Rates).
		/// </summary>
		public bool RmsDevmLimitPass
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the pass/fail indicator regarding whether the peak DEVM 
		/// for the measured packet is within the preamble limit (Enhanced Data Rates).
		/// </summary>
		public bool PeakDevmLimitPass
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the pass/fail indicator regarding whether the percent of symbols less than 99 percent 
		/// for the measured packet is within the preamble limit (Enhanced Data Rates).
		/// </summary>
		public bool PctSymbolsLtLimitPass
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the pass/fail indicator regarding whether guard interval 
		/// for the measured packet is within the applicable limit (Enhanced Data Rates).
		/// </summary>
		public bool GuardIntervalLimitPass
		{
			get;
			private set;
		}
		#endregion
	}
}
