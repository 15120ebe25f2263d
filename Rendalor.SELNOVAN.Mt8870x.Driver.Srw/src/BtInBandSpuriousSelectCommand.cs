/*
 * A boolean command named "IBSP" under its parent branch, with no behavior beyond what the base
 * provides.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
  internal class BtInBandSpuriousSelectCommand : RemoteBoolParamCommand
  {
    internal BtInBandSpuriousSelectCommand (IRemoteCommandBranch remoteCommanBranchParent) : 
                                         base (remoteCommanBranchParent, "IBSP")

    {
      //NOOP
    }
  }
}
