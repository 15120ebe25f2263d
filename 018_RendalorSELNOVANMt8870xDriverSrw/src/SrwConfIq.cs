namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
/// <summary>
/// The "IQ" branch. Its only child is the Inf sub-branch, which is created once and exposed
/// read-only.
/// </summary>
public class SrwConfIq : RemoteCommandBranch
{
#region Private members
	private SrwConfIqInf srwConfIqInf;
#endregion
#region Puboc accessors
	public SrwConfIqInf Inf
 	{
		get{ return(this.srwConfIqInf);	}
	}
#endregion
	internal SrwConfIq(IRemoteCommandBranch remoteCommandBranchParent)
	: base(remoteCommandBranchParent, "IQ")
	{
		this.srwConfIqInf = new SrwConfIqInf(this);
	}
}
}
