
namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Contains Bluetooth LE modulation results.
	/// </summary>
	public class BleModulationResult
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="BleModulationResult"/> class.
		/// </summary>
		/// <param name="values">An array of doubles containing the data for modulation result.</param>
		internal BleModulationResult(double[] values)
		{
			
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the index of the segment where the packet was measured
		/// </summary>
		public int SegmentIndex
		{
			get;
			protected set;
		}

		/// <summary>
		/// Gets the packet number of the measured packet that produced the failing result. If 
		/// none of the measured packets fail, then this value is presented as 0. If there is 
		/// more than one packet with a failing result, the packet corresponding to the worst case 
		/// over all failing results will be presented.
		/// </summary>
		public int PacketIndex
		{
			get;
			protected set;
		}
		
		/// <summary>
		/// Gets the BLE modulation extension. Bit 0 is used to determine is the limit checks 
		/// were detected, 1 if pass off, 0 if the checks were not done.
		/// </summary>
		public int ExtensionCode
		{
			get;
			protected set;
		}

		/// <summary>
		/// Gets the average delta F2 across all FO significance symbols in a packet
		/// </summary>
		public double DeltaF2Average 
		{ 
			get; 
			protected set; 
		}

		/// <summary>
		/// Gets the maximum delta F2 across all measured SO significance symbols, and all packets
		/// </summary>
		public double DeltaF2Max 
		{ 
			get; 
			protected set; 
		}

		/// <summary>
		/// Gets the average delta1 across all measured symbols and packets
		/// </summary>
		public double DeltaF1Average 
		{ 
			get; 
			protected set; 
		}

		/// <summary>
		/// Gets the maximum delta1 across all measured symbols and packets
		/// </summary>
		public double DeltaF1Max 
		{ 
			get; 
			protected set; 
		}

		/// <summary>
		/// Gets the computed value of the average across all packet difference between average
		/// delta f2 and maximum delta F1
		/// </summary>
		public double DeltaF2DeltaF1Average 
		{ 
			get; 
			protected set;
		}

		/// <summary>
		/// Gets the percent of all deltaF2maximum measurements over all packets that are greater
		///than 115 kHz
		/// </summary>
		public double PctDeltaF2DeltaMaxGt115kHz 
		{ 
			get; 
			protected set; 
		}

		/// <summary>
		/// Gets the percentage of all symbols in all packets that have delta f2 maximum values
		/// less than 115 kHz.
		/// </summary>
		public double PctDeltaF2DeltaMaxGt115kHzOverAllPackets 
		{ 
			get; 
			protected set; 
		}

		/// <summary>
		/// Gets the lower limit pass/fail indicator of Delta F1 Average
		/// </summary>
		public bool DeltaF1AverageLowerLimitPass 
		{ 
			get; 
			protected set; 
		}

		/// <summary>
		/// Gets the upper limit pass/fail indicator of Delta F1 Average
		/// </summary>
		public bool DeltaF1AverageUpperLimitPass 
		{ 
			get; 
			protected set; 
		}

		/// <summary>
		/// Gets the pass/fail indicator of the delta F2 average limit.
		/// </summary>
		public bool DeltaF2DeltaF1AverageLimitPass 
		{ 
			get; 
			protected set; 
		}

		/// <summary>
		/// Gets the pass/fail indicator of the Maximum Test Criteria (Confined to packet)
		/// </summary>
		public bool PctDeltaF2MaxGt115kHzLimitPass 
		{ 
			get; 
			protected set; 
		}

		/// <summary>
		/// Gets the pass/fail indicator of the Maximum Test Criteria (For all packets)
		/// </summary>
		public bool PctDeltaF2MaxGt115kHzLimitPassOverAllPackets 
		{ 
			get; 
			protected set; 
		}

		/// <summary>
		/// Gets the packet number that produced the maximum delta F2 value for a packet
		/// </summary>
		public int DeltaF2MaxPacketNumber 
		{ 
			get; 
			protected set; 
		}

		/// <summary>
		/// Gets the packet number that produced the maximum delta F1 value for a packet
		/// </summary>
		public int DeltaF1MaxPacketNumber 
		{ 
			get; 
			protected set; 
		}

		/// <summary>
		/// Gets the packet number that produced the delta F2 average value
		/// </summary>
		public int DeltaF2DeltaF1AveragePacketNumber 
		{ 
			get; 
			protected set; 
		}

		/// <summary>
		/// Gets the packet number that produced the maximum test criteria 
		/// (Individual packet test confined to the packet)
		/// </summary>
		public int PctDeltaF2MaxGt115kHzPacketNumber 
		{ 
			get; 
			protected set; 
		}
		#endregion
	}
}
