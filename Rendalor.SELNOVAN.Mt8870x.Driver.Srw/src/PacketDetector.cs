/*
 * Groups two double thresholds under a PDET branch: the minimum gap between packets and the
 * minimum packet length. Each property forwards to its own command.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
public class PacketDetector : RemoteCommandBranch
{
#region Private members
	private MinimumInterPacketGapCommand	minInterPacketGapCommand;
	private MinimumPacketLengthCommand		minPacketLengthCommand;
#endregion
#region Public accessors
	public double MinimumInterPacketGap
	{
		get{ return(this.minInterPacketGapCommand.GetValue());	}
		set{ this.minInterPacketGapCommand.SetValue(value);		}
	}
	public double MinimumPacketLength
	{
		get{ return(this.minPacketLengthCommand.GetValue());	}
		set{ this.minPacketLengthCommand.SetValue(value);		}
	}
#endregion
	/// <summary>
	/// Both commands are built here with this branch as parent, so their headers sit under PDET;
	/// neither property keeps a local copy.
	/// </summary>
	internal PacketDetector(IRemoteCommandBranch remoteCommandBranchParent)
	: base(remoteCommandBranchParent, "PDET")
	{
		this.minInterPacketGapCommand	= new MinimumInterPacketGapCommand(this);
		this.minPacketLengthCommand		= new MinimumPacketLengthCommand(this);
	}
}
}
