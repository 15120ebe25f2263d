using System;
using System.Collections.Generic;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Class to parse a Bluetooth power burst profile.
	/// </summary>
	internal class BtPowerBurstProfileBinaryResponseParser : BinaryResponseParser<float>
	{
		private BtPowerBurstProfileBinary btPowerBurstProfile;

		/// <summary>
		/// Initializes a new instance of the BtPowerBurstProfileBinaryResponseParser class.
		/// </summary>
		/// <remarks>The binary data returned by the instrument takes the following format:
		/// Int32		Segment Index
		/// Int32		Packet Index (can be 0, for all packets)
		/// float32		Start Time
		/// float32		Stop Time
		/// Int32		Number of points acquired
		/// following are the values for the power points		
		/// Int32		Index Fields Valid (>0 if valid)
		/// int32		Zoom Start Offset
		/// int32		Zoom Stop Offset
		/// int32		Pre amble index
		/// int32		Sync word index
		/// int32		Trailer index
		/// int32		Packet Header Index
		/// int32		Guard Time Index
		/// int32		EDR Sync Index
		/// int32		Payload Header Index
		/// int32		Payload Index
		/// int32		CRC Start Index
		/// int32		CRC Stop Index
		/// </remarks>
		/// <param name="response">The array of bytes containing the data from the instrument.</param>
		internal BtPowerBurstProfileBinaryResponseParser(byte[] response)
			: base(response)
		{
			InitializeProfile();
		}

		/// <summary>
		/// Gets the parsed version of the data contained in the response byte array.
		/// </summary>
		public override object ParsedObject
		{
			get { return this.btPowerBurstProfile; }
		}

		#region Private Methods

		/// <summary>
		/// Initializes the BT power burst profile information from the response.
		/// </summary>
		/// <remarks>
		/// The binary data returned by the instrument takes the following format:
		/// Int32		Segment Index
		/// Int32		Packet Index (can be 0, for all packets)
		/// float32		Start Time
		/// float32		Stop Time
		/// Int32		Number of points acquired
		/// following are the values for the power points		
		/// Int32		Index Fields Valid (>0 if valid)
		/// int32		Zoom Start Offset
		/// int32		Zoom Stop Offset
		/// int32		Pre amble index
		/// int32		Sync word index
		/// int32		Trailer index
		/// int32		Packet Header Index
		/// int32		Guard Time Index
		/// int32		EDR Sync Index
		/// int32		Payload Header Index
		/// int32		Payload Index
		/// int32		CRC Start Index
		/// int32		CRC Stop Index
		/// </remarks>
		private void InitializeProfile()
		{
			int segmentIndex = GetNextInt32(); 
			int packetIndex = GetNextInt32(); 
			// The time fields arrive as float32 and are widened to double.
			double startTime = GetNextFloat32();
			double stopTime = GetNextFloat32();
			
			// No check is made on this count. A value larger than the data that is actually
			// present causes reads past the end.
			int numberOfPoints = GetNextInt32();

			// The points must be read before the trailing index fields, because they sit between
			// the point count and those fields in the stream. They are buffered here because the
			// profile object is created only after the trailer has been read.
			List<float> profile = new List<float>();
			for (int i = 0; i < numberOfPoints; i++)
			{
				profile.Add(GetNextFloat32());
			}

			int indexFieldsValid = GetNextInt32(); 
			int zoomStartOffset = GetNextInt32(); 
			int zoomStopOffset = GetNextInt32(); 
			int preambleIndex = GetNextInt32(); 
			int syncWordIndex = GetNextInt32(); 
			int trailerIndex = GetNextInt32(); 
			int packetHeaderIndex = GetNextInt32(); 
			int guardTimeIndex = GetNextInt32(); 
			int EdrSyncIndex = GetNextInt32(); 
			int payloadHeaderIndex = GetNextInt32(); 
			int payloadIndex = GetNextInt32(); 
			int crcStartIndex = GetNextInt32(); 
			int crcStopIndex = GetNextInt32(); 

			this.btPowerBurstProfile = new BtPowerBurstProfileBinary(segmentIndex, packetIndex, startTime, stopTime, 
				numberOfPoints, indexFieldsValid, zoomStartOffset, zoomStopOffset, preambleIndex, syncWordIndex, trailerIndex, 
				packetHeaderIndex, guardTimeIndex, EdrSyncIndex, payloadHeaderIndex, payloadIndex, crcStartIndex, 
				crcStopIndex);

			// This copy relies on the base class having been sized to numberOfPoints by the
			// constructor.
			for (int i = 0; i < numberOfPoints; i++)
			{
				this.btPowerBurstProfile[i] = profile[i];
			}
		}
		#endregion Private Methods
	}
}
