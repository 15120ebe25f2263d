using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
	/// <summary>
	/// Remote command interface group for RU result queries
	/// </summary>
	public class WlanOfdmRUQueryGroup : RemoteCommandBranch
	{
		private WlanOfdmEvmSymbolRUResultQuery ofdmEvmSymbolRUResultQuery = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="WlanOfdmRUQueryGroup"/> class.
		/// </summary>
		/// <param name="remoteCommandBranchParent">The remote command branch parent.</param>
		internal WlanOfdmRUQueryGroup(IRemoteCommandBranch remoteCommandBranchParent)
			: base(remoteCommandBranchParent, "RU")
		{
			// The query object is built once here and shared by both overloads, so every call goes
			// through this branch with its "RU" node.
			this.ofdmEvmSymbolRUResultQuery = new WlanOfdmEvmSymbolRUResultQuery(this);
		}

		/// <summary>
		/// Gets the ofdm EVM vs symbol vs RU result numeric.
		/// </summary>
		/// <param name="segmentIndex">Index of the segment.</param>
		/// <param name="ruIndex">Index of the ru.</param>
		/// <param name="extensionCode">The extension code.</param>
		/// <returns></returns>
		public WlanOfdmEvmVsSymbolRUResult EvmVsSymbolVsRUNumeric(int segmentIndex, int ruIndex, int extensionCode)
		{
			// This overload sends no packet index; the query decides how the segment, RU and
			// extension code are laid out in the command.
			return this.ofdmEvmSymbolRUResultQuery.Query(segmentIndex, ruIndex, extensionCode);
		}

		/// <summary>
		/// Gets the ofdm EVM vs symbol vs RU result numeric.
		/// </summary>
		/// <param name="segmentIndex">Index of the segment.</param>
		/// <param name="packetIndex">Index of the packet.</param>
		/// <param name="ruIndex">Index of the ru.</param>
		/// <param name="extensionCode">The extension code.</param>
		/// <returns></returns>
		public WlanOfdmEvmVsSymbolRUResult EvmVsSymbolVsRUNumeric(int segmentIndex, int packetIndex, int ruIndex, int extensionCode)
		{
			// Argument order is segment, packet, RU, then extension code. Swapping the integers
			// still compiles but asks for a different result.
			return this.ofdmEvmSymbolRUResultQuery.Query(segmentIndex, packetIndex, ruIndex, extensionCode);
		}

	}

	internal class WlanOfdmEvmSymbolRUResultQuery : MeasurementResultQuery<WlanOfdmEvmVsSymbolRUResult>
	{
		internal WlanOfdmEvmSymbolRUResultQuery(IRemoteCommandBranch remoteParentBranch)
			: base(remoteParentBranch, "SYMB", "EVM v Symbol v RU") { }
	}
}
