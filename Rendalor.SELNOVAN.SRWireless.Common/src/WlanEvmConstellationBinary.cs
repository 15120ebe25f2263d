using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	[TypeConverter(typeof(WlanEvmConstellationBinaryTypeConverter))]
	public class WlanEvmConstellationBinary
	{
		internal WlanEvmConstellationBinary(int segmentIndex, int packetIndex, int numberOfPoints, float[] iData, float[] qData, int pilotIndex)
		{
			this.SegmentIndex = segmentIndex;
			this.PacketIndex = packetIndex;
			// NumberOfPoints is stored as given and is not compared with the lengths of the
			// arrays.
			NumberOfPoints = numberOfPoints;
			IData = iData;
			QData = qData;
			PilotIndex = pilotIndex;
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

		public int NumberOfPoints
		{
			get;
			private set;
		}
		public float[] IData
		{
			get;
			private set;
		}

		public float[] QData
		{
			get;
			private set;
		}

		public int PilotIndex
		{
			get;
			private set;
		}
	}
}
