using System;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	internal class IqDataBinaryResponseParser : BinaryResponseParser<float>
	{
		private IqDataBinary iqData;
		internal IqDataBinaryResponseParser(byte[] response) : base(response)
		{
			this.ParseData();
		}

		public override Object ParsedObject
		{
			get
			{
				return iqData;
			}
		}

		private void ParseData()
		{
			int NoOfPoints = this.GetNextInt32();
			var iData = new float[NoOfPoints];
			var qData = new float[NoOfPoints];
			// A count of zero gives empty arrays; a negative count makes the array allocation
			// throw.
			for (int i = 0; i < NoOfPoints; i++)
			{
				iData[i] = this.GetNextFloat32();
				qData[i] = this.GetNextFloat32();
			}
			iqData = new IqDataBinary(NoOfPoints, iData, qData);
		}
	}
}
