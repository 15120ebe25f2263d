using System;
using System.ComponentModel.Design.Serialization;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Type converter to parse BT EDR DEVM Per Symbol data from binary response data
	/// </summary>
	internal class BtEdrDevmPerSymbolBinaryTypeConverter : BinaryResponseTypeConverter<BtEdrDevmPerSymbolBinaryResponseParser>
	{
	}
}
