namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// The binary layout is the segment index, the packet index and an element count, all Int32,
	/// followed by that many float32 values.
	/// </summary>
	internal class BtEdrDevmPerSymbolBinaryResponseParser : BinaryResponseParser<float>
	{
		private BtEdrDevmPerSymbolBinary devmPerSymbol;
		
		internal BtEdrDevmPerSymbolBinaryResponseParser(byte[] response) : base(response)
		{
			this.ParseData();
		}
	
		public override object ParsedObject
		{
			get { return this.devmPerSymbol; }
		}
		
		private void ParseData()
		{
			
			int segmentIndex = this.GetNextInt32();
			int packetIndex = this.GetNextInt32();
			int dataLength = this.GetNextInt32();
			// A negative count from a corrupt response throws OverflowException here. A count of
			// zero gives an empty array.
			float[] data = new float[dataLength];
			for (int i = 0; i < dataLength; i++)
			{
				data[i] = this.GetNextFloat32();
			}
			this.devmPerSymbol = new BtEdrDevmPerSymbolBinary(segmentIndex, packetIndex, dataLength, data);
		}
	}
}
