/*
 * Sets per-table receive sequence options under a GEN branch: the start and stop segments, the
 * repetition mode and a go-to segment. Each method turns its arguments into invariant-culture
 * strings and sends them together as one multi-value setting through a string command created in
 * the constructor. The table number is always the first value sent.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
using System;
using System.Globalization;

public class VsgSequenceRxGeneral : RemoteCommandBranch
{
#region Private members
	private VsgSequenceRxStartStopSegmentCommand			rxStartStopSegmentCommand;		// SEQ:RX:GEN:SET
	private VsgSequenceRxGeneralRepetitionModeCommand		rxRepetitionModeCommand;		// SEQ:RX:GEN:RMOD
	private VsgSequenceRxGeneralGoToCommand					rxGoToCommand;					// SEQ:RX:GEN:GOT	
#endregion
#region Public methods
	/// <summary>
	/// For table 1, start 0 and stop 5 the values sent are "1","0","5"; invariant culture keeps the
	/// digits and the minus sign of negative numbers the same under any current culture.
	/// </summary>
	public void SetStartStopSegment(int tableNumber, int startSegmentNumber, int stopSegmentNumber)
	{
		String[] parameters	= new String[]{tableNumber.ToString(CultureInfo.InvariantCulture), startSegmentNumber.ToString(CultureInfo.InvariantCulture), stopSegmentNumber.ToString(CultureInfo.InvariantCulture)};
		this.rxStartStopSegmentCommand.SetValue(parameters);
	}
	/// <summary>
	/// Continuous maps to CONTINUOUS and Single to SINGLE, and the token follows the table number,
	/// so table 2 in Single mode sends "2","SINGLE".
	/// </summary>
	public void SetRepetition(int tableNumber, VsgSequenceRxGeneralRepetitionMode rxRepetition)
	{
		String repetitionModeString = String.Empty;
		switch(rxRepetition)
		{
		case VsgSequenceRxGeneralRepetitionMode.Continuous:
			repetitionModeString = "CONTINUOUS";
			break;
		case VsgSequenceRxGeneralRepetitionMode.Single:
			repetitionModeString = "SINGLE";
			break;
		default:
			repetitionModeString = "XXXX";
			break;
		}
		String[] parameters	= new String[]{tableNumber.ToString(CultureInfo.InvariantCulture), repetitionModeString};
		this.rxRepetitionModeCommand.SetValue(parameters);
	}
	/// <summary>
	/// Sends the table first and then the segment, so 3 and 7 give "3","7".
	/// </summary>
	public void SetGoTo(int tableNumber, int segmentNumber)
	{
		String[] parameters	= new String[]{tableNumber.ToString(CultureInfo.InvariantCulture), segmentNumber.ToString(CultureInfo.InvariantCulture)};
		this.rxGoToCommand.SetValue(parameters);
	}
#endregion
	/// <summary>
	/// The three string commands are created with this branch as parent, so their headers sit under
	/// GEN.
	/// </summary>
	internal VsgSequenceRxGeneral(IRemoteCommandBranch remoteCommandBranchParent)
	: base(remoteCommandBranchParent, "GEN")
	{
		this.rxStartStopSegmentCommand	= new VsgSequenceRxStartStopSegmentCommand(this);
		this.rxRepetitionModeCommand		= new VsgSequenceRxGeneralRepetitionModeCommand(this);
		this.rxGoToCommand			= new VsgSequenceRxGeneralGoToCommand(this);
	}
}

/// <summary>
/// SET: table, start segment, stop segment.
/// </summary>
internal class VsgSequenceRxStartStopSegmentCommand : RemoteValueParamCommand<string>
{
    /// <summary>
    /// Typed on string so that one call can carry all three converted numbers.
    /// </summary>
    internal VsgSequenceRxStartStopSegmentCommand(IRemoteCommandBranch remoteCommandBranchParent)
        : base(remoteCommandBranchParent, "SET")
    {
    }
}

/// <summary>
/// RMOD: table, repetition mode.
/// </summary>
internal class VsgSequenceRxGeneralRepetitionModeCommand : RemoteValueParamCommand<string>
{
    internal VsgSequenceRxGeneralRepetitionModeCommand(IRemoteCommandBranch remoteCommandBranchParent)
        : base(remoteCommandBranchParent, "RMOD")
    {
    }
}

/// <summary>
/// GOT: table, segment to go to.
/// </summary>
internal class VsgSequenceRxGeneralGoToCommand : RemoteValueParamCommand<string>
{
    internal VsgSequenceRxGeneralGoToCommand(IRemoteCommandBranch remoteCommandBranchParent)
        : base(remoteCommandBranchParent, "GOT")
    {
    }
}
}
