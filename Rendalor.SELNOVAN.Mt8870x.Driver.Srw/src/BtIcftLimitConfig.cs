/*
 * Exposes a single double limit under an ICFT branch; the Limit property forwards each read and
 * write to a limit command built in the constructor.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
public class BtIcftLimitConfig : RemoteCommandBranch
{
#region Private members
	private LimitCommand limitCommand;
#endregion
#region Public accessors
	public double Limit
	{
		get{ return(this.limitCommand.GetValue());	}
		set{ this.limitCommand.SetValue(value);		}
	}
#endregion
	internal BtIcftLimitConfig(IRemoteCommandBranch remoteCommandBranchParent)
	: base (remoteCommandBranchParent, "ICFT")
	{
		this.limitCommand		= new LimitCommand(this);
	}
}
}
