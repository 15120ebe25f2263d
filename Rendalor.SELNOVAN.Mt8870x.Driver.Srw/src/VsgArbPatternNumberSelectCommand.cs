using Rendalor.SELNOVAN.SRWireless.Common;

namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
	/// <summary>
	/// Remote command for selecting the VSG arb pattern
	/// Command :
	///     PATT:SEL
	/// </summary>
    internal class VsgArbPatternNumberSelectCommand : RemoteValueParamCommand<string>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VsgArbPatternNumberSelectCommand" /> class.
        /// </summary>
        /// <param name="remoteCommanBranchParent">The remote comman branch parent.</param>
		internal VsgArbPatternNumberSelectCommand(IRemoteCommandBranch remoteCommanBranchParent)
			: base(remoteCommanBranchParent, "PATT:SEL")
        {

		}		
	}
}
