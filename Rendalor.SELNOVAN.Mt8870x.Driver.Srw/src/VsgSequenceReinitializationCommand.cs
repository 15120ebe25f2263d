/*
 * A boolean command named "REIN" that also exposes its flag as the Enabled property.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
  internal class VsgSequenceReinitializationCommand : RemoteBoolParamCommand
  {
    internal VsgSequenceReinitializationCommand (IRemoteCommandBranch remoteCommanBranchParent) :
																				 base (remoteCommanBranchParent, "REIN")
    {
      //NOOP
    }

    /// <summary>
    /// Each get and set calls the base value methods, so nothing is cached here.
    /// </summary>
    public bool Enabled
    {
      get
      {
        return base.GetValue ();
      }

      set
      {
        base.SetValue (value);
      }
    }
  }
}
