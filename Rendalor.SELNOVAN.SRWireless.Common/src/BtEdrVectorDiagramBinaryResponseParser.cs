namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Class to parse Bluetooth EDR vector diagram data from the instrument.
	/// </summary>
	internal class BtEdrVectorDiagramBinaryResponseParser : BinaryResponseParser<float>
	{
		private BtEdrVectorDiagramBinary vectorDiagram;

		/// <summary>
		/// Initializes a new instance of the BtEdrVectorDiagramBinaryResponseParser class.
		/// </summary>
		/// <remarks>The binary data returned by the instrument takes the following format:
		/// int32	segmentIndex
		/// int32	packetIndex
		/// int32	retrieveSymbols
		/// int32	retrieveConstAfterReachingCenter
		/// int32	retrieveConstInDataDecesion
		/// int32	retrieveConstErrorVectors
		/// int32	NumberOfDataPoints
		///  float32[]   In Phase Data
		///  float32[]   Quadrature phase data
		/// </remarks>
		/// <param name="response">The array of bytes containing the data from the instrument.</param>
		internal BtEdrVectorDiagramBinaryResponseParser(byte[] response)
			: base(response)
		{
			ParseData();
		}

		/// <summary>
		/// Gets the parsed version of the data contained in the response byte array.
		/// </summary>
		public override object ParsedObject
		{
			get { return this.vectorDiagram; }
		}

		#region Private Methods

		/// <summary>
		/// Reads the vector diagram data from the response.
		/// </summary>
		/// <remarks>
		/// The binary data returned by the instrument takes the following format:
		/// int32	segmentIndex
		/// int32	packetIndex
		/// int32	retrieveSymbols
		/// int32	retrieveConstAfterReachingCenter
		/// int32	retrieveConstInDataDecesion
		/// int32	retrieveConstErrorVectors
		/// int32	NumberOfDataPoints
		///  float32[]   In Phase Data
		///  float32[]   Quadrature phase data
		/// </remarks>
		private void ParseData()
		{
			int segmentIndex = GetNextInt32();
			int packetIndex = GetNextInt32();
			// The four retrieve flags are passed through as they are and do not change how many
			// values are read.
			int retrieveSymbols = GetNextInt32();
			int retrieveConstAfterReachingCenter = GetNextInt32();
			int retrieveConstInDataDecesion = GetNextInt32();
			int retrieveConstErrorVectors = GetNextInt32();

			int numberOfPointsReceived = GetNextInt32();

			// A negative point count makes these allocations throw OverflowException.
			float[] inPhaseData = new float[numberOfPointsReceived];
			float[] quadratureData = new float[numberOfPointsReceived];

			for (int i = 0; i < numberOfPointsReceived; i++)
			{		
				// Parse in-phase and quadrature data
				inPhaseData[i] = GetNextFloat32();
				quadratureData[i] = GetNextFloat32();
			}

			this.vectorDiagram = new BtEdrVectorDiagramBinary(segmentIndex, packetIndex, retrieveSymbols, retrieveConstAfterReachingCenter, retrieveConstInDataDecesion, retrieveConstErrorVectors, numberOfPointsReceived, inPhaseData, quadratureData);
		}
		#endregion Private Methods
	}
}
