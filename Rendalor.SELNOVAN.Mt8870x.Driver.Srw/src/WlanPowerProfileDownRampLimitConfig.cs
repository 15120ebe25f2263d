/*
 * A branch named "PDR" with one upper limit, passed through to a child command built against this
 * branch.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
  public class WlanPowerProfileDownRampLimitConfig : RemoteCommandBranch
  {
    private UpperLimitCommand upperLimitCommand;
    
    internal WlanPowerProfileDownRampLimitConfig (IRemoteCommandBranch remoteCommandBranchParent) : 
                                                  base (remoteCommandBranchParent, "PDR")
    {
      upperLimitCommand = new UpperLimitCommand (this);
    }

    /// <summary>
    /// Get and set each call the child command, so the limit lives only there.
    /// </summary>
    public double UpperLimit
    {
      get
      {
        return upperLimitCommand.GetValue ();
      }

      set
      {
        upperLimitCommand.SetValue(value);
      }
    }
  }
}
