/*
 * Declares the fields of a Bluetooth modulation result with protected setters so that a derived
 * class can fill them. Its own constructor reads nothing from the array it receives, so every
 * field keeps its default of zero or false until a derived constructor assigns it.
 * BtModulationSummaryResult chains to this constructor and then fills all the fields itself.
 */
namespace Rendalor.SELNOVAN.SRWireless.Common
{
	public class BtModulationResult
	{
		/// <summary>
		/// The array is accepted but not read here; a derived constructor must do all of the
		/// parsing after this returns.
		/// </summary>
		internal BtModulationResult(double[] values)
		{
		}

		public int SegmentIndex
		{
			get;
			protected set;
		}

		public int PacketIndex
		{
			get;
			protected set;
		}

		public int ExtensionCode
		{
			get;
			protected set;
		}

		public double DeltaF2Average
		{
			get;
			protected set;
		}

		public double DeltaF2Max
		{
			get;
			protected set;
		}

		public double DeltaF1Average
		{
			get;
			protected set;
		}

		public double DeltaF1Max
		{
			get;
			protected set;
		}

		public double DeltaF2DeltaF1Average
		{
			get;
			protected set;
		}

		public double PctDeltaF2DeltaMaxGt115kHz
		{
			get;
			protected set;
		}

		public double PctDeltaF2DeltaMaxGt115kHzOverAllPackets
		{
			get;
			protected set;
		}

		public bool DeltaF1AverageLowerLimitPass
		{
			get;
			protected set;
		}

		public bool DeltaF1AverageUpperLimitPass
		{
			get;
			protected set;
		}

		public bool DeltaF2DeltaF1AverageLimitPass
		{
			get;
			protected set;
		}

		public bool PctDeltaF2MaxGt115kHzLimitPass
		{
			get;
			protected set;
		}

		public bool PctDeltaF2MaxGt115kHzOverAllPacketsLimitPass
		{
			get;
			protected set;
		}

		/// <summary>
		/// Each packet number field holds an int truncated from the double in the source array.
		/// </summary>
		public int DeltaF2MaxPacketNumber
		{
			get;
			protected set;
		}

		public int DeltaF1MaxPacketNumber
		{
			get;
			protected set;
		}

		public int DeltaF2DeltaF1AveragePacketNumber
		{
			get;
			protected set;
		}

		public int PctDeltaF2MaxGt115kHzPacketNumber
		{
			get;
			protected set;
		}
	}
}
