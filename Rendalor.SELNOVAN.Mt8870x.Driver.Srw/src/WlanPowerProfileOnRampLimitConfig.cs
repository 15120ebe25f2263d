namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
  /// <summary>
  /// Upper limit branch on the "POR" node; reads and writes go straight to the instrument each
  /// time.
  /// </summary>
  public class WlanPowerProfileOnRampLimitConfig : RemoteCommandBranch
  {
    private UpperLimitCommand upperLimitCommand;
    
    internal WlanPowerProfileOnRampLimitConfig (IRemoteCommandBranch remoteCommandBranchParent) : 
                                                  base (remoteCommandBranchParent, "POR")
    {
      upperLimitCommand = new UpperLimitCommand (this);
    }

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
