/*
 * An integer-valued command named "REM" under its parent branch, adding nothing to its base.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
  internal class RemoveCommand : RemoteValueParamCommand<int>
  {
    internal RemoveCommand (IRemoteCommandBranch remoteCommanBranchParent) : 
                              base (remoteCommanBranchParent, "REM")
    {
      //NOOP
    }
  }
}
