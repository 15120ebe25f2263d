/*
 * A branch named "PSD" exposing an upper limit through a child command parented to this branch.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
  public class WlanPowerSpectralDensityConfig : RemoteCommandBranch
  {
    private UpperLimitCommand upperLimitCommand;

    internal WlanPowerSpectralDensityConfig (IRemoteCommandBranch remoteCommandBranchParent) : 
                                             base (remoteCommandBranchParent, "PSD")
    {
      upperLimitCommand = new UpperLimitCommand (this);
    }

    /// <summary>
    /// No local copy is kept; each access delegates to the command.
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
