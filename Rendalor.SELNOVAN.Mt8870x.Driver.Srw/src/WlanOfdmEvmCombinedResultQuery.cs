using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
	/// <summary>
	/// Command implementation for building and downloading the combined EVM result results
	/// </summary>
	internal class WlanOfdmEvmCombinedResultQuery : MeasurementResultQuery<WlanOfdmEvmCombinedResult>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="WlanOfdmEvmCombinedResultQuery"/> class.
		/// </summary>
		/// <param name="remoteParentBranch">The remote parent branch.</param>
		internal WlanOfdmEvmCombinedResultQuery(IRemoteCommandBranch remoteParentBranch)
			: base(remoteParentBranch, "EVM:COMB", "Combined EVM")
		{
		}
	}
}
