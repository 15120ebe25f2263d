/*
 * Exposes one double upper limit under an EPER branch of its parent.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
public class BtEdrDifferentialPhaseEncodingPerUpperLimitConfig : RemoteCommandBranch
{
#region Private members
	private UpperLimitCommand upperLimitCommand;
#endregion
#region Public accessors
	/// <summary>
	/// Get and set go straight to the limit command; nothing is cached in this class.
	/// </summary>
	public double UpperLimit
	{
		get{ return(this.upperLimitCommand.GetValue());		}
		set{ this.upperLimitCommand.SetValue(value);		}
	}
#endregion
	/// <summary>
	/// The command is built with this branch as parent, so its header sits under EPER.
	/// </summary>
	internal BtEdrDifferentialPhaseEncodingPerUpperLimitConfig(IRemoteCommandBranch remoteCommandBranchParent)
	: base(remoteCommandBranchParent, "EPER")
	{
		this.upperLimitCommand = new UpperLimitCommand(this);
	}

}
}
