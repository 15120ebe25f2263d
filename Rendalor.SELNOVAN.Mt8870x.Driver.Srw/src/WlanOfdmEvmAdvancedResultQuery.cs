using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
	/// <summary>
	/// Command implementation for building and downloading the advanced EVM result results
	/// </summary>
	internal class WlanOfdmEvmAdvancedResultQuery : MeasurementResultQuery<WlanOfdmAdvancedEvmResult>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="WlanOfdmEvmAdvancedResultQuery"/> class.
		/// </summary>
		/// <param name="remoteParentBranch">The remote parent branch.</param>
		internal WlanOfdmEvmAdvancedResultQuery(IRemoteCommandBranch remoteParentBranch)
			: base(remoteParentBranch, "AEVM", "Advanced EVM")
		{
		}
	}
}
