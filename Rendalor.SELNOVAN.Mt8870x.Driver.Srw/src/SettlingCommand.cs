/*
 * A double-valued command named "STIM" under its parent branch; everything else is inherited.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
  internal class SettlingCommand : RemoteValueParamCommand<double>
  {
    internal SettlingCommand (IRemoteCommandBranch remoteCommanBranchParent) : 
                              base (remoteCommanBranchParent, "STIM")
    {
      //NOOP
    }
  }
}
