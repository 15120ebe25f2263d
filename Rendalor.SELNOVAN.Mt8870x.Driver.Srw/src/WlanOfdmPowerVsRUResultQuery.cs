using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
	/// <summary>
	/// Command implementation for downloading the power v RU result
	/// </summary>
	internal class WlanOfdmPowerVsRUResultQuery : MeasurementResultQuery<WlanOfdmPowerRUResult>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="WlanOfdmPowerVsRUResultQuery"/> class.
		/// </summary>
		/// <param name="remoteParentBranch">The remote parent branch.</param>
		internal WlanOfdmPowerVsRUResultQuery(IRemoteCommandBranch remoteParentBranch)
			: base(remoteParentBranch, "RU", "Power v RU")
		{
		}
	}
}
