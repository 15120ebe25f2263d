/*
 * Groups the sequence commands under the SEQ header: two child branches for receive and waveform
 * settings, a status query, execute and cancel actions, list restart, reinitialization, and the
 * combination pattern with its synchronization mode. Every operation hands straight to one child
 * created in the constructor with this branch as parent, so this class stores no state of its own.
 * Execute and Cancel have overloads that all fold down to one method taking a flag, which chooses
 * a synchronous or an asynchronous send.
 */
namespace Rendalor.SELNOVAN.Mt8870x.Driver.Srw
{
using System;

public class VsgSequence : RemoteCommandBranch
{
#region Private members
	private VsgSequenceRx									sequenceRx;						// SEQ:RX:xxx	
	private VsgSequenceWaveform								sequenceWaveform;				// SEQ:WAV:xxx
	private VsgSequenceStatusQuery							sequenceStatus;					// SEQ:STAT
	private VsgSequenceExecuteCommand						sequenceExecute;				// SEQ:EXEC
	private VsgSequenceCancelCommand						sequenceCancel;					// SEQ:CANC
	private VsgSequenceRestartListCommand					sequenceRestartList;			// SEQ:RLIS
	private VsgSequenceReinitializationCommand				sequenceReinitialization;		// SEQ:REIN
	private VsgSequenceCombinationPatternCommand			sequenceCombinationPattern;		// SEQ:CPAT
	private VsgSequenceCombinationPatternSynchronizeCommand	sequenceCombinationPatternSynchronize;	// SEQ:CPSY
#endregion
#region Public accessors
	public VsgSequenceWaveform Waveform
	{
		get{ return(this.sequenceWaveform);	}
	}
	public VsgSequenceRx Rx
	{
		get{ return(this.sequenceRx);	}
	}
	/// <summary>
	/// True only when the query returns exactly 1; 0 and any other number, such as 2, read as
	/// false. Query is called again on each read, and nothing is cached.
	/// </summary>
	public bool Status
	{
		get{ Int32 queryResult = this.sequenceStatus.Query();	return(queryResult == 1);	}
	}
	public bool Reinitialization
	{
		get{ return(this.sequenceReinitialization.GetValue());	}
		set{ this.sequenceReinitialization.SetValue(value);		}
	}
	public VsgSequenceCombinationPatternSynchronize CombinationPatternSynchronize
	{
		get{ return(this.sequenceCombinationPatternSynchronize.GetValue());		}
		set{ this.sequenceCombinationPatternSynchronize.SetValue(value);		}
	}
#endregion
#region Public methods
 	/// <summary>
 	/// Shortcut for Normal mode sent synchronously; all four Execute overloads end in the
 	/// two-argument form.
 	/// </summary>
 	public void Execute()
	{
		this.Execute(VsgSequenceExecuteMode.Normal);
	}
	public void Execute(bool sendAsynchronously)
	{
		this.Execute(VsgSequenceExecuteMode.Normal, sendAsynchronously);
	}
	public void Execute(VsgSequenceExecuteMode mode)
	{
		this.Execute(mode, false);
	}
	/// <summary>
	/// The flag picks SetValueAsync over SetValue; the mode is the value written to the execute
	/// command.
	/// </summary>
	public void Execute(VsgSequenceExecuteMode mode, bool sendAsynchronously)
	{
		if(sendAsynchronously == true)
		{
			this.sequenceExecute.SetValueAsync(mode);
		}
		else
		{
			this.sequenceExecute.SetValue(mode);
		}
	}
	public void Cancel()
	{
		this.Cancel(false);
	}
	/// <summary>
	/// Makes the same choice for cancel, between ExecuteAsynch and Execute; Cancel() passes false.
	/// </summary>
	public void Cancel(bool sendAsynchronously)
	{
		if(sendAsynchronously == true)
		{
			this.sequenceCancel.ExecuteAsynch();
		}
		else
		{
			this.sequenceCancel.Execute();
		}
	}
	/// <summary>
	/// Builds the count-prefixed array, so a count of 3 with order {2,0,1} sends {3,2,0,1}. The
	/// order array must hold at least sequenceTableCount entries or the copy throws; extra entries
	/// are dropped, and a negative count throws when the array is allocated.
	/// </summary>
	public void SetCombinationPattern(int sequenceTableCount, int[] sequenceTableOrder)
	{
		int[] parameters = new Int32[sequenceTableCount+1];
		parameters[0] = sequenceTableCount;
		for(int i=0; i<sequenceTableCount; i++)
		{
			parameters[i+1] = sequenceTableOrder[i];
		}
		this.sequenceCombinationPattern.SetValue(parameters);
	}
	/// <summary>
	/// Synchronous only; there is no asynchronous overload for restarting the list.
	/// </summary>
	public void RestartList()
	{
		this.sequenceRestartList.Execute();
	}
#endregion
	/// <summary>
	/// All nine child commands and branches are created here with this branch as parent, which
	/// gives them the SEQ prefix.
	/// </summary>
	internal VsgSequence(IRemoteCommandBranch remoteCommandBranchParent)
	: base(remoteCommandBranchParent, "SEQ")
	{
		this.sequenceRx				= new VsgSequenceRx(this);
		this.sequenceWaveform		= new VsgSequenceWaveform(this);
		this.sequenceStatus			= new VsgSequenceStatusQuery(this);
		this.sequenceExecute		= new VsgSequenceExecuteCommand(this);
		this.sequenceCancel			= new VsgSequenceCancelCommand(this);
		this.sequenceRestartList	= new VsgSequenceRestartListCommand(this);
		this.sequenceReinitialization		= new VsgSequenceReinitializationCommand(this);
		this.sequenceCombinationPattern		= new VsgSequenceCombinationPatternCommand(this);
		this.sequenceCombinationPatternSynchronize	= new VsgSequenceCombinationPatternSynchronizeCommand(this);
	}
}

internal class VsgSequenceCancelCommand : RemoteExecuteCommand
{
	internal VsgSequenceCancelCommand(IRemoteCommandBranch remoteCommandBranchParent)
	: base(remoteCommandBranchParent, "CANC") {}
}

/// <summary>
/// CPAT: the number of sequence tables, then the tables in the order they run.
/// </summary>
internal class VsgSequenceCombinationPatternCommand : RemoteValueParamCommand<int>
{
	/// <summary>
	/// Sends int values; SetCombinationPattern is the method that puts the table count first.
	/// </summary>
	internal VsgSequenceCombinationPatternCommand(IRemoteCommandBranch remoteCommandBranchParent)
	: base(remoteCommandBranchParent, "CPAT") {}
}

internal class VsgSequenceCombinationPatternSynchronizeCommand : RemoteEnumParamCommand<VsgSequenceCombinationPatternSynchronize>
{
	/// <summary>
	/// The six mappings pair each synchronization enum value with the token used for it.
	/// </summary>
	internal VsgSequenceCombinationPatternSynchronizeCommand(IRemoteCommandBranch remoteCommandBranchParent)
	: base(remoteCommandBranchParent, "CPSY")
	{
		this.AddEnumMapping("OFF", VsgSequenceCombinationPatternSynchronize.Off);
		this.AddEnumMapping("MASTER", VsgSequenceCombinationPatternSynchronize.Master);
		this.AddEnumMapping("INTSLAVE", VsgSequenceCombinationPatternSynchronize.InternalSlave);
		this.AddEnumMapping("EXTSLAVE", VsgSequenceCombinationPatternSynchronize.ExternalSlave);
		this.AddEnumMapping("PAIRMASTER", VsgSequenceCombinationPatternSynchronize.PairMaster);
		this.AddEnumMapping("PAIRINTSLAVE", VsgSequenceCombinationPatternSynchronize.PairInternalSlave);
	}
}
}
