using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Contains the WLAN OFDM unused tone error limit result.
	/// </summary>
	[TypeConverter(typeof(WlanOfdmUTERrorULIMitResultTypeConverter))]
	public class WlanOfdmUTERrorULIMitResult
	{
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the WlanOfdmUTERrorULIMitResult class.
		/// </summary>
		/// <param name="values">An array of doubles containing the data for modulation result.</param>
		internal WlanOfdmUTERrorULIMitResult(double[] values)
		{
		}
		#endregion Constructor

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
		/// Gets the number of sub carriers.
		/// </summary>
		public int NumberOfSubCarriers
		{ 
			get; 
			private set; 
		}

		/// <summary>
		/// Gets the number of symbols.
		/// </summary>
		public int NumberOfSymbols
		{ 
			get; 
			private set; 
		}

		/// <summary>
		/// Gets the center frequency leakage for the selected packet in dB.
		/// </summary>
		public double CentreFrequencyLeakage
		{ 
			get; 
			private set; 
		}

		/// <summary>
		/// Gets the symbol clock frequency tolerance for the selected packet in ppm.
		/// </summary>
		public double SymbolClockFrequencyTolerancePpm
		{ 
			get; 
			private set; 
		}
		
		/// <summary>
		/// Gets the center frequency tolerance for the selected packet in ppm.
		/// </summary>
		public double CentreFrequencyTolerancePpm
		{ 
			get; 
			private set; 
		}

		/// <summary>
		/// Gets the center frequency tolerance for the selected packet in Hz.
		/// </summary>
		public double CentreFrequencyToleranceHz
		{ 
			get; 
			private set; 
		}
		
		/// <summary>
		/// Gets the Error Vector Magnitude (EVM) max in dB.
		/// </summary>
		public double EvmMaxdB
		{ 
			get; 
			private set; 
		}

		/// <summary>
		/// Gets the Error Vector Magnitude (EVM) max in percent.
		/// </summary>
		public double EvmMaxPct
		{ 
			get; 
			private set; 
		}

		/// <summary>
		/// Gets the Error Vector Magnitude (EVM) min in dB.
		/// </summary>
		public double EvmMindB
		{ 
			get; 
			private set; 
		}

		/// <summary>
		/// Gets the Error Vector Magnitude (EVM) min in percent.
		/// </summary>
		public double EvmMinPct
		{ 
			get; 
			private set; 
		}
		
		/// <summary>
		/// Gets the average Error Vector Magnitude (EVM) in dB.
		/// </summary>
		public double EvmAvgdB
		{ 
			get; 
			private set; 
		}

		/// <summary>
		/// Gets the average Error Vector Magnitude (EVM) Percent.
		/// </summary>
		public double EvmAvgPct
		{ 
			get; 
			private set; 
		}

		/// <summary>
		/// Gets the Tx IQ Origin Offset Amplitude Imbalance in dB.
		/// </summary>
		public double AmplitudeImbalance
		{ 
			get; 
			private set; 
		}

		/// <summary>
		/// Gets the Tx IQ Origin Offset Phase Imbalance in degrees.
		/// </summary>
		public double PhaseImbalance
		{ 
			get; 
			private set; 
		}

		/// <summary>
		/// Gets the Tx IQ Origin Offset Phase Error in degree.
		/// </summary>
		public double PhaseError
		{ 
			get; 
			private set; 
		}
		
		/// <summary>
		/// Gets EVM limit result pass/fail flag. False if failed.
		/// </summary>
		public bool EvmPassed
		{ 
			get; 
			private set; 
		}

		/// <summary>
		/// Gets Center Frequency Tolerance limit result pass/fail flag. False if failed.
		/// </summary>
		public bool CentreFrequencyTolerancePassed
		{ 
			get; 
			private set; 
		}

		/// <summary>
		/// Gets Center Frequency Leakage limit result pass/fail flag. False if failed.
		/// </summary>
		public bool CentreFrequencyLeakagePassed
		{ 
			get; 
			private set; 
		}

		/// <summary>
		/// Gets Spectral Flatness limit result pass/fail flag. False if failed.
		/// </summary>
		public bool SpectralFlatnessPassed
		{ 
			get; 
			private set; 
		}

		/// <summary>
		/// Gets Symbol Clock Frequency Tolerance limit result pass/fail flag. False if failed.
		/// </summary>
		public bool SymbolClockFrequencyTolerancePassed
		{ 
			get; 
			private set; 
		}

		/// <summary>
		/// Gets Packet number with the highest EVM.
		/// </summary>
		public int MaxEvmPacketNumber
		{ 
			get; 
			private set; 
		}

		/// <summary>
		/// Gets Packet number with the lowest EVM.
		/// </summary>
		public int MinEvmPacketNumber
		{ 
			get; 
			private set; 
		}

		/// <summary>
		/// Gets Unused Tone Error in dB.
		/// </summary>
		public double UnusedToneError
		{ 
			get; 
			private set; 
		}

		/// <summary>
		/// Gets Unused Tone Error limit result pass/fail flag. False if failed.
		/// </summary>
		public bool UnusedToneErrorPassed
		{ 
			get; 
			private set; 
		}

		/// <summary>
		/// Gets Unused Tone Error pofile in dB.
		/// </summary>
		public double UnusedToneErrorProfile
		{ 
			get; 
			private set; 
		}

		/// <summary>
		/// Gets Unused Tone Error pofile limit result pass/fail flag. False if failed.
		/// </summary>
		public bool UnusedToneErrorProfilePassed
		{ 
			get; 
			private set; 
		}
		#endregion
	}
}
