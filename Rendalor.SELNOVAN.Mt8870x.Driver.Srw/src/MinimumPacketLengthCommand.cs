/*
 * A command carrying a double value, named "MLEN" under its parent branch, with all behavior
 * inherited.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
  internal class MinimumPacketLengthCommand : RemoteValueParamCommand<double>
  {
    internal MinimumPacketLengthCommand (IRemoteCommandBranch remoteCommanBranchParent) :
                                  base (remoteCommanBranchParent, "MLEN")
    {
      //NOOP
    }
  }
}
