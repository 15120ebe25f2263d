/*
 * Enum command for BBM that maps the instrument text CW and ARB to VsgBaseBandMode.Cw and
 * VsgBaseBandMode.Arb.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
    internal class VsgBaseBandModeCommand : RemoteEnumParamCommand<VsgBaseBandMode>
    {
        internal VsgBaseBandModeCommand(IRemoteCommandBranch remoteCommandBranchParent) :
            base(remoteCommandBranchParent, "BBM")
        {
            this.AddEnumMapping("CW", VsgBaseBandMode.Cw);
            this.AddEnumMapping("ARB", VsgBaseBandMode.Arb);
        }
    }
}
