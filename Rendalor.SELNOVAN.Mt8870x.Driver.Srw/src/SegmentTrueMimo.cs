/*
 * A branch named "TMIM" exposing one setting, an IP address, whose reads and writes go straight
 * through a child command created with this branch as its parent.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
  public class SegmentTrueMimo : RemoteCommandBranch
  {
    private TrueMimoIpAddressCommand ipAddressCommand;

    internal SegmentTrueMimo (IRemoteCommandBranch remoteCommandBranchParent) :
                              base (remoteCommandBranchParent, "TMIM")
    {
      ipAddressCommand = new TrueMimoIpAddressCommand (this);
    }

    public string IpAddress
    {
      get
      {
        return ipAddressCommand.GetValue();
      }

      set
      {
        ipAddressCommand.SetValue (value);
      }
    }
  }
}
