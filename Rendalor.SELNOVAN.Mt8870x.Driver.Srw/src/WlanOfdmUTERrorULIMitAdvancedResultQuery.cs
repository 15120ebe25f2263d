using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
	/// <summary>
	/// Command implementation for building and downloading the advanced unused tone error upper limit results
	/// </summary>
	internal class WlanOfdmUTERrorULIMitAdvancedResultQuery : MeasurementResultQuery<WlanOfdmAdvancedUTERrorULIMitResult>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="WlanOfdmUTERrorULIMitAdvancedResultQuery"/> class.
		/// </summary>
		/// <param name="remoteParentBranch">The remote parent branch.</param>
		internal WlanOfdmUTERrorULIMitAdvancedResultQuery(IRemoteCommandBranch remoteParentBranch)
			: base(remoteParentBranch, "UTER:ULIM", "UTERror ULIMit")
		{
		}
	}
}
