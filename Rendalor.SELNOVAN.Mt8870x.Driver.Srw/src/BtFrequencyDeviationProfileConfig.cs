/*
 * Exposes the frequency deviation profile's point count as an int property, forwarding reads and
 * writes to a POIN command that is created under this class's DEV branch.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
/// <summary>
/// Holds the integer point count for the frequency deviation profile under the "DEV" branch.
/// </summary>
public class BtFrequencyDeviationProfileConfig : RemoteCommandBranch
{
#region Private members
	private BtFdNumberOfPointsCommand btFdNumberOfPointsCommand;
#endregion
#region Public accessors
	/// <summary>
	/// Nothing is stored here, and each get or set is passed on to the command object.
	/// </summary>
	public int NumberOfPoints
	{
		get{ return(this.btFdNumberOfPointsCommand.GetValue());		}
		set{ this.btFdNumberOfPointsCommand.SetValue(value);		}
	}
#endregion
	internal BtFrequencyDeviationProfileConfig(IRemoteCommandBranch remoteCommandBranchParent)
	: base (remoteCommandBranchParent, "DEV")
	{
		// The accessor uses this field without a null check, so it must be created here.
		this.btFdNumberOfPointsCommand = new BtFdNumberOfPointsCommand(this);
	}
}

internal class BtFdNumberOfPointsCommand : RemoteValueParamCommand<int>
{
	internal BtFdNumberOfPointsCommand(IRemoteCommandBranch remoteCommandBranchParent)
	: base(remoteCommandBranchParent, "POIN") {}
}
}
