/*
 * A branch named "TCFL" exposing an upper limit through a child command created with this branch
 * as its parent.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
  public class WlanCenterFrequencyLeakageConfig : RemoteCommandBranch
  {
    private UpperLimitCommand upperLimitCommand;
    
    internal WlanCenterFrequencyLeakageConfig (IRemoteCommandBranch remoteCommandBranchParent) :
                                               base (remoteCommandBranchParent, "TCFL")
    {
      upperLimitCommand = new UpperLimitCommand (this);
    }

    /// <summary>
    /// Reads and writes go to the command on each access; no value is stored in this class.
    /// </summary>
    public double UpperLimit
    {
      get
      {
        return upperLimitCommand.GetValue();
      }

      set
      {
        upperLimitCommand.SetValue (value);
      }
    }
  }
}
