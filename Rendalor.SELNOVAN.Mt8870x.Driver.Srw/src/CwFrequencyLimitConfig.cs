/*
 * Exposes one double limit under a FREQ branch, forwarding each read and write of Limit to a limit
 * command built in the constructor.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
public class CwFrequencyLimitConfig : RemoteCommandBranch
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
	internal CwFrequencyLimitConfig(IRemoteCommandBranch remoteCommandBranchParent)
	: base (remoteCommandBranchParent, "FREQ")
	{
		this.limitCommand		= new LimitCommand(this);
	}
}
}
