using System;
using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Contains the BT Power Burst profile data.
	/// </summary>
	[TypeConverter(typeof(BtPowerBurstProfileBinaryTypeConverter))]
	public class BtPowerBurstProfileBinary : IndexedEnumerable<float>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BtPowerBurstProfileBinary"/> class.
		/// </summary>
		/// <param name="segmentIndex">Index of the segment.</param>
		/// <param name="packetIndex">Index of the packet.</param>
		/// <param name="startTime">The start time.</param>
		/// <param name="stopTime">The stop time.</param>
		/// <param name="numberOfPoints">The number of points.</param>
		/// <param name="indexFieldsValid">The index fields, if > 0 valid</param>
		/// <param name="zoomStartOffset">The zoom start offset.</param>
		/// <param name="zoomStopOffset">The zoom stop offset.</param>
		/// <param name="preambleIndex">Index of the preamble.</param>
		/// <param name="syncWordIndex">Index of the sync word.</param>
		/// <param name="trailerIndex">Index of the trailer.</param>
		/// <param name="packetHeaderIndex">Index of the packet header.</param>
		/// <param name="guardTimeIndex">Index of the guard time.</param>
		/// <param name="EdrSyncIndex">Index of the Edr Sync.</param>
		/// <param name="payloadHeaderIndex">Index of the payload header.</param>
		/// <param name="payloadIndex">Index of the payload.</param>
		/// <param name="crcStartIndex">Start index of the CRC.</param>
		/// <param name="crcStopIndex">Stop index of the CRC.</param>
		internal BtPowerBurstProfileBinary(int segmentIndex, int packetIndex, double startTime, double stopTime, int numberOfPoints, int indexFieldsValid, 
			int zoomStartOffset, int zoomStopOffset, int preambleIndex, int syncWordIndex, int trailerIndex, int packetHeaderIndex, 
			int guardTimeIndex, int EdrSyncIndex, int payloadHeaderIndex, int payloadIndex, int crcStartIndex, int crcStopIndex)
			: base(numberOfPoints)
		{
			// Only the header fields are set here; the base class is sized to numberOfPoints and
			// the caller fills the power values by index afterwards.
			SegmentIndex = segmentIndex;
			PacketIndex = packetIndex;
			StartTime = startTime;
			StopTime = stopTime;
			// This is an int, not a bool; the index fields below are meaningful only when it is
			// greater than zero.
			IndexFieldsValid = indexFieldsValid;
			// The zoom offsets and the packet-part indexes below are positions among the acquired
			// power values, so each should fall within 0 to numberOfPoints - 1.
			ZoomStartOffset = zoomStartOffset;
			ZoomStopOffset = zoomStopOffset;
			PreambleIndex = preambleIndex;
			SyncWordIndex = syncWordIndex;
			TrailerIndex = trailerIndex;
			PacketHeaderIndex = packetHeaderIndex;
			GuardTimeIndex = guardTimeIndex;
			// "this." is needed because the parameter has the same name as the property; without
			// it the parameter would be assigned to itself.
			this.EdrSyncIndex = EdrSyncIndex; 
			PayloadHeaderIndex = payloadHeaderIndex;
			PayloadIndex = payloadIndex;
			CrcStartIndex = crcStartIndex;
			CrcStopIndex = crcStopIndex;
		}

		/// <summary>
		/// Gets the index of the segment.
		/// </summary>
		public int SegmentIndex
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the index of the packet.
		/// </summary>
		public int PacketIndex
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the start time of the measurement window.
		/// </summary>
		public double StartTime
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the stop time of the measurement window.
		/// </summary>
		public double StopTime
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets if the data has valid index fields
		/// </summary>
		public int IndexFieldsValid
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the start index of the zoom window.
		/// </summary>
		public int ZoomStartOffset
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the stop index of the zoom window.
		/// </summary>
		public int ZoomStopOffset
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets the index amoung the acquired power values of the start of the preamble.
		/// </summary>
		public int PreambleIndex
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets the index amoung the acquired power values of the start of the sync word.
		/// </summary>
		public int SyncWordIndex
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets the index amoung the acquired power values of the start of the trailer.
		/// </summary>
		public int TrailerIndex
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets the index amoung the acquired power values of the start of the packet header.
		/// </summary>
		public int PacketHeaderIndex
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the index amoung the acquired power values of the start of the guard time.
		/// </summary>
		public int GuardTimeIndex
		{
			get;
			private set;
		}

		/// <summary>
		/// Gets the index amoung the acquired power values of the start of the EDR sync.
		/// </summary>
		public int EdrSyncIndex
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets the index amoung the acquired power values of the start of the payload header.
		/// </summary>
		public int PayloadHeaderIndex
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets the index amoung the acquired power values of the start of the payload.
		/// </summary>
		public int PayloadIndex
		{
			get;
			private set;
		}
		
		/// <summary>
		/// Gets the index amoung the acquired power values of the start of the CRC.
		/// </summary>
		public int CrcStartIndex
		{
			get;
			private set;
		}
	 	
		/// <summary>
		/// Gets the index amoung the acquired power values of the end of the CRC.
		/// </summary>
		public int CrcStopIndex
		{
			get;
			private set;
		}
	}
}
