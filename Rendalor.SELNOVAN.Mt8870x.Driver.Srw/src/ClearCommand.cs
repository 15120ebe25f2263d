/*
 * An execute command named "CLE" under its parent branch; it adds nothing to its base class.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
  internal class ClearCommand : RemoteExecuteCommand
  {
    internal ClearCommand (IRemoteCommandBranch remoteCommandParentBranch) : 
                                                base (remoteCommandParentBranch, "CLE")
    {
      //NOOP
    }
  }
}
