/*
 * A double-valued "CONV" command that uses the inherited value formatting and parsing unchanged.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class WlanDsssConvergenceCommand : RemoteValueParamCommand<double>
    {
        internal WlanDsssConvergenceCommand(IRemoteCommandBranch remoteCommanBranchParent)
            : base(remoteCommanBranchParent, "CONV")
        {}
    }
}
