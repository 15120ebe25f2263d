/*
 * A branch named "DSSS" that owns an equalizer configuration, built once with this branch as its
 * parent so that it nests underneath.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
  public class WlanDsssConfig : RemoteCommandBranch
  {
    private WlanEqualizerConfig wlanEqualizerConfig;
    
    internal WlanDsssConfig (IRemoteCommandBranch remoteCommandBranchParent) : 
                             base (remoteCommandBranchParent, "DSSS")
    {
      wlanEqualizerConfig = new WlanEqualizerConfig (this);
    }

    /// <summary>
    /// Always returns the instance built in the constructor.
    /// </summary>
    public WlanEqualizerConfig Equalizer
    {
      get
      {
        return wlanEqualizerConfig;
      }
    }
  }
}
