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

/// <summary>
/// IQ:INF: writes the capture information of a segment whose IQ data is loaded from a file: segment index, status,
/// offset, width, offset and width with settling, and (when the application supports it) the sampling rate.
/// </summary>
public class SrwConfIqInf : RemoteValueParamCommand<int>
{
	internal SrwConfIqInf(IRemoteCommandBranch remoteCommandBranchParent)
	: base(remoteCommandBranchParent, "INF")
	{
	}

	public void Write(params int[] values)
	{
		this.SetValue(values);
	}
}
}
