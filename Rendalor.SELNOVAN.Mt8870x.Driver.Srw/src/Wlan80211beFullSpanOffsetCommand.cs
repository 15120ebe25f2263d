/*
 * A double-valued command whose name "SPEC:FSOF" spans two levels, passed to the base as one
 * string.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
  internal class Wlan80211beFullSpanOffsetCommand : RemoteValueParamCommand<double>
  {
    internal Wlan80211beFullSpanOffsetCommand (IRemoteCommandBranch remoteCommanBranchParent) :
                                               base (remoteCommanBranchParent, "SPEC:FSOF")
    {
      //NOOP
    }
  }
}
