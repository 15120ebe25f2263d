/*
 * A branch named "CCFT" holding one upper-limit command, created in the constructor with this
 * branch as its parent.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
  public class WlanDsssChipClockFrequencyToleranceConfig : RemoteCommandBranch
  {
    private UpperLimitCommand upperLimitCommand;
    
    internal WlanDsssChipClockFrequencyToleranceConfig (IRemoteCommandBranch remoteCommandBranchParent) :
                                                        base (remoteCommandBranchParent, "CCFT")
    {
      upperLimitCommand = new UpperLimitCommand (this);
    }

    /// <summary>
    /// Each get or set delegates to that command; this class keeps no copy of the limit.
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
