/*
 * A boolean command named "ACP" under its parent branch; the base class supplies all reading and
 * writing of the flag.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
  internal class BtAdjacentChannelPowerSelectCommand : RemoteBoolParamCommand
  {
    internal BtAdjacentChannelPowerSelectCommand (IRemoteCommandBranch remoteCommanBranchParent) : 
                                                  base (remoteCommanBranchParent, "ACP")
    {
      //NOOP
    }
  }
}
