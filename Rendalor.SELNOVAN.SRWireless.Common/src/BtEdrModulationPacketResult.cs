using System.ComponentModel;

namespace Rendalor.SELNOVAN.SRWireless.Common
{
	/// <summary>
	/// Contains EDR modulation result information for each packet.
	/// </summary>
	[TypeConverter(typeof(BtEdrModulationPacketResultTypeConverter))]
	public class BtEdrModulationPacketResult : BtEdrModulationResult
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="BtEdrModulationPacketResult"/> class.
		/// </summary>
		/// <param name="values">An array of doubles containing the data for modulation result.</param>
		internal BtEdrModulationPacketResult(double[] values)
			: base(values)
		{
		}
		#endregion
	}
}
